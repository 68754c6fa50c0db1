/*
 * Raised with a plain message and the locator of the device that cannot perform the operation.
 */
using System;

using CommonData.Devices;

namespace Communication.Exceptions {
	public class OperationNotSupportedException : ApplicationException {
		public DeviceLocator device { get; set; }

		public OperationNotSupportedException(string msg, DeviceLocator locator) : base(msg) {
			device = locator;
		}
	}
}
