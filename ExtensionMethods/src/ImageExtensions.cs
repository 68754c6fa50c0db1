using System.Drawing;

namespace ExtensionMethods
{
    /// <summary>
    /// Pictures as the photo screens show them.
    /// </summary>
    public static class ImageExtensions
    {
        /// <summary>
        /// The middle of the picture cut to a width of four to a height of three (a 640x640 photo
        /// gives its 640x480 middle band; a 1000x480 one its 640x480 middle); null stays null.
        /// </summary>
        public static Image SetTo43Ratio(this Image image)
        {
            if (image == null) return null;

            int width = image.Width, height = image.Height;
            if (width * 3 > height * 4) width = height * 4 / 3;
            else height = width * 3 / 4;
            if (width == image.Width && height == image.Height) return image;

            var result = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(result))
            {
                var source = new Rectangle((image.Width - width) / 2, (image.Height - height) / 2, width, height);
                graphics.DrawImage(image, new Rectangle(0, 0, width, height), source, GraphicsUnit.Pixel);
            }
            return result;
        }
    }
}
