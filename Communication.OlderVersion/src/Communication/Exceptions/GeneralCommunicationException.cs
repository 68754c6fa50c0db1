/*
 * Base class for the SDK failure exceptions. The message comes from the error's description. The
 * error and the device locator stay available as settable properties for callers that catch the
 * exception.
 */
using CommonData.Communications;
using CommonData.Devices;
using System;

namespace Communication.Exceptions
{
    
    public class GeneralCommunicationException : ApplicationException
    {
        public DeviceLocator Device { get; set; }
        public CommunicationError Error { get; set; }
        public GeneralCommunicationException(CommunicationError error,Exception inner,DeviceLocator locator) : base(error.ErrorDescription,inner)
        {
            Device = locator;
            Error = error;
        }
    }
}
