/*
 * Keeps a dictionary of device handlers keyed by device id and forwards each handler's progress
 * and message events as its own, with the manager as sender. The handlers are first loaded from a
 * per-company terminal table, then added, replaced or removed at run time. StartManager must run
 * first: it loads the devices, then creates the punch manager through the abstract factory, then
 * creates the CopFileWriter. CheckBuffer is a blocking polling loop that runs until Dispose clears
 * applicationAlive. AddDevice, DeleteDevice, CheckBuffer and Dispose all lock on the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using BD;
using Communication;
using Communication.DeviceClasses;
using Communication.DeviceHandlers;
using CommonData.Devices;
using NorreTra.Communication;
using NorreTra.Punches;
using NorreTra.PopUpMessage;
using Utils;
using Terminal = Communication.Terminal;

namespace BrabeTro
{
    public abstract class CommunicationManagerBase
    {
        #region Events
        /// <summary>
        /// Raised with the manager as sender, both for the manager's own messages and for every
        /// message forwarded from a device handler.
        /// </summary>
        public event NewMessage ShowNewMessage;
        /// <summary>
        /// Raised with the manager as sender for its own progress and for progress forwarded from
        /// handlers through device_ReportProgressChanged.
        /// </summary>
        public event ProgressChanged ReportProgressChanged;
        /// <summary>
        /// Raised after a handler is added, carrying its TerminalData, while the dictionary lock is
        /// still held.
        /// </summary>
        public event TerminalAdded OnTerminalAdded;
        /// <summary>
        /// Raised inside the lock after the handler has been disconnected and removed; its args
        /// hold data captured before the removal.
        /// </summary>
        public event TerminalRemoved OnTerminalRemoved;
        #endregion //Events

        #region Fields
        /// <summary>
        /// Handlers keyed by DeviceId. The instance is also the lock object for AddDevice,
        /// DeleteDevice, CheckBuffer and Dispose, and Dispose sets it to null.
        /// </summary>
        protected volatile Dictionary<string, DeviceHandler> _devices;
        protected string m_companyId;
        protected int index;
        /// <summary>
        /// Created by StartManager only after LoadDevices succeeds, so it stays null after a failed
        /// load.
        /// </summary>
        protected PunchManagerBase m_punchManager;
        protected StringBuilder popUpMessage;
        /// <summary>
        /// Keys checked by GetAllSelectedDevices; any device whose id is absent from this list is
        /// left out of that result.
        /// </summary>
        protected List<string> m_selectedDevices;
        /// <summary>
        /// Created by StartManager whenever LoadDevices succeeds and null otherwise, which Dispose
        /// allows for.
        /// </summary>
        protected CopFileWriter file;
        /// <summary>
        /// Set true by StartManager and false by Dispose; CheckBuffer loops while it is true. Being
        /// volatile, the polling thread sees the change made by Dispose.
        /// </summary>
        protected volatile bool applicationAlive;
        #endregion  //Fields

        #region Properties
        public PunchManagerBase PunchManager => m_punchManager;

        /// <summary>
        /// Setting this does not reload devices. StartManager overwrites it, and LoadDevices reads
        /// it to pick the table.
        /// </summary>
        public string CompanyId
        {
            get => m_companyId;
            set => m_companyId = value;
        }

        public CopFileWriter CopFileWriter => file;

        public abstract string SoftwareName { get; }

        #endregion  //Properties

        #region Constructors
        public CommunicationManagerBase()
        {
            _devices = new Dictionary<string, DeviceHandler>();
            m_selectedDevices = new List<string>();
        }
        #endregion  //Constructors

        #region Methods
        #region Public

        public bool StartManager(string companyId)
        {
            return StartManager(companyId, false);
        }

        /// <summary>
        /// Returns false when the device query fails or the punch manager does not start.
        /// applicationAlive becomes true either way, so CheckBuffer can run even after a failed
        /// load.
        /// </summary>
        public bool StartManager(string companyId, bool initCopManager)
        {
            m_companyId = companyId;

            // Devices load first. The punch manager and the CopFileWriter are created only when
            // that load succeeds; the writer is created even if the punch manager then fails to
            // start.
            var result = LoadDevices();
            if (result)
            {
                m_punchManager = CreatePunchManager(m_companyId);
                result = m_punchManager.StartManager();
                file = new CopFileWriter(initCopManager);
            }
            applicationAlive = true;
            return result;
        }

        /// <summary>
        /// Rebuilds the dictionary from the company's terminal table and reports success as the
        /// absence of database errors. Each row's Modelo picks the handler class, and every handler
        /// starts with AlwaysConnected false. A duplicate Codigo makes Dictionary.Add throw.
        /// </summary>
        private bool LoadDevices()
        {
            IDB db = IDB.Create();
            // Only the letters, digits and underscores of the company id form the table suffix: id
            // "ab-1" gives TERMINALESab1, and a null id gives TERMINALES.
            string tableSuffix = new string((m_companyId ?? string.Empty)
                .Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
            string szQry =
                $"SELECT Codigo, Descripcion, IP, Puerto, Workcode, Ethernet, Tipo, Modelo, TiempoReal, NumeroSerie, Utc FROM TERMINALES{tableSuffix}";
            // Clearing first means a second call rebuilds the set rather than adding the same keys
            // again.
            _devices.Clear();
            db.Query(szQry);
            while (db.Read())
            {
                var model = (DeviceModel)db.GetInt("Modelo");
                // Black and White map to BlackWhite, the two ZMM TFT models map to ZMM, and every
                // other model value maps to IClock.
                DeviceHandler device = model switch
                {
                    DeviceModel.White => new BlackWhite(this),
                    DeviceModel.Black => new BlackWhite(this),
                    DeviceModel.ZMM200TFT => new ZMM(this),
                    DeviceModel.ZMM100TFT => new ZMM(this),
                    _ => new IClock(this)
                };

                // Warnings go to device_WarningOccured. AddDevice hooks the progress, message and
                // order-finished events.
                device.WarningOccured += device_WarningOccured;
                device.DeviceId = db.GetString("Codigo");
                device.Description = db.GetString("Descripcion");
                device.Ip = db.GetString("IP");
                device.Port = db.GetInt("Puerto");
                device.Ethernet = db.GetBool("Ethernet");
                device.EventPunchType = (EventPunchType)db.GetInt("Workcode");
                device.Model = (DeviceModel)db.GetInt("Modelo");
                device.DeviceType = (DeviceType)db.GetInt("Tipo");
                device.Serial = db.GetString("NumeroSerie");
                device.Utc = db.GetString("Utc");
                device.AlwaysConnected = false;
                AddDevice(device);
            }
            db.CloseReader();
            return !db.HasErrors;
        }

        /// <summary>
        /// Polling inactive devices Buffer
        /// </summary>
        public void CheckBuffer()
        {
            // Blocks the calling thread until Dispose clears applicationAlive. Each pass polls,
            // under the lock, only the devices that ask for a buffer check and are not busy.
            while (applicationAlive)
            {
                lock (_devices)
                {
                    foreach (var dev in _devices)
                    {
                        // applicationAlive is rechecked for each device, so a Dispose during a
                        // pass stops the remaining polls.
                        if (dev.Value.MustCheckBuffer && applicationAlive && !dev.Value.IsWorking)
                            dev.Value.CheckBuffer();
                    }
                }

                // The five-second pause happens outside the lock, so AddDevice and DeleteDevice
                // can run between passes.
                Thread.Sleep(5000);
            }
        }


        /// <summary>
        /// Builds a handler from explicit settings with the same model mapping as LoadDevices, but
        /// sets no Description. SetCommSettings restores that value afterwards.
        /// </summary>
        public void AddDevice(string deviceId, bool ethernet, string ip, int port, DeviceModel deviceModel,
            DeviceType deviceType, EventPunchType eventPunchType, string serial, string utc)
        {
            DeviceHandler device = deviceModel switch
            {
                DeviceModel.Black => new BlackWhite(this),
                DeviceModel.White => new BlackWhite(this),
                DeviceModel.ZMM200TFT => new ZMM(this),
                DeviceModel.ZMM100TFT => new ZMM(this),
                _ => new IClock(this)
            };
            device.Serial = serial;
            device.Utc = utc;
            device.WarningOccured += device_WarningOccured;
            device.EventPunchType = eventPunchType;
            device.DeviceId = deviceId;
            device.Ip = ip;
            device.Port = port;
            device.Ethernet = ethernet;
            device.Model = deviceModel;
            device.DeviceType = deviceType;
            device.AlwaysConnected = false;
            AddDevice(device);
        }

        /// <summary>
        /// Registers the handler under its DeviceId and hooks its events to this manager.
        /// Dictionary.Add throws on a duplicate id before any event is hooked.
        /// </summary>
        public void AddDevice(DeviceHandler device)
        {
            lock (_devices)
            {
                _devices.Add(device.DeviceId, device);
                device.ReportProgressChanged += device_ReportProgressChanged;
                device.ShowNewMessage += device_ShowNewMessage;
                device.OnExecuteOrdersAsyncFinished += device_OnExecuteOrdersAsyncFinished;
                if (OnTerminalAdded != null)
                    OnTerminalAdded(this, new TerminalAddedEventArgs(device.TerminalData));
            }
        }
        /// <summary>
        /// Empty hook that derived managers override to react when a handler finishes its
        /// asynchronous orders.
        /// </summary>
        protected virtual void device_OnExecuteOrdersAsyncFinished(DeviceHandler device, TaskExecResultItem result)
        {
        }

        /// <summary>
        /// Unknown codes are ignored. For a known code, the handler gets AlwaysConnected cleared
        /// and is disconnected, unhooked from progress and messages, and removed; then
        /// OnTerminalRemoved is raised inside the lock.
        /// </summary>
        public void DeleteDevice(string code)
        {
            lock (_devices)
            {
                if (_devices.ContainsKey(code))
                {
                    // The event args are built first, while the handler is still in the
                    // dictionary.
                    var terminalRemovedEventArgs = new TerminalRemovedEventArgs(_devices[code].TerminalData);
                    _devices[code].AlwaysConnected = false;
                    _devices[code].Disconnect();
                    _devices[code].ReportProgressChanged -= device_ReportProgressChanged;
                    _devices[code].ShowNewMessage -= device_ShowNewMessage;
                    _devices.Remove(code);
                    if (OnTerminalRemoved != null)
                        OnTerminalRemoved(this, terminalRemovedEventArgs);
                }
            }
        }

        public bool DeviceExists(string key)
        {
            return _devices.ContainsKey(key);
        }

        /// <summary>
        /// False for an unknown key; otherwise the handler's own synchronous connect result.
        /// </summary>
        public bool ConnectSynchronous(string key)
        {
            return _devices.ContainsKey(key) && _devices[key].ConnectSynchronous();
        }

        public void ConnectAsynchronous(string key)
        {
            if (_devices.ContainsKey(key))
            {
                _devices[key].ConnectAsynchronous();
            }
        }

        public void Disconnect(string key)
        {
            if (_devices.ContainsKey(key))
            {
                _devices[key].Disconnect();
            }
        }

        /// <summary>
        /// Returns 0 for an unknown id, so a count of zero does not tell a missing device from an
        /// empty one.
        /// </summary>
        public int GetChecksCount(string szDevId)
        {
            int result = 0;
            if (_devices.ContainsKey(szDevId))
            {
                result = _devices[szDevId].GetPunchesCount(szDevId);
            }
            return result;
        }

        public int GetUserCount(string szDevId)
        {
            int result = 0;
            if (_devices.ContainsKey(szDevId))
            {
                result = _devices[szDevId].GetUserCount(szDevId);
            }
            return result;
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public string GetFirmwareVersion(string szDevId)
        {
            string result = null;
            if (_devices.ContainsKey(szDevId))
            {
                result = _devices[szDevId].GetFirmwareVersion(szDevId);
            }
            return result;
        }

        /// <summary>
        /// Connects if needed, opens the door, then restores the earlier connection state. A device
        /// that was offline before the call is disconnected afterwards, even when the connect
        /// failed; one that was already online stays connected. Unknown keys give false.
        /// </summary>
        public bool OpenDoor(string key)
        {
            if (_devices.ContainsKey(key))
            {
                bool result = false;
                bool wasOnline = _devices[key].Online;
                if (_devices[key].ConnectSynchronous())
                {
                    result = _devices[key].OpenDoor();
                }
                if (!wasOnline)
                    _devices[key].Disconnect();
                return result;
            }
            return false;
        }

        public bool IsDeviceOnline(string code)
        {
            return _devices.ContainsKey(code) && _devices[code].Online;
        }

        public void SetAlwaysConnected(string code, bool value)
        {
            if (_devices.ContainsKey(code))
                _devices[code].AlwaysConnected = value;
        }

        public void SetCommSettings(string deviceId, bool ethernet, string ip, int port, DeviceModel deviceModel, DeviceType deviceType, EventPunchType eventPunchType, string serial, string utc)
        {
            // Only known devices are replaced. The new handler starts with AlwaysConnected false
            // and gets the old Description back. The lock is released between the delete and the
            // add, so the device is briefly absent.
            if (_devices.ContainsKey(deviceId))
            {
                // Read before DeleteDevice removes the old handler, because AddDevice with
                // explicit settings leaves Description unset.
                string description = _devices[deviceId].Description;
                DeleteDevice(deviceId);
                AddDevice(deviceId, ethernet, ip, port, deviceModel, deviceType, eventPunchType, serial, utc);
                _devices[deviceId].Description = description;
            }
        }

        /// <summary>
        /// A new list of every handler's TerminalData, sorted by DeviceId.
        /// </summary>
        public List<Terminal> GetAllDeviceData()
        {
            return _devices
                .OrderBy(terminal => terminal.Value.DeviceId)
                .Select(terminal => terminal.Value.TerminalData)
                .ToList();
        }

        /// <summary>
        /// Unlike GetAllDeviceData this result is not sorted; it keeps dictionary enumeration
        /// order. Selected keys that have no handler are simply skipped.
        /// </summary>
        public List<Terminal> GetAllSelectedDevices() => _devices
            .Where(terminal => m_selectedDevices.Contains(terminal.Key))
            .Select(terminal => terminal.Value.TerminalData)
            .ToList();

        /// <summary>
        /// Returned in dictionary enumeration order, unsorted.
        /// </summary>
        public List<string> GetAllDeviceId()
        {
            return _devices.Select(device => device.Key).ToList();
        }

        /// <summary>
        /// Returns null for an unknown id rather than the exception the indexer would throw.
        /// </summary>
        public DeviceHandler GetDevice(string deviceId)
        {
            return _devices.TryGetValue(deviceId, out var device) ? device : null;
        }


        /// <summary>
        /// Genera el evento ProgressChanged
        /// </summary>
        /// <param name="isFinished">Indica si el proceso finalizó</param>
        /// <param name="position">Posición en la que se quedó el procesamiento</param>
        protected void RaiseProgressChanged(bool isFinished, int position)
        {
            // A maxValue of -1 is passed when the caller gives no maximum.
            RaiseProgressChanged(isFinished, position, -1);
        }

        protected void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            ReportProgressChanged?.Invoke(this, new ProgressChangedArgs(isFinished, position, maxValue));
        }

        /// <summary>
        /// The overload chain fills in defaults: no popup, PopupButtons.None, and null yes and no
        /// delegates.
        /// </summary>
        protected void RaiseNewMessage(string message, Orders order)
        {
            RaiseNewMessage(message, order, false);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup)
        {
            RaiseNewMessage(message, order, showPopup, PopupButtons.None);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopupButtons isPopupPermanent)
        {
            ShowNewMessage?.Invoke(this, new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, null, null));
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup,
                    PopupButtons isPopupPermanent, ButtonClickDelegate yesButtonDelegate, ButtonClickDelegate noButtonDelegate)
        {
            ShowNewMessage?.Invoke(this,
                new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, yesButtonDelegate, noButtonDelegate));
        }

        /// <summary>
        /// The only overload that passes a yes-button argument through to NewMessageEventArgs.
        /// </summary>
        protected void RaiseNewMessage(string message, Orders order, bool showPopup,
                    PopupButtons isPopupPermanent, ButtonClickDelegate yesButtonDelegate, object yesArg, ButtonClickDelegate noButtonDelegate)
        {
            ShowNewMessage?.Invoke(this,
                new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, yesButtonDelegate, yesArg, noButtonDelegate));
        }

        /// <summary>
        /// Stops the CheckBuffer loop first. Then, under the lock, it disconnects and drops every
        /// handler and disposes the CopFileWriter and the punch manager when they exist. The
        /// dictionary reference is set to null after the lock is released.
        /// </summary>
        public void Dispose()
        {
            applicationAlive = false;
            lock (_devices)
            {
                if (_devices != null)
                {
                    foreach (var device in _devices)
                    {
                        device.Value.Disconnect();
                    }
                    _devices.Clear();
                }
                if (file != null)
                    file.Dispose();

                if (m_punchManager != null)
                    m_punchManager.Dispose();
            }
            _devices = null;
        }
        #endregion  //Public

        #region Protected


        #endregion  //Protected

        #region Private
        /// <summary>
        /// Shows the device's warning in a modal message box; the thread that raised the warning
        /// waits until the user closes it.
        /// </summary>
        void device_WarningOccured(string szMsg, string szText, MessageBoxButtons btns, MessageBoxIcon icon)
        {
            MessageBox.Show(szMsg, szText, btns, icon);
        }

        /// <summary>
        /// Re-raises the device message with the manager as sender, through the overload that
        /// carries no yes-button argument.
        /// </summary>
        private void device_ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            RaiseNewMessage(e.Message, e.Order, e.ShowPopup, e.PopupButtons, e.YesButtonDelegate, e.NoButtonDelegate);
        }
        /// <summary>
        /// Virtual so that derived managers can intercept device progress. By default it re-raises
        /// the same args with the manager as sender.
        /// </summary>
        protected virtual void device_ReportProgressChanged(object sender, ProgressChangedArgs e)
        {
            ReportProgress(e);
        }
        
        protected void ReportProgress(ProgressChangedArgs e)
        {
            ReportProgressChanged?.Invoke(this, e);
        }
        /// <summary>
        /// Factory for the company's punch manager. StartManager calls it only after the devices
        /// load, then starts the manager it returns.
        /// </summary>
        protected abstract PunchManagerBase CreatePunchManager(string companyId);
        #endregion  //Private
        #endregion //Methods
    }
}
