/*
 * Supplies a reusable predicate matching a DeviceLocator whose DeviceSN equals the given serial,
 * compared ordinally.
 */
using System;

namespace CommonData.Devices
{
    public static class DeviceLocatorFilters
    {
        public static Func<string, DeviceLocator, bool> BySerialNumber =
            (serialNumber, locator) => locator.DeviceSN == serialNumber;
    }
}
