/*
 * Drives one attendance terminal for the rest of the program: it connects, runs one order at a
 * time and reports status, progress and punches to the UI through events. A caller fills
 * TerminalData and DeviceId, then connects either on the calling thread with ConnectSynchronous or
 * through m_bw, whose bw_DoWork and bw_RunWorkerCompleted do the same link setup in the
 * background. ExecuteOrders copies the order's Data into fields with ProccessCommandArgs and
 * dispatches to abstract per-model members or to shared helpers such as SetDateTime,
 * LoadSlotsGroups and LoadBellsToDevice. _online changes only through InternalOnline.
 * _failedAttempts counts failed connects, is reset on success and is forced to 3 by Disconnect.
 * Disconnect waits on m_isWorking, which ExecuteOrders holds while an order runs. Slots, groups,
 * logs and pending-state rows live in tables named with the m_companyId suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrabeTro;
using NorreTra;

using System.Collections.Specialized;
using NorreTra.Communication;
using System.ComponentModel;
using System.Windows.Forms;
using lorrovik;
using NorreTra.ExtensionMethods;
using BD;
using Utils;
using Communication.Idioma;
using Communication.Exceptions;
using Communication.DeviceClasses;

namespace Communication.DeviceHandlers
{
    /// <summary>
    /// Base abstract class for all devices
    /// </summary>
    public abstract class DeviceHandler
    {
        /// <summary>
        /// Returned by EmptyBellValue, and passed through unchanged by CreateBellTimeTag instead of
        /// being converted like other bell times.
        /// </summary>
        protected const string m_szEmptyBell = "6204";
        protected const int m_nHolidays = 24;
        protected const string m_szNoAccessSlot = "23002200"; //No access, from00:00 o'clock to 00:00 o'clock

        /// <summary>
        /// Set in GetAllEmployeesInfo when a face read fails with an IO error. IsCommOk then treats
        /// one IO error as success and clears the flag, so a user without a face does not end the
        /// employee read loop.
        /// </summary>
        private bool m_ignoreIOGetFaceError = false;
        /// <summary>
        /// Recomputed by SetUseOldFunction after every successful connect and exposed read-only
        /// through UseOldFuncion. It stays false until the first successful connect.
        /// </summary>
        private bool m_useOldFunction = false;

        //UI Events
        public event NewMessage ShowNewMessage;
        public event ProgressChanged ReportProgressChanged;
        public event NewCheckOnDevice OnNewCheckOnDevice;
        public event ConnectionStatusChanged OnConnectionStatusChanged;
        public event WarningOccuredEventHandler WarningOccured;
        public event SaveTerminalLogEventHandler SaveTerminalLogOccured;
        public event OnEnrollFinger OnEnrollFinger;  //To show finger print capture
        public event OnEnrollFingerFailed OnEnrollFingerFailed;  //To show finger print capture

        #region Interface events
        //used only for enrollment
        private void Zk_OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength)
        {
            // A nonzero actionResult counts as a captured finger. The template is read back for
            // the same employee and finger through GetUserTemplate and handed to OnEnrollFinger.
            // Zero raises OnEnrollFingerFailed. With no subscriber nothing happens, and the device
            // is not queried.
            if (actionResult != 0)
            {
                if (OnEnrollFinger != null)
                {
                    string template;
                    int flag;
                    // The incoming templateLength is overwritten by this read, and the returned
                    // flag is not passed on.
                    GetUserTemplate(_iDeviceId, enrollNumber, fingerIndex, out flag, out template, out templateLength);
                    OnEnrollFinger(enrollNumber, fingerIndex, template);
                }
            }
            else if (OnEnrollFingerFailed != null)
            {
                OnEnrollFingerFailed();
            }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Runs bw_DoWork for ConnectAsynchronous. Disconnect spins until it is no longer busy.
        /// </summary>
        protected BackgroundWorker m_bw;
        /// <summary>
        /// Numeric twin of _deviceId, kept in step by the DeviceId setter. It is the machine number
        /// handed to most Zk calls.
        /// </summary>
        protected int _iDeviceId;
        protected int lastError;
        /// <summary>
        /// Consecutive failed connects. At 3 or more, MustCheckBuffer turns false and
        /// bw_RunWorkerCompleted shows a popup. It is volatile because bw_DoWork writes it on the
        /// worker thread.
        /// </summary>
        protected volatile int _failedAttempts = 0;
        protected bool _alwaysConnected = false;
        protected string m_companyId;
        protected string _deviceId;
        protected string m_serial;
        protected string m_utc;
        protected CommunicationManagerBase _manager;
        /// <summary>
        /// Written only through InternalOnline so that OnConnectionStatusChanged fires on each
        /// change. It is volatile for the same cross-thread reason as _failedAttempts.
        /// </summary>
        protected volatile bool _online;
        /// <summary>
        /// True for the whole of ExecuteOrders. Disconnect waits while it is set.
        /// </summary>
        protected volatile bool m_isWorking;
        /// <summary>
        /// date and time are filled only by ProccessCommandArgs for Orders.SetDateTime and consumed
        /// by SetDateTime.
        /// </summary>
        protected DateTime date;
        protected TimeSpan time;
        /// <summary>
        /// This list and the lists below are filled from DeviceCommands.Data by ProccessCommandArgs
        /// and consumed by the order method of the same kind.
        /// </summary>
        protected List<EmployeeDeviceInfo> _employeesToUpload;
        protected List<string> _employeesToDelete;
        protected List<EventDeviceInfo> _eventsToUpload;
        protected List<string> _eventsToDelete;
        protected List<WeekTimeSlots> _slots;
        protected List<TimeSlotGroup> _groups;
        protected List<MessageDeviceInfo> m_privateMessages;
        /// <summary>
        /// Overwritten on every IsCommOk call with the last device error code.
        /// </summary>
        protected DeviceError m_lastErr = DeviceError.Operation_Ok;
        protected lorrovik.CZKEUEMClass Zk;
        protected CopFormat m_copFileFormat;
        protected bool m_bAddHeader;
        protected string m_copFileName;
        /// <summary>
        /// Current order, used to tag UI messages and the TerminalLog written on a failed connect.
        /// </summary>
        protected Orders _order;
        protected Terminal _myTerminal;
        protected EventPunchType m_eventPunchType;
        /// <summary>
        /// Keys are the day numbers given to CreateDayTag. Each value lists that day's bell times
        /// in upload order.
        /// </summary>
        protected Dictionary<int, StringCollection> m_bellTimes; //To use when Order == Orders.LoadBellsToDevice
        #endregion

        #region Public properties
        /// <summary>
        /// Decides whether GetAllEmployeesInfo reads the ten finger slots of each user. Five models
        /// answer true.
        /// </summary>
        public bool HasFpSensor 
        {
            get
            {
                switch (Model)
                {
                    case DeviceModel.G1:
                    case DeviceModel.G2:
                    case DeviceModel.F9:
                    case DeviceModel.F9Plus:
                    case DeviceModel.Face_BL:
                        return true;
                    default: 
                        return false;
                }
            }
        }
        /// <summary>
        /// Face_BL is the only model that is true here and also in HasFpSensor, so it reads both
        /// fingers and faces.
        /// </summary>
        public bool HasFaceCamera
        {
            get
            {
                return Model == DeviceModel.Face_BL || Model == DeviceModel.Mini5000;
            }
        }
        public string Serial
        {
            get { return m_serial; }
            set { m_serial = value; }
        }
        public string Utc
        {
            get { return m_utc; }
            set { m_utc = value; }
        }
        public string CopFileName
        {
            get { return m_copFileName; }
        }
        /// <summary>
        /// Ip, Description, Port, Ethernet, Model, DeviceType and DeviceId all read and write
        /// through this object, so it must be set before any of them is used.
        /// </summary>
        public Terminal TerminalData
        {
            get { return _myTerminal; }
            set { _myTerminal = value; }
        }
        public string Ip
        {
            get { return _myTerminal.Ip; }
            set { _myTerminal.Ip = value; }
        }
        public string Description
        {
            get { return _myTerminal.Description; }
            set { _myTerminal.Description = value; }
        }
        public int Port
        {
            get { return _myTerminal.Port; }
            set { _myTerminal.Port = value; }
        }
        public int LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }
        public bool Ethernet
        {
            // Only a stored value of exactly 1 means Ethernet. Any other value selects the serial
            // connection in the connect paths.
            get { return _myTerminal.Ethernet==1; }
            set { _myTerminal.Ethernet = value.ToInt(); }
        }
        public DeviceModel Model
        {
            get { return _myTerminal.Model; }
            set { _myTerminal.Model = value; }
        }
        public DeviceType DeviceType
        {
            get { return _myTerminal.Type; }
            set { _myTerminal.Type = value; }
        }
        public EventPunchType EventPunchType
        {
            get { return m_eventPunchType; }
            set { m_eventPunchType = value; }
        }
        public string DeviceId
        {
            get { return _myTerminal.Code; }
            // Sets the terminal Code, _deviceId and _iDeviceId together. Assigning only one of the
            // fields would leave Zk calls using a stale machine number.
            set { _myTerminal.Code = value; _deviceId = value; _iDeviceId = _deviceId.StringToInt(); }
        }
        public bool MustCheckBuffer
        {
            get
            {
                // For example, always connected with 2 failures gives true, and with 3 gives
                // false. After Disconnect sets 3, it stays false until a successful connect resets
                // the count.
                return _alwaysConnected && _failedAttempts < 3;
            }
        }
        public bool AlwaysConnected
        {
            get
            {
                return _alwaysConnected;
            }
            set
            {
                // Turning this off disconnects at once, which can block the caller until the
                // worker and any running order finish.
                _alwaysConnected = value;
                if (!_alwaysConnected)
                {
                    Disconnect();
                }
            }
        }
        protected bool InternalOnline 
        {
            // Assigning the current value again does nothing. The event carries the new state and
            // the terminal code. There is no getter, so use Online or _online to read the state.
            set
            {
                if (_online != value)
                {
                    _online = value;
                    if (OnConnectionStatusChanged != null)
                    {
                        OnConnectionStatusChanged(this, new ConnectionStatusChangedEventArgs(_online, _myTerminal.Code));
                    }
                }
            }
        }
        public static string EmptyBellValue
        {
            get { return m_szEmptyBell; }
        }
        public bool Online
        {
            get
            {
                return _online;
            }
        }
        public bool IsWorking
        {
            get { return m_isWorking; }
        }
        protected string BiokeyVersion
        {
            get
            {
                string szVersion;
                // The device is queried on every read. Any reply other than "10" becomes "9", so
                // callers only ever see "9" or "10".
                Zk.GetSysOption(_iDeviceId, "~ZKFPVersion", out szVersion);
                if (szVersion != "10")
                    szVersion = "9";
                return szVersion;
            }
        }
        public bool UseOldFuncion
        {
            get
            {
                return m_useOldFunction;
            }
        }
        public List<EmployeeDeviceInfo> EmployeesToUpdate
        {
            get { return _employeesToUpload; }
            set { _employeesToUpload = value; }
        }
        public List<string> EmployeesToDelete 
        {
            get { return _employeesToDelete; }
            set { _employeesToDelete = value; }
        }
        #endregion

        /// <summary>
        /// Sets the UseOldFunction attribute based on device model, biokey version and firmware version
        /// </summary>
        private void SetUseOldFunction()
        {
            // useOld starts true and can only be switched off. For F9 and F9Plus it goes false
            // when the biokey is not 9, when the four firmware characters from position 4 read
            // above 6.6, or on the ZMM100_TFT platform with biokey 9. Face_BL, G1 and G2 only
            // check the biokey. Every other model keeps true.
            bool useOld = true;
            switch (Model)
            {
                case DeviceModel.F9:
                case DeviceModel.F9Plus:
                    {    string szFirmware = string.Empty;
                        string szbuffer = string.Empty;

                        // BiokeyVersion queries the device each time it is read, so this branch
                        // asks twice.
                        if (BiokeyVersion != "9")  useOld = false;
                        Zk.GetFirmwareVersion(_iDeviceId,ref szFirmware);
                        Zk.GetPlatform(_iDeviceId, ref szbuffer);
                        if (!string.IsNullOrEmpty(szFirmware) && Functions.Substring(szFirmware, 4, 4).StringToDouble() > 6.6) 
                            useOld = false;

                        // Together with the check above, an F9 on this platform ends with false
                        // whichever biokey it reports.
                        if (szbuffer == "ZMM100_TFT" && BiokeyVersion == "9")
                            useOld = false;
                        break;
                    }                    
                case DeviceModel.Face_BL:
                case DeviceModel.G2:
                case DeviceModel.G1:
                    {
                        if (BiokeyVersion != "9") useOld = false;
                        break;
                    }
                default:
                    break;
            }
            m_useOldFunction = useOld;
        }        

        #region Virtual Methods
        /// <summary>
        /// These members are implemented per device family. ExecuteOrders and GetAllEmployeesInfo
        /// call them without knowing the model.
        /// </summary>
        protected abstract TaskExecResultItem LoadIncidents(Orders order);
        protected abstract TaskExecResultItem DeleteIncidents();
        protected abstract TaskExecResultItem DownloadPunches();
        public abstract TaskExecResultItem LoadEmployees();        
        protected abstract bool IsNewEmployee(int employeeId);
        protected abstract void LoadAccessSettings(EmployeeDeviceInfo employee);
        protected abstract void LoadFingerprintTemplates(int deviceId, EmployeeDeviceInfo employee, bool overWriteFingerprints);
        protected abstract TaskExecResultItem DeleteEmployees();
        protected abstract bool DeleteEmployee(string employeeId);
        protected abstract bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled);
        protected abstract bool DeleteEnrollData(int code, string password);
        protected abstract void DeleteFingerprints(int code);
        public abstract bool GetUserInfo(int deviceId, out string employee, out string name, out string password, out int privileges, out bool enabled);
        public abstract bool GetUserTemplate(int deviceId, string employee, int i, out int flag, out string fingerprint, out int templateLenght);
        protected abstract bool LoadPublicHolidays();
        protected abstract TaskExecResultItem DeleteAccessSettings();
        protected abstract TaskExecResultItem UploadMessage();
        #endregion
       
        #region Events

        //Connect or Reconnect
        protected void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after bw_DoWork. Ready is always posted, and the error popup appears only once
            // failures reach 3. For example, the first two failed background connects stay silent
            // and the third shows the popup.
            RaiseNewMessage(Miscelanea.Ready, _order);

            if (_failedAttempts >= 3)
            {               
                RaiseNewMessage(string.Format("{0} {1}: {2}",
                                                Reporte.Terminal,
                                                _deviceId,
                                                Error.CannotCommunicate),
                                _order,
                                true,
                                NorreTra.PopUpMessage.PopupButtons.Ok);
            } 
        }

        //Connect or Reconnect
        protected void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // This locks the same object that ConnectSynchronous locks while it calls its connect,
            // which serializes the two connect calls on one instance.
            lock (Zk)
            {
                // Unlike ConnectSynchronous, this reuses the existing Zk, makes no RegEvent call
                // and does no TFT model check. It connects over serial at 9600 when Ethernet is
                // false.
                InternalOnline =Ethernet ? Zk.Connect_Net(Ip, Port) : Zk.Connect_Com(Port, _iDeviceId, 9600);
            }

            // On failure the error details go to IDB.Err, a CommunicationError row with all
            // counters at zero is written to the terminal history, and the failure count grows.
            if (!_online)
            {
                IDB.Err.Description = Error.CannotCommunicate;
                IDB.Err.Code = "3";
                IDB.Err.Sender = Reporte.Terminal + " " + _deviceId;

                TerminalLog tlog = new TerminalLog();
                tlog.DeviceId = _myTerminal.Code;
                tlog.order = _order;
                tlog.messageId = LogMessage.CommunicationError;
                tlog.ignored = 0;
                tlog.invalid = 0;
                tlog.misc = 0;
                tlog.newData = 0;
                tlog.updated = 0;
                tlog.DateAndTime = System.DateTime.Now;

                SaveTerminalLog(tlog, m_companyId);

                _failedAttempts += 1;
            }
            else
            {
                // On success the old-function mode is recomputed for this device and the failure
                // streak ends.
                SetUseOldFunction();

                _failedAttempts = 0;
            }
        }

        //Membership Checks
        private void Zk_OnAttTransactionEx(
                                      string enrollNumber,
                                      int isInValid,
                                      int attState,
                                      int verifyMethod,
                                      int year,
                                      int month,
                                      int day,
                                      int hour,
                                      int minute,
                                      int second,
                                      int workCode
            )
        {
            // The status query uses machine number 1, not _iDeviceId. When it reads 0, the punch
            // is dropped and no event is raised.
            int punchStatus = 0;
            Zk.GetDeviceStatus(1, (int)DeviceStatus.PunchesCapacity, ref punchStatus);
            if (punchStatus == 0)
            {
                return;
            }

            // workCode is zero-padded to the event id length before the lookup, which runs even
            // when nobody listens. enrollNumber is padded to 10 characters, so "42" becomes
            // "0000000042". The date and the time of day travel separately.
            Event evt = _manager.PunchManager.GetEvent(workCode.ToString().PadLeft(NorreTra.CodeLengths.EventId, '0'));
            if (OnNewCheckOnDevice != null)
            {
                OnNewCheckOnDevice(this, new NewCheckEventArgs(
                                                                enrollNumber.ToString().PadLeft(10, '0'),
                                                                new DateTime(year, month, day),
                                                                new TimeSpan(hour, minute, second),
                                                                evt,
                                                                _deviceId,
                                                                attState));
            }
        }
        
        #endregion

        #region Reading employees
        /// <summary>
        /// Blocks the UI thread and pumps messages with Application.DoEvents. After ReadAllUserID
        /// and ReadAllTemplate, it calls GetUserInfo until that returns false or IsCommOk fails.
        /// The final progress call passes isErr as isFinished: with three users, progress goes 0,
        /// 1, 2, 3, then GetUserInfo returns false and (true, 3, userCount) is reported.
        /// </summary>
        public List<EmployeeDeviceInfo> GetAllEmployeesInfo()
        {
            #region Fields
            List<EmployeeDeviceInfo> employeeList = new List<EmployeeDeviceInfo>();
            FingerprintTemplate fpData;
            EmployeeDeviceInfo employee;
            string employeeId = string.Empty;
            string name = string.Empty;
            string password = string.Empty;
            string tmpData = string.Empty;
            int privileges = 0;
            int fingerprintLen = 0;
            int readCount = 0;
            int userCount = 0;
            int code;
            bool enabled;
            bool isErr = false, hasemployee = false, online = false;
            #endregion

            // Same number as _iDeviceId, recomputed here and passed as the device number to
            // GetUserInfo, GetUserTemplate and GetUserFaceStr.
            code = (_deviceId).StringToInt();

            // When always connected, the current link state is used and no new connection is made.
            if (!AlwaysConnected)
                online = ConnectSynchronous();
            else
                online = _online;

            if (online)
            {
                // Can be -1 when the status query fails. It is used only as the progress maximum.
                userCount = GetUserCount(_deviceId);
                Zk.ReadAllUserID(_iDeviceId);
                Zk.ReadAllTemplate(_iDeviceId);
            }

            // IsCommOk reads the last error left by the previous iteration's finger, face and card
            // calls, so one failed call ends the loop unless it is the IO face error that was
            // flagged.
            while (online && IsCommOk())
            {
                RaiseProgressChanged(isErr, readCount, userCount);

                Application.DoEvents();
                online = GetUserInfo(code, out employeeId, out name, out password, out privileges, out enabled);

                if (online)
                {
                    string szCardNumber = string.Empty;
                    string szFace = string.Empty;

                    hasemployee = true;

                    #region Reads the user info from the device
                    employee = new EmployeeDeviceInfo();
                    employee.Fingerprints = new List<FingerprintTemplate>();
                    //fingerprints should be returned here and not in listdevicemanager
                    if (HasFpSensor)
                    {
                        // Finger slots 0 to 9. An empty slot is skipped, and IsCommOk after each
                        // one records the last error in m_lastErr.
                        for (int t = 0; t < 10; t++)
                        {
                            Application.DoEvents();
                            int nr;
                            hasemployee = GetUserTemplate(code, employeeId, t, out nr, out tmpData, out fingerprintLen);
                            if (hasemployee)
                            {
                                fpData = new FingerprintTemplate();
                                fpData.Template = tmpData;
                                fpData.FingerId = t;
                                // The biokey version is queried from the device once per stored
                                // template.
                                fpData.BiokeyVersion = GetBiokeyVersion(code);
                                fpData.EmployeeId = employeeId;
                                employee.Fingerprints.Add(fpData);
                            }
                            hasemployee = IsCommOk();
                        }
                    }

                    if (HasFaceCamera)
                    {
                        // On failure, an IO error code sets m_ignoreIOGetFaceError so that the
                        // next IsCommOk call does not end the read.
                        if (Zk.GetUserFaceStr(code, employeeId, 50, ref szFace, ref fingerprintLen))
                        { 
                            employee.FaceTemplate = szFace;
                        }
                        else
                        {
                            int l = 0;
                            Zk.GetLastError(ref l);
                            if (l == (int)DeviceError.IO)
                            {
                                m_ignoreIOGetFaceError = true;
                            }
                        }
                    }
                    // The card number and the values returned by GetUserInfo complete the record,
                    // which is then added to the list.
                    Zk.GetStrCardNumber(out szCardNumber);
                    employee.Card = szCardNumber;
                    employee.Alias = name;
                    employee.Password = password;
                    employee.Code = employeeId; //Biometrico retorna 0000000x + num
                    employee.Privileges = privileges;
                    employee.Enabled = enabled;

                    employeeList.Add(employee);
                    #endregion

                    readCount++;
                }
                else
                {
                    isErr = true;
                }
            }

            RaiseProgressChanged(isErr, readCount, userCount);

            // Only a connection opened by this method is closed. In always-connected mode the link
            // stays up.
            if (!AlwaysConnected)
            {
                Disconnect();
            }

            return employeeList;
        }
        #endregion

        #region General Utilities
        public bool IsTft()
        {
            return Zk.IsTFTMachine(_iDeviceId);
        }
        public string GetSerialNumber()
        {
            string szSerial;
            Zk.GetSerialNumber(_iDeviceId, out szSerial);
            return szSerial;
        }
        public string GetFirmwareVersion(string deviceId)
        {
            string szVersion = "";
            // A failed read returns null rather than an empty string, and IsCommOk leaves the
            // device error in m_lastErr.
            if (!Zk.GetFirmwareVersion(_iDeviceId, ref szVersion))
            {
                szVersion = null;
                IsCommOk();
            }
            return szVersion;
        }
        public int GetPunchesCount(string deviceId)
        {
            // -1 means the status query failed, and the device error is then in m_lastErr.
            int loaded = -1;
            if (!Zk.GetDeviceStatus(_iDeviceId, (int)DeviceStatus.PunchesCapacity, ref loaded))
            {
                IsCommOk();
                loaded = -1;
            }
            return loaded;
        }
        public int GetUserCount(string deviceId)
        {
            // -1 means the status query failed. GetAllEmployeesInfo uses this value as its
            // progress maximum.
            int number = -1;
            if (!Zk.GetDeviceStatus(_iDeviceId, (int)DeviceStatus.UserEnrolled, ref number))
            {
                number = -1;
                IsCommOk();
            }
            return number;
        }
        #endregion

        #region Connect Disconnect        
        /// <summary>
        /// Connects to a device using polling method. This function will hang GUI until it ends.
        /// </summary>
        /// <returns></returns>
        public bool ConnectSynchronous()
        {
            // An existing link is reused as is. Otherwise a new Zk instance replaces the previous
            // one before connecting, over TCP or over serial at 9600.
            if (_online) return true;
            Zk = new CZKEUEMClass();

            lock (Zk)
            {
                InternalOnline = Ethernet ? Zk.Connect_Net(Ip, Port) : Zk.Connect_Com(Port, _iDeviceId, 9600);
            }

            // Registration is attempted even when the connect failed.
            Zk.RegEvent(_iDeviceId, 65535);
            if (!_online)
            {
                IDB.Err.Description = Error.CannotCommunicate;
                IDB.Err.Code = "3";
                IDB.Err.Sender = Reporte.Terminal + " " + _deviceId;
                _failedAttempts += 1;
            }
            else
            {
                // A TFT device stored as model NA or G1 throws after _online is already true, so
                // SetUseOldFunction and the counter reset are skipped. Callers must catch
                // BadTerminalModelException.
                if (IsTft())
                {
                    if (Model == DeviceModel.NA || Model == DeviceModel.G1)
                        throw new BadTerminalModelException(Error.BadTerminalModel);
                }

                SetUseOldFunction();
                _failedAttempts = 0;
            }
            return _online;
        }

        /// <summary>
        /// Connects to device stablishing an asyncronous command
        /// </summary>
        public void ConnectAsynchronous()
        {
            // A call made while the worker is busy is ignored, and no message is shown. The
            // "Communicating" text appears only when a run actually starts.
            if (!m_bw.IsBusy)
            {
                m_bw.RunWorkerAsync();
                RaiseNewMessage(string.Format("{0} {1}: {2}",
                                                Reporte.Terminal,
                                                _deviceId,
                                                Miscelanea.Communicating),
                                                _order);
            }
        }
        /// <summary>
        /// Disconnect from device setting the appropriate flags and properties
        /// </summary>
        public void Disconnect()
        {
            // Returns at once if no connection object was ever created.
            if (Zk == null)
                return;

            // Busy-waits while pumping UI messages until the worker has finished and no order is
            // running.
            while (m_bw != null && (m_bw.IsBusy || m_isWorking))
            {
                System.Windows.Forms.Application.DoEvents();
            }

            // The status event fires before the device link is closed.
            InternalOnline = false;

            Zk.Disconnect();
            // Forcing 3 makes MustCheckBuffer false until a successful connect sets the count back
            // to 0.
            _failedAttempts = 3;
        }
        #endregion

        #region Execution Methods
        /// <summary>
        /// Carga los datos del array del comando en las propiedades
        /// </summary>
        /// <param name="orders"></param>
        protected void ProccessCommandArgs(DeviceCommands orders)
        {
            _order = orders.Order;

            // Data is cast according to the order, so a Data of the wrong type throws
            // InvalidCastException. Null Data keeps the previous slots and groups for
            // LoadAccessSettings and the previous format for GetPunches. It means "now" for
            // SetDateTime and an empty list for UploadMessage.
            switch (orders.Order)
            {
                case Orders.LoadEmployees:
                    _employeesToUpload = (List<EmployeeDeviceInfo>)orders.Data;
                    break;
                case Orders.DeleteEmployees:
                    _employeesToDelete = (List<string>)orders.Data;
                    break;
                case Orders.SetDateTime:
                    if (orders.Data == null)
                    {
                        date = DateTime.Now.Date;
                        time = DateTime.Now.TimeOfDay;
                    }
                    else
                    {
                        date = ((DateTime)orders.Data).Date;
                        time = ((DateTime)orders.Data).TimeOfDay;
                    }

                    break;
                case Orders.LoadIncidents:
                case Orders.LoadExternalIncidents:
                    _eventsToUpload = (List<EventDeviceInfo>)orders.Data;
                    break;
                case Orders.DeleteIncidents:
                    _eventsToDelete = (List<string>)orders.Data;
                    break;
                case Orders.LoadAccessSettings:
                    if (orders.Data != null)
                    {
                        _slots = ((DeviceAccessSettings)orders.Data).TimeSlots;
                        _groups = ((DeviceAccessSettings)orders.Data).Groups;
                    }
                    break;
                case Orders.LoadBellsToDevice:
                    // The map is keyed by device id. With {"5": times} and _deviceId "5", those
                    // times are used. For any other device, stale times are cleared so that
                    // LoadBellsToDevice uploads nothing.
                    Dictionary<string, Dictionary<int, StringCollection>> bells = (Dictionary<string, Dictionary<int, StringCollection>>)orders.Data;
                    if (bells.ContainsKey(_deviceId))
                        m_bellTimes = bells[_deviceId];
                    else //por si existe m_bellTimes
                    {
                        if (m_bellTimes != null)
                            m_bellTimes.Clear();
                    }
                    break;
                case Orders.GetPunches:
                    if (orders.Data == null)
                        break;
                    m_copFileFormat = (CopFormat)((object[])orders.Data)[0];            //0 is for CopFormat
                    m_bAddHeader = (bool)((object[])orders.Data)[1];                    //1 is for header add
                    break;
                case Orders.UploadMessage:
                    if (orders.Data != null)
                        m_privateMessages = (List<MessageDeviceInfo>)orders.Data;
                    else
                        m_privateMessages = new List<MessageDeviceInfo>();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Starts execution of a orders sent by user
        /// </summary>
        /// <param name="order">DeviceCommands object that must be executed</param>
        /// <returns>Result of the execution</returns>
        public TaskExecResultItem ExecuteOrders(DeviceCommands order)
        {
            _order = order.Order;

            ProccessCommandArgs(order);

            //The DDL of the device can show this status to hangup user input
            m_isWorking = true;

            TaskExecResultItem result = null;

            try
            {
            // Employee and incident orders follow a successful device step with DeleteState, whose
            // database result replaces Ok. LoadAccessSettings loads holidays only after slots and
            // groups succeed. An order not listed returns null, so callers must check for null
            // before reading Ok.
            switch (_order)
            {
                case Orders.GetPunches:
                case Orders.GetExternalPunches:
                    result = DownloadPunches();
                    break;
                case Orders.SetDateTime:   
                    result = SetDateTime();
                    break;
                case Orders.LoadEmployees:
                    result = LoadEmployees();
                    if (result.Ok)
                        result.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.DeleteEmployees:
                    result = DeleteEmployees();
                    if (result.Ok)
                        result.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.LoadIncidents:
                case Orders.LoadExternalIncidents:
                    result = LoadIncidents(order.Order);
                    if (result.Ok)
                        result.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.DeleteIncidents:
                    result = DeleteIncidents();
                    if (result.Ok)
                        result.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.LoadAccessSettings:
                    result = LoadSlotsGroups();
                    if (result.Ok)
                        result.Ok = LoadPublicHolidays();
                    break;
                case Orders.DeleteAccessSettings:
                    result = DeleteAccessSettings();
                    break;
                case Orders.LoadBellsToDevice:
                    result = LoadBellsToDevice();
                    break;
                case Orders.UploadMessage:
                    result = UploadMessage();
                    break;
                default:
                    break;
            }
            }
            finally
            {
                // The flag is cleared even when an order throws, so Disconnect does not wait forever.
                m_isWorking = false;
            }

            return result;
        }
        #endregion

        #region Utilities
        public void StartEnroll(string employeeId, int fingerId)
        {
            // The id goes through an int and back to text, so leading zeros are dropped. A
            // captured finger comes back through Zk_OnEnrollFingerEx.
            Zk.StartEnrollEx(employeeId.ToInt().ToString(), fingerId, 1);
        }
        /// <summary>
        /// Leer la bandera del dispositivo que indica si existen marcaciones para descargar
        /// </summary>
        public void CheckBuffer()
        {
            // If the link is down or the log read fails, the old link is closed and a background
            // reconnect is requested. The request is skipped while the worker is still busy.
            if (!_online || !ReadBuffer())
            {
                Zk.Disconnect();
                ConnectAsynchronous();
            }
        }
        /// <summary>
        /// Lee en el dispositivo la bandera de Realtime log (descarga de marcaciones)
        /// </summary>
        /// <returns></returns>
        protected bool ReadBuffer()
        {
            // Uses machine number 1. In always-connected mode every pending log entry is pulled
            // with GetRTLog until it returns false. The return value reflects only the first read.
            bool flag = Zk.ReadRTLog(1);
            if (flag && _alwaysConnected)
            {
                while (Zk.GetRTLog(1)) ;
            }
            return flag;
        }
        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every quote, so a'b becomes a''b, and null stays null. The queries here
            // apply it to ids placed inside quoted literals, while the companyId table suffixes
            // are appended without it.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        #region Raise events
        protected void RaiseSaveTerminalLogOccured(TerminalLog log)
        {
            // Each Raise helper does nothing when the event has no subscriber.
            if (SaveTerminalLogOccured != null)
            {
                SaveTerminalLogOccured(log);
            }
        }
        protected void RaiseWarningOccured(string errorMessage, string type)
        {
            if (WarningOccured != null)
            {
                WarningOccured(errorMessage, type, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        protected void RaiseNewMessage(string message,Orders order)
        {
            // These overloads chain down to the four-argument form, which passes no button
            // delegates.
            RaiseNewMessage(message, order, false);
        }
        protected void RaiseNewMessage(string message, Orders order, bool showPopup)
        {
            RaiseNewMessage(message, order, showPopup, NorreTra.PopUpMessage.PopupButtons.NoButton);
        }
        protected void RaiseNewMessage(string message, Orders order, bool showPopup, NorreTra.PopUpMessage.PopupButtons showButtons)
        {
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, showButtons, null, null));
            }
        }
        /// <summary>
        /// Same as the four-argument overload, but it forwards the yes and no button delegates to
        /// the popup.
        /// </summary>
        protected void RaiseNewMessage(string message, Orders order, bool showPopup, NorreTra.PopUpMessage.PopupButtons showButtons, NorreTra.PopUpMessage.ButtonClickDelegate yesButtonDelegate, NorreTra.PopUpMessage.ButtonClickDelegate noButtonDelegate)
        {
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, showButtons, yesButtonDelegate, noButtonDelegate));
            }
        }
        protected void RaiseProgressChanged(bool isFinished, int position)
        {
            // A maxValue of -1 tells listeners that no maximum is known.
            RaiseProgressChanged(isFinished, position, -1);
        }
        public void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
            }
        }
        #endregion

        #region Device Data Handling
        /// <summary>
        /// Determina si la ultima comunicación fue exitosa
        /// </summary>
        /// <returns></returns>
        protected bool IsCommOk()
        {
            // Every call overwrites m_lastErr. Busy counts as success.
            int e=0;
            
            Zk.GetLastError(ref e);

            m_lastErr=(DeviceError)e;
            
            bool isOk = (e == (int)DeviceError.Operation_Ok || e == (int)DeviceError.Busy);

            // The flagged face IO error is forgiven only once. With the flag set, a first IO error
            // returns true and clears the flag, and a second IO error returns false.
            if (e == (int)DeviceError.IO && m_ignoreIOGetFaceError)
            {
                isOk = true;
                m_ignoreIOGetFaceError = false;
            }

            return isOk;
        }      
        /// <summary>
        /// Envía la hora y fecha actuales del equipo al dispositivo
        /// </summary>
        protected TaskExecResultItem SetDateTime()
        {
            // Sends the date and time prepared by ProccessCommandArgs, down to whole seconds. The
            // "set" message appears only when the device accepts the time. A failure just returns
            // Ok false.
            RaiseNewMessage(Miscelanea.SettingDateTime, Orders.SetDateTime);
            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.SetDateTime);
            result.Ok = Zk.SetDeviceTime2(_iDeviceId, date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds);
            if (result.Ok)
            {
               RaiseNewMessage(Miscelanea.DateTimeSet, Orders.SetDateTime);
            }
            
            return result;
        }
        /// <summary>
        /// Construye cadena de marcaciones sin acceso
        /// </summary>
        /// <param name="szFrom"></param>
        /// <param name="szTo"></param>
        /// <returns></returns>
        protected string BuildHolidayString(string szFrom, string szTo)
        {
            // Expects at least eight characters. Characters 4 and 5 are parsed and reduced by one,
            // and characters 6 and 7 are copied. For example, "abcd0315" and "abcd0420" give
            // "02150320". Shorter or non-digit input throws.
            int n1 = int.Parse(szFrom.Substring(4, 2)) - 1;
            int n2 = int.Parse(szTo.Substring(4, 2)) - 1;
            string strResult = n1.ToString("d2") + szFrom.Substring(6, 2) + n2.ToString("d2") + szTo.Substring(6, 2);

            return strResult;
        }

        /// <summary>
        /// Loads Slots and Groups
        /// </summary>
        /// <returns></returns>
        protected TaskExecResultItem LoadSlotsGroups()
        {
            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.LoadAccessSettings);
            int itemCount = 0;
            bool res;

            // IClock terminals report success without any slot or group being sent.
            if (DeviceType == DeviceType.IClock)
            {
                result.Ok = true;
                return result;
            }
            // itemCount comes back as the number of slots stored and becomes the starting progress
            // position for groups. With 3 slots and 2 groups, group progress reports 4 and then 5.
            res = LoadSlots(out itemCount);
            if (res)
            {
                RaiseNewMessage(Miscelanea.LoadedSlots, Orders.PingDevice);
                res = LoadGroups(ref itemCount);
                if (res)
                {
                    RaiseNewMessage(Miscelanea.LoadedGroups, Orders.PingDevice);
                }
            }
            result.Ok = res;
            return result;
        }
        /// <summary>
        /// Load grupos al dispositivo
        /// </summary>
        /// <returns></returns>
        protected bool LoadGroups(ref int groupCount)
        {
            RaiseNewMessage(Miscelanea.LoadingGroups, Orders.PingDevice);

            int remainingGroups;
            IDB db = IDB.Create($"SELECT * FROM TERMINALES_GRUPOS{m_companyId} WHERE IdTerminal = '{EscapeSqlValue(_deviceId)}' ORDER BY Codigo");
            while (db.Read())
            {
                // The group number is the row's Codigo, and rows are read in Codigo order.
                remainingGroups = db.GetInt("Codigo");
                string chain;
                if (db.GetString("IdFranja1") == string.Empty)
                    chain = string.Empty;
                else
                    chain = db.GetString("IdFranja1");
                // The three slot ids are joined with colons, and an empty id leaves an empty
                // field. Slots "2", "" and "5" give "2::5".
                chain = chain + ":";
                if (db.GetString("IdFranja2") == string.Empty)
                    chain += string.Empty;
                else
                    chain += db.GetString("IdFranja2");
                chain = chain + ":";
                if (db.GetString("IdFranja3") == string.Empty)
                    chain += string.Empty;
                else
                    chain += db.GetString("IdFranja3");
                Zk.SetGroupTZStr(_iDeviceId, remainingGroups, chain);
                groupCount++;
                RaiseProgressChanged(false, groupCount);
            }
            db.CloseReader();

            RaiseProgressChanged(true, groupCount);

            // The result reflects only database errors, not whether SetGroupTZStr succeeded.
            return (!db.HasErrors);
        }
        /// <summary>
        /// Load slots to the device
        /// </summary>
        /// <returns></returns>
        protected bool LoadSlots(out int slotCount)
        {
            #region fields
            int j,i;
            string timeSlots = string.Empty;
            #endregion

            RaiseNewMessage(Miscelanea.LoadingSlots, Orders.PingDevice);

            // The first value is slot rows plus group rows, used as the progress maximum. For
            // example, 4 slots and 3 groups give 7. The variable is then reset and counts only the
            // slots the device accepts.
            slotCount = (int)IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_FRANJAS" + m_companyId + " WHERE IdTerminal='" + EscapeSqlValue(_deviceId) + "'") +
                      (int)IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_GRUPOS" + m_companyId + " WHERE IdTerminal='" + EscapeSqlValue(_deviceId) + "'");

            IDB db = IDB.Create();
            
            db.Query("SELECT Codigo, Desde1, Hasta1, Sin1, Desde2, Hasta2, Sin2, Desde3, Hasta3, Sin3, Desde4, Hasta4, Sin4, Desde5, Hasta5, Sin5, Desde6, Hasta6, Sin6, Desde7, Hasta7, Sin7 FROM TERMINALES_FRANJAS" + m_companyId + " WHERE IdTerminal='" + EscapeSqlValue(_deviceId) + "'");

            //Colocamos todos los grupos/franjas como aptos para romper marca
            //Ahora no hay forma de determinar el equipo para el cual se ordenó cargar franjas
            Zk.SetUnlockGroups(_iDeviceId, "1:2:3:4:5");

            RaiseProgressChanged(false, 0, slotCount);

            bool result = false;
            slotCount = 0;
            while (db.Read())
            {
                // The row's Codigo is the slot number on the device.
                i = db.GetString("Codigo").StringToInt();
                // Day 7 is written first and then days 1 to 6. Each day adds Desde plus Hasta, or
                // m_szNoAccessSlot when its Sin flag is set. Desde1 0800 and Hasta1 1700 add
                // "08001700".
                if (!db.GetBool("Sin7"))
                    timeSlots = db.GetString("Desde7") + db.GetString("Hasta7");
                else
                    timeSlots = m_szNoAccessSlot;
                for (j = 1; j <= 6; j++)
                {
                    if (!db.GetBool("Sin" + j))
                        timeSlots += db.GetString("Desde" + j) + db.GetString("Hasta" + j);
                    else
                        timeSlots += m_szNoAccessSlot;
                }
                // A rejected slot is not counted. The method still returns true unless the
                // database reported errors.
                result = Zk.SetTZInfo(_iDeviceId, i, timeSlots);
                if(result)
                    ++slotCount;
                RaiseProgressChanged(false, slotCount);
            }
            db.CloseReader();

            return (!db.HasErrors);
        }        
        /// <summary>
        /// Guarda bitacora de niveles de acceso
        /// </summary>
        /// <param name="szType"></param>
        /// <param name="nItems"></param>
        /// <param name="nSuccess"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        protected bool SaveLog(string szType, int nItems, int nSuccess, TerminalLog log)
        {
            // Only "slots" and "groups" fill the log. Any other type saves the log unchanged. A
            // partial load records the shortfall as ignored: 5 items with 3 stored gives newData 3
            // and ignored 2.
            switch (szType)
            {
                case "slots":
                    if (nSuccess == nItems)
                    {
                        log.DateAndTime = System.DateTime.Now;
                        log.ignored = 0;
                        log.invalid = 0;
                        log.messageId = LogMessage.SlotsLoaded;
                        log.misc = 0;
                        log.newData = nSuccess;
                        log.updated = 0;
                    }
                    else
                    {
                        log.DateAndTime = System.DateTime.Now;
                        log.ignored = nItems - nSuccess;
                        log.invalid = 0;
                        log.messageId = LogMessage.SlotsLoadIncomplete;
                        log.misc = 0;
                        log.newData = nSuccess;
                        log.updated = 0;
                    }
                    break;
                case "groups":
                    if (nSuccess == nItems)
                    {
                        log.DateAndTime = System.DateTime.Now;
                        log.ignored = 0;
                        log.invalid = 0;
                        log.messageId = LogMessage.GroupsLoaded;
                        log.misc = 0;
                        log.newData = nSuccess;
                        log.updated = 0;
                    }
                    else
                    {
                        log.DateAndTime = System.DateTime.Now;
                        log.ignored = nItems - nSuccess;
                        log.invalid = 0;
                        log.messageId = LogMessage.GroupsLoadIncomplete;
                        log.misc = 0;
                        log.newData = nSuccess;
                        log.updated = 0;
                    }
                    break;
            }
            // Saved under the company id carried by the log itself, not under m_companyId.
            return SaveTerminalLog(log, log.CompanyId);
        }
        /// <summary>
        /// Gets the arrays of not access dates
        /// </summary>
        /// <param name="terminalId">terminal code</param>
        /// <returns>array of not access dates, null if none</returns>
        public TerminalNoAccesDay[] GetTerminalNoAccessDays(string terminalId, string companyId)
        {
            // companyId selects the table, and each row's Desde and Hasta are parsed into dates.
            // With no rows the method returns an empty array.
            IDB db = IDB.Create($"SELECT Desde, Hasta FROM TERMINALES_SIN_ACCESO{companyId} WHERE IdTerminal = '{EscapeSqlValue(terminalId)}' ORDER BY IdTerminal");
            List<TerminalNoAccesDay> result = new List<TerminalNoAccesDay>();
            TerminalNoAccesDay day = new TerminalNoAccesDay();

            while (db.Read())
            {
                day.DayFrom = db.GetString("Desde").StringToDate(true);
                day.DayTo = db.GetString("Hasta").StringToDate(true);
                result.Add(day);

            }
            db.CloseReader();

            if (result == null)
                return null;
            return result.ToArray();
        }
        /// <summary>
        /// Do a log of task execution
        /// </summary>
        /// <param name="tlog"></param>
        /// <param name="companyId"></param>
        /// <returns>True if evrything ok, falso otherwise</returns>
        protected bool SaveTerminalLog(TerminalLog tlog, string companyId)
        {
            // Column names and values are parallel arrays, so a new column must be added at the
            // same index in both. The timestamp is split into Fecha and Hora, and the order and
            // message enums are stored as ints.
            string[] campos ={ "Codigo", "IdTerminal", "Fecha", "Hora", "IdOrden", "IdMensaje", "Correctos", "Ignorados", "Actualizados", "Invalidos", "Otros" };
            string[] valores ={ tlog.Id.ToString(), tlog.DeviceId, tlog.DateAndTime.Date.DateToString(), tlog.DateAndTime.TimeOfDay.TimeToString(true), ((int)tlog.order).ToString(), ((int)tlog.messageId).ToString(), tlog.newData.ToString(), tlog.ignored.ToString(), tlog.updated.ToString(), tlog.invalid.ToString(), tlog.misc.ToString() };

            return IDB.Save("TERMINALES_HISTORICO" + companyId, campos, valores);
        }
        /// <summary>
        /// Gets biokey version, 9 or 10, depending on firmware and platform versions
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        protected string GetBiokeyVersion(int deviceId)
        {
            string value = "9";
            // Same rule as BiokeyVersion but for the caller's device number: anything other than
            // "10" becomes "9".
            Zk.GetSysOption(deviceId, "~ZKFPVersion", out value);
            if (value != "10")
                value = "9";
            return value;
        }
        /// <summary>
        /// Loads bell times to device
        /// </summary>
        /// <returns></returns>
        protected TaskExecResultItem LoadBellsToDevice()
        {
            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.LoadBellsToDevice);

            // With no times for this device, the order succeeds without contacting the device.
            if (m_bellTimes == null || m_bellTimes.Count == 0)
            {
                result.Ok = true;
                return result;
            }

            bool bRes = true;
            int nOK=0;
            int nFails = 0;
            string szOpt = null;
            string szVal = null;
            int c = 0;

            RaiseNewMessage(Miscelanea.BellsUpload, Orders.LoadBellsToDevice, false, NorreTra.PopUpMessage.PopupButtons.NoButton);

            RaiseProgressChanged(false, c, m_bellTimes.Count);
            // Within each day, times get indexes 0, 1, 2 and so on, which CreateDayTag turns into
            // option names. Progress counts days, not individual times.
            foreach (var bell in m_bellTimes)
            {
                int bellIdx = 0;
                foreach (string time in bell.Value)
                {
                    CreateBellDayAndTime(out szOpt, out szVal, bell.Key, time, bellIdx++);
                    bRes = true;
                    // The first rejected option stops everything. A popup is shown, a LoadBellsErr
                    // log row records nOK and nFails, and Ok false is returned without a refresh
                    // or restart.
                    if (!Zk.SetSysOption(_iDeviceId, szOpt, szVal))
                    {
                        IsCommOk();
                        nFails++;
                        bRes = false;
                        RaiseNewMessage(Miscelanea.BellsUploadFailed, Orders.LoadBellsToDevice, true, NorreTra.PopUpMessage.PopupButtons.NoButton);
                        SaveTerminalLog(new TerminalLog(_deviceId, Orders.LoadBellsToDevice, LogMessage.LoadBellsErr, nOK, nFails, 0, 0, 0, DateTime.Now), m_companyId);
                        result.Ok = bRes;
                        RaiseProgressChanged(true, m_bellTimes.Count);
                        return result;
                    }
                    ++nOK;
                }
                RaiseProgressChanged(false, ++c);
            }
            RaiseProgressChanged(true, m_bellTimes.Count);
            Zk.RefreshData(_iDeviceId); //Just to be sure, no need to do IsCommOk
            // The device is restarted only after every bell has been written.
            Zk.RestartDevice(_iDeviceId);

            result.Ok = bRes;
            return result;
        }
        /// <summary>
        /// Creates day, time and preformatted strings for get sys option
        /// </summary>
        /// <param name="szOpt"></param>
        /// <param name="szVal"></param>
        /// <param name="nBellDay"></param>
        /// <param name="szBellTime"></param>
        /// <param name="idx"></param>
        protected void CreateBellDayAndTime(out string szOpt, out string szVal, int nBellDay, string szBellTime, int idx)
        {
            szOpt = CreateDayTag(nBellDay, idx);
            szVal = CreateBellTimeTag(szBellTime);
        }
        /// <summary>
        /// Creates time tag for LoadBellsToDevice utility
        /// </summary>
        /// <param name="szBellTime"></param>
        /// <returns></returns>
        protected string CreateBellTimeTag(string szBellTime)
        {
            TimeSpan time = TimeSpan.Zero;
            string result = string.Empty;
            // The empty-bell marker is sent as is. Any other time is encoded as hours times 256
            // plus minutes, so 8 h 30 min gives 2078.
            if (szBellTime == m_szEmptyBell) //por defecto es por plataforma
                result = szBellTime;
            else
            {
                time = szBellTime.StringToTime();
                result = (time.Hours * 256 + time.Minutes).ToString();
            }
            return result;
        }
        /// <summary>
        /// Creates day tag for LoadBellsToDevice utility
        /// </summary>
        /// <param name="nDay"></param>
        /// <returns></returns>
        protected string CreateDayTag(int nDay, int nBellIdx)
        {
            // Each day has twelve consecutive option numbers. Day 2 with index 3 gives
            // "WDAutoAlarm28". More than twelve times in one day would reuse the next day's first
            // number.
            return "WDAutoAlarm" + (12 * nDay + 1 + nBellIdx);
        }     
        /// <summary>
        /// sends order to open door to device
        /// </summary>
        /// <returns></returns>
        public bool OpenDoor()
        {
            // The result is the device's answer to the unlock request.
            return Zk.ACUnlock(_iDeviceId, 5); //second parameter in time in seconds  
        }
        #region Virtual Methods
        /// <summary>
        /// PROVISIONAL
        /// </summary>
        /// <param name="deviceId"></param>
        public void LoadEmployeeFace(int deviceId, string face)
        { }
        /// <summary>
        /// PROVISIONAL
        /// </summary>
        /// <param name="employee"></param>
        public void GetEmployeeFace(ref EmployeeDeviceInfo employee)
        { }
        #endregion
        public static bool DeleteState(string companyId, DeviceCommands order)
        {
            string[] employees = null;
            string terminals = string.Empty;
            string data = string.Empty;
            // Employee orders clear EMPLEADOS_ESTADO rows, and every other order clears
            // INCIDENCIAS_ESTADO rows.
            string table = (order.Order == Orders.LoadEmployees || order.Order == Orders.DeleteEmployees) ? "EMPLEADOS_ESTADO" + companyId : "INCIDENCIAS_ESTADO" + companyId;
            int loadRemove;
            // Load orders delete rows with Estado 1 and need non-null Data to collect their codes.
            // The others delete Estado 0 rows and filter by code only when Data is present.
            switch (order.Order)
            {
                case Orders.LoadEmployees:
                    employees = ((List<EmployeeDeviceInfo>)order.Data).Select(item => item.Code).ToArray();
                    loadRemove = 1;
                    break;
                case Orders.LoadIncidents:
                case Orders.LoadExternalIncidents:
                    employees = ((List<EventDeviceInfo>)order.Data).Select(item => item.Code).ToArray();
                    loadRemove = 1;
                    break;
                default:
                    loadRemove = 0;
                    if(order.Data!=null)
                        employees = ((List<string>)order.Data).ToArray();
                    break;
            }

            // A non-null list adds a Codigo filter with its codes; a null list adds no Codigo
            // filter at all.
            if (employees != null)
            {
                // Codes are escaped and joined with "' ,'", so codes "01" and "02" give "AND
                // Codigo IN ('01' ,'02')". An empty list gives IN (''), which matches only empty
                // codes.
                data = string.Format("AND Codigo IN ('{0}')", string.Join("' ,'", employees.Select(code => EscapeSqlValue(code)).ToArray()));
            }

            if (order.Terminals != null)
                terminals = string.Format("AND IdTerminal IN ('{0}')", string.Join("' ,'", order.Terminals.Select(terminal => EscapeSqlValue(terminal)).ToArray()));

            // For example, LoadEmployees for terminal "5" becomes DELETE FROM EMPLEADOS_ESTADO
            // plus the company suffix, WHERE Estado = 1 AND Codigo IN (...) AND IdTerminal IN
            // ('5'). The result becomes the order's Ok in ExecuteOrders.
            return IDB.NonQuery(string.Format("DELETE FROM {0} WHERE Estado = {1} {2} {3}", table, loadRemove, data, terminals));
        }
        #endregion
    }
}
