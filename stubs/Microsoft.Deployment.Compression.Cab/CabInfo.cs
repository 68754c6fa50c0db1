// Stand-in for Microsoft.Deployment.Compression.Cab's CabInfo: writes and reads Microsoft cabinets
// whose single folder is stored without compression (no checksums, no reserved fields).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Deployment.Compression.Cab
{
    public class CabInfo
    {
        private const int BlockSize = 32768;
        private readonly string m_path;

        public CabInfo(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// Packs the files; without a source directory the source names are paths, and without
        /// archive names each file keeps its own name.
        /// </summary>
        public void PackFiles(string sourceDirectory, IList<string> sourceFileNames, IList<string> fileNames,
            CompressionLevel compressionLevel, EventHandler<ArchiveProgressEventArgs> progressHandler)
        {
            var names = new List<byte[]>();
            var sizes = new List<int>();
            var offsets = new List<int>();
            var data = new MemoryStream();
            for (int i = 0; i < sourceFileNames.Count; i++)
            {
                string source = sourceDirectory == null ? sourceFileNames[i] : Path.Combine(sourceDirectory, sourceFileNames[i]);
                string name = fileNames != null ? fileNames[i] : Path.GetFileName(source);
                names.Add(Encoding.UTF8.GetBytes(name));
                byte[] content = File.ReadAllBytes(source);
                offsets.Add((int)data.Length);
                sizes.Add(content.Length);
                data.Write(content, 0, content.Length);
            }
            byte[] all = data.ToArray();
            int blocks = (all.Length + BlockSize - 1) / BlockSize;
            int filesOffset = 36 + 8;
            int dataOffset = filesOffset;
            foreach (var n in names) dataOffset += 16 + n.Length + 1;
            using (var w = new BinaryWriter(File.Create(m_path)))
            {
                w.Write(Encoding.ASCII.GetBytes("MSCF")); w.Write(0); w.Write(dataOffset + blocks * 8 + all.Length); w.Write(0);
                w.Write(filesOffset); w.Write(0); w.Write((byte)3); w.Write((byte)1);
                w.Write((ushort)1); w.Write((ushort)names.Count); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
                // The folder is always marked as uncompressed, and compressionLevel is never read;
                // the library compresses the data unless the level is None.
                w.Write(dataOffset); w.Write((ushort)blocks); w.Write((ushort)0);
                for (int i = 0; i < names.Count; i++)
                {
                    w.Write(sizes[i]); w.Write(offsets[i]); w.Write((ushort)0);
                    w.Write((ushort)0x21); w.Write((ushort)0); w.Write((ushort)0xA0);
                    w.Write(names[i]); w.Write((byte)0);
                }
                for (int b = 0; b < blocks; b++)
                {
                    int size = Math.Min(BlockSize, all.Length - b * BlockSize);
                    w.Write(0); w.Write((ushort)size); w.Write((ushort)size);
                    w.Write(all, b * BlockSize, size);
                    Report(progressHandler, null, (long)b * BlockSize + size, all.Length);
                }
            }
        }

        /// <summary>
        /// Writes every file of the cabinet into the directory.
        /// </summary>
        public void Unpack(string destDirectory, EventHandler<ArchiveProgressEventArgs> progressHandler)
        {
            byte[] cab = File.ReadAllBytes(m_path);
            if (!IsCabinet(cab))
                throw new InvalidDataException(m_path + " is not a cabinet.");
            int filesOffset = BitConverter.ToInt32(cab, 16);
            int folders = BitConverter.ToUInt16(cab, 26);
            int files = BitConverter.ToUInt16(cab, 28);
            if ((BitConverter.ToUInt16(cab, 30) & 0x0004) != 0)
                throw new InvalidDataException(m_path + " has reserved fields, which are not read.");

            var streams = new byte[folders][];
            for (int f = 0; f < folders; f++)
            {
                int entry = 36 + f * 8;
                int position = BitConverter.ToInt32(cab, entry);
                int blocks = BitConverter.ToUInt16(cab, entry + 4);
                if (BitConverter.ToUInt16(cab, entry + 6) != 0)
                    throw new NotSupportedException(m_path + " is compressed; only stored cabinets are read.");
                var data = new MemoryStream();
                for (int b = 0; b < blocks; b++)
                {
                    int size = BitConverter.ToUInt16(cab, position + 4);
                    data.Write(cab, position + 8, size);
                    position += 8 + size;
                }
                streams[f] = data.ToArray();
            }

            long total = 0, done = 0;
            for (int f = 0; f < folders; f++) total += streams[f].Length;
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

                string target = Path.Combine(destDirectory, name.Replace('\\', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                using (var output = File.Create(target))
                    output.Write(streams[folder], start, size);
                Report(progressHandler, name, done += size, total);
            }
        }

        /// <summary>
        /// Whether the file exists and starts as a cabinet does.
        /// </summary>
        public bool IsValid()
        {
            if (!File.Exists(m_path))
                return false;
            var head = new byte[36];
            using (var stream = File.OpenRead(m_path))
                return stream.Read(head, 0, head.Length) == head.Length && IsCabinet(head);
        }

        private static bool IsCabinet(byte[] cab)
        {
            return cab.Length >= 36 && Encoding.ASCII.GetString(cab, 0, 4) == "MSCF";
        }

        private void Report(EventHandler<ArchiveProgressEventArgs> handler, string fileName, long processed, long total)
        {
            if (handler != null && total > 0)
                handler(this, new ArchiveProgressEventArgs(fileName, processed, total));
        }
    }
}
