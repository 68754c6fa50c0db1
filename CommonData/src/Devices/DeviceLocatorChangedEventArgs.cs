/*
 * Builds event data for a device identified by its serial number, carrying two optional flags
 * where null means the flag was not given. The constructor leaves both flags null, and each
 * factory sets one flag through an object initializer.
 */
using System;

namespace CommonData.Devices
{
    public class DeviceLocatorChangedEventArgs : EventArgs
    {
        public DeviceLocatorChangedEventArgs(string serialNumber)
        {
            SerialNumber = serialNumber;
            // Null stays distinct from false here, so a handler can tell an unset flag from a
            // false one.
            IsSynchronized = null;
            MustAskForInfo = null;
        }

        public string SerialNumber { get; private set; }

        public bool? IsSynchronized { get; set; }

        public bool? MustAskForInfo { get; set; }

        /// <summary>
        /// This only sets IsSynchronized, so MustAskForInfo stays null.
        /// </summary>
        public static DeviceLocatorChangedEventArgs CreateIsSynchronizedArgs(string serialNumber, bool isSynchronized = true)
        {
            // With the default argument, CreateIsSynchronizedArgs(sn) gives IsSynchronized true.
            return new DeviceLocatorChangedEventArgs(serialNumber) { IsSynchronized = isSynchronized };
        }

        /// <summary>
        /// This only sets MustAskForInfo, so IsSynchronized stays null.
        /// </summary>
        public static DeviceLocatorChangedEventArgs CreateInfoReceivedArgs(string serialNumber, bool mustAskForInfo = false)
        {
            // With the default argument, CreateInfoReceivedArgs(sn) gives MustAskForInfo false,
            // not null.
            return new DeviceLocatorChangedEventArgs(serialNumber) { MustAskForInfo = mustAskForInfo };
        }
    }
}
