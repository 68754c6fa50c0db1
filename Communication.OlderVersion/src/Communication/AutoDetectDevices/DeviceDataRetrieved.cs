/*
 * Holds the values read from one terminal during auto-detection. DeviceDataRetriever fills every
 * property in one object initializer, so a default instance has null strings and false flags.
 */
using System;

namespace Communication.AutoDetectDevices
{
    public struct DeviceDataRetrieved
    {
        public string DeviceName { get; set; }
        public string DevicePlatform { get; set; }

        public Boolean DeviceIsRFOnly { get; set; }
        public Boolean DeviceIsTFT { get; set; }
        public Boolean DeviceIsIface { get; set; }
        public Boolean DeviceIsFinger { get; set; }

        public bool IsUserValidTimeFunActivated { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string BiokeyVersion { get; set; }
    }
}
