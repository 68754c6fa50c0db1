/*
 * Extension methods that round-trip text. Compress turns the text into UTF-8 bytes, GZips them in
 * memory and returns Base64, and Decompress undoes those steps in reverse order. Null passes
 * through both as null. Decompress throws on text that is not Base64 or not GZip data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Shared.Common.Compression
{
    /// <summary>
    /// Keeps long texts small in memory: GZip over UTF-8, carried as Base64 text.
    /// </summary>
    public static class StringCompression
    {
        public static string Compress(this string text)
        {
            if (text == null) return null;

            using (var output = new MemoryStream())
            {
                // The GZip stream is closed before ToArray so that its last block and trailer are
                // written into output.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }

                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Decompress(this string compressed)
        {
            if (compressed == null) return null;

            using (var input = new MemoryStream(Convert.FromBase64String(compressed)))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
