using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using Newtonsoft.Json;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.Devices
{
    [DataContract]
    public class DeviceStatus : CommandTransformable<DeviceStatus>, ISDKDiscoverable, IDeviceShippable, IEquatable<DeviceStatus>, IComparable<DeviceStatus>, ISDKCloneable<DeviceStatus>, ICloneable, IComparable, IDisposable
    {
        #region Constants/Properties

        #region  Supported Functions

        /// <summary>
        /// The Pos constants up to PosHybridDataCounters are indexes into one positional list of
        /// device info values, so their order must not change.
        /// </summary>
        public const int PosFirmware = 0; //Firmware version10.0 - 11.3
        public const int PosEnroledUsersCount = 1;
        public const int PosFingerprintsCount = 2;
        public const int PosAttendanceRecordsCount = 3;
        public const int PosDeviceIPAddress = 4;
        public const int PosFingerPrintAlgorithm = 5; // TFT, ZET9, ZKFinger6.0, ZKFinger9.1
        public const int PosFaceAlgorith = 6;
        public const int PosFacesRequiredForEnrolment = 7;
        public const int PosEnrolledFacesNumber = 8;
        public const int PosSupportedFunctions = 9;

        public const int PosHybridDataCounters = 10;

        /// <summary>
        /// These indexes count from zero again and point into the separate supported-functions
        /// value, not the info list above.
        /// </summary>
        public const int PosSupportFunctionFingerprint = 0;

        public const int PosSupportFunctionFace = 1;

        // Occasionally, this flag does not apply to devices that support faces
        public const int PosSupportFunctionUserPhoto = 2;

        public const int PosSupportFunctionComparisonPhoto = 3;

        // Device Facial suport (for Face and VisibleLightFace)
        public const int PosSupportFunctionVisibleLightFace = 4;

        #endregion

        private string m_deviceSN;
        private string m_firmwareVersion;
        private DateTime m_lastConnection;

        private bool m_canSendCommands;
        private bool m_mustAskForInfo;

        private long m_numberOfAttendanceRecords;
        private int m_numberOfEnroledUsers;
        private int m_numberOfEnroledFingerprints;
        private int m_numberOfEnroledFaces;
        private int m_numberOfEnroledPalmVeins;

        private string m_fingerprintAlgorithm;
        private string m_faceAlgorithm;

        private bool m_supportsFingerprint;
        private bool m_supportsCard;
        private bool m_supportsFace;
        private bool m_supportsUserPhoto;
        private bool m_supportsComparisonPhoto;
        private bool m_supportsPalmVein;
        private bool m_supportsVisibleLightFace;
        private Dictionary<string, string> m_deviceOptions; // A key-value dictionary reflecting the current device settings
        private Dictionary<string, string> m_deviceFunctions;  // A key-value dictionary reflecting the current device functions

        private MultiBio m_hybridDataCounters;
        private readonly IEqualityComparer<DeviceStatus> m_equalityComparer = new DeviceStatusEqualityComparer();

        #endregion

        // Base device type, such as X990, U812, K35 and so on.
        private Enum m_model;
        private string m_concretePlatform;
        private string m_concreteModel;
        private bool m_transient;
        private SoftwareType m_softwareType;
        [JsonIgnore]
        public static int TransientCounter
        {
            // Every counter uses -1 to mean "not known yet". Comparisons here and in the equality
            // comparer depend on this exact value.
            get { return -1; }
        }

        //Required by device shippable
        public DeviceStatus() 
        {
        }

        /// <summary>
        /// The counters start at -1 here so that unknown values are not mistaken for real zeros.
        /// </summary>
        public DeviceStatus(Enum model, string deviceSN)
            : this()
        {
            Model = model;
            m_deviceSN = deviceSN;
            m_softwareType = ConditionalBehaviours.Software;
            InitializeCounters();
        }

        /// <summary>
        /// Copy constructor behind Clone. DeviceOptions, DeviceFunctions, HybridDataCounters,
        /// ConcretePlatform and ConcreteModel are not copied, and the copy is always marked
        /// transient.
        /// </summary>
        private DeviceStatus(DeviceStatus status)
            : this()
        {
            // Clone status
            Software = status.Software;
            SerialNumber = status.SerialNumber;
            CanSendCommands = status.CanSendCommands;
            MustAskForInfo = status.MustAskForInfo;
            // Model is set before the supports and counters, so the model hook runs before any
            // support values exist.
            Model = status.Model;
            UpdateLastConnection(status.LastConnection);
            FirmwareVersion = status.FirmwareVersion;
            FaceAlgorithm = status.FaceAlgorithm;
            FingerprintAlgorithm = status.FingerprintAlgorithm;
            SupportsUserPhoto = status.SupportsUserPhoto;
            SupportsFingerprint = status.SupportsFingerprint;
            SupportsComparisonPhoto = status.SupportsComparisonPhoto;
            SupportsCard = status.SupportsCard;
            SupportsVisibleLightFace = status.SupportsVisibleLightFace;
            SupportsFace = status.SupportsFace;
            SupportsPalmVein = status.SupportsPalmVein;
            NumberOfAttendanceRecords = status.NumberOfAttendanceRecords;
            // NumberOfEnroledFaces is copied before SupportsFace and SupportsVisibleLightFace are
            // set, so its setter drops the value and the copy keeps 0. Moving the supports above
            // this line changes what the clone holds.
            NumberOfEnroledFaces = status.NumberOfEnroledFaces;
            NumberOfEnroledFingerprints = status.NumberOfEnroledFingerprints;
            NumberOfEnroledUsers = status.NumberOfEnroledUsers;
            NumberOfEnroledPalmVeins = status.NumberOfEnroledPalmVeins;
            MarkTransient(true);
        }

        /// <summary>
        /// Marks a device status as transient.
        /// Device statuses can be transient because are created on the fly inside an action or whatever other way,
        /// and these instances will be erased. Cloned device statuses are marked as transient.
        /// </summary>
        public void MarkTransient(bool isTransient)
        {
            m_transient = isTransient;
        }

        public override IDictionary<object, object> KeyFields
        {
            get
            {
                // Every instance gets the same sort keys except SerialNumber, so ordering among
                // statuses depends only on the serial number.
                return new Dictionary<object, object>
                {
                    // Doesn't matter the values we set for the second lower 3 keys,
                    // all device status are present in a fixed position so they must be alphabetically
                    {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
                    {"Key1", int.MaxValue},
                    {"Key2", int.MaxValue},
                    {"Key3", int.MaxValue},
                    {"SerialNumber", SerialNumber}
                };
            }
        }

        public Enum Subject
        {
            get { return CommandSubject.None; }
        }

        public override CommandTaskType TaskType
        {
            get { return CommandTaskType.None; }
        }

        #region Data Contract Properties

        [DataMember, JsonProperty("sn")]
        public string SerialNumber
        {
            get { return m_deviceSN; }
            set { m_deviceSN = value; }
        }

        [DataMember, JsonProperty("lastconndate")]
        public string LastConnectionDateString
        {
            // These two strings are derived from LastConnection. They have no setter, so
            // deserializing never restores LastConnection from them.
            get { return LastConnection.ToDatabaseString(); }
        }

        [DataMember, JsonProperty("lastconntime")]
        public string LastConnectionTimeString
        {
            get { return LastConnection.TimeOfDay.ToDatabaseString(); }
        }

        // Last connection time stored in UTC format
        public DateTime LastConnection
        {
            get { return m_lastConnection; }
        }

        //If the device does not are connected in "N" seconds, then we consider that the device is disconnected
        //NOTE : (Possible Seconds Values - 300 / 600 / 1200), can be loaded by the configuration file.
        [DataMember, JsonProperty("isconnected")]
        public bool IsConnected
        {
            get
            {
                // A connection time in the future gives a negative span and counts as
                // disconnected. For example, with a 300 s threshold, a last connection 120 s ago
                // is connected and one 400 s ago is not.
                TimeSpan ts = (DateTime.UtcNow - m_lastConnection);
                return (ts.TotalSeconds.IsBetween(0, ConditionalBehaviours.PushSDK.DeviceDisconnectedThreshold.TotalSeconds));
            }
        }

        [DataMember, JsonProperty("firmwareversion")]
        public string FirmwareVersion
        {
            get
            {
                return m_firmwareVersion;
            }
            set
            {
                m_firmwareVersion = value; 
            }
        }

        // -1 = Not initialized.
        [DataMember, JsonProperty("attendancerecords")]
        public long NumberOfAttendanceRecords
        {
            get { return m_numberOfAttendanceRecords; }
            set { m_numberOfAttendanceRecords = value;  }
        }

        // -1 = Not initialized.
        [DataMember, JsonProperty("enroledusers")]
        public int NumberOfEnroledUsers
        {
            get { return m_numberOfEnroledUsers; }
            set { m_numberOfEnroledUsers = value; }
        }

        // -1 = Not initialized.
        [DataMember, JsonProperty("enroledfingerprints")]
        public int NumberOfEnroledFingerprints
        {
            get { return m_numberOfEnroledFingerprints; }
            set { m_numberOfEnroledFingerprints = value; }
        }

        // -1 = Not initialized.
        [DataMember, JsonProperty("enroledfaces")]
        public int NumberOfEnroledFaces
        {
            get { return m_numberOfEnroledFaces; }
            // The value is stored only when some face support is set. With both flags false, the
            // assignment is silently ignored, including the -1 reset.
            set
            {
                if (SupportsVisibleLightFace)
                    m_numberOfEnroledFaces = value;
                else if (SupportsFace)
                    m_numberOfEnroledFaces = value;
            }
        }

        [DataMember, JsonProperty("enroledpalmveins")]
        public int NumberOfEnroledPalmVeins
        {
            get { return m_numberOfEnroledPalmVeins; }
            set { m_numberOfEnroledPalmVeins = value; }
        }

        // Empty string if not supported
        // V10 -> ZET9, ZKFinger6.0 and V11 - > ZKFinger9.0 
        [DataMember, JsonProperty("biokeyversion")]
        public string FingerprintAlgorithm
        {
            get { return m_fingerprintAlgorithm; }
            set { m_fingerprintAlgorithm = value; }
        }

        // Empty string if not supported
        [DataMember, JsonProperty("faceversion")]
        public string FaceAlgorithm
        {
            get { return m_faceAlgorithm; }
            set { m_faceAlgorithm = value; }
        }

        [DataMember, JsonProperty("supportsfingerprint")]
        public bool SupportsFingerprint
        {
            get { return m_supportsFingerprint; }
            set { m_supportsFingerprint = value; }
        }

        [DataMember, JsonProperty("supportscard")]
        public bool SupportsCard
        {
            get { return m_supportsCard; }
            set { m_supportsCard = value; }
        }

        [DataMember, JsonProperty("supportsface")]
        public bool SupportsFace
        {
            get { return m_supportsFace; }
            set { m_supportsFace = value;  }
        }

        [DataMember, JsonProperty("supportsuserphoto")]
        public bool SupportsUserPhoto
        {
            get { return m_supportsUserPhoto; }
            set { m_supportsUserPhoto = value; }
        }

        [DataMember, JsonProperty("supportscomparisonphoto")]
        public bool SupportsComparisonPhoto
        {
            get { return m_supportsComparisonPhoto; }
            set { m_supportsComparisonPhoto = value; }
        }

        [DataMember, JsonProperty("supportspalmvein")]
        public bool SupportsPalmVein
        {
            get { return m_supportsPalmVein; }
            set { m_supportsPalmVein = value; }
        }

        [DataMember, JsonProperty("supportsvisiblelightface")]
        public bool SupportsVisibleLightFace
        {
            get { return m_supportsVisibleLightFace; }
            set { m_supportsVisibleLightFace = value; }
        }

        [DataMember, JsonProperty("options")]
        public Dictionary<string, string> DeviceOptions
        {
            get { return m_deviceOptions; }
            set { m_deviceOptions = value; }
        }

        [DataMember, JsonProperty("functions")]
        public Dictionary<string, string> DeviceFunctions
        {
            get { return m_deviceFunctions; }
            set { m_deviceFunctions = value; }
        }

        [DataMember, JsonProperty("cansendcommands")]
        public bool CanSendCommands
        {
            get { return m_canSendCommands; }
            set { m_canSendCommands = value; }
        }

        [DataMember, JsonProperty("isapproved")]
        public bool IsApproved
        {
            // Approval is derived from the other two flags. For example, CanSendCommands true and
            // MustAskForInfo false gives approved, and any other pair does not.
            get { return !MustAskForInfo && CanSendCommands; }
        }

        /// <summary>
        /// Unlike its neighbours, this has no DataMember attribute, so DataContract serialization
        /// leaves it out while JSON keeps it.
        /// </summary>
        [JsonProperty("mustaskforinfo")]
        public bool MustAskForInfo
        {
            get { return m_mustAskForInfo; }
            set { m_mustAskForInfo = value; }
        }
        #endregion

        [JsonIgnore]
        public SoftwareType Software
        {
            // Software in the cloud could change for multiple reasons
            get { return m_softwareType; }
            set
            {
                m_softwareType = value;
            }
        }

        /// <summary>
        /// This property contains passed each device session counters, not for each user
        /// </summary>
        [JsonIgnore]
        public MultiBio HybridDataCounters
        {
            get { return m_hybridDataCounters; }
            set
            {
                // An null or transient instance means that will be ignored; if it is transient because not all counters are returned,
                // so previous instance counters will be preserved( a device can not return passed counters, some devices do not
                // support these operation)
                if (value == null || value.IsTransient)
                    return;

                m_hybridDataCounters = value;
            }
        }

        [JsonIgnore]
        public Enum Model
        {
            get { return m_model; }
            // Every Model assignment runs the model hook, including the one during construction.
            set
            {
                m_model = value;
                DoModelSpecificLogic();
            }
        }

        [JsonIgnore]
        public string ConcretePlatform
        {
            get { return m_concretePlatform; }
            set { m_concretePlatform = value; }
        }

        [JsonIgnore]
        public string ConcreteModel
        {
            get { return m_concreteModel; }
            set { m_concreteModel = value; }
        }

        /// <summary>
        /// See if this devices is transient
        /// </summary>
        [JsonIgnore]
        public bool Transient
        {
            get { return m_transient; }
        }

        public SDKSupports GetSupports()
        {
            return new SDKSupports(null, SerialNumber, SupportsUserPhoto,
                SupportsFingerprint, SupportsCard, SupportsVisibleLightFace, SupportsFace, SupportsPalmVein);
        }

        /// <summary>
        /// This method only updates the only status variables (not infos) that can be updated
        /// with this kind of information. This change will be correctly notified, because refers
        /// to status variables.
        /// </summary>
        /// <param name="supports"></param>
        /// <param name="overrides"></param>
        public void UpdateSupports(SDKSupports supports, bool overrides)
        {
            // Only assign when at least one supports is set, means that always one is put with
            // true/false value
            if (supports.IsTransient())
                return;

            // Without overrides, the two face kinds are exclusive. If both are reported, both
            // flags end up false.
            bool newSupportsFace = !supports.VisibleLightFace && supports.Face;
            bool newSupportsVisibleLight = !supports.Face && supports.VisibleLightFace;

            bool newSupportsFingerprint = supports.Fingerprint;
            bool newSupportsUserPhoto = supports.UserPhoto;
            bool newSupportsPalmVein = supports.PalmVein;
            bool newSupportsCard = supports.Card;

            // With overrides, the raw values are taken as they are, so both face flags can be true
            // together.
            if (overrides)
            {
                newSupportsFingerprint = supports.Fingerprint;
                newSupportsUserPhoto = supports.UserPhoto;
                newSupportsPalmVein = supports.PalmVein;
                newSupportsCard = supports.Card;
                newSupportsFace = supports.Face;
                newSupportsVisibleLight = supports.VisibleLightFace;
            }

            // SupportsFace is set first, so the stored face counter is not touched here. Only the
            // setter guards NumberOfEnroledFaces.
            SupportsFace = newSupportsFace;
            SupportsFingerprint = newSupportsFingerprint;
            SupportsUserPhoto = newSupportsUserPhoto;
            SupportsVisibleLightFace = newSupportsVisibleLight;
            SupportsPalmVein = newSupportsPalmVein;
            SupportsCard = newSupportsCard;

            // Once set all the "supports" (with a model-specific fixed or not so fixed value), some
            // model-specific logic can be applied (only this make possible to re-establish counters
            // in the case that we newly set a supports fixed in logic
            DoModelSpecificLogic();
        }

        /// <summary>
        /// Sets the given supports (if any) without overriding and then applies the
        /// model-specific logic.
        /// </summary>
        public void SetSupports(SDKSupports supports = null)
        {
            // Set supports if any given
            if (supports != null)
                UpdateSupports(supports, false);

            DoModelSpecificLogic();
        }

        /// <summary>
        /// This method must be called when the status is initialized to set the initial transient
        /// values for all the counters.
        /// </summary>
        private void InitializeCounters()
        {
            NumberOfAttendanceRecords = TransientCounter;
            NumberOfEnroledUsers = TransientCounter;
            NumberOfEnroledFingerprints = TransientCounter;
            m_numberOfEnroledFaces = TransientCounter;
            NumberOfEnroledPalmVeins = TransientCounter;
        }

        public SDKCounters GetCounters()
        {
            SDKSupports supports = GetSupports();

            // An unsupported biometric reports -1 whatever is stored. Both face slots read the
            // same stored face counter.
            int enroledFingerCounter = supports.Fingerprint ? NumberOfEnroledFingerprints : TransientCounter;
            int enroledFaceCounter = supports.VisibleLightFace ? NumberOfEnroledFaces : TransientCounter;
            int enroledEmotionFaceCounter = supports.Face ? NumberOfEnroledFaces : TransientCounter;
            int enroledPalmVeinCounter = supports.PalmVein ? NumberOfEnroledPalmVeins : TransientCounter;

            return new SDKCounters(null,
                SerialNumber,
                NumberOfAttendanceRecords,
                NumberOfEnroledUsers,
                enroledFingerCounter,
                enroledFaceCounter,
                enroledEmotionFaceCounter,
                enroledPalmVeinCounter);
        }

        public void UpdateCounters(SDKCounters counters, SDKSupports sdkSupports = null)
        {
            // A null or transient supports argument falls back to this instance's own supports.
            SDKSupports supports = sdkSupports == null || sdkSupports.IsTransient() ? GetSupports() : sdkSupports;
            NumberOfAttendanceRecords = counters.AttendanceRecords;
            NumberOfEnroledUsers = counters.Users;
            NumberOfEnroledFingerprints = counters.Fingerprints;
            // Visible-light faces take priority. Without any face support, the face setter ignores
            // this value.
            NumberOfEnroledFaces =
                supports.VisibleLightFace ? counters.VisibleLightFaces : counters.Faces;
            NumberOfEnroledPalmVeins = counters.PalmVeins;
        }

        /// <summary>
        /// Method to set status counters. We can receive a specific set of counters provided
        /// by the specific device instance and all old values will be overwritten. Otherwise
        /// the hybrid data counters or the current counters are used.
        /// </summary>
        /// <param name="bioCounters"></param>
        public void SetCounters(SDKCounters bioCounters = null)
        {
            SDKCounters internalCounters;
            
            // The sources are tried in order: explicit counters, then hybrid session counters,
            // then the current values. With hybrid counters, attendance records and users are kept
            // from this instance.
            if (bioCounters != null)
                internalCounters = bioCounters;
            else if (HybridDataCounters != null)
                internalCounters = new SDKCounters(null,
                    SerialNumber,
                    NumberOfAttendanceRecords,
                    NumberOfEnroledUsers,
                    (int)HybridDataCounters[BioDataType.Fingerprint],
                    (int)HybridDataCounters[BioDataType.VisibleLightFace],
                    (int)HybridDataCounters[BioDataType.Face],
                    (int)HybridDataCounters[BioDataType.PalmVein]);
            else
                internalCounters = GetCounters();

            SDKSupports supports = GetSupports();
            NumberOfAttendanceRecords = internalCounters.AttendanceRecords;
            NumberOfEnroledUsers = internalCounters.Users;
            // Unsupported kinds are reset to -1 here, but the face reset is still dropped by its
            // setter when no face support is set.
            NumberOfEnroledFingerprints = supports.Fingerprint ? internalCounters.Fingerprints : TransientCounter;
            NumberOfEnroledFaces = supports.VisibleLightFace ? internalCounters.VisibleLightFaces
                : (supports.Face ? internalCounters.Faces : TransientCounter);
            NumberOfEnroledPalmVeins = supports.PalmVein ? internalCounters.PalmVeins : TransientCounter;
        }

        /// <summary>
        /// Copies the enroled counters of the passed device status into this instance.
        /// </summary>
        /// <param name="status"></param>
        public void Apply(DeviceStatus status)
        {
            // Attendance records are deliberately not copied, and the face count still depends on
            // this instance's face supports.
            NumberOfEnroledUsers = status.NumberOfEnroledUsers;
            NumberOfEnroledFingerprints = status.NumberOfEnroledFingerprints;
            NumberOfEnroledFaces = status.NumberOfEnroledFaces;
            NumberOfEnroledPalmVeins = status.NumberOfEnroledPalmVeins;
        }

        // Using status counters, we create device statuses with this 
        public DeviceStatus GetStatus(Enum model, SDKCounters counters)
        {
            // Supports are copied with overrides before the counters are set, so the face counter
            // is accepted only if a face flag was copied.
            DeviceStatus s = new DeviceStatus(model, SerialNumber);
            SDKSupports supports = GetSupports();
            s.UpdateSupports(supports, true);
            s.SetCounters(counters);
            return s;
        }

        /// <summary>
        /// Simple "aggregate" transient method for both supports and counters.
        /// </summary>
        /// <returns></returns>
        public bool IsTransient(bool checkSupports = true, bool checkCounters = true)
        {
            // The status counts as transient when either check finds a transient part, and a
            // disabled check never contributes.
            return (checkSupports && GetSupports().IsTransient())
                || (checkCounters && GetCounters().IsTransient());
        }

        public void UpdateLastConnection(DateTime newLastConnectionTime)
        {
            m_lastConnection = newLastConnectionTime;
        }

        /// <summary>
        /// Get either local time o UTC time
        /// </summary>
        /// <param name="timeFormat">Desired time format</param>
        /// <returns></returns>
        public DateTime GetLastConnection(TimeStringFormat timeFormat)
        {
            return m_lastConnection.WithFormat(timeFormat);
        }

        /// <summary>
        /// After calling setters from outside this class, we want this class be
        /// aware of possibly new really significative values and make the necessary
        /// adjustment.
        /// </summary>
        public void DoModelSpecificLogic()
        {
        }

        //Do not remove, use by Device Manager. NOT OPTIMIZED and NOT USE PROPERTIES WITH SERIALIZED ATTRIBUTE
        public bool SupportFaces()
        {
            return SupportsFace || SupportsVisibleLightFace;
        }

        public bool IsConnectedAndApproved()
        {
            return IsConnected && IsApproved;
        }

        protected override DeviceStatus InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        public string GetDevicePayload()
        {
            return string.Empty;
        }

        #region Equality Members

        public bool Equals(DeviceStatus status)
        {
            // The comparer treats -1 on its first argument as a wildcard, so both directions are
            // checked. A status equals another only if neither side's -1 hides a difference,
            // unless both are -1.
            bool internalComparisonResult1 = m_equalityComparer.Equals(this, status);
            bool internalComparisonResult2 = m_equalityComparer.Equals(status, this);

            DebugEquals(this, status, internalComparisonResult1 && internalComparisonResult2);

            return internalComparisonResult1 && internalComparisonResult2;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void DebugEquals(DeviceStatus status1, DeviceStatus status2, bool areEqual)
        {
            if (areEqual) return;

            LogExtensions.LogInfo(
                string.Format("Current Supports : {0}{1}", status1.GetSupports(), Environment.NewLine) +
                       string.Format("Incoming Supports: {0}{1}", status2.GetSupports(), Environment.NewLine) +

                       string.Format("Current Counters : {0}{1}", status1.GetCounters(), Environment.NewLine) +
                       string.Format("Incoming Counters: {0}{1}", status2.GetCounters(), Environment.NewLine));

        }

        public bool AnyTransientValue()
        {
            // Attendance records are not checked, so a -1 there does not count as transient here.
            return NumberOfEnroledUsers == TransientCounter
                || NumberOfEnroledFingerprints == TransientCounter
                || NumberOfEnroledFaces == TransientCounter
                || NumberOfEnroledPalmVeins == TransientCounter;
        }

        public override bool Equals(object value)
        {
            if (value == null)
                return false;

            if (ReferenceEquals(this, value))
                return true;

            // An exact type match is required, so a subclass instance is never equal to a base
            // instance.
            if (value.GetType() != GetType())
                return false;

            return Equals((DeviceStatus)value);
        }

        public override int GetHashCode()
        {
            // The hash is taken from the serial number only, which fits Equals because equal
            // statuses always share a serial number. A null serial number throws.
            return m_equalityComparer.GetHashCode(this);
        }

        public int CompareTo(DeviceStatus other)
        {
            // Incoming is this or null
            if (ReferenceEquals(this, other))
                return 0;

            if (other == null)
                return 1;

            // Only compares device sn, because device type is not something "natural"
            return String.Compare(m_deviceSN, other.m_deviceSN, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            // Incoming is this or null
            if (obj == null)
                return 1;

            if (ReferenceEquals(this, obj))
                return 0;

            DeviceStatus status = obj as DeviceStatus;
            // Any non-null object that is not a DeviceStatus throws instead of returning an order.
            if (status == null)
                throw new ArgumentException("Object must be of type DeviceStatus");

            return CompareTo(status);
        }

        #endregion

        #region ISDKCloneable

        public object Clone()
        {
            return new DeviceStatus(this);
        }

        public DeviceStatus AsCloned()
        {
            return this.Clone<DeviceStatus>();
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return ToString(true, true);
        }

        public string ToString(bool includeSupports, bool includeCounters)
        {
            string connStatus = IsConnected.IfNullAndQuoted(
                String.Format("CONN {0:G}", LastConnection.ToLocalTime()), "DISC") ?? "";

            string firmware = FirmwareVersion.IfNullAndQuoted() ?? "";
            string algorithms = FingerprintAlgorithm.IfNullAndQuoted() + FaceAlgorithm.IfNullAndQuoted();

            string supports = includeSupports.IfNullAndQuoted(
                GetSupports().ToString(), "", null, null, null, false) ?? "";

            string counters = includeCounters.IfNullAndQuoted(
                GetCounters().ToString(), "", null, null, null, false) ?? "";

            return "[STATUS=>]" + connStatus + firmware + algorithms + supports + counters;
        }

        #endregion

        public void Dispose()
        {
            // Clears and drops the option and function dictionaries. Anything else still holding
            // the same dictionary instances sees them empty.
            m_hybridDataCounters?.Dispose();
            m_hybridDataCounters = null;

            m_deviceOptions?.Clear();
            m_deviceOptions = null;

            m_deviceFunctions?.Clear();
            m_deviceFunctions = null;
        }
	}
}
