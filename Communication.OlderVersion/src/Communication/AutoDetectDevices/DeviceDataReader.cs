/*
 * Connects to one device described by a DeviceToDetect, reads its name, platform, feature flags
 * and serial number, then disconnects. RetrieveDataFromDevice drives the sequence: ConnectToDevice
 * opens either an Ethernet or a serial connection depending on UseEthernet, and a failed connect
 * raises CommunicationException. GetAllNecessaryDataFromDevice then fills a DeviceDataRetrieved
 * through the option, serial-number and TFT queries, each keyed by DeviceID. The getters use the
 * connection object that ConnectToDevice creates, so they only work between connect and
 * disconnect.
 */
using lorrovik;

namespace Communication.AutoDetectDevices
{
    /// <summary>
    /// Connection parameters for one device: DevicePort goes to the network connect when
    /// UseEthernet is true and to the serial connect otherwise, and DeviceID is passed to every
    /// query.
    /// </summary>
    public struct DeviceToDetect
    {
        public string DeviceIP { get; set; }
        public int DevicePort { get; set; }
        public bool UseEthernet { get; set; }
        public int DeviceID { get; set; }
    }
    /// <summary>
    /// Values that RetrieveDataFromDevice reads back from a device; the flags come from options
    /// equal to "1" or from the TFT query.
    /// </summary>
    public struct DeviceDataRetrieved
    {
        public string DeviceName {get;set; }
        public string DevicePlatform { get; set; }
        public bool DeviceIsRFOnly { get; set; }
        public bool DeviceIsTFT { get; set; }
        public bool DeviceIsIface { get; set; }
        public bool DeviceIsFinger { get; set; }

        public string DeviceSerialNumber { get; set; }
    }

    internal class DeviceDataRetriever
    {
        /// <summary>
        /// Option keys passed to GetSysOption; the model-type key is only read when the device name
        /// option comes back blank.
        /// </summary>
        private const string m_deviceNameField = "~DeviceName";
        private const string m_devicePlatFormField = "~Platform";
        private const string m_deviceIsRFOnlyField = "~IsOnlyRFMachine";
        private const string m_deviceIfaceField = "FaceFunOn";
        private const string m_deviceFingerField = "FingerFunOn";
        private const string m_deviceModelType = "~ModelType";

        /// <summary>
        /// Replaced with a new instance on every ConnectToDevice call, so later queries use the
        /// most recent connection.
        /// </summary>
        private CZKEUEMClass Zk;
        private DeviceToDetect m_device;
        /// <summary>
        /// Set only in ConnectToDevice, from the boolean the connect call returns.
        /// </summary>
        private bool m_isConnected;

        public DeviceDataRetriever(DeviceToDetect device)
        {
            m_device = device;
        }

        private void DisconnectFromDevice()
        {
            Zk.Disconnect();
        }

        /// <summary>
        /// When the connect call returns false, it throws CommunicationException before reading
        /// anything and makes no disconnect call.
        /// </summary>
        public DeviceDataRetrieved RetrieveDataFromDevice()
        {
            DeviceDataRetrieved retrievedData = new DeviceDataRetrieved();
            ConnectToDevice();

            if (!m_isConnected)
            {
                throw new CommunicationException(Idioma.Error.CannotCommunicate);
            }

            // Reading happens before the disconnect because every getter queries the open
            // connection.
            retrievedData = GetAllNecessaryDataFromDevice();
            DisconnectFromDevice();

            return retrievedData;
        }

        private DeviceDataRetrieved GetAllNecessaryDataFromDevice()
        {
            return new DeviceDataRetrieved(){ DeviceName = GetDeviceName(), 
                DevicePlatform = GetDevicePlatform(), DeviceIsRFOnly = GetDeviceIsRFOnly(),
                DeviceIsTFT = GetDeviceIsTFT(), DeviceIsIface = GetDeviceIsIface(),
                DeviceIsFinger = GetDeviceIsFinger(), DeviceSerialNumber = GetDeviceSerialNumber() };
        }

        private string GetDeviceSerialNumber()
        {
            string serialNumber;
            Zk.GetSerialNumber(m_device.DeviceID, out serialNumber);
            return serialNumber;
        }

        private bool GetDeviceIsFinger()
        {
            // The comparison is exact, so any other text, including an empty string or null,
            // yields false.
            return GetDeviceOption(m_deviceFingerField) == "1";
        }

        private bool GetDeviceIsIface()
        {
            return GetDeviceOption(m_deviceIfaceField) == "1";
        }

        private bool GetDeviceIsTFT()
        {
            return Zk.IsTFTMachine(m_device.DeviceID);
        }

        private bool GetDeviceIsRFOnly()
        {
            return GetDeviceOption(m_deviceIsRFOnlyField) == "1";
        }

        private string GetDevicePlatform()
        {
            return GetDeviceOption(m_devicePlatFormField);
        }

        private string GetDeviceName()
        {
            string deviceName = GetDeviceOption(m_deviceNameField);
            // Example: if "~DeviceName" reads as blank or whitespace, the "~ModelType" value is
            // returned instead, and that value may itself be blank.
            if (string.IsNullOrWhiteSpace(deviceName)) deviceName = GetDeviceOption(m_deviceModelType);
            return deviceName;
        }

        private string GetDeviceOption(string option)
        {
            string value;
            // The call's return value is ignored; the result is whatever it writes into value.
            Zk.GetSysOption(m_device.DeviceID, option, out value);
            return value;
        }

        private void ConnectToDevice()
        {
            Zk = new CZKEUEMClass();

            if (m_device.UseEthernet)
            {
                // The early return means the serial connect below runs only when UseEthernet is
                // false.
                m_isConnected = Zk.Connect_Net(m_device.DeviceIP, m_device.DevicePort);
                return;
            }

            // The serial connect passes DevicePort and DeviceID, with a fixed 9600 as the third
            // argument.
            m_isConnected = Zk.Connect_Com(m_device.DevicePort, m_device.DeviceID, 9600);
        }
    }
}
