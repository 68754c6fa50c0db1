/*
 * Works out which model a device is and returns it with the device's name and serial number.
 * DetectDeviceModel makes a DeviceDataRetriever for the device, reads its data once, and passes
 * that data through DetectDevice to GetModelFromData. GetModelFromData checks the iFace flag
 * first, then TFT, and otherwise falls back to the plain fingerprint or card pair. In each branch,
 * whether a fingerprint reader is assumed decides which of the two models is picked.
 */
using System;
using Communication.AutoDetectDevices;

namespace Communication
{
    // Clase para la autodetección de los dispositivos.
    public class DeviceAutoDetector
    {
        // Constructor.
        public DeviceAutoDetector()
        {
        }

        // Método para la detección de un dispositivo.
        public DeviceDetected DetectDeviceModel(DeviceToDetect device)
        {
            DeviceDataRetriever dataRetriever = new DeviceDataRetriever(device);
            DeviceDataRetrieved deviceModelData = dataRetriever.RetrieveDataFromDevice();
            return DetectDevice(deviceModelData);
        }

        // Detectar un dispositivo.
        private DeviceDetected DetectDevice(DeviceDataRetrieved deviceModelData)
        {
            DeviceModel deviceModel = GetModelFromData(deviceModelData);
            return new DeviceDetected
                {
                    DeviceModel = deviceModel,
                    DeviceName = deviceModelData.DeviceName,
                    DeviceSerialNumber = deviceModelData.DeviceSerialNumber
                };
        }

        // Obtener el modelo desde la data.
        private DeviceModel GetModelFromData(DeviceDataRetrieved deviceModelData)
        {
            // Only a device that reports RF-only and does not also report finger counts as
            // fingerprint-less. For example, RFOnly=true with Finger=false gives false and a card
            // model, while RFOnly=false gives true whatever Finger says.
            bool withFinger = !deviceModelData.DeviceIsRFOnly || deviceModelData.DeviceIsFinger;
            DeviceModel deviceModel;

            // Because the iFace check comes first, a device that sets both the iFace and TFT flags
            // is classed as iFace.
            if (deviceModelData.DeviceIsIface)
            {
                deviceModel = withFinger ? DeviceModel.ZkIFace : DeviceModel.ZkIFaceNoFingerprint;
            }
            else if (deviceModelData.DeviceIsTFT)
            {
                // String.Contains is ordinal and case-sensitive, so a platform such as "zmm" falls
                // through to the iClock models.
                if (deviceModelData.DevicePlatform.Contains("ZMM"))
                {
                    deviceModel = withFinger ? DeviceModel.ZkZMMFingerprint : DeviceModel.ZkZMMCard;
                }
                else
                {
                    deviceModel = withFinger ? DeviceModel.ZkIClockFingerprint : DeviceModel.ZkIClockCard;
                }
            }
            else
            {
                deviceModel = withFinger ? DeviceModel.ZkFingerprint : DeviceModel.ZkCard;
            }

            return deviceModel;
        }
    }
}
