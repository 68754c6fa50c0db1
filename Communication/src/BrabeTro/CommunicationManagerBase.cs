/*
 * Manages one company's device handlers and turns their activity into events for callers.
 * StartManager must run first: it stores the company id, builds a punch manager through the
 * subclass and a file writer, and sets applicationAlive; the two-parameter overload then loads the
 * company's devices. Handlers live in the shared DeviceHandlerLocator and are looked up by
 * m_companyId. Each handler that is loaded, added or re-added is passed to SubscribeEvents and
 * RaiseEvents, so its progress and messages are re-raised from this manager and OnTerminalAdded
 * fires. CheckBuffer polls the handlers until Dispose clears applicationAlive, unsubscribes and
 * removes the handlers, and disposes the writer and the punch manager.
 */
namespace BrabeTro
{
    using BD;
	using Communication;
    using Communication.DeviceClasses;
    using Communication.DeviceHandlers;
    using CommonData;
    using CommonData.Communications;
    using CommonData.Communications.FunctionKeys;
    using CommonData.Devices;
    using Communications.DST;
    using Shared.Common.ThreadSafe;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using NorreTra;
    using PopUpMessage = NorreTra.PopUpMessage;
    using NorreTra.Communication;
    using NorreTra.Punches;
    using CommonData.Repositories;

    public abstract partial class CommunicationManagerBase
    {
        /// <summary>
        /// Raised by the RaiseNewMessage overloads, including when a device handler's own message
        /// is forwarded through device_ShowNewMessage.
        /// </summary>
        public event NewMessage ShowNewMessage;
        /// <summary>
        /// Raised by RaiseProgressChanged with new args, and by ReportProgress, which passes a
        /// device handler's args through unchanged.
        /// </summary>
        public event ProgressChanged ReportProgressChanged;
        /// <summary>
        /// Raised by RaiseEvents, which is handed to the locator as the callback for every loaded
        /// or added handler.
        /// </summary>
        public event TerminalAdded OnTerminalAdded;
        /// <summary>
        /// Raised by DeleteDevice only after the handler has left the locator, so subscribers no
        /// longer find it by code.
        /// </summary>
        public event TerminalRemoved OnTerminalRemoved;

        /// <summary>
        /// Every locator lookup and filter in this class uses this id. Changing it through
        /// CompanyId after devices are loaded points later calls at another company's handlers.
        /// </summary>
        protected String m_companyId;
        protected int index;
        /// <summary>
        /// Created by the subclass in StartManager and disposed in Dispose; it is null until
        /// StartManager runs.
        /// </summary>
        protected PunchManagerBase m_punchManager;
        

        /// <summary>
        /// Created in StartManager, so it is null before then; Dispose handles that case with a
        /// null-conditional call.
        /// </summary>
        protected Utils.CopFileWriter file;

        protected StringBuilder popUpMessage;
        /// <summary>
        /// Filter for GetAllSelectedDevices, matched against each handler's DeviceID. It starts
        /// empty, and while it stays empty that method returns no terminals.
        /// </summary>
        protected List<string> m_selectedDevices;
        /// <summary>
        /// Passed to the locator when Dispose removes this company's devices.
        /// </summary>
        private IDSTTaskManager m_dstTaskManager;

        /// <summary>
        /// Read on every pass of CheckBuffer's loop and inside its filter. It is volatile so that a
        /// loop running on another thread sees the write that Dispose makes.
        /// </summary>
        protected volatile bool applicationAlive = false;

        private const string DeviceFields = "EnablePush,Codigo,Descripcion,IP,Puerto,Workcode,Ethernet,Tipo,Modelo,TiempoReal,NumeroSerie,Utc";
        private const string DeviceDSTFields = "ApplyDST,AFDMonth,AFDWeek,AFDDay,AFDHour,ABDMonth,ABDWeek,ABDDay,ABDHour";

        /// <summary>
        /// Only stores the DST task manager and creates the selection list. The company, punch
        /// manager and file writer do not exist until StartManager runs.
        /// </summary>
        protected CommunicationManagerBase(IDSTTaskManager dstTaskManager)
        {
            m_dstTaskManager = dstTaskManager;
            m_selectedDevices = new List<string>();
        }

        public abstract string SoftwareName
        {
            get;
        }

        public PunchManagerBase PunchManager
        {
            get { return m_punchManager; }
        }

        public String CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        public Utils.CopFileWriter CopFileWriter
        {
            get { return file; }
        }



        /// <summary>
        /// Returns the result of starting the punch manager, not of LoadDevices. LoadDevices runs
        /// even when the three-parameter overload returns early because the manager is already
        /// alive.
        /// </summary>
        public bool StartManager(DbManagerBase dbManager, string companyId)
        {
            bool res = StartManager(dbManager, companyId, false);
            LoadDevices();
            return res;
        }

        public bool StartManager(DbManagerBase dbManager, string companyId, bool initCopManager)
        {
            // A second call returns true at once and ignores the new companyId and flag, so the
            // first company and writer stay in place.
            if (this.applicationAlive) return true;

            m_companyId = companyId;
            m_punchManager = CreatePunchManager(dbManager, m_companyId);

            // The punch manager's start result is returned, but applicationAlive is set to true
            // even when that result is false.
            var res = m_punchManager.StartManager(true);

            file = new Utils.CopFileWriter(initCopManager);

            applicationAlive = true;

            return res;
        }
        protected abstract PunchManagerBase CreatePunchManager(DbManagerBase dbManager, string companyId);
        
        /// <summary>
        /// Hands the locator this manager plus the two callbacks. Each loaded handler is then
        /// subscribed to this manager's forwarders and announced through OnTerminalAdded.
        /// </summary>
        protected bool LoadDevices()
        {
            Action<DeviceHandler> subscribeAction = new Action<DeviceHandler>(this.SubscribeEvents);
            Action<DeviceHandler> raiseAction = new Action<DeviceHandler>(this.RaiseEvents);
            return DeviceHandlerLocator.LoadDevices(this, subscribeAction, raiseAction);
        }

        

        /// <summary>
        /// Blocks the calling thread. Every five seconds it runs CheckBuffer on this company's
        /// handlers that have MustCheckBuffer set and are not working. Checking applicationAlive
        /// inside the filter makes a pass stop picking handlers once Dispose has run. The method
        /// returns only after the flag is cleared, which can take up to one sleep.
        /// </summary>
        public void CheckBuffer()
        {
            while (applicationAlive)
            {
                DeviceHandlerLocator.ApplyDeviceAction(
                        d => d.DbId == m_companyId
                              && d.MustCheckBuffer
                              && applicationAlive
                              && !d.IsWorking,
                        (ThreadSafeDictionaryBase<string, DeviceHandler>.ApplyAction)(d =>
                    {
                        d.CheckBuffer();
                    })
                    );

                Thread.Sleep(TimeSpan.FromSeconds(5));
            }
        }

        /// <summary>
        /// Registers a new handler for this company with the locator. The same subscribe and raise
        /// callbacks used by LoadDevices are passed, so the new device reports through this manager
        /// and fires OnTerminalAdded.
        /// </summary>
        public void AddDevice(string deviceId, bool ethernet, string ip, int port, DeviceModel deviceModel, DeviceType deviceType, EventPunchType eventPunchType, string serial, string utc, bool enablePush)
        {
            Action<DeviceHandler> subscribeAction = new Action<DeviceHandler>(this.SubscribeEvents);
            Action<DeviceHandler> raiseAction = new Action<DeviceHandler>(this.RaiseEvents);
            DeviceHandlerLocator.AddDevice(
                    this
                    , true
                    , deviceId
                    , ethernet
                    , ip
                    , port
                    , deviceModel
                    , deviceType
                    , eventPunchType
                    , serial
                    , utc
                    , enablePush
                    , subscribeAction
                    , raiseAction
                );
        }

        /// <summary>
        /// Registers an existing handler object rather than building one from settings, and passes
        /// null as the last argument.
        /// </summary>
        private void AddDevice(DeviceHandler device)
        {
            Action<DeviceHandler> subscribeAction = new Action<DeviceHandler>(this.SubscribeEvents);
            Action<DeviceHandler> raiseAction = new Action<DeviceHandler>(this.RaiseEvents);
            DeviceHandlerLocator.AddDevice(
                    device
                    , subscribeAction
                    , raiseAction
                    , null
                );
        }

        /// <summary>
        /// SubscribeEvents attaches this to every handler. Unless a subclass overrides it, a
        /// handler that raises OnExecuteOrdersAsyncFinished gets a NotSupportedException on the
        /// raising thread.
        /// </summary>
        protected virtual void device_OnExecuteOrdersAsyncFinished(DeviceHandler device, TaskExecResultItem result)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Hands this manager the handler's progress, messages, finished tasks and warnings (Dispose
        /// and DeleteDevice take them back).
        /// </summary>
        protected void SubscribeEvents(DeviceHandler device)
        {
            device.ReportProgressChanged += this.device_ReportProgressChanged;
            device.ShowNewMessage += this.device_ShowNewMessage;
            device.OnExecuteOrdersAsyncFinished += new AsyncProcessFinished(this.device_OnExecuteOrdersAsyncFinished);
            device.WarningOccured += new WarningOccuredEventHandler(this.device_WarningOccured);
        }

        /// <summary>
        /// Publishes the handler's TerminalData. It is passed to the locator as a callback instead
        /// of being called directly by this class.
        /// </summary>
        protected void RaiseEvents(DeviceHandler device)
        {
            if (OnTerminalAdded != null)
                OnTerminalAdded(this, new TerminalAddedEventArgs(device.TerminalData));
        }

        /// <summary>
        /// An unknown code, or a code that belongs to another company, does nothing. The event args
        /// are built while the handler is still registered, and the event fires only after the
        /// handler is removed.
        /// </summary>
        public void DeleteDevice(
                                       string code
                                       )
        {
            DeviceHandler device = DeviceHandlerLocator.GetCompanyDevice(m_companyId, code);
            if (device != null)
            {
                var ea = new TerminalRemovedEventArgs(device.TerminalData);

                // AlwaysConnected is cleared before Disconnect is called.
                device.AlwaysConnected = false;
                device.Disconnect();
                device.ReportProgressChanged -= device_ReportProgressChanged;
                device.ShowNewMessage -= device_ShowNewMessage;

                DeviceHandlerLocator.RemoveDevice(device);

                if (OnTerminalRemoved != null)
                    OnTerminalRemoved(this, ea);
            }
        }

        /// <summary>
        /// Checks only this company's handlers, so a key registered under another company gives
        /// false.
        /// </summary>
        public bool DeviceExists(
                                           string key
                                           )
        {
            return DeviceHandlerLocator.Exists(m_companyId, key);
        }

        /// <summary>
        /// Returns false both when no handler exists and when the connection fails.
        /// </summary>
        public bool ConnectSynchronous(
                                            string key
                                            )
        {
            DeviceHandler device = GetDevice(key);
            if (device == null) return false;
            return device.ConnectSynchronous();
        }

        public void ConnectAsynchronous(
                                            string key
                                            )
        {
            DeviceHandler device = GetDevice(key);
            if (device == null) return;

            device.ConnectAsynchronous();
        }

        public void Disconnect(
                                            string key
                                            )
        {
            DeviceHandler device = GetDevice(key);
            if (device == null) return;

            device.Disconnect();
        }

        /// <summary>
        /// Returns 0 when no handler matches, so a result of 0 cannot tell an unknown id from an
        /// empty device.
        /// </summary>
        public int GetChecksCount(string szDevId)
        {
            int iRet = 0;

            DeviceHandler device = GetDevice(szDevId);

            if (device != null)
            {
                iRet = device.GetPunchesCount(szDevId);
            }

            return iRet;
        }

        public int GetUserCount(string szDevId)
        {
            int iRet = 0;

            DeviceHandler device = GetDevice(szDevId);

            if (device != null)
            {
                iRet = device.GetUserCount(szDevId);
            }

            return iRet;
        }

        /// <summary>
        /// The id must be numeric because it is converted to an int. For example, "3" becomes 3,
        /// while "A1" makes Convert.ToInt32 throw a FormatException. Returns null when no handler
        /// matches.
        /// </summary>
        public string GetFirmwareVersion(string szDevId)
        {
            string szRet = null;

            DeviceHandler device = GetDevice(szDevId);

            if (device != null)
            {
                szRet = device.GetFirmwareVersion(Convert.ToInt32(szDevId));
            }

            return szRet;
        }

        /// <summary>
        /// Records whether the device was online beforehand and disconnects afterwards only if it
        /// was not. A device that was already connected therefore stays connected. Returns false if
        /// there is no handler or the connection fails.
        /// </summary>
        public bool OpenDoor(
                                        string key
                                        )
        {
            DeviceHandler device = GetDevice(key);

            if (device != null)
            {
                bool online = device.Online;

                bool bAbierto = false;

                if (device.ConnectSynchronous())
                {
                    bAbierto = device.OpenDoor();
                }
                if (!online) device.Disconnect();

                return bAbierto;
            }

            return false;
        }

        public bool IsDeviceOnline(string code)
        {
            // The null-conditional gives null for an unknown code, and GetValueOrDefault turns
            // that into false.
            bool? result = GetDevice(code)?.Online;
            return result.GetValueOrDefault();
        }

        public void SetAlwaysConnected(string code, bool value)
        {
            DeviceHandler handler = GetDevice(code);
            if (handler != null)
            {
                handler.AlwaysConnected = value;
            }
        }

        /// <summary>
        /// Works only on a device that already exists; an unknown id is ignored and no device is
        /// created. Settings are changed by deleting and re-adding the handler, so
        /// OnTerminalRemoved fires and then OnTerminalAdded.
        /// </summary>
        public void SetCommSettings(
                string deviceId
                , bool ethernet
                , string ip
                , int port
                , DeviceModel deviceModel
                , DeviceType deviceType
                , EventPunchType eventPunchType
                , string serial
                , string utc
                , bool enablePush
            )
        {
            if (GetDevice(deviceId) != null)
            {
                DeleteDevice(deviceId);
                Action<DeviceHandler> subscribeAction = new Action<DeviceHandler>(this.SubscribeEvents);
                Action<DeviceHandler> raiseAction = new Action<DeviceHandler>(this.RaiseEvents);
                DeviceHandlerLocator.AddDevice(
                        this
                        , true
                        , deviceId
                        , ethernet
                        , ip
                        , port
                        , deviceModel
                        , deviceType
                        , eventPunchType
                        , serial
                        , utc
                        , enablePush
                        , subscribeAction
                        , raiseAction
                    );
            }
        }

        /// <summary>
        /// A null filter asks the locator for all of this company's handlers. A null result from
        /// the locator is passed on as null, not as an empty list.
        /// </summary>
        public List<Terminal> GetAllDeviceData()
        {
            var allDevices = DeviceHandlerLocator.GetCompanyDevices(m_companyId, null);
            if (allDevices == null)
                return null;

            var terminals = allDevices.Select(h => h.TerminalData);
            if (terminals == null)
                return null;

            return terminals.ToList();
        }

        /// <summary>
        /// Keeps the handlers whose DeviceID appears in m_selectedDevices. Contains does a linear
        /// search of the list for each handler.
        /// </summary>
        public List<Terminal> GetAllSelectedDevices()
        {
            var allDevices = DeviceHandlerLocator.GetCompanyDevices(m_companyId, h => m_selectedDevices.Contains(h.DeviceID));
            if (allDevices == null)
                return null;

            var terminals = allDevices.Select(h => h.TerminalData);
            if (terminals == null)
                return null;

            return terminals.ToList();
        }

        public List<string> GetAllDeviceId()
        {
            var allDevices = DeviceHandlerLocator.GetCompanyDevices(m_companyId, null);
            if (allDevices == null)
                return null;

            var terminals = allDevices.Select(h => h.DeviceID);
            if (terminals == null)
                return null;

            return terminals.ToList();
        }

        /// <summary>
        /// Scoped to the current company. Callers in this class treat a null result as "no such
        /// device".
        /// </summary>
        public DeviceHandler GetDevice(string deviceId)
        {
            return DeviceHandlerLocator.GetCompanyDevice(this.m_companyId, deviceId);
        }

        /// <summary>
        /// Looks up by serial number across all companies, unlike GetDevice.
        /// </summary>
        public DeviceHandler GetDeviceBySN(string deviceSN)
        {
            return DeviceHandlerLocator.GetDeviceBySN(deviceSN);
        }

        protected void RaiseProgressChanged(bool isFinished, int position)
        {
            // Passes -1 as the maximum value.
            RaiseProgressChanged(isFinished, position, -1);
        }

        protected void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            if (ReportProgressChanged != null)
                ReportProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
        }

        protected void RaiseNewMessage(string message, Orders order)
        {
            // Defaults: no popup and PopupButtons.None.
            RaiseNewMessage(message, order, false);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup)
        {
            RaiseNewMessage(message, order, showPopup, PopUpMessage.PopupButtons.None);
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopUpMessage.PopupButtons isPopupPermanent)
        {
            // Sends null for both button delegates.
            if (ShowNewMessage != null)
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, null, null));
        }

        protected void RaiseNewMessage(
                                                        string message,
                                                        Orders order,
                                                        bool showPopup,
                                                        PopUpMessage.PopupButtons isPopupPermanent,
                                                        PopUpMessage.ButtonClickDelegate yesButtonDelegate,
                                                        PopUpMessage.ButtonClickDelegate noButtonDelegate
                                                    )
        {
            if (ShowNewMessage != null)
                ShowNewMessage(
                                this
                                , new NewMessageEventArgs(
                                                              message
                                                              , order
                                                              , showPopup
                                                              , isPopupPermanent
                                                              , yesButtonDelegate
                                                              , noButtonDelegate
                                                          )
                            );
        }

        /// <summary>
        /// The only overload that forwards an argument for the yes button.
        /// </summary>
        protected void RaiseNewMessage(
                                                        string message,
                                                        Orders order,
                                                        bool showPopup,
                                                        PopUpMessage.PopupButtons isPopupPermanent,
                                                        PopUpMessage.ButtonClickDelegate yesButtonDelegate,
                                                        object yesArg,
                                                        PopUpMessage.ButtonClickDelegate noButtonDelegate
                                                    )
        {
            if (ShowNewMessage != null)
                ShowNewMessage(
                                this
                                , new NewMessageEventArgs(
                                                              message
                                                              , order
                                                              , showPopup
                                                              , isPopupPermanent
                                                              , yesButtonDelegate
                                                              , yesArg
                                                              , noButtonDelegate
                                                          )
                            );
        }

        /// <summary>
        /// Clears applicationAlive first, so CheckBuffer's filter and loop stop selecting handlers.
        /// Then it disconnects and unsubscribes every handler of this company and removes them from
        /// the locator. Calling it before StartManager is handled because the writer and punch
        /// manager are disposed with null-conditional calls.
        /// </summary>
        public void Dispose()
        {
            applicationAlive = false;

            DeviceHandlerLocator.ApplyDeviceAction(
                d => d.DbId == this.m_companyId, (ThreadSafeDictionaryBase<string, DeviceHandler>.ApplyAction)(d =>
            {
                d.Disconnect();
                d.ReportProgressChanged -= this.device_ReportProgressChanged;
                d.ShowNewMessage -= this.device_ShowNewMessage;
                // A newly built delegate still removes the earlier subscription, because delegates
                // compare equal when they have the same target and method.
                d.OnExecuteOrdersAsyncFinished -= new AsyncProcessFinished(this.device_OnExecuteOrdersAsyncFinished);
                d.WarningOccured -= new WarningOccuredEventHandler(this.device_WarningOccured);
            }));
            DeviceHandlerLocator.RemoveCompanyDevices(this.m_companyId, this.m_dstTaskManager);
            this.file?.Dispose();
            this.m_punchManager?.Dispose();
        }

        void device_WarningOccured(string szMsg, string szText, MessageBoxButtons btns, MessageBoxIcon icon)
        {
            // Shows a modal box on whatever thread raised the warning, and that thread blocks
            // until the box is closed.
            MessageBox.Show(szMsg, szText, btns, icon);
        }

        void device_ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            // Re-raises the device's message with this manager as the sender.
            RaiseNewMessage(e.Message, e.Order, e.ShowPopup, e.PopupButtons, e.YesButtonDelegate, e.NoButtonDelegate);
        }

        /// <summary>
        /// Virtual so that subclasses can change it. The default passes the handler's args on
        /// unchanged.
        /// </summary>
        protected virtual void device_ReportProgressChanged(object sender, ProgressChangedArgs e)
        {
            ReportProgress(e);
        }

        protected void ReportProgress(ProgressChangedArgs e)
        {
            if (ReportProgressChanged != null)
                ReportProgressChanged(this, e);
        }
    }
}
