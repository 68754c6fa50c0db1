/*
 * Describes a device whose daylight-saving and UTC settings can change: its ids, connection type,
 * time zone, DST behaviour and a flag for sending DST client settings. MustChangeUTCDST reports
 * whether a change is due, GetEventArgs builds event data from a PushSDK Utc value, and
 * LaunchUTCDST has the shape of a DeviceUtcChanged handler.
 */
using CommonData.Devices.DST;
using System;
using DeviceDST = CommonData.Devices.DST;

namespace CommonData.Devices
{
    public interface IDSTChangeable : IDaylightSavingTime
    {
        /// <summary>
        /// Whether DST is applied; a change of time zone sets it.
        /// </summary>
        new bool ApplyDST { get; set; }
        string DbId { get; set; }
        string DeviceID { get; set; }
        string DeviceSN { get; set; }
        ConnectionType ConnectionType { get; set; }
        TimeZoneInfo TimeZone { get; set; }
        DeviceDST.DSTBehaviour DSTMode { get; set; }
        bool MustSendDSTClientConfig { get; set; }
        event EventHandler<DeviceUtcChangedEventArgs> DeviceUtcChanged;
        bool MustChangeUTCDST();
        DeviceUtcChangedEventArgs GetEventArgs(CommonData.PushSDK.OperationTypeData.Utc utc);
        void LaunchUTCDST(object sender, DeviceUtcChangedEventArgs args);
    }
}
