using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Shared.Common.Extensions
{
    public static class ImageExtensions
    {
        /// <summary>
        /// The image saved in the given format, as Base64 text.
        /// </summary>
        public static string GetBase64(this Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
