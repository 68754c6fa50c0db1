/*
 * Builds device wrappers. GetDeviceFromLocator asks SDKFactory for the SDK that belongs to the
 * locator, then always wraps it in an IclockFingerprint, whatever the locator describes.
 */
using CommonData.Devices;
using StandaloneSDK.Classes.SDK;

namespace StandaloneSDK.Classes.Devices
{
    internal class DeviceFactory
    {
        #region Singleton

        /// <summary>
        /// Created on the first GetInstance call and returned on every later call.
        /// </summary>
        private static DeviceFactory m_instance;
        public static DeviceFactory GetInstance()
        {
            if (m_instance == null) { m_instance = new DeviceFactory(); }
            return m_instance;
        }

        /// <summary>
        /// Private, so instances come only through GetInstance.
        /// </summary>
        private DeviceFactory() { }

        #endregion

        public IDevice GetDeviceFromLocator(DeviceLocator locator)
        {
            ISDK sdk = SDKFactory.GetInstance().GetStandaloneSDKForLocator(locator);
            return new IclockFingerprint(locator, sdk);
        }
    }
}
