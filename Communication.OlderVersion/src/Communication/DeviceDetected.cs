/*
 * Value type describing a detected device: its model, serial number and a flag. Its name falls
 * back to the model's text from DeviceFamilyModelDescriptions.GetDeviceModelText whenever the
 * stored name is null, empty or whitespace.
 */
using System;
using CommonData.Devices;
using Communication.DeviceClasses;

namespace Communication
{
   public struct DeviceDetected
    {
        private string m_deviceName;

        public DeviceModel DeviceModel { get; set; }

        public string DeviceName
        {
            get
            {
                return String.IsNullOrWhiteSpace(m_deviceName) ? DeviceFamilyModelDescriptions.GetDeviceModelText(DeviceModel) : m_deviceName;
            }
            set
            {
                m_deviceName = value;
            }
        }
        public string DeviceSerialNumber { get; set; }
        public bool IsUserValidTimeFunActivated { get; set; }
    }
}
