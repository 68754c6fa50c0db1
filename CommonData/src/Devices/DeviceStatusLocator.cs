/*
 * A process-wide static registry of DeviceStatus objects, matched by serial number, stored in a
 * thread-safe set. Callers add or replace a status, read one, mutate one in place through an
 * action, remove one, or count statuses that match a predicate.
 */
using Shared.Common;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;

namespace CommonData.Devices
{
    public class DeviceStatusLocator
    {
        /// <summary>
        /// Two statuses are treated as the same entry when their SerialNumber strings are equal,
        /// whatever their other fields hold.
        /// </summary>
        private static IEqualityComparer<DeviceStatus> m_comparer = new CustomEqualityComparer<DeviceStatus>(
            (s1, s2) => string.Equals(s1.SerialNumber, s2.SerialNumber));

        private static ThreadSafeHashSet<DeviceStatus> m_devicesStatus = new ThreadSafeHashSet<DeviceStatus>(m_comparer);

        public static void AddOrUpdateStatus(DeviceStatus status)
        {
            // Both branches make the same call, so the status is added or replaced either way.
            if (m_devicesStatus.SafeTryGetValue(status, out DeviceStatus outStatus))
            {
                m_devicesStatus.SafeAddOrUpdate(status);
            }
            else
            {
                m_devicesStatus.SafeAddOrUpdate(status);
            }
        }

        public static DeviceStatus GetDeviceStatus(string serialNumber)
        {
            return m_devicesStatus.SafeSingleOrDefault(s => s.SerialNumber == serialNumber);
        }

        public static void UpdateDeviceStatus(string serialNumber, ThreadSafeHashSetBase<DeviceStatus>.ApplyAction action)
        {
            m_devicesStatus.SafeApplyAction(s => s.SerialNumber == serialNumber, action);
        }

        public static void RemoveDeviceStatus(string serialNumber)
        {
            m_devicesStatus.SafeRemove(GetDeviceStatus(serialNumber));
        }

        public static int Count(Func<DeviceStatus, bool> criteria, bool recursion = false)
        {
            return m_devicesStatus.SafeCount(criteria, recursion);
        }
    }
}
