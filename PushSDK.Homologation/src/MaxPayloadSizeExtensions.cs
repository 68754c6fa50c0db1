/*
 * Gives the response length limit for a family or model, but only for ZKTecoV3 software; every
 * other software gets null.
 */
using System;
using Shared.Common;

namespace PushSDK.Homologation
{
	public static class MaxPayloadSizeExtensions
	{
		public static int? ResponseLength(this CloudDeviceFamily platform, SoftwareType software)
		=> software switch
		{
			SoftwareType.ZKTecoV3 => platform.Configuration<Enum, MaxPayloadSizeAttribute>()?.MaxLength
			,
			_ => null
		};

		/// <summary>
		/// A model's own MaxPayloadSize wins; without one, the limit comes from its
		/// CloudDeviceModelInfo family, so a ZAM model such as ProFaceX gets 49,152 from the ZAM
		/// family.
		/// </summary>
		public static int? ResponseLength(this CloudDeviceModel model, SoftwareType software)
		=> software switch
		{
			SoftwareType.ZKTecoV3 => model.Configuration<Enum, MaxPayloadSizeAttribute>()?.MaxLength ?? model.Configuration<Enum, CloudDeviceModelInfoAttribute>().DeviceFamily.ResponseLength(software)
			,
			_ => null
		};
	}
}
