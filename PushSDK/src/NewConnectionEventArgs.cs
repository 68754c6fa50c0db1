using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.PushSDK;
using Labels = CommonData.PushSDK.Labels;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace PushSDK
{
    /// <summary>
    /// EventArgs con la informacion de la solicitud HTTP recibida
    /// </summary>
    public class NewConnectionEventArgs : EventArgs, IDisposable {

        #region Fields

        /// <summary>
        /// Trailing characters removed by TrimEnd, so that each block ends with one single
        /// LineDownString.
        /// </summary>
        private static char[] LineDownArray = new char[] { Labels.LCommon.Return, Labels.LCommon.NewLine };
        private static string LineDownString = Labels.LCommon.Return.ToString() + Labels.LCommon.NewLine;
        /// <summary>
        /// Resolved once per process. Both the Logs and Petitions paths hang from this folder.
        /// </summary>
        private static string BaseDirectory = ExtensionMethods.CommonExtensions.GetAssemblyDirectory();

        /// <summary>
        /// Path usado para el peticiones de depuración, que no pueden estar asociadas a una base de datos.
        /// </summary>
        public static string PetitionsDebugPath => Path.Combine(BaseDirectory, "Petitions");

        /// <summary>
        /// Path para el guardado de las trazas para su debug
        /// </summary>
        private static string BasePath => Path.Combine(BaseDirectory, "Logs");

        private Device device = null;
        private DeviceLocator locator = null;

        #endregion Fields

        #region Constructors

        internal NewConnectionEventArgs(SoftwareType software, HTTPPetition petition, Device
            device, DeviceLocator locator, HTTPPetitionResult petitionResult) {
            Software = software;
            Petition = petition;
            this.device = device;
            // The device's own locator wins over the one passed in, which is used only when device
            // is null or has no locator.
            this.locator = device?.DeviceLocator ?? locator;
            PetitionResult = petitionResult;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Throws when the petition has no Id, instead of returning an empty Guid.
        /// </summary>
        internal Guid IdPetition => Petition.Id ?? throw new ArgumentNullException("Id");

        /// <summary>
        /// Nombre de la base de datos a utilizar para este dispositivo
        /// </summary>
        public string DatabaseName => locator?.DbName;

        /// <summary>
        /// Body recibido en la petición
        /// </summary>
        internal string RequestBody => Petition?.Body;

        /// <summary>
        /// Software que realiza la petición
        /// </summary>
        public SoftwareType Software { get; }

        /// <summary>
        /// Petición realizada
        /// </summary>
        internal HTTPPetition Petition { get; private set; }

        /// <summary>
        /// Resultado de la Petición
        /// </summary>
        internal HTTPPetitionResult PetitionResult { get; private set; }

        /// <summary>
        /// Estado del dispositivo
        /// </summary>
        public DeviceStatus Status => locator?.CurrentStatus;

        public bool HasPetition => Petition != null;

        public bool HasBody => !string.IsNullOrEmpty(RequestBody);

        public bool HasResult => PetitionResult != null;

        public bool HasOptions => HasPetition && Petition.HasOptions;

        /// <summary>
        /// Indica si se ha recibido la información del dispositivo de forma correcta
        /// </summary>
        public bool HasDevice => device != null;

        /// <summary>
        /// Indica si se ha recibido la información del localizador del dispositivo de forma correcta
        /// </summary>
        public bool HasLocator => locator != null;

        public bool HasStatus => Status != null;

        /// <summary>
        /// Indica que al Dispositivo se le pueden enviar comandos en estos momentos.
        /// </summary>
        public bool CanSendCommands => HasDevice && device.CanSendCommands;

        /// <summary>
        /// Indica si la petición es de un dispositivo aún desconocido.
        /// </summary>
        public bool MustAskForInfo => HasDevice && device.MustAskForInfo;

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Devuelve texto amigable indicando la fecha en que se realizó la petición,
        /// el body y resultado de la petición realizada.
        /// </summary>
        /// <param name="includeHeaders">Indica que se incluyan los headers en la traza</param>
        /// <param name="includeReply">Indica si se incluye el contenido devuelto</param>
        /// <param name="detailedReply">Indica si se hace un listado detallado del Body devuelto</param>
        /// <param name="includeEncoding">Indica si se incluye información de encoding</param>
        /// <returns>Texto que indica información detalla de la petición realizada</returns>
        public string GetTraceData(bool includeHeaders, bool includeReply, bool detailedReply, bool includeEncoding) {
            string textBack = GetTraceHTTPPetition(includeHeaders, includeReply, detailedReply, includeEncoding) ?? "";
            return textBack;
        }

        #endregion Public Methods

        #region Private methods to format Trace

        private string GetTraceHTTPPetition(bool includeHeaders, bool includeReply, bool detailedReply, bool includeEncoding) {
            // The trace methods dereference Petition and PetitionResult without null checks, so
            // both must be set. Calling them after Dispose fails.
            string stamp = string.Format("{0:G}", Petition.CreationDate.ToLocalTime());
            // The response block shows the response duration in its START/END markers rather than
            // the request timestamp.
            string duration = PetitionResult.ResponseTime.ToFriendlyDuration(true);

            string textBack = GetRequestTrace(stamp, includeHeaders, includeEncoding) +
                Labels.LCommon.NewLine +
                GetResponseTrace(duration, includeHeaders, includeReply, detailedReply, includeEncoding);

            return textBack;
        }

        private string GetRequestTrace(string stamp, bool includeHeaders, bool includeEncoding) {
            // Lines are added in the order listed. Helpers whose data is missing contribute an
            // empty string, so the trace only contains the sections that have data.
            string textBack = GetBeginEndLine(begin: true, stamp: stamp, isRequest: true) +
                GetRequestResponseLine(trace: true, isRequest: true) +
                GetCompanyNameLine() +
                GetHeaderLine(includeHeaders, isRequest: true) +
                GetCookieLine(includeHeaders, isRequest: true) +
                GetEncodingLine(true, includeEncoding) +
                GetSupportsLine() +
                GetCountersLine() +
                GetVersionsLine() +
                GetPetitionLine() +
                GetBodyLine(true) +
                GetBeginEndLine(false, stamp, true);

            return textBack;
        }

        private string GetResponseTrace(string stamp, bool includeHeaders, bool includeReply, bool detailedReply, bool includeEncoding) {
            string textBack = GetBeginEndLine(begin: true, stamp: stamp, isRequest: false) +
                GetRequestResponseLine(trace: true, isRequest: false) +
                GetCompanyNameLine() +
                GetHeaderLine(includeHeaders, isRequest: false) +
                GetCookieLine(includeHeaders, isRequest: false) +
                GetEncodingLine(false, includeEncoding) +
                GetSyncronizationLine() +
                GetDeviceLine() +
                GetSyncFlagLogsLine() +
                GetFillingDeviceFlagLogsLine() +
                GetSupportsLine() +
                GetCountersLine() +
                GetVersionsLine() +
                GetPetitionLine() +
                GetOptionsLine() +
                GetBioSupportsLine() +
                GetReplyLine(includeReply, detailedReply) +
                GetBeginEndLine(false, stamp, false);

            return textBack;
        }

        #endregion Private methods to format Trace

        #region Raw Data

        /// <summary>
        /// Devuelve texto con información de las petición http realizada y la información recibida
        /// </summary>
        /// <param name="includeHeaders">Usa true si quieres incluir información de los headers</param>
        /// <param name="includeReply">Usa true si además de la información de entrada quieres incluir el contenido de la resupesta en el texto</param>
        public string GetRawData(bool includeHeaders = false, bool includeReply = false) {
            string textBack = GetRawHTTPPetition(includeHeaders, includeReply);

            return textBack;
        }

        /// <summary>
        /// detailedReply is accepted but not forwarded to the raw helpers.
        /// </summary>
        private string GetRawHTTPPetition(bool includeHeaders = false, bool includeReply = false, bool detailedReply = true) {
            string textBack =
                GetRequestRaw(includeHeaders, includeReply) +
                Labels.LCommon.NewLine +
                GetResponseRaw(includeHeaders, includeReply);
            return textBack;
        }

        /// <summary>
        /// Obtiene texto con la información de la petición realizada.
        /// </summary>
        /// <param name="includeHeaders">Se incluyen las cabeceras HTTP en el resultado.</param>
        /// <param name="includeBody">Se incluye el body en el resultado.</param>
        /// <returns>Texto con la información de la petición realizada.</returns>
        public string GetRequestRaw(bool includeHeaders = false, bool includeBody = false) {

            // The raw output is stamped with the current local time, not with the petition
            // creation date.
            string stamp = $"{DateTime.Now:G}";
            string textBack =
                GetBeginEndLine(begin: true, stamp: stamp, isRequest: true) +
                LineDownString +
                GetRequestResponseLine(trace: false, isRequest: true) +
                LineDownString +
                (includeBody ? RequestBody : null).IfNullAndQuoted(null, LineDownString, null, false) +
                GetBeginEndLine(false, stamp, true);
            return textBack;
        }

        /// <summary>
        /// Obtiene texto con la información de la respuesta enviada al dispositivo
        /// </summary>
        /// <param name="includeHeaders">Se incluyen las cabeceras HTTP en el resultado.</param>
        /// <param name="includeReply">Se incluye el body en el resultado.</param>
        public string GetResponseRaw(bool includeHeaders = false, bool includeReply = false) {

            string stamp = $"{DateTime.Now:G}";
            string textBack =
                GetBeginEndLine(begin: true, stamp: stamp, isRequest: false) +
                LineDownString +
                $"{GetRequestResponseLine(trace: false, isRequest: false)} HTTP/{Petition.HTTPProtocolVersion}" +
                LineDownString +
                (includeReply ? GetBodyLine(false) : null) +
                GetBeginEndLine(false, stamp, false);
            return textBack;
        }

        #endregion Raw Data

        #region Common methods to get files paths

        /// <summary>
        /// Obtiene el path del directorio base donde guardar los archivos de debug
        /// </summary>
        /// <returns>Nombre del path donde guardar los archivos de debug</returns>
        public string GetBaseFolderPath() {
            // Without a locator, or with a null DatabaseName, this gives Logs itself. Otherwise it
            // gives Logs\DatabaseName.
            return !HasLocator ? BasePath : ToStringExtensions.IfNullAndQuoted(DatabaseName == null, BasePath, BasePath + "\\" + DatabaseName, null, null, null, false) ?? "";
        }

        /// <summary>
        /// Obtiene el path de la compañía a la que apunta el dispositivo (DbName)
        /// </summary>
        /// <param name="usePlatformModelFolder">Indicar si la carpeta destino incluirá plataforma y modelo o no</param>
        /// <returns>Path de la compañía si tenemos el locator para saber cuál es, sino null</returns>
        public string GetCompanyFolderPath(bool usePlatformModelFolder) {
            // Stays null when there is no locator. GetCompanyFilePath and GetFullFilePath use that
            // null to fall back to the base path.
            string result = null;
            if (HasLocator) {
                result = ToStringExtensions.IfNullAndQuoted(DatabaseName == null, BasePath, BasePath + "\\" + DatabaseName, null, null, null, false) ?? "";
                // The cast throws InvalidCastException if the locator is not an SDKDiscoverable.
                if (usePlatformModelFolder && ((Homologation.SDKDiscoverable)locator).CanSendCommands) {
                    // For example, March 2024 yields a folder such as "2024-03-Mar". The month
                    // name depends on the current culture.
                    string datePart = GetFormattedDate("yyyy-MM-MMM");
                    result += $"\\{((Homologation.SDKDiscoverable)locator).Family}\\{((Homologation.SDKDiscoverable)locator).Model}\\{locator.DeviceSN}\\{datePart}";
                }
            }
            return result;
        }

        private string GetFormattedDate(string format) {
            string datePart = string.Empty;
            // An empty or null format gives an empty date part, so no suffix is added to the name.
            if (!string.IsNullOrEmpty(format)) {
                datePart = DateTime.Now.ToString(format);
            }
            return datePart;
        }

        /// <summary>
        /// Obtiene el path y nombre del archivo base del archivo de traza.
        /// </summary>
        /// <param name="format">Formato de string en formato DateTime para añadirlo al nombre del archivo</param>
        public string GetBaseFileName(string format = null) {
            string fileName;
            if (HasPetition) {
                fileName = Petition.DeviceSN;
            } else {
                // With no petition, the "name" is the full Petitions path. Path.Combine then
                // returns it unchanged, because a rooted second argument replaces the first.
                fileName = PetitionsDebugPath;
            }
            string datePart = GetFormattedDate(format);
            // Serial "ABC" with format "yyyyMMdd" gives "ABC_20240315". Adding ".log" gives
            // "ABC_20240315.log".
            fileName = string.IsNullOrEmpty(datePart) ? fileName : fileName + "_" + datePart;
            return fileName;
        }

        /// <summary>
        /// Obtiene el nombre del archivo con extension log, es decir la base más la extensión
        /// </summary>
        /// <returns>Archivo base con extensión</returns>
        public string GetBaseFileNameWithExtension(string format = null) {
            string textBack = GetBaseFileName(format) + ".log";
            return textBack;
        }

        /// <summary>
        /// Obtiene el path de la compañía a la que apunta el dispositivo (DbName)
        /// </summary>
        public string GetCompanyFilePath(bool usePlatformModelFolder = false, string format = null) {
            string path = GetCompanyFolderPath(usePlatformModelFolder);
            var filename = GetBaseFileNameWithExtension(format);
            return string.IsNullOrEmpty(path) ? null : Path.Combine(path, filename);
        }
        /// <summary>
        /// Obtiene el path del directorio base donde guardar los archivos de debug
        /// </summary>
        public string GetFullBaseFilePath(string format = null) {
            return Path.Combine(GetBaseFolderPath(), GetBaseFileNameWithExtension(format));
        }

        /// <summary>
        /// Obtiene el path del directorio base donde guardar los archivos de debug
        /// </summary>
        public string GetFullFilePath(bool usePlatformModelFolder = false, string format = null) {
            string pathBase = GetFullBaseFilePath(format);
            string pathCompany = GetCompanyFilePath(usePlatformModelFolder, format);
            bool useCompanyPath = pathCompany != null;
            // The company path is preferred. The base path is used only when the company path is
            // null.
            return pathCompany ?? pathBase;
        }

        #endregion Common methods to Get File paths

        #region Private methods used to get lines in request/response

        private string GetBeginEndLine(bool begin, string stamp, bool isRequest) {
            string first = begin ? "START" : "END";
            string second = isRequest ? "REQUEST" : "RESPONSE";
            string dots = begin ? "]:" + LineDownString : "]";
            // Petition.Id is printed in "N" format, meaning 32 hex digits without hyphens. Only
            // START lines end with a line break.
            string textBack = $"[***{first} {second} {Petition.Id:N} {stamp}***{dots}";
            return textBack;
        }

        private string GetRequestResponseLine(bool trace, bool isRequest) {
            string textBack = isRequest ?
                $"{(trace ? "REQ URL   : " : string.Empty)}{Petition.Method} {Petition.RawUrl}{LineDownString}" :
                $"{(trace ? "RESP CODE : " : string.Empty)} {PetitionResult.StatusCode} {PetitionResult.StatusDescription}{LineDownString}";

            return textBack;
        }

        private string GetHeaderLine(bool includeHeaders, bool isRequest) {
            string textBack =
                      includeHeaders ? (GetHeadersHTTP(isRequest)?.TrimEnd(LineDownArray)).IfNullAndQuoted("HEADERS   :" + LineDownString, LineDownString, string.Empty, false)
                      : string.Empty;

            return textBack;
        }

        private string GetCookieLine(bool includeHeaders, bool isRequest) {
            string textBack =
                      includeHeaders ? (GetCookiesHTTP(isRequest)?.TrimEnd(LineDownArray)).IfNullAndQuoted("COOKIES   :" + LineDownString, LineDownString, string.Empty, false)
                      : string.Empty;

            return textBack;
        }

        private string GetEncodingLine(bool isRequest, bool includeEncoding) {
            string textBack = includeEncoding == false ? string.Empty :
                (!isRequest ?
                $"{PetitionResult.ResponseEncoding.CodePage}-{PetitionResult.ResponseEncoding.EncodingName}".IfNullAndQuoted("ENCODING  : ", LineDownString, string.Empty, false) :
                $"{Petition.PetitionEncoding.CodePage}-{Petition.PetitionEncoding.EncodingName}".IfNullAndQuoted("ENCODING  : ", LineDownString, string.Empty, false));

            return textBack;
        }

        private string GetCompanyNameLine() {
            string companyLine = DatabaseName.IfNullAndQuoted(null, null, null, true);
            // The company line appears only when a device is present, even though the name comes
            // from the locator.
            string textBack = ToStringExtensions.IfNullAndQuoted(HasDevice, companyLine, "", "COMPANY   : ", LineDownString, string.Empty, false);

            return textBack;
        }

        private string GetPetitionLine() {
            string textBack = "PETITION  : " + Petition.ToString(false, false).TrimEnd(LineDownArray) + LineDownString;

            return textBack;
        }

        private string GetSyncronizationLine() {
            string textBack = (locator?.Synchronize.ToString()).IfNullAndQuoted("SYNCSTATUS: ", LineDownString, string.Empty, false);

            return textBack;
        }

        private string GetDeviceLine() {
            string textBack = ToStringExtensions.IfNullAndQuoted(CanSendCommands,
                (device?.ToString(false, false, false)).IfNullAndQuoted(null, null, string.Empty, false),
                ToStringExtensions.IfNullAndQuoted(MustAskForInfo, "Service can´t send commands to unknown devices", "The terminal is not approved to operate on the system" + GetRejectReason() + (device?.ToString(false, false, false)).IfNullAndQuoted(LineDownString, null, string.Empty, false), null, null, null, true),
                "DEVICE    : ", LineDownString, string.Empty, false);

            return textBack;
        }

        private string GetRejectReason() {
            string textBack = string.Empty;
            // The mode is read from the event's locator: the device's own, or the one passed in
            // when the device has none.
            if (HasDevice && locator?.DeviceMode == DeviceType.AccessOnly) {
                textBack = ": Device is configured in access mode";
            }
            return textBack;
        }

        private string GetSyncFlagLogsLine() {
            // Sync logs are shown only while the device is unsynchronized or a synchronization is
            // in progress.
            bool showSyncLogs = locator?.IsSynchronized == false || locator?.Synchronize.Synchronizing == true;
            bool hasSyncLogs = locator?.IsSynchronizedLog?.Count > 0;
            string syncLogs = string.Join(LineDownString, (locator?.IsSynchronizedLog ?? new List<string>()).Select(h => h.IfNullAndQuoted(null, null, null, true)));
            string textBack = ToStringExtensions.IfNullAndQuoted(hasSyncLogs, syncLogs, "", LineDownString, null, string.Empty, false);
            return ToStringExtensions.IfNullAndQuoted(showSyncLogs, textBack, "", "SYNC LOG  : ", LineDownString, string.Empty, false);
        }
        private string GetFillingDeviceFlagLogsLine() {
            bool showFillLogs = locator?.IsFillingDevice == true || locator?.IsFillingDevice == true;
            bool hasFillLogs = locator?.IsFillingDeviceLog?.Count > 0;
            string fillLogs = string.Join(LineDownString, (locator?.IsFillingDeviceLog ?? new List<string>()).Select(h => h.IfNullAndQuoted(null, null, null, true)));
            string textBack = ToStringExtensions.IfNullAndQuoted(hasFillLogs, fillLogs, "", LineDownString, null, string.Empty, false);
            return ToStringExtensions.IfNullAndQuoted(showFillLogs, textBack, "", "FILL LOG  : ", LineDownString, string.Empty, false);
        }

        private string GetSupportsLine() {
            // Without a status both parts are skipped, and the line is left out below.
            string textBack = ToStringExtensions.IfNullAndQuoted(HasStatus && !Status.IsTransient(true, false), Status?.GetSupports().ToString(), "", null, null, string.Empty, false);

            return ToStringExtensions.IfNullAndQuoted(HasStatus, textBack, "", "SUPPORTS  : ", LineDownString, string.Empty, false);
        }

        private string GetCountersLine() {
            string textBack = ToStringExtensions.IfNullAndQuoted(HasStatus && !Status.IsTransient(false, true), Status?.GetCounters().ToString(Status.GetSupports()), "", null, null, string.Empty, false);

            return ToStringExtensions.IfNullAndQuoted(HasStatus, textBack, "", "COUNTERS  : ", LineDownString, string.Empty, false);
        }

        private string GetVersionsLine() {
            // Versions are looked up by serial number in a shared locator, not taken from this
            // petition.
            string textBack = (DeviceVersionLocator.GetDeviceVersions(Petition.DeviceSN)?.ToString()).IfNullAndQuoted("VERSIONS  : ", LineDownString, string.Empty, false) ?? "";

            return textBack;
        }

        private string GetBodyLine(bool isRequest) {
            string textBack = (isRequest ?
           Petition?.GetBody()?.TrimEnd(LineDownArray) :
           PetitionResult?.Reply?.TrimEnd(LineDownArray)).IfNullAndQuoted("BODY     :" + LineDownString, LineDownString, string.Empty, false);

            return textBack;
        }

        private string GetOptionsLine() {
            string textBack = ToStringExtensions.IfNullAndQuoted(HasOptions,
                OptionsLocator.GetOptions(Petition.DeviceSN)?.ToString(), "", "OPTIONS  :" + LineDownString, LineDownString, string.Empty, false);

            return textBack;
        }

        private string GetBioSupportsLine() {
            string textBack = null;
            if (HasOptions) {
                // The hybrid identification object is disposed once it has been turned into text.
                using (var hyb = OptionsLocator.GetOptions(Petition.DeviceSN)?
                    .GetHybridIdentification()) {
                    textBack = !HasOptions ? string.Empty : (hyb?.ToString()).IfNullAndQuoted("HYBRID    : " + LineDownString, LineDownString, string.Empty, false);
                }
            }
            return textBack;
        }

        private string GetReplyLine(bool includeReply, bool detailed) {
            string textBack = string.Empty;
            if (includeReply) {
                textBack =
                    (DeviceLog.UseShortResponseLog ? (string)PetitionResult : PetitionResult?.Reply?.TrimEnd(LineDownArray))
                    .IfNullAndQuoted("REPLY     : " + LineDownString, LineDownString, string.Empty, false);
                if (detailed) {
                    // Entities come from the explicit conversion to a list. When that gives null,
                    // the trimmed reply is used as the only entry.
                    IEnumerable<string> entities = ((List<IDeviceShippable>)PetitionResult)?.Select(op => op.ToString()) ??
                        new List<string> { PetitionResult?.Reply?.TrimEnd(LineDownArray) };
                    textBack += string.Join(LineDownString, entities).IfNullAndQuoted("ENTITIES  : " + LineDownString, LineDownString, string.Empty, false);
                }
            }

            return textBack;
        }

        private string GetHeadersHTTP(bool isRequest) {
            string headersText = !isRequest ? string.Join(Environment.NewLine,
                  PetitionResult.ResponseHeaders.AllKeys.Select(k => k + '=' + PetitionResult.ResponseHeaders[k])) ?? "" :
                  string.Join(Environment.NewLine,
                      Petition.RequestHeaders.AllKeys.Select(k => k + '=' + Petition.RequestHeaders[k])) ?? "";
            return headersText;
        }

        private string GetCookiesHTTP(bool isRequest) {
            CookieCollection cookies = isRequest ? Petition.RequestCookies : PetitionResult.ResponseCookies;
            string cookiesText = GetCookiesString(cookies);
            return cookiesText;
        }

        private string GetCookiesString(CookieCollection cookies) {
            // Each cookie is written as its ToString form, one per line. An empty collection gives
            // an empty string.
            string textBack = string.Join(Environment.NewLine, cookies.Cast<Cookie>());
            return textBack;
        }

        #endregion Private methods used to get lines in request/response

        #region Métodos paar utilizar en pruebas

        /// <summary>
        /// Obtiene los Payloads de la petición
        /// </summary>
        public List<IDeviceShippable> GetPayloads() {
            // Payloads are added in a fixed order: photo, biometries, employee photos, employees,
            // operations, punches. The list is empty when there is no result.
            var payloads = new List<IDeviceShippable>();
            if (HasResult) {
                if (PetitionResult.ContainsAttendancePhoto) {
                    payloads.Add(PetitionResult.Photo);
                }
                if (PetitionResult.ContainsBiometries) {
                    payloads.AddRange(PetitionResult.EmployeeBiometries);
                }
                if (PetitionResult.ContainsEmployeePhotos) {
                    payloads.AddRange(PetitionResult.EmployeePhotos);
                }
                if (PetitionResult.ContainsEmployees) {
                    payloads.AddRange(PetitionResult.Employees);
                }
                if (PetitionResult.ContainsOperations) {
                    payloads.AddRange(PetitionResult.Operations);
                }
                if (PetitionResult.ContainsPunches) {
                    payloads.AddRange(PetitionResult.Punches);
                }
            }
            return payloads;
        }

        #endregion

        /// <summary>
        /// Dispose objects
        /// </summary>
        public void Dispose() {
            // Only the references are cleared and nothing is released. Later calls to the trace or
            // path methods that use Petition will fail.
            this.device = null;
            this.locator = null;
            this.PetitionResult = null;
            this.Petition = null;
        }
    }
}
