using System;
using CommonData.Communications;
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

        /// <summary>
        /// The device error's name, or the bare code when the device gave one the suite does not name.
        /// </summary>
        protected string GetErrorMessageFromLastError(int errorCode)
        {
            return Enum.IsDefined(typeof(DeviceError), errorCode) ? ((DeviceError)errorCode).ToString() : errorCode.ToString();
        }
    }
}
