// Stand-in for XPTable (XPTable.Models.ImageColumn): cells that show their image.
using System.Drawing;

namespace XPTable.Models
{
    public class ImageColumn : Column
    {
        /// <summary>Whether the cell's text is drawn beside the image.</summary>
        public bool DrawText { get; set; } = true;

        internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            if (cell.Image == null)
            {
                if (DrawText) base.PaintCell(g, bounds, cell, font, foreColor, lineAlignment);
                return;
            }
            int size = System.Math.Min(bounds.Height - 2, cell.Image.Height);
            int width = size * cell.Image.Width / System.Math.Max(1, cell.Image.Height);
            int x = DrawText || Alignment == ColumnAlignment.Left ? bounds.X + 2
                : Alignment == ColumnAlignment.Right ? bounds.Right - width - 2 : bounds.X + (bounds.Width - width) / 2;
            g.DrawImage(cell.Image, new Rectangle(x, bounds.Y + (bounds.Height - size) / 2, width, size));
            if (DrawText)
                this.DrawText(g, new Rectangle(x + width + 2, bounds.Y, System.Math.Max(0, bounds.Right - x - width - 2), bounds.Height), cell.Text, font, foreColor, lineAlignment);
        }
    }
}
