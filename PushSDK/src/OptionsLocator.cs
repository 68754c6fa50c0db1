/*
 * Keeps one process-wide, thread-safe set of Options, one entry per connected device, and mirrors
 * changes into the device version and device status locators. Incoming options are first corrected
 * by Fix, then either merged into the stored entry (relevant, valid options only, followed by a
 * sort) or stored as a new entry. After each add, update or single-option change the versions are
 * refreshed, but supports and counters are recomputed only when a full incoming Options object is
 * supplied. Removal drops the entry together with its versions and status.
 */
using CommonData.Devices;
using Shared.Common.ThreadSafe;
using System;
using System.Linq;

namespace PushSDK
{
    public class OptionsLocator
    {

        #region Members

        /// <summary>
        /// Properties which maintains a collection which represents a simulated server
        /// cloud, for all devices which connect themselves against the PushSDK instance.
        /// </summary>
        private static ThreadSafeHashSet<Options> m_options = new ThreadSafeHashSet<Options>();

        #endregion

        #region BaseOperations

        /// <summary>
        /// disposeAfter only matters when an entry already exists; in the add branch the incoming
        /// object is never disposed.
        /// </summary>
        private static void AddOrUpdateOptionsBase(Options incomingOptions, bool disposeAfter)
        {
            // Either add the incoming options or update the existhing ones
            if (m_options.SafeTryGetValue(incomingOptions, out Options currentOptions))
            {
                if (disposeAfter)
                {
                    using (incomingOptions)
                    {
                        InternalUpdateOptions(incomingOptions, currentOptions);
                    }
                }
                else
                {
                    InternalUpdateOptions(incomingOptions, currentOptions);
                }
            }
            else
            {
                // Stored Options contain not-nullable elements, and Option is annotated as
                // NotNull; thus, these two calls to AddOrUpdate avoid warning if incomingOptions
                // is null here, given that inner calls take care of that.
                m_options.SafeAddOrUpdate(incomingOptions.Relevant(true).Valid());
                // Passing null as current makes the status step read supports, counters and
                // versions from the incoming object.
                UpdateDeviceStatusAndVersions(incomingOptions, null);
            }
        }

        /// <summary>
        /// The merge and the sort run as separate actions on the stored entry, so the sort sees the
        /// merged content; status is then derived from the stored entry, not the incoming one.
        /// </summary>
        private static void InternalUpdateOptions(Options incomingOptions, Options currentOptions)
        {
            m_options.SafeApplyAction(currentOptions, current => current.Update(true, incomingOptions.Relevant(true).Valid().ToArray()));
            m_options.SafeApplyAction(currentOptions, current => current.SafeSort());
            UpdateDeviceStatusAndVersions(incomingOptions, currentOptions);
        }

        public static void AddOrUpdateOptions(Options incomingOptions)
        {
            incomingOptions.Fix();

            // Pull-capable modes dispose the incoming object after merging it, PushSDK mode leaves
            // it to the caller, and any other software type stores nothing.
            switch (CommonData.ConditionalBehaviours.Software)
            {
                case Shared.Common.SoftwareType.PullAndPush:
                case Shared.Common.SoftwareType.PushAndPull:
                    AddOrUpdateOptionsBase(incomingOptions, true);
                    break;
                case Shared.Common.SoftwareType.PushSDK:
                    AddOrUpdateOptionsBase(incomingOptions, false);
                    break;
            }
        }

        private static void UpdateDeviceStatusAndVersions(Options incomingOptions, Options currentOptions)
        {
            // Versions come from the stored entry when there is one, otherwise from the incoming
            // object.
            DeviceVersionLocator.AddOrUpdateDeviceVersions((currentOptions ?? incomingOptions).GetVersions());

            // UpdateOptions and AddOrUpdateOption pass no incoming object, so they get only the
            // version refresh; the serial number and hybrid identification both come from the
            // incoming object.
            if (incomingOptions == null)
                return;

            DeviceStatusLocator.UpdateDeviceStatus(
                        incomingOptions.DeviceSN,
                        status =>
                        {
                            using (var hybrid = incomingOptions.GetHybridIdentification())
                            {
                                var supports = (currentOptions ?? incomingOptions).GetSupports(incomingOptions.DeviceSN, hybrid);

                                // Transient supports leave the status untouched: neither supports
                                // nor counters are written.
                                if (supports.IsTransient())
                                    return;

                                status.UpdateSupports(supports, false);

                                var counters = (currentOptions ?? incomingOptions).GetCounters(incomingOptions.DeviceSN, hybrid);
                                status.UpdateCounters(counters, supports);
                            }
                        });
        }

        public static void UpdateOptions(string serialNumber, ThreadSafeHashSet<Options>.ApplyAction action)
        {
            m_options.SafeApplyAction(o => o.DeviceSN == serialNumber, action);
            UpdateDeviceStatusAndVersions(null, GetOptions(serialNumber));
        }

        public static void AddOrUpdateOption(string serialNumber, Option option)
        {
            // Only a stored entry that already holds an option of this type is updated; a new
            // option type or an unknown serial number changes nothing.
            m_options.SafeApplyAction(
                o => o.DeviceSN == serialNumber && o.HasOption(option.Type),
                o => o.Update(true, option));
            UpdateDeviceStatusAndVersions(null, GetOptions(serialNumber));
        }

        public static Options GetOptions(string serialNumber) 
            => m_options.SafeSingleOrDefault(o => o.DeviceSN == serialNumber);

        public static bool HasOptions(string serialNumber, Func<Option, bool> criteria = null)
        {
            Options options = GetOptions(serialNumber);

            if (options == null)
                return false;

            // Without criteria, any stored entry for the serial number counts as a match.
            return criteria == null ? true : options.SafeAny(criteria);
        }

        private static void RemoveOptionsBase(string serialNumber, bool disposeAfter)
        {
            Options options = GetOptions(serialNumber);

            // It is needed to avoid unnecessary disposing, or changes in reference count:
            // 0 --> 1: Options object was built but not used, thus not stored; but disposing
            // means having RC = 1.
            m_options.SafeRemove(options);

            // Mirror in JSON will be removed using event handler.
            if (disposeAfter)
                try { options?.Dispose(); } catch (Exception) {; }

            DeviceVersionLocator.RemoveDeviceVersions(serialNumber);
            DeviceStatusLocator.RemoveDeviceStatus(serialNumber);
        }

        public static void RemoveOptions(string serialNumber, bool disposeAfter = true)
        {
            RemoveOptionsBase(serialNumber, disposeAfter);
        }

        #endregion

    }
}
