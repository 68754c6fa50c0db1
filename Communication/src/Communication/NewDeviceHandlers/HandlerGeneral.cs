/*
 * Base for handlers that talk to a device through the zkemkeeper SDK. Each operation opens its own
 * network connection with StartSDK, does its work and closes with StopSDK. SDK failures are turned
 * into a CommunicationError built from the SDK's last error code. Function-key setup is refused
 * here and left to subclasses to override.
 */
using CommonData.Communications;
using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using Communication.Exceptions;
using zkemkeeper;

namespace Communication.NewDeviceHandlers
{
    internal class HandlerGeneral
    {
        protected DeviceLocator m_device;

        public HandlerGeneral(DeviceLocator device)
        {
            this.m_device = device;
        }

        /// <summary>
        /// The SDK reports its last error through the ref argument. The code is cast to DeviceError
        /// whether or not it matches a defined member.
        /// </summary>
        protected CommunicationError GetLastError( CZKEMClass sdk )
        {
            int errorCode = 0;
            sdk.GetLastError( ref errorCode );
            return new CommonData.Communications.CommunicationError() 
            { 
                Error = (DeviceError)errorCode,
                ErrorDescription = GetDescriptionFromError( (DeviceError)errorCode )
            };
        }

        /// <summary>
        /// Only two errors map to localized text; any other code falls back to a fixed English
        /// string.
        /// </summary>
        private string GetDescriptionFromError( DeviceError deviceError )
        {
            switch ( deviceError )
            {
                case DeviceError.DataOfExec:
                    {
                        return Idioma.Error.ErrorExecutingCommand;
                    }                    
                case DeviceError.ShortkeyStateCodeRepeated:
                    {
                        return Idioma.Error.ShortkeyStateCodeRepeated;
                    }
                default:
                    {
                        return "error communicating";
                    }
            }
        }

        /// <summary>
        /// Connects using the device's IP text and port. On failure it throws ConnectionException
        /// carrying the last error; on success the caller must later pass the returned object to
        /// StopSDK.
        /// </summary>
        protected CZKEMClass StartSDK()
        {
            zkemkeeper.CZKEMClass sdk = new zkemkeeper.CZKEMClass();
            if (!sdk.Connect_Net(this.m_device.DeviceIP.ToString(), this.m_device.Port))
            {
                throw new ConnectionException( GetLastError( sdk ), null, this.m_device );
            }
            return sdk;
        }

        protected void StopSDK(CZKEMClass sdk)
        {
            sdk.Disconnect();
        }

        /// <summary>
        /// Base behaviour throws OperationNotSupportedException, so only handlers that override
        /// this method support function keys.
        /// </summary>
        public virtual void SetFunctionKeys(FunctionKeysConfig config)
        {
            throw new OperationNotSupportedException( Idioma.Error.FunctionKeysConfigurationNotSupported , this.m_device );
        }
 
    }
}
