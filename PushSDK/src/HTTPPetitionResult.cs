/*
 * Gathers what one device HTTP petition yields and the reply that goes back: validated employees,
 * punches, operations, biometric records, photos and options, along with any validation errors,
 * response status, headers, cookies, reply text and the commands sent. Each Add or Set method
 * first validates an entity. On failure it files the messages by subject and importance level. On
 * success, for hashable entities, it hashes the entity with the device locator, skips it if
 * CommandsHashLocator already holds that hash for this database id, and otherwise stores it and
 * registers the hash. The Contains properties check whether the device locator accepts device
 * data, and the implicit list conversion uses them to gather everything to ship. GetLogData turns
 * the collected errors into log entries.
 */
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK;
using Labels = CommonData.PushSDK.Labels;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;

namespace PushSDK
{
    /// <summary>
    /// Identity comes from the petition through ConferIdentity, which hands the serial, id and
    /// address to DeviceExtensions.ConferIdentity with this object as the target.
    /// </summary>
    public class HTTPPetitionResult : IDeviceIdentity<string, string, string>, IDisposable
    {
        /// <summary>
        /// These three are internal fields, so code elsewhere in the assembly can set them; this
        /// class only reads the two clock flags, through read-only properties.
        /// </summary>
        internal DSTInfoDevices m_dstInfoDevices;
        internal bool m_didClockWentForward;
        internal bool m_didClockWentBack;
        private long m_stamp;
        /// <summary>
        /// Scopes the hash lookups in CommandsHashLocator, so duplicate detection is per database
        /// id.
        /// </summary>
        private string m_dbId;
        private string m_deviceID;
        private string m_deviceSN;
        private string m_deviceIP;
        /// <summary>
        /// Encoding the petition arrived in; ToByteArray treats it as the source encoding of Reply.
        /// </summary>
        private Encoding m_encoding;
        internal Photo m_photo;
        internal ThreadSafeCollection<Employee> m_employees;
        internal ThreadSafeCollection<Punch> m_punches;
        internal ThreadSafeCollection<Operation> m_operations;
        internal ThreadSafeCollection<UnifiedBioData> m_employeeBiometries;
        internal ThreadSafeCollection<EmployeePhoto> m_employeePhotos;
        internal Options m_setOptions;
        /// <summary>
        /// Maps subject to importance level to messages. It stays null until AddErrors records the
        /// first error, and HasErrors and GetLogData rely on that.
        /// </summary>
        internal Dictionary<Enum, Dictionary<ImportanceLevel, List<string>>> m_validationErrors;
        private bool m_launchNewGetRequest;
        private HttpStatusCode m_statusCode;
        private Encoding m_responseEncoding;
        private WebHeaderCollection m_responseHeaders;
        private CookieCollection m_responseCookies;
        private string m_reply;
        /// <summary>
        /// Only the private constructor creates this list. With the other constructors it stays
        /// null until AddSentCommands creates it.
        /// </summary>
        private List<int> m_commandIdsSent;
        private CommandRecords m_sentCommands;
        /// <summary>
        /// Starts as "OK" whichever constructor runs, even for the Forbidden and Error factories,
        /// which set only the numeric status.
        /// </summary>
        private string m_statusDescription = "OK";
        


        #region Constructor

        /// <summary>
        /// Used only by the factory methods. It does not chain to this(), so it creates the headers
        /// and cookies itself, and it is the one constructor that also sets the reply text, the
        /// status and the command-id list.
        /// </summary>
        private HTTPPetitionResult(string reply, HTTPPetition petition, HttpStatusCode statusCode)
        {
            m_encoding = petition.PetitionEncoding;
            m_responseHeaders = new WebHeaderCollection();
            m_responseCookies = new CookieCollection();

            ConferIdentity(petition);
            m_reply = reply;
            m_statusCode = statusCode;
            m_commandIdsSent = new List<int>();
        }

        /// <summary>
        /// Creates only the header and cookie containers. Encoding, identity, stamp and all entity
        /// collections keep their defaults.
        /// </summary>
        public HTTPPetitionResult()
        {
            InitializeCollections();
        }

        /// <summary>
        /// Chains to this() for the header and cookie containers, then copies the petition's
        /// encoding and identity and records the stamp.
        /// </summary>
        internal HTTPPetitionResult(HTTPPetition petition, long stamp) : this()
        {
            m_encoding = petition.PetitionEncoding;

            ConferIdentity(petition);
            m_stamp = stamp;
        }

        #endregion

        #region Factory methods

    
        /// <summary>
        /// Fixed reply text with status 403.
        /// </summary>
        internal static HTTPPetitionResult Forbidden(HTTPPetition petition) =>
            new HTTPPetitionResult("Access forbidden", petition, HttpStatusCode.Forbidden);

        /// <summary>
        /// The message becomes the reply text and the given status is used as is.
        /// </summary>
        internal static HTTPPetitionResult Error(string message, Exception ex, HttpStatusCode statusCode, HTTPPetition petition) =>
            new HTTPPetitionResult(message, petition, statusCode);
        /// <summary>
        /// Status 200 with reply text "OK".
        /// </summary>
        internal static HTTPPetitionResult Ok(HTTPPetition petition) =>
            new HTTPPetitionResult("OK", petition, HttpStatusCode.OK);
        #endregion

        #region public properties

        /// <summary>
        /// Read-only; it is assigned only in ConferIdentity, from the petition.
        /// </summary>
        public string DbId
        {
            get => m_dbId;
        }

        public string DeviceID
        {
            get
            {
                return m_deviceID;
            }
            set
            {
                m_deviceID = value;
            }
        }

        public string DeviceSN
        {
            get
            {
                return m_deviceSN;
            }
            set
            {
                m_deviceSN = value;
            }
        }

        public string DeviceIP
        {
            get
            {
                return m_deviceIP;
            }
            set
            {
                m_deviceIP = value;
            }
        }
        public TimeSpan ResponseTime { get; set; }
        #endregion
        #region Internal properties

        internal long Stamp
        {
            get
            {
                return m_stamp;
            }
            set
            {
                m_stamp = value;
            }
        }

        internal bool DidClockWentForward
        {
            get => m_didClockWentForward;
        }

        internal bool DidClockWentBack
        {
            get => m_didClockWentBack;
        }

        internal ThreadSafeCollection<Employee> Employees
        {
            get
            {
                return m_employees;
            }
            set
            {
                m_employees = value;
            }
        }

        internal Photo Photo
        {
            get
            {
                return m_photo;
            }
            set
            {
                m_photo = value;
            }
        }

        internal ThreadSafeCollection<Punch> Punches
        {
            get
            {
                return m_punches;
            }
            set
            {
                m_punches = value;
            }
        }

        internal ThreadSafeCollection<Operation> Operations
        {
            get
            {
                return m_operations;
            }
            set
            {
                m_operations = value;
            }
        }

        internal ThreadSafeCollection<UnifiedBioData> EmployeeBiometries
        {
            get
            {
                return m_employeeBiometries;
            }
            set
            {
                m_employeeBiometries = value;
            }
        }

        internal ThreadSafeCollection<EmployeePhoto> EmployeePhotos
        {
            get
            {
                return m_employeePhotos;
            }
            set
            {
                m_employeePhotos = value;
            }
        }

        internal Dictionary <Enum, Dictionary<ImportanceLevel, List<string>>> ValidationErrors
        {
            get => m_validationErrors;
        }

        internal Options SetOptions
        {
            get
            {
                return m_setOptions;
            }
            set
            {
                m_setOptions = value;
            }
        }

        internal HttpStatusCode StatusCode
        {
            get
            {
                return m_statusCode;
            }
            set
            {
                m_statusCode = value;
            }
        }

        internal string StatusDescription
        {
            get
            {
                return m_statusDescription;
            }
            set
            {
                m_statusDescription = value;
            }
        }

        internal Encoding ResponseEncoding
        {
            get
            {
                return m_responseEncoding;
            }
            set
            {
                m_responseEncoding = value;
            }
        }

        internal WebHeaderCollection ResponseHeaders
        {
            get
            {
                return m_responseHeaders;
            }
            set
            {
                m_responseHeaders = value;
            }
        }

        internal CookieCollection ResponseCookies
        {
            get
            {
                return m_responseCookies;
            }
            set
            {
                m_responseCookies = value;
            }
        }

        internal bool LaunchNewGetRequest
        {
            get
            {
                return m_launchNewGetRequest;
            }
            set
            {
                m_launchNewGetRequest = value;
            }
        }

        internal string Reply
        {
            get
            {
                return m_reply;
            }
            set
            {
                m_reply = value;
            }
        }

        internal CommandRecords SentCommands
        {
            get => m_sentCommands;
        }

        /// <summary>
        /// A read-only wrapper over the live list, so ids added later show through it. It is null
        /// while the list is null, for example after Dispose.
        /// </summary>
        internal ReadOnlyCollection<int> CommandIdsSent
        {
            get => m_commandIdsSent?.AsReadOnly();
        }

        /// <summary>
        /// Each Contains property asks the device locator for m_deviceSN whether device data must
        /// be accepted. When it says no, the property is false whatever was collected, and the
        /// &amp;&amp; stops before the data is inspected. This one tests Photo for null, not for
        /// contents.
        /// </summary>
        internal bool ContainsAttendancePhoto
        {
            get => DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && Photo is not null;
        }

        internal bool ContainsEmployees
        {
            get
            {
                // Employees?.Any() yields null when the collection is null, and comparing with
                // true turns that into false.
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && Employees?.Any() == true;
            }
        }

        internal bool ContainsPunches
        {
            get
            {
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && Punches?.Any() == true;
            }
        }

        internal bool ContainsFingerprints
        {
            get
            {
                // Counts only biometric records whose type is fingerprint. Faces and other types
                // share the same collection but are ignored here.
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && EmployeeBiometries?.Any(b => b.BioType == BioDataType.Fingerprint) == true;
            }
        }

        
        internal bool ContainsEmployeeFaces
        {
            get
            {
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && EmployeeBiometries?.Any(b => b.BioType == BioDataType.Face) == true;
            }
        }

        internal bool ContainsOperations
        {
            get
            {
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && Operations?.Any() == true;
            }
        }
        internal bool ContainsEmployeePhotos
        {
            get
            {
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && EmployeePhotos?.Any() == true;
            }
        }

        /// <summary>
        /// Unlike the others, this property skips the locator. It is false both when SetOptions is
        /// null and when SafeAny finds it empty.
        /// </summary>
        internal bool ContainsSetOptions
        {
            get => SetOptions is not null && SetOptions.SafeAny();
        }

        /// <summary>
        /// Any biometric type counts, so the list conversion ships fingerprints, faces and other
        /// types together through this one check.
        /// </summary>
        internal bool ContainsBiometries
        {
            get
            {
                return DeviceLocator.GetLocator(m_deviceSN, true).MustAcceptDeviceData() && EmployeeBiometries?.Any() == true;
            }
        }

        #endregion
        #region Internal methods

        internal bool HasErrors()
        {
            // True once any subject key exists. AddErrors never adds a key without also adding a
            // message, so a key always means at least one message.
            bool value = m_validationErrors is null ? false : m_validationErrors.Any(kvp => true);
            return value;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The database id is stored directly. The serial, id and address go through the extension
        /// method, with this object as the target.
        /// </summary>
        private void ConferIdentity(HTTPPetition petition)
        {
            m_dbId = petition.DbId;
            DeviceExtensions.ConferIdentity(this, petition.DeviceSN, petition.DeviceID, petition.DeviceIP);
        }

        /// <summary>
        /// When a target encoding differs from m_encoding, the reply is converted from m_encoding
        /// to it. When no target is given, or it equals m_encoding, the bytes come straight from
        /// m_encoding. A null Reply throws here, since ToString is called on it.
        /// </summary>
        protected internal byte[] ToByteArray(Encoding encoding = null)
        {
            byte[] result;

            if (encoding is not null)
            {
                if (!encoding.Equals(m_encoding))
                    result = Reply.ToString().ConvertEncodingAsBytes(m_encoding, encoding);
                else
                    result = m_encoding.GetBytes(Reply.ToString());
            }
            else
            {
                result = m_encoding.GetBytes(Reply.ToString());
            }
            return result;
        }

      

        /// <summary>
        /// Only the response header and cookie containers are created here; entity collections are
        /// created when the first entity of each kind is added.
        /// </summary>
        private void InitializeCollections()
        {
            m_responseHeaders = new WebHeaderCollection();
            m_responseCookies = new CookieCollection();
        }


        /// <summary>
        /// Builds the nested dictionaries on demand and appends, without checking for duplicates.
        /// Recording "bad date" twice for Punch at one level leaves a list of two identical
        /// entries.
        /// </summary>
        private void AddErrors(Enum subject, ImportanceLevel importanceLevel, string errors)
        {
            m_validationErrors = m_validationErrors ?? new Dictionary<Enum, Dictionary<ImportanceLevel, List<string>>>();

            if (!m_validationErrors.ContainsKey(subject))
            {
                m_validationErrors.Add(subject, new Dictionary<ImportanceLevel, List<string>>());
            }

            if (!m_validationErrors[subject].ContainsKey(importanceLevel))
            {
                m_validationErrors[subject].Add(importanceLevel, new List<string>());
            }

            m_validationErrors[subject][importanceLevel].Add(errors);
        }

        /// <summary>
        /// Returns null, not an empty sequence, when there are no errors. Otherwise it yields one
        /// entry per subject and importance pair, with all of that pair's messages in one text. For
        /// example, subject Punch holding two messages at one level gives one entry of kind
        /// "PunchValidation", listing both messages, each after the NewLine and Return labels.
        /// </summary>
        public IEnumerable<LogData> GetLogData(HTTPPetition petition)
        {
            List<LogData> errorLogs = null;
            if (HasErrors())
            {
                errorLogs = new List<LogData>();
               
                foreach (Enum key in ValidationErrors.Keys)
                {
                    foreach (KeyValuePair<ImportanceLevel, List<string>> kvp in ValidationErrors[key])
                    {
                        ImportanceLevel importanceLevel = kvp.Key;
                        List<string> errors = kvp.Value;

                        // The timestamp is local time with a 12-hour hour field. The petition's
                        // raw body is attached so the failing input can be seen next to the
                        // messages.
                        errorLogs.Add(new LogData(DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss"),
                                                      petition.DeviceIP,
                                                      petition.DeviceSN,
                                                      petition.DeviceID,
                                                      $"{key.ToString()}Validation",
                                                      $"Validations {importanceLevel} in {key.ToString()}" +
                                                      $":{Labels.LCommon.NewLine}" +
                                                      $"{Labels.LCommon.Return} " +
                                                      $"{string.Join($"{Labels.LCommon.NewLine}{Labels.LCommon.Return}", errors)}",
                                                      null,
                                                      petition.Body,
                                                      string.Empty,
                                                      importanceLevel));
                    }
                }
            }

            return errorLogs;
        }

        /// <summary>
        /// A non-empty payload is added to the validation result as an extra error first, so the
        /// raw input ends up among the logged messages; ValidateOption passes null to skip this.
        /// GetErrors gives one string per importance level, so each call adds one list item per
        /// level present.
        /// </summary>
        private void AddValidationErrors<TTransformable>(Enum subject,
                                                         SDKValidationResult<TTransformable> validation, 
                                                         string payload) where TTransformable : CommandTransformable<TTransformable>
        {
            if (!string.IsNullOrEmpty(payload))
            {
                validation.AddError(payload);
            }

            validation.Errors.Keys.ForEach(importanceLevel => AddErrors(subject,
                                                                         importanceLevel,
                                                                         validation.GetErrors(importanceLevel)));
        }

        /// <summary>
        /// A hit means this database id has already seen the entity, and hash comes from the
        /// locator. On a miss, hash is the entity's own Hash, and nothing is registered until
        /// AddEntityHash is called.
        /// </summary>
        private bool HasBeenHashed<THasheable>(THasheable hasheable, out string hash) where THasheable : IHasheable
        {
            if (CommandsHashLocator.HasBeenHashed(m_dbId, hasheable, out hash))
            {
                return true;
            }
            else
            {
                hash = hasheable.Hash;
                return false;
            }
        }

        /// <summary>
        /// After this, HasBeenHashed returns true for the same entity under the same database id,
        /// so a resubmitted copy is rejected.
        /// </summary>
        private void AddEntityHash<THasheable>(THasheable hasheable) where THasheable : IHasheable
        {
            CommandsHashLocator.AddCommandHash<THasheable>(m_dbId, hasheable);
        }

        #endregion

        #region internal methods
        /// <summary>
        /// Creates the list lazily, because only the private constructor creates it up front.
        /// </summary>
        internal void AddSentCommands(IEnumerable<int> commandIds)
        {
            m_commandIdsSent = m_commandIdsSent ?? new List<int>();
            m_commandIdsSent.AddSafe(commandIds);
        }

        /// <summary>
        /// Replaces any earlier records. The implicit string conversion renders these.
        /// </summary>
        internal void SetSentCommands(CommandRecords commands)
        {
            m_sentCommands = commands;
        }


        /// <summary>
        /// An invalid photo leaves any previously stored photo in place and only records errors
        /// under PetitionTable.Photo.
        /// </summary>
        internal void SetPhoto(Photo photo, string payload)
        {
            SDKValidationResult<Photo> photoValidation = photo.Validate();

            if (photoValidation.Success)
            {
                m_photo = photo;
            }
            else
            {
                AddValidationErrors(PetitionTable.Photo, photoValidation, payload);
            }
        }

        /// <summary>
        /// Returns true only when the employee is valid and its hash is new for this database id.
        /// It returns false for both invalid and duplicate employees, and only invalid ones leave
        /// validation errors.
        /// </summary>
        internal bool AddEmployee(Employee employee,
                                  string payload,
                                  DeviceLocator locator)
        {
            bool success;
            SDKValidationResult<Employee> employeeValidation = employee.Validate();

            if (employeeValidation.Success)
            {
                // The hash has to be computed before the lookup, because HasBeenHashed falls back
                // to employee.Hash on a miss.
                employee.HashData(locator);

                if (HasBeenHashed(employee, out string hash))
                {
                    success = false;
                }
                else
                {
                    m_employees = m_employees ?? new ThreadSafeCollection<Employee>();
                    m_employees.SafeAddOrIgnore(employee);

                    // Registered only after the employee is stored, so a rejected entity never
                    // blocks a later valid copy.
                    AddEntityHash(employee);

                    success = true;
                }
            }
            else
            {
                AddValidationErrors(PetitionTable.Employee, employeeValidation, payload);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Valid operations are stored. Whatever the validation outcome, the operation's option, if
        /// it has one, is still extracted and forwarded.
        /// </summary>
        internal void AddOperation(Operation deviceOperation, string payload)
        {
            SDKValidationResult<Operation> operationValidation = deviceOperation.Validate();

            if (operationValidation.Success)
            {
                m_operations = m_operations ?? new ThreadSafeCollection<Operation>();
                m_operations.SafeAddOrIgnore(deviceOperation);
            }
            else
            {
                AddValidationErrors(PetitionTable.Operation, operationValidation, payload);
            }

            Option option = deviceOperation.GetOption();

            if (option is null)
                return;

            // changingMode is false, so the option goes into the shared options locator rather than into
            // the reply's SetOptions.
            AddOptions(PetitionTable.Operation, false, option);
        }

        /// <summary>
        /// Does nothing for null or empty input. Options.Create sorts the options for this device
        /// into valid and invalid, and each invalid one is validated again only to file its errors
        /// under the subject. In changing mode the valid ones are merged into SetOptions, which is
        /// then sorted. Otherwise the whole set goes to OptionsLocator.
        /// </summary>
        internal void AddOptions(Enum subject, bool changingMode, params Option[] options)
        {
            if (options is null || !options.Any())
                return;

            Options discriminated = Options.Create(m_deviceSN, options);

            discriminated.SafeApplyAction(o => !o.IsValid, o =>  ValidateOption(subject, o));

            if (changingMode)
            {
                // An existing SetOptions is reused only when it holds something. A null or empty
                // one is replaced by a fresh set for this device.
                SetOptions = ContainsSetOptions ? SetOptions : Options.Create(m_deviceSN);
                SetOptions.Update(true, discriminated.Valid().ToArray());
                SetOptions.SafeSort();
            }
            else
            {
                OptionsLocator.AddOrUpdateOptions(discriminated);
            }
        }

        /// <summary>
        /// The payload is null, so only the option's own messages are recorded, with no raw input
        /// text.
        /// </summary>
        internal void ValidateOption(Enum subject, Option option)
        {
            SDKValidationResult<Option> optionValidation = option.Validate();

            AddValidationErrors(subject, optionValidation, null);
        }

        /// <summary>
        /// A punch that fails validation is still stored when its IsValid flag is true. For
        /// example, a result that is not a success but leaves IsValid true records the errors under
        /// PetitionTable.Punch and keeps the punch. No hashing or duplicate check applies to
        /// punches.
        /// </summary>
        internal void AddPunch(Punch punch, string payload)
        {
            bool adding;
            SDKValidationResult<Punch> punchValidation = punch.Validate();
            
            if (punchValidation.Success)
            {
                adding = true;
            }
            else
            {
                AddValidationErrors(PetitionTable.Punch, punchValidation, payload);

                adding = punch.IsValid;
            }

            if (!adding)
                return;
            
            m_punches = m_punches ?? new ThreadSafeCollection<Punch>();
            m_punches.SafeAddOrIgnore(punch);
        }

       

        /// <summary>
        /// The fingerprint is adapted to UnifiedBioData before hashing, so the duplicate check and
        /// storage both use the adapted record. Errors are filed under CommandSubject.Fingerprint,
        /// not a PetitionTable subject.
        /// </summary>
        internal bool AddFingerprint(Fingerprint fingerprint,
                                     string payload,
                                     DeviceLocator locator)
        {
            bool success;
            SDKValidationResult<Fingerprint> fingerprintValidation = fingerprint.Validate();

            if (fingerprintValidation.Success)
            {
                UnifiedBioData biometria = fingerprint.AdaptTo<UnifiedBioData>();
                biometria.HashData(locator);

                if(HasBeenHashed(biometria, out string hash))
                {
                    success = false;
                }
                else
                {
                    m_employeeBiometries = m_employeeBiometries ?? new ThreadSafeCollection<UnifiedBioData>();
                    m_employeeBiometries.SafeAddOrIgnore(biometria);

                    AddEntityHash(biometria);

                    success = true;
                }
            }
            else
            {
                AddValidationErrors(CommandSubject.Fingerprint, fingerprintValidation, payload);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same flow as AddFingerprint. Faces land in the shared biometric collection, and
        /// ContainsEmployeeFaces tells them apart by BioType.
        /// </summary>
        internal bool AddFace(Face face,
                              string payload,
                              DeviceLocator locator)
        {
            bool success;
            SDKValidationResult<Face> faceValidation = face.Validate();

            if (faceValidation.Success)
            {
                UnifiedBioData biometria = face.AdaptTo<UnifiedBioData>();
                biometria.HashData(locator);

                if (HasBeenHashed(biometria, out string hash))
                {
                    success = false;
                }
                else
                {
                    m_employeeBiometries = m_employeeBiometries ?? new ThreadSafeCollection<UnifiedBioData>();
                    m_employeeBiometries.SafeAddOrIgnore(biometria);

                    AddEntityHash(biometria);

                    success = true;
                }

            }
            else
            {
                AddValidationErrors(CommandSubject.Face, faceValidation, payload);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// The record is already unified, so it is hashed and stored without adaptation. Errors go
        /// under CommandSubject.BioData.
        /// </summary>
        internal bool AddBioData(UnifiedBioData bioData,
                                 string payload,
                                 DeviceLocator locator)
        {
            bool success;
            SDKValidationResult<UnifiedBioData> bioDataValidation = bioData.Validate();

            if (bioDataValidation.Success)
            {
                bioData.HashData(locator);

                if (HasBeenHashed(bioData, out string hash))
                {
                    success = false;
                }
                else
                {
                    m_employeeBiometries = m_employeeBiometries ?? new ThreadSafeCollection<UnifiedBioData>();
                    m_employeeBiometries.SafeAddOrIgnore(bioData);

                    AddEntityHash(bioData);

                    success = true;
                }
            }
            else
            {
                AddValidationErrors(CommandSubject.BioData, bioDataValidation, payload);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same hash-then-check-then-store order as AddEmployee. Errors go under
        /// CommandSubject.EmployeePhoto.
        /// </summary>
        internal bool AddEmployeePhoto(EmployeePhoto photo,
                                       string payload,
                                       DeviceLocator locator)
        {
            bool success;
            SDKValidationResult<EmployeePhoto> photoValidation = photo.Validate();

            if (photoValidation.Success)
            {
                photo.HashData(locator);

                if (HasBeenHashed(photo, out string hash))
                {
                    success = false;
                }
                else
                {
                    m_employeePhotos = m_employeePhotos ?? new ThreadSafeCollection<EmployeePhoto>();
                    m_employeePhotos.SafeAddOrIgnore(photo);

                    AddEntityHash(photo);

                    success = true;
                }
            }
            else
            {
                AddValidationErrors(CommandSubject.EmployeePhoto, photoValidation, payload);

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null, not an empty string, when SafeAny reports no sent commands. Otherwise it
        /// gives one line per command record, rendered with ToString(false).
        /// </summary>
        public static implicit operator string(HTTPPetitionResult result)
        {
            if(!result.SentCommands.SafeAny())
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            result.SentCommands.SafeApplyAction(r => true, r => sb.AppendLine(r.ToString(false)));

            return sb.ToString();
        }

        /// <summary>
        /// The command-id list is cleared before it is dropped, so a read-only view already taken
        /// from CommandIdsSent, which wraps the same list, then appears empty.
        /// </summary>
        public void Dispose()
        {
            m_responseHeaders = null;
            m_responseCookies = null;
            m_validationErrors = null;
            m_photo = null;
            m_employees = null;
            m_punches = null;
            m_operations = null;
            m_employeeBiometries = null;
            m_employeePhotos = null;
            m_setOptions = null;
            m_commandIdsSent?.Clear();
            m_commandIdsSent = null;
            m_reply = null;
            m_statusDescription = null;
            m_deviceSN = null;
            m_deviceIP = null;
            m_encoding = null;
        }

        #endregion

        /// <summary>
        /// Returns null for a null result. Entities are added in a fixed order: employees, employee
        /// photos, biometrics, operations, punches, then the attendance photo, each only when its
        /// Contains property is true. So when the device locator refuses device data the list is
        /// empty, and SetOptions is never included.
        /// </summary>
        public static implicit operator List<IDeviceShippable>(HTTPPetitionResult result)
        {
            if (result == null)
            {
                return null;
            }

            List<IDeviceShippable> results = new List<IDeviceShippable>();

            //Custom IDeviceShippable classes
            if (result.ContainsEmployees)
            {
                results.AddSafe(result.Employees);
            }
            if (result.ContainsEmployeePhotos)
            {
                results.AddSafe(result.EmployeePhotos);
            }
            if (result.ContainsBiometries)
            {
                results.AddSafe(result.EmployeeBiometries);
            }
            if (result.ContainsOperations)
            {
                results.AddSafe(result.Operations);
            }
            if (result.ContainsPunches)
            {
                results.AddSafe(result.Punches);
            }
            if (result.ContainsAttendancePhoto)
            {
                results.Add(result.Photo);
            }
            
            return results;
        }
    }
}
