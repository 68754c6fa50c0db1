/*
 * Holds a device serial number with a database id and an existence flag, serialized under
 * lowercase keys for both DataContract and Json.NET.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CommonData.Devices
{
    [DataContract]
    public class DeviceCheck
    {
        /// <summary>
        /// Only the serial is set here, so DbId stays null and Exists stays false until assigned.
        /// </summary>
        public DeviceCheck(string deviceSN)
        {
            DeviceSN = deviceSN;
        }

        [DataMember]
        [JsonProperty(PropertyName = "dbid")]
        public string DbId { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "devicesn")]
        public string DeviceSN { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "exists")]
        public bool Exists { get; set; }
    }
}
