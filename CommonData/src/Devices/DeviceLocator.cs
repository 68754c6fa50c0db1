/*
 * Keeps one in-memory record per device, keyed by serial number, in a static set that the static
 * methods add to, look up, filter, count, update and delete from. Each record also pushes state
 * into shared locators keyed by serial or time zone: live status in DeviceStatusLocator, time zone
 * in DSTInfoLocator, pending DST changes in DSTChangeLocator. Instances come from the CreateDevice
 * factories, which all route through CreateDeviceInternal to the private constructor. Sync and
 * fill flags keep short in-memory logs, and connection stamps decide when reconnection and
 * disconnection events are raised. DST decisions compare a requested UTC against the stored record
 * of the same serial.
 */
using CommonData.Devices.DST;
using CommonData.EnterpriseRepository;
using CommonData.Exceptions;
using CommonData.Language;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using ExtensionMethods;
using ExtensionMethods.Clases;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using PushSDK.Homologation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Labels = CommonData.PushSDK.Labels;

namespace CommonData.Devices
{
    /// <summary>
    /// Equality and hashing use only the serial number, so two records with the same serial count
    /// as the same entry in m_deviceList. Sorting uses DbId and then DeviceSN.
    /// </summary>
    public class DeviceLocator : SDKDiscoverable, IDeviceIdentity<string, string, IPAddress>, IDeviceDataJoiner,
                                 ICompanyDataJoiner, IDSTChangeable, IDaylightSavingTime, IEquatable<DeviceLocator>,
                                 IComparable<DeviceLocator>, IComparable
    {
        #region Events
        /// <summary>
        /// Raised when synchronization is set to true, when MustAskForInfo is cleared, and when
        /// MustClearDeviceData is cleared.
        /// </summary>
        public event EventHandler<DeviceLocatorChangedEventArgs> DeviceLocatorChanged;
        /// <summary>
        /// Raised only through LaunchUTCDST; MustChangeUTCDST reports whether any handler is
        /// attached.
        /// </summary>
        public event EventHandler<DeviceUtcChangedEventArgs> DeviceUtcChanged;
        #endregion
        /// <summary>
        /// A null DeviceMode is treated as AttendanceOnly, so only an explicit FaceRecon mode
        /// blocks commands that the base class would allow.
        /// </summary>
        public override bool CanSendCommands => base.CanSendCommands && (DeviceMode ?? DeviceType.AttendanceOnly) != DeviceType.FaceRecon;
        public override bool MustAskForInfo
        {
            get => base.MustAskForInfo;
            // Writes the base field directly and raises the info-received event only when the flag
            // becomes false, so setting true again raises nothing.
            set
            {
                m_mustAskForInfo = value;
                if (!m_mustAskForInfo)
                    DeviceLocatorChanged?.Invoke(this, DeviceLocatorChangedEventArgs.CreateInfoReceivedArgs(DeviceSN));
            }
        }

        private string           m_deviceSN;
        private string           m_dbId;
        private string           m_dbName;
        private string           m_deviceId;
        private Enum             m_modelDB;
        private DateTime?        m_firstConnectionDB;
        private DateTime?        m_lastConnectionDB;
        private ConnectionType   m_connectionType;
        private float            m_utc;
        private bool             m_applyDST;
        private float            m_offset;
        private IPAddress        m_deviceIP;
        private int              m_port;
        private long             m_timeStamp;
        private EventPunchType   m_eventPunchType;
        private bool             m_isSynchronized;
        private List<string>     m_isSynchronizedLog;
        private bool             m_isFillingDevice;
        private List<string>     m_isFillingDeviceLog;
        private bool             m_mustClearDeviceData;
        private SynchronizeStatus m_synchronize;
        private bool             m_wasDisconnected;
        /// <summary>
        /// The static formatters below build log lines such as "&lt;time&gt; - SYNC   -
        /// ServiceInit"; the labels are padded to equal width so entries line up.
        /// </summary>
        public bool             SupportsBioData { get; set; }
        /// <summary>
        /// Looks up ToSyncString only when called, so the order in which these static fields are
        /// declared does not matter.
        /// </summary>
        private static Func<DateTime, bool, string, string> SyncChangedLog = (date, sync, process) => $"{date:T} - {ToSyncString(sync)} - {process}";
        private static Func<bool, string> ToSyncString = sync => sync ? "SYNC  " : "UNSYNC";
        private static Func<DateTime, bool, string, string> FillChangedLog = (date, filled, process) => $"{date:T} - {ToFilledString(filled)} - {process}";
        private static Func<bool, string> ToFilledString = filled => filled ? "FILLING" : "FILLED ";
        /// <summary>
        /// Commands may go to a device only if it is connected, allowed to receive commands,
        /// synchronized and not in the middle of a fill.
        /// </summary>
        [JsonIgnore]
        public bool             Synchronizable => CurrentStatus.IsConnected && CanSendCommands && IsSynchronized && !IsFillingDevice;
        [JsonIgnore]
        public DeviceStatus     CurrentStatus
        {
            // Not stored here: each read fetches the status from DeviceStatusLocator by serial, so
            // it reflects changes made by any holder of that serial.
            get => DeviceStatusLocator.GetDeviceStatus(m_deviceSN);
            set
            {
                // Stamps the current command permission on the status before storing it, so the
                // shared status agrees with this record.
                value.CanSendCommands = CanSendCommands;
                DeviceStatusLocator.AddOrUpdateStatus(value);
            }
        }
        public Terminales       Device { get; set; }
        public bool             DeletePunchesAfterCapture { get; set; }
        public EventPunchType   PunchType
        {
            [DebuggerStepThrough]
            get => m_eventPunchType;
            set => m_eventPunchType = value;
        }
        public DeviceType       Type
        {
            [DebuggerStepThrough]
            get => m_deviceType;
            set => m_deviceType = value;
        }
        private DeviceType      m_deviceType;
        public DeviceType?      DeviceMode
        {
            [DebuggerStepThrough]
            get => m_deviceMode;
            set => m_deviceMode = value;
        }
        private DeviceType?     m_deviceMode;
        public Enum             ModelDB
        {
            get => m_modelDB;
            set => m_modelDB = value;
        }
        /// <summary>
        /// Needs saving when the stored model is still Undefined or no longer matches the detected
        /// Model. The constructor sets both from the same value, so at first only an Undefined
        /// model triggers it.
        /// </summary>
        public bool             MustSaveModelInDatabase => CanSendCommands && (ModelDB.Equals(CloudDeviceModel.Undefined) || !ModelDB.Equals(Model));

        private string          m_registryCode;
        private bool            m_isAccess;
        private bool            m_isFirstLoad;
        public bool IsSynchronized
        {
            [DebuggerStepThrough]
            get => m_isSynchronized;
        }
        /// <summary>
        ///     Log de los sincronizado. Este log no se guarda en la base de datos. Solo se mantiene en memoria.
        /// </summary>
        public List<string> IsSynchronizedLog
        {
            [DebuggerStepThrough]
            get => m_isSynchronizedLog;
        }
        public bool IsFillingDevice => m_isFillingDevice;
        /// <summary>
        ///     Log de la fase de escritura del equipo. Este log no se guarda en la base de datos. Solo se mantiene en memora
        /// </summary>
        public List<string> IsFillingDeviceLog
        {
            [DebuggerStepThrough]
            get => m_isFillingDeviceLog;
        }
        public bool MustClearDeviceData
        {
            [DebuggerStepThrough]
            get => m_mustClearDeviceData;
            set
            {
                m_mustClearDeviceData = value;
                // Only clearing the flag raises an event, and it reuses the is-synchronized
                // arguments.
                if (!m_mustClearDeviceData)
                    DeviceLocatorChanged?.Invoke(this, DeviceLocatorChangedEventArgs.CreateIsSynchronizedArgs(m_deviceSN));
            }
        }
        /// <summary>
        /// DeviceSN feeds GetHashCode, so it must not change while the record is in m_deviceList or
        /// lookups would miss it.
        /// </summary>
        public string           DeviceSN
        {
            [DebuggerStepThrough]
            get => m_deviceSN;
            set => m_deviceSN = value;
        }
        public string           DbId
        {
            [DebuggerStepThrough]
            get => m_dbId;
            set
            {
                m_dbId = value;
            }
        }
        public string DbName => m_dbName;
        public string           DeviceID
        {
            [DebuggerStepThrough]
            get => m_deviceId;
            set => m_deviceId = value;
        }
        public ConnectionType   ConnectionType
        {
            get => m_connectionType;
            set => m_connectionType = value;
        }
        public DSTBehaviour DSTMode { get; set; }
        public float Utc => m_utc;
        public bool ApplyDST
        {
            [DebuggerStepThrough]
            get => m_applyDST;
            set => m_applyDST = value;
        }
        private bool            m_isDSTChangePending;
        private bool            m_connectedOnShutdown;
        private bool            m_mustCleanFunctionKeys;
        public bool             IsDSTChangePending
        {
            [DebuggerStepThrough]
            get => m_isDSTChangePending;
            set
            {
                // The pending flag is mirrored into DSTChangeLocator under the time zone id, and
                // only when a time zone is known. Without one, the change is kept only here.
                m_isDSTChangePending = value;
                if (TimeZone != null)
                    DSTChangeLocator.AddDeviceDSTChanged( TimeZone.Id, this, m_isDSTChangePending);
            }
        }
        private DateTime?       m_dstChangeStamp;
        public DateTime?        DSTChangeStamp
        {
            // Read from the shared DST info of the time zone, so every device on that zone reports
            // the same stamp. Without a time zone it is null.
            get => TimeZone != null ? DSTInfoLocator.GetDSTInfo(TimeZone.Id).LastChangeStamp : null;
        }
        /// <summary>
        ///     Obtiene el último TimeZone instalado en los dispositivos.
        /// </summary>
        /// <returns></returns>
        public TimeZoneInfo GetTimeZone() => DSTInfoLocator.GetDeviceDSTInfo(DeviceSN)?.TimeZone;
        /// <summary>
        ///     Establece para los dispositivos el indicado TimeZone. Devuelve true si se ha desblecho un TimeZone, false, si el nuevo TimeZone ya estaba preestablecido.
        /// </summary>
        /// <param name="timeZone">Nuevo time Zone.</param>
        public bool SetTimeZone(TimeZoneInfo timeZone) => DSTInfoLocator.AddOrUpdateDSTInfo(timeZone, DeviceSN);
        /// <summary>
        ///     Informa del último TimeZone instalado en el dispositivo.
        /// </summary>
        public TimeZoneInfo TimeZone
        {
            get => GetTimeZone();
            set
            {
                // The SetTimeZone result is ignored: the DST client config is flagged for sending
                // even if the zone was already set.
                SetTimeZone(value);
                MustSendDSTClientConfig = true;
            }
        }
        public float            Offset => m_offset;
        public IPAddress        DeviceIP
        {
            [DebuggerStepThrough]
            get => m_deviceIP;
            set => m_deviceIP = value;
        }
        public int              Port
        {
            [DebuggerStepThrough]
            get => m_port;
            set => m_port = value;
        }
        public long             TimeStamp
        {
            [DebuggerStepThrough]
            get => m_timeStamp;
            set => m_timeStamp = value;
        }

        /// <summary>
        /// When a status exists, the new model and the recomputed command permission are copied
        /// into it, since CanSendCommands may depend on the model.
        /// </summary>
        public override Enum    Model
        {
            get { return base.Model; }
            set
            {
                base.Model = value;
                if (CurrentStatus != null)
                    DeviceStatusLocator.UpdateDeviceStatus(m_deviceSN,
                                                                                    s =>
                                                                                    {
                                                                                        s.CanSendCommands = CanSendCommands;
                                                                                        s.Model = Model;
                                                                                    });
            }
        }

        public override string  ConcretePlatform
        {
            get { return base.ConcretePlatform; }
            set
            {
                base.ConcretePlatform = value;
                if (CurrentStatus != null)
                    DeviceStatusLocator.UpdateDeviceStatus(m_deviceSN,
                                                                                    s => { s.ConcretePlatform = ConcretePlatform; });
            }
        }

        public override string  ConcreteModel
        {
            get => base.ConcreteModel;
            set
            {
                base.ConcreteModel = value;
                if (CurrentStatus != null)
                    DeviceStatusLocator.UpdateDeviceStatus(m_deviceSN,
                                                                                    s => { s.ConcreteModel = ConcreteModel; });
            }
        }
        public string RegistryCode
        {
            [DebuggerStepThrough]
            get => m_registryCode;
            set => m_registryCode = value;
        }
        /// <summary>
        /// A null or empty registry code means unregistered, and Token then returns null.
        /// </summary>
        public bool             IsRegistered => !string.IsNullOrEmpty(RegistryCode);

        public bool             IsAccess
        {
            // Both read and write are gated by IsAccessAllowed, so a stored true is reported as
            // false while access is not allowed.
            [DebuggerStepThrough]
            get => this.IsAccessAllowed() && m_isAccess;
            set => m_isAccess = this.IsAccessAllowed() && value;
        }
        
        public bool             IsFirstLoad
        {
            [DebuggerStepThrough]
            get => m_isFirstLoad;
            set => m_isFirstLoad = value;
        }
        public DateTime?        FirstConnection
        {
            [DebuggerStepThrough]
            get => m_firstConnectionDB;
            set => m_firstConnectionDB = value;
        }
        public DateTime?        LastConnection
        {
            [DebuggerStepThrough]
            get => m_lastConnectionDB;
            set => m_lastConnectionDB = value;
        }
        public DateTimeRange?   ConnectionRange
        {
            get
            {
                // Yields a range only when both stamps exist and the last comes after the first.
                // Equal stamps, or a last before the first as SetConnectionDB can produce, give
                // null.
                if (m_firstConnectionDB.HasValue && m_lastConnectionDB.HasValue &&
                    m_lastConnectionDB.Value.IsPosition(Position.After, m_firstConnectionDB.Value))
                    return DateTimeRange.Create(m_firstConnectionDB.Value, m_lastConnectionDB.Value);
                return null;
            }
        }
        public bool             ConnectedOnShutdown   
        {
            [DebuggerStepThrough]
            get => m_connectedOnShutdown;
            set => m_connectedOnShutdown = value;
        }

        public bool MustCleanDeviceFunctionKeys => m_mustCleanFunctionKeys;

        public bool MustSendDSTClientConfig { get; set; }

        public bool MustHandshake { get; set; }

        public bool WasDisconnected => m_wasDisconnected;

        /// <summary>
        /// Construction order matters. ConferIdentity runs first because later steps, like
        /// SetUtcDST, the Model setter and the status writes, use the serial.
        /// </summary>
        private DeviceLocator(SoftwareType softwareType, DeviceType deviceType, string serialNumber, string dbId, string dbName, string deviceId,
                              ConnectionType connectionType, float utc, float dstOffset, bool applyDST, IPAddress ip, int port, Enum deviceModel, Enum notCanSendValue, Enum notMustAskInfoValue,
                              long attlogTimeStamp, bool isSynchronized, DateTime firstConnection, DateTime lastConnection, EventPunchType punchType)
                                : base(softwareType, notCanSendValue, notMustAskInfoValue)
        {
            m_isFirstLoad       = true;
            m_deviceType        = deviceType;
            ConferIdentity(serialNumber, deviceId, ip);
            m_dbId              = dbId;
            m_dbName            = dbName;
            m_connectionType    = connectionType;
            m_applyDST          = applyDST;
            this.SetUtcDST(utc, dstOffset);
            m_port              = port;
            // Model goes through its setter, which may update an existing status. ModelDB is set
            // to the same value, so MustSaveModelInDatabase starts false unless it is Undefined.
            Model               = deviceModel;
            ModelDB             = deviceModel;
            m_timeStamp         = attlogTimeStamp;
            // Replaces MinValue stamps with placeholders so ConnectionRange and the reconnect
            // logic have values to compare.
            SetConnectionDB(firstConnection, lastConnection);
            // Unsynchronized records are logged as "NewDevice", and their device data is flagged
            // for clearing on the next line.
            SetSynchronized(isSynchronized, !isSynchronized ? "NewDevice" : "ServiceInit");
            MustClearDeviceData = !isSynchronized;
            // The filling flag is still false here, so the log filter skips this entry and the
            // fill log stays empty.
            SetFillingDevice(false, "ServiceInit");
            m_eventPunchType    = punchType;
            m_synchronize       = new SynchronizeStatus();
            // The setter registers the new status in DeviceStatusLocator. The next line then reads
            // it back by serial to seed its last connection from the stored stamp.
            CurrentStatus       = new DeviceStatus(deviceModel, serialNumber);
            CurrentStatus.UpdateLastConnection(m_lastConnectionDB.GetValueOrDefault());
            DSTMode                                          = DSTBehaviour.ServerWay;
            MustSendDSTClientConfig = false;
            MustHandshake = true;
        }

        protected override Enum GetFamily()
        {
            // Reads the family from the model's CloudDeviceModelInfo attribute and falls back to
            // Unknown when there is no model or no attribute.
            return Model?.Configuration<Enum, CloudDeviceModelInfoAttribute>()?.DeviceFamily ?? CloudDeviceFamily.Unknown;
        }

        #region internal

        public void SetSynchronized(bool isSynchronized, string process)
        {
            // The event fires before m_isSynchronized is assigned, so handlers that read
            // IsSynchronized still see the previous value. Going unsynchronized raises no event
            // but flags the DST client config for resending.
            if (isSynchronized)
                DeviceLocatorChanged?.Invoke(this, DeviceLocatorChangedEventArgs.CreateIsSynchronizedArgs(m_deviceSN));
            else
                MustSendDSTClientConfig = true;
            AddToIsSynchronizedLog(process, isSynchronized);
            m_isSynchronized = isSynchronized;
            // NOTA: aún cuando el notificarlo con el evento se solapa con la asignación de la variable, lo mantengo en el orden actual por recordatorio
        }

        private void AddToIsSynchronizedLog(string process, bool isSynchronized)
        {
            // Keeps at most 8 entries: when a ninth arrives, the oldest is removed first, so the
            // log holds the latest eight changes.
            m_isSynchronizedLog = m_isSynchronizedLog ?? new List<string>();
            if (m_isSynchronizedLog.Count == 8) m_isSynchronizedLog.RemoveAt(0);
            m_isSynchronizedLog.Add(SyncChangedLog(DateTime.Now, isSynchronized, process));
        }

        public void SetFillingDevice(bool fillingDevice, string process)
        {
            // The log runs before the assignment because it compares the new value with the
            // current m_isFillingDevice. Swapping the two lines would break the filter and the
            // duplicate check.
            AddToIsFillingDeviceLog(process, fillingDevice);
            m_isFillingDevice = fillingDevice;
        }

        private void AddToIsFillingDeviceLog(string process, bool isFillingDevice)
        {
            // A false request while not filling is dropped. For example, the constructor's
            // SetFillingDevice(false) adds nothing. A true request while already filling is logged
            // with an error suffix, and a true-to-false change is logged as FILLED.
            if (!isFillingDevice && !m_isFillingDevice) return; //Filtro
            if (isFillingDevice && m_isFillingDevice) process = $"{process}- ERROR : Device is yet synchonizing";
            m_isFillingDeviceLog = m_isFillingDeviceLog ?? new List<string>();
            if (m_isFillingDeviceLog.Count == 8) m_isFillingDeviceLog.RemoveAt(0);
            m_isFillingDeviceLog.Add(FillChangedLog(DateTime.Now, isFillingDevice, process));
        }

        public void Syncronize(DeviceStatus dbStatus, string process)
        {
            // Re-applies the current sync value, so the state does not change. If synchronized it
            // raises the event again, and it adds a log entry that carries the status differences
            // when the live and database statuses disagree.
            if (!CurrentStatus.Equals(dbStatus))
                process = $"{process} - {GetStatusMismatch(dbStatus)}";
            SetSynchronized(IsSynchronized, process);
        }

        private string GetStatusMismatch(DeviceStatus dbStatus)
        {
            var comparer = new DeviceStatusEqualityComparer();
            // Returns the comparer's description of how the live status and the database status
            // differ, used only as log text.
            return comparer.EqualsMismatch(CurrentStatus, dbStatus);
        }

        public void SetSynchronizeFlags(bool isSynchronize, SynchronizeFlag? check = null, SynchronizeFlag? clear = null)
        {
            // The sync flag changes first, raising its event or DST flag. Each command flag is
            // then overwritten only when a value is given, so null leaves it as it was.
            SetSynchronized(isSynchronize, "SetSynchronizeFlags");
            if (check.HasValue)
                Synchronize.CommandCheck = check.Value;
            if (clear.HasValue)
                Synchronize.CommandClear = clear.Value;
        }

        public SynchronizeStatus Synchronize => m_synchronize;

        #endregion
        #region public

        /// <summary>
        /// All public factories funnel into this, supplying the model-specific sentinel values for
        /// "cannot send" and "must ask for info" that the base class receives.
        /// </summary>
        private static DeviceLocator CreateDeviceInternal(SoftwareType softwareType, DeviceType deviceType, string serialNumber, string dbId, string dbName, string deviceId,
                                               ConnectionType connectionType, float utc, float dstOffset, bool applyDST, IPAddress ip, int port, Enum deviceModel, Enum notCanSendValue,
                                               Enum notMustAskInfoValue, long attlogTimeStamp, bool isSynchronized, DateTime firstConnection, DateTime lastConnection,
                                               EventPunchType punchType)
                                        => new DeviceLocator(softwareType, deviceType, serialNumber, dbId, dbName, deviceId, connectionType, utc, dstOffset, applyDST, ip, port, deviceModel,
                                                             notCanSendValue, notMustAskInfoValue, attlogTimeStamp, isSynchronized, firstConnection,
                                                             lastConnection, punchType);

        /// <summary>
        /// For cloud models, the dbName is kept and CloudDeviceModel.Undefined and Unknown are the
        /// sentinels.
        /// </summary>
        public static DeviceLocator CreateDevice(SoftwareType softwareType, DeviceType deviceType, string serialNumber, string dbId, string dbName, string deviceId,
                                                 ConnectionType connectionType, float utc, float dstOffset, bool applyDST, IPAddress ip, int port, CloudDeviceModel deviceModel,
                                                 long attlogTimeStamp, bool isSynchronized, DateTime firstConnection, DateTime lastConnection,
                                                 EventPunchType punchType)
                                          => CreateDeviceInternal(softwareType, deviceType, serialNumber, dbId, dbName, deviceId, connectionType, utc, dstOffset, applyDST,
                                                                  ip, port, deviceModel, CloudDeviceModel.Undefined, CloudDeviceModel.Unknown,
                                                                  attlogTimeStamp, isSynchronized, firstConnection, lastConnection, punchType);

        /// <summary>
        /// For DeviceModel devices there is no database name parameter, so an empty string is
        /// stored. DeviceModel.Undefined and Unknown are the sentinels.
        /// </summary>
        public static DeviceLocator CreateDevice(SoftwareType softwareType, DeviceType deviceType, string serialNumber, string dbId, string deviceId,
                                                 ConnectionType connectionType, float utc, float dstOffset, bool applyDST, IPAddress ip, int port, DeviceModel deviceModel,
                                                 long attlogTimeStamp, bool isSynchronized, DateTime firstConnection, DateTime lastConnection,
                                                 EventPunchType punchType)
                                          => CreateDeviceInternal(softwareType, deviceType, serialNumber, dbId, string.Empty, deviceId, connectionType, utc, dstOffset, applyDST,
                                                                  ip, port, deviceModel, DeviceModel.Undefined, DeviceModel.Unknown,
                                                                  attlogTimeStamp, isSynchronized, firstConnection, lastConnection, punchType);

        /// <summary>
        /// Built from stored info: push is chosen when EnablePush is set, else pull. IP and port
        /// are blank, and both stamps are MinValue, so SetConnectionDB turns them into one minute
        /// before now and now, in UTC.
        /// </summary>
        public static DeviceLocator CreateDevice(DeviceInfo info)
                                          => CreateDeviceInternal(info.Software, info.Type, info.DeviceSN, info.DbId, null, info.DeviceID, info.EnablePush ? ConnectionType.Push : ConnectionType.Pull,
                                                                  info.Utc, info.Offset, info.ApplyDST, IPAddress.None, 0, info.Model, DeviceModel.Undefined, DeviceModel.Unknown,
                                                                  info.TimeStamp, info.IsSynchronized, DateTime.MinValue, DateTime.MinValue, info.EventPunchType);
       

        /// <summary>
        ///     Combina la información con un localizador de referencia
        /// </summary>
        /// <param name="locator"></param>
        public void Merge(DeviceLocator locator)
        {
            // Copies fields directly, including base-class ones, so no setters run and no events
            // are raised. Identity, database data and DST settings are left as they were.
            m_deviceIP                          = locator.m_deviceIP;
            m_deviceModel                       = locator.m_deviceModel;
            m_concretePlatform                  = locator.m_concretePlatform;
            m_concreteModel                     = locator.m_concreteModel;
            m_canSendCommands                   = locator.m_canSendCommands;
            m_mustAskForInfo                    = locator.m_mustAskForInfo;
            m_eventPunchType                    = locator.m_eventPunchType;
            m_isSynchronized                    = locator.m_isSynchronized;
            // The logs are copied into new lists, so later entries on either record do not appear
            // in the other. A missing log becomes empty.
            m_isSynchronizedLog                 = locator.m_isSynchronizedLog?.ToList() ?? new List<string>();
            m_isFillingDevice                   = locator.m_isFillingDevice;
            m_isFillingDeviceLog                = locator.m_isFillingDeviceLog?.ToList() ?? new List<string>();
        }

        public static bool AddLocator(DeviceLocator locator)
        {
            // Matching is by serial through Equals, so a record with a serial already present
            // updates the entry instead of adding a second one. The result says whether it was
            // newly added.
            m_deviceList.SafeAddOrUpdate(locator, out var isAdded);
            ManageDuplicateLocator(locator);
            return isAdded;
        }

        [Conditional("DEBUG")]
        private static void ManageDuplicateLocator(DeviceLocator locator)
        {
        }

        public static void AddLocators(IEnumerable<DeviceLocator> locators)
        {
            m_deviceList.SafeAddRange(locators);
        }

        public static bool Exists(string serialNumber)
        {
            // Exact, case-sensitive serial match, unlike GetLocator(string), which ignores case.
            return ReadSafely(x => x.DeviceSN == serialNumber).Any();
        }


        public static DeviceLocator GetLocator(DeviceLocator locator, bool throwNotFound = true)
        {
            // Looks up by equality, that is by serial. When nothing matches it logs the device
            // summary and throws, or returns null if throwNotFound is false.
            if (m_deviceList.SafeTryGetValue(locator, out var info)) return info;
            var deviceInfo = locator.GetDeviceInfo();
            if (throwNotFound)
            {
                Shared.Common.Extensions.LogExtensions.LogInfo(ExceptionTexts.LocatorNotFoundException, deviceInfo);
                throw new LocatorNotFoundException(ExceptionTexts.LocatorNotFoundException, deviceInfo);
            }

            return null;
        }
        public static DeviceLocator GetLocator(string serialNumber, bool throwNotFound = true)
        {
            // A null or empty serial is treated as not found. Matching ignores case, so "abc"
            // finds a record stored as "ABC".
            if (!string.IsNullOrEmpty(serialNumber) && m_deviceList.SafeTryGetValue(l => l.DeviceSN.Equals(serialNumber, StringComparison.InvariantCultureIgnoreCase), out var info))
                return info;
            if (!throwNotFound) return null;
            Shared.Common.Extensions.LogExtensions.LogInfo(ExceptionTexts.LocatorNotFoundException, serialNumber);
            throw new LocatorNotFoundException(ExceptionTexts.LocatorNotFoundException, serialNumber);
        }
    
        public static IEnumerable<DeviceLocator> GetLocatorsOfDb(string dbId, Func<DeviceLocator, bool> predicate = null)
        {
            // A null predicate keeps every record of the company. Otherwise both the company and
            // the predicate must match.
            return ReadSafely(x => x.DbId == dbId && (predicate == null || predicate(x)));
        }
        public static IEnumerable<string> GetDuplicatedLocatorsOfDb(string dbId)
        {
            return null;
        }
        public static IEnumerable<DeviceLocator> GetSynchronizableLocatorsOfDb(string dbId)
        {
            return ReadSafely(x => x.DbId == dbId && x.Synchronizable);
        }
        public static IEnumerable<DeviceLocator> GetAllDisconnectedLocators()
        {
            // Collects records that are offline, not waiting to have their data cleared, and
            // allowed to receive commands.
            return ReadSafely(x=> !x.CurrentStatus.IsConnected && !x.MustClearDeviceData && x.CanSendCommands);
        }
        public static IEnumerable<DeviceLocator> GetLocators(Func<DeviceLocator, bool> criteria)
        {
            return ReadSafely(criteria);
        }

        public static IEnumerable<DeviceLocator> All(Func<DeviceLocator, bool> criteria = null)
        {
            return ReadSafely(criteria);
        }

        public static IEnumerable<string> GetLocatorsStringFromDb(string dbId)
        {
            return GetLocatorsOfDb(dbId).Select(y => y.DeviceSN);
        }
        public static IEnumerable<string> GetLocatorsDbIds(Func<DeviceLocator,bool> criteria, params string[] devicesSN)
        {
            // Keeps records whose serial appears exactly in devicesSN and that pass criteria. Each
            // company id is returned once even if several devices share it.
            return GetLocators(l => devicesSN.Contains(l.DeviceSN) && criteria(l)).Select(l => l.DbId).Distinct();
        }

        public static IEnumerable<string> GetCompaniesFromDb()
        {
            // A null filter reads every record. Duplicated company ids are removed.
            return ReadSafely(null).Select(y => y.DbId).Distinct();
        }

        public static IEnumerable<DeviceLocator> GetsLocatorBasedOnConnectionType(ConnectionType type)
        {
            return  ReadSafely(x => x.ConnectionType == type);
        }

        public static long CountLocatorsOfDb(string dbId, Func<DeviceLocator, bool> criteria = null)
        {
            return CountLocators(d => d.DbId == dbId && (criteria == null || criteria(d)));
        }

        public static long CountLocators(Func<DeviceLocator, bool> criteria = null)
        {
            return CountSafely(d => criteria == null || criteria(d));
        }

        public static DeviceLocator GetLocatorOfDbAt(string dbId, Func<DeviceLocator, bool> criteria, int index)
        {
            // Returns null when index is past the end of the filtered sequence. Which record sits
            // at a given index depends on the order the set returns.
            return GetLocatorsOfDb(dbId, criteria).ElementAtOrDefault(index);
        }

        public static void DeleteLocator(DeviceLocator locator)
        {
            DeleteLocator(locator.DeviceSN);
        }

        public static void DeleteLocator(string serialNumber)
        {
            // Case-sensitive serial match. Only records whose serial equals it exactly are
            // removed.
            DeleteSafely(x => x.DeviceSN == serialNumber);
        }

        public static void DeleteLocatorsFromCompany(string companyId)
        {
            DeleteSafely(x => x.DbId == companyId);
        }

        private static int DeleteSafely(Func<DeviceLocator, bool> predicate)
        {
            // When device tracing is enabled, every record about to be removed is logged first,
            // one line each, using ToString.
            if (ConditionalBehaviours.TestingCommon.TraceDeviceOperations)
                Shared.Common.Extensions.LogExtensions.LogInfo($"{Environment.NewLine}" +
                                                               string.Join(Environment.NewLine,
                                                                           from l in m_deviceList.SafeWhere(predicate)
                                                                            select
                                                                                $"[DeviceLocator.DeleteLocator] => {l}"));
            // Returns how many records were removed.
            return m_deviceList.SafeRemoveWhere(predicate);
        }

        public static void Clear()
        {
            // Replaces the whole set with a new empty one instead of emptying the current one.
            m_deviceList = new ThreadSafeHashSet<DeviceLocator>();
        }

        private static IEnumerable<DeviceLocator> ReadSafely(Func<DeviceLocator, bool> criteria)
        {
            return m_deviceList.SafeToList(criteria);
        }

        private static void ActionSafely(Func<DeviceLocator, bool> criteria, Action<DeviceLocator> action)
        {
            // A null action does nothing, and criteria is passed on unchanged.
            if(action == null) return;
            m_deviceList.SafeApplyAction(criteria, l => { action(l); });
        }
        private static long CountSafely(Func<DeviceLocator, bool> criteria)
        {
            return m_deviceList.SafeCount(criteria);
        }

        public static void ApplyActionLocatorsOfDb(string dbId, Action<DeviceLocator> action, Func<DeviceLocator, bool> predicate = null)
        {
            ApplyAction(x => x.DbId == dbId && (predicate == null || predicate(x)), action);
        }
        public static void ApplyAction(Func<DeviceLocator, bool> criteria, Action<DeviceLocator> action)
        {
            ActionSafely(criteria, action);
        }
        #region IDSTChangeable

        public void UpdateUTCDST(Utc utc)
        {
            // Both values are unwrapped with Value, so the Utc given must carry a device UTC and a
            // DST offset.
            m_utc    = utc.DeviceUtc.Value;
            m_offset = utc.DeviceDSTOffset.Value;
        }

        public bool MustChangeUTCDST()
        {
            return DeviceUtcChanged != null;
        }

        public DeviceUtcChangedEventArgs GetEventArgs(Utc utc)
        {
            return new DeviceUtcChangedEventArgs(DbId, DbName, DeviceSN, DeviceID, DeviceIP.ToString(), DSTChangeStamp, utc);
        }

        public void LaunchUTCDST(object sender, DeviceUtcChangedEventArgs args)
        {
            DeviceUtcChanged?.Invoke(sender, args);
        }

        public DSTAction ChoiceDSTAction(Utc utc)
        {
            // Any explicit action other than AutoNone is returned unchanged. Only AutoNone is
            // worked out from the stored record of this serial.
            if (utc.ActionDST != DSTAction.AutoNone) return utc.ActionDST;
            // Looks the serial up again in the registry instead of using this instance. The stored
            // record, which may be this same object, is what gets compared.
            var dbDevice = GetLocator(DeviceSN, false);
            if (dbDevice == null) return DSTAction.None;
            // The stored UTC and DST are compared with the UTC calculated for the current DST
            // change stamp. When they match, nothing needs sending.
            var dbUtc     = (dbDevice as IDaylightSavingTime).AsUtcDST(ConnectionType, DSTAction.None);
            var actualUtc = utc.CalculateUtc(DSTChangeStamp);
            if (dbUtc.Equals(actualUtc)) return DSTAction.None; // Si el equipo coincide el cambio no se propaga.
            // Si el envío de actualización es del tipo ClientWat o el calculado no coincide
            //    El dispositivo podría estar desconectado o su MustAskForInfo a true
            //Analizamos los dispositivos que han sido actualizados, pero aún debe enviarnos su información. Una vez haya enviado dicha info se aplicaran los comandos encolados
            if (dbDevice.DSTMode != DSTBehaviour.ClientWay)
            {
                if (!dbDevice.CurrentStatus.IsConnected) return DSTAction.SaveCommandInDb;// Si el dispositivo está offline, guardamos en db y se recuperará en su conexión.
                if (!dbDevice.CanSendCommands) return DSTAction.SaveCommandInDb; // Si el dispositivo no puede enviar comandos le guardamos en la db y se aplicarán a la conexión
            }
            //Si puede ser descargado
            return DSTAction.ChangeDST;
        }
        #endregion
        public event EventHandler<DeviceConnectionEventArgs> DeviceConnectionChanged;
        public void RaiseDisconnectionLogic(DateTime stamp)
        {
            // Records still waiting for info, or not allowed to receive commands, are never marked
            // disconnected.
            if (MustAskForInfo || !CanSendCommands) return;
            // A disconnection needs the gap from the status's last connection to stamp to exceed
            // ConnectionThresholdInterval. For example, last 10:05 and stamp 10:07 give two
            // minutes, which exceeds the default sixty seconds.
            if (!IsDisconnected(stamp, out var connectionRange)) return;
            // While LastConnection is after FirstConnection, which is how the record looks after a
            // disconnection, nothing more is raised. So a disconnection is reported once until a
            // reconnection moves FirstConnection.
            if (IsReconnected()) return;
            // Setting LastConnection to stamp makes it later than FirstConnection, which makes
            // IsReconnected true for the next reconnection check.
            UpdateConnection(reconnected: false, stamp: stamp);
            // The event's start is the last connection of the status and the range runs to stamp.
            DeviceConnectionChanged?.Invoke(this, new DeviceConnectionEventArgs(DeviceSN,connectionRange.Start, connectionRange));
        }
        public void RaiseReconnectedLogic(DateTime stamp)
        {
            if (MustAskForInfo || !CanSendCommands) return;
            // Acts only when LastConnection is after FirstConnection. For example, first 09:59,
            // last 10:00 and stamp 10:05 set FirstConnection to 10:05, which makes the range null
            // and blocks repeat reconnections.
            if (!IsReconnected()) return;
            UpdateConnection(reconnected: true, stamp: stamp);
            DeviceConnectionChanged?.Invoke(this, new DeviceConnectionEventArgs(DeviceSN,stamp));
        }
        public bool IsDisconnected(DateTime stamp, out DateTimeRange connectionRange)
        {
            // The gap is measured from the last connection held by the shared status, not from the
            // LastConnection stamp of this record.
            var last = CurrentStatus.GetLastConnection(TimeStringFormat.Date);
            connectionRange = DateTimeRange.Create(last, stamp);
            // Interval is unwrapped with Value, so the range built from the two stamps must have
            // an interval.
            return connectionRange.Interval.Value > ConnectionThresholdInterval;
        }

        public bool IsReconnected()
        {
            // Si no hay last, no realizar ninguna operación.
            return ConnectionRange?.Interval > TimeSpan.Zero;
        }

        private void UpdateConnection(bool reconnected, DateTime stamp)
        {
            // Disconnections set WasDisconnected and move LastConnection. Reconnections clear it
            // and move FirstConnection, and the two stamps take turns being the later one.
            m_wasDisconnected = !reconnected;
            if (reconnected) FirstConnection = stamp;
            else LastConnection= stamp;
        }

        public bool IsFunctionKeysAllowed()
        {
            // Function keys are refused on devices whose status supports faces, even when the base
            // check allows them.
            return SDKDiscoverableExtensions.IsFunctionKeysAllowed(this) && !CurrentStatus.SupportFaces();
        }

        public bool MustCleanFunctionKeys()
        {
            // Returns true only once per request: it queues the clean command for this serial and
            // clears the flag. A later call returns false until SetClearFunctionKeys(true) is
            // called again.
            if (!IsFunctionKeysAllowed() || !m_mustCleanFunctionKeys) return false;
            var clean = CommonData.Communications.FunctionKeys.FunctionKeysConfig
                    .Clean(m_deviceId, m_deviceSN).As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(m_deviceSN, clean);
            SetClearFunctionKeys(mustClear: false);
            return true;
        }

        public void SetClearFunctionKeys(bool mustClear)
        {
            // A request is stored only if function keys are allowed at that moment. Otherwise the
            // flag is cleared.
            m_mustCleanFunctionKeys = IsFunctionKeysAllowed() && mustClear;
        }

        private void SetConnectionDB(DateTime first, DateTime last)
        {
            // DateTime.MinValue marks a stamp that was never stored.
            bool IsTransient(DateTime dateTime) => dateTime == DateTime.MinValue;
            var now = DateTime.UtcNow;
            // The placeholders are one minute apart. With both missing, the range is now minus one
            // minute to now, in UTC. With only the first missing, first becomes last minus one
            // minute. With only the last missing, last becomes first minus one minute, which is
            // before first, so ConnectionRange returns null.
            var (firstLast, lastLast) = (IsTransient(first), IsTransient(last)) switch
            {
                (true,true) =>  (now.AddMinutes(-1),now),
                (true,false) => (last.AddMinutes(-1),last),
                (false,true) => (first,first.AddMinutes(-1)),
                _ => (first,last)
            };
            m_firstConnectionDB = firstLast;
            m_lastConnectionDB  = lastLast;
        }

        public bool MustAcceptDeviceData()
        {
            // Si el equipo está actualizando puede recibir información, de lo contrario no se es capaz de resetear el flag y quedar
            // "atrancado" el equipo.
            return CanSendCommands || !MustClearDeviceData;
        }

        public string GetDeviceInfo()
        {
            // Joins serial, id, IP, family and model with the TwoDots label. DeviceIP is
            // dereferenced, so it must be set.
            return string.Join(Labels.LCommon.TwoDots.ToString(), new[]{DeviceSN, DeviceID, DeviceIP.ToString(), Family.ToString(), Model.ToString()});
        }

        #endregion

        public string Token(string sessionId)
        {
            if (string.IsNullOrEmpty(RegistryCode)) return null;
            // Concatenates registry code, serial and session id in that order, then hashes the
            // result with MD5 through ToHashedString. A different session id gives a different
            // token.
            var val = RegistryCode + DeviceSN + sessionId;
            return val.ToHashedString(HashAlgorithmName.MD5);
        }

        public void ConferIdentity(string uniqueId, string applicationId, IPAddress networkId)
        {
            // Only non-empty or non-null values overwrite, so passing null or empty keeps the
            // current serial, id or IP.
            if (!string.IsNullOrEmpty(uniqueId))       m_deviceSN  = uniqueId;
            if (!string.IsNullOrEmpty(applicationId))  m_deviceId  = applicationId;
            if (networkId != null)                     m_deviceIP  = networkId;
        }
        /// <summary>
        ///     Actualiza la primera conexión y la última conexión
        /// </summary>
        public void UpdateLastConnection(DateTime newLastConnectionTime)
        {
            // Reconnection logic runs before the status is updated, and the status then holds this
            // stamp as the base for the next disconnection check.
            RaiseReconnectedLogic(newLastConnectionTime);
            CurrentStatus.UpdateLastConnection(newLastConnectionTime);
        }

        public bool Equals(DeviceLocator other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares serials case-sensitively, so the set keeps "abc" and "ABC" as separate
            // records even though GetLocator(string) matches either.
            return DeviceSN == other.DeviceSN;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // A record of a derived type is never equal to a base DeviceLocator with the same
            // serial.
            if (obj.GetType() != GetType()) return false;
            return Equals((DeviceLocator) obj);
        }

        public override int GetHashCode()
        {
            // Must stay consistent with Equals, which also uses only the serial.
            return m_deviceSN.GetHashCode();
        }

        public string GetCompanyInfo()
        {
            // Joins company id and name with the TwoDots label. A null name from the DeviceInfo
            // factory is joined as empty text.
            return string.Join(Labels.LCommon.TwoDots.ToString(), new[]{DbId, DbName});
        }
        public int CompareTo(DeviceLocator other)
        {
            if (ReferenceEquals(this, other)) return 0;
            // Any record sorts after null, and company id decides the order before serial, both
            // compared ordinally.
            if (ReferenceEquals(null, other)) return 1;
            var companyComparison = string.Compare(DbId, other.DbId, StringComparison.Ordinal);
            if (companyComparison != 0) return companyComparison;
            return string.Compare(DeviceSN, other.DeviceSN, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj)) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            // Objects that are not DeviceLocator throw instead of being ordered.
            return obj is DeviceLocator other ? CompareTo(other) : throw new ArgumentException($"Object must be of type {nameof(DeviceLocator)}");
        }

        public string ToString(bool includeDst)
        {
            // Each part is quoted or left empty by IfNullAndQuoted and the parts are concatenated
            // without separators. The status text is appended at the end.
            var className       = GetType().Name.IfNullAndQuoted() ?? "";
            var dbId            = DbId.IfNullAndQuoted() ?? "";
            var sincStatus      = IsSynchronized.IfNullAndQuoted("SYNC","UNSYNC")?? "";
            var sync            = Synchronize.ToString().IfNullAndQuoted(null, null, null, false) ?? "";
            var model           = Model.ToString().IfNullAndQuoted() ?? "";
            var connection      = ConnectionType.ToString().IfNullAndQuoted() ?? "";
            var id              = DeviceID.IfNullAndQuoted() + DeviceSN.IfNullAndQuoted();
            var first           = FirstConnection.HasValue.IfNullAndQuoted(FirstConnection.GetValueOrDefault().ToString("g"), "", null, null, null, false) ?? "";
            var last            = LastConnection.HasValue.IfNullAndQuoted(LastConnection.GetValueOrDefault().ToString("g"), "", null, null, null, false) ?? "";
            var intervalFormat  = (first + " - " + last).IfNullAndQuoted() ?? "";
            // The UTC/DST value is computed twice: first to decide whether it exists, then to
            // format it.
            var timeZone        = (this.AsUtcDST(ConnectionType, DSTAction.None) != null).IfNullAndQuoted(this.AsUtcDST(ConnectionType, DSTAction.None)?.ToString(), "") ?? "";
            var dst             = DSTMode.ToDescription().IfNullAndQuoted(null, null, null, false) ?? "";
            if (includeDst)
            {
                var time = DateTime.Now;
                // Reads the zone's adjustment rule for the current year. A zone without a rule for
                // this year adds no transition dates.
                var adjustmentRule = TimeZone?.GetAdjustmentRuleForYear(time.Year);
                if (adjustmentRule is not null)
                {
                    // The DST start and end dates for this year are placed into DateTimeOffset
                    // values and appended as the forward and backward transitions.
                    var start = new DateTimeOffset(adjustmentRule.DaylightTransitionStart.GetDateForYear(time.Year));
                    var end = new DateTimeOffset(adjustmentRule.DaylightTransitionEnd.GetDateForYear(time.Year));
                    dst += $" {$"DST-FW: {start} DST-BW: {end}".IfNullAndQuoted()}";
                }
            }
            var repr      = $"{className}{dbId}{sincStatus}{sync}{model}{connection}{id}{intervalFormat}{timeZone}{dst}";
            var classValue  = CurrentStatus;
            return $"{repr}{classValue}";
        }

        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// Shared by all static methods. Clear swaps it for a new instance.
        /// </summary>
        private static ThreadSafeHashSet<DeviceLocator> m_deviceList = new ThreadSafeHashSet<DeviceLocator>();

        /// <summary>
        /// Public and static, so changing it affects every record's disconnection check. The text
        /// is parsed and multiplied by three seconds, giving 60 seconds when it reads as 20.
        /// </summary>
        public static TimeSpan ConnectionThresholdInterval = TimeSpan.FromSeconds("20".ToDouble() * 3);
    }
}
