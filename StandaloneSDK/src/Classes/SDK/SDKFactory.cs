/*
 * One shared factory that builds a new zkemkeeper wrapper for any locator on every call; nothing
 * is cached per locator.
 */
using CommonData.Devices;

namespace StandaloneSDK.Classes.SDK
{
    internal class SDKFactory
    {
        private static SDKFactory m_instance;
        public static SDKFactory GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SDKFactory();
            }
            return m_instance;
        }

        private SDKFactory()
        { }

        public ISDK GetStandaloneSDKForLocator(DeviceLocator locator)
        {
            return new zkemkeeper(locator);
        }
    }
}
