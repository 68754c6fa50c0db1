/*
 * Holds one employee's identity, credential, access and biometric data for a biometric device,
 * mostly in private fields behind plain get/set properties with no checks. The constructor stores
 * the company, makes sure a load object exists and creates every collection empty. Code, Name and
 * Password override members of the BrabeTro.EmployeeData base. Face data can arrive in two forms,
 * a single FaceTemplate string or a Faces list, and two read-only flags report which one is
 * present.
 */
using Utils;
using System.Collections.Generic;
using CommonData.Communications.FunctionKeys;
using CommonData.AccessSettings;
using CommonData.Devices;
using System.Linq;
using System.Drawing;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Class representing common dataset for an employee under a biometric device
    /// </summary>
    public class EmployeeDeviceInfo : BrabeTro.EmployeeData
    {
        #region DataMembers
        // /!\ ATTRIBUTES VALUES  /!\


        private string m_companyId;

        private string m_code;
        private string m_card;
        private string m_alias;
        private string m_name;
        private string m_lastName;
        /// <summary>
        /// Hire and dismissal dates are kept as strings, so nothing is parsed or checked here and
        /// their format is whatever the caller supplies.
        /// </summary>
        private string m_hireDate;
        private string m_dismissDate;
        /// <summary>
        /// No range is enforced on privileges; any int is stored as given.
        /// </summary>
        private int m_privileges;
        private string m_password;
        private string m_profileId;

        /// <summary>
        /// Access settings keyed by a string; with Dictionary, Add on a duplicate key throws, while
        /// indexer assignment replaces the earlier entry.
        /// </summary>
        private Dictionary<string, UserAccessSettings> m_accessConfiguration;
        private List<BrabeTro.FingerprintTemplate> m_fingerprints;
        private List<BrabeTro.FaceTemplate> m_faces;
        private List<BrabeTro.BiometryTemplate> m_biometries;
        private List<NoAccessDays> m_noAccessDays;
        private bool m_enabled;
        /// <summary>
        /// The unified face form, as one string, sits beside the split form in m_faces;
        /// HasUnifiedFaceTemplates and HasSplittedFaceTemplates each test one of them, and both can
        /// be true at once.
        /// </summary>
        private string m_faceTemplate;
        private Image m_photo;
        private bool m_overwriteTemplates;

        #region Defaults
        /// <summary>
        /// Default load settings; instances built without a load each get their own fresh load
        /// rather than this object.
        /// </summary>
        static private readonly EmployeeDeviceLoad Default = new EmployeeDeviceLoad();
        #endregion
        #endregion

        #region PublicMethods

        #region Constructors
        /// <summary>
        /// A null load falls back to a fresh default load, so Load is never null after construction.
        /// </summary>
        public EmployeeDeviceInfo( string companyId, EmployeeDeviceLoad load = null )
        {
            // Load has no setter, so the constructor is the only place it can be assigned; a load
            // passed in is kept by reference, so several instances given the same load share that
            // one object.
            Load = load ?? new EmployeeDeviceLoad();
			m_companyId = companyId;

            // Runs after the company is stored and goes through the property setters. Each list
            // and the dictionary start as new empty instances, so readers such as
            // HasSplittedFaceTemplates need no null check. This holds only until a caller replaces
            // a collection, because the setters accept any value, null included.
            InitializeCollections();
        }

        private void InitializeCollections()
        {
            AccessConfiguration = new Dictionary<string, UserAccessSettings>();
            Fingerprints = new List<BrabeTro.FingerprintTemplate>();
            Faces = new List<BrabeTro.FaceTemplate>();
            Biometries = new List<BrabeTro.BiometryTemplate>();
            NoAccessDays= new List<NoAccessDays>();
        }
        #endregion

        #region Properties

        public string CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }


        public string ProfileId
        {
            get { return m_profileId; }
            set { m_profileId = value; }
        }

        public override string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        public string Card
        {
            get { return m_card; }
            set { m_card = value; }
        }

        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }
        public override string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }
        public string HiringDate
        {
            get { return m_hireDate; }
            set { m_hireDate = value; }
        }

        public string DismissalDate
        {
            get { return m_dismissDate; }
            set { m_dismissDate = value; }
        }

        /// <summary>
        /// Never initialised here, so it holds its type's default value until a caller sets it.
        /// </summary>
        public EmployeeExpirationPolicy ExpirationPolicy { get; set; }

        public int Privileges
        {
            get { return m_privileges; }
            set { m_privileges = value; }
        }

        public override string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public bool OverwriteTemplates
        {
            get { return m_overwriteTemplates; }
            set { m_overwriteTemplates = value; }
        }

        public Dictionary<string, UserAccessSettings> AccessConfiguration
        {
            get { return m_accessConfiguration; }
            set { m_accessConfiguration = value; }
        }

        public List<BrabeTro.FingerprintTemplate> Fingerprints
        {
            get { return m_fingerprints; }
            set { m_fingerprints = value; }
        }

        public List<BrabeTro.FaceTemplate> Faces
        {
            get { return m_faces; }
            set { m_faces = value; }
        }

        public List<BrabeTro.BiometryTemplate> Biometries
        {
            get { return m_biometries; }
            set { m_biometries = value; }
        }

        public List<NoAccessDays> NoAccessDays
        {
            get { return m_noAccessDays; }
            set { m_noAccessDays = value; }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public string FaceTemplate
        {
            get { return m_faceTemplate; }
            set { m_faceTemplate = value; }
        }

        public Image Photo
        {
            get { return m_photo; }
            set { m_photo = value; }
        }

        /// <summary>
        /// True when FaceTemplate is neither null nor empty: null or "" gives false, and any one
        /// character gives true.
        /// </summary>
        public bool HasUnifiedFaceTemplates
        {
            get
            {
                return !string.IsNullOrEmpty( FaceTemplate );
            }
        }

        /// <summary>
        /// Enumerable.Any is true once Faces holds at least one element. It throws
        /// ArgumentNullException if Faces has been set to null.
        /// </summary>
        public bool HasSplittedFaceTemplates
        {
            get
            {
                return Faces.Any();
            }
        }

        public EmployeeDeviceLoad Load { get; }

        #endregion
        #endregion
    }
}
