/*
 * Thrown by HandlerZMM when SetSysOption fails. It always passes a null inner exception to its
 * base.
 */
using CommonData.Communications;
using CommonData.Devices;

namespace Communication.Exceptions
{
    class SysOptionException : GeneralCommunicationException
    {
        public SysOptionException(CommunicationError error, DeviceLocator device) : base(error,null,device)
        {

        }
    }
}
