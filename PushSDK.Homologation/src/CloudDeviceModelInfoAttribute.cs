/*
 * Marks a CloudDeviceModel member with the family it belongs to, which is read back through
 * DeviceFamily.
 */
using System;

namespace PushSDK.Homologation
{
	public class CloudDeviceModelInfoAttribute : Attribute
	{
		public CloudDeviceModelInfoAttribute(CloudDeviceFamily deviceFamily)
		{
			this.deviceFamily = deviceFamily;
		}

		private CloudDeviceFamily deviceFamily;

		public CloudDeviceFamily DeviceFamily => deviceFamily;
	}
}
