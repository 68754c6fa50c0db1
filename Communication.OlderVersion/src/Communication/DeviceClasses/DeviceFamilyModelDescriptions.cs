/*
 * Turns a device model value into its localized description text from the DeviceDescriptions
 * language resources. GetDeviceModelText holds no state and is a single switch, so callers can use
 * it at any time and in any order. A model added to the enum but not to the switch gives empty
 * text rather than an error, so display code must allow for a blank description.
 */
using System.Security.Authentication.ExtendedProtection;
using MyExtensionMethods;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Descriptores para las marcas
    /// </summary>
    public static partial class DeviceFamilyModelDescriptions
    {
        /// <summary>
        /// Obtiene la descripción del modelo del dispositivo
        /// </summary>
        /// <param name="deviceModel">Modelo del dispositivo</param>
        /// <returns>Descripcion de la familaia del dispositivo</returns>
        public static string GetDeviceModelText(CommonData.Devices.DeviceModel deviceModel)
        {
            // Only the nine models listed below have text. Each returns the resource string for
            // the current language, so the same model can give different text under another
            // culture.
            switch (deviceModel)
            {
                case CommonData.Devices.DeviceModel.ZkCard:
                    return Idioma.DeviceDescriptions.ZkCard;

                case CommonData.Devices.DeviceModel.ZkCSeries:
                    return Idioma.DeviceDescriptions.ZkCSeries;

                case CommonData.Devices.DeviceModel.ZkFingerprint:
                    return Idioma.DeviceDescriptions.ZkFingerprint;

                case CommonData.Devices.DeviceModel.ZkIClockCard:
                    return Idioma.DeviceDescriptions.ZkIClockCard;

                case CommonData.Devices.DeviceModel.ZkIClockFingerprint:
                    return Idioma.DeviceDescriptions.ZkIClockFingerprint;

                case CommonData.Devices.DeviceModel.ZkIFace:
                    return Idioma.DeviceDescriptions.ZkIFace;

                case CommonData.Devices.DeviceModel.ZkIFaceNoFingerprint:
                    return Idioma.DeviceDescriptions.ZkIFaceNoFingerprint;

                case CommonData.Devices.DeviceModel.ZkZMMCard:
                    return Idioma.DeviceDescriptions.ZkZMMCard;

                case CommonData.Devices.DeviceModel.ZkZMMFingerprint:
                    return Idioma.DeviceDescriptions.ZkZMMFingerprint;

                // Unlisted models land here, including any integer cast to DeviceModel that
                // matches no member, and get string.Empty, not null.
                default:
                    return string.Empty;
            }
        }
    }

}
