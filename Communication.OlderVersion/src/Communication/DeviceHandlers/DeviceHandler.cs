/*
 * Wraps one terminal behind the zkemkeeper SDK object Zk. It connects over the network or a serial
 * port, reads employees, fingerprints, faces and cards back from the terminal, and pushes time
 * slots, groups, bells, messages and the date and time to it. Orders arrive as DeviceCommands:
 * ProccessCommandArgs unpacks their payload into handler fields, then ExecuteOrders connects,
 * dispatches to concrete or abstract device steps, and disconnects unless AlwaysConnected is set.
 * ExecuteOrdersAsync runs the same path on a background worker. Connection state is shared through
 * _online, _failedAttempts and m_isWorking, which the connect paths, Disconnect and
 * MustCheckBuffer all read, while progress, messages and results reach callers only through
 * events.
 */
namespace Communication.DeviceHandlers
{
    using BD;
    using Communication;
    using Communication.Exceptions;
    using Communication.Idioma;
    using Communication.DeviceClasses;
    using CommonData.Communications;
    using CommonData.Devices;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Utils;
    using BrabeTro;
    using zkemkeeper;
    using NorreTra;
    using NorreTra.Communication;
    using NorreTra.PopUpMessage;
    using NorreTra.ExtensionMethods;

    public abstract partial class DeviceHandler
    {
        #region Global vars
        
        /// <summary>
        /// Bell value that CreateBellTimeTag passes through unchanged instead of converting it to
        /// the packed hour and minute number; also exposed through EmptyBellValue.
        /// </summary>
        protected const string m_szEmptyBell = "6204";
        /// <summary>
        /// Eight-character segment that LoadSlots writes for any day whose Sin flag is set, in
        /// place of that day's from and to pair.
        /// </summary>
        protected const string m_szNoAccessSlot = "23002200";
        protected const int m_nHolidays = 24;
        /// <summary>
        /// Recomputed by SetUseOldFunction after every successful connect and read through
        /// UseOldFuncion.
        /// </summary>
        private bool m_useOldFunction;
        /// <summary>
        /// Worker behind ConnectAsynchronous; Disconnect waits until it is idle before closing the
        /// SDK connection.
        /// </summary>
        protected BackgroundWorker m_bw;
        /// <summary>
        /// Worker behind ExecuteOrdersAsync; its completion handler turns the result or error into
        /// OnExecuteOrdersAsyncFinished.
        /// </summary>
        protected BackgroundWorker m_executeOrdersBW;
        /// <summary>
        /// Numeric form of _deviceId, kept in step by the DeviceId setter and passed as the machine
        /// number to most SDK calls.
        /// </summary>
        protected int _iDeviceId;
        protected int lastError;
        /// <summary>
        /// Counts consecutive failed connects: it is reset to 0 on success and forced to 3 by
        /// Disconnect. It is volatile because the connect worker thread writes it while other
        /// threads read it in MustCheckBuffer.
        /// </summary>
        protected volatile int _failedAttempts;
        protected bool _alwaysConnected;
        protected string m_companyId;
        protected string _deviceId;
        protected string m_serial;
        protected string m_utc;
        protected CommunicationManagerBase _manager;
        /// <summary>
        /// Written only through InternalOnline, so each change of state raises
        /// OnConnectionStatusChanged.
        /// </summary>
        protected volatile bool _online;
        /// <summary>
        /// True while ExecuteOrders is dispatching; Disconnect pumps messages until it clears.
        /// </summary>
        protected volatile bool m_isWorking;
        /// <summary>
        /// Target date for SetDateTime, filled together with time by ProccessCommandArgs when a
        /// SetDateTime order arrives.
        /// </summary>
        protected DateTime date;
        protected TimeSpan time;
        protected List<EmployeeDeviceInfo> _employeesToUpload;
        protected List<string> _employeesToDelete;
        protected List<EventDeviceInfo> _eventsToUpload;
        protected List<string> _eventsToDelete;
        protected List<WeekTimeSlots> _slots;
        protected List<TimeSlotGroup> _groups;
        protected List<MessageDeviceInfo> m_privateMessages;
        /// <summary>
        /// Last SDK error recorded by IsCommOk; GetAllEmployeesInfo throws with it when reading
        /// fails on a code IsCommOk rejects.
        /// </summary>
        protected DeviceError m_lastErr;
        /// <summary>
        /// Replaced by ConnectSynchronous on every fresh connect, which is why the event handlers
        /// are attached again there.
        /// </summary>
        protected zkemkeeper.CZKEMClass Zk;
        protected CopFormat m_copFileFormat;
        protected bool m_bAddHeader;
        protected string m_copFileName;
        /// <summary>
        /// Order currently being processed; used to tag messages and history rows and to build a
        /// failed result when the async worker throws.
        /// </summary>
        protected Orders _order;
        protected Terminal _myTerminal;
        /// <summary>
        /// Bell times for this terminal keyed by day number, each collection holding that day's
        /// times in slot order; filled from a Bells order.
        /// </summary>
        protected Dictionary<int, StringCollection> m_bellTimes;
        protected EventPunchType m_eventPunchType;
        
        #endregion

        #region Properties

        /// <summary>
        /// Decided from the configured Model alone, without asking the device.
        /// </summary>
        public bool HasFpSensor
        {
            get
            {
                switch (Model)
                { 
                    case DeviceModel.ZMM100:
                    case DeviceModel.ZMM200:
                    case DeviceModel.ZMM300:
                    case DeviceModel.ZMM310:
                    case DeviceModel.ZMM500:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// ZMM300 appears here and in HasFpSensor, while ZMM320 gets a face camera but no
        /// fingerprint sensor.
        /// </summary>
        public bool HasFaceCamera
        {
            get
            {
                return Model == DeviceModel.ZMM300 || Model == DeviceModel.ZMM320;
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
        /// Ip, Description, Port, Ethernet, Model, DeviceType and DeviceId all forward to this
        /// object, so it must be assigned before any of them is read or set.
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
            // The terminal stores the link type as an int: 1 reads as network, and any other value
            // reads as serial.
            get { return _myTerminal.Ethernet == 1; }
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

        [MinimumFingerPrintsVersionNeeded(DelphiMinimumVersion = "5.0.0.0")]
        public EventPunchType EventPunchType
        {
            get { return m_eventPunchType; }
            set { m_eventPunchType = value; }
        }

        public string DeviceId
        {
            get { return _myTerminal.Code; }
            // Keeps the terminal code, _deviceId and the numeric _iDeviceId in step; SDK calls use
            // _iDeviceId, so the code should be changed only through this setter.
            set
            {
                _myTerminal.Code = value;
                _deviceId = value;
                _iDeviceId = _deviceId.StringToInt();
            }
        }

        public bool MustCheckBuffer
        {
            // Because Disconnect sets the counter to 3, this stays false after a disconnect until
            // a connect succeeds and resets the counter to 0.
            get { return _alwaysConnected && _failedAttempts < 3; }
        }

        public bool AlwaysConnected
        {
            get { return _alwaysConnected; }
            // Turning the flag off disconnects at once; turning it on does not open a connection.
            set
            {
                _alwaysConnected = value;
                if (!_alwaysConnected)
                    Disconnect();
            }
        }

        protected bool InternalOnline
        {
            // The event fires only when the value really changes, so a run of failed connects
            // produces a single offline notification.
            set
            {
                if (_online != value)
                {
                    _online = value;
                    if (OnConnectionStatusChanged != null)
                        OnConnectionStatusChanged(this, new ConnectionStatusChangedEventArgs(_online, _myTerminal.Code));
                }
            }
        }

        public static string EmptyBellValue
        {
            get { return m_szEmptyBell; }
        }

        public bool Online
        {
            get { return _online; }
        }

        public bool IsWorking
        {
            get { return m_isWorking; }
        }

        protected string BiokeyVersion
        {
            // Reads the device's fingerprint algorithm option; any answer other than "10",
            // including none, is reported as "9". GetBiokeyVersion does the same for an explicit
            // device number.
            get
            {
                string val;
                Zk.GetSysOption(_iDeviceId, "~ZKFPVersion", out val);
                if (val != "10") //or not 10 
                {
                    val = "9";
                }
                return val;
            }
        }

        public bool UseOldFuncion
        {
            get { return m_useOldFunction; }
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

        #region Events

        public event NewMessage ShowNewMessage;
        public event ProgressChanged ReportProgressChanged;
        public event NewCheckOnDevice OnNewCheckOnDevice;
        public event ConnectionStatusChanged OnConnectionStatusChanged;
        public event WarningOccuredEventHandler WarningOccured;
        public event SaveTerminalLogEventHandler SaveTerminalLogOccured;
        [MinimumFingerPrintsVersionNeeded(DelphiMinimumVersion = "5.0.0.0")]
        public event OnEnrollFinger OnEnrollFinger;
        [MinimumFingerPrintsVersionNeeded(DelphiMinimumVersion = "6.36.0.0", USMinimumVersion = "0.3.34.0")]
        public event OnEnrollFingerFailed OnEnrollFingerFailed;
        public event AsyncProcessFinished OnExecuteOrdersAsyncFinished;

        #endregion

        #region Construct / Destruct

        public DeviceHandler()
		{
			// Creates the SDK object, wires both background workers to their work and completion
			// handlers, and subscribes to the SDK's transaction and enroll events.
			// ConnectSynchronous repeats the SDK part each time it replaces Zk.
			Zk = new CZKEMClass();
			#region Bw

			m_bw = new BackgroundWorker();
			m_bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			m_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

			#endregion
			#region ExecuteOrdersBw

			m_executeOrdersBW = new BackgroundWorker();
			m_executeOrdersBW.DoWork += new DoWorkEventHandler(DoWork_ExecuteOrdersAsync);
			m_executeOrdersBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_executeOrdersBW_RunWorkerCompleted);

			#endregion
			#region Event registration

			Zk.OnAttTransactionEx += new zkemkeeper._IZKEMEvents_OnAttTransactionExEventHandler(Zk_OnAttTransactionEx);
            Zk.OnEnrollFinger += new _IZKEMEvents_OnEnrollFingerEventHandler(Zk_OnEnrollFinger);
            Zk.OnEnrollFingerEx += new _IZKEMEvents_OnEnrollFingerExEventHandler(Zk_OnEnrollFingerEx);
            
            #endregion
		}
    
	    #endregion

        #region Abstract Methods

        /// <summary>
        /// Device-specific steps called by ExecuteOrders and GetAllEmployeesInfo. GetUserInfo is
        /// called repeatedly until it returns false, and GetUserTemplate is asked for finger
        /// indexes 0 to 9.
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
        public abstract bool GetUserTemplate(int deviceId, string employee, int i, out int flag, out string fingerprint, out int templateLenght, int biokeyVersion);

        protected abstract bool LoadPublicHolidays();
        protected abstract TaskExecResultItem DeleteAccessSettings();

        protected abstract TaskExecResultItem UploadMessage();
        #endregion

        #region Async enroll methods

        private void m_executeOrdersBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            // If ExecuteOrders threw, a failed result built for the current _order replaces
            // e.Result, so subscribers get a result item rather than the exception.
            TaskExecResultItem result;
            if (e.Error != null)
            {
                result = TaskExecResult.CreateTaskResultItem(_order);
                result.Ok = false;
            }
            else
                result = (TaskExecResultItem)e.Result;

            if (OnExecuteOrdersAsyncFinished != null)
            {
                OnExecuteOrdersAsyncFinished((DeviceHandlers.DeviceHandler)this, result);
            }
        }

        [MinimumFingerPrintsVersionNeeded(DelphiMinimumVersion = "6.36.0.0", USMinimumVersion = "0.3.34.0")]
        private void Zk_OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength)
        {
            // A zero result takes the success path and reads the enrolled template back. A nonzero
            // result raises the failure event.
            if (actionResult == 0)
            {
                if (OnEnrollFinger != null)
                {
                    string fingerprint;                    
                    int flag;
                    // Reads back the template just enrolled; flag and templateLength are
                    // overwritten by the call and only the template text is passed on. The read
                    // happens only when someone subscribes to OnEnrollFinger.
                    GetUserTemplate(
                        _iDeviceId,
                        enrollNumber,
                        fingerIndex,
                        out flag,
                        out fingerprint,
                        out templateLength,
                        int.Parse(GetBiokeyVersion(_iDeviceId)));

                    OnEnrollFinger(enrollNumber, fingerIndex, fingerprint);
                }
            }
            else
            {
                if (OnEnrollFingerFailed != null)
                    OnEnrollFingerFailed();
            }
        }

        #endregion

        #region Async connection methods

        protected void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The Ready message follows every async connect attempt, successful or not; the OK
            // popup is added only once _failedAttempts has reached 3.
            RaiseNewMessage(Miscelanea.Ready, _order);
            if (_failedAttempts >= 3)
                RaiseNewMessage(string.Format("{0} {1}: {2}", Reporte.Terminal, _deviceId, Error.CannotCommunicate),
                    _order, true, PopupButtons.OK);
        }

        protected void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (Zk)
            {
                // Network when Ethernet is set, otherwise the serial port number at 9600 baud with
                // the numeric device id.
                if (Ethernet)
                    InternalOnline = Zk.Connect_Net(Ip, Port);
                else
                    InternalOnline = Zk.Connect_Com(Port, _iDeviceId, 9600);
            }
            // On failure the error is published through IDB.Err, a CommunicationError row goes to
            // the terminal history, and the counter is raised. On success the old or new function
            // choice is refreshed for this firmware and the counter is reset.
            if (!_online)
            {
                IDB.Err.Description = Error.CannotCommunicate;
                IDB.Err.Code = "3";
                IDB.Err.Sender = Reporte.Terminal + " " + _deviceId;
                TerminalLog tLog = new TerminalLog();
                tLog.DeviceId = _myTerminal.Code;
                tLog.order = _order;
                tLog.messageId = LogMessage.CommunicationError;
                tLog.ignored = 0;
                tLog.invalid = 0;
                tLog.misc = 0;
                tLog.newData = 0;
                tLog.updated = 0;
                tLog.DateAndTime = DateTime.Now;
                SaveTerminalLog(tLog, m_companyId);
                _failedAttempts++;
            }
            else
            {
                SetUseOldFunction();
                _failedAttempts = 0;
            }
        }

        #endregion

        #region TransactionEvents

        private void Zk_OnAttTransactionEx(string enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second, int workCode)
        {
            // Queries a device status first and drops the punch when that value is zero, so no
            // check event is raised for it.
            int isOnline = 0;
            Zk.GetDeviceStatus(1, 6, ref isOnline);
            if (isOnline == 0)
            {
                return;
            }
            
            // The work code is left-padded with zeros to the event id length to find its event;
            // for a length of 3, work code 7 becomes "007". The enroll number is padded to ten
            // digits, and date and time are passed as separate parts.
            Event punchEvent = _manager.PunchManager.GetEvent(workCode.ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.EventId, '0'));
            if (OnNewCheckOnDevice != null)
                OnNewCheckOnDevice(this, new NewCheckEventArgs(enrollNumber.ToString().PadLeft(10, '0'), new DateTime(year, month, day),
                    new TimeSpan(hour, minute, second), punchEvent, _deviceId, attState));
        }

        #endregion

        #region Misc

        public List<EmployeeDeviceInfo> GetAllEmployeesInfo()
        {
            // Reads every user on the terminal into a list: IDs, name, password, privileges and
            // enabled flag, plus up to ten templates with a sensor, a face template with a camera,
            // and a card number. Connection failure and rejected SDK errors throw, and progress is
            // reported at the start, per user, and at the end.
            EmployeeDeviceInfo data;
            List<EmployeeDeviceInfo> listData;
            FingerprintTemplate fpData;
            string code = string.Empty,
                str = string.Empty,
                pwd = string.Empty;
            string bioVersion = "9";
            listData = new List<EmployeeDeviceInfo>();
            string name = string.Empty;
            int privileges = 0;
            int length = 0;
            int flag = 0;
            int userCount = 0;

            bool enabled, registered, overWritePics;

            int iDeviceId = _deviceId.StringToInt();
            enabled = false; registered = false; overWritePics = false;
            //connect
            if (!_alwaysConnected)
            {
                registered = ConnectSynchronous();
            }            
            else
                registered = _online;
            //get data
            if (!registered)
                throw new Exception(IDB.Err.Description);
            if (registered)
            {   
                //disable current device                
                Zk.EnableDevice(_deviceId.ToInt(), false);

                //recolectar todos los empleados...

                userCount = GetUserCount(_deviceId);
                // ReadAllUserID, and ReadAllTemplate when a sensor exists, come before the
                // per-user reads below. If either fails, IsCommOk decides whether to go on, since
                // it accepts several error codes as success.
                registered = Zk.ReadAllUserID(_iDeviceId);

                if (registered && HasFpSensor)
                {
                    registered = Zk.ReadAllTemplate(_iDeviceId);
                }
                if (!registered)
                    registered = IsCommOk();
            }

            if (registered && HasFpSensor)
            {
                // bioVersion stays "9" unless the device reports "10", and that value is stored on
                // each template read.
                bioVersion = GetBiokeyVersion(iDeviceId);
            }

            // overWritePics doubles as the isFinished flag: it is false for the start and per-user
            // reports and set true only for the final one.
            RaiseProgressChanged(overWritePics, 1, userCount);
            while (registered)
            {
                RaiseProgressChanged(overWritePics, 1);
                Application.DoEvents();
                // GetUserInfo returning false ends the loop. Inside the body registered is
                // overwritten again by GetStrCardNumber and then GetUserValidDate, and the last of
                // these decides whether another user is read.
                registered = GetUserInfo(
                    iDeviceId,
                    out code,
                    out name,
                    out pwd,
                    out privileges,
                    out enabled);
                if (registered)
                {
                    string card = string.Empty;
                    string faceStr = string.Empty;
                    data = new EmployeeDeviceInfo();
                    data.Fingerprints = new List<FingerprintTemplate>();

                    //get fingerprints
                    if (HasFpSensor)
                    {
                        // All ten finger slots are tried. A failed read only records the error
                        // through IsCommOk and leaves that slot out, so an employee can come back
                        // with anywhere from zero to ten templates.
                        for (int i = 0; i < 10; i++) //10 fingerprints
                        {
                            Application.DoEvents();
                            if (GetUserTemplate(iDeviceId, code, i, out flag,
                                out str, out length, bioVersion.ToInt()))
                            {
                                fpData = new FingerprintTemplate();
                                fpData.Template = str;
                                fpData.FingerId = i;
                                fpData.BiokeyVersion = bioVersion;
                                fpData.EmployeeId = code;

                                data.Fingerprints.Add(fpData);
                            }
                            else
                                IsCommOk();
                        }
                    }

                    if (HasFaceCamera)
                    {
                        // On failure the SDK error is fetched but not stored, and FaceTemplate
                        // stays unset.
                        if (Zk.GetUserFaceStr(iDeviceId, code, 50, ref faceStr, ref length))
                        {
                            data.FaceTemplate = faceStr;
                        }
                        else
                        {
                            int err = 0;
                            Zk.GetLastError(ref err);
                        }
                    }

                    registered = Zk.GetStrCardNumber(out card);
                    data.Card = card;
                    //end getting fingerprints
                    data.Alias = !string.IsNullOrEmpty(name) ? GetAliasFromDevice(name) : code; //with the id, we did out employee id
                    data.Password = pwd;
                    data.Code = code;
                    data.Privileges = privileges;
                    data.Enabled = enabled;

                    //save
                    listData.Add(data);

                    // Overridable hook; the base version returns true, so by default the loop
                    // moves on to the next GetUserInfo call.
                    registered = GetUserValidDate(data);
                }
            }
            // A false flag after the loop is judged again by IsCommOk, so an SDK code it accepts
            // does not lead to the exception below. Only a rejected code with m_lastErr other than
            // Success throws, after the connection is closed.
            if (!registered)
                registered = IsCommOk();
            overWritePics = true;
            RaiseProgressChanged(overWritePics, 1, userCount);
            if (!AlwaysConnected)
            {
                Disconnect();
            }

            if (!registered && m_lastErr != DeviceError.Success)
            {
                throw new Exception(string.Format("There was an error when retrieving data from the terminal. The error returned was {0}", m_lastErr));
            }

            return listData;
        }

        protected virtual string GetAliasFromDevice(string strName)
        {
            // Base behaviour keeps the device name as the alias; subclasses can override it.
            return strName;
        }

        protected virtual bool GetUserValidDate(EmployeeDeviceInfo data)
        {
            return true;
        }

        public bool IsTft()
        {
            // ConnectSynchronous uses this to reject ZMM100 configurations on TFT machines.
            return Zk.IsTFTMachine(_iDeviceId);
        }

        /// <summary>
        /// returns the device's serial number
        /// </summary>
        /// <returns>null if there was an error, non-empty string if success</returns>
        public string GetSerialNumber()
        {
            string nRet;
            // Reads the serial of _iDeviceId and returns whatever the SDK placed in the out value.
            Zk.GetSerialNumber(_iDeviceId, out nRet);
            return nRet;
        }

        /// <summary>
        /// returns the device's firmware version
        /// </summary>
        /// <returns>null if there was an error, non-empty string if success</returns>
        public string GetFirmwareVersion(string deviceId)
        {
            string firmwareVersion = "";
            // On failure the result becomes null, after IsCommOk records the SDK error in
            // m_lastErr.
            if (!Zk.GetFirmwareVersion(_iDeviceId, ref firmwareVersion))
            {
                firmwareVersion = null;
                IsCommOk();
            }
            return firmwareVersion;
        }

        public int GetPunchesCount(string deviceId)
        {
            int count = -1;
            // Gives -1 whenever the status query fails, after IsCommOk records the error.
            if (!Zk.GetDeviceStatus(_iDeviceId, 6, ref count))
            {
                IsCommOk();
                count = -1;
            }
            return count;
        }

        /// <summary>
        /// Returns the amount of users currently loaded into the device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns>the lof users, or -1 if ther was an error</returns>
        public int GetUserCount(string deviceId)
        {
            int count = -1;
            if (!Zk.GetDeviceStatus(_iDeviceId, 2, ref count))
            {
                count = -1;
                IsCommOk();
            }
            return count;
        }

        /// <summary>
        /// Use this function to synchronously connect to the terminal
        /// </summary>
        public bool ConnectSynchronous()
        {
            // Returns at once when already online, keeping the existing SDK object and its
            // subscriptions.
            if (_online)
            {
                return true;
            }
            
            // A new SDK object replaces the old one and gets the same three handlers as in the
            // constructor before connecting.
            Zk = new CZKEMClass();
            Zk.OnAttTransactionEx += new zkemkeeper._IZKEMEvents_OnAttTransactionExEventHandler(Zk_OnAttTransactionEx);
            Zk.OnEnrollFinger += new _IZKEMEvents_OnEnrollFingerEventHandler(Zk_OnEnrollFinger);
            Zk.OnEnrollFingerEx += new _IZKEMEvents_OnEnrollFingerExEventHandler(Zk_OnEnrollFingerEx);
            lock (Zk)
            {
                if (Ethernet)
                    InternalOnline = Zk.Connect_Net(Ip, Port);
                else
                    InternalOnline = Zk.Connect_Com(Port, _iDeviceId, 9600);
            }
            // Event registration runs whether or not the connect succeeded.
            Zk.RegEvent(_iDeviceId, 65535);//Register All Events
            if (!_online)
            {
                // Same failure handling as the background connect, but no terminal history row is
                // written here.
                IDB.Err.Description = Error.CannotCommunicate;
                IDB.Err.Code = "3";
                IDB.Err.Sender = Reporte.Terminal + " " + _deviceId;
                _failedAttempts++;
            }
            else
            {
                // On a TFT machine, a configured ZMM100 or ZMM100_TFT model raises
                // BadTerminalModelException; this happens after the connection is already marked
                // online.
                if (IsTft())
                {
                    if (Model == (CommonData.Devices.DeviceModel.ZMM100) ||
                        Model == (CommonData.Devices.DeviceModel.ZMM100_TFT))
                    {
                        throw new Communication.Exceptions.BadTerminalModelException(Communication.Idioma.Error.BadTerminalModel);
                    }
                }
                
                SetUseOldFunction();
                _failedAttempts = 0;
            }
            return _online;
        }

        /// <summary>
        /// use this method to asynchronously connect to the terminal
        /// </summary>
        public void ConnectAsynchronous()
        {
            // A call made while a connect is still running is ignored and shows no message.
            if (!m_bw.IsBusy)
            {
                m_bw.RunWorkerAsync();
                RaiseNewMessage(string.Format("{0} {1}: {2}", Reporte.Terminal, _deviceId, Miscelanea.Communicating),
                    _order);
            }
        }

        /// <summary>
        /// Use this method top sever the connection to the terminals
        /// after performing any operations
        /// </summary>
        public void Disconnect()
        {
            // Returns early when there is no SDK object yet.
            if (Zk == null){
                return;}

            // Pumps the message loop until the connect worker is idle and no order is executing,
            // so the SDK connection is not closed in the middle of an operation.
            while (m_bw != null && (m_bw.IsBusy || m_isWorking))
            {
                Application.DoEvents();
            }
            InternalOnline = false;
            Zk.Disconnect();
            // Setting the counter to 3 makes MustCheckBuffer false. It also means the next failed
            // async connect already meets the popup threshold in bw_RunWorkerCompleted.
            _failedAttempts = 3;
        }

        #endregion

        #region Execute Orders
        

        protected void ProccessCommandArgs(DeviceCommands orders)
        {
            // Unpacks orders.Data into the fields the matching execution step reads. Data must
            // have the type each case casts to, or an InvalidCastException follows; orders with no
            // case here leave the fields untouched.
            _order = orders.Order;

            switch (orders.Order)
            {
                case Orders.Employee:
                    _employeesToUpload = (List<EmployeeDeviceInfo>)orders.Data;
                    break;
                case Orders.DeleteEmployee:
                    _employeesToDelete = (List<string>)orders.Data;
                    break;
                case Orders.SetDateTime:
                    // A null payload means now; otherwise the DateTime is split into date and time
                    // of day for SetDateTime.
                    if (orders.Data != null)
                    {
                        date = ((DateTime)orders.Data).Date;
                        time = ((DateTime)orders.Data).TimeOfDay;
                    }
                    else
                    {
                        date = DateTime.Now.Date;
                        time = DateTime.Now.TimeOfDay;
                    }
                    break;
                case Orders.Alarm:
                    break;
                case Orders.Incidence:
                case Orders.AutomaticIncidence:
                    _eventsToUpload = (List<EventDeviceInfo>)orders.Data;
                    break;
                case Orders.DeleteIncidemce:
                    _eventsToDelete = (List<string>)orders.Data;
                    break;
                case Orders.SendBellSchedules:
                    break;
                case Orders.DeleteBellSchedules:
                    break;
                case Orders.AccesSettings:
                    if (orders.Data != null)
                    {
                        _slots = ((DeviceAccessSettings)orders.Data).TimeSlots;
                        _groups = ((DeviceAccessSettings)orders.Data).Groups;
                    }
                    break;
                case Orders.Bells:
                    // Bell data covers all terminals keyed by device id. When this terminal is
                    // missing, earlier times are cleared, so LoadBellsToDevice finds nothing to
                    // send and reports success.
                    Dictionary<string, Dictionary<int, StringCollection>> dataDic =
                        (Dictionary<string, Dictionary<int, StringCollection>>)orders.Data;
                    if (dataDic.ContainsKey(_deviceId))
                    {
                        m_bellTimes = dataDic[_deviceId];
                    }
                    else
                    {
                        if (m_bellTimes != null)
                            m_bellTimes.Clear();
                    }
                    break;
                case Orders.DownloadCOP: //download cop
                    // The COP payload is an object array holding the file format first and the
                    // add-header flag second.
                    if (orders.Data != null)
                    {
                        //convert tuple
                        m_copFileFormat = (CopFormat)((object[])orders.Data)[0];
                        m_bAddHeader = (bool)((object[])orders.Data)[1];
                    }

                    break;
                case Orders.PrivateMsg:
                    // A null payload becomes an empty list, so UploadMessage receives a list in
                    // every case.
                    if (orders.Data != null)
                        m_privateMessages = ((List<MessageDeviceInfo>)orders.Data);
                    else
                        m_privateMessages = new List<MessageDeviceInfo>();
                    break;
                case Orders.GetPunches: //download from ringer
                case Orders.GetPunchesFromTemporals:
                    break;
                default:
                    break;
            }
        }

        public void ExecuteOrdersAsync(object orders)
        {
            // BackgroundWorker throws InvalidOperationException if the worker is still busy;
            // otherwise the outcome arrives later through OnExecuteOrdersAsyncFinished.
            m_executeOrdersBW.RunWorkerAsync(orders);
        }

        private void DoWork_ExecuteOrdersAsync(object sender, DoWorkEventArgs e)
        {
            e.Result = ExecuteOrders((DeviceCommands)e.Argument);
        }

        public TaskExecResultItem ExecuteOrders(DeviceCommands order)
        {
            ConnectSynchronous();//make sure the device is online
            _order = order.Order;
            ProccessCommandArgs(order);
            TaskExecResultItem toReturn = null;
            // Raised before dispatch and cleared in finally even when a step throws, so
            // Disconnect's wait loop is not left spinning after a failed order.
            m_isWorking = true;
            try
            {
            // Orders with no case here, such as Alarm or DeleteBellSchedules, return null.
            switch (_order)
            {
                case Orders.DownloadCOP:
                case Orders.GetPunches: 
                    toReturn = DownloadPunches();
                    break;
                case Orders.SetDateTime:
                    toReturn = SetDateTime();
                    break;
                //Employee
                case Orders.Employee:
                    // For employee and incident uploads and deletions, pending state rows are
                    // removed only after the device step succeeded, and a failed removal turns the
                    // result into a failure.
                    toReturn = LoadEmployees();
                    if (toReturn.Ok)
                        toReturn.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.DeleteEmployee:
                    toReturn = DeleteEmployees();
                    if (toReturn.Ok)
                        toReturn.Ok = DeleteState(m_companyId, order);
                    break;
                //Incidence
                case Orders.Incidence:
                case Orders.AutomaticIncidence:
                    toReturn = LoadIncidents(order.Order);
                    if (toReturn.Ok)
                        toReturn.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.DeleteIncidemce:
                    toReturn = DeleteIncidents();
                    if (toReturn.Ok)
                        toReturn.Ok = DeleteState(m_companyId, order);
                    break;
                case Orders.AccesSettings:
                    // Public holidays are sent only after slots and groups succeeded.
                    toReturn = LoadSlotsGroups();
                    if (toReturn.Ok)
                    {
                        toReturn.Ok = LoadPublicHolidays();
                    }
                    break;
                case Orders.DeleteAccesSettings:
                    toReturn = DeleteAccessSettings();
                    break;
                case Orders.Bells:
                    toReturn = LoadBellsToDevice();
                    break;
                case Orders.PrivateMsg:
                    toReturn = UploadMessage();
                    break;
                case Orders.ValidTimeSegment:
                    toReturn = AllowUserValidTimeFun();
                    break;
            }
            }
            finally
            {
                m_isWorking = false;
            }
            // A connection kept only for this call is closed; by this point m_isWorking is already
            // cleared, so Disconnect waits only for the connect worker.
            if (!AlwaysConnected)
            {
                Disconnect();
            }
            return toReturn;
        }

        #endregion

        #region Methods for Events

        public void StartEnroll(string employeeId, int fingerId)
        {
            ((CZKEMClass)Zk).StartEnrollEx(employeeId.ToInt().ToString(), fingerId, 1);
        }

        #endregion

        #region Read Buffer

        public void CheckBuffer()
        {
            // Meant for permanently connected terminals: it reads the real-time log while online,
            // and when offline or on a failed read it drops the SDK connection and starts a
            // background reconnect.
            bool check = false;
            if (_online)
            {
                check = ReadBuffer();
            }
            if (!_online || !check)
            {
                Zk.Disconnect();
                ConnectAsynchronous();
            }
        }

        protected bool ReadBuffer()
        {
            // Fetches pending real-time records; only with a permanent connection are they drained
            // through GetRTLog until it returns false. The result reflects ReadRTLog alone.
            bool res = Zk.ReadRTLog(1);
            if (res && _alwaysConnected)
            {
                while (Zk.GetRTLog(1)) ;
            }
            return res;
        }

        #endregion

        #region Comunications Reporting

        protected void RaiseSaveTerminalLogOccured(TerminalLog log)
        {
            // Every Raise helper checks for subscribers first, so with no handler attached the
            // call does nothing.
            if (SaveTerminalLogOccured != null)
                SaveTerminalLogOccured(log);
        }

        protected void RaiseWarningOccured(string errorMessage, string type)
        {
            if (WarningOccured != null)
                WarningOccured(errorMessage, type, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void RaiseNewMessage(string message, Orders order)
        {
            RaiseNewMessage(message, order, false);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup)
        {
            // Forwards to the six-argument overload with default buttons and no button callbacks.
            RaiseNewMessage(message, order, showPopup, default(PopupButtons), null, null);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup,
            PopupButtons showButtons)
        {
            if (ShowNewMessage != null)
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, showButtons, null, null));
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup,
            PopupButtons showButtons, ButtonClickDelegate yesButtonDelegate,
            ButtonClickDelegate noButtonDelegate)
        {
            if (ShowNewMessage != null)
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup,
                    showButtons, yesButtonDelegate, noButtonDelegate));
        }

        protected void RaiseProgressChanged(bool isFinished, int position)
        {
            // Passes -1 as maxValue; the start reports in GetAllEmployeesInfo, LoadSlots and
            // LoadBellsToDevice supply the real maximum.
            RaiseProgressChanged(isFinished, position, -1);
        }

        public void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            if (ReportProgressChanged != null)
                ReportProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Error 0 : Device Ok; 
        /// Error -1: serial communication fault; 
        /// Error -4991: Nesecitamos obtener acceso de administrador
        /// </summary>
        /// <returns></returns>
        protected bool IsCommOk()
        {
            int errCode = 0;
            // Stores the SDK's last error in m_lastErr before judging it, so callers can read the
            // code even when the result is true.
            Zk.GetLastError(ref errCode);
            m_lastErr = (DeviceError)errCode;
            bool result = errCode == 0 || errCode == 1 || errCode == -4991;
            // Because && binds tighter than ||, -2 counts as success on every model, while -65535
            // does only when this handler is a ZMM.
            if (errCode == -2 || this is ZMM && errCode == -65535) //Conversion Error because model not supported or Title exists
                result = true;
            return result;
        }

        protected TaskExecResultItem SetDateTime()
        {
            // Sends the date and time filled in by ProccessCommandArgs, so it must run after that
            // call; the done message appears only when the SDK accepted the time.
            RaiseNewMessage(Idioma.Miscelanea.SettingDateTime, Orders.SetDateTime);
            TaskExecResultItem toReturn = TaskExecResult.CreateTaskResultItem(Orders.SetDateTime);
            toReturn.Ok = Zk.SetDeviceTime2(_iDeviceId, date.Year, date.Month, date.Day,
                time.Hours, time.Minutes, time.Seconds);

            if (toReturn.Ok)
            {
                RaiseNewMessage(Idioma.Miscelanea.DateTimeSet,
                    Orders.SetDateTime);
            }

            return toReturn;
        }

        protected string BuildHolidayString(string szFrom, string szTo)
        {
            // Expects text whose characters 4 and 5 hold the month and 6 and 7 the day. The month
            // is lowered by one and written with two digits, so from month "03" day "15" to month
            // "04" day "02" gives "02150302".
            int nFromMonth = int.Parse(szFrom.Substring(4, 2)) - 1;
            int nToMonth = int.Parse(szTo.Substring(4, 2)) - 1;
            return nFromMonth.ToString("d2") + szFrom.Substring(6, 2) +
                   nToMonth.ToString("d2") + szTo.Substring(6, 2);
        }

        protected TaskExecResultItem LoadSlotsGroups()
        {
            TaskExecResultItem toReturn = TaskExecResult.CreateTaskResultItem(Orders.AccesSettings);
            int res = 0;
            // Fingerprint-reader terminals skip slot and group upload and report success.
            if (DeviceType == DeviceType.FingerPrintReader)
            {
                toReturn.Ok = true;
            }
            else
            {
                // res leaves LoadSlots as the number of slots accepted and enters LoadGroups by
                // reference, so group progress continues from there. LoadSlots sets the progress
                // maximum to slot rows plus group rows, which covers both phases.
                bool ok = LoadSlots(out res);
                if (ok)
                {
                    RaiseNewMessage(Miscelanea.LoadedSlots, Orders.Alarm);
                    ok = LoadGroups(ref res);
                    if (ok)
                        RaiseNewMessage(Miscelanea.LoadedGroups, Orders.Alarm);
                }
                toReturn.Ok = ok;
            }
            return toReturn;
        }

        protected bool LoadGroups(ref int groupCount)
        {
            RaiseNewMessage(Miscelanea.LoadingGroups, Orders.Alarm);

            int value;
            // Sends each group row of this terminal, ordered by code, as the colon-separated list
            // of its three slot ids. A blank id leaves an empty field, so slots 1 and 3 without 2
            // give "1::3".
            IDB reader = IDB.Create(string.Format("SELECT * FROM TERMINALES_GRUPOS{0} WHERE IdTerminal = '{1}' ORDER BY Codigo",
                                                  m_companyId, EscapeSqlValue(_deviceId)));
            while (reader.Read())
            {
                value = reader.GetInt("Codigo");
                string str;

                if (reader.GetString("IdFranja1") == String.Empty)
                    str = string.Empty + ":";
                else
                    str = reader.GetString("IdFranja1") + ":";
                if (reader.GetString("IdFranja2") == String.Empty)
                    str += string.Empty + ":";
                else
                    str += reader.GetString("IdFranja2") + ":";
                if (reader.GetString("IdFranja3") == String.Empty)
                    str += string.Empty;
                else
                    str += reader.GetString("IdFranja3");

                Zk.SetGroupTZStr(_iDeviceId, value, str);

                groupCount++;
                RaiseProgressChanged(false, groupCount);
            }
            reader.CloseReader();

            RaiseProgressChanged(true, groupCount);

            // The result depends only on reader errors, not on whether the SDK accepted each
            // group.
            return !reader.HasErrors;
        }

        protected bool LoadSlots(out int slotCount)
        {
            int slotId, k;
            string str = string.Empty;
            RaiseNewMessage(Miscelanea.LoadingSlots, Orders.Alarm);

            // Total rows in the slot and group tables for this terminal, used as the progress
            // maximum for both phases.
            int nCount = (int)IDB.Scalar(string.Format("SELECT COUNT(*) FROM TERMINALES_FRANJAS{0} WHERE IdTerminal='{1}'",
                                                       m_companyId, EscapeSqlValue(_deviceId))) +
                (int)IDB.Scalar(string.Format("SELECT COUNT(*) FROM TERMINALES_GRUPOS{0} WHERE IdTerminal='{1}'",
                                                       m_companyId, EscapeSqlValue(_deviceId)));

            IDB rdr = IDB.Create();
            rdr.Query(string.Format("SELECT Codigo, Desde1, Hasta1, Sin1, Desde2, Hasta2, Sin2, Desde3, Hasta3, " +
                    "Sin3, Desde4, Hasta4, Sin4, Desde5, Hasta5, Sin5, Desde6, Hasta6, Sin6, Desde7, Hasta7, Sin7 " +
                    "FROM TERMINALES_FRANJAS{0} WHERE IdTerminal='{1}'", m_companyId, EscapeSqlValue(_deviceId)));
            // Sent once, before any slot is written.
            Zk.SetUnlockGroups(_iDeviceId, "1:2:3:4:5");
            RaiseProgressChanged(false, 0, nCount);

            slotCount = 0;
            while (rdr.Read())
            {
                slotId = rdr.GetString("Codigo").StringToInt();

                // Day 7 is written first, then days 1 to 6, so the string starts with day 7's
                // pair. Each day adds its Desde and Hasta text, or the no-access segment when its
                // Sin flag is set.
                if (!rdr.GetBool("Sin7"))
                {
                    str = rdr.GetString("Desde7") + rdr.GetString("Hasta7");
                }
                else
                    str = m_szNoAccessSlot;

                for (k = 1; k <= 6; k++)
                {
                    if (!rdr.GetBool("Sin" + k))
                    {
                        str = str + rdr.GetString("Desde" + k) + rdr.GetString("Hasta" + k);
                    }
                    else
                        str += m_szNoAccessSlot;
                }

                // Only slots the SDK accepts are counted; a rejected slot lowers the count but not
                // the return value, which depends on reader errors alone.
                if (Zk.SetTZInfo(_iDeviceId, slotId, str)) //Call SDK Function
                    slotCount++;
                RaiseProgressChanged(false, slotCount);
            }
            rdr.CloseReader();

            return !rdr.HasErrors;
        }

        protected bool SaveLog(string szType, int nItems, int nSuccess, TerminalLog log)
        {
            // Fills a history row for "slots" or "groups": full success gives the Loaded message,
            // otherwise the Incomplete one with the shortfall as ignored. For example, 10 items
            // with 7 successes gives newData 7 and ignored 3. Any other type saves the log
            // unchanged, and the company comes from log.CompanyId.
            switch (szType)
            {
                case "slots":
                    if (nSuccess == nItems)
                    {
                        log.DateAndTime = DateTime.Now;
                        log.ignored = 0;
                        log.invalid = 0;
                        log.messageId = LogMessage.SlotsLoaded;
                        log.misc = 0;
                        log.newData = nSuccess; ;
                        log.updated = 0;
                    }
                    else
                    {
                        log.DateAndTime = DateTime.Now;
                        log.ignored = nItems - nSuccess;
                        log.invalid = 0;
                        log.messageId = LogMessage.SlotsLoadIncomplete;
                        log.misc = 0;
                        log.newData = nSuccess; ;
                        log.updated = 0;
                    }
                    break;
                case "groups":
                    if (nSuccess == nItems)
                    {
                        log.DateAndTime = DateTime.Now;
                        log.ignored = 0;
                        log.invalid = 0;
                        log.messageId = LogMessage.GroupsLoaded;
                        log.misc = 0;
                        log.newData = nSuccess; ;
                        log.updated = 0;
                    }
                    else
                    {
                        log.DateAndTime = DateTime.Now;
                        log.ignored = nItems - nSuccess;
                        log.invalid = 0;
                        log.messageId = LogMessage.GroupsLoadIncomplete;
                        log.misc = 0;
                        log.newData = nSuccess; ;
                        log.updated = 0;
                    }
                    break;
            }
            return SaveTerminalLog(log, log.CompanyId);
        }

        public TerminalNoAccesDay[] GetTerminalNoAccessDays(string terminalId, string companyId)
        {
            // Reads the from and to days of this terminal's no-access rows, converting each with
            // StringToDate(true).
            IDB rdr = IDB.Create(string.Format(
                        "SELECT Desde, Hasta FROM TERMINALES_SIN_ACCESO{0} WHERE IdTerminal = '{1}' ORDER BY " +
                        "IdTerminal", companyId, EscapeSqlValue(terminalId)));
            List<TerminalNoAccesDay> ret = new List<TerminalNoAccesDay>();
            TerminalNoAccesDay accesDay = new TerminalNoAccesDay();
            while (rdr.Read())
            {
                accesDay.DayFrom = rdr.GetString("Desde").StringToDate(true);
                accesDay.DayTo = rdr.GetString("Hasta").StringToDate(true);
                ret.Add(accesDay);
            }
            rdr.CloseReader();
            if (ret == null)
                return null;
            return ret.ToArray();
        }

        protected bool SaveTerminalLog(TerminalLog tlog, string companyId)
        {
            // Field names and values are paired by position, so both arrays must keep the same
            // order. Date and time go into separate columns of TERMINALES_HISTORICO with the
            // company id appended.
            string[] fields = { "Codigo", "IdTerminal", "Fecha", "Hora", "IdOrden", "IdMensaje", "Correctos", "Ignorados",
                               "Actualizados", "Invalidos", "Otros"};
            string[] values = {tlog.Id.ToString(),tlog.DeviceId,tlog.DateAndTime.Date.DateToString(),
                                  tlog.DateAndTime.TimeOfDay.TimeToString(true),((int)tlog.order).ToString(),((int)tlog.messageId).ToString(),
                                  tlog.newData.ToString(),tlog.ignored.ToString(),tlog.updated.ToString(),tlog.invalid.ToString(),tlog.misc.ToString()};
            return IDB.Save("TERMINALES_HISTORICO" + companyId, fields, values);
        }

        protected string GetBiokeyVersion(int deviceId)
        {
            // Same normalisation as BiokeyVersion, but for the device number given.
            string val = "9";
            Zk.GetSysOption(deviceId, "~ZKFPVersion", out val);
            if (val != "10") //Biokey 10
            {
                val = "9"; //Biokey 9
            }
            return val;
        }

        protected virtual TaskExecResultItem LoadBellsToDevice()
        {
            TaskExecResultItem toReturn = TaskExecResult.CreateTaskResultItem(Orders.Bells);
            // A missing or empty bell table counts as success, and the device is then neither
            // refreshed nor restarted.
            if (m_bellTimes == null || m_bellTimes.Count == 0)
            {
                toReturn.Ok = true;//nothing to do...
                return toReturn;
            }
            
            bool success = true;
            int nBells = 0;
            int nErrors = 0;
            string key = null, value = null;
            int nStatus = 0;

            RaiseNewMessage(Miscelanea.BellsUpload, Orders.Bells);
            RaiseProgressChanged(false, nStatus, m_bellTimes.Count);
            // Times are numbered from 0 within each day, so each gets its own option key. The
            // first SDK rejection stops the upload, shows a popup, logs LoadBellsErr with bells
            // sent and errors so far, and returns failure without refreshing or restarting.
            foreach (KeyValuePair<int, StringCollection> pair in m_bellTimes)
            {
                int i = 0;
                foreach (string str in pair.Value)
                {
                    CreateBellDayAndTime(out key, out value, pair.Key, str, i++);                    
                    success = true;
                    if (!Zk.SetSysOption(_iDeviceId, key, value))
                    {
                        IsCommOk();
                        nErrors++;
                        success = false;
                        RaiseNewMessage(Miscelanea.BellsUploadFailed, Orders.Bells,
                            true);
                        SaveTerminalLog(new TerminalLog(
                            _deviceId, Orders.Bells, LogMessage.LoadBellsErr, nBells, nErrors, 0, 0, 0, DateTime.Now), m_companyId);
                        toReturn.Ok = success;
                        RaiseProgressChanged(true, m_bellTimes.Count);
                        return toReturn;
                    }
                    nBells++;
                    
                }
                // Progress counts days, matching the maximum of m_bellTimes.Count set above.
                RaiseProgressChanged(false, ++ nStatus);
            }

            RaiseProgressChanged(true, m_bellTimes.Count);

            // Runs only after every option was written: the device data is refreshed and the
            // device restarted.
            Zk.RefreshData(_iDeviceId);

            Zk.RestartDevice(_iDeviceId);
            toReturn.Ok = success;
            return toReturn;
        }


        protected void CreateBellDayAndTime(out string szOpt, out string szVal, int nBellDay, string szBellTime, int idx)
        {
            szOpt = CreateDayTag(nBellDay, idx);
            szVal = CreateBellTimeTag(szBellTime);
        }

        protected string CreateBellTimeTag(string szBellTime)
        {
            // Packs the hour times 256 plus the minutes, so a time parsed as 8 hours 30 minutes
            // gives 8*256+30 = 2078. The empty-bell marker is passed through as it is.
            TimeSpan ts = TimeSpan.Zero;
            string szVal = string.Empty;
            if (szBellTime == m_szEmptyBell)
            {
                szVal = (szBellTime);
            }
            else
            {
                ts = Conversor.StringToTime(szBellTime);
                szVal = (ts.Hours * 256 + ts.Minutes).ToString();
            }
            return szVal;
        }

        protected string CreateDayTag(int nDay, int nBellIdx)
        {
            // Each day owns twelve consecutive numbers starting at day*12+1; for example, day 2
            // with index 3 gives 2*12+1+3 = 28, so the key is "WDAutoAlarm28". Indexes 0 to 11
            // stay within their day.
            return "WDAutoAlarm" + (nDay * 12 + 1 + nBellIdx).ToString();
        }

        public bool OpenDoor()
        {
            return Zk.ACUnlock(_iDeviceId, 5);
        }

        private void SetUseOldFunction()
        {
            // Defaults to true, and models not listed below keep that value.
            bool use = true;
            switch (Model)
            {
                case DeviceModel.ZMM200:
                case DeviceModel.ZMM500:
                    string firmware = string.Empty;
                    string platform = string.Empty;
                    // For ZMM200 and ZMM500 the flag is cleared by any of three things: a
                    // fingerprint version other than 9, firmware whose four characters from index
                    // 4 parse above 6.6, or platform ZMM100_TFT with version 9.
                    if (BiokeyVersion != "9")
                    {
                        use = false;
                    }
                    Zk.GetFirmwareVersion(_iDeviceId, ref firmware);
                    Zk.GetPlatform(_iDeviceId, ref platform);
                    if (!string.IsNullOrEmpty(firmware) && Utils.Functions.Substring(firmware, 4, 4).StringToDouble() > 6.6)
                    {
                        use = false;
                    }

                    if (platform == "ZMM100_TFT" && BiokeyVersion == "9")
                    {
                        use = false;
                    }
                    break;
                case DeviceModel.ZMM100:
                case DeviceModel.ZMM300:
                case DeviceModel.ZMM310:
                    // For ZMM100, ZMM300 and ZMM310 only the fingerprint version counts.
                    if (BiokeyVersion != "9")
                    {
                        use = false;
                    }
                    break;
            }
            m_useOldFunction = use;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, turning a'b
            // into a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        [MinimumFingerPrintsVersionNeeded(DelphiMinimumVersion = "6.36.0.0", USMinimumVersion = "0.3.34.0")]
        public void LoadEmployeeFace(int deviceId, string face)
        {
        }

        public void GetEmployeeFace(ref EmployeeDeviceInfo employee)
        {
        }

        #endregion

        #region Misc Public Methods

        /// <summary>
        /// Updates the server and elimitates the states
        /// </summary>
        /// <param name="companyId">The company pertaining to the operation</param>
        /// <param name="order">the order that needs to have it's state remaned</param>
        /// <returns></returns>
        public static bool DeleteState(string companyId, DeviceCommands order)
        {
            // Deletes pending state rows for the order's ids and terminals, with Estado matching
            // the direction of the order.
            string[] ids = null;
            string strWhereTerminal = string.Empty;
            string strWhereId = string.Empty;

            // Employee orders use EMPLEADOS_ESTADO; every other order, including those reaching
            // the default case, uses INCIDENCIAS_ESTADO. Both get the company id appended.
            string state = order.Order == Orders.Employee || order.Order == Orders.DeleteEmployee ?
                "EMPLEADOS_ESTADO" + companyId : "INCIDENCIAS_ESTADO" + companyId;
            int type; //used to send into the update statement, 1 = uploads to the device, 0 = deletes from the device
            switch (order.Order)
            {
                case Orders.Employee:
                    ids = ((List<EmployeeDeviceInfo>)order.Data)
                        .Select(item => item.Code).ToArray();
                    type = 1;
                    break;
                case Orders.DeleteEmployee:
                    type = 0;
                    if (order.Data != null)
                        ids = ((List<string>)order.Data).ToArray();
                    break;
                case Orders.AutomaticIncidence:
                case Orders.Incidence:
                    ids = ((List<EventDeviceInfo>)order.Data)
                        .Select(item => item.Code).ToArray();
                    type = 1;
                    break;
                case Orders.DeleteIncidemce:
                    type = 0;
                    if (order.Data != null)
                        ids = ((List<string>)order.Data).ToArray();
                    break;
                default:
                    type = 0;
                    if (order.Data != null)
                        ids = ((List<string>)order.Data).ToArray();
                    break;                
            }
            // Ids "1" and "2" give AND Codigo IN ('1' ,'2'). With no ids or no terminals that
            // filter is left out, which widens the delete to every row of that state.
            if (ids != null)
                strWhereId = string.Format("AND Codigo IN ('{0}')", string.Join("' ,'", ids.Select(id => EscapeSqlValue(id)).ToArray()));
            
            if (order.Terminals != null)
            {
                strWhereTerminal = string.Format("AND IdTerminal IN ('{0}')", string.Join("' ,'", order.Terminals.Select(t => EscapeSqlValue(t)).ToArray()));
            }
 
            return IDB.NonQuery(string.Format("DELETE FROM {0} WHERE Estado = {1} {2} {3}", state, type , strWhereId, strWhereTerminal));
        }

        #endregion
    }
}
