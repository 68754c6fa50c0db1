/*
 * Static drawing helpers for the library's owner-drawn controls. Rounded outlines come from
 * GetRoundedRectanglePath, which clamps a Corners value's radii to the rectangle and joins arcs.
 * Gradient fills come from GetGradientBrush, which samples a GradientInfo's colors from a
 * one-pixel-wide bitmap and lays them out by GradientStyle. The Control* methods tie these
 * together: ControlGetBackground insets the control's size for the border, and
 * ControlDrawBackground and ControlDrawBorder fill and stroke a rounded path on that same
 * rectangle. Helpers for text, icons, triangles and regions complete the set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Shares its name with System.Drawing.Graphics, which is why the code here writes
    /// System.Drawing.Graphics in full when it means the GDI+ surface.
    /// </summary>
    public class Graphics
    {
        public static GraphicsPath GetRoundedRectanglePath(Rectangle rect, Corners corners)
        {
            return GetRoundedRectanglePath(rect, corners.TopLeft, corners.TopRight, corners.BottomLeft, corners.BottomRight);
        }

        public static GraphicsPath GetRoundedRectanglePath(int x, int y, int width, int height, Corners corners)
        {
            return GetRoundedRectanglePath(new Rectangle(x, y, width, height), corners.TopLeft, corners.TopRight, corners.BottomLeft, corners.BottomRight);
        }

        /// <summary>
        /// Builds one closed figure clockwise from the top-left. Each corner is either a quarter
        /// arc or, for radius 0, a zero-length line at the corner point, and GraphicsPath joins
        /// consecutive pieces with straight edges.
        /// </summary>
        public static GraphicsPath GetRoundedRectanglePath(Rectangle rect, int TopLeft, int TopRight, int BottomLeft, int BottomRight)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            // AddArc takes the size of the bounding square, so each radius becomes a diameter;
            // radius 8 draws in a 16 by 16 box.
            TopLeft = TopLeft << 1; // multiply by 2
            TopRight = TopRight << 1;
            BottomLeft = BottomLeft << 1;
            BottomRight = BottomRight << 1;

            GraphicsPath RoundRect = new GraphicsPath();
            // Corners that share an edge are clamped in pairs against that edge's length, so
            // adjacent arcs cannot overrun each other.
            CornerAdjust(ref TopLeft, ref TopRight, width);
            CornerAdjust(ref BottomLeft, ref BottomRight, width);
            // Clamping only ever lowers a value, so the height pass cannot undo what the width
            // pass enforced.
            CornerAdjust(ref TopLeft, ref BottomLeft, height);
            CornerAdjust(ref TopRight, ref BottomRight, height);

            // Arc angles run clockwise from the +x axis: 180 to 270 is the top-left quarter, and
            // 270, 0 and 90 start the other three corners in turn.
            if (TopLeft != 0)
                RoundRect.AddArc(x, y, TopLeft, TopLeft, 180, 90);
            else
                RoundRect.AddLine(x, y, x, y);

            if (TopRight != 0)
                RoundRect.AddArc(x + width - TopRight, y, TopRight, TopRight, 270, 90);
            else
                RoundRect.AddLine(x + width, y, x + width, y);

            if (BottomRight != 0)
                RoundRect.AddArc(x + width - BottomRight, y + height - BottomRight, BottomRight, BottomRight, 0, 90);
            else
                RoundRect.AddLine(x + width, y + height, x + width, y + height);

            if (BottomLeft != 0)
                RoundRect.AddArc(x, y + height - BottomLeft, BottomLeft, BottomLeft, 90, 90);
            else
                RoundRect.AddLine(x, y + height, x, y + height);

            // Adds the closing edge from the bottom-left corner back up to the top-left start.
            RoundRect.CloseFigure();
            return RoundRect;
        }

        /// <summary>
        /// Shrinks two diameters on one edge so that together they fit in size. If x is under about
        /// half of size it is kept and y gets the remainder; otherwise, if y is, y is kept and x
        /// gets the remainder; otherwise both become size / 2. Size 20 with x 16 and y 16: x / 2 =
        /// 8 &lt; 10, so y becomes 4. With x 30 and y 30, both become 10.
        /// </summary>
        private static void CornerAdjust(ref int x, ref int y, int size)
        {
            if (size < x + y) // both corners together exceed the size (width or height)
            {
                if (x / 2 < size / 2) // we set y to be the longest length, so x must be smaller
                {
                    y = size - x; // y now equals the remainder of size minus x
                }
                else if (y / 2 < size / 2) // we set x to be the longest length, so y must be smaller
                {
                    x = size - y; // x now equals the remainder of size minus y
                }
                else
                {
                    x = size / 2;
                    y = size / 2; // both x and y are equal and half of 'size'
                }
            }
        }

        /// <summary>
        /// Draws Color1 to Color2 top to bottom into a one-pixel-wide bitmap as tall as the
        /// rectangle and reads pixels back at chosen rows. Those colors become the
        /// InterpolationColors of a brush over the rectangle at the style's angle, and the style
        /// picks the rows and positions. The returned brush belongs to the caller; the temporary
        /// bitmap and its Graphics are disposed here.
        /// </summary>
        public static LinearGradientBrush GetGradientBrush(Rectangle rectangle, GradientInfo style)
        {
            LinearGradientBrush one = new LinearGradientBrush(new Rectangle(0, 0, 1, rectangle.Height), style.Color1, style.Color2, 90);
            LinearGradientBrush prepared = new LinearGradientBrush(rectangle, style.Color1, style.Color2, style.Angle);

            // The sampled colors are what the vertical gradient actually renders at those rows,
            // not Color1 and Color2 taken directly.
            Bitmap image = new Bitmap(1, rectangle.Height);
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image);
            graph.FillRectangle(one, new Rectangle(0, 0, 1, image.Height));

            ColorBlend cblend = null;
            switch (style.Style)
            {
                // All of these styles give a one-color fill of the top sample.
                case GradientStyle.None:
                case GradientStyle.Flat:
                case GradientStyle.Solid:
                case GradientStyle.NoColor:
                case GradientStyle.External:
                    cblend = new ColorBlend(2);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, 0);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 1.0f;
                    break;
                // Two stops both at 0 leave a plain top-to-bottom blend, the same look as the
                // two-stop styles below.
                case GradientStyle.Normal:
                    cblend = new ColorBlend(3);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, 0);
                    cblend.Colors[2] = image.GetPixel(0, image.Height - 1);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 0.0f;
                    cblend.Positions[2] = 1.0f;
                    break;
                // Mirrored: the top color at both ends and the bottom color at the middle.
                case GradientStyle.Middle:
                case GradientStyle.Vertical_Center:
                case GradientStyle.Cylinder:
                case GradientStyle.Radial_FromCenter:
                    cblend = new ColorBlend(3);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, image.Height - 1);
                    cblend.Colors[2] = image.GetPixel(0, 0);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 0.5f;
                    cblend.Positions[2] = 1.0f;
                    break;
                // The mid-row color is reached only at 80 percent, and the last fifth blends from
                // it to the bottom color.
                case GradientStyle.Bottom:
                    cblend = new ColorBlend(3);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, image.Height / 2);
                    cblend.Colors[2] = image.GetPixel(0, image.Height - 1);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 0.8f;
                    cblend.Positions[2] = 1.0f;
                    break;
                // Two stops share position 0.335, which gives a hard edge a third of the way in.
                // The fill runs from the top color to the third-row color, then jumps to the
                // bottom color and blends back to the third-row color. Height 30 samples rows 0,
                // 10, 29 and 10.
                case GradientStyle.Glass:
                case GradientStyle.Professional:
                    cblend = new ColorBlend(4);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, image.Height / 3);
                    cblend.Colors[2] = image.GetPixel(0, image.Height - 1);
                    cblend.Colors[3] = image.GetPixel(0, image.Height / 3);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 0.335f;
                    cblend.Positions[2] = 0.335f;
                    cblend.Positions[3] = 1f;
                    break;
                // Blends from the top color to the two-thirds-row sample by 0.335 and to the
                // bottom color by 0.5, then stays flat bottom color to the end. Height 30 samples
                // rows 0, 20 and 29.
                case GradientStyle.GlassVariant:
                    cblend = new ColorBlend(4);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, image.Height / 3 * 2);
                    cblend.Colors[2] = image.GetPixel(0, image.Height - 1);
                    cblend.Colors[3] = image.GetPixel(0, image.Height - 1);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 0.335f;
                    cblend.Positions[2] = 0.5f;
                    cblend.Positions[3] = 1f;
                    break;
                case GradientStyle.Linear:
                case GradientStyle.BackwardDiagonal:
                case GradientStyle.ForwardDiagonal:
                case GradientStyle.LeftRight:
                case GradientStyle.Vertical_2_Colors:
                case GradientStyle.Diagonal_NE:
                case GradientStyle.Diagonal_TopLeft_BottomRight:
                case GradientStyle.Horizontal:
                case GradientStyle.ForwardDiagonalLine:
                case GradientStyle.Diagonal:
                case GradientStyle.LeftToRight:
                case GradientStyle.TopBottom:
                    // A plain two-stop blend from the top sample to the bottom one.
                    cblend = new ColorBlend(2);
                    cblend.Colors[0] = image.GetPixel(0, 0);
                    cblend.Colors[1] = image.GetPixel(0, image.Height - 1);
                    cblend.Positions[0] = 0f;
                    cblend.Positions[1] = 1.0f;
                    break;
            }
            prepared.InterpolationColors = cblend;

            graph.Dispose();
            image.Dispose();
            return prepared;
        }

        /// <summary>
        /// Maps ContentAlignment onto a StringFormat: the Top/Middle/Bottom part sets LineAlignment
        /// (vertical) and the Left/Center/Right part sets Alignment (horizontal), each as Near,
        /// Center or Far. HotkeyPrefix.Show underlines the character after an ampersand instead of
        /// printing the ampersand. The caller owns the returned StringFormat.
        /// </summary>
        public static System.Drawing.StringFormat SetStringFormat(ContentAlignment align)
        {
            StringFormat flags = new StringFormat();
            flags.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    flags.LineAlignment = StringAlignment.Near;
                    flags.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    flags.LineAlignment = StringAlignment.Near;
                    flags.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                    flags.LineAlignment = StringAlignment.Near;
                    flags.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags.LineAlignment = StringAlignment.Center;
                    flags.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags.LineAlignment = StringAlignment.Center;
                    flags.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    flags.LineAlignment = StringAlignment.Center;
                    flags.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    flags.LineAlignment = StringAlignment.Far;
                    flags.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomCenter:
                    flags.LineAlignment = StringAlignment.Far;
                    flags.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomRight:
                    flags.LineAlignment = StringAlignment.Far;
                    flags.Alignment = StringAlignment.Far;
                    break;
            }
            return flags;
        }

        public static void DrawString(PaintEventArgs e, string text, Font font, Color color, Rectangle rectangle, StringFormat format)
        {
            e.Graphics.DrawString(text, font, new SolidBrush(color), rectangle, format);
        }

        public static void DrawString(PaintEventArgs e, string text, Font font, Color color, int x, int y, StringFormat format)
        {
            DrawString(e, text, font, color, x, y, TextFormatFlags.Default, format);
        }

        /// <summary>
        /// When the Graphics has no translation, text goes through TextRenderer at x - 2 with the
        /// TextFormatFlags. Once the surface is offset, it goes through GDI+ DrawString at the
        /// exact point with the StringFormat instead, so each path uses only its own format
        /// argument.
        /// </summary>
        public static void DrawString(PaintEventArgs e, string text, Font font, Color color, int x, int y, TextFormatFlags format = TextFormatFlags.Default, StringFormat string_format = null)
        {
            if ((e.Graphics.Transform.OffsetX == 0) && (e.Graphics.Transform.OffsetY == 0))
            {
                TextRenderer.DrawText(e.Graphics, text, font, new Point(x - 2, y), color, format);
            }
            else
            {
                e.Graphics.DrawString(text, font, new SolidBrush(color), x * 1.0f, y * 1.0f, string_format);
            }
        }

        /// <summary>
        /// Places one line of text, with an optional icon to its left, in area according to
        /// format's two alignments, measuring the text with MeasureString first. Near puts the icon
        /// at area.X and moves the text right by the icon width + 2. Center and Far position the
        /// text from area.Width alone, ignoring area.X, and put the icon 2 pixels to its left.
        /// </summary>
        public static void DrawIconString(PaintEventArgs e, Rectangle area, string text, StringFormat format, Font font, Color color, Image icon)
        {
            float textoffsety = 0;
            float iconleft = 0;
            SizeF size = e.Graphics.MeasureString(text, font);
            switch (format.Alignment)
            {
                case StringAlignment.Near:
                    if (icon != null)
                    {
                        iconleft = area.X;
                        area.X += icon.Width + 2;
                    }
                    break;
                case StringAlignment.Center:
                    area.X = (area.Width / 2) - ((int)(size.Width / 2));
                    if (icon != null)
                    {
                        iconleft = area.X - icon.Width - 2;
                    }
                    break;
                case StringAlignment.Far:
                    area.X = area.Width - ((int)size.Width) - 1;
                    if (icon != null)
                    {
                        iconleft = area.X - icon.Width - 2;
                    }
                    break;
            }

            // Vertical offset within area: a height of 20 and a text height of 14 give 1 + 10 - 7
            // = 4 for Center and 20 - 14 - 1 = 5 for Far.
            switch (format.LineAlignment)
            {
                case StringAlignment.Near:
                    textoffsety = 1;
                    break;
                case StringAlignment.Center:
                    textoffsety = 1 + (area.Height / 2) - (size.Height / 2);
                    break;
                case StringAlignment.Far:
                    textoffsety = area.Height - size.Height - 1;
                    break;
            }

            TextFormatFlags string_flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            // Only the text adds area.Y; the icon is drawn at textoffsety itself.
            area.Y = area.Y + ((int)textoffsety);
            Graphics.DrawString(e, text, font, color, area.X, area.Y, string_flags, null);
            if (icon != null)
            {
                // These smoothing and offset settings remain on the Graphics after the call.
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                e.Graphics.DrawImage(icon, Convert.ToInt32(iconleft), Convert.ToInt32(textoffsety), icon.Width, icon.Height);
            }
        }

        /// <summary>
        /// A downward-pointing triangle 8 pixels wide and 4 tall whose top edge starts at location;
        /// CloseFigure supplies the third side.
        /// </summary>
        public static GraphicsPath GetDropDown(Point location)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(location.X, location.Y, location.X + 8, location.Y);
            path.AddLine(location.X + 8, location.Y, location.X + 4, location.Y + 4);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Strokes the path with PixelOffsetMode.Half for even pen widths and Default for odd ones,
        /// then restores the caller's mode.
        /// </summary>
        public static void DrawBorder(PaintEventArgs e, GraphicsPath path, Pen pen)
        {
            PixelOffsetMode pixeloffset = e.Graphics.PixelOffsetMode;
            if ((pen.Width % 2) == 0)
            {
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            }
            else
            {
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
            }
            e.Graphics.DrawPath(pen, path);
            e.Graphics.PixelOffsetMode = pixeloffset;
        }

        public static void DrawBorder(PaintEventArgs e, GraphicsPath path, Color color, int width)
        {
            DrawBorder(e, path, new Pen(color, width));
        }

        /// <summary>
        /// The region of a polygon outline as the rows of pixels it covers. Mono cannot shape a
        /// control by a region made from a path (it finds no pixels in it, so the control is not
        /// shown), but it can by one made from rectangles.
        /// </summary>
        public static Region PolygonRegion(Point[] outline, int width, int height)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLines(outline);
            path.CloseFigure();
            // Starts from an empty region, so the result holds only the runs unioned below.
            Region region = new Region(Rectangle.Empty);
            // Scans each row, testing pixel centers (x + 0.5, y + 0.5) against the path, and
            // unions each unbroken run of inside pixels as a rectangle 1 pixel tall. That costs
            // width × height IsVisible calls; a 100 by 30 outline makes 3,000.
            for (int y = 0; y < height; y++)
            {
                int x = 0;
                while (x < width)
                {
                    while (x < width && !path.IsVisible(x + 0.5f, y + 0.5f)) x++;
                    int start = x;
                    while (x < width && path.IsVisible(x + 0.5f, y + 0.5f)) x++;
                    // Skips the zero-length run left when a row ends outside the shape.
                    if (x > start)
                        region.Union(new Rectangle(start, y, x - start, 1));
                }
            }
            path.Dispose();
            return region;
        }

        /// <summary>
        /// Turns on anti-aliased, half-pixel-offset drawing and system-default text rendering for
        /// the surface; these settings stay in effect for the rest of the paint.
        /// </summary>
        public static void Optimize(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.CompositingQuality = CompositingQuality.Default;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            e.Graphics.TextContrast = 0;
        }

        #region Common for Controls

        /// <summary>
        /// Fills a rounded rectangle with one color, inset by ControlGetBackground so it lines up
        /// with ControlDrawBorder's stroke.
        /// </summary>
        public static void ControlDrawBackground(PaintEventArgs e, Size controlSize, Corners corners, Color color, int borderWidth, bool drawOuterBorder)
        {
            Rectangle rect = ControlGetBackground(controlSize, borderWidth, drawOuterBorder);
            e.Graphics.FillPath(new SolidBrush(color), Graphics.GetRoundedRectanglePath(rect, corners));
        }

        public static void ControlDrawBackground(PaintEventArgs e, Size controlSize, Corners corners, GradientInfo gradient, int borderWidth, bool drawOuterBorder)
        {
            Rectangle rect = ControlGetBackground(controlSize, borderWidth, drawOuterBorder);
            e.Graphics.FillPath(GetGradientBrush(rect, gradient), Graphics.GetRoundedRectanglePath(rect, corners));
        }

        /// <summary>
        /// Strokes the border on the same inset rectangle the background uses, and skips it when
        /// borderWidth is 0 or less. With drawOuterBorder it adds a 1-pixel outline on the
        /// control's full bounds in translucent white (alpha 60); both gradient colors are equal,
        /// so that line is uniform.
        /// </summary>
        public static void ControlDrawBorder(PaintEventArgs e, Size controlSize, Corners corners, Color borderColor, int borderWidth, bool drawOuterBorder)
        {
            if (borderWidth > 0)
            {
                GraphicsPath x = GetRoundedRectanglePath(ControlGetBackground(controlSize, borderWidth, drawOuterBorder), corners);
                Graphics.DrawBorder(e, x, borderColor, borderWidth);
            }
            if (drawOuterBorder)
            {
                // Width and height minus 1 keep the 1-pixel stroke inside the control.
                Rectangle controlBounds = new Rectangle(0, 0, controlSize.Width - 1, controlSize.Height - 1);
                GraphicsPath GradBorder = GetRoundedRectanglePath(controlBounds, corners);
                Pen GradientBorder = new Pen(new LinearGradientBrush(controlBounds, Color.FromArgb(60, 255, 255, 255), Color.FromArgb(60, 255, 255, 255), 90), 1);
                Graphics.DrawBorder(e, GradBorder, GradientBorder);
            }
        }

        public static Rectangle ControlGetBackground(Size controlSize, Int32 borderWidth, Boolean drawOuterBorder)
        {
            return Graphics.ControlGetBackground(new Point(0, 0), controlSize, borderWidth, drawOuterBorder);
        }
        /// <summary>
        /// Insets by half the border width and shrinks by the whole width, so a stroke centered on
        /// the result stays inside the control; drawOuterBorder reserves one more pixel on each
        /// side. Size 100 by 40 with border 3 and an outer border gives (2, 2, 95, 35); without the
        /// outer border it gives (1, 1, 97, 37).
        /// </summary>
        public static Rectangle ControlGetBackground(Point controlPosition, System.Drawing.Size controlSize, Int32 borderWidth, Boolean drawOuterBorder)
        {
            Int32 width = controlSize.Width - borderWidth;
            Int32 height = controlSize.Height - borderWidth;
            Int32 halfborder = (borderWidth / 2);
            if (drawOuterBorder)
            {
                halfborder += 1;
                width -= 2;
                height -= 2;
            }
            return new Rectangle(controlPosition.X + halfborder, controlPosition.Y + halfborder, width, height);
        }

        /// <summary>
        /// Draws the error icon at the specified place.
        /// </summary>
        /// <param name="e">Windows.Forms.PaintEventArgs</param>
        /// <param name="x">X position to draw at.</param>
        /// <param name="y">Y position to draw at.</param>
        /// <param name="color">Color of the icon.</param>
        public static void DrawErrorIcon(PaintEventArgs e, Int32 x, Int32 y, Color color)
        {
            // A 16 by 16 circle with a white bold "!" nudged to sit inside it.
            e.Graphics.FillEllipse(new SolidBrush(color), new Rectangle(x, y, 16, 16));
            e.Graphics.DrawString("!", new Font("Calibri", 11, FontStyle.Bold), Brushes.White, x + 4, y - 1);
        }

        /// <summary>
        /// Draws the triangle with the specified color in the specified direction at the specified place.
        /// </summary>
        /// <param name="e">Windows.Forms.PaintEventArgs</param>
        /// <param name="direction">Arrow direction.</param>
        /// <param name="color">Color of the triangle.</param>
        /// <param name="position">Place of the triangle to draw.</param>
        public static void DrawTriangle(PaintEventArgs e, ArrowDirection direction, Color color, Point position)
        {
            DrawTriangle(e, direction, color, position.X, position.Y);
        }

        /// <summary>
        /// Draws the triangle with the specified color in the specified direction at the specified place.
        /// </summary>
        /// <param name="e">Windows.Forms.PaintEventArgs</param>
        /// <param name="direction">Arrow direction.</param>
        /// <param name="color">Color of the triangle.</param>
        /// <param name="x">X position to draw.</param>
        /// <param name="y">Y position to draw.</param>
        public static void DrawTriangle(PaintEventArgs e, ArrowDirection direction, Color color, int x, int y)
        {
            // Saved so that the crisp, non-anti-aliased fill below does not leak into the caller's
            // settings.
            System.Drawing.Drawing2D.SmoothingMode old_smothing = e.Graphics.SmoothingMode;
            System.Drawing.Drawing2D.PixelOffsetMode old_pixeloffset = e.Graphics.PixelOffsetMode;

            Point[] points;
            // Any direction other than Up draws the down-pointing shape; both shapes are 9 pixels
            // wide and 5 tall from (x, y).
            if (direction == ArrowDirection.Up)
            {
                points = new Point[] { new Point(x, y + 5), new Point(x + 5, y), new Point(x + 9, y + 5) };
            }
            else
            {
                points = new Point[] { new Point(x, y), new Point(x + 5, y + 5), new Point(x + 9, y) };
            }

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            e.Graphics.FillPolygon(new SolidBrush(color), points);
            e.Graphics.SmoothingMode = old_smothing;
            e.Graphics.PixelOffsetMode = old_pixeloffset;
        }

        #endregion
    }
}
