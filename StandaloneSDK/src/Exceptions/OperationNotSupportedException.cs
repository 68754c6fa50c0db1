/*
 * Signals an unsupported operation on the located device, with error code 0 and no failed data.
 */
using CommonData.Devices;

namespace StandaloneSDK.Exceptions
{
    public class OperationNotSupportedException : StandaloneSDKException
    {
        public OperationNotSupportedException(string message, DeviceLocator locator) : base(message, 0, locator, null)
        {
        }
    }
}
