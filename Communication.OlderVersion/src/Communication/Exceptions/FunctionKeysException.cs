/*
 * Thrown by HandlerZMM when a SetShortkey call fails. It passes the error, inner exception and
 * device unchanged to GeneralCommunicationException.
 */
using CommonData.Communications;
using CommonData.Devices;
using System;

namespace Communication.Exceptions
{
    class FunctionKeysException : GeneralCommunicationException
    {
        public FunctionKeysException(CommunicationError error, Exception inner, DeviceLocator locator) : base(error, inner, locator)
        {
        }
    }
}
