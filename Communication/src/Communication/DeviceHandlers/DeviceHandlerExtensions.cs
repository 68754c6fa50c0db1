/*
 * Keeps a DeviceHandler's DST settings in line with the global ZKSDK.DSTMode.
 * ManageConfigureDeviceDSTInfo records the current mode and marks a resend when the mode changed.
 * Only when a resend is pending does it call ConfigureDeviceDSTInfo, which sends UserSettings
 * orders chosen by the mode. MustSendDSTClientConfig carries a pending resend across calls until
 * an order succeeds.
 */
using CommonData;
using static CommonData.ConditionalBehaviours.Standalone;
using CommonData.Constants;
using CommonData.Devices;
using CommonData.Devices.DST;
using CommonData.PushSDK.OperationTypeData;
using System;
using OperationTypeData = CommonData.PushSDK.OperationTypeData;
using NorreTra.Communication;

namespace Communication.DeviceHandlers {
	public static class DeviceHandlerExtensions {
		public static void ManageConfigureDeviceDSTInfo(
			this DeviceHandler device) {

			var newMode = ZKSDK.DSTMode;
			var dstModeChanged = device.DSTMode != newMode;

			device.DSTMode = newMode;

			// A resend left pending by an earlier failed send stays set even when the mode has not
			// changed.
			device.MustSendDSTClientConfig = dstModeChanged || device.MustSendDSTClientConfig;

			if(device.MustSendDSTClientConfig == false)
				return;

			ConfigureDeviceDSTInfo(device);
		}

		private static void ConfigureDeviceDSTInfo(
			this DeviceHandler device) {

			// USB devices receive no order here, so their pending flag stays set.
			if(device.ConnectionType == ConnectionType.Usb)
				return;

			DeviceCommands deviceCommand;

			switch (device.DSTMode) {

				case DSTBehaviour.DisableDST:
				case DSTBehaviour.UseTimeZone: {
					object deviceCommandParameters = null;

					if (device.DSTMode == DSTBehaviour.UseTimeZone) {
						// With a DST config that applies DST, the offset comes from its time zone;
						// without a config, or when it does not apply DST, it comes from the
						// device's own UTC value.
						var utc = device.DSTConfig != null
							? device.DSTConfig.ApplyDST
								? device.DSTConfig.AsTimeZoneInfo()
									.ConfigureUtc(device.ConnectionType, OperationTypeData.DSTAction.Unset)
									.CalculateUtc(null)
								: device.AsUtcDST(device.ConnectionType, OperationTypeData.DSTAction.Set)
							: device.AsUtcDST(device.ConnectionType, OperationTypeData.DSTAction.Set);

						// The UTC result is sent as a TimeSpan parameter; DisableDST sends null
						// instead.
						deviceCommandParameters = utc.AsTimeSpan(true);
					}

					deviceCommand = new DeviceCommands(Orders.UserSettings, deviceCommandParameters);
					if(device.ExecuteOrders(deviceCommand).Ok == false)
						return;

					// Cleared only once the command succeeded; on failure the resend stays pending.
					device.MustSendDSTClientConfig = false;
					break;
				}
				// OperationSystem sends nothing in the switch and uses the order at the end of the
				// method.
				case DSTBehaviour.OperationSystem:
					break;
				default:
					// Any other DSTBehaviour value throws.
					throw new ArgumentOutOfRangeException();
			}


			// Reached by DisableDST and UseTimeZone only after their first order succeeded.
			// DisableDST then sends a second, parameterless order whose result leaves the flag
			// cleared.
			if (device.DSTMode != DSTBehaviour.OperationSystem) {
				device.MustSendDSTClientConfig = false;

				if (device.DSTMode == DSTBehaviour.DisableDST) {
					deviceCommand = new DeviceCommands(Orders.UserSettings);
					//We should not set to false...
					// because it could fail
					var customOperationResult = device.ExecuteOrders(deviceCommand).Ok;
				}

				return;
			}

			// For OperationSystem mode, the flag is cleared only if the command succeeds.
			deviceCommand = new DeviceCommands(Orders.UserSettings);
			if (device.ExecuteOrders(deviceCommand).Ok == false)
				return;

			device.MustSendDSTClientConfig = false;

		}
	}
}
