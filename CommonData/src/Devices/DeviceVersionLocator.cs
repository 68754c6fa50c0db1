/*
 * A process-wide static registry of DeviceVersion records, one per device serial number. Adding
 * merges new versions into an existing record rather than replacing it. GetDeviceBioVersions reads
 * a device's record and builds a new DeviceVersion with one looked-up version for each requested
 * bio type.
 */
using CommonData.PushSDK.BioData;
using Shared.Common.ThreadSafe;
using System;
using System.Linq;

namespace CommonData.Devices
{
    public class DeviceVersionLocator
    {
        private static ThreadSafeHashSet<DeviceVersion> m_deviceVersions = new ThreadSafeHashSet<DeviceVersion>();

        public static void AddOrUpdateDeviceVersions(DeviceVersion versions)
        {
            // A null argument is ignored.
            if (versions == null)
                return;

            // An existing record is updated in place through AddOrUpdateVersions, keeping versions
            // that the incoming object does not carry.
            if (m_deviceVersions.SafeTryGetValue(versions, out DeviceVersion current))
            {
                m_deviceVersions.SafeApplyAction(current, v => v.AddOrUpdateVersions(versions));
            }
            else
            {
                m_deviceVersions.SafeAddOrUpdate(versions);
            }
        }

        public static void AddOrUpdateDeviceVersion(string serialNumber, Version version)
        {
            // An unknown serial gets a new record holding this one version. A known serial has the
            // version merged into its record with the flag set to true.
            if (GetDeviceVersions(serialNumber) == null)
            {
                AddOrUpdateDeviceVersions(DeviceVersion.Create(serialNumber, version));
            }
            else
            {
                m_deviceVersions.SafeApplyAction(v => v.SerialNumber == serialNumber, v => v.AddOrUpdateVersion(version, true));
            }
        }

        public static DeviceVersion GetDeviceVersions(string serialNumber)
        {
            return m_deviceVersions.SafeSingleOrDefault(o => o.SerialNumber == serialNumber);
        }

        public static DeviceVersion GetDeviceBioVersions(string serialNumber, params BioDataType[] bioTypes)
        {
            // A null or empty bioTypes falls back to every type in MultiBioExtensions.BioTypes.
            bioTypes = bioTypes == null || !bioTypes.Any() ? PushSDK.MultiBioExtensions.BioTypes.ToArray() : bioTypes;

            var allVersions = GetDeviceVersions(serialNumber);

            // A serial with no record gives null, not an empty DeviceVersion.
            if (allVersions == null)
                return null;

            var result = bioTypes.Select(bioType => allVersions.GetVersion(bioType));

            return DeviceVersion.CreateNonDefaults(serialNumber, result.ToArray());
        }

        public static void RemoveDeviceVersions(string serialNumber)
        {
            m_deviceVersions.SafeRemove(GetDeviceVersions(serialNumber));
        }
    }
}
