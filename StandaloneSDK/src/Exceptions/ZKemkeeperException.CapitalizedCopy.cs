/*
 * Raised by ZKemkeeper when a library call returns false; it adds nothing to
 * StandaloneSDKException.
 */
using CommonData.Devices;

namespace StandaloneSDK.Exceptions
{
    internal class ZKemkeeperException : StandaloneSDKException
    {
        public ZKemkeeperException(string message, int errorCode, DeviceLocator deviceThatFailed, object dataThatFailed)
            : base(message, errorCode, deviceThatFailed, dataThatFailed)
        {

        }
    }
}
