// Stand-in for BitmapFormat, which the suite calls beside libzkfpcsharp with a captured image and no part holds: writes the raw
// 8-bit grey image (one byte a pixel, rows from the top) into the stream as a bitmap file.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace libzkfpcsharp
{
    public class BitmapFormat
    {
        public static void GetBitmap(byte[] buffer, int nWidth, int nHeight, ref MemoryStream ms)
        {
            using (var bitmap = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed))
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                bitmap.Palette = palette;
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, nWidth, nHeight), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                for (int row = 0; row < nHeight; row++)
                    Marshal.Copy(buffer, row * nWidth, data.Scan0 + row * data.Stride, nWidth);
                bitmap.UnlockBits(data);
                bitmap.Save(ms, ImageFormat.Bmp);
            }
            ms.Position = 0;
        }
    }
}
