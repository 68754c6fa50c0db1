/*
 * Base exception for device SDK failures. It carries the numeric error code, the locator of the
 * device involved and, optionally, the item whose call failed; all three are set once in the
 * constructor.
 */
using CommonData.Devices;

namespace StandaloneSDK.Exceptions
{
    public class StandaloneSDKException : System.ApplicationException
    {
        public int ErrorCode { get; private set; }
        public object DataThatFailed { get; private set; }
        public DeviceLocator DeviceThatFailed { get; private set; }

        public StandaloneSDKException(string message, int errorCode, DeviceLocator deviceThatFailed, object dataThatFailed) : base(message)
        {
            this.ErrorCode = errorCode;
            this.DeviceThatFailed = deviceThatFailed;
            this.DataThatFailed = dataThatFailed;
        }
    }
}
