/*
 * Communication exception built from an error and a device locator alone, with no inner exception.
 */
using CommonData.Communications;
using CommonData.Devices;

namespace Communication.Exceptions {
	internal class SysOptionException : GeneralCommunicationException {
		public SysOptionException(CommunicationError error, DeviceLocator device) : base(error, null, device) { }

	}
}
