/*
 * Event data for a change to a device's UTC settings. It carries the company database id and name,
 * device serial, id and IP, an optional time stamp, and a Utc. CalculateUtc hands the stamp to the
 * Utc's own calculation, and the two info methods join the identity fields using the TwoDots
 * separator.
 */
using CommonData.Devices.DST;
using CommonData.PushSDK;
using CommonData.PushSDK.Labels;
using CommonData.PushSDK.OperationTypeData;
using System;

namespace CommonData.Devices
{
    public class DeviceUtcChangedEventArgs : EventArgs, IDeviceIdentity<string, string, string>, ICompanyDataJoiner, IDeviceDataJoiner
    {
        public DeviceUtcChangedEventArgs(string dbId, string dbName, string deviceSN, string deviceId, string deviceIp, DateTime? stamp, Utc utc)
        {
            DbId = dbId;
            DbName = dbName;
            DeviceSN = deviceSN;
            DeviceID = deviceId;
            DeviceIP = deviceIp;
            Stamp = stamp;
            UTC = utc;
        }

        public string DbId { get; set; }
        public string DbName { get; set; }
        public string DeviceSN { get; set; }
        public string DeviceID { get; set; }
        public string DeviceIP { get; set; }

        /// <summary>
        /// Stamp and UTC can only be set by the constructor, while the identity fields stay
        /// settable.
        /// </summary>
        public DateTime? Stamp { get; }
        public Utc UTC { get; }

        public Utc CalculateUtc()
        {
            // A null Stamp is passed through as it is.
            return UTC.CalculateUtc(Stamp);
        }

        public string GetCompanyInfo()
        {
            return string.Join(LCommon.TwoDots.ToString(), DbId, DbName);
        }

        public string GetDeviceInfo()
        {
            return string.Join(LCommon.TwoDots.ToString(), DeviceSN, DeviceID, DeviceIP);
        }
    }
}
