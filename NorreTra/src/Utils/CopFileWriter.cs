/*
 * Builds a punch export file on disk from .NET date/time custom format strings in which bracketed
 * tokens are replaced by quoted literal values. The constructor fixes a stamp truncated to whole
 * seconds, balances quotes in the formats and calls CreateCopFile. That method resolves the file
 * path from the name template and stamp, creates the folders and file, writes the version header
 * to a new file, and appends a timestamp header line. Each WriteLine then normalizes the ids,
 * formats the punch time with the body format and appends the line to the main file, to the
 * optional duplicate copy and to the in-memory m_lines. Equality uses FileName, ordering uses the
 * stamp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BD;
using CommonData.CodeLenghts;
using Shared.Common.Extensions;
using BrabeTro;

namespace Utils
{
    public class CopFileWriter : ICopFile, IEquatable<CopFileWriter>, IComparable<CopFileWriter>, IComparable
    {
        /// <summary>
        /// In/out modes 0, 2 and 4 are written as EntryChar and modes 1, 3 and 5 as ExitChar by
        /// GetInOutModeChar.
        /// </summary>
        private static readonly int[] InOutModeEntry = { 0, 2, 4 };

        private static readonly int[] InOutModeExit = { 1, 3, 5 };

        private string m_bodyFormat;

        private string m_deviceId;

        private string m_fileNameTemplate;

        /// <summary>
        /// Full path of the main file. CreateCopFile may give it a "(1)" suffix, while
        /// m_fileNameWithoutPath keeps the unsuffixed name that the duplicate copy uses.
        /// </summary>
        private string m_fileName;

        private string m_fileNameWithoutPath;
        
        /// <summary>
        /// Folder for the duplicate copy. The constructor makes sure it ends with a backslash,
        /// because file paths are built by plain concatenation.
        /// </summary>
        private string m_duplicatedFile;
        
        private string m_companyId;

        /// <summary>
        /// Holds every header and body line written through this instance, each ended by a newline.
        /// </summary>
        private StringBuilder m_lines;

        /// <summary>
        /// Drives both the file name and the ordering in CompareTo.
        /// </summary>
        private DateTime m_fileStamp;

        private int m_employeeIdLength;

        private int m_deviceIdLength;

        private int m_eventIdLength;

        public DateTime FileStamp => m_fileStamp;

        public string FolderPath { get; }

        public string FileNameTemplate
        {
            get => m_fileNameTemplate;
            set => m_fileNameTemplate = value;
        }

        public string FileName
        {
            get => m_fileName;
            set => m_fileName = value;
        }
        
        public string FileNameWithoutPath => m_fileNameWithoutPath;

        /// <summary>
        /// Returns null when no duplicate folder is configured.
        /// </summary>
        public string DuplicatedFileName
        {
            get
            {
                if (String.IsNullOrEmpty(m_duplicatedFile))
                {
                    return null;
                }
                
                return Path.Combine(m_duplicatedFile, m_fileNameWithoutPath);
            }
        }

        /// <summary>
        /// The constructor always overwrites this default, with an empty string when no header is
        /// requested.
        /// </summary>
        private string m_headerFormat = "ddMMyyyyHHmm";
        public string HeaderFormat
        {
            get => m_headerFormat;
            set => m_headerFormat = value;
        }

        public string BodyFormat
        {
            get => m_bodyFormat;
            set => m_bodyFormat = value;
        }

        public string DeviceId
        {
            get => m_deviceId;
            set => m_deviceId = value;
        }

        public string CompanyId
        {
            get => m_companyId;
            set => m_companyId = value;
        }

        /// <summary>
        /// An empty EntryChar makes the numeric in/out mode be written instead of a character.
        /// </summary>
        public string EntryChar = "I";
        public string ExitChar = "O";

        public string Lines => m_lines.ToString();

        public static string DefaultFile => "yyyyMM.cop";

        public static string DefaultHeader => "ddMMyyyyHHmm";

        /// <summary>
        /// [emp], [tn], [wc], [mask] and [temp] become the quoted employee, terminal, work code,
        /// mask and temperature values, and [-t] becomes TabChar. The unbracketed letters are date
        /// and time specifiers filled from the punch time.
        /// </summary>
        public static string DefaultBody => "[emp][-t]yyyyMMdd[-t]HHmmss[-t][tn][-t][wc][-t][mask][-t][temp]";
        
        public int EmployeeIdLength => m_employeeIdLength;

        public int DeviceIdLength => m_deviceIdLength;

        public int EventIdLength => m_eventIdLength;

        public string TabChar { get; }

        /// <summary>
        /// Every constructor ends in CreateCopFile, so building a writer touches the disk at once.
        /// </summary>
        public CopFileWriter()  : this(true, DefaultHeader, DefaultBody, DefaultFile, String.Empty, String.Empty, String.Empty) { }

        public CopFileWriter(bool addHeader) : this(addHeader, DefaultHeader, DefaultBody, DefaultFile, String.Empty, String.Empty, String.Empty) { }

        public CopFileWriter(bool addHeader, string headerFormat) : this(addHeader, headerFormat, DefaultBody, DefaultFile, String.Empty, String.Empty, String.Empty) { }

        public CopFileWriter(bool addHeader, string headerFormat, string bodyFormat, string deviceId) : this(addHeader, headerFormat, bodyFormat, DefaultFile, String.Empty, deviceId, String.Empty) { }

        public CopFileWriter(bool addHeader, string headerFormat, string bodyFormat, string fileName, string companyId, string deviceId) : this(addHeader, headerFormat, bodyFormat, fileName, companyId, deviceId, String.Empty) { }

        public CopFileWriter(bool addHeader, string headerFormat, string bodyFormat, string fileName, string companyId, string deviceId, string duplicatedFile) : this(addHeader, headerFormat, bodyFormat, fileName, companyId, deviceId, CodeLengths.EmployeeId, CodeLengths.DeviceId, CodeLengths.EventId, duplicatedFile) { }
        
        public CopFileWriter(bool addHeader, string companyId, string deviceId, CopFormat copFormat, DateTime? stamp = default) : this (addHeader, copFormat.HeaderFormat, copFormat.BodyFormat, copFormat.FileName, companyId, deviceId, copFormat.EmployeePadding, copFormat.TerminalPadding, copFormat.IncidentPadding, copFormat.DuplicatePath, stamp)
        {
            // These are assigned after the chained constructor has created the file and written
            // the header, and only affect later WriteLine calls.
            EntryChar = copFormat.EntryChar;
            ExitChar = copFormat.ExitChar;
        }

        public CopFileWriter(bool addHeader, string headerFormat, string bodyFormat, string fileName, string companyId, string deviceId, int employeeIdLength, int deviceIdLength, int eventIdLength, string duplicatedFile, DateTime? stamp = default, string tabChar = null, string folderPath = null)
        {
            TabChar = tabChar ?? '\t'.ToString();
            var checkagainst = stamp ?? DateTime.Now;
            // Dropping the milliseconds keeps the stamp at whole-second precision, matching the
            // seconds compared in CompareTo. The DateTimeKind is kept.
            m_fileStamp = new DateTime(checkagainst.Year, checkagainst.Month, checkagainst.Day, checkagainst.Hour, checkagainst.Minute, checkagainst.Second, checkagainst.Kind);
            FolderPath = folderPath;
            
            // With no header, HeaderFormat is empty and CreateCopFile writes neither the version
            // header nor a header line.
            m_headerFormat = addHeader ? CheckValidFormat(headerFormat, false) : string.Empty;
            m_bodyFormat = CheckValidFormat(bodyFormat, true);
            
            m_fileNameTemplate = fileName;
            
            m_deviceId = deviceId;
            m_companyId = companyId;
            m_duplicatedFile = duplicatedFile;

            m_deviceIdLength = deviceIdLength;
            m_eventIdLength = eventIdLength;
            m_employeeIdLength = employeeIdLength;
            
            if(!String.IsNullOrEmpty(m_duplicatedFile) && !m_duplicatedFile.EndsWith("\\"))
                m_duplicatedFile += "\\";

            m_lines = new StringBuilder();


            // Failures here are not thrown: they are recorded in IDB.Err.Description, and the
            // instance is still built.
            CreateCopFile(addHeader);
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// An apostrophe opens or closes a literal in a custom date format, so an odd count would
        /// leave a literal unterminated. The method adds an apostrophe just before the last one:
        /// "HH'h" becomes "HH''h", an empty literal followed by the hour specifier h.
        /// </summary>
        private string CheckValidFormat(string text, bool body)
        {
            int nquotes = 0;
            int last = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\'')
                {
                    nquotes++;
                    last = i;
                }
            }

            if (nquotes % 2 == 1)
            {
                return text.Insert(last, "'");
            }

            return text;
        }

        private string GetFolderPath()
        {
            // Without an explicit folder, files go to the application's subfolder under the user's
            // roaming application data.
            return FolderPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
        }

        /// <summary>
        /// Splits off the part after the last dot as a literal extension and formats only the rest
        /// with the stamp. Extension letters that are format specifiers are therefore not replaced.
        /// "yyyyMM.cop" gives the four-digit year and two-digit month of the stamp plus ".cop". A
        /// format with no dot is formatted whole.
        /// </summary>
        public string GetFileName(string format)
        {
            string filename;
            string date_format;
            string[] split = format.Split('.');
            string result = string.Empty;

            if (split.Length == 1)
            {
                date_format = format;
            }
            else
            {
                date_format = string.Join(".", split.Take(split.Length - 1));
                result = split.Last();
            }

            filename = m_fileStamp.ToString(date_format);

            if (!string.IsNullOrEmpty(result))
            {
                filename = filename + "." + result;
            }

            return filename;
        }

        public bool CreateCopFile(bool addHeader)
        {
            bool create_file = false;

            // Terminal and company ids are wrapped in apostrophes so their characters are copied
            // literally instead of read as date specifiers.
            string fileNameFormat = FileNameTemplate.Replace("[tn]", "'" + DeviceId + "'")
                                                   .Replace("[comp]", "'" + CompanyId + "'");

            string copthiscomputer = GetFileName(fileNameFormat);

            string folderPath = GetFolderPath();

            m_fileName = Path.Combine(folderPath, copthiscomputer);
            m_fileNameWithoutPath = copthiscomputer;

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                
                if (!string.IsNullOrEmpty(m_duplicatedFile) && !Directory.Exists(m_duplicatedFile))
                {
                    Directory.CreateDirectory(m_duplicatedFile);
                }
                
                // A new file is created empty, along with the duplicate copy if missing, and gets
                // the version header only when a header is requested.
                if (!File.Exists(m_fileName))
                {
                    File.CreateText(m_fileName).Dispose();
                    if (!string.IsNullOrEmpty(m_duplicatedFile) && !File.Exists(m_duplicatedFile + m_fileNameWithoutPath))
                    {
                        File.CreateText(m_duplicatedFile + m_fileNameWithoutPath).Dispose();
                    }

                    create_file = addHeader;
                }
                else if (addHeader)
                {
                    // If the existing file cannot be opened, the method stops before writing
                    // anything.
                    if (!Functions.OpenFile(m_fileName, out StreamReader cop))
                    {
                        cop?.Dispose();
                        return false;
                    }
                    // An existing file whose first line is not the version header is left
                    // untouched. Writing moves to a "(1)" variant, which gets the version header
                    // only if it does not exist yet. The replacement applies only to names
                    // containing ".cop".
                    if (!String.Equals(cop.ReadLine(), ICopFile.versionHeader))
                    {
                        m_fileName = m_fileName.Replace(".cop", "(1).cop");
                        create_file = !File.Exists(m_fileName);
                    }
                    cop.Dispose();
                }

                if (create_file)
                {
                    // WriteAllLines replaces the file's contents, which at this point are empty or
                    // absent.
                    File.WriteAllLines(m_fileName, new string[] { ICopFile.versionHeader });

                    // The duplicate gets the version header only if it is missing or empty, so an
                    // existing copy is not overwritten.
                    if (!string.IsNullOrEmpty(m_duplicatedFile) && (!File.Exists(m_duplicatedFile + m_fileNameWithoutPath) || new FileInfo(m_duplicatedFile + m_fileNameWithoutPath).Length == 0))
                    {
                        File.WriteAllLines(m_duplicatedFile + m_fileNameWithoutPath, new string[] { ICopFile.versionHeader });
                    }
                }

                if (addHeader)
                {
                    fileNameFormat = HeaderFormat.Replace("[tn]", "'" + DeviceId + "'");
                    // The header line uses the current time, not m_fileStamp.
                    string line = DateTime.Now.ToString(fileNameFormat);

                    m_lines.AppendLine(line);
                    File.AppendAllText(m_fileName, line + "\r\n");

                    if (!string.IsNullOrEmpty(m_duplicatedFile))
                    {
                        File.AppendAllText(m_duplicatedFile + m_fileNameWithoutPath, line + "\r\n");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes with in/out mode 0, which maps to EntryChar, and "255" for mask and temperature.
        /// </summary>
        public bool WriteLine(string deviceId, string employeeId, string date, string time, string workcode)
        {
            return WriteLine(deviceId, employeeId, date, time, workcode, 0, "255", "255");
        }

        public bool WriteLine(string deviceId, string employeeId, string date, string time, string workcode, int InOutMode, string useMask = "255", string temperature = "255")
        {
            try
            {
                ParseParams(ref deviceId, ref employeeId, ref workcode, ref useMask, ref temperature);

                DateTime datetime = Conversor.StringToDateTime(date, time);

                // Values are quoted so digits in ids stay literal. TabChar is inserted unquoted
                // and the remaining letters are formatted from the punch time.
                string fileNameFormat = BodyFormat.Replace("[-t]", TabChar)
                                                  .Replace("[emp]", "'" + employeeId + "'")
                                                  .Replace("[wc]", "'" + workcode + "'")
                                                  .Replace("[tn]", "'" + deviceId + "'")
                                                  .Replace("[io]", "'" + GetInOutModeChar(InOutMode) + "'")
                                                  .Replace("[comp]", "'" + CompanyId + "'")
                                                  .Replace("[mask]", "'" + useMask + "'")
                                                  .Replace("[temp]", "'" + temperature + "'");

                string line = datetime.ToString(fileNameFormat);

                m_lines.AppendLine(line);
                File.AppendAllText(m_fileName, line + "\r\n");

                if (!string.IsNullOrEmpty(m_duplicatedFile))
                {
                    File.AppendAllText(m_duplicatedFile + m_fileNameWithoutPath, line + "\r\n");
                }

                return true;
            }
            catch (Exception ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Mask and temperature default to "255" when empty. A work code is padded to the event
        /// length only if it parses as an integer; otherwise it is kept as given. Device and
        /// employee ids are parsed and re-padded with zeros, so with an employee length of 5,
        /// "0042" becomes "00042", and an empty id becomes all zeros.
        /// </summary>
        private void ParseParams(ref string deviceId, ref string employeeId, ref string workcode, ref string useMask, ref string temperature)
        {
            useMask = String.IsNullOrEmpty(useMask)
                ? "255"
                : useMask;
            
            temperature = String.IsNullOrEmpty(temperature)
                ? "255"
                : temperature;
            
            if (!String.IsNullOrEmpty(workcode))
            {
                if (int.TryParse(workcode, out var result))
                {
                    workcode = result.ToString().PadLeft(m_eventIdLength, '0');
                }
            }
            else
            {
                workcode = String.Empty;
            }

            if (!String.IsNullOrEmpty(deviceId))
            {
                deviceId = Conversor.StringToInt(deviceId).ToString();
            }
            else
            {
                deviceId = String.Empty;
            }
            deviceId = deviceId.PadLeft(m_deviceIdLength, '0');

            if (!String.IsNullOrEmpty(employeeId))
            {
                employeeId = Conversor.StringToInt(employeeId).ToString();
            }
            else
            {
                employeeId = String.Empty;
            }
            employeeId = employeeId.PadLeft(m_employeeIdLength, '0');
        }

        /// <summary>
        /// With default characters, mode 3 gives "O" and mode 6, which is in neither array, gives
        /// "6".
        /// </summary>
        private string GetInOutModeChar(int inOutMode)
        {
            string result;
            if (string.IsNullOrEmpty(EntryChar))
            {
                result = inOutMode.ToString();
            }
            else if (InOutModeEntry.Contains(inOutMode))
            {
                result = EntryChar;
            }
            else if (InOutModeExit.Contains(inOutMode))
            {
                result = ExitChar;
            }
            else
            {
                result = inOutMode.ToString();
            }

            return result;
        }
        
        public bool Equals(CopFileWriter other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two writers are equal when their full file paths match, whatever their stamps.
            return EqualityComparer<string>.Default.Equals(FileName, other.FileName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == this.GetType() && Equals((CopFileWriter) obj);
        }

        public override int GetHashCode()
        {
            // Built from FileName, which is settable, so changing it alters the hash of a writer
            // already held in a hashed collection.
            return FileName.GetHashCode();
        }

        /// <summary>
        /// Orders by stamp in whole seconds, with null sorting first. Writers with the same stamp
        /// compare as 0 even if Equals reports them as different.
        /// </summary>
        public int CompareTo(CopFileWriter other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (ReferenceEquals(null, other)) return 1;
            return Comparer<long>.Default.Compare(m_fileStamp.ToUnixSeconds(), other.m_fileStamp.ToUnixSeconds());
        }

        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            // Any object that is not a CopFileWriter raises ArgumentException.
            return obj is CopFileWriter other ? CompareTo(other) : throw new ArgumentException($"Object must be of type {nameof(CopFileWriter)}");
        }
    }
}
