/*
 * Raised by zkemkeeper when a library call returns false; it adds nothing to
 * StandaloneSDKException.
 */
using CommonData.Devices;

namespace StandaloneSDK.Exceptions
{
    internal class zkemkeeperException : StandaloneSDKException
    {
        public zkemkeeperException(string message, int errorCode, DeviceLocator deviceThatFailed, object dataThatFailed)
            : base(message, errorCode, deviceThatFailed, dataThatFailed)
        {

        }
    }
}
