/*
 * Decides from software type, family and model whether access features and function keys are
 * offered on a device. Any software type not named in a switch is allowed.
 */
using PushSDK.Homologation;
using Shared.Common;

namespace PushSDK.Homologation
{
	public static class SDKDiscoverableExtensions
	{
		public static bool IsAccessAllowed(this SDKDiscoverable discoverable)
		{
			bool allow = true;

			// Under ZKTecoV3, only the UFace and SilkBio ZMM models and the whole ZSM family are
			// refused; other families fall through as allowed.
			switch (discoverable.Software)
			{
				case SoftwareType.ProtoV1:
				case SoftwareType.ZKTecoV2:
				case SoftwareType.Nitgen:
					allow = false;
					break;

				case SoftwareType.ZKTecoV3:
					switch ((CloudDeviceFamily)discoverable.Family)
					{
						case CloudDeviceFamily.ZMM:
							switch ((CloudDeviceModel)discoverable.Model)
							{
								case CloudDeviceModel.UFace:
								case CloudDeviceModel.SilkBio:
									allow = false;
									break;
							}
							break;

						case CloudDeviceFamily.ZSM:
							allow = false;
							break;
					}
					break;
			}

			return allow;
		}

		public static bool IsFunctionKeysAllowed(this SDKDiscoverable discoverable)
		{
			bool allow = true;

			// All four named software types share one family check: SilkBio among ZMM models, and
			// the ZSM and ZLM families, lose function keys.
			switch (discoverable.Software)
			{
				case SoftwareType.ProtoV1:
				case SoftwareType.ZKTecoV2:
				case SoftwareType.Nitgen:
				case SoftwareType.ZKTecoV3:
					switch ((CloudDeviceFamily)discoverable.Family)
					{
						case CloudDeviceFamily.ZMM:
							if ((CloudDeviceModel)discoverable.Model == CloudDeviceModel.SilkBio)
							{
								allow = false;
							}
							break;

						case CloudDeviceFamily.ZSM:
						case CloudDeviceFamily.ZLM:
							allow = false;
							break;
					}
					break;
			}

			return allow;
		}
	}
}
