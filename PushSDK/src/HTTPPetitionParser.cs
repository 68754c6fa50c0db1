/*
 * Turns one HTTP request from a push-protocol terminal into an HTTPPetition and builds the
 * HTTPPetitionResult that answers it. A RequestInfo constructor copies the URL, headers, cookies
 * and body, and derives the method, path, table, stamp and device mode. For a known serial it also
 * refreshes the cached IP, push version and status from the INFO parameter. Process then routes by
 * device mode and path to a handshake, body parsing, command polling or command answers. Body
 * parsing turns lines into punches, employees, operations, biodata, fingerprints, faces, photos
 * and options. Shared state lives in serial-keyed locators, and m_petitionResult is assigned only
 * by the seven-argument constructor, which Process and the Manage methods write to.
 */
namespace PushSDK {
    using Communications.Kernel;
    using CommonData;
    using CommonData.Devices;
    using CommonData.PushSDK;
    using Labels = CommonData.PushSDK.Labels;
    using CommonData.PushSDK.BioData;
    using ExtensionMethods;
    using ExtensionMethods.Clases;
    using PushSDK.Texts;
    using Shared.Common;
    using Shared.Common.Compression;
    using Shared.Common.Extensions;
    using Shared.Common.ThreadSafe;
    using Shared.Exceptions;
    using Shared.Tasks;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Class in charge of processing HTTP petitions, create all parsed entities
    /// and create a result
    /// </summary>
    internal partial class HTTPPetitionParser : TraceableProcess {
        #region Private Fields

        /// <summary>
        /// Addresses that GetDeviceIp does not accept as the terminal's own. When the IPAddress
        /// option parses to one of these, the request's remote endpoint address is used instead.
        /// </summary>
        static IPAddress[] TransientIpAddresses = new IPAddress[] { IPAddress.None, IPAddress.Broadcast, IPAddress.Loopback };

        /// <summary>
        /// Prefix that marks an employee line. IsEmployee matches it with StartsWith, and
        /// CreateEmployeeFromLine appends the Equal label to it to find the employee id field.
        /// </summary>
        static string ComposeEmployeeLabel = $"USER {Labels.LEmployee.PINLabel}";

        /// <summary>
        /// Prefix that marks a legacy fingerprint line. IsFingerprint tests lines against it with
        /// StartsWith.
        /// </summary>
        static string ComposeFingerprintLabel = $"FP {Labels.LFingerprint.PINLabel}";

        /// <summary>
        /// Filled lazily by the Device property. The constructor's own GetLocator call does not
        /// store its result, so this stays null until Device is first read. The Process*FromLine
        /// methods pass it as it stands at that moment.
        /// </summary>
        DeviceLocator m_locator;

        /// <summary>
        /// Set only by the RequestInfo constructors. The seven-argument constructor leaves it null,
        /// so the query, header and cookie readers only work on parsers built from a request.
        /// GetDeviceIp reads it null-conditionally.
        /// </summary>
        RequestInfo m_request;

        HTTPPetition m_petition;

        /// <summary>
        /// Per-serial biometric versions, loaded only by the seven-argument constructor.
        /// CreateFingerprintFromLine and CreateFaceFromLine read them to fill BiokeyVersion.
        /// </summary>
        DeviceVersion m_bioVersions;

        DeviceInfo m_deviceInfo;

        /// <summary>
        /// Selects between BIODATA lines and legacy FP lines. ProcessBioDataFromLine returns 0 when
        /// this is false, and ProcessFingerprintFromLine returns 0 when it is true, so only one of
        /// the two kinds is ever added by one parser.
        /// </summary>
        bool m_supportsBioData;

        /// <summary>
        /// Response object of a petition
        /// </summary>
        HTTPPetitionResult m_petitionResult;

        /// <summary>
        /// Passed unchanged to CommandsToSend.ProjectCommands in SetCommandsToReply to limit what
        /// one reply carries. Null is forwarded as is.
        /// </summary>
        int? m_maxCommandThreshold;

        /// <summary>
        /// Last communication with device
        /// </summary>
        long m_stamp;

        /// <summary>
        /// Receives a PetitionLogFile from SequencePetitionId when the petition must be logged.
        /// Every use is null-conditional.
        /// </summary>
        PetitionLogFiles m_petitionLogFiles;

        /// <summary>
        /// Software serving this listener
        /// </summary>
        SoftwareType m_softwareType;

        /// <summary>
        /// Reconfigured with the petition id, company and device info right before each
        /// GetExceptionInfo call, so the exception data always describes the current petition.
        /// Dispose sets it to null.
        /// </summary>
        ExceptionDataProvider<CommunicationProviderInfo> m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>();
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        private HTTPPetitionParser(PetitionLogFiles petitionLogFiles, RequestInfo requestInfo) {
            // Log in the petition parser is possible when we have an Id in each created petition
            // For sniffing the HTTPPetition must have the log flag up to a defined companies list to log
            m_petitionLogFiles = petitionLogFiles;
            m_request = requestInfo;
            // The petition takes the request's creation date and, at first, only the serial.
            // GetLocator then adds the device id, IP, DbId and company name when that serial is
            // registered.
            m_petition = new HTTPPetition(m_request.CreationDate);
            m_petition.ConferIdentity(requestInfo.DeviceSN);

            // m_request must already be set here, because ParsePetition reads every request field
            // from it.
            GetLocator();
            ParsePetition();
        }

        internal HTTPPetitionParser(PetitionLogFiles petitionLogFiles, RequestInfo requestInfo, params string[] companiesLog)
            : this(petitionLogFiles, requestInfo) {

            // Runs after the chained constructor has parsed the request. It reads Device, so the
            // locator is looked up and cached here.
            m_petition.MustLog = MustLogCompany(companiesLog, this.Device?.DbId);
            // Must follow the MustLog assignment, because it only assigns an id and writes a log
            // file when MustLog is true.
            SequencePetitionId();
        }

        internal HTTPPetitionParser(PetitionLogFiles petitionLogFiles, RequestInfo requestInfo, Delegates.CompanyDevicesLogEnabled companyDevicesLogEnabled)
            : this(petitionLogFiles, requestInfo) {

            // Same order as the other public constructor, but the delegate decides logging, given
            // this parser and the device DbId.
            m_petition.MustLog = MustLogCompany(companyDevicesLogEnabled);
            SequencePetitionId();
        }

        /// <summary>
        /// Builds a parser around a petition that is already parsed. It creates the result with the
        /// given stamp, and m_stamp starts at that stamp, so UpdateStampIfNeeded can only raise it.
        /// m_request stays null here.
        /// </summary>
        internal HTTPPetitionParser(PetitionLogFiles petitionLogFiles, SoftwareType softwareType, HTTPPetition petition, DeviceInfo deviceInfo, bool supportsBioData, long stamp, int? maxCommandThreshold) {
            // Log in the petition parser is possible when we have an Id in each created petition
            m_petitionLogFiles = petitionLogFiles;
            // Listener software
            m_softwareType = softwareType;
            m_petition = petition;
            m_bioVersions = DeviceVersionLocator.GetDeviceBioVersions(petition.DeviceSN);
            m_deviceInfo = deviceInfo;
            m_supportsBioData = supportsBioData;
            m_petitionResult = new HTTPPetitionResult(petition, stamp);
            m_stamp = stamp;
            m_maxCommandThreshold = maxCommandThreshold;
        }

        /// <summary>
        /// Returns null for an unknown serial and then leaves the petition's identity untouched.
        /// Otherwise it copies the id, the IP as text, the DbId and the database name onto the
        /// petition, passing null for the serial.
        /// </summary>
        DeviceLocator GetLocator() {
            DeviceLocator locator = DeviceLocator.GetLocator(m_petition.DeviceSN);
            if (locator != null) {
                m_petition.ConferIdentity(deviceSN: null, locator.DeviceID, locator.DeviceIP?.ToString());
                m_petition.DbId = locator.DbId;
                m_petition.CompanyName = locator.DbName;
            }

            return locator;
        }
        #endregion

        #region Events

        public event Delegates.NewOption SetOptions;
        #endregion

        #region Internal properties

        /// <summary>
        /// Software serving this listener
        /// </summary>
        internal SoftwareType Software => m_softwareType;

        /// <summary>
        /// Device that owns this petition
        /// </summary>
        internal HTTPPetition Petition => m_petition;

        /// <summary>
        /// HTTP Petition result
        /// </summary>
        internal HTTPPetitionResult PetitionResult => m_petitionResult;

        /// <summary>
        /// A null lookup is not cached, so each read retries the locator until the serial is
        /// registered.
        /// </summary>
        internal DeviceLocator Device => m_locator ?? (m_locator = GetLocator());
        #endregion

        /// <summary>
        /// Both overloads return null whatever their arguments.
        /// </summary>
        TimeSpan? GetLatency(int lower, int upper) {
            return null;
        }

        TimeSpan? GetLatency(int latencyMs) {
            return null;
        }

        /// <summary>
        /// Blocks the calling thread for the given span, but only when it is non-zero and the
        /// condition holds, and logs before and after the sleep.
        /// </summary>
        void SimulateLatency(TimeSpan latency, Func<bool> condition) {
            if (latency == default)
                return;

            if (!condition())
                return;

            $"Sleeping Thread {latency.ToFriendlyDuration(withMs: false)}".LogInfo();
            Thread.Sleep(latency);
            "Thread Sleep End".LogInfo();
        }

        /// <summary>
        /// The call and its body are compiled only when SIMULATE_LISTENER_LATENCY is defined. The
        /// delay applies only to an approved device that does not need a handshake.
        /// </summary>
        [Conditional("SIMULATE_LISTENER_LATENCY")]
        void SimulateListenerLatency() {
            var latency = GetLatency(100, 1000 * 10).Value;
            SimulateLatency(latency, () => Device?.MustHandshake == false && Device?.CurrentStatus?.IsApproved == true);
        }

        bool MustLogCompany(string[] companiesLog, string dbId) {
            // True when any entry is the Asterisk label or equals dbId. For example, {"A","B"}
            // with dbId "B" gives true. A null list gives false through the "== true" comparison.
            bool mustLogCompany = companiesLog?.Any(id => object.Equals(id, Labels.LCommon.Asterisk.ToString()) || object.Equals(id, dbId)) == true;

            return mustLogCompany;
        }

        bool MustLogCompany(Delegates.CompanyDevicesLogEnabled companyDevicesLogEnabled) {
            // False when there is no delegate or the serial has no locator. Otherwise the delegate
            // decides for this parser and the device DbId.
            bool mustLogCompany = companyDevicesLogEnabled != null && Device != null && companyDevicesLogEnabled(this, Device.DbId);

            return mustLogCompany;
        }

        void SequencePetitionId() {
            if (m_petition.MustLog) {
                // The id comes from a time-based GUID built from high-resolution UTC time. It is
                // assigned before the log file is created, so that file carries it.
                Petition.Id = Shared.Common.GuidGeneration.GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow);
                m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(Petition));
            }
        }

        void ParsePetition() {
            m_petition.RawUrl = m_request.RawUrl;
            m_petition.HTTPProtocolVersion = m_request.ProtocolVersion;
            // Headers are copied into a new NameValueCollection, so later edits on the petition do
            // not reach the request object.
            m_petition.RequestHeaders = new NameValueCollection(m_request.Headers);
            m_petition.RequestCookies = new CookieCollection() { m_request.Cookies };

            // Only registered serials get their IP, push version and status refreshed.
            // GetDeviceIp(null) falls back to the options cached for the serial.
            if (DeviceLocator.Exists(m_petition.DeviceSN)) {
                IPAddress deviceIpAddress = GetDeviceIp(null);
                UpdateDeviceIP(deviceIpAddress);
                UpdatePushProtocolVersion();
                UpdateStatusFromHTTPListener();
            }

            Encoding petitionEncoding = m_request.ContentEncoding;
            // Every derived value is computed first and only then copied onto the petition.
            long stamp = GetStampFromRequest();
            HttpMethod httpMethod = GetMethod();
            string sourceHttpMethod = httpMethod.ToString();
            string sourceLocalPath = m_request.Url.LocalPath;
            LocalPath localPath = GetLocalPath();
            string rawTable = GetRawTable();
            PetitionTable table = GetTable();
            DeviceType deviceMode = GetDeviceMode();
            // The mode goes into the device locator here, before the petition fields are assigned.
            SetDeviceMode(deviceMode);

            m_petition.PetitionEncoding = petitionEncoding;
            m_petition.Stamp = stamp;
            m_petition.Body = m_request.Body;
            m_petition.SourceRequest = sourceHttpMethod;
            m_petition.Method = httpMethod;
            m_petition.SourcePath = sourceLocalPath;
            m_petition.Path = localPath;
            m_petition.SourceTable = rawTable;
            m_petition.Table = table;
            m_petition.DeviceMode = deviceMode;
        }

        /// <summary>
        /// Does nothing for an unregistered serial.
        /// </summary>
        void SetDeviceMode(DeviceType deviceMode) {
            if (Device == null)
                return;

            Device.DeviceMode = deviceMode;
        }

        HttpMethod GetMethod() {
            // Matches by prefix and takes the first hit in the order checked. For example, "POST"
            // gives POST. A verb outside the list throws HttpRequestException, which escapes
            // ParsePetition and the constructor.
            bool isMethodGET = m_request.HttpMethod.StartsWith("GET");
            bool isMethodHEAD = m_request.HttpMethod.StartsWith("HEAD");
            bool isMethodPOST = m_request.HttpMethod.StartsWith("POST");
            bool isMethodPUT = m_request.HttpMethod.StartsWith("PUT");
            bool isMethodDELETE = m_request.HttpMethod.StartsWith("DELETE");
            bool isMethodCONNECT = m_request.HttpMethod.StartsWith("CONNECT");
            bool isMethodOPTIONS = m_request.HttpMethod.StartsWith("OPTIONS");
            bool isMethodTRACE = m_request.HttpMethod.StartsWith("TRACE");
            bool isMethodPATCH = m_request.HttpMethod.StartsWith("PATCH");

            HttpMethod httpMethod;
            if (isMethodGET)
                httpMethod = HttpMethod.GET;
            else if (isMethodHEAD)
                httpMethod = HttpMethod.HEAD;
            else if (isMethodPOST)
                httpMethod = HttpMethod.POST;
            else if (isMethodPUT)
                httpMethod = HttpMethod.PUT;
            else if (isMethodDELETE)
                httpMethod = HttpMethod.DELETE;
            else if (isMethodCONNECT)
                httpMethod = HttpMethod.CONNECT;
            else if (isMethodOPTIONS)
                httpMethod = HttpMethod.OPTIONS;
            else if (isMethodTRACE)
                httpMethod = HttpMethod.TRACE;
            else if (isMethodPATCH)
                httpMethod = HttpMethod.PATCH;
            else
                throw new System.Net.Http.HttpRequestException($"Invalid request method '{m_request.HttpMethod}'");

            return httpMethod;
        }

        LocalPath GetLocalPath() {
            var url = m_request.Url;
            string localPath = url.LocalPath;

            // Only the last URL segment names the path. For "/iclock/cdata" that is "cdata".
            // Uri.Segments keeps any trailing slash on that segment.
            string localPathLast = url.Segments.Last();

            LocalPath path = localPathLast.ParseEnum<LocalPath>();

            return path;
        }

        string GetRawTable() {
            // Null when the request has no table parameter.
            string table = m_request.QueryString[Labels.LPetition.TableLabel];
            return table;
        }

        PetitionTable GetTable() {
            // Reads the raw table again and parses it into the PetitionTable enum.
            PetitionTable table = GetRawTable().ParseEnum<PetitionTable>();
            return table;
        }

        DeviceType GetDeviceMode() {
            // http://192.168.1.159/iclock/registry?options=all&pushflag=1&language=229&pushver=2.4.1&pushcommkey=auto&platform=BOLERO-L&deviceType=att&accessRule=true
            // http://192.168.1.159/accesscontrol/handshake?options=all&pushflag=1&language=229&pushver=2.1.2&pushcommkey=auto&platform=BOLERO-L&deviceType=acc

            string deviceModeRaw = GetRawDeviceMode();
            // A non-empty raw mode must equal the label of exactly one labelled DeviceType,
            // because Single throws on zero or several matches. An empty raw mode defaults to
            // AttendanceOnly.
            var deviceType = !string.IsNullOrEmpty(deviceModeRaw)
                                    ? EnumExtensions.ToEnumerable<DeviceType>(argument => argument.HasLabel() && argument.Labeled().Label == deviceModeRaw).Single()
                                    : DeviceType.AttendanceOnly;

            return deviceType;
        }

        string GetRawDeviceMode() {
            // When the DeviceType parameter is present, its value is replaced: the Handshake,
            // SetOption, Registry and AccessHandshake paths give the AccessOnly label, and any
            // other path gives the AttendanceOnly label. When it is absent, the same four paths
            // give AccessOnly. Other paths then try the body, then a Token cookie, and otherwise
            // stay empty.
            string deviceModeRaw = m_request.QueryString["DeviceType"];
            if (string.IsNullOrEmpty(deviceModeRaw)) {
                var localPath = GetLocalPath();

                switch (localPath) {
                    case LocalPath.Handshake:
                    case LocalPath.SetOption:
                    case LocalPath.Registry:
                    case LocalPath.AccessHandshake:
                        deviceModeRaw = DeviceType.AccessOnly.Labeled().Label;
                        break;
                }

                if (string.IsNullOrEmpty(deviceModeRaw) && m_petition.HasBody && m_petition.Body.Contains("DeviceType")) {
                    // For a body holding "...DeviceType=acc" followed by the Comma label, the
                    // slice runs from "DeviceType" up to that comma, or to the end when no comma
                    // follows. The Option conversion then yields its Value.
                    int start = m_petition.Body.IndexOf("DeviceType", StringComparison.Ordinal);
                    int end = m_petition.Body.IndexOfAny(new[] { Labels.LCommon.Comma }, start);
                    if (end < 0)
                        end = m_petition.Body.Length;
                    int length = end - start;
                    var parameter = m_petition.Body.Substring(start, length);
                    Option deviceModeOption = parameter;
                    deviceModeRaw = deviceModeOption.Value;
                }

                if (string.IsNullOrEmpty(deviceModeRaw)) {
                    var containsAccessToken = ContainsAccessToken();
                    // A Token cookie marks an access-mode terminal when neither the path nor the
                    // body gave a mode.
                    if (containsAccessToken) {
                        deviceModeRaw = DeviceType.AccessOnly.Labeled().Label;
                    }
                }
            }
            else {
                var localPath = GetLocalPath();

                switch (localPath) {
                    case LocalPath.Handshake:
                    case LocalPath.SetOption:
                    case LocalPath.Registry:
                    case LocalPath.AccessHandshake:
                        deviceModeRaw = DeviceType.AccessOnly.Labeled().Label;
                        break;

                    default:
                        deviceModeRaw = DeviceType.AttendanceOnly.Labeled().Label;
                        break;
                }
            }

            return deviceModeRaw;
        }

        bool ContainsAccessToken() {
            bool contains = false;

            var cookieHeader = m_request.Headers["Cookie"];
            if (!string.IsNullOrEmpty(cookieHeader)) {
                // Only the text before the first Equal label is compared, ignoring case, so a
                // header "token=abc" counts as containing the token.
                var name = cookieHeader.Split(Labels.LCommon.Equal).ElementAtOrDefault(0);
                contains = name?.Equals("Token", StringComparison.InvariantCultureIgnoreCase) == true;
            }

            if (contains)
                return contains;

            // Checked only when the raw Cookie header did not already match.
            var accessCookie = m_request.Cookies["Cookie"];
            if (accessCookie != null) {
                contains = accessCookie.Name.Equals("Token", StringComparison.InvariantCultureIgnoreCase);
            }

            return contains;
        }

        internal IPAddress GetDeviceIp(Options options) {
            // An explicit options argument wins over the options cached for the serial.
            // UpdateFromOptions passes freshly parsed ones, and ParsePetition passes null.
            Options deviceOptions = options ?? OptionsLocator.GetOptions(m_petition.DeviceSN);
            string deviceIpAsText = deviceOptions?[OptionType.IPAddress]?.Value;
            // The option value is used only when it is present, parses as an address and is not
            // transient. An option holding the loopback address therefore gives way to the remote
            // endpoint, and with no endpoint the result is IPAddress.None.
            if (string.IsNullOrEmpty(deviceIpAsText) || !IPAddress.TryParse(deviceIpAsText, out var parsedIp) || TransientIpAddresses.Contains(parsedIp)) {
                // If we get a AnyIP or Broadcast address we must use RemoteEndPoint address
                parsedIp = m_request?.RemoteEndPoint?.Address ?? IPAddress.None;
            }

            return parsedIp;
        }

        string GetDeviceSN() {
            // Reads the SN query parameter. UpdateStatusFromHTTPListener uses this rather than the
            // petition serial to look up the status.
            string sn = m_request.QueryString[Labels.LPetition.SNLabel];
            return sn;
        }

        void UpdatePushProtocolVersion() {
            // http://192.168.1.159/accesscontrol/getrequest?SN=3895181060096&INFO=6.60%2C0%2C18.1.9.23%20ALPHA%2C43%202
            string pushVersion = m_request.QueryString[Labels.LPetition.PushProtocolVersionLabel];
            // A request without the parameter leaves the stored push protocol version unchanged.
            if (string.IsNullOrEmpty(pushVersion))
                return;

            var version = CommonData.Devices.Version.CreateFullVersion(VersionType.PushProtocol, pushVersion);

            // The version is stored per serial, next to the firmware and biometric versions.
            DeviceVersionLocator.AddOrUpdateDeviceVersion(m_petition.DeviceSN, version);
        }

        void UpdateStatusFromHTTPListener() {
            string info = GetInfo();
            // HasInfo is set whatever the outcome, and everything below runs only when the INFO
            // parameter is non-empty.
            m_petition.HasInfo = !string.IsNullOrEmpty(info);
            if (m_petition.HasInfo) {
                try {
                    string deviceSN = GetDeviceSN();
                    DeviceStatus status = DeviceStatusLocator.GetDeviceStatus(deviceSN);
                    var statusSupports = status.GetSupports();
                    // The clone keeps the status as it was before the INFO fields overwrite it.
                    // Its supports are the fallback used further down.
                    DeviceStatus statusCommand = status.AsCloned();
                    string[] parameters = info?.Split(Labels.LCommon.Comma);

                    // Raised as ArgumentNullException so the first catch can add the parameter
                    // name to the exception data.
                    if (info == null || !info.Any()) {
                        throw new ArgumentNullException(nameof(parameters), $"Invalid arguments '{m_petition.RawUrl}'.");
                    }

                    // INFO is comma-separated and each DeviceStatus.Pos constant picks one part. A
                    // part that is missing or fails to convert falls back to the default inside
                    // SetStatusInfo, so a short INFO string never stops the update.
                    SetStatusInfo(status, nameof(DeviceStatus.FirmwareVersion), parameters, DeviceStatus.PosFirmware, o => o.ToString());
                    SetStatusInfo(status, nameof(DeviceStatus.NumberOfEnroledUsers), parameters, DeviceStatus.PosEnroledUsersCount, o => o.ToInt());
                    SetStatusInfo(status, nameof(DeviceStatus.NumberOfAttendanceRecords), parameters, DeviceStatus.PosAttendanceRecordsCount, o => o.ToLong());
                    SetStatusInfo(status, nameof(DeviceStatus.NumberOfEnroledFingerprints), parameters, DeviceStatus.PosFingerprintsCount, o => o.ToInt());
                    SetStatusInfo(status, nameof(DeviceStatus.NumberOfEnroledFaces), parameters, DeviceStatus.PosEnrolledFacesNumber, o => o.ToInt());
                    SetStatusInfo(status, nameof(DeviceStatus.FingerprintAlgorithm), parameters, DeviceStatus.PosFingerPrintAlgorithm, o => o.ToString());
                    SetStatusInfo(status, nameof(DeviceStatus.FaceAlgorithm), parameters, DeviceStatus.PosFaceAlgorith, o => o.ToString());

                    if (Device?.SupportsBioData == true) {
                        // Hybrid counters are read only for devices whose locator reports biodata
                        // support. They are converted through GetHybridDataCounters.
                        SetStatusInfo(status, "HybridDataCounters", parameters, DeviceStatus.PosHybridDataCounters, GetHybridDataCounters);
                    }

                    Options deviceOptions = OptionsLocator.GetOptions(deviceSN);
                    var optionsSupports = deviceOptions?.GetSupports(deviceSN);
                    // Supports declared in the cached options take priority. Without usable option
                    // supports, the pre-update status supports are reapplied with overrides, and
                    // only when that snapshot is not transient.
                    if (optionsSupports is null || optionsSupports.IsTransient()) {
                        if (!statusCommand.IsTransient()) {
                            status.UpdateSupports(statusCommand.GetSupports(), overrides: true);
                        }
                    } else {
                        status.SetSupports(optionsSupports);
                    }
                    status.SetCounters(null);

                    // Firmware read from INFO is also recorded as the serial's firmware version.
                    DeviceVersionLocator.AddOrUpdateDeviceVersion(m_petition.DeviceSN, CommonData.Devices.Version.CreateFullVersion(VersionType.Firmware, status.FirmwareVersion));

                    // First time we know it isn't transient anymore
                    status.MarkTransient(false);
                    // The status is stored only after it has been marked non-transient, so later
                    // readers see it as confirmed.
                    DeviceStatusLocator.AddOrUpdateStatus(status);

                    Options options = OptionsLocator.GetOptions(status.SerialNumber);
                    // Guarantees an options entry exists for the serial before UpdateAlgorithms
                    // reads and writes options on it.
                    if (options == null) {
                        options = Options.Create(status.SerialNumber);
                        OptionsLocator.AddOrUpdateOptions(options);
                    }
                    DeviceStatusLocator.UpdateDeviceStatus(m_petition.DeviceSN, st => UpdateAlgorithms(options, st));
                }
                catch (ArgumentNullException exception) {
                    // Both catches rethrow through BuildConcreteException, so a malformed INFO
                    // string fails the whole constructor. This one adds the parameter name, the
                    // other only the INFO text.
                    m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                    var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(UpdateStatusFromHTTPListener), exception, string.Join(Environment.NewLine, $"Param: {exception.ParamName}", $"Info : {info}"));
                    throw BuildConcreteException(exData);
                }
                catch (Exception exception) {
                    m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                    var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(UpdateStatusFromHTTPListener), exception, $"Info : {info}");
                    throw BuildConcreteException(exData);
                }
            }
        }

        /// <summary>
        /// The options hold the reference FWVersion and FaceVersion. When an option is missing it
        /// is seeded from the status, and the status then takes the option's value. For example,
        /// status firmware "X" with no option saves "FWVersion=X", while an existing option "Y"
        /// overwrites the status with "Y".
        /// </summary>
        void UpdateAlgorithms(Options options, DeviceStatus status) {

            if (!string.IsNullOrEmpty(status.FirmwareVersion)) {

                var firmwareVersionOption = options[OptionType.FirmwareVersion];

                if (firmwareVersionOption == null) {
                    // The string converts implicitly to an Option, in the "name=value" form with
                    // the Equal label.
                    firmwareVersionOption = $"FWVersion{Labels.LCommon.Equal}{status.FirmwareVersion}";
                    OptionsLocator.UpdateOptions(status.SerialNumber,
                        o => o.Update(true, firmwareVersionOption)); // Save option as header firmware version
                }

                status.FirmwareVersion = firmwareVersionOption.Value;

            }

            // Same seeding rule as the firmware block, applied to FaceVersion and FaceAlgorithm.
            if (!string.IsNullOrEmpty(status.FaceAlgorithm)) {

                var faceVersionOption = options[OptionType.FaceVersion];

                if (faceVersionOption == null) {
                    faceVersionOption = $"FaceVersion{Labels.LCommon.Equal}{status.FaceAlgorithm}";
                    OptionsLocator.UpdateOptions(status.SerialNumber,
                        o => o.Update(true, faceVersionOption)); // Save option as header face version
                }

                status.FaceAlgorithm = faceVersionOption.Value;

            }
        }

        string GetInfo() {
            string info = m_request.QueryString[Labels.LPetition.InfoLabel];
            return info;
        }

        /// <summary>
        /// The property is set through a setter built from its name. A converted value equal to
        /// default(TResult) is replaced by defaulResult. A position past the end returns null, and
        /// casting that null to a value type such as int throws, so the catch writes defaulResult
        /// instead.
        /// </summary>
        void SetStatusInfo<TResult>(DeviceStatus status, string field, IEnumerable<string> payload, int position, Func<string, TResult> actionOver = null, TResult defaulResult = default) {
            var setter = ExpressionUtils.CreateSetter<DeviceStatus, TResult>(field);
            try {
                var result = (TResult)GetStatusInfo(field, payload, position, actionOver);
                result = EqualityComparer<TResult>.Default.Equals(result, default) ? defaulResult : result;
                setter(status, result);
            }
            catch (Exception) {
                setter(status, defaulResult);
            }
        }

        object GetStatusInfo<TResult>(string field, IEnumerable<string> payload, int position, Func<string, TResult> actionOver = null) {
            // ElementAtOrDefault gives null beyond the end of the INFO parts, which the empty
            // check turns into a null result.
            string parameter = payload.ElementAtOrDefault(position);
            if (string.IsNullOrEmpty(parameter)) {
                return null;
            }

            object result;
            if (actionOver != null) {
                try {
                    result = actionOver(parameter);
                }
                catch (Exception exception) {
                    // Converter failures are wrapped with the field, position and raw text.
                    // SetStatusInfo catches the wrapper and writes the default.
                    throw new InvalidOperationException($"There was an error trying to apply action over {field} " +
                        $"on position '{position}' of '{parameter}' string.", exception);
                }
            }
            else {
                result = parameter;
            }

            return result;
        }

        bool Supports(string parameter, int position) {
            // Reads one character of a support-flag string. A position at or beyond the length
            // gives false without reading, so for a 3-character string, position 3 gives false.
            return parameter.Length - 1 >= position && parameter.ElementAt(position).ToBool();
        }

        bool SupportsFingerprint(string parameter) {
            return Supports(parameter, DeviceStatus.PosSupportFunctionFingerprint);
        }

        bool SupportsFace(string parameter) {
            return Supports(parameter, DeviceStatus.PosSupportFunctionFace);
        }

        bool SupportsUserPhoto(string parameter) {
            return Supports(parameter, DeviceStatus.PosSupportFunctionUserPhoto);
        }

        bool SupportsComparisonPhoto(string parameter) {
            return Supports(parameter, DeviceStatus.PosSupportFunctionComparisonPhoto);
        }

        bool SupportsVisibleLightFace(string parameter) {
            return Supports(parameter, DeviceStatus.PosSupportFunctionVisibleLightFace);
        }

        bool SupportsOnlyInfraredFace(string parameter) {
            // True for face support without visible-light face support.
            return SupportsFace(parameter) && !SupportsVisibleLightFace(parameter);
        }

        bool SupportsOnlyVisibleLightFace(string parameter) {
            // True for visible-light face support without the general face flag.
            return !SupportsFace(parameter) && SupportsVisibleLightFace(parameter);
        }

        MultiBio GetHybridDataCounters(string parameter) {
            // The table name comes from the Counters label formatted with the Hybrid type, and the
            // result converts implicitly from the "tableName=parameter" string.
            string tableName = string.Format(MultiBioSubType.Counters.Labeled().Label, MultiBioType.Hybrid) ?? "";
            string counters = tableName +
                Labels.LCommon.Equal +
                parameter;

            return counters;
        }

        long GetStampFromRequest() {
            long stamp = -1;
            // On a missing or non-numeric Stamp, TryParse stores 0 in stamp.
            long.TryParse(m_request.QueryString[Labels.LPetition.StampLabel], out stamp);
            return stamp;
        }

        /// <summary>
        /// Compiled only with SIMULATE_HANDLER_LATENCY. Unlike the listener variant, it also
        /// requires a device that is filling.
        /// </summary>
        [Conditional("SIMULATE_HANDLER_LATENCY")]
        void SimulateHandlerLatency() {
            var latency = GetLatency(100, 1000 * 10).Value;
            SimulateLatency(latency, () => Device?.MustHandshake == false && Device?.CurrentStatus?.IsApproved == true && Device?.IsFillingDevice == true);
        }

        /// <summary>
        /// Manage the petition result from client
        /// It could contain parsed entities or a device request if no table is specified
        /// </summary>
        internal void Process() {
            // The reply starts as "OK" with status 200, and branches overwrite it as they need.
            try {
                m_petitionResult.Reply = "OK";
                m_petitionResult.StatusCode = HttpStatusCode.OK;
                // Any mode other than AccessOnly is handled as attendance.
                switch (m_petition.DeviceMode) {
                    case DeviceType.AccessOnly:
                        AccessMode();
                        break;
                    case DeviceType.AttendanceOnly:
                    default:
                        AttendanceMode();
                        break;
                }
            }

            finally {
                // Runs even when a branch throws, so m_exceptions is always marked complete once
                // processing ends.
                m_exceptions.CompleteAdding();
            }
        }

        void AccessMode() {
            // http://192.168.1.159/accesscontrol/cdata?SN=3895181060096&table=options&Stamp=9999
            string deviceSource = $"{m_petition.RawUrl.IfNullAndQuoted()} {m_petition.Body.IfNullAndQuoted()}";
            switch (m_petition.Path) {
                case LocalPath.Cdata:
                case LocalPath.Fdata:
                    switch (m_petition.Method) {
                        case HttpMethod.GET:
                            // A GET on cdata or fdata is answered with the handshake text.
                            m_petitionResult.Reply = ManageHandshake();
                            break;

                        case HttpMethod.POST:
                            // body --> TXT with users or fingerprints or attendance
                            m_petitionResult.Reply = ManageBody();
                            break;

                        // Any method other than GET or POST on data paths is reported as an
                        // unknown petition.
                        default:
                            m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                            var exception = new UnknownPetitionFromHost(ErrorMessages.UnknowPetitionFromHost, m_petition.DeviceIP, m_petition.DeviceSN, deviceSource);
                            var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, $"{nameof(Process)}.{nameof(AccessMode)}", exception);
                            throw BuildConcreteException(exData);
                    }

                    break;

                // The options come from the whole body passed as one line. A registry code is
                // assigned if the device lacks one, and only then is the handshake built.
                case LocalPath.SetOption: {
                        ProcessOptionsFromLine(m_petition.Body);
                        RegisterAccessDevice();
                        m_petitionResult.Reply = ManageHandshake();
                    }

                    break;

                case LocalPath.Registry: {
                        m_petitionResult.Reply = ManageHandshake();
                    }

                    break;

                // An access-mode poll first queues the switch to attendance mode, then answers
                // with the pending commands.
                case LocalPath.GetRequest:
                    ChangeDeviceMode(DeviceType.AttendanceOnly);
                    ManageGetRequest();
                    break;

                // Leaves the preset "OK" reply.
                case LocalPath.AccessHandshake:
                    break;

                case LocalPath.DeviceCmd: {
                        ParseDeviceSocket();
                    }

                    break;

                // Always raised as an unknown petition after a debug print.
                case LocalPath.Handshake: {
                        Debug.Print($"NotImplemented {m_petition}");
                        m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                        var exception = new UnknownPetitionFromHost(ErrorMessages.UnknowPetitionFromHost, m_petition.DeviceIP, m_petition.DeviceSN, deviceSource);
                        var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, $"{nameof(Process)}.{nameof(AccessMode)}", exception);
                        throw BuildConcreteException(exData);
                    }

                default: {
                        m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                        var exception = new UnknownPetitionFromHost(ErrorMessages.UnknowPetitionFromHost, m_petition.DeviceIP, m_petition.DeviceSN, deviceSource);
                        var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, $"{nameof(Process)}.{nameof(AccessMode)}", exception);
                        throw BuildConcreteException(exData);
                    }
            }
        }

        /// <summary>
        /// Attendance mode accepts only cdata/fdata, getrequest and devicecmd. Every other path
        /// raises an unknown petition.
        /// </summary>
        void AttendanceMode() {
            string deviceSource = $"{m_petition.RawUrl.IfNullAndQuoted()} {m_petition.Body.IfNullAndQuoted()}";
            switch (m_petition.Path) {
                case LocalPath.Cdata:
                case LocalPath.Fdata:
                    switch (m_petition.Method) {
                        case HttpMethod.GET:
                            m_petitionResult.Reply = ManageHandshake();
                            break;

                        case HttpMethod.POST:
                            m_petitionResult.Reply = ManageBody();
                            break;

                        default:
                            m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                            var exception = new UnknownPetitionFromHost(ErrorMessages.UnknowPetitionFromHost, m_petition.DeviceIP, m_petition.DeviceSN, deviceSource);
                            var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, $"{nameof(Process)}.{nameof(AttendanceMode)}", exception);
                            throw BuildConcreteException(exData);
                    }

                    break;

                case LocalPath.GetRequest:
                    ManageGetRequest();
                    break;

                case LocalPath.DeviceCmd:
                    ParseDeviceSocket();
                    break;

                default:
                    m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                    var exceptionDefault = new UnknownPetitionFromHost(ErrorMessages.UnknowPetitionFromHost, m_petition.DeviceIP, m_petition.DeviceSN, deviceSource);
                    var exDataDefault = m_exceptionProvider.GetExceptionInfo(GetType().Name, $"{nameof(Process)}.{nameof(AttendanceMode)}", exceptionDefault);
                    throw BuildConcreteException(exDataDefault);
            }
        }

        /// <summary>
        /// Only PushSDK consults the locator, refusing data while it must clear device data and
        /// reporting whether it is synchronizing. Every other software type, including unlisted
        /// ones, accepts and reports no synchronization.
        /// </summary>
        bool MustAcceptDeviceData(out bool isSynchronizing, DeviceLocator locator = null) {
            bool mustAcceptDeviceData;
            switch (this.Software) {
                case SoftwareType.PushSDK:
                    locator = locator ?? this.Device;
                    // Uses the given locator or else Device. For PushSDK both are dereferenced
                    // without a null check.
                    isSynchronizing = locator.Synchronize.Synchronizing;
                    mustAcceptDeviceData = !locator.MustClearDeviceData;
                    break;

                case SoftwareType.Jamble:
                case SoftwareType.Beyond:
                case SoftwareType.MelraVanCloud:
                case SoftwareType.None:
                default:
                    mustAcceptDeviceData = true;
                    isSynchronizing = false;
                    break;
            }
            return mustAcceptDeviceData;
        }

        /// <summary>
        /// Access handshakes depend on the path, locator, device info and session id. Attendance
        /// handshakes need only device info and may also queue DST configuration.
        /// </summary>
        internal string ManageHandshake() {
            Handshake handshake;
            switch (m_petition.DeviceMode) {
                case DeviceType.AccessOnly:
                    handshake = Server.HandshakeForAccess(m_petition.Path, Device, m_deviceInfo, m_petition.SessionID);
                    break;

                case DeviceType.AttendanceOnly:
                default:
                    handshake = Server.HandshakeForAttendance(m_deviceInfo);
                    ManageDSTConfiguration();
                    break;
            }

            // Cleared only after the handshake has been built. The flag is also read by the
            // latency simulations.
            this.Device.MustHandshake = false;

            // The handshake is serialized as a Data/HANDSHAKE command record and sent back as
            // text.
            var handshakeAsText = (string)CommandRecord.ToDevice(CommandType.Data, CommandOperation.HANDSHAKE, handshake);

            return handshakeAsText;
        }

        /// <summary>
        /// Only MelraVanCore and PushSDK push DST settings, and only while a DST change is pending.
        /// </summary>
        void ManageDSTConfiguration() {
            switch (this.Software) {
                case SoftwareType.MelraVanCore:
                case SoftwareType.PushSDK:
                    if (this.Device.IsDSTChangePending) {
                        this.Device.ManageConfigureDeviceDSTInfo(this.m_deviceInfo);
                    }
                    break;
            }
        }

        internal string ManageBody() {
            //POST http://192.168.1.159/accesscontrol/cdata?SN=3895181060096&PushProtocolVersion=2.4.1&Stamp=9999&Language=904&Platform=PUSH-C99FP
            //body --> TXT with users or fingerprints or attendance

            //Wordking body cut for debug purpuose
            string originalBody = new StringBuilder(m_petition.Body).ToString();

            int? numParsedRegs = null;
            switch (m_petition.DeviceMode) {
                case DeviceType.AccessOnly:
                    numParsedRegs = ManageAccessBody();
                    break;

                case DeviceType.AttendanceOnly:
                    numParsedRegs = ManageAttendanceBody();
                    break;
            }

            // The count goes into the reply. For example, 3 parsed records give "OK:3", and a null
            // count, as for a mode outside the two handled, gives "OK".
            string manageBodyReply = ManagePOSTReply(numParsedRegs, true);

            //Restore petition body
            m_petition.Body = originalBody;

            return manageBodyReply;
        }

        int? ManageAccessBody() {
            int? numParsedRegs = null;

            // Access terminals post only options bodies for parsing. Any other table leaves the
            // count null, so the reply is a bare "OK".
            switch (m_petition.Table) {
                case PetitionTable.options:
                    numParsedRegs = ParseLinesFromPetition();
                    break;
            }

            return numParsedRegs;
        }

        int? ManageAttendanceBody() {
            int? numParsedRegs = null;

            switch (m_petition.Table) {
                // Realtime photos give no count, and rtlog lines become punches. Every other
                // table, including unknown ones, goes through the generic line parser.
                case PetitionTable.realtime_glog:
                    GetPhoto();
                    break;

                case PetitionTable.rtlog:
                    numParsedRegs = GetAttendanceLogs();
                    break;

                // http://192.168.1.135/iclock/cdata/?SN=HMR9191760305&table=rtstate&Stamp=9999
                case PetitionTable.rtstate:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                // http://192.168.1.135/iclock/cdata/?SN=HMR9191760305&table=user&Stamp=9999
                case PetitionTable.user:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                case PetitionTable.userpic:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                case PetitionTable.biodatabasic:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                case PetitionTable.options:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                case PetitionTable.OPERLOG:
                    numParsedRegs = ParseLinesFromPetition();
                    break;

                default:
                    numParsedRegs = ParseLinesFromPetition();
                    break;
            }

            return numParsedRegs;
        }

        /// <summary>
        /// With status 200 this behaves like ManagePOSTReply. Otherwise the reply and
        /// StatusDescription become the status name, for example "Forbidden".
        /// </summary>
        string ManagePOSTReplyForbidden(int? numParsedRegs, bool includeParsedRegs) {
            string reply;

            if (m_petitionResult.StatusCode == HttpStatusCode.OK) {
                reply = "OK";

                if (numParsedRegs.HasValue && includeParsedRegs) {
                    reply += $":{numParsedRegs}";
                }
            } else {
                reply = m_petitionResult.StatusCode.ToString();
                m_petitionResult.StatusDescription = reply;
            }

            return reply;
        }

        /// <summary>
        /// For example, (5, true) gives "OK:5", while (5, false) and (null, true) give "OK".
        /// </summary>
        string ManagePOSTReply(int? numParsedRegs, bool includeParsedRegs) {
            string reply = "OK";

            if (numParsedRegs.HasValue && includeParsedRegs) {
                reply += $":{numParsedRegs}";
            }

            return reply;
        }

        void GetPhoto() {
            // Refused data is dropped silently with the default reply.
            bool mustAccept = MustAcceptDeviceData(out _);
            if (!mustAccept)
                return;

            Photo photo = null;
            try {
                // The fields are consumed from a copy, so m_petition.Body stays whole for
                // SetPhoto.
                string petitionBody = string.Copy(m_petition.Body);
                // Each header field is read with ExtractFieldFromText and then the consumed line
                // is scratched from the working copy. The order of PIN, SN, size, data format and
                // command therefore matters.
                string photoInBody = ExtractFieldFromText($"{Labels.LPhoto.PINLabel}{Labels.LCommon.Equal}", Labels.LCommon.NewLine.ToString(), petitionBody);
                StringExtensions.Scratch(ref petitionBody, Labels.LCommon.NewLine);

                // 00000000_103039000000000.jpg
                string[] fileName = photoInBody.ReplaceOcurrences(".jpg", "").Split(Labels.LCommon.Dash);
                string photoFormat = fileName.ElementAtOrDefault(0);
                string photoId = fileName.ElementAtOrDefault(1);

                string snInBody = ExtractFieldFromText($"{Labels.LPhoto.SNLabel}{Labels.LCommon.Equal}", Labels.LCommon.NewLine.ToString(), petitionBody);
                StringExtensions.Scratch(ref petitionBody, Labels.LCommon.NewLine);

                string sizeInBody = ExtractFieldFromText($"{Labels.LPhoto.SizeLabel}{Labels.LCommon.Equal}", Labels.LCommon.NewLine.ToString(), petitionBody);
                StringExtensions.Scratch(ref petitionBody, Labels.LCommon.NewLine);

                string dataFormatInBody = ExtractFieldFromText($"{Labels.LPhoto.DataFormatLabel}{Labels.LCommon.Equal}", Labels.LCommon.NewLine.ToString(), petitionBody);
                // The data format line is optional, so a line is removed only when it was found.
                if (!string.IsNullOrEmpty(dataFormatInBody)) {
                    StringExtensions.Scratch(ref petitionBody, Labels.LCommon.NewLine);
                }

                // A null separator makes the command field run to the end of the text.
                string commandInBody = ExtractFieldFromText($"{Labels.LPhoto.CMDLabel}{Labels.LCommon.Equal}{Labels.LPhoto.CMDValue}", null, petitionBody);
                StringExtensions.Scratch(ref petitionBody, (string)null);
                StringExtensions.Scratch(ref commandInBody, Labels.LCommon.Null);

                // A body without an SN field falls back to the petition's serial.
                snInBody = string.IsNullOrEmpty(snInBody) ? m_petition.DeviceSN : snInBody;

                photo = new Photo(photoId, snInBody, m_petition.DeviceIP, m_petition.Stamp, photoFormat, sizeInBody, m_petition.PetitionEncoding, commandInBody, dataFormatInBody);

                m_petitionResult.SetPhoto(photo, m_petition.Body);
            }

            catch (Exception exception) {
                m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                var comException = new PhotoException(ErrorMessages.ErrorGettingAttPhoto, m_petition.DeviceIP, m_petition.DeviceSN, m_petition.Body, exception);
                var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetPhoto), comException);
                throw BuildConcreteException(exData);
            }

            finally {
                // The stamp advances even when the photo fails to parse.
                UpdateStampIfNeeded();
            }
        }

        int? GetAttendanceLogs() {
            // Refused data gives a null count, which replies "OK" without a number.
            bool mustAccept = MustAcceptDeviceData(out _);
            if (!mustAccept)
                return null;

            string remainingBody = new StringBuilder(m_petition.Body).ToString();
            int result = 0;
            // The do/while runs at least once, so an empty body gives one blank line, which is
            // skipped and leaves the count at 0.
            do {
                string originalLine = null;
                try {
                    string lineAsText = ExtractLineFromPetition(ref remainingBody);
                    // The untouched line is kept for AddPunch and for the error report, whatever
                    // GetPunch does to its own copy.
                    originalLine = (string)lineAsText.Clone();
                    if (!string.IsNullOrWhiteSpace(lineAsText)) {
                        Punch punch = GetPunch(lineAsText);
                        m_petitionResult.AddPunch(punch, originalLine);
                        result++;
                    }
                }

                catch (WatchdogException exception) {
                    // Both catches record the error and let the loop go on, so one bad line does
                    // not lose the remaining punches.
                    CaptureException(exception);
                }

                catch (Exception exception) {
                    m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                    var comException = new PunchException(ErrorMessages.ErrorGettingPunch, m_petition.DeviceIP, m_petition.DeviceSN, m_petition.DeviceID, originalLine, exception);
                    var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetAttendanceLogs), comException);
                    CaptureException(exData);
                }
            } while (IsValidLine(remainingBody));

            // Left holding the unconsumed text, which is null once every line has been read.
            // ManageBody restores the original afterwards.
            m_petition.Body = remainingBody;

            // DST handling runs only when the result holds more than one punch.
            if (m_petitionResult.ContainsPunches && m_petitionResult.Punches.Count > 1) {
                var deviceInfo = DSTInfoLocator.GetDeviceDSTInfo(m_petition.DeviceSN);
                m_petitionResult.ManageDST(deviceInfo);
            }

            return result;
        }

        string ExtractLineFromPetition(ref string remainingBody) {
            string lineAsText;
            // Splits at the first NewLine label. For "A", NewLine, "B" it returns "A" and leaves
            // "B". Text that begins with the label, or has none, is taken whole, and the remainder
            // becomes null, which ends the caller's loop.
            int finalLine = remainingBody.IndexOf(Labels.LCommon.NewLine.ToString(), 0, StringComparison.Ordinal);
            if (finalLine > 0) {
                lineAsText = remainingBody.Substring(0, finalLine);
                remainingBody = remainingBody.Substring(finalLine + 1);
            } else {
                lineAsText = (string)remainingBody.Clone();
                remainingBody = null;
            }
            return lineAsText;
        }

        Punch GetPunch(string petitionLine) {
            // The punch is tied to the device locator, and the cached options decide later whether
            // mask and temperature are kept.
            Punch punch = new Punch(this.Device);
            Options options = OptionsLocator.GetOptions(m_petition.DeviceSN);

            try {
                punch.ConferIdentity(m_petition.DeviceSN, m_petition.DeviceID, m_petition.DeviceIP);
                // Fields are taken off the line in wire order, separated by Tab: employee, date,
                // state, verify mode, workcode, then optional coordinates, mask and temperature.
                punch.EmployeeId = ExtractPunchFieldFromText(ref petitionLine);
                string rawDate = ExtractPunchFieldFromText(ref petitionLine);
                string[] subfields = rawDate.Split(Labels.LCommon.Comma);
                // A date field with exactly three comma parts carries its own coordinates. For
                // example, "D,1.5,2.5" gives Date "D", Longitude "1.5" and Latitude "2.5".
                bool addLatitudeAndLongitude = subfields.Length == 3;
                if (addLatitudeAndLongitude) {
                    punch.Date = subfields[0];
                    punch.Longitude = subfields[1];
                    punch.Latitude = subfields[2];
                } else {
                    punch.Date = rawDate;
                }

                punch.Statecode = ExtractPunchFieldFromText(ref petitionLine);

                try {
                    punch.VerifyMode = ExtractPunchFieldFromText(ref petitionLine);
                    punch.Workcode = ExtractPunchFieldFromText(ref petitionLine).Trim();
                    // An empty workcode is stored as "0".
                    punch.Workcode = string.IsNullOrEmpty(punch.Workcode) ? "0" : punch.Workcode;

                    // Without coordinates in the date field, latitude then longitude are read as
                    // separate fields after the workcode.
                    if (!addLatitudeAndLongitude) {
                        // Detected in case of EF45+ that it doesn't include Longitude & Latitude field
                        punch.Latitude = ExtractPunchFieldFromText(ref petitionLine);
                        punch.Longitude = ExtractPunchFieldFromText(ref petitionLine);
                    }

                    string mask = ExtractPunchFieldFromText(ref petitionLine);
                    string temperature = ExtractPunchFieldFromText(ref petitionLine);

                    SetExtendedParameters(options, punch, mask, temperature);
                }

                catch (Exception) {
                    // If any trailing field fails, VerifyMode is overwritten with whatever text of
                    // the line was left, and the punch is still returned.
                    punch.VerifyMode = petitionLine;
                }

                finally {
                    // The stamp update runs on every punch, whether or not the trailing fields
                    // parsed.
                    UpdateStampIfNeeded();
                }
            }

            catch (Exception exception) {
                m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                var comException = new PunchException(ErrorMessages.ErrorGettingPunch, m_petition.DeviceIP, m_petition.DeviceSN, punch.DeviceID, petitionLine, exception);
                var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetPunch), comException);
                throw BuildConcreteException(exData);
            }

            return punch;
        }

        string ExtractPunchFieldFromText(ref string sBuffer) {
            // Each call takes the next Tab-separated field from the front of the buffer, which is
            // why GetPunch's calls must keep the wire order.
            string punchField = StringExtensions.Scratch(ref sBuffer, Labels.LCommon.Tab);
            return punchField;
        }

        void SetExtendedParameters(Options options, Punch punch, string mask, string temperature) {
            bool hasMaskDetection;
            bool hasTemperatureDetection;

            // Without cached options, both values are kept. With options, each value needs its
            // detection function option to be present and true.
            if (options is null) {
                hasMaskDetection = true;
                hasTemperatureDetection = true;
            } else {
                hasMaskDetection = options.HasOption(OptionType.MaskDetectionFunction) && options[OptionType.MaskDetectionFunction].Value.ToBool();
                hasTemperatureDetection = options.HasOption(OptionType.TemperatureDetectionFunction) && options[OptionType.TemperatureDetectionFunction].Value.ToBool();
            }

            if (hasMaskDetection) {
                punch.Mask = mask;
            }

            if (hasTemperatureDetection) {
                punch.Temperature = temperature;
            }
        }

        int? ParseLinesFromPetition() {
            int? numParsedRegs = null;

            // Each line is parsed on its own. The count stays null until a valid line is seen and
            // then sums ProcessLine's results, counting null as 0.
            string[] linesToParse = m_petition.Body.Split(Labels.LCommon.NewLine);
            foreach (string line in linesToParse) {
                if (IsValidLine(line)) {
                    numParsedRegs = numParsedRegs ?? 0;
                    numParsedRegs += ProcessLine(line) ?? 0;
                }
            }

            // The device handles the entities gathered in the result once, after every line has
            // been added.
            Device.ManageIncomingEntities(m_petitionResult);

            // Valid lines that produced nothing reset the count to null, so the reply is a bare
            // "OK" instead of "OK:0".
            if (linesToParse.Count(IsValidLine) > 0 && numParsedRegs == 0) {
                numParsedRegs = null;
            }

            return numParsedRegs;
        }

        void ManageStorming() {
        }

        bool IsValidLine(string line) {
            // Null, empty and whitespace-only lines are all invalid.
            return !string.IsNullOrWhiteSpace(line);
        }

        int? ProcessLine(string line) {
            // Options are applied before the acceptance check, so they update the device even
            // while its data is refused or synchronizing.
            if (AreOptions()) {
                ProcessOptionsFromLine(line);
            }

            // Data lines are ignored while the device refuses data or is synchronizing. Null is
            // returned, which counts as 0.
            bool mustAccept = MustAcceptDeviceData(out bool isSynchronizing) && !isSynchronizing;
            if (!mustAccept)
                return null;

            int? numParsedRegs = null;
            // The prefix checks are not exclusive: every kind a line matches adds to the count.
            if (IsEmployee(line)) {
                numParsedRegs = ProcessEmployeeFromLine(line);
            }

            if (IsOperationLog(line)) {
                GetOperationFromLine(line);
                numParsedRegs = (numParsedRegs ?? 0) + 1;
            }

            if (IsBioData(line)) {
                numParsedRegs = (numParsedRegs ?? 0) + ProcessBioDataFromLine(line);
            }

            if (IsFingerprint(line)) {
                numParsedRegs = (numParsedRegs ?? 0) + ProcessFingerprintFromLine(line);
            }

            if (IsFace(line)) {
                numParsedRegs = (numParsedRegs ?? 0) + ProcessFaceFromLine(line);
            }

            if (IsUserPic(line)) {
                numParsedRegs = (numParsedRegs ?? 0) + ProcessEmployeePhotoFromLine(line);
            }

            return numParsedRegs;
        }

        protected string ExtractEmployeeFieldFromLine(string employeeField, string opString) {
            // Employee-style fields are terminated by the Tab label.
            return ExtractFieldFromText(employeeField, Labels.LCommon.Tab.ToString(), opString);
        }

        protected string ExtractEmployeePhotoFromLine(string opString) {
            // Photo content that is not already Base64 is encoded to Base64. An absent field stays
            // empty.
            string photo = ExtractFieldFromText($"{Labels.LEmployeePhoto.ContentLabel}{Labels.LCommon.Equal}", Labels.LCommon.Tab.ToString(), opString);

            if (!string.IsNullOrEmpty(photo)) {
                photo = !photo.IsBase64() ? photo.Base64Encode() : photo;
            }

            return photo;
        }

        string ExtractFieldFromText(string field, string separator, string text) {
            // Finds the first ordinal occurrence of the field and returns the text up to the
            // separator, or to the end. For example, field "Name=" in "PIN=1", Tab, "Name=Ann",
            // Tab, "Pri=0" gives "Ann". A missing field gives an empty string.
            var indexMarkStart = text.IndexOf(field, 0, StringComparison.Ordinal);
            if (indexMarkStart < 0)
                return string.Empty;

            indexMarkStart += field.Length;
            if (string.IsNullOrEmpty(separator)) {
                return text.Substring(indexMarkStart);
            } else {
                var indexMarkEnd = text.IndexOf(separator, indexMarkStart, StringComparison.Ordinal);
                indexMarkEnd = indexMarkEnd > 0 ? indexMarkEnd : text.Length;
                return text.Substring(indexMarkStart, indexMarkEnd - indexMarkStart);
            }
        }

        #region Employee

        bool IsEmployee(string opString) {
            return opString.StartsWith(ComposeEmployeeLabel);
        }

        protected int ProcessEmployeeFromLine(string opString) {
            string lineAsText = (string)opString.Clone();
            try {
                Employee employee = CreateEmployeeFromLine(opString);
                // Counts 1 only when AddEmployee reports true. Failures are rethrown through
                // BuildConcreteException, which stops ParseLinesFromPetition.
                return m_petitionResult.AddEmployee(employee, lineAsText, m_locator) ? 1 : 0;
            } catch (Exception exception) {
                m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                var comException = new EmployeeException(ErrorMessages.ErrorGettingEmployee, string.Empty, m_petition.DeviceSN, opString, exception);
                var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessEmployeeFromLine), comException);
                throw BuildConcreteException(exData);
            }
        }

        protected virtual Employee CreateEmployeeFromLine(string opString) {
            string password = ExtractEmployeeFieldFromLine($"{Labels.LEmployee.PasswdLabel}{Labels.LCommon.Equal}", opString);
            // A value of "0" means no password or no card, and is stored as empty.
            password = password != "0" ? password : string.Empty;
            string card = GetCardFromDevice(ExtractEmployeeFieldFromLine($"{Labels.LEmployee.CardLabel}{Labels.LCommon.Equal}", opString));
            card = card != "0" ? card : string.Empty;

            var employee = new Employee {
                EmployeeID = ExtractEmployeeFieldFromLine($"{ComposeEmployeeLabel}{Labels.LCommon.Equal}", opString),
                Alias = ExtractEmployeeFieldFromLine($"{Labels.LEmployee.NameLabel}{Labels.LCommon.Equal}", opString),
                Passwd = password,
                Card = card,
                Grp = ExtractEmployeeFieldFromLine($"{Labels.LEmployee.GroupLabel}{Labels.LCommon.Equal}", opString),
                TZ = ExtractEmployeeFieldFromLine($"{Labels.LEmployee.TimeZoneLabel}{Labels.LCommon.Equal}", opString),
                Privileges = ExtractEmployeeFieldFromLine($"{Labels.LEmployee.PrivilegesLabel}{Labels.LCommon.Equal}", opString),
            };

            return employee;
        }

        /// <summary>
        /// Virtual, so a derived parser can change how card values are read. The base version uses
        /// GetCard.
        /// </summary>
        protected virtual string GetCardFromDevice(string number) {
            return GetCard(number);
        }

        protected string GetCard(string number) {
            string card = string.Empty;
            if (!string.IsNullOrEmpty(number)) {
                // A value starting with the OpenBracket label is treated as hex between two
                // enclosing characters. For example, hex 1A inside gives 26, padded to
                // "0000000026".
                if (number.StartsWith(Labels.LCommon.OpenBracket.ToString())) {
                    if (!CardIsZero(number)) {
                        number = number.Substring(1, number.Length - 2);
                        card = long.Parse(number, NumberStyles.HexNumber).ToString().PadLeft(10, '0');
                    }
                } else {
                    if (!CardIsZero(number)) {
                        // Any other non-zero value is left-padded with zeros to 10 characters, so
                        // "12345" becomes "0000012345".
                        card = number.PadLeft(10, '0');
                    }
                }
            }

            return card;
        }

        protected bool CardIsZero(string card) {
            // Compares the whole text with the ZERO label, brackets included.
            return card == Labels.LCommandsToSend.ZERO;
        }
        #endregion Employee

        #region Operation

        bool IsOperationLog(string opString) {
            return opString.StartsWith(Operation.Label);
        }

        protected virtual void GetOperationFromLine(string line) {
            // SHORTKEY lines are skipped without adding an operation.
            if (line.StartsWith("SHORTKEY"))
                return;

            string lineAsText = (string)line.Clone();
            try {
                string[] fields = line.Split(Labels.LCommon.Tab);
                // The operation is created from the Tab-separated fields with the current m_stamp.
                Operation operation = Operation.CreateOperation(m_stamp, fields);
                m_petitionResult.AddOperation(operation, lineAsText);
            } catch (Exception exception) {
                m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), m_petition.Id?.ToString(), m_petition.GetCompanyInfo(), m_petition.GetDeviceInfo()));
                var comException = new OperationException($"{ErrorMessages.ErrorGettingOperation}:\n{exception.Message}", string.Empty, m_petition.DeviceSN, line, exception);
                var exData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetOperationFromLine), comException);
                throw BuildConcreteException(exData);
            }
        }
        #endregion Operation

        #region Options

        bool AreOptions() {
            // True only for the options table, which switches on option handling in ProcessLine.
            return m_petition.Table == PetitionTable.options;
        }

        void ProcessOptionsFromLine(string line) {
            // Built from the serial, the whole body and the current line. An empty result leaves
            // the petition and result untouched.
            Options options = Options.FromPetitionTable(m_petition.DeviceSN, m_petition.Body, line);
            if (options.SafeAny()) {
                LaunchNewOption(PetitionTable.options, options);
            }
        }
        #endregion Options

        #region BioData

        bool IsBioData(string opString) {
            // Needs both the biodatabasic table and the BIODATA prefix, so BIODATA lines posted
            // under any other table are not parsed as biodata.
            return m_petition.Table == PetitionTable.biodatabasic && opString.StartsWith("BIODATA");
        }

        protected int ProcessBioDataFromLine(string opString) {
            if (!m_supportsBioData) {
                return 0;
            }

            string lineAsText = (string)opString.Clone();
            try {
                UnifiedBioData bioData = CreateBioDataFromLine(opString);
                return m_petitionResult.AddBioData(bioData, lineAsText, m_locator) ? 1 : 0;
            } catch (Exception exception) {
                // Unlike the employee path, errors are thrown directly, without the exception data
                // provider.
                throw new EmployeeException(ErrorMessages.ErrorGettingEmployee, string.Empty, m_petition.DeviceSN, opString, exception);
            }
        }

        protected virtual UnifiedBioData CreateBioDataFromLine(string opString) {
            string employeeId = ExtractEmployeeFieldFromLine($"{Labels.LBioData.PINLabel}{Labels.LCommon.Equal}", opString);
            string bioNumber = ExtractEmployeeFieldFromLine($"{Labels.LBioData.BioNumberLabel}{Labels.LCommon.Equal}", opString);
            string index = ExtractEmployeeFieldFromLine($"{Labels.LBioData.IndexLabel}{Labels.LCommon.Equal}", opString);
            string valid = ExtractEmployeeFieldFromLine($"{Labels.LBioData.ValidLabel}{Labels.LCommon.Equal}", opString);
            string duress = ExtractEmployeeFieldFromLine($"{Labels.LBioData.DuressLabel}{Labels.LCommon.Equal}", opString);
            string bioType = ExtractEmployeeFieldFromLine($"{Labels.LBioData.BioTypeLabel}{Labels.LCommon.Equal}", opString);
            string majorVersion = ExtractEmployeeFieldFromLine($"{Labels.LBioData.MajorVersionLabel}{Labels.LCommon.Equal}", opString);
            string minorVersion = ExtractEmployeeFieldFromLine($"{Labels.LBioData.MinorVersionLabel}{Labels.LCommon.Equal}", opString);
            // The version is major and minor joined by a dot. For example, 12 and 0 give "12.0".
            string bioVersion = majorVersion + "." + minorVersion;
            string format = ExtractEmployeeFieldFromLine($"{Labels.LBioData.FormatLabel}{Labels.LCommon.Equal}", opString);
            string template = ExtractEmployeeFieldFromLine($"{Labels.LBioData.TemplateLabel}{Labels.LCommon.Equal}", opString);

            var fields = new Dictionary<string, string> {
                { Labels.LBioData.PINLabel, employeeId },
                { Labels.LBioData.BioNumberLabel, bioNumber },
                { Labels.LBioData.IndexLabel, index },
                { Labels.LBioData.ValidLabel, valid },
                { Labels.LBioData.DuressLabel, duress },
                { Labels.LBioData.MajorVersionLabel, majorVersion },
                { Labels.LBioData.MinorVersionLabel, minorVersion },
                { Labels.LBioData.BioVersionLabel, bioVersion },
                { Labels.LBioData.FormatLabel, format },
                { Labels.LBioData.TemplateLabel, template },
            };

            // A non-integer biometric type throws UnifiedBioDataException before any field
            // validation runs.
            BioDataType type = new IntegerValidator().Validate(bioType)
                ? bioType.ToInt().ParseEnum<BioDataType>()
                : throw new UnifiedBioDataException(ErrorMessages.ErrorGettingBioData, string.Empty, m_petition.DeviceSN, opString, null);

            BioDataConfigurationAttribute configuration = type.Configuration();
            // The configuration for the type validates every field at once. All errors are joined
            // into one exception message.
            var (isValid, errors) = configuration.Biometry.ValidateAll(fields);
            if (!isValid) {
                throw new UnifiedBioDataException(ErrorMessages.ErrorGettingBioData + Environment.NewLine + string.Join(Environment.NewLine, errors), string.Empty, m_petition.DeviceSN, opString, null);
            }

            CommonData.Devices.Version version = CommonData.Devices.Version.CreateFullVersion(type, bioVersion);
            BioFormatType formatType = format.ParseEnum<BioFormatType>();
            // The numeric bio number is mapped to the enum the type's configuration defines.
            Enum bioNumberType = configuration.Biometry.GetBioNumber(bioNumber.ToInt());

            var bioData = new UnifiedBioData {
                EmployeeID = employeeId,
                BioNumber = bioNumberType,
                Index = index.ToInt(),
                Valid = valid.ToBool(),
                Duress = duress.ToBool(),
                BioType = type,
                BioVersion = version,
                FormatType = formatType,
                Template = template,
            };

            return bioData;
        }
        #endregion BioData

        #region Fingerprint

        bool IsFingerprint(string opString) {
            return opString.StartsWith(ComposeFingerprintLabel);
        }

        protected int ProcessFingerprintFromLine(string opString) {
            // Legacy FP lines are ignored on devices that report biodata support.
            if (m_supportsBioData) {
                return 0;
            }

            string lineAsText = (string)opString.Clone();
            try {
                Fingerprint fingerprint = CreateFingerprintFromLine(opString);
                // Counts 1 when AddFingerprint returns false, and 0 when it returns true.
                return m_petitionResult.AddFingerprint(fingerprint, lineAsText, m_locator) == false ? 1 : 0;
            } catch (Exception exception) {
                throw new FingerprintException(ErrorMessages.ErrorGettingFingerprint, string.Empty, m_petition.DeviceSN, opString, exception);
            }
        }

        Fingerprint CreateFingerprintFromLine(string opString) {
            var fingerprintVersion = m_bioVersions[BioDataType.Fingerprint];
            // An unknown or default fingerprint version gives biokey version "10". Otherwise the
            // version's string form is used.
            string biokeyVersion = (fingerprintVersion?.IsDefault() ?? true) ? "10" : (string)fingerprintVersion;
            var outPutFingerprint = new Fingerprint {
                EmployeeID = ExtractEmployeeFieldFromLine($"{Labels.LFingerprint.PINLabel}{Labels.LCommon.Equal}", opString),
                FingerprintSN = ExtractEmployeeFieldFromLine($"{Labels.LFingerprint.IDLabel}{Labels.LCommon.Equal}", opString),
                FingerprintSize = ExtractEmployeeFieldFromLine($"{Labels.LFingerprint.SizeLabel}{Labels.LCommon.Equal}", opString),
                Template = ExtractEmployeeFieldFromLine($"{Labels.LFingerprint.TemplateLabel}{Labels.LCommon.Equal}", opString),
                IsValid = ExtractEmployeeFieldFromLine($"{Labels.LFingerprint.ValidLabel}{Labels.LCommon.Equal}", opString).ToBool(),
                BiokeyVersion = biokeyVersion
            };

            return outPutFingerprint;
        }
        #endregion Fingerprint

        #region Face

        bool IsFace(string opString) {
            return opString.StartsWith("FACE");
        }

        int ProcessFaceFromLine(string line) {
            string lineAsText = (string)line.Clone();
            try {
                Face face = CreateFaceFromLine(line);
                // Counts 1 when AddFace returns false. Errors are raised as FingerprintException
                // carrying the device IP.
                return m_petitionResult.AddFace(face, lineAsText, m_locator) == false ? 1 : 0;
            } catch (Exception exception) {
                throw new FingerprintException(ErrorMessages.ErrorGettingFingerprint, m_petition.DeviceIP, m_petition.DeviceSN, line, exception);
            }
        }

        Face CreateFaceFromLine(string line) {
            var faceVersion = m_bioVersions[BioDataType.Face];
            // Null when no face version is known or it is default. Otherwise the first two
            // components of VersionInfo are used.
            string biokeyVersion = (faceVersion == null || faceVersion.IsDefault() ? null : faceVersion.VersionInfo.ToString(2));

            var face = new Face {
                EmployeeID = ExtractEmployeeFieldFromLine($"FACE {Labels.LFace.PINLabel}{Labels.LCommon.Equal}", line),
                FID = ExtractEmployeeFieldFromLine($"{Labels.LFace.IDLabel}{Labels.LCommon.Equal}", line),
                Template = ExtractEmployeeFieldFromLine($"{Labels.LFace.TemplateLabel}{Labels.LCommon.Equal}", line),
                IsValid = ExtractEmployeeFieldFromLine($"{Labels.LFace.ValidLabel}{Labels.LCommon.Equal}", line).ToBool(),
                Size = ExtractEmployeeFieldFromLine($"{Labels.LFace.SizeLabel}{Labels.LCommon.Equal}", line).ToInt(),
                BiokeyVersion = biokeyVersion,
            };

            return face;
        }
        #endregion Face

        #region User Photo

        bool IsUserPic(string opString) {
            return opString.StartsWith("USERPIC");
        }

        int ProcessEmployeePhotoFromLine(string line) {
            string lineAsText = (string)line.Clone();
            try {
                EmployeePhoto employeePhoto = GetEmployeePhotoFromLine(line);
                // Counts 1 when AddEmployeePhoto returns false.
                return m_petitionResult.AddEmployeePhoto(employeePhoto, lineAsText, m_locator) == false ? 1 : 0;
            } catch (Exception exception) {
                throw new EmployeeException(ErrorMessages.ErrorGettingEmployee, m_petition.DeviceIP, m_petition.DeviceSN, line, exception);
            }
        }

        EmployeePhoto GetEmployeePhotoFromLine(string line) {
            string employeeId = ExtractEmployeeFieldFromLine($"USERPIC {Labels.LEmployeePhoto.PINLabel}{Labels.LCommon.Equal}", line);
            string photo = ExtractEmployeePhotoFromLine(line);

            var employeePhoto = new EmployeePhoto {
                EmployeeID = employeeId,
                Photo = photo,
            };

            return employeePhoto;
        }
        #endregion User Photo

        void UpdateStampIfNeeded() {
            // Keeps the highest stamp seen. For example, m_stamp 100 and petition stamp 150 give
            // 150, while a petition stamp of 0 leaves 100.
            if (m_petition.Stamp > m_stamp) {
                m_stamp = m_petition.Stamp;
            }
        }

        // http://192.168.1.5/iclock/getrequest?SN=AGJ9180657517
        // http://192.168.1.5/iclock/cdata/?SN=AGJ9180657517&table=xxxx&Stamp=i9999
        internal void ManageGetRequest() {
            // Access terminals always get their commands. Attendance terminals posting a body get
            // "OK", and those without a body get their commands.
            switch (m_petition.DeviceMode) {
                case DeviceType.AccessOnly:
                    ManageCommandsToSend();
                    break;
                case DeviceType.AttendanceOnly:
                default:
                    if (m_petition.HasBody) {
                        m_petitionResult.StatusCode = HttpStatusCode.OK;
                        m_petitionResult.Reply = "OK";
                    } else {
                        // http://192.168.1.15/iclock/getrequest?SN=HMR9191760305
                        ManageCommandsToSend();
                    }

                    break;
            }
        }

        /// <summary>
        /// Answers a terminal that asks for its commands: the queued ones, as many as the
        /// threshold lets go, or "OK" when none is queued.
        /// </summary>
        void ManageCommandsToSend() {
            CommandsToSend commands = CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN);
            // A missing or empty queue leaves the reply as it was.
            if (commands != null && commands.Count > 0)
                SetCommandsToReply(commands);

            // Only an empty or null reply is replaced, for example when ProjectCommands returned
            // nothing.
            if (string.IsNullOrEmpty(m_petitionResult.Reply)) {
                m_petitionResult.StatusCode = HttpStatusCode.OK;
                m_petitionResult.Reply = "OK";
            }

            LaunchNewGetRequestComm();
        }

        void LaunchNewGetRequestComm() {
            // A follow-up get request is flagged only while the device accepts data and is not
            // synchronizing.
            bool mustAccept = MustAcceptDeviceData(out bool isSynchronizing) && !isSynchronizing;
            if (!mustAccept)
                return;

            m_petitionResult.LaunchNewGetRequest = true;
        }

        void SetCommandsToReply(CommandsToSend commands) {
            // Projects the queue into one reply under the threshold, and records the sockets it
            // reports as sent on the result.
            m_petitionResult.Reply = commands.ProjectCommands(m_petition.PetitionEncoding, m_maxCommandThreshold, out IEnumerable<int> sockets);
            m_petitionResult.AddSentCommands(sockets);
        }
        void SetCommandsToReplyOld(CommandsToSend commands) {
            m_petitionResult.Reply = commands.ProjectCommands(m_petition.PetitionEncoding, m_maxCommandThreshold, out IEnumerable<int> sockets);
            m_petitionResult.AddSentCommands(sockets);
        }

        void ChangeDeviceMode(DeviceType deviceMode) {
            // Change device from access mode to attendance mode
            Option deviceTypeAttendance = $"DeviceType{Labels.LCommon.Equal}{deviceMode.Labeled().Label}";
            Option accessRuleDisabled = $"AccessRuleType{Labels.LCommon.Equal}{false.ToStringExt()}";

            var commandRecords = deviceTypeAttendance.As(CommandType.Set, CommandOperation.OPTION).ToList();
            commandRecords.AddSafe(accessRuleDisabled.As(CommandType.Set, CommandOperation.OPTION));

            var commandsToSend = CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN);
            // If the queue already holds these command texts, nothing is queued again.
            if (commandsToSend.SafeContainsValues(commandRecords.Select(c => (string)c).ToArray())) {
                return;
            }

            m_petitionResult.AddOptions(m_petition.Path, changingMode: true, deviceTypeAttendance, accessRuleDisabled);

            // Listeners receive the result's SetOptions flagged as a mode change.
            SetOptions?.Invoke(this, new OptionsEventArgs(m_petitionResult.SetOptions, changingMode: true));
        }

        /// <summary>
        /// Reads a terminal's answers to the commands it was sent (one line each): a command
        /// answered without a request to send it again leaves the queue. The terminal is answered "OK".
        /// </summary>
        void ParseDeviceSocket() {
            var failedCommands = new List<string>();
            // Each answer record is matched against this serial's queue. Failed answers are
            // gathered and printed as errors afterwards.
            GetCommandRecords()?.ForEach(commandAnswer => FindAndRemoveCommand(commandAnswer, failedCommands));

            failedCommands.ForEach(f => PrintMessage(f, true));

            m_petitionResult.StatusCode = HttpStatusCode.OK;
            m_petitionResult.Reply = "OK";
        }

        void FindAndRemoveCommand(CommandRecord commandAnswer, List<string> failedCommands) {
            // Answers whose id is not an integer are only reported.
            int? id = commandAnswer.GetIntId();
            if (id.HasValue) {
                CommandsToSend sentCommands = CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN);
                if (sentCommands == null || !sentCommands.SafeTryGet(id.Value, out string commandAsText)) {
                    PrintMessage($"Command not found : {id.Value}");
                    // Without a queued entry, the answer's own text stands in for the command when
                    // messages are built.
                    commandAsText = commandAnswer.ToString(false);
                    if (commandAnswer.Success == false) {
                        failedCommands.Add(commandAnswer.GetCommmandErrorMessage(commandAsText));
                    }
                    if (commandAnswer.SendAgain == true) {
                        PrintMessage($"Command {commandAsText} failed with error '{commandAnswer.GetCommmandErrorMessage(commandAsText)}' and must be sent again : {(string)commandAnswer}", true);
                    }
                } else {
                    // Queued texts are stored compressed and are decompressed before use in
                    // messages.
                    commandAsText = StringCompression.Decompress(commandAsText);
                    if (commandAnswer.Success == false) {
                        failedCommands.Add(commandAnswer.GetCommmandErrorMessage(commandAsText));
                    }

                    // An answer asking to be sent again leaves the command queued. Any other
                    // answer removes it, success or not.
                    if (commandAnswer.SendAgain == true) {
                        PrintMessage($"Command {commandAsText} failed with error '{commandAnswer.GetCommmandErrorMessage(commandAsText)}' and must be sent again : {(string)commandAnswer}", true);
                    } else {
                        bool removed = CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN).SafeRemoveKey(id.Value);
                        PrintMessage($"Command {(removed ? "deleted" : "not deleted")} : {commandAnswer.GetIntId().Value}", !removed);
                    }
                }
            }

            else {
                PrintMessage($"Invalid IdCommand format : {commandAnswer.Id ?? string.Empty}", true);
            }
        }

        /// <summary>
        /// Variant that reads the queue without a null check and without decompressing. It reports
        /// only the id when the command is not queued.
        /// </summary>
        void FindAndRemoveCommandOld(CommandRecord commandAnswer, List<string> failedCommands) {
            int? id = commandAnswer.GetIntId();
            if (id.HasValue) {
                if (CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN).SafeTryGet(id.Value, out string commandAsText)) {
                    if (commandAnswer.Success == false) {
                        failedCommands.Add(commandAnswer.GetCommmandErrorMessage(commandAsText));
                    }

                    if (commandAnswer.SendAgain == true) {
                        PrintMessage($"Command {commandAsText} failed with error '{commandAnswer.GetCommmandErrorMessage(commandAsText)}' and must be sent again : {(string)commandAnswer}", true);
                    } else {
                        bool removed = CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN).SafeRemoveKey(id.Value);
                        PrintMessage($"Command {(removed ? "deleted" : "not deleted")} : {commandAnswer.GetIntId().Value}", !removed);
                    }
                } else {
                    PrintMessage($"Command not found : {id.Value}");
                }
            }

            else {
                PrintMessage($"Invalid IdCommand format : {commandAnswer.Id ?? string.Empty}", true);
            }
        }

        /// <summary>
        /// Compiled only in DEBUG builds. Non-error messages are logged only when LogDeviceCMDS is
        /// not false.
        /// </summary>
        [Conditional("DEBUG")]
        void PrintMessage(string message, bool isError = false) {
            if (!isError && ConditionalBehaviours.MelraVanCloud.LogDeviceCMDS == false) {
                return;
            }

            message.LogInfo();
        }

        protected string[] GetSockets() {
            // One entry per non-empty body line.
            string[] socketsAsText = m_petition.Body.Split(new char[] { Labels.LCommon.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            return socketsAsText;
        }

        protected CommandRecords GetCommandRecords() {
            // The answers are parsed from the body with the serial's current queue.
            var socketRecords = CommandRecords.FromDeviceCmdBody(m_petition.Body, CommandsToSendLocator.GetCommandsToSend(m_petition.DeviceSN));
            return socketRecords;
        }

        protected virtual string GetCommandResult(string res) {
            // - Limited to 7 significant characters.. it seems that setting error code to something like 'CBFDEXYZ' doens't work 
            // and the iClock device panics
            return res.LimitTo(7);
        }

        protected virtual string GetCommandReport(List<string> failedCommands) {
            // Every message is prefixed with a space. For example, {"a","b"} gives " a b", and an
            // empty list gives "".
            var errorMessages = failedCommands.Aggregate(string.Empty, (acc, com) => acc + " " + com);
            return errorMessages;
        }

        protected void LaunchNewOption(Enum subject, Options config) {
            // HasOptions reflects whether the parsed options are non-empty. The device IP is
            // refreshed from them before they are added to the result.
            m_petition.HasOptions = config.SafeCount() > 0;
            UpdateFromOptions(config);

            m_petitionResult?.AddOptions(subject, changingMode: false, config.SafeToArray());
        }

        void UpdateFromOptions(Options config) {
            // The IP in freshly parsed options takes priority over the cached one. Transient or
            // missing values fall back to the remote endpoint.
            IPAddress deviceIp = GetDeviceIp(config);
            UpdateDeviceIP(deviceIp);
        }

        void UpdateDeviceIP(IPAddress deviceIp) {
            // Locator and petition are kept in step, and the petition stores the address as text.
            Device.DeviceIP = deviceIp;
            m_petition.DeviceIP = Device.DeviceIP?.ToString();
        }

        void RegisterAccessDevice() {
            // A random 10-character alphanumeric code is assigned only to unregistered devices, so
            // an existing code is never replaced.
            if (!this.Device.IsRegistered) {
                this.Device.RegistryCode = Randomizer.GetRandomAlphanumeric(10);
            }
        }

        #region IDisposable support

        /// <summary>
        /// Method to dispose second pattern to Idisposable
        /// </summary>
        public override void Dispose() {
            // Drops the references held by this parser, then runs the base disposal.
            m_locator = null;
            m_petition = null;
            m_petitionResult = null;
            m_petitionLogFiles = null;
            m_exceptionProvider = null;
            m_petition = null;

            base.Dispose();
        }
        #endregion
    }
}
