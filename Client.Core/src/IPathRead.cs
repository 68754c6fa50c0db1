/*
 * Read side of a client: listing, single-file lookup and download by extension.
 */
using System.Collections.Generic;

namespace Client.Core
{
    public interface IPathRead
    {
        List<FileDescriptor> ReadFiles(params string[] extensions);

        FileDescriptor ReadFile(string filePath, bool disconnect);

        List<FileDescriptor> DownloadFiles(params string[] extensions);
    }
}
