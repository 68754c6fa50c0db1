/*
 * Logs HTTP petitions to per-company, per-device text files. A PetitionLogFile captures a
 * petition's identifiers and one formatted line. PetitionLogFiles filters entries by company and
 * hands them to its thread-safe base, which later calls DoWork to append the line. Files live
 * under RootFolder\company\device, and DoWork drops any entry whose path resolves outside
 * RootFolder.
 */
using CommonData.Log;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CommonData.PushSDK.Labels;

namespace PushSDK
{
    #region PetitionLogFile

    public class PetitionLogFile : LogFile, IEquatable<PetitionLogFile>
    {
        /// <summary>
        /// The content given to the base is stage, id and content, each passed through
        /// IfNullAndQuoted and joined by spaces.
        /// </summary>
        private PetitionLogFile(DateTime stamp, string dbId, string companyName, string deviceSN, bool start, string stage, string id, string content = null) :
            base(stamp, start, $"{stage.IfNullAndQuoted()} {id.IfNullAndQuoted()} {content.IfNullAndQuoted()}")
        {
            DbId = dbId;
            CompanyName = companyName;
            DeviceSN = deviceSN;
            Stage = stage;
            Id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PetitionLogFile"/> class.
        /// </summary>
        /// <param name="petition">The petition.</param>
        /// <param name="start">if set to <c>true</c> [start].</param>
        /// <param name="stage">The stage.</param>
        /// <param name="content">The content.</param>
        public PetitionLogFile(HTTPPetition petition, bool start = true, string stage = null, string content = null) :
            this(HiResDateTime.UtcNow, petition.DbId, petition.CompanyName, petition.DeviceSN, start, stage, $"{petition.Id:N}", content)
        {
        }
        #region Properties

        public string DbId { get; }

        public string CompanyName { get; }

        public string DeviceSN { get; }

        public string Id { get; }

        public string Stage { get; }

        internal const string RootFolder = ".\\PetitionsLog";

        /// <summary>
        /// CompanyName and DeviceSN come straight from the petition and become path segments, which
        /// is why DoWork checks the resolved paths.
        /// </summary>
        public override string FolderPath => $"{RootFolder}\\{CompanyName}\\{DeviceSN}";

        /// <summary>
        /// Evaluated each time it is read, from the current clock rather than from the entry's
        /// stamp.
        /// </summary>
        protected override string FileName => HiResDateTime.UtcNow.ToDatabaseString() ?? "";

        protected override string Extension => "log";

        #endregion Properties

        #region IEquatable

        /// <summary>
        /// Equality and hashing come from LogFile; Equals(object) also requires the same runtime
        /// type.
        /// </summary>
        public bool Equals(PetitionLogFile other) => base.Equals(other);

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return obj.GetType() == GetType() && Equals((PetitionLogFile)obj);
        }

        public override int GetHashCode() => base.GetHashCode();

        #endregion IEquatable
    } 
    #endregion PetitionLogFile

    public class PetitionLogFiles : ThreadSafeLogFiles<PetitionLogFile>
    {
        #region Fields

        private readonly IEnumerable<string> m_companies;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PetitionLogFiles"/> class.
        /// </summary>
        public PetitionLogFiles()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PetitionLogFiles"/> class.
        /// </summary>
        /// <param name="companies">The companies.</param>
        public PetitionLogFiles(IEnumerable<string> companies)
        {
            m_companies = companies;
        }

        #endregion Constructors

        public override void SafeLogFile(PetitionLogFile logFile)
        {
            // With no company list (parameterless constructor), nothing is logged. Without an
            // asterisk entry, only petitions whose DbId is in the list pass; an asterisk anywhere
            // lets every petition through.
            if (m_companies == null)
                return;
            if (m_companies.All(c => c != LCommon.Asterisk.ToString()))
                if (!m_companies.Contains(logFile.DbId))
                    return;
            base.SafeLogFile(logFile);
        }

        #region PetitionsLogHandler

        /// <summary>
        /// Keys each work item by its file path.
        /// </summary>
        protected override void SafeSequenceKey(ref string key, PetitionLogFile value)
        {
            key = value.FilePath;
        }

        protected override void DoWork(PetitionLogFile logFile)
        {
            // Both the folder and the file path must resolve under RootFolder; otherwise the entry
            // is dropped without an error, for example for a company name containing "..".
            if (!IsInsideRootFolder(logFile.FolderPath) || !IsInsideRootFolder(logFile.FilePath))
                return;
            if (!Directory.Exists(logFile.FolderPath))
            {
                Directory.CreateDirectory(logFile.FolderPath);
            }
            // AppendText creates the file if it is missing; each entry adds one line.
            using (StreamWriter sw = File.AppendText(logFile.FilePath))
            {
                sw.WriteLine(logFile.GetContent());
                Debug.Print(logFile.GetContent().Highlighted(true, new[] { '•' }));
            }
        }

        private static bool IsInsideRootFolder(string path)
        {
            // The trailing separator stops a sibling such as ".\PetitionsLogX" from passing the
            // prefix test. The root resolves against the current directory, and the comparison
            // ignores case.
            var root = Path.GetFullPath(PetitionLogFile.RootFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        #endregion PetitionsLogHandler
    }
}
