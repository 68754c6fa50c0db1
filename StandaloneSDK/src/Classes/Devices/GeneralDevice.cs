/*
 * Base for device wrappers. It holds the locator and the SDK that the locator was resolved to, and
 * both stay fixed after construction. Subclasses call m_sdk for the device-specific operations.
 */
using CommonData.Devices;
using StandaloneSDK.Classes.SDK;

namespace StandaloneSDK.Classes.Devices
{
    internal abstract class GeneralDevice
    {
        #region properties

        protected DeviceLocator m_deviceLocator;
        public DeviceLocator Locator
        {
            get { return m_deviceLocator; }
        }

        /// <summary>
        /// The SDK instance every operation of this device goes through.
        /// </summary>
        protected ISDK m_sdk;
        #endregion

        #region constructors

        public GeneralDevice(DeviceLocator locator, ISDK sdk)
        {
            m_deviceLocator = locator;
            m_sdk = sdk;
        }

        #endregion
        
        #region IDevice implementation

        public void Connect()
        {
            // The locator's Ethernet flag chooses the network connection; any other value uses the
            // serial connection.
            if (m_deviceLocator.Device.Ethernet)
                { m_sdk.Connect_Net(); }
            else
                { m_sdk.Connect_Com(); }
        }       

        public void Disconnect()
        {
            m_sdk.Disconnect();
        }

        #endregion
    }
}
