using Communication.AutoDetectDevices;
using CommonData.Devices;

namespace Communication
{
    /// <summary>
    /// Works out the terminal model from data read from the device itself.
    /// </summary>
    public class DeviceAutoDetector
    {
        /// <summary>
        /// Creates a new instance of <see cref="DeviceAutoDetector"/> class.
        /// </summary>
        public DeviceAutoDetector()
        {
        }

        public DeviceDetected DetectDeviceModel(DeviceToDetect device)
        {
            // Queries the physical device before mapping the result.
            var dataRetriever = new DeviceDataRetriever(device);
            var deviceModelData = dataRetriever.RetrieveDataFromDevice();

            return DetectDevice(deviceModelData);
        }

        /// <summary>
        /// Detects the device depending out de data retrieved by parameter
        /// </summary>
        /// <param name="deviceModelData">The information of the device is going to be detected.</param>
        /// <returns>The information got from the device</returns>
        private DeviceDetected DetectDevice(DeviceDataRetrieved deviceModelData)
        {
            var deviceModel = GetModelFromData(deviceModelData);
            return new DeviceDetected
            {
                DeviceModel = deviceModel, 
                DeviceName = deviceModelData.DeviceName,
                DeviceSerialNumber = deviceModelData.DeviceSerialNumber,
                IsUserValidTimeFunActivated = deviceModelData.IsUserValidTimeFunActivated
            };
        }

        /// <param name="deviceModelData">The information of the device is going to be detected.</param>
        /// <returns>The information got from the device</returns>
        private DeviceModel GetModelFromData(DeviceDataRetrieved deviceModelData)
        {
            // Any device that is not RF-only counts as having fingerprints. An RF-only device
            // counts too when DeviceIsFinger is set.
            var hasFingerPrintIdentification = !deviceModelData.DeviceIsRFOnly || deviceModelData.DeviceIsFinger;
            DeviceModel deviceModel;
            // Iface is tested before TFT, so a device flagged as both maps to IClock1 or IClock2.
            // A TFT device needs a non-null DevicePlatform, and the "ZMM" match is case-sensitive.
            if (deviceModelData.DeviceIsIface)
                deviceModel = hasFingerPrintIdentification ? DeviceModel.IClock2 : DeviceModel.IClock1;
            else if (deviceModelData.DeviceIsTFT)
            {
                if (deviceModelData.DevicePlatform.Contains("ZMM"))
                    deviceModel = hasFingerPrintIdentification ? DeviceModel.ZMM200TFT : DeviceModel.ZMM100TFT;
                else
                    deviceModel = hasFingerPrintIdentification ? DeviceModel.IClock3 : DeviceModel.IClock4;
            }
            else
                deviceModel = hasFingerPrintIdentification ? DeviceModel.White : DeviceModel.Black;
            // For example, an RF-only TFT device without fingerprints on a ZMM platform becomes
            // ZMM100TFT, and the same device on another platform becomes IClock4.
            return deviceModel;
        }
    }
}
