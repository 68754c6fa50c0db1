/*
 * Result of auto-detection. Its DeviceName falls back to the model's descriptive text when no
 * usable name was stored.
 */
using System;

namespace Communication
{
    using CommonData.Devices;
    using Communication.DeviceClasses;

    public struct DeviceDetected
    {
        string m_deviceName;
        public DeviceModel DeviceModel { get; set; }
        public string DeviceName 
        { 
            get 
            {
                // Null, empty or whitespace names all fall back to the model text. A default
                // struct therefore shows the text for the enum's zero value.
                if ( String.IsNullOrWhiteSpace( m_deviceName ) )
                    return DeviceFamilyModelDescriptions.GetDeviceModelText( DeviceModel );

                return m_deviceName;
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
