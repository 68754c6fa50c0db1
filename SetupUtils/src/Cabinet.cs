using System;
using System.IO;
using System.Text;

namespace SetupUtils
{
    /// <summary>
    /// Reads a Microsoft cabinet (.cab) whose folders are stored without compression, the form the
    /// Installer's build gives its cabinets, and writes its files out.
    /// </summary>
    internal static class Cabinet
    {
        public static void Extract(string cabFile, string directory)
        {
            byte[] cab = File.ReadAllBytes(cabFile);
            if (cab.Length < 36 || Encoding.ASCII.GetString(cab, 0, 4) != "MSCF")
                throw new InvalidDataException(cabFile + " is not a cabinet.");
            int filesOffset = BitConverter.ToInt32(cab, 16);
            int folders = BitConverter.ToUInt16(cab, 26);
            int files = BitConverter.ToUInt16(cab, 28);
            if ((BitConverter.ToUInt16(cab, 30) & 0x0004) != 0)
                throw new InvalidDataException(cabFile + " has reserved fields, which are not read.");

            // Each folder's data blocks, joined, are the folder's uncompressed stream.
            var streams = new byte[folders][];
            for (int f = 0; f < folders; f++)
            {
                int entry = 36 + f * 8;
                int position = BitConverter.ToInt32(cab, entry);
                int blocks = BitConverter.ToUInt16(cab, entry + 4);
                if (BitConverter.ToUInt16(cab, entry + 6) != 0)
                    throw new NotSupportedException(cabFile + " is compressed; only stored cabinets are read.");
                var data = new MemoryStream();
                for (int b = 0; b < blocks; b++)
                {
                    int size = BitConverter.ToUInt16(cab, position + 4);
                    data.Write(cab, position + 8, size);
                    position += 8 + size;
                }
                streams[f] = data.ToArray();
            }

            int offset = filesOffset;
            for (int i = 0; i < files; i++)
            {
                int size = BitConverter.ToInt32(cab, offset);
                int start = BitConverter.ToInt32(cab, offset + 4);
                int folder = BitConverter.ToUInt16(cab, offset + 8);
                int end = Array.IndexOf(cab, (byte)0, offset + 16);
                string name = ((BitConverter.ToUInt16(cab, offset + 14) & 0x80) != 0 ? Encoding.UTF8 : Encoding.Default)
                    .GetString(cab, offset + 16, end - offset - 16);
                offset = end + 1;

                string target = Path.Combine(directory, name.Replace('\\', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (var output = File.Create(target))
                    output.Write(streams[folder], start, size);
            }
        }
    }
}
