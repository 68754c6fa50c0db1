/*
 * Reports an operation that a handler does not support, carrying the message and the device
 * locator. HandlerGeneral's SetFunctionKeys throws it unless a subclass overrides that method.
 */
using CommonData.Devices;
using System;

namespace Communication.Exceptions
{
    public class OperationNotSupportedException : ApplicationException
    {
        public DeviceLocator device { get; set; }

        public OperationNotSupportedException(string msg,DeviceLocator locator) : base(msg)
        {
            device = locator;
        }
    }
}
