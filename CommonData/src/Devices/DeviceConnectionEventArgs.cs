/*
 * Event data for a device connecting or disconnecting at a given time. The constructor chosen
 * fixes Connected, and only the range overload fills ConnectionRange.
 */
using System;
using Shared.Common;

namespace CommonData.Devices
{
    public class DeviceConnectionEventArgs : EventArgs
    {
        public string DeviceSN { get; }
        public bool Connected { get; }
        public DateTime Stamp { get; }
        public DateTimeRange? ConnectionRange { get; }


        public DeviceConnectionEventArgs(string deviceSN, DateTime stamp, bool connected)
        {
            DeviceSN = deviceSN;
            Stamp = stamp;
            Connected = connected;
        }


        /// <summary>
        /// Omitting both the flag and the range reports a connection.
        /// </summary>
        public DeviceConnectionEventArgs(string deviceSN, DateTime stamp) : this(deviceSN, stamp, true)
        { }


        /// <summary>
        /// Chains with Connected false, then stores the range, so this form always describes a
        /// disconnect.
        /// </summary>
        public DeviceConnectionEventArgs(string deviceSN, DateTime stamp, DateTimeRange connectionRange) : this(deviceSN, stamp, false)
        {
            ConnectionRange = connectionRange;
        }
    }
}
