/*
 * Base class for the newer device handlers, holding the target DeviceLocator and shared SDK
 * helpers. StartSDK opens a network connection on a new zkemkeeper object for each call and throws
 * ConnectionException if it fails. Subclasses pair it with StopSDK in a finally block.
 * GetLastError turns the SDK's last error code into a CommunicationError, whose description the
 * exceptions use as their message. SetFunctionKeys throws OperationNotSupportedException unless a
 * subclass overrides it.
 */
using CommonData.Communications;
using CommonData.Devices;
using Communication.Exceptions;
using Communication.Idioma;
using zkemkeeper;

namespace Communication.NewDeviceHandlers
{
    internal class HandlerGeneral
    {
        protected DeviceLocator m_device;

        public HandlerGeneral(DeviceLocator device)
        {
            m_device = device;
        }

        protected CommunicationError GetLastError(CZKEMClass sdk)
        {
            // The value must be initialized before the ref call. The SDK then writes the last
            // error code into it, and that code is cast to DeviceError.
            int i = 0;
            sdk.GetLastError(ref i);
            return new CommunicationError()
            {
                Error = (DeviceError)i,
                ErrorDescription = GetDescriptionFromError((DeviceError)i)
            };
        }

        private string GetDescriptionFromError(DeviceError deviceError)
        {
            switch (deviceError)
            {
                case DeviceError.ShortkeyStateCodeRepeated:
                    return Error.ShortkeyStateCodeRepeated;
                case DeviceError.ExecutingCommandUnempty:
                    return Error.ErrorExecutingCommand;
                // Codes without their own text share this generic description.
                default:
                    return "error communicating";
            }
        }

        /// <summary>
        /// Only a network connection is used, built from the locator's IP and port. The caller owns
        /// the returned connection and must close it with StopSDK.
        /// </summary>
        protected CZKEMClass StartSDK()
        {
            var sdk = new CZKEMClass();
            if (!sdk.Connect_Net(m_device.IP.ToString(), m_device.port))
            {
                throw new ConnectionException(GetLastError(sdk), null, m_device);
            }
            return sdk;
        }


        protected void StopSDK(CZKEMClass sdk)
        {
            sdk.Disconnect();
        }


        public virtual void SetFunctionKeys(CommonData.Communications.FunctionKeys.FunctionKeysConfig config)
        {
            throw new OperationNotSupportedException(Error.FunctionKeysConfigurationNotSupported, m_device);
        }
    }
}
