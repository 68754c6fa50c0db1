using CommonData;
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.PushSDK;
using Labels = CommonData.PushSDK.Labels;
using ExtensionMethods;
using ExtensionMethods.Clases;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Exceptions;
using Shared.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace PushSDK
{
    /// <summary>
    /// Contiene los datos provenientes del Push SDK
    /// </summary>
    public class PushSDKArgs<SpecificData>
    {
        /// <summary>
        /// Obtiene o establece la IP del dispositivo que lo envía.
        /// </summary>
        public string DeviceIP { get; set; }

        /// <summary>
        /// Obtiene o establece el número de serie del dispositivo que lo envía.
        /// </summary>
        public string DeviceSN { get; set; }

        /// <summary>
        /// Datos de tipo eventos
        /// </summary>
        public IEnumerable<SpecificData> Data { get; set; }

        /// <summary>
        /// Crear el objeto con los datos de una petición HTTP.
        /// </summary>
        public static PushSDKArgs<SpecificData> CreateArgs(HTTPPetitionResult petitionResult, Func<HTTPPetitionResult, IEnumerable<SpecificData>> dataSelector)
        {
            return CreateArgs(petitionResult.DeviceSN, petitionResult.DeviceIP, dataSelector(petitionResult));
        }

        internal static PushSDKArgs<SpecificData> CreateArgs(HTTPPetition petition, Func<HTTPPetition, SpecificData> dataSelector)
        {
            // A single selected item is wrapped in a one-element list.
            return CreateArgs(petition.DeviceSN, petition.DeviceIP, new List<SpecificData> { dataSelector(petition) });
        }

        internal static PushSDKArgs<SpecificData> CreateArgs(HTTPPetition petition, Func<HTTPPetition, IEnumerable<SpecificData>> dataSelector)
        {
            return CreateArgs(petition.DeviceSN, petition.DeviceIP, dataSelector(petition));
        }

        /// <summary>
        /// Crear el objeto con una colección ya existente. Los elementos de la colección se copian a una nueva lista
        /// manejada por el objeto argumento.
        /// </summary>
        public static PushSDKArgs<SpecificData> CreateArgs(string deviceSN, string deviceIP, IEnumerable<SpecificData> collection)
        {
            // The collection is copied into a new list, so later changes to the caller's
            // collection do not affect Data. A null collection throws.
            return new PushSDKArgs<SpecificData>
            {
                DeviceSN = deviceSN,
                DeviceIP = deviceIP,
                Data = new List<SpecificData>(collection)
            };
        }
    }

    /// <summary>
    /// Representación inmutable de una petición realizada por el protocolo HTTP con información del dispositivo.
    /// </summary>
    public sealed class HTTPPetition : IDeviceIdentity<string, string, string>, ICompanyDataJoiner, IDeviceDataJoiner
    {
        private Lazy<string> m_sessionID;

        /// <summary>
        /// Crear un objeto con la fecha de creación deseada
        /// </summary>
        /// <param name="creationDate"></param>
        public HTTPPetition(DateTime creationDate)
        {
            CreationDate = creationDate;
            // The session ID is generated lazily on first read and then stays fixed for this
            // petition.
            m_sessionID = new Lazy<string>(GetSessionID);
        }

        /// <summary>
        /// Sets the identity parts that are given; a null one is left as it is.
        /// </summary>
        public void ConferIdentity(string deviceSN, string deviceID = null, string deviceIP = null)
            => this.ConferIdentity<HTTPPetition, string, string, string>(deviceSN, deviceID, deviceIP);

        private string GetSessionID()
        {
            // Ten random alphanumeric characters.
            string sessionID = Randomizer.GetRandomAlphanumeric(10);
            return sessionID;
        }

        /// <summary>
        /// Identificador para unicamente identificar la petición.
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Obtiene la fecha de creación del objeto.
        /// </summary>
        public DateTime CreationDate { get; }

        /// <summary>
        /// Obtiene la ruta completa (con protocolo, dominio y opciones (QueryString) completos) de la petición HTTP
        /// recibida.
        /// </summary>
        public string RawUrl { get; set; }

        /// <summary>
        /// Obtiene o establece los headers HTTP de la petición recibida.
        /// </summary>
        public NameValueCollection RequestHeaders { get; set; }

        /// <summary>
        /// Obtiene o establece las cookies de la petición HTTP recibida.
        /// </summary>
        public CookieCollection RequestCookies { get; set; }

        /// <summary>
        /// Protocolo HTTP utilizado. Suele ser 1.1
        /// </summary>
        public System.Version HTTPProtocolVersion { get; set; }

        /// <summary>
        /// IP del dispositivo que realizo la petición
        /// </summary>
        public string DeviceIP { get; set; }

        /// <summary>
        /// Número de serie del dispositivo que realizo la petición
        /// </summary>
        public string DeviceSN { get; set; }

        /// <summary>
        /// ID del dispositivo que realizó la petición
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// ID del protocolo PUSH del Controlador.
        /// </summary>
        public int PushProtocolVersion { get; set; }

        /// <summary>
        /// Informa si tiene las opciones.
        /// </summary>
        public bool HasOptions { get; set; }

        /// <summary>
        /// Informa si la petición lleva información relevante.
        /// </summary>
        public bool HasInfo { get; set; }

        /// <summary>
        /// Identificador único de la petición en el protocolo PUSH
        /// </summary>
        public long Stamp { get; set; }

        /// <summary>
        /// Encoding utilizado para la codificación de la información de la petición.
        /// </summary>
        public Encoding PetitionEncoding { get; set; }

        /// <summary>
        /// Obtiene o establece el cuerpo de la petición.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Informa si la petición posee cuerpo de petición.
        /// </summary>
        public bool HasBody => !String.IsNullOrEmpty(Body);

        /// <summary>
        /// The path in wich the petition was requested
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// The Path in wich the petition was requested
        /// </summary>
        public LocalPath Path { get; set; }

        /// <summary>
        /// Obtiene o establece la ruta simple del al que se accedió.
        /// </summary>
        public string SourceTable { get; set; }

        /// <summary>
        /// Obtiene o establece la tabla de la petición.
        /// </summary>
        public PetitionTable Table { get; set; }

        /// <summary>
        /// Obtiene o establece una descripción de la petición recibida más agradable que el RawUrl. Utiliza el separador '?'
        /// por cada item de la colección QueryString
        /// </summary>
        public string SourceRequest { get; set; }

        /// <summary>
        /// Obtiene o establece el metodo HTTP de la petición.
        /// </summary>
        public HttpMethod Method { get; set; }

        /// <summary>
        /// Informa si la petición puede procesarse, es decir, si su ruta no está entre las ignoradas.
        /// </summary>
        public bool CanProcess => !HttpProtocolConstants.PathsToIgnore.Contains(this.Path);

        /// <summary>
        /// Obtiene o establece si se debe escribir al log de depuración la información de la petición
        /// </summary>
        public bool MustLog { get; set; }

        /// <summary>
        /// Obtiene o establece la base de datos del dispositivo que generó la petición.
        /// </summary>
        public string DbId { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre de la empresa a la que pertenece el dispositivo.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Obtiene o establece el tipo de dispositivo que generó esta petición.
        /// </summary>
        public DeviceType DeviceMode { get; set; }

        /// <summary>
        /// Identificador que depende de la petición a la que se envíe la respuesta
        /// </summary>
        public string SessionID => m_sessionID.Value;

        /// <summary>
        /// Obtiene la representación del cuerpo (Body) de la petición como texto. Intenta eliminar el '\0' que acompaña a todas las peticiones.
        /// </summary>
        internal string GetBody()
        {
            // Returns null, not "", when there is no body, so callers can tell an absent body from
            // an empty one.
            if (!HasBody)
            {
                return null;
            }

            // Everything from the first null character on is dropped. If there is none, the whole
            // body is kept.
            int terminatorIndex = Body.IndexOf(Labels.LCommon.Null);
            string rawBody = terminatorIndex < 0 ? Body : Body.LimitTo(terminatorIndex);
            return rawBody.IfNullAndQuoted() ?? "";
        }

        internal string ToString(bool includeBody, bool includeStatus)
        {
            string deviceMode = (DeviceMode.ToDescription().ToUpperInvariant()).IfNullAndQuoted(includeKeyword: true) ?? "";
            string method = Method.ToString().IfNullAndQuoted(includeKeyword: true) ?? "";
            string protocolVersion = PushProtocolVersion.IfNullAndQuoted(null, "push ver.", true) ?? "";
            // When Path is 0 its value and the raw SourcePath are shown together, so unrecognised
            // routes can still be told apart in the trace.
            string path = this.Path == 0 ? (Path + " " + SourcePath).IfNullAndQuoted(includeKeyword: true) : this.Path.ToString().IfNullAndQuoted(includeKeyword: true) ?? "";
            string addresses = DeviceIP.IfNullAndQuoted(includeKeyword: true) + DeviceSN.IfNullAndQuoted(includeKeyword: true);
            // Device status is looked up only as the value shown when includeStatus is true.
            string status = includeStatus.IfNullAndQuoted(DeviceStatusLocator.GetDeviceStatus(DeviceSN).ToString(false, false) ?? "", "", includeKeyword: true);

            // Stamp is treated as DateTime ticks. Zero means no date, so the date part is left out
            // of the text.
            DateTime? date = this.Stamp != 0L ? (DateTime?)new DateTime(this.Stamp) : null;
            string sql = Table.IfNullAndQuoted(includeKeyword: true) + date.IfNullAndQuoted("dd/MM/yyyy HH:mm:ss", includeKeyword: true);
            string body = GetBody().IfNullAndQuoted() ?? "";
            string info = deviceMode + " " + method + " " + protocolVersion + " " + path + " " + addresses + status + " " + sql + (includeBody ? Environment.NewLine + body : string.Empty);
            return info;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            string str = ToString(true, true);
            return str;
        }

        public string GetCompanyInfo()
        {
            return String.Join(Labels.LCommon.TwoDots.ToString(), DbId, CompanyName);
        }

        public string GetDeviceInfo()
        {
            return String.Join(Labels.LCommon.TwoDots.ToString(), DeviceSN, DeviceID, DeviceIP);
        }
    }

    /// <summary>
    /// Pairs a new device connection with its base log file name, captured when the object is
    /// constructed.
    /// </summary>
    public class DeviceLogFile : IEquatable<DeviceLogFile>
    {
        public const string PetitionsDebugFolder = @".\";
        public const string PetitionsDebugFileName = @"Petitions";

        public static string PetitionsDebugPath => PetitionsDebugFolder + PetitionsDebugFileName + ".log";

        NewConnectionEventArgs m_newConnection;
        string m_fileName;

        internal DeviceLogFile(NewConnectionEventArgs newConnection)
        {
            m_newConnection = newConnection;
            // The file name is read once here, so FileName stays valid after ClearConnection sets
            // the connection to null.
            m_fileName = m_newConnection.GetBaseFileName();
        }

        public NewConnectionEventArgs NewConnection => m_newConnection;
        public string FileName => m_fileName;

        public void ClearConnection()
        {
            m_newConnection.Dispose();
            m_newConnection = null;
        }

        #region Equatable

        /// <summary>
        /// Two log files are equal when their file names match, whichever connection they hold.
        /// </summary>
        public bool Equals(DeviceLogFile other)
        {
            if (other == null)
            {
                return false;
            }

            return this.FileName == other.FileName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DeviceLogFile)obj);
        }

        public override int GetHashCode()
        {
            return this.FileName.GetHashCode();
        }
        #endregion
    }

    public class DevicesLogFiles : ThreadSafeDictionary<String, DeviceLogFile>
    {
        private TaskScheduler m_scheduler;
        public DevicesLogFiles()
        {
            m_scheduler = TaskSchedulers.GetScheduler<DevicesLogFiles>();
        }

        public void LogNewConnection(NewConnectionEventArgs newConnection)
        {
            var logFile = new DeviceLogFile(newConnection);

            // The key comes from SafeSequenceKey, which is the connection's base file name. A
            // second connection with the same file name replaces the earlier entry.
            string key = null;
            this.SafeGetKey(ref key, logFile);
            this.SafeAddOrUpdate(key, logFile);

            // Without a scheduler the file is written synchronously inside the dictionary's safe
            // action. With one, the asynchronous version is used.
            if (m_scheduler == null)
            {
                this.SafeApplyAction(logFile, SaveFile);
            }
            else
            {
                this.SafeApplyAction(logFile, async (file) =>
                {
                    await SaveFileTask(logFile);
                });
            }
        }

        /// <summary>
        /// Entries are keyed by base file name, which matches DeviceLogFile equality and hashing by
        /// FileName.
        /// </summary>
        protected override void SafeSequenceKey(ref String key, DeviceLogFile value)
        {
            key = value.NewConnection.GetBaseFileName();
        }

        private void SaveFile(DeviceLogFile logFile)
        {
            string message = null;
            // Connections without an identified device go to the shared Petitions.log in the
            // working folder, and only when there is raw data.
            if (!logFile.NewConnection.HasDevice)
            {
                message = logFile.NewConnection.GetRawData(DeviceLog.MustIncludeHeaders, DeviceLog.MustIncludeReply) ?? "";
                if (!String.IsNullOrEmpty(message))
                {
                    using (StreamWriter sw = System.IO.File.AppendText(DeviceLogFile.PetitionsDebugPath))
                    {
                        sw.WriteLine(Environment.NewLine + message);
                    }
                }
            }
            else
            {
                // message stays null when there is no petition, which skips all file work. An
                // empty trace becomes "" and still writes an empty line.
                message = logFile.NewConnection.HasPetition ? logFile.NewConnection.GetTraceData(DeviceLog.MustIncludeHeaders, DeviceLog.MustIncludeReply, DeviceLog.MustIncludeDetailedReply, DeviceLog.MustIncludeEncoding) ?? "" : null;
                if (message != null)
                {
                    // A null company folder falls back to the base folder. The directory must
                    // exist before the move or append below, or those calls throw.
                    string folderPath = logFile.NewConnection.GetCompanyFolderPath(UsePlatformModelFolder(logFile)) ?? logFile.NewConnection.GetBaseFolderPath();
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    var baseFilePath = logFile.NewConnection.GetFullBaseFilePath("yyyyMMdd");
                    var actualFilePath = logFile.NewConnection.GetFullFilePath(UsePlatformModelFolder(logFile), "yyyyMMdd");
                    string baseFileToDelete = null;
                    // When the company or platform folder layout gives a different path than the
                    // base one, today's base file is moved into the actual location so a day's
                    // trace stays in a single file.
                    if (baseFilePath != actualFilePath)
                    {
                        if (File.Exists(baseFilePath))
                        {
                            // Both files exist, so the base contents are put in front of the new
                            // message and the base file is deleted once the append succeeds. The
                            // combined text is then appended to the actual file, keeping older
                            // entries ahead of newer ones.
                            if (File.Exists(actualFilePath))
                            {
                                message = File.ReadAllText(baseFilePath) + message;
                                baseFileToDelete = baseFilePath;
                            }
                            else
                            {
                                // Only the base file exists, so it is renamed to the actual path
                                // and the append below continues it.
                                File.Move(baseFilePath, actualFilePath);
                            }
                        }
                    }

                    // el archivo puede seguir abierto; si falla se esperan 100 ms y se reintenta (hasta 2 intentos)

                    bool success = false;
                    int maxRetry = 0;
                    // The loop allows at most two attempts: maxRetry starts at 0, each failure
                    // adds one, and the inclusive 0..1 range stops the loop once it reaches 2. If
                    // both attempts fail the message is dropped without an exception, and the
                    // connection is still cleared below.
                    while (!success && maxRetry.IsBetween(0, 1, true, true))
                    {
                        try
                        {
                            // FileShare.Read lets readers open the log while it is being appended,
                            // but any other writer makes this open fail and fall into the retry.
                            using (var fs = File.Open(actualFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                            using (StreamWriter sw = new StreamWriter(fs))
                            {
                                sw.WriteLine(message);
                                success = true;
                            }
                        }
                        catch (Exception)
                        {
                            success = false;
                            maxRetry++;
                            // Blocking wait of 100 ms before the next attempt, so the writer that
                            // still holds the file has time to release it. This runs on the
                            // caller's thread when no scheduler exists.
                            Task.Delay(100).Wait();
                        }
                    }

                    if (success && baseFileToDelete != null)
                    {
                        File.Delete(baseFileToDelete);
                    }
                }
            }

            // Logged only when responses are being debugged and requests are not. message can be
            // null here when the connection had no petition.
            if (!MelraVanCloud.DebugRequests && MelraVanCloud.DebugResponses)
            {
                LogExtensions.LogInfo(message.HighlightedFull());
            }

            // The connection is disposed after writing, so the DeviceLogFile no longer holds its
            // data. Any later access to NewConnection returns null.
            logFile.ClearConnection();
        }

        private async Task SaveFileTask(DeviceLogFile logFile)
        {
            // The whole write runs as a task from Task.Factory.StartNew and is awaited by the
            // action queued in LogNewConnection.
            await Task.Factory.StartNew(
            () =>
                {
                    string message = null;
                    if (!logFile.NewConnection.HasDevice)
                    {
                        message = logFile.NewConnection.GetRawData(DeviceLog.MustIncludeHeaders, DeviceLog.MustIncludeReply) ?? "";
                        if (!String.IsNullOrEmpty(message))
                        {
                            using (StreamWriter sw = System.IO.File.AppendText(DeviceLogFile.PetitionsDebugPath))
                            {
                                sw.WriteLine(Environment.NewLine + message);
                            }
                        }
                    }
                    else
                    {
                        message = logFile.NewConnection.HasPetition ? logFile.NewConnection.GetTraceData(DeviceLog.MustIncludeHeaders, DeviceLog.MustIncludeReply, DeviceLog.MustIncludeDetailedReply, DeviceLog.MustIncludeEncoding) ?? "" : null;
                        if (message != null)
                        {
                            string folderPath = logFile.NewConnection.GetCompanyFolderPath(UsePlatformModelFolder(logFile)) ?? logFile.NewConnection.GetBaseFolderPath();
                            if (!Directory.Exists(folderPath))
                            {
                                Directory.CreateDirectory(folderPath);
                            }

                            var baseFilePath = logFile.NewConnection.GetFullBaseFilePath("yyyyMMdd");
                            var actualFilePath = logFile.NewConnection.GetFullFilePath(UsePlatformModelFolder(logFile), "yyyyMMdd");
                            string baseFileToDelete = null;
                            if (baseFilePath != actualFilePath)
                            {
                                if (File.Exists(baseFilePath))
                                {
                                    if (File.Exists(actualFilePath))
                                    {
                                        message = File.ReadAllText(baseFilePath) + message;
                                        baseFileToDelete = baseFilePath;
                                    }
                                    else
                                    {
                                        File.Move(baseFilePath, actualFilePath);
                                    }
                                }
                            }

                            // Unlike SaveFile, this path appends without retrying, so a file still
                            // held open by another writer makes the task fail with that exception.
                            using (StreamWriter sw = System.IO.File.AppendText(actualFilePath))
                            {
                                sw.WriteLine(message);
                            }

                            if (baseFileToDelete != null)
                            {
                                File.Delete(baseFileToDelete);
                            }
                        }
                    }

                    // Here the only condition is DebugResponses, so this path also logs when
                    // requests are being debugged.
                    if (MelraVanCloud.DebugResponses)
                    {
                        LogExtensions.LogInfo(message.HighlightedFull());
                    }

                    logFile.ClearConnection();
                });
        }

        private bool UsePlatformModelFolder(DeviceLogFile logFile)
        {
            return DeviceLog.MustUsePlatformModelFolder;
        }
    }

    public struct LogData
    {
        /// <summary>
        /// hh is the 12-hour clock with no AM/PM marker, so 13:05 and 01:05 format the same way.
        /// </summary>
        public const string LogDateFormat = "yyyy/MM/dd hh:mm:ss";

        public string Date { get; set; }

        public string DeviceIP { get; set; }

        public string DeviceSN { get; set; }

        public string DeviceID { get; set; }

        public string Exception { get; set; }

        public string Message { get; set; }

        public string StackTrace { get; set; }

        public string Petition { get; set; }

        public string CommandReport { get; set; }

        public ImportanceLevel ImportanceLevel { get; set; }

        public LogData(string date, string ip, string serial, string deviceId, string exception,
            string message, string stacktrace, string petition, string commandReport, ImportanceLevel importanceLevel)
        {
            Date = date;
            Exception = exception;
            DeviceIP = ip;
            DeviceSN = serial;
            DeviceID = deviceId;
            Message = message;
            Petition = petition;
            StackTrace = stacktrace;
            CommandReport = commandReport;
            ImportanceLevel = importanceLevel;
        }

        /// <summary>
        /// Callers that give no importance level get Severe.
        /// </summary>
        public LogData(string date, string ip, string serial, string deviceId, string exception,
            string message, string stacktrace, string petition, string commandReport) : this(date,
            ip, serial, deviceId, exception, message, stacktrace, petition, commandReport, ImportanceLevel.Severe)
        {
        }

        public WatchdogException GetWatchdogException(Type sender)
        {
            // Without a serial number, dbId stays empty. With one whose locator is not found, dbId
            // becomes null.
            string dbId = string.Empty;
            if (!string.IsNullOrEmpty(this.DeviceSN))
            {
                dbId = DeviceLocator.GetLocator(this.DeviceSN)?.DbId;
            }

            string logMessage = PrepareLogMessage();
            var wde = new WatchdogException(logMessage, null, ImportanceLevel, sender.Name, dbId, DeviceSN.IfNullAndQuoted());
            return wde;
        }

        private string PrepareLogMessage()
        {
            // The parts are joined one per line in this order: exception, message, command report,
            // stack trace, petition.
            string logMessage = String.Join(Labels.LCommon.NewLine.ToString(), Exception.IfNullAndQuoted(), Message.IfNullAndQuoted(), CommandReport.IfNullAndQuoted(), StackTrace.IfNullAndQuoted(), Petition.IfNullAndQuoted());
            return logMessage;
        }
    }
}
