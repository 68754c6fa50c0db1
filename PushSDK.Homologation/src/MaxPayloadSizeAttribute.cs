/*
 * Carries a response payload limit in bytes for a family or model member.
 */
using System;

namespace PushSDK.Homologation
{
	public class MaxPayloadSizeAttribute : Attribute
	{
		public const int DefaultMaxPayloadSize = 49_152;
		public const int FirmwareMaxPayloadSize = 34_816;
		public const int ZKMaxPayloadSize = 49_152;
		public const int ZKTestPayloadSize = 100_352;
		public MaxPayloadSizeAttribute(int maxlength = -1)
		{
			// The default of -1 selects FirmwareMaxPayloadSize, so MaxPayloadSize(-1) on a model
			// gives 34,816 instead of its family's 49,152.
			MaxLength = maxlength == -1 ? FirmwareMaxPayloadSize : maxlength;
		}
		public int MaxLength { get; }
	}
}
