using System;


namespace Communication.AutoDetectDevices
{
    /// <summary>
    /// Connection parameters for probing a terminal. DevicePort is the TCP port over Ethernet and
    /// the COM port number otherwise; DeviceID is the machine number.
    /// </summary>
    public struct DeviceToDetect
    {
        /// <summary>
        /// IP
        /// </summary>
        public string DeviceIP { get; set; }
        /// <summary>
        ///  Puerto
        /// </summary>
        public Int32 DevicePort { get; set; }
        /// <summary>
        ///  Flag Interfaz
        /// </summary>
        public Boolean UseEthernet { get; set; }
        /// <summary>
        ///  ID del dispositivo
        /// </summary>
        public Int32 DeviceID { get; set; }
    }
}
