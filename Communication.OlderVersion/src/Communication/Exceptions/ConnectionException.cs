/*
 * Thrown by StartSDK when the network connection fails. It passes the error, inner exception and
 * device unchanged to its base.
 */
using CommonData.Communications;
using CommonData.Devices;
using System;

namespace Communication.Exceptions
{
    class ConnectionException : GeneralCommunicationException
    {
        public ConnectionException(CommunicationError error, Exception inner, DeviceLocator locator) : base(error, inner, locator)
        {
        }
    }
}
