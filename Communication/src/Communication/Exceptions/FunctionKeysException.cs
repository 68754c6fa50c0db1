/*
 * Function-key failure for a terminal; it hands the error, inner exception and device locator to
 * its base class unchanged.
 */
using System;

using CommonData.Communications;
using CommonData.Devices;

namespace Communication.Exceptions {
	internal class FunctionKeysException : GeneralCommunicationException{
		public FunctionKeysException(CommunicationError error, Exception inner, DeviceLocator locator) : base(error, inner, locator) {
    }
  }
}
