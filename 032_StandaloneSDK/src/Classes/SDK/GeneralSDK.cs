using CommonData.Devices;

namespace StandaloneSDK.Classes.SDK
{
    /// <summary>
    /// Holds the locator each wrapper uses to address its device on every SDK call.
    /// </summary>
    internal class GeneralSDK
    {
        protected DeviceLocator m_deviceLocator;

        public GeneralSDK(DeviceLocator locator)
        {
            m_deviceLocator = locator;
        }
    }
}
