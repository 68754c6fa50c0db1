// Stand-in for XPTable (XPTable.Models.ComboBoxColumn): a column whose cells are picked from a
// list that the form fills when editing begins; the cell keeps the item's text and key.
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;

namespace XPTable.Models
{
    public class ComboBoxColumn : Column
    {
        /// <summary>Draws the cell with the suite's drop-down arrow.</summary>
        public bool ApplyEnterpriseStyle { get; set; }

        internal override CellEditor CreateEditor() => new ComboBoxCellEditor();

        internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            int arrow = System.Math.Min(16, bounds.Height);
            var textBounds = new Rectangle(bounds.X, bounds.Y, System.Math.Max(0, bounds.Width - arrow), bounds.Height);
            base.PaintCell(g, textBounds, cell, font, foreColor, lineAlignment);
            if (cell.Enabled && bounds.Width > arrow)
            {
                var arrowBounds = new Rectangle(bounds.Right - arrow, bounds.Y + (bounds.Height - arrow) / 2, arrow, arrow);
                ControlPaint.DrawComboButton(g, arrowBounds, ApplyEnterpriseStyle ? ButtonState.Flat : ButtonState.Normal);
            }
        }
    }
}
