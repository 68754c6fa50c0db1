/*
 * A process-wide static store of DSTTimeZoneChanges entries, keyed by time zone id, each recording
 * the UTC result per device. AddDeviceDSTChanged creates a zone's entry on first use and then adds
 * the device. GetMatchChanges walks every zone in DSTInfoLocator.List and, for each device listed
 * there, collects the change that the criteria select.
 */
using CommonData.Devices.DST;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData.Devices
{
    public class DSTChangeLocator
    {
        /// <summary>
        /// Each entry's key is taken from its own TimeZoneId.
        /// </summary>
        private static ThreadSafeDictionary<string, DSTTimeZoneChanges> m_dstChangeResults = new ThreadSafeDictionary<string, DSTTimeZoneChanges>(r => r.TimeZoneId);

        /// <summary>
        /// Builds a new list on every read.
        /// </summary>
        public static List<DSTTimeZoneChanges> Changed => m_dstChangeResults.SafeGetValues(null).ToList();

        public static void AddDeviceDSTChanged(string timeZoneId, DeviceLocator locator, bool pending)
        {
            if (!m_dstChangeResults.SafeTryGet(timeZoneId, out DSTTimeZoneChanges result))
            {
                result = new DSTTimeZoneChanges(timeZoneId);
                m_dstChangeResults.SafeAddOrUpdate(result);
            }

            // A pending change takes the UTC from the locator's own DST rule. Otherwise the UTC is
            // computed from the locator's time zone at the current UTC time. Both use
            // DSTAction.None.
            Utc utc = pending ? ((IDaylightSavingTime)locator).AsUtcDST(locator.ConnectionType, DSTAction.None) : locator.TimeZone.CalculateUtcFromLocator(DateTime.UtcNow, DSTAction.None, locator.ConnectionType);

            m_dstChangeResults.SafeApplyAction(result, r => r.AddDeviceChanged(locator.DbId, locator.DeviceSN, utc, pending));
        }

        public static DSTTimeZoneChanges GetTimeZoneChangedDevices(string timeZoneId)
        {
            // Callers treat a null result as "no changes recorded for this zone".
            m_dstChangeResults.SafeTryGet(timeZoneId, out var result);
            return result;
        }

        public static IEnumerable<DSTDeviceChange> GetMatchChanges(System.Func<DSTDeviceChange, bool> criteria)
        {
            var matchResults = new List<DSTDeviceChange>();

            foreach (var info in DSTInfoLocator.List)
            {
                var changedDevices = GetTimeZoneChangedDevices(info.TimeZone.Id);

                if (changedDevices != null)
                {
                    // Only devices that DSTInfoLocator lists under this zone are checked. Devices
                    // with no matching change are skipped.
                    foreach (var deviceSN in info.Devices)
                    {
                        var matchResult = changedDevices.GetDeviceChange(deviceSN, criteria);

                        if (matchResult != null)
                        {
                            matchResults.Add(matchResult);
                        }
                    }
                }
            }

            return matchResults;
        }
    }
}
