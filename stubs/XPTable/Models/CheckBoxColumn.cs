// Stand-in for XPTable (XPTable.Models.CheckBoxColumn): cells drawn as check boxes (or radio
// buttons); a click toggles the cell and raises the table's CellCheckChanged.
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    public class CheckBoxColumn : Column
    {
        public CheckBoxColumn()
        {
            Alignment = ColumnAlignment.Center;
        }

        public CheckBoxColumnStyle CheckStyle { get; set; } = CheckBoxColumnStyle.CheckBox;

        /// <summary>Whether the cell's text is drawn beside the box.</summary>
        public bool DrawText { get; set; } = true;

        internal override int CompareCells(Cell a, Cell b) => a.Checked.CompareTo(b.Checked);

        internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            // The box is always 13 pixels here; XPTable's CheckBoxColumn takes its size from its
            // CheckSize property.
            const int size = 13;
            bool withText = DrawText && !string.IsNullOrEmpty(cell.Text);
            int x = withText || Alignment == ColumnAlignment.Left ? bounds.X + 3
                : Alignment == ColumnAlignment.Right ? bounds.Right - size - 3 : bounds.X + (bounds.Width - size) / 2;
            var box = new Rectangle(x, bounds.Y + (bounds.Height - size) / 2, size, size);
            ButtonState state = (cell.Checked ? ButtonState.Checked : ButtonState.Normal) | (cell.Enabled ? 0 : ButtonState.Inactive);
            if (CheckStyle == CheckBoxColumnStyle.RadioButton) ControlPaint.DrawRadioButton(g, box, state);
            else ControlPaint.DrawCheckBox(g, box, state | ButtonState.Flat);
            if (withText)
            {
                var text = new Rectangle(box.Right + 2, bounds.Y, System.Math.Max(0, bounds.Right - box.Right - 2), bounds.Height);
                DrawTextLeft(g, text, cell.Text, font, foreColor, lineAlignment);
            }
        }

        private void DrawTextLeft(Graphics g, Rectangle bounds, string text, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            // The text is always vertically centred here, whatever lineAlignment asks for.
            TextRenderer.DrawText(g, text, font, bounds, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
