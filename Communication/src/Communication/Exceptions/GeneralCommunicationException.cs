/*
 * Base for the communication exceptions. It uses the error's ErrorDescription as the message and
 * keeps the error and device locator for catchers.
 */
using CommonData.Communications;
using CommonData.Devices;
using System;

namespace Communication.Exceptions {
  public class GeneralCommunicationException : ApplicationException {
    public DeviceLocator Device {
      get;
      set;
    }
    public CommunicationError Error {
      get;
      set;
    }
    /// <summary>
    /// error must not be null, since its ErrorDescription is read while the base is built.
    /// </summary>
    public GeneralCommunicationException(CommunicationError error, Exception inner, DeviceLocator locator) : base(error.ErrorDescription, inner) {
      Device = locator;
      Error = error;
    }
  }
}
