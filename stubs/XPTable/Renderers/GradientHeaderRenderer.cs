// Stand-in for XPTable (XPTable.Renderers.GradientHeaderRenderer): draws column headers with a
// vertical gradient from StartColor to EndColor (PressedColor while pressed).
using System.Drawing;
using System.Drawing.Drawing2D;
using XPTable.Models;

namespace XPTable.Renderers
{
    public class GradientHeaderRenderer
    {
        public Color StartColor { get; set; } = SystemColors.ControlLightLight;
        public Color EndColor { get; set; } = SystemColors.Control;
        public Color PressedColor { get; set; } = SystemColors.ControlDark;
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Font Font { get; set; }
        public ColumnAlignment Alignment { get; set; } = ColumnAlignment.Left;
        public RowAlignment LineAlignment { get; set; } = RowAlignment.Center;
        public StringTrimming Trimming { get; set; } = StringTrimming.EllipsisCharacter;

        /// <summary>Bounds of the header last drawn.</summary>
        public Rectangle Bounds { get; set; }

        /// <summary>Draws one column header.</summary>
        internal void PaintHeader(Graphics g, Rectangle bounds, string text, Font font, bool pressed)
        {
            Bounds = bounds;
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            if (pressed && !PressedColor.IsEmpty)
            {
                using (var brush = new SolidBrush(PressedColor)) g.FillRectangle(brush, bounds);
            }
            else
            {
                Color start = StartColor.IsEmpty ? BackColor : StartColor;
                Color end = EndColor.IsEmpty ? BackColor : EndColor;
                using (var brush = new LinearGradientBrush(bounds, start, end, LinearGradientMode.Vertical)) g.FillRectangle(brush, bounds);
            }
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                g.DrawLine(pen, bounds.Right - 1, bounds.Top + 2, bounds.Right - 1, bounds.Bottom - 3);
                g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            }
            if (string.IsNullOrEmpty(text)) return;
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            using (var brush = new SolidBrush(ForeColor))
            {
                format.Trimming = Trimming;
                format.Alignment = Alignment == ColumnAlignment.Center ? StringAlignment.Center
                    : Alignment == ColumnAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = LineAlignment == RowAlignment.Top ? StringAlignment.Near
                    : LineAlignment == RowAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
                g.DrawString(text, Font ?? font, brush, Rectangle.Inflate(bounds, -4, -2), format);
            }
        }
    }
}
