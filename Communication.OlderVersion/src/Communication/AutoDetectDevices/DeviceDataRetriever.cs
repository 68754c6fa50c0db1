/*
 * Connects to one terminal through the zkemkeeper SDK, reads its name, platform, feature flags,
 * serial number and version into a DeviceDataRetrieved, then disconnects. RetrieveDataFromDevice
 * is the only public entry point. It calls ConnectToDevice, which creates a new SDK object in Zk
 * and sets m_isConnected, and it runs the getters only when that connection succeeds. All getters
 * share Zk and the device ID from the DeviceToDetect given at construction. Flags read as option
 * strings count as true only when the value is exactly "1".
 */
using Communication.Idioma;
using CommonData.Constants;

namespace Communication.AutoDetectDevices
{
    internal class DeviceDataRetriever
    {
        /// <summary>
        /// These are option names passed to GetSysOption through GetDeviceOption. The model type
        /// key is read only as a fallback for the device name.
        /// </summary>
        private const string m_deviceNameField = "~DeviceName";
        private const string m_devicePlatFormField  ="~Platform";
        private const string m_deviceIsRFOnlyField = "~IsOnlyRFMachine";
        private const string m_deviceIfaceField = "FaceFunOn";
        private const string m_deviceFingerField = "FingerFunOn";
        private const string m_DeviceModel = "~ModelType";
        private const  string m_deviceBiokeyVersion="~ZKFPVersion";
        /// <summary>
        /// Set by ConnectToDevice, and every getter depends on it, so the getters run only after a
        /// connection attempt.
        /// </summary>
        private zkemkeeper.CZKEMClass Zk;
        private DeviceToDetect m_device;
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
        /// Returns the filled data on success. When the connection fails it throws
        /// CommunicationException with Error.CannotCommunicate, so the default value is never
        /// returned.
        /// </summary>
        public DeviceDataRetrieved RetrieveDataFromDevice()
        {
            DeviceDataRetrieved res = default(DeviceDataRetrieved);
            ConnectToDevice();
            if (m_isConnected)
            {
                res = GetAllNecessaryDataFromDevice();
                DisconnectFromDevice();
            }
            else
            {
                throw new CommunicationException(Error.CannotCommunicate);
            }

            return res;
        }

        private DeviceDataRetrieved GetAllNecessaryDataFromDevice()
        {
            return new DeviceDataRetrieved()
            {
                DeviceName = GetDeviceName(),
                DevicePlatform = GetDevicePlatform(),
                DeviceIsRFOnly = GetDeviceIsRFOnly(),
                DeviceIsTFT = GetDeviceIsTFT(),
                DeviceIsIface = GetDeviceIsIface(),
                DeviceIsFinger = GetDeviceIsFinger(),
                DeviceSerialNumber = GetDeviceSerialNumber(),
                IsUserValidTimeFunActivated = GetIfUserValidTimeFunIsActivated(),
                BiokeyVersion=GetBiokeyVersionFromDevice()
            };
        }

        private string GetBiokeyVersionFromDevice()
        {
            return GetDeviceOption(m_deviceBiokeyVersion);
        }

        private bool GetIfUserValidTimeFunIsActivated()
        {
            // Both conditions must hold: a failed call or any value other than "1" gives false.
            return Zk.GetSysOption(m_device.DeviceID,
                Constants.DeviceConfigurationOptions.UserValidTimeFun,out string res) && res == "1";
        }

        private string GetDeviceSerialNumber()
        {
            Zk.GetSerialNumber(m_device.DeviceID, out string str);
            return str;
        }

        private bool GetDeviceIsFinger()
        {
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

        /// <summary>
        /// When the name option is null, empty or whitespace, the model type option is used
        /// instead, and that fallback may itself be empty.
        /// </summary>
        private string GetDeviceName()
        {
            string name = GetDeviceOption(m_deviceNameField);
            if (string.IsNullOrWhiteSpace(name))
                name = GetDeviceOption(m_DeviceModel);
            return name;
        }

        /// <summary>
        /// Shared by the string and flag getters. The SDK call's success result is discarded, so
        /// callers see only the out value.
        /// </summary>
        private string GetDeviceOption(string option)
        {
            Zk.GetSysOption(m_device.DeviceID, option, out string res);
            return res;
        }

        /// <summary>
        /// Network mode uses the IP and port. Serial mode passes DevicePort as the COM port,
        /// together with the device ID, at 9600 baud.
        /// </summary>
        private void ConnectToDevice()
        {
            Zk = new zkemkeeper.CZKEMClass();
            if (m_device.UseEthernet)
            {
                m_isConnected = Zk.Connect_Net(m_device.DeviceIP, m_device.DevicePort);
            }
            else
            {
                m_isConnected = Zk.Connect_Com(m_device.DevicePort, m_device.DeviceID, 9600);
            }
        }
    }
}
