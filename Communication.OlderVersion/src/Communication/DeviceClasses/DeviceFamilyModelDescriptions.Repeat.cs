/*
 * Turns a DeviceModel value into its display text, taken from the matching DeviceDescriptions
 * entry. Values without a case get an empty string instead of an exception.
 */
using System;
using Communication.Idioma;

namespace Communication.DeviceClasses
{
    public static partial class DeviceFamilyModelDescriptions
    {
        public static string GetDeviceModelText(DeviceModel deviceModel)
        {
            switch (deviceModel)
            {
                case DeviceModel.ZkCard:
                    return DeviceDescriptions.ZkCard;

                case DeviceModel.ZkCSeries:
                    return DeviceDescriptions.ZkCSeries;

                case DeviceModel.ZkFingerprint:
                    return DeviceDescriptions.ZkFingerprint;

                case DeviceModel.ZkIClockCard:
                    return DeviceDescriptions.ZkIClockCard;

                case DeviceModel.ZkIClockFingerprint:
                    return DeviceDescriptions.ZkIClockFingerprint;

                case DeviceModel.ZkIFace:
                    return DeviceDescriptions.ZkIFace;

                case DeviceModel.ZkIFaceNoFingerprint:
                    return DeviceDescriptions.ZkIFaceNoFingerprint;

                case DeviceModel.ZkZMMCard:
                    return DeviceDescriptions.ZkZMMCard;

                case DeviceModel.ZkZMMFingerprint:
                    return DeviceDescriptions.ZkZMMFingerprint;
            }

            // Reached for any value not listed above, such as an integer cast to DeviceModel that
            // matches no case, so callers should be ready for an empty description.
            return String.Empty;
        }
    }
}
