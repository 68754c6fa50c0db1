using System.IO;

namespace Communication
{
    /// <summary>
    /// The export of downloaded punches to a text file per terminal, beside the COP files. Off
    /// unless turned on; nothing in the program turns it on yet.
    /// </summary>
    public static class FileExport
    {
        public static bool Enabled { get; set; }

        /// <summary>Folder of the export files (the working folder when not set).</summary>
        public static string Folder { get; set; }

        public static FileExportWriter GetFileExportWriter(string companyId, string deviceId)
        {
            return new FileExportWriter(Path.Combine(Folder ?? string.Empty, $"{companyId}_{deviceId}.txt"));
        }
    }
}
