/*
 * Maps a DeviceModel value to its localized display text from the DeviceDescriptions resources,
 * with one case for each listed model. A model without a case falls through to an empty string
 * instead of throwing, so callers must read empty text as "no description available".
 */
using CommonData.Devices;
using Communication.Idioma;

namespace Communication.DeviceClasses
{
    public static class DeviceFamilyModelDescriptions
    {
        public static string GetDeviceModelText(DeviceModel deviceModel)
        {
            switch (deviceModel)
            {
                case DeviceModel.Card:
                    return DeviceDescriptions.ZkCard;
                case DeviceModel.C2Series:
                    return DeviceDescriptions.ZkCSeries;
                case DeviceModel.Fingerprint:
                    return DeviceDescriptions.ZkFingerprint;
                case DeviceModel.IClockCard:
                    return DeviceDescriptions.ZkIClockCard;
                case DeviceModel.IClockFingerprint:
                    return DeviceDescriptions.ZkIClockFingerprint;
                case DeviceModel.IFace:
                    return DeviceDescriptions.ZkIFace;
                case DeviceModel.IFaceNoFingerprint:
                    return DeviceDescriptions.ZkIFaceNoFingerprint;
                case DeviceModel.ZMMCard:
                    return DeviceDescriptions.ZkZMMCard;
                case DeviceModel.ZMMFingerprint:
                    return DeviceDescriptions.ZkZMMFingerprint;
                case DeviceModel.Access:
                    return DeviceDescriptions.ZAM;
                case DeviceModel.AccessFingerprint:
                    return DeviceDescriptions.ZAMFingerprint;
            }

            // Reached for any enum value not listed above, including integers cast to DeviceModel
            // that have no named member.
            return string.Empty;
        }
    }
}
