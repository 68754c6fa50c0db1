using System.Net;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Structure that stores information about the value of a
    /// configuration item that has been modified in a
    /// UFR device.
    /// </summary>
    public struct ConfigurationModifiedValue
    {
        string m_itemSN;
        string m_value;
        string m_serial;
        IPAddress m_ip;
    
        /// <summary>
        /// Obtains the serial number of the configuration item
        /// that has been modified.
        /// </summary>
       public string ItemSN
        {
            get
            {
                return this.m_itemSN;
            }
        }

        /// <summary>
        /// Obtains the modified value.
        /// </summary>
        public string Value
        {
            get
            {
                return this.m_value;
            }
        }

        /// <summary>
        /// Serial number of the device triggering the OPER event.
        /// </summary>
        public string DeviceSN
        {
            get
            {
                return this.m_serial;
            }
        }

        /// <summary>
        /// IP reported at the moment of receiving the modification.
        /// </summary>
        public IPAddress DeviceIP
        {
            get
            {
                return this.m_ip;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item">Configuration item serial number.</param>
        /// <param name="value">New configuration value.</param>
        /// <param name="serial">Serial number of the device that triggers the OPER event.</param>
        /// <param name="ip">IP where the OPER event has come from.</param>
        public ConfigurationModifiedValue(string item, string value, string serial, IPAddress ip)
        {
            this.m_itemSN = item;
            this.m_value = value;
            this.m_serial = serial;
            this.m_ip = ip;
        }
    }
}
