// Stand-in for XPTable (XPTable.Models.ButtonColumn): cells drawn as push buttons; a click
// raises the table's CellButtonClicked.
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    public class ButtonColumn : Column
    {
        public ButtonColumn()
        {
            Alignment = ColumnAlignment.Center;
        }

        internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            var button = Rectangle.Inflate(bounds, -1, -1);
            if (cell.Image == null)
            {
                // The button is never drawn pushed or hot here; XPTable's ButtonColumn shows the
                // pushed state while the mouse is down.
                ControlPaint.DrawButton(g, button, cell.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                DrawText(g, button, cell.Text, font, cell.Enabled ? SystemColors.ControlText : SystemColors.GrayText, RowAlignment.Center);
                return;
            }
            int size = System.Math.Min(button.Height, cell.Image.Height);
            var image = new Rectangle(button.X + (button.Width - size) / 2, button.Y + (button.Height - size) / 2, size, size);
            if (cell.Enabled) g.DrawImage(cell.Image, image);
            else ControlPaint.DrawImageDisabled(g, cell.Image, image.X, image.Y, Color.Transparent);
        }
    }
}
