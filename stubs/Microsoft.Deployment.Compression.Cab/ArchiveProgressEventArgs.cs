// Stand-in for Microsoft.Deployment.Compression's ArchiveProgressEventArgs: the bytes of the files packed or unpacked so far.
using System;

namespace Microsoft.Deployment.Compression
{
    public class ArchiveProgressEventArgs : EventArgs
    {
        public ArchiveProgressEventArgs(string currentFileName, long fileBytesProcessed, long totalFileBytes)
        {
            CurrentFileName = currentFileName;
            FileBytesProcessed = fileBytesProcessed;
            TotalFileBytes = totalFileBytes;
        }

        public string CurrentFileName { get; private set; }

        public long FileBytesProcessed { get; private set; }

        public long TotalFileBytes { get; private set; }
    }
}
