/*
 * Works out a device's model from data read off the device itself. DetectDeviceModel has a
 * DeviceDataRetriever read the device. DetectDevice then combines the model derived from that data
 * with the name, serial number and valid-time flag into a DeviceDetected.
 */
using Communication.AutoDetectDevices;
using Communication.DeviceClasses;
using CommonData.Devices;
using System;
using System.Linq;
using zkemkeeper;

namespace Communication
{
    public class DeviceAutoDetector
    {
        public DeviceAutoDetector()
        {

        }

        public DeviceDetected DetectDeviceModel ( DeviceToDetect device )
        {
            DeviceDataRetriever retriever = new DeviceDataRetriever( device );
            DeviceDataRetrieved device_data = retriever.RetrieveDataFromDevice();
            return DetectDevice( device_data );
        }

        private DeviceDetected DetectDevice ( DeviceDataRetrieved deviceModelData )
        {
            CommonData.Devices.DeviceModel model = GetModelFromData( deviceModelData );
            
            return new DeviceDetected()
            {
                DeviceModel = model,
                DeviceName = deviceModelData.DeviceName,
                DeviceSerialNumber = deviceModelData.DeviceSerialNumber,                
                IsUserValidTimeFunActivated = deviceModelData.IsUserValidTimeFunActivated
            };
        }

        /// <summary>
        /// The reader flag starts true, is cleared for RF-only devices and set again for finger
        /// devices, so finger support wins over RF-only. Face is checked before TFT, and the
        /// platform text then chooses the product line. For example, a face device on a platform
        /// containing "ZAM" that is RF-only and not finger gives ZKFaceNoFingerRF. A device that is
        /// neither face nor TFT gives ZKFPRF or ZKRF.
        /// </summary>
        private CommonData.Devices.DeviceModel GetModelFromData(DeviceDataRetrieved deviceModelData)
        {
            CommonData.Devices.DeviceModel eModel;
            bool bHasBioMetric_HasCardReader = true;
            if (deviceModelData.DeviceIsRFOnly)
                bHasBioMetric_HasCardReader = false;
            if (deviceModelData.DeviceIsFinger)
                bHasBioMetric_HasCardReader = true;

            if (deviceModelData.DeviceIsFace)
            {
                if (deviceModelData.DevicePlatform.Contains("ZAM"))
                    eModel = bHasBioMetric_HasCardReader ? DeviceModel.ZKFaceFingerRF : DeviceModel.ZKFaceNoFingerRF;
                else
                    eModel = bHasBioMetric_HasCardReader ? DeviceModel.ZKIFace : DeviceModel.ZKIFaceNoFinger;
            }
            else if (deviceModelData.DeviceIsTFT)
            {
                if (deviceModelData.DevicePlatform.Contains("ZMM"))
                    eModel = bHasBioMetric_HasCardReader ? DeviceModel.ZKIClockFingerRF_TFT : DeviceModel.ZKIClockRF_TFT;
                else
                    eModel = bHasBioMetric_HasCardReader ? DeviceModel.ZKIClockFinger : DeviceModel.ZKIClockRF;
            }
            else
            {
                eModel = bHasBioMetric_HasCardReader ? DeviceModel.ZKFPRF : DeviceModel.ZKRF;
            }
            return eModel;
        }        
    }
}
