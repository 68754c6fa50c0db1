/*
 * Describes a detected device by model, name and serial number. When the stored name is null,
 * empty or whitespace, the DeviceName getter returns
 * DeviceFamilyModelDescriptions.GetDeviceModelText for DeviceModel instead, so a blank name is
 * never returned unless that text is blank.
 */
using Communication.DeviceClasses;
using Controls;
using System.Windows.Forms;

namespace Communication
{
    public struct DeviceDetected
    {
        public DeviceModel DeviceModel { get; set; }

        private string m_deviceName;

        public string DeviceName { get
            {
                if (string.IsNullOrWhiteSpace(m_deviceName))
                {
                    return DeviceFamilyModelDescriptions.GetDeviceModelText(DeviceModel);
                }
                else return m_deviceName;
            } 
            set
            {
                m_deviceName = value;
            } 
        }
        
        public string DeviceSerialNumber { get; set; }
    }
}
