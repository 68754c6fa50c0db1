using System;

namespace BrabeTro
{
    /// <summary>
    /// Struct to allow user to set how .cop files will be compsed.
    /// </summary>
    public struct CopFormat
    {
        /// <summary>
        /// Three chars string. The three chars corresponds with the format of the file header, see CopFileWriter for more details about the meaning of the chars.
        /// </summary>
        public string HeaderFormat;

        /// <summary>
        /// Three chars string. The three chars corresponds with the format of the file body, see CopFileWriter for more details about the meaning of the chars.
        /// </summary>
        public string BodyFormat;

        /// <summary>
        /// Filename
        /// </summary>
        public string FileName;

        /// <summary>
        /// Number of leading zeros before employee Id
        /// </summary>
        public int EmployeePadding;

        /// <summary>
        /// Number of leading zeros before incident Id
        /// </summary>
        public int IncidentPadding;

        /// <summary>
        /// Number of leading zeros before terminal Id
        /// </summary>
        public int TerminalPadding;

        /// <summary>
        /// Single char indicating ('I': input, 'O': output) In the event of input or output
        /// </summary>
        public string EntryChar;

        /// <summary>
        /// Single char indicating ('I': input, 'O': output) Out the event of input or output
        /// </summary>
        public string ExitChar;

        /// <summary>
        /// Defines the alternate path where the .cop file will also be put (can be empty but not null)
        /// </summary>
        public string DuplicatePath;

        /// <summary>
        /// A new implementation of EventAdapter that will be used to convert the events in the database before being imported to the .cop file
        /// </summary>
        public NorreTra.EventAdapter EventAdapter;

        /// <summary>
        /// Default CopFormat
        /// </summary>
        public static CopFormat Default
        {
            get
            {
                // Padding fields stay 0 and DuplicatePath stays null here, so callers that need a
                // duplicate path must set it to at least an empty string.
                return new CopFormat()
                {
                   BodyFormat = Utils.CopFileWriter.DefaultBody,
                   HeaderFormat = Utils.CopFileWriter.DefaultHeader,
                   FileName = Utils.CopFileWriter.DefaultFile,
                   EntryChar = "I",
                   ExitChar = "O",
                   EventAdapter = null
                };
            }
        }

        /// <summary>
        /// Calculate the filename using the current stamp
        /// </summary>
        /// <param name="stamp"></param>
        /// <returns></returns>
        public string GetFilename(string companyId, string deviceId, DateTime stamp)
        {
            // The device and company ids are wrapped in single quotes so DateTime.ToString copies
            // them literally instead of reading their letters as date format specifiers; a quote
            // inside an id would break that quoting.
            var dateFormat = this.FileName.Replace("[tn]", "'" + deviceId + "'").Replace("[comp]", "'" + companyId + "'");
            // Everything left in FileName is a custom date format, so a pattern such as "yyyyMMdd"
            // with stamp 2 March 2024 gives "20240302".
            return stamp.ToString(dateFormat);
        }
    }
}
