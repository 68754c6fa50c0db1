using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using BD;

using Communication;
using Communication.DeviceHandlers;
using Utils;
using NorreTra.Communication;
using NorreTra.PopUpMessage;
using NorreTra.Punches;

namespace BrabeTro
{
    /// <summary>
    /// Classe abstrata para realizar a comunicação de um sistema com Clockings.
    ///</summary>
    public abstract class CommunicationManagerBase
    {
        /// <summary>
        /// Delegate para envio de mensagens e erros.
        /// </summary>
        public event Communication.NewMessage ShowNewMessage;
        
        /// <summary>
        /// Delegate para atualização de barra de progresso.
        /// </summary>
        public event Communication.ProgressChanged ReportProgressChanged;


        /// <summary>
        /// Delegate para atualização quando um terminal é adiconado na sessão.
        /// </summary>
        public event Communication.TerminalAdded OnTerminalAdded;

        /// <summary>
        /// Delegate para atualização quando um terminal é remvido da sessão.
        /// </summary>
        public event Communication.TerminalRemoved OnTerminalRemoved;

        /// <summary>
        /// Nome do software.
        /// </summary>
        abstract public string SoftwareName { get; }
        
        /// <summary>
        /// All access to this map from the polling loop, AddDevice, DeleteDevice and Dispose is
        /// under lock(_devices); lookups such as ConnectSynchronous or GetChecksCount read it
        /// without the lock.
        /// </summary>
        protected volatile Dictionary<string, Communication.DeviceHandlers.DeviceHandler> _devices;        
        
        /// <summary>
        /// Used as a suffix of the TERMINALES table name in LoadDevices, so each company has its
        /// own terminal table.
        /// </summary>
        protected string m_companyId;

        protected int index;

        protected NorreTra.Punches.PunchManagerBase m_punchManager;

        protected StringBuilder popUpMessage;




        /// <summary>
        /// Called once by StartManager, and only after LoadDevices succeeds; PunchManager stays
        /// null until then.
        /// </summary>
        protected abstract PunchManagerBase CreatePunchManager(string companyId);

        protected List<string> m_selectedDevices;

        protected Utils.CopFileWriter file;

        protected volatile bool applicationAlive;

        public CommunicationManagerBase()
        {
            _devices = new Dictionary<string, Communication.DeviceHandlers.DeviceHandler>();
            m_selectedDevices = new List<string>();
        }

        public NorreTra.Punches.PunchManagerBase PunchManager
        {
            get
            {
                return m_punchManager;
            }
        }

        /// <summary>
        /// Recupera ou seta o id da empresa para os dispostivos.
        /// </summary>        
        public string CompanyId
        {
            get
            {
                return m_companyId;
            }
            set
            {
                m_companyId = value;
            }
        }

        public Utils.CopFileWriter CopFileWriter
        {
            get
            {
                return file;
            }
        }

        /// <summary>
        /// Inicia o gerenciador com somente dispositivos.
        /// </summary>
        /// <param name="companyId">Id da empresa a ser carregado.</param>
        /// <returns>Retorna false se ocorrer erro durante a abertura.</returns>
        public bool StartManager(string companyId)
        {            
            return StartManager(companyId, false);
        }
        
        /// <summary>
        /// Inicia o componente.
        /// </summary>
        /// <param name="companyId">Id da empresa a ser carregada.</param>
        /// <returns></returns>
        public bool StartManager(string companyId, bool initCopManager)
        {
            // The company id must be set before LoadDevices, because the terminal query builds its
            // table name from it.
            m_companyId = companyId;
                         
            bool bRet = LoadDevices();
                          
            // When the device load fails, no punch manager or CopFileWriter is created, so
            // PunchManager and CopFileWriter stay null.
            if (bRet)
            {
                m_punchManager = CreatePunchManager(companyId);
                bRet = m_punchManager.StartManager();

                file = new Utils.CopFileWriter(initCopManager);
            }
                          
            // This is set even when startup fails, so a CheckBuffer loop started afterwards still
            // runs.
            applicationAlive = true;

            return bRet;
        }

        /// <summary>
        /// This method blocks. It polls every 5 seconds until Dispose clears applicationAlive, so
        /// it must run on its own thread.
        /// </summary>
        public void CheckBuffer()
        {
            while (applicationAlive == true)
            {
                // The lock keeps AddDevice and DeleteDevice from changing the dictionary during
                // the foreach, which would otherwise throw. It also means a slow CheckBuffer on
                // one device delays every add and remove.
                lock (_devices)
                {
                    foreach (KeyValuePair<string, DeviceHandler> device in _devices)
                    {
                        // applicationAlive is checked again for each device, so Dispose can stop a
                        // pass partway through the loop. Devices that are already busy are skipped
                        // until the next pass.
                        if (device.Value.MustCheckBuffer && applicationAlive && !device.Value.IsWorking)
                        {
                            device.Value.CheckBuffer();
                        }
                    }
                }

                // The sleep happens outside the lock, so devices can be added or removed between
                // polls.
                Thread.Sleep(5000);
            }            
        }

        /// <summary>
        /// Carrega a tabela devices com os dados da empresa.
        /// </summary>
        /// <returns></returns>
        private bool LoadDevices()
        {
            // The company id is concatenated into the table name, for example company "01" reads
            // TERMINALES01.
            string szQuery = string.Format("SELECT Codigo, Descripcion, IP, Puerto, Workcode, Ethernet, Tipo, Modelo, TiempoReal, NumeroSerie, Utc FROM TERMINALES{0}", m_companyId);            
                                                
            // Clearing the map only drops the entries. It does not disconnect the old handlers or
            // unhook their events, so reloading on a live manager leaves those handlers behind.
            _devices.Clear();

            IDB conn = IDB.Create();
            conn.Query(szQuery);
            
            while (conn.Read())
            {
                DeviceModel model = (DeviceModel)conn.GetInt("Modelo");
                DeviceHandler t;
                // This mapping must match the one in the public AddDevice overload. Any unlisted
                // model falls back to IClock.
                switch (model)
                {
                    case DeviceModel.BlackWhite:
                    case DeviceModel.BlackWhite2:
                        t = new BlackWhite(this);
                        break;

                    case DeviceModel.ZMM200:
                    case DeviceModel.ZMM220:
                        t = new ZMM(this);
                        break;

                    default:
                        t = new IClock(this);
                        break;
                }

                t.WarningOccured += new Communication.WarningOccuredEventHandler(this.device_WarningOccured);
                    
                t.DeviceId = conn.GetString("Codigo");
                t.Description = conn.GetString("Descripcion");
                t.Ip = conn.GetString("IP");
                t.Port = conn.GetInt("Puerto");
                t.Ethernet = conn.GetBool("Ethernet");
                t.EventPunchType = (EventPunchType)conn.GetInt("Workcode");
                t.Model = (DeviceModel)conn.GetInt("Modelo");
                t.DeviceType = (DeviceType)conn.GetInt("Tipo");
                t.Serial = conn.GetString("NumeroSerie");
                t.Utc = conn.GetString("Utc");
                t.AlwaysConnected = false;

                // Codigo values must be unique; a repeated one makes Dictionary.Add throw and
                // stops the load.
                AddDevice(t);
            }

            conn.CloseReader();

            // Success is taken only from the connection's error flag; an empty table still returns
            // true.
            return !conn.HasErrors;
        }

        /// <summary>
        /// Adiciona um dispositivo no gerenciador.
        /// </summary>
        /// <param name="deviceId">Id do dispositivo.</param>
        /// <param name="ethernet">Se true procura por dispositivo via socket.</param>
        /// <param name="ip">Ip do equipamento.</param>
        /// <param name="port">Porta do equipamento.</param>
        /// <param name="deviceModel">Modelo do dispotisitivo.</param>
        /// <param name="deviceType">Tipo do dispositivo.</param>
        /// <param name="eventPunchType">Tipo de marcações.</param>
        public void AddDevice(string deviceId, bool ethernet, string ip, int port, DeviceModel deviceModel, DeviceType deviceType, EventPunchType eventPunchType, string serial, string utc)
        {
            DeviceHandler t;

            switch (deviceModel)
            {
                case DeviceModel.BlackWhite:
                case DeviceModel.BlackWhite2:
                    t = new BlackWhite(this);
                    break;

                case DeviceModel.ZMM200:
                case DeviceModel.ZMM220:
                    t = new ZMM(this);
                    break;

                default:
                    t = new IClock(this);
                    break;
            }

            t.Serial = serial;
            t.Utc = utc;
            
            t.WarningOccured += this.device_WarningOccured;
            t.EventPunchType = eventPunchType;
            t.DeviceId = deviceId;
            t.Ip = ip;            
            t.Port = port;
            t.Ethernet = ethernet;            
            t.Model = deviceModel;
            t.DeviceType = deviceType;            
            t.AlwaysConnected = false;
            
            AddDevice(t);
        }

        /// <summary>
        /// Adiciona um dispositivo no gerenciador.
        /// </summary>
        /// <param name="device"></param>
        public void AddDevice(DeviceHandler device)
        {
            lock (_devices)
            {
                // Throws ArgumentException if the DeviceId is already present. The progress and
                // message handlers are attached only after the add succeeds.
                _devices.Add(device.DeviceId, device);
                device.ReportProgressChanged += device_ReportProgressChanged;
                device.ShowNewMessage += device_ShowNewMessage;

                if (OnTerminalAdded != null)
                {
                    OnTerminalAdded(this, new TerminalAddedEventArgs(device.TerminalData));
                }
            }
        }

        /// <summary>
        /// Remove um dispositivo da coleção.
        /// </summary>
        /// <param name="code">Código do dispositivo.</param>
        public void DeleteDevice(string code)
        {
            lock (_devices)
            {
                if (_devices.ContainsKey(code))
                {
                    // The event args are built before removal, because TerminalData is no longer
                    // reachable after Remove.
                    var terminal = new TerminalRemovedEventArgs(_devices[code].TerminalData);

                    // AlwaysConnected is cleared before Disconnect so the handler is not kept
                    // connected during teardown.
                    _devices[code].AlwaysConnected = false;
                    _devices[code].Disconnect();
                    // The handlers are unsubscribed so a removed device no longer forwards
                    // progress or messages through this manager.
                    _devices[code].ReportProgressChanged -= device_ReportProgressChanged;
                    _devices[code].ShowNewMessage -= device_ShowNewMessage;
                    _devices.Remove(code);

                    if (OnTerminalRemoved != null)
                    {
                        OnTerminalRemoved(this, terminal);
                    }
                }
            }
        }

        /// <summary>
        /// Avisa se o id do dispositivo existe na coleção.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool DeviceExists(string key)
        {
            return _devices.ContainsKey(key);
        }
        
        /// <summary>
        /// Conecta um dispositivo com leitura dos dados.
        /// </summary>
        /// <param name="key">Código do dispositivo.</param>
        /// <returns>Retorna false se ocorrer alguma falha na conexão.</returns>
        public bool ConnectSynchronous(string key)
        {
            if (_devices.ContainsKey(key))
            {
                return _devices[key].ConnectSynchronous();    
            }            

            return false;
        }

        /// <summary>
        /// Conecta um dispositivo sem leitura dos dados.
        /// </summary>
        /// <param name="key">Código do dispositivo.</param>
        public void ConnectAsynchronous(string key)
        {
            if (_devices.ContainsKey(key))
            {
                _devices[key].ConnectAsynchronous();       
            }
        }

        /// <summary>
        /// Desconecta um dispositivo.
        /// </summary>
        /// <param name="key">Código do dispositivo.</param>
        public void Disconnect(string key)
        {
            if (_devices.ContainsKey(key))
                _devices[key].Disconnect();        
        }
        
        /// <summary>
        /// Recupera a quantidade de registros de acesso.
        /// </summary>
        /// <param name="szDevId">Código do dispositivo.</param>        
        /// <returns>Quantidade de registros de acesso.</returns>
        public int GetChecksCount(string szDevId)
        {
            int count = 0;

            if (_devices.ContainsKey(szDevId))
            {
                count = _devices[szDevId].GetPunchesCount(szDevId);
            }
            
            return count;
        }

        /// <summary>
        /// Recupera a quantidade de empregados no dispositivo.
        /// </summary>
        /// <param name="szDevId">Código do dispositivo.</param>
        /// <returns>Número de empregados</returns>
        public int GetUserCount(string szDevId)
        {
            int count = 0;

            if (_devices.ContainsKey(szDevId))
            {
                count = _devices[szDevId].GetUserCount(szDevId);
            }

            return count;
        }

        /// <summary>
        /// Recupera a versão do firmware do dispositivo.
        /// </summary>
        /// <param name="szDevId">Código do dispositivo.</param>
        /// <returns>Versão do firmware ou null se o dispositivo não existir.</returns>
        public string GetFirmwareVersion(string szDevId)
        {
            string version = null;

            if (_devices.ContainsKey(szDevId))
            {
                version = _devices[szDevId].GetFirmwareVersion(szDevId);
            }

            return version;
        }

        /// <summary>
        /// Abre a porta eletrônica de um dipositivo.
        /// </summary>
        /// <param name="key">Código do dispositivo.</param>
        /// <returns></returns>
        public bool OpenDoor(string key)
        {
            if (_devices.ContainsKey(key))
            {
                bool isOpen = false;
                // This records whether the device was already connected, so only a connection
                // opened here is closed again.
                bool alreadyConnected = _devices[key].Online;

                if (_devices[key].ConnectSynchronous())
                {
                    isOpen = _devices[key].OpenDoor();
                }

                // The device is disconnected even when the connect or the door command fails,
                // unless it was online beforehand.
                if (!alreadyConnected)
                {
                    _devices[key].Disconnect();
                }

                return isOpen;
            }
            
            return false;                
        }
        
        /// <summary>
        /// Verifica se o terminal está online.
        /// </summary>
        /// <param name="code">Código do Dispositivo.</param>
        public bool IsDeviceOnline(string code)
        {
            if (_devices.ContainsKey(code))
            {
                return _devices[code].Online;
            }
            
            return false;
        }

        public void SetAlwaysConnected(string code, bool value)
        {
            if (_devices.ContainsKey(code))
                _devices[code].AlwaysConnected = value;            
        }
        
        /// <summary>
        /// Seta as configurações do dispositivo.
        /// </summary>
        /// <param name="deviceId">Id do dispositivo.</param>
        /// <param name="ethernet">Se true o dispositivo pesquisa via ethernet.</param>
        /// <param name="ip">Ip do dispositivo.</param>
        /// <param name="port">Porta do dispositivo.</param>        
        /// <param name="deviceModel">Modelo do dispositivo.</param>
        /// <param name="deviceType">Tipo do dispositivo.</param>
        /// <param name="eventPunchType">Tipo de marcações do dispositivo.</param>
        public void SetCommSettings(string deviceId, bool ethernet, string ip,
                int port, DeviceModel deviceModel, DeviceType deviceType, EventPunchType eventPunchType, string serial, string utc)
        {
            // Settings are applied by recreating the handler, because the model can change the
            // handler class. The device also raises OnTerminalRemoved followed by OnTerminalAdded.
            // An unknown id is ignored.
            if (_devices.ContainsKey(deviceId))
            {
                string description = _devices[deviceId].Description;

                DeleteDevice(deviceId);

                AddDevice(deviceId, ethernet, ip, port, deviceModel, deviceType, eventPunchType, serial, utc);

                _devices[deviceId].Description = description;
            }
        }

        /// <summary>
        /// Recupera os dados dos dispositivos.
        /// </summary>
        /// <returns></returns>
        public List<Terminal> GetAllDeviceData()
        {
            var devices = _devices.Select(terminal => terminal.Value.TerminalData).ToList();
            return devices;
        }

        /// <summary>
        /// Recupera a lista dos terminais que foram selecionados para ação da carga.
        /// </summary>
        /// <returns></returns>
        public List<Terminal> GetAllSelectedDevices()
        {
            // Only ids in m_selectedDevices that are still in the map are returned; stale
            // selections are skipped.
            var devices = _devices.Where(terminal => m_selectedDevices.Contains(terminal.Key)).Select(terminal => terminal.Value.TerminalData).ToList();
            return devices;
        }

        /// <summary>
        /// Recupera todos os IDs dos terminais cadastrados.
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllDeviceId()
        {
            var ids = _devices.Select(device => device.Key).ToList();
            return ids;
        }

        public DeviceHandler GetDevice(string deviceId)
        {
            DeviceHandler d;

            if (_devices.TryGetValue(deviceId, out d))
                return d;

            return null;
        }

        /// <summary>
        /// This shows a modal box on whichever thread raised the warning, which may be the polling
        /// thread.
        /// </summary>
        void device_WarningOccured(string szMsg, string szText, MessageBoxButtons btns, MessageBoxIcon icon)
        {
            MessageBox.Show(szMsg, szText, btns, icon);
        }
        
        /// <summary>
        /// Send informations about error and process.
        /// </summary>
        /// <param name="isFinished">When process ended true, otherwise false.</param>
        /// <param name="position">Number of progress particioned.</param>
        protected void RaiseProgressChanged(bool isFinished, int position)
        {
            // A maxValue of -1 means no maximum is supplied.
            RaiseProgressChanged(isFinished, position, -1);
        }

        /// <summary>
        /// Send informations about error and process.
        /// </summary>
        /// <param name="isFinished">When process ended true, otherwise false.</param>
        /// <param name="position">Number of progress particioned.</param>
        /// <param name="maxValue"></param>
        protected void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            // Invoca o evento somente se o usuario tiver criado um.
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
            }
        }

        /// <summary>
        /// Send informations about error and process.
        /// </summary>
        /// <param name="message">String with message.</param>
        /// <param name="order"></param>
        protected void RaiseNewMessage(string message, Orders order)
        {
            RaiseNewMessage(message, order, false);
        }

        /// <summary>
        /// Send informations about error and process.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="order"></param>
        /// <param name="showPopup"></param>
        protected void RaiseNewMessage(string message, Orders order, bool showPopup)
        {
            RaiseNewMessage(message, order, showPopup, PopupButtons.None);
        }
        
        /// <summary>
        /// Send informations about error and process.
        /// </summary>
        /// <param name="message">String with message.</param>
        /// <param name="order"></param>
        /// <param name="showPopup"></param>
        /// <param name="isPopupPermanent"></param>
        protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopupButtons isPopupPermanent)
        {
            // Invoca o evento somente se o usuario tiver criado um.
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, null, null));
            }
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopupButtons isPopupPermanent,
                                   ButtonClickDelegate yesButtonDelegate, ButtonClickDelegate noButtonDelegate)
        {
            // Invoca o evento somente se o usuario tiver criado um.
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, yesButtonDelegate, noButtonDelegate));
            }
        }

        protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopupButtons isPopupPermanent,
                           ButtonClickDelegate yesButtonDelegate, object yesArg, ButtonClickDelegate noButtonDelegate)
        {
            // Invoca o evento somente se o usuario tiver criado um.
            if (ShowNewMessage != null)
            {
                ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, isPopupPermanent, yesButtonDelegate, yesArg, noButtonDelegate));
            }
        }

        /// <summary>
        /// Finaliza toda utilização e libera todos o recursos.
        /// </summary>
        public void Dispose()
        {
            // Cleared first, outside the lock, so CheckBuffer stops at its next check instead of
            // starting another pass.
            applicationAlive = false;

            lock (_devices)
            {
                if (_devices != null)
                {
                    foreach (KeyValuePair<string, DeviceHandler> d in _devices)
                    {
                        d.Value.Disconnect();                        
                    }

                    _devices.Clear();
                }
                
                if (file != null)
                {
                    file.Dispose();
                }
                
                if (m_punchManager != null)
                {
                    m_punchManager.Dispose();
                }
            }

            // Set to null after the lock is released. Any later call, including a second Dispose,
            // throws a NullReferenceException on lock(null).
            _devices = null;
        }
        
        void device_ShowNewMessage(object sender, NewMessageEventArgs e)
        {
            // The yesArg overload is not used here, so a device's yes-button argument is not
            // passed on.
            RaiseNewMessage(e.Message, e.Order, e.ShowPopup, e.PopupButtons, e.YesButtonDelegate, e.NoButtonDelegate);
        }

        void device_ReportProgressChanged(object sender, ProgressChangedArgs e)
        {
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, e);
            }
        }
    }
}
