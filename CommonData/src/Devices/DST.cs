/*
 * Keeps, per time zone, the device serial numbers that follow it, along with that zone's
 * daylight-saving adjust range and its rule periods for the current year. It also records, per
 * database id and device, how a DST change was applied. DSTInfoLocator holds a static set of
 * DSTInfoDevices. Adding a device to a zone first detaches it from the entry that held it, then
 * joins or creates the entry for the zone, and an entry left without devices raises Empty and is
 * dropped from the set. While an entry is in the set, the locator re-raises its DeviceAdded,
 * DeviceRemoved and Empty through its own static events. DSTTimeZoneChanges groups
 * DSTCompanyChanges by database id, and each of those holds a DSTDeviceChange per serial number
 * that turns from pending to successful once reported as not pending.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Utc = CommonData.PushSDK.OperationTypeData.Utc;

namespace CommonData.Devices
{
    /// <summary>
    /// Equality and hashing go by the TimeZoneInfo alone, and ordering by an ordinal compare of its
    /// Id, so two instances for the same zone are equal whatever devices they hold.
    /// </summary>
    public class DSTInfoDevices : IEquatable<DSTInfoDevices>, IComparable<DSTInfoDevices>, IComparable
    {
        /// <summary>
        /// Year whose rule periods and adjust range are cached; it starts at 0, so the first
        /// UpdateYear call always recomputes them.
        /// </summary>
        private int m_year;
        private TimeZoneInfo m_timeZone;
        private IEnumerable<DateTimeRange> m_changePeriods;
        /// <summary>
        /// Filled through the out parameter of AsTimeZoneInfo in YearHasChanged; when it is null,
        /// DSTForwardPeriod and DSTBackPeriod are null too.
        /// </summary>
        private DateTimeRange? m_adjustRange;
        /// <summary>
        /// Created lazily by the first AddDevice; stays null for an instance built with no devices,
        /// which HasDevices treats as empty.
        /// </summary>
        private ThreadSafeCollection<string> m_devices;
        /// <summary>
        /// Set to the construction time in UTC, and afterwards changed only through
        /// SetLastChangeStamp.
        /// </summary>
        private DateTime? m_lastChangeStamp;

        public DSTInfoDevices(TimeZoneInfo timeZone, params string[] devices)
        {
            m_timeZone = timeZone;

            SetLastChangeStamp(DateTime.UtcNow);

            // Must run before the logging below, which reads m_adjustRange and m_changePeriods;
            // since m_year is still 0 here, this call always fills them.
            UpdateYear(DateTime.UtcNow.Year);

            if (devices != null && devices.Any())
            {
                // Each serial number goes through AddDevice, so a duplicate in the array is kept
                // once; DeviceAdded fires here, before any outside handler has had a chance to
                // subscribe.
                devices.ForEach(AddDevice);
            }

            // Both log blocks write the same header of local time and zone, then the adjust range
            // or the rule periods for the current UTC year.
            if (ConditionalBehaviours.PushSDK.LogDSTChangeCycles         ||
                ConditionalBehaviours.Standalone.ZKSDK.LogDSTChangeCycles)
            {
                (string.Format("{0:F}{1}", DateTime.Now, Environment.NewLine) +
                 string.Format("{0}{1}", TimeZone, Environment.NewLine) +
                 string.Format("Adjust range for year {0} is{1}", DateTime.UtcNow.Year, Environment.NewLine) +
                 string.Format("{0}", m_adjustRange))
                          .HighlightedDST()
                          .LogInfo();

                (string.Format("{0:F}{1}", DateTime.Now, Environment.NewLine) +
                 string.Format("{0}{1}", TimeZone, Environment.NewLine) +
                 string.Format("Rule periods for year {0}{1}", DateTime.UtcNow.Year, Environment.NewLine) +
                 string.Join(Environment.NewLine, m_changePeriods.Select(p => p.ToString())))
                          .HighlightedDST()
                          .LogInfo();
            }
        }

        public TimeZoneInfo TimeZone    => m_timeZone;
        public int Year                 => m_year;

        public DateTimeRange? AdjustRange => m_adjustRange;

        /// <summary>
        /// Window that starts one hour after the adjust range start and ends one minute past two
        /// hours after it; for a start of 00:00 this is 01:00 to 02:01.
        /// </summary>
        public DateTimeRange? DSTForwardPeriod
        {
            get
            {
                if (!m_adjustRange.HasValue) return null;

                var start = m_adjustRange.Value.Start;

                var period = DateTimeRange.Create(start.AddHours(1),
                                                  start.AddHours(2).AddMinutes(1));

                return period;
            }
        }

        /// <summary>
        /// Window from one hour before the adjust range end to one minute after it; for an end of
        /// 02:00 this is 01:00 to 02:01.
        /// </summary>
        public DateTimeRange? DSTBackPeriod
        {
            get
            {
                if (!m_adjustRange.HasValue) return null;

                var end = m_adjustRange.Value.End;

                var period = DateTimeRange.Create(end.AddHours(-1), end.AddMinutes(1));

                return period;
            }
        }

        public IEnumerable<DateTimeRange> ChangePeriods => m_changePeriods;

        public ThreadSafeCollection<string> Devices => m_devices;

        /// <summary>
        /// False both when no device was ever added and when every added device has been removed.
        /// </summary>
        public bool HasDevices => m_devices != null && m_devices.SafeAny();

        public DateTime? LastChangeStamp => m_lastChangeStamp;

        public event EventHandler<DSTInfoDeviceOperationEventArgs> DeviceAdded;
        public event EventHandler<DSTInfoDeviceOperationEventArgs> DeviceRemoved;

        public event EventHandler<DSTInfoEventArgs> Empty;

        public void SetLastChangeStamp(DateTime stamp) => m_lastChangeStamp = stamp;

        /// <summary>
        /// Adds the serial number and raises DeviceAdded only when it is absent, so repeated calls
        /// for the same device raise one event.
        /// </summary>
        public void AddDevice(string deviceSN)
        {
            m_devices = m_devices ?? new ThreadSafeCollection<string>();

            if (!m_devices.SafeContains(deviceSN))
            {
                m_devices.SafeAddOrUpdate(deviceSN);

                DeviceAdded?.Invoke(this, new(m_timeZone.Id,
                                               deviceSN,
                                               added: true));
            }
        }

        /// <summary>
        /// Raises DeviceRemoved whether or not the serial number was present, and also when the
        /// collection was never created.
        /// </summary>
        public void RemoveDevice(string deviceSN)
        {
            m_devices?.SafeRemove(deviceSN);

            DeviceRemoved?.Invoke(this, new(m_timeZone.Id, deviceSN, added: false));
        }

        internal bool ContainsDevice(string deviceSN) => Devices.Contains(deviceSN);

        public void RaiseEmpty() => Empty?.Invoke(this, new(m_timeZone.Id));

        /// <summary>
        /// Both lookups search the rule periods cached for Year, which change only when UpdateYear
        /// receives a different year; latency is passed through unchanged.
        /// </summary>
        public DateTime GetPreviousDSTChange(DateTime stamp, TimeSpan? latency = null) => m_timeZone.GetPreviousDSTChange(m_changePeriods, stamp, latency);

        public DateTime GetNextDSTChange(DateTime stamp, TimeSpan? latency = null) => m_timeZone.GetNextDSTChange(m_changePeriods, stamp, latency);

        /// <summary>
        /// Converts through the zone alone, while GetTimeZoneDateOld also passes the cached rule
        /// periods and the PushSDK connection type.
        /// </summary>
        public DateTime GetTimeZoneDate(DateTime stamp) => m_timeZone.GetTimeZoneDate(stamp);

        public DateTime GetTimeZoneDateOld(DateTime stamp) => m_timeZone.GetTimeZoneDate(m_changePeriods, true, stamp, ConnectionType.PushSDK);

        /// <summary>
        /// The Utc value is worked out from the cached rule periods for the given action, under the
        /// PushSDK connection type.
        /// </summary>
        public Utc CalculateUtc(DateTime stamp, PushSDK.OperationTypeData.DSTAction action) => TimeZone.CalculateUtcFromPeriods(m_changePeriods, stamp, action, ConnectionType.PushSDK);

        /// <summary>
        /// Does nothing when the year is unchanged, so the cached data is reloaded only when the
        /// year turns.
        /// </summary>
        public void UpdateYear(int year)
        {
            if (m_year == year) return;

            m_year = year;

            YearHasChanged();
        }

        /// <summary>
        /// Looks up the DSTInfo stored for this zone's Id under PushSDK and keeps only the adjust
        /// range from its conversion, then reloads the rule periods for m_year.
        /// </summary>
        private void YearHasChanged()
        {
            DaylightSavingTimeExtensions.GetDSTInfo(m_timeZone.Id, ConnectionType.PushSDK)
                                        .AsTimeZoneInfo(out m_adjustRange);

            m_changePeriods = m_timeZone.GetRulePeriodsForYear(ConnectionType.PushSDK, m_year);
        }

        public bool Equals(DSTInfoDevices other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return m_timeZone.Equals(other.m_timeZone);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DSTInfoDevices) obj);
        }

        public override int GetHashCode() => m_timeZone.GetHashCode();

        public int CompareTo(DSTInfoDevices other) => string.CompareOrdinal(m_timeZone.Id, other.m_timeZone.Id);

        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            return obj is DSTInfoDevices other ? CompareTo(other) : throw new ArgumentException("Object must be of type DSTInfoDevices");
        }

        /// <summary>
        /// Returns the Id, base UTC offset in hours, display string, adjust range and device count.
        /// The offset becomes a float, so +05:30 gives 5.5, and DSTInfoLocator.Log orders its rows
        /// by it.
        /// </summary>
        public (string, float, string, DateTimeRange?, int) GetLogTuple()
        {
            var (timezone, offset, toString, adjustRange, devices) = (m_timeZone.Id, m_timeZone.BaseUtcOffset.TotalHours, m_timeZone.ToString(), m_adjustRange, m_devices.Count);

            return (timezone, (float)offset, toString, adjustRange, devices);
        }

        public override string ToString()
        {
            return TimeZone.ToString().IfNullAndQuoted() + Devices.Count.IfNullAndQuoted(defaultValue: "devices");
        }
    }

    /// <summary>
    /// Collects the DST change results of one time zone, grouped per database id; equality, hashing
    /// and ordering use the zone id only.
    /// </summary>
    public class DSTTimeZoneChanges : IEquatable<DSTTimeZoneChanges>, IComparable<DSTTimeZoneChanges>, IComparable
    {
        private string m_timeZoneId;

        private ThreadSafeDictionary<string, DSTCompanyChanges> m_dstChanges;

        public DSTTimeZoneChanges(string timeZoneId)
        {
            m_timeZoneId = timeZoneId;

            // The dictionary takes each key from the value's DbId, so entries are added as whole
            // DSTCompanyChanges objects.
            m_dstChanges = new((c) => c.DbId);
        }

        public string TimeZoneId => m_timeZoneId;

        /// <summary>
        /// Gets or creates the company entry for dbId, then adds or updates the device's change
        /// inside it through the dictionary's action wrapper.
        /// </summary>
        public void AddDeviceChanged(string dbId,
                                     string deviceSN,
                                     Utc    utc,
                                     bool   pending)
        {
            if (!m_dstChanges.SafeTryGet(dbId, out DSTCompanyChanges companyChanges))
            {
               companyChanges = new(dbId);

               m_dstChanges.SafeAddOrUpdate(companyChanges);
            }

            m_dstChanges.SafeApplyAction(companyChanges,
                c =>
                {
                   c.AddDeviceChange(deviceSN, utc, pending);
                });
        }

        /// <summary>
        /// With a null or empty dbId it returns every company entry; otherwise it returns a
        /// one-item list, or null (not an empty sequence) when the dbId is unknown.
        /// </summary>
        public IEnumerable<DSTCompanyChanges> GetCompanyChanges(string dbId = null)
        {
            IEnumerable<DSTCompanyChanges> gets = null;

            if (string.IsNullOrEmpty(dbId))
            {
                gets = m_dstChanges.SafeGetValues();
            }
            else
            {
                m_dstChanges.SafeTryGet(dbId, out DSTCompanyChanges companyChanges);

                if (companyChanges is not null)
                {
                    gets = new List<DSTCompanyChanges>() { companyChanges };
                }
            }

            return gets;
        }

        /// <summary>
        /// Picks the companies holding a change for deviceSN that also passes criteria when one is
        /// given. SingleOrDefault expects at most one company to match, and the change returned is
        /// looked up again by serial number alone.
        /// </summary>
        public DSTDeviceChange GetDeviceChange(string deviceSN, Func<DSTDeviceChange, bool> criteria = null)
        {
            var company = m_dstChanges.SafeGetValues(v => v.SafeAny(f => f.DeviceSN == deviceSN && (criteria is null || criteria(f))));

            if (company is null) return null;

            return company.SingleOrDefault()?.GetDeviceChange(deviceSN);
        }

        public bool Equals(DSTTimeZoneChanges other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return m_timeZoneId == other.m_timeZoneId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DSTTimeZoneChanges) obj);
        }

        public override int GetHashCode() => m_timeZoneId.GetHashCode();

        public int CompareTo(DSTTimeZoneChanges other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (other is null) return 1;
            return string.CompareOrdinal(m_timeZoneId, other.m_timeZoneId);
        }

        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            return obj is DSTTimeZoneChanges other ? CompareTo(other) : throw new ArgumentException("Object must be of type DSTTimeZoneChanges");
        }
    }

    /// <summary>
    /// Is itself the collection of device changes for one database id, with one entry per serial
    /// number kept by AddDeviceChange; equality and ordering use the database id.
    /// </summary>
    public class DSTCompanyChanges : ThreadSafeCollection<DSTDeviceChange>, IEquatable<DSTCompanyChanges>, IComparable<DSTCompanyChanges>, IComparable
    {
        private string m_dbId;

        public DSTCompanyChanges(string dbId)
        {
            m_dbId = dbId;
        }

        public string DbId => m_dbId;

        /// <summary>
        /// A first report for a serial number creates its entry; later reports go through
        /// ManageState, which can mark it successful but never back to pending.
        /// </summary>
        public void AddDeviceChange(string deviceSN, Utc utc, bool pending)
        {
            DSTDeviceChange dstState = this.SafeSingleOrDefault(d => d.DeviceSN == deviceSN);

            if (dstState is null)
            {
                dstState = new(pending, m_dbId, deviceSN, utc);

                SafeAddOrUpdate(dstState);
            }
            else
            {
                this.SafeApplyAction(dstState,
                    c =>
                    {
                        c.ManageState(pending, utc);
                    },
                    false);
            }
        }

        public DSTDeviceChange GetDeviceChange(string deviceSN)
        {
            return this.SafeSingleOrDefault(s=> s.DeviceSN == deviceSN);
        }

        public IEnumerable<DSTDeviceChange> GetDeviceChanges()
        {
            return this.SafeToList();
        }

        public bool Equals(DSTCompanyChanges other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return m_dbId == other.m_dbId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DSTCompanyChanges) obj);
        }

        public override int GetHashCode() => m_dbId.GetHashCode();

        public int CompareTo(DSTCompanyChanges other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (other is null) return 1;
            return string.CompareOrdinal(m_dbId, other.m_dbId);
        }

        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            return obj is DSTCompanyChanges other ? CompareTo(other) : throw new ArgumentException("Object must be of type DSTCompanyChanges");
        }
    }

    /// <summary>
    /// State of one device's DST change; equality and hashing use the serial number only, while
    /// ordering uses the change date.
    /// </summary>
    public class DSTDeviceChange : IEquatable<DSTDeviceChange>, IComparable<DSTDeviceChange>, IComparable
    {
        private string    m_dbId;

        private string    m_deviceSN;

        private Utc m_utc;

        /// <summary>
        /// Null while pending; set to the current UTC time on each call where pending is false, so
        /// the latest non-pending report sets the date.
        /// </summary>
        private DateTime? m_changedDate;

        public DSTDeviceChange(bool pending, string dbId, string deviceSN, Utc utc)
        {
            m_dbId = dbId;

            m_deviceSN = deviceSN;

            ManageState(pending, utc);
        }

        public string    DbId       => m_dbId;

        public string    DeviceSN   => m_deviceSN;

        public DateTime? ChangeDate => m_changedDate;

        public Utc       CurrentUtc => m_utc;

        public bool      IsSuccess  => m_changedDate.HasValue;

        public bool      IsPending  => !IsSuccess;

        /// <summary>
        /// A true pending leaves any existing change date in place, so a device once successful
        /// stays successful; a null utc keeps the previous value, which the constructor's first
        /// call leaves unset.
        /// </summary>
        public void ManageState(bool pending, Utc utc)
        {
            if (!pending)
            {
                m_changedDate = DateTime.UtcNow;
            }

            if (utc is not null)
            {
                m_utc = utc;
            }
        }

        public bool Equals(DSTDeviceChange other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return m_deviceSN == other.m_deviceSN;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DSTDeviceChange) obj);
        }

        public override int GetHashCode() => m_deviceSN.GetHashCode();

        public int CompareTo(DSTDeviceChange other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (other is null) return 1;
            // Pending entries compare as DateTime.MinValue, so in ascending order they come before
            // every dated entry, and two pending entries compare as 0.
            return (m_changedDate ?? default).CompareTo(other.m_changedDate ?? default);
        }

        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            return obj is DSTDeviceChange other ? CompareTo(other) : throw new ArgumentException("Object must be of type DSTDeviceChange");
        }
    }

    /// <summary>
    /// Carries the time zone Id of the DSTInfoDevices that raised the event.
    /// </summary>
    public class DSTInfoEventArgs : EventArgs
    {
        private string m_timeZoneId;

        public DSTInfoEventArgs(string timeZoneId)
        {
            m_timeZoneId = timeZoneId;
        }

        public string TimeZoneId => m_timeZoneId;
    }

    public class DSTInfoDeviceOperationEventArgs : DSTInfoEventArgs
    {
        private string m_deviceSN;
        private bool m_added;

        public DSTInfoDeviceOperationEventArgs(string timeZoneId, string deviceSN, bool added) : base(timeZoneId)
        {
            m_deviceSN = deviceSN;
            m_added = added;
        }

        public string DeviceSN => m_deviceSN;

        public bool Added => m_added;
    }

    /// <summary>
    /// Static registry of DSTInfoDevices matched by time zone Id, forwarding each entry's events
    /// through its own static events while the entry is in the set.
    /// </summary>
    public class DSTInfoLocator
    {
        public static List<DSTInfoDevices> List => m_dstInfoDevices.SafeToList();

        public static event EventHandler<DSTInfoDeviceOperationEventArgs> DeviceAdded;
        public static event EventHandler<DSTInfoDeviceOperationEventArgs> DeviceRemoved;
        public static event EventHandler<DSTInfoEventArgs> Empty;

        /// <summary>
        /// Returns false without touching the device's current zone when dstInfo is null or
        /// ApplyDST is off; otherwise converts it to a TimeZoneInfo, discards the adjust range and
        /// continues below.
        /// </summary>
        public static bool AddOrUpdateDSTInfo(DSTInfo dstInfo, string deviceSN)
        {
            if (dstInfo is null || !dstInfo.ApplyDST) return false;

            return AddOrUpdateDSTInfo(dstInfo.AsTimeZoneInfo(out DateTimeRange? adjustRange), deviceSN);
        }

        /// <summary>
        /// Returns true only when a new zone entry was created; false when the device joined an
        /// existing entry or timeZone is null.
        /// </summary>
        public static bool AddOrUpdateDSTInfo(TimeZoneInfo timeZone, string deviceSN)
        {
            // Detaches the device before the null check, so a null zone still leaves the device
            // without any zone; the entry it left is not checked for emptiness here.
            RemoveDeviceFromDSTConfig(deviceSN, raiseEmpty: false);

            if (timeZone is null) return false;

            bool created;

            // Entries match by zone Id through string.Equals, which is an ordinal, case-sensitive
            // compare.
            if (m_dstInfoDevices.SafeTryGetValue(d => d.TimeZone.Id.Equals(timeZone.Id), out DSTInfoDevices dstConfig))
            {
                m_dstInfoDevices.SafeApplyAction(dstConfig, v =>
                {
                    v.AddDevice(deviceSN);
                });

                created = false;
            }
            else
            {
                // The constructor adds the device and raises its DeviceAdded before
                // SubscribeEvents runs, so the static DeviceAdded does not fire for the first
                // device of a new zone.
                dstConfig = new(timeZone, deviceSN);

                m_dstInfoDevices.SafeAddOrUpdate(dstConfig);

                m_dstInfoDevices.SafeApplyAction(dstConfig, SubscribeEvents);

                created = true;
            }

            // Runs on the target entry, which now holds deviceSN.
            RaiseEmptyDSTConfig(dstConfig);

            return created;
        }

        /// <summary>
        /// Acts on the first entry whose device collection contains deviceSN; when no entry does,
        /// nothing is removed or raised.
        /// </summary>
        public static void RemoveDeviceFromDSTConfig(string deviceSN, bool raiseEmpty = true)
        {
            if (m_dstInfoDevices.SafeTryGetValue(v => v.ContainsDevice(deviceSN), out DSTInfoDevices dstConfig))
            {
                m_dstInfoDevices.SafeApplyAction(dstConfig, v =>
                {
                   v.RemoveDevice(deviceSN);
                });

                if (raiseEmpty)
                {
                    RaiseEmptyDSTConfig(dstConfig);
                }
            }
        }

        /// <summary>
        /// Empty is raised before unsubscribing so the locator's static Empty still receives it;
        /// swapping the two calls would leave that event silent.
        /// </summary>
        private static void RaiseEmptyDSTConfig(DSTInfoDevices dstConfig)
        {
            if (!dstConfig.HasDevices)
            {
                dstConfig.RaiseEmpty();

                RemoveEmptyDSTConfig(dstConfig);
            }
        }

        /// <summary>
        /// Detaches the forwarding handlers before dropping the entry, and returns the result of
        /// removing it from the set.
        /// </summary>
        public static bool RemoveEmptyDSTConfig(DSTInfoDevices dstConfig)
        {
            m_dstInfoDevices.SafeApplyAction(dstConfig, UnsubscribeEvents);

            return m_dstInfoDevices.SafeRemove(dstConfig);
        }

        public static DSTInfoDevices GetDSTInfo(string id)
        {
            m_dstInfoDevices.SafeTryGetValue(d => d.TimeZone.Id.Equals(id), out DSTInfoDevices dstInfo);

            return dstInfo;
        }

        /// <summary>
        /// A null or empty serial number returns null without scanning; entries whose collection is
        /// null or empty are skipped before the contains check.
        /// </summary>
        public static DSTInfoDevices GetDeviceDSTInfo(string deviceSN)
        {
            if (string.IsNullOrEmpty(deviceSN)) return null;

            m_dstInfoDevices.SafeTryGetValue(d => d.HasDevices && d.Devices.SafeContains(true, deviceSN), out DSTInfoDevices dstInfo);

            return dstInfo;
        }

        /// <summary>
        /// Writes one fixed-width row per zone, ordered by base UTC offset, so a +01:00 zone is
        /// listed before a +05:30 zone.
        /// </summary>
        public static void Log()
        {
            var info = List.Select(i => i.GetLogTuple())
                           .OrderBy(i => i.Item2)
                           .Select(go);

            string.Join(Environment.NewLine, info).HighlightedDST()
                                                  .LogInfo();
        }

        public override string ToString()
        {
            return m_dstInfoDevices.Count.IfNullAndQuoted(defaultValue: "timezones");
        }
        #region private 

        /// <summary>
        /// One entry per time zone is kept because AddOrUpdateDSTInfo looks up the zone Id before
        /// creating a new DSTInfoDevices.
        /// </summary>
        private static ThreadSafeHashSet<DSTInfoDevices> m_dstInfoDevices = new();

        private static void SubscribeEvents(DSTInfoDevices dst)
        {
            dst.DeviceAdded   += OnDeviceAdded;
            dst.DeviceRemoved += OnDeviceRemoved;
            dst.Empty         += OnEmpty;
        }

        private static void UnsubscribeEvents(DSTInfoDevices dst)
        {
            dst.DeviceAdded   -= OnDeviceAdded;
            dst.DeviceRemoved -= OnDeviceRemoved;
            dst.Empty         -= OnEmpty;
        }

        /// <summary>
        /// The three handlers pass the original sender on, so subscribers to the static events
        /// receive the DSTInfoDevices that raised them.
        /// </summary>
        private static void OnDeviceAdded(object sender, DSTInfoDeviceOperationEventArgs args)
        {
            DeviceAdded?.Invoke(sender, args);
        }

        private static void OnDeviceRemoved(object sender, DSTInfoDeviceOperationEventArgs args)
        {
            DeviceRemoved?.Invoke(sender, args);
        }

        private static void OnEmpty(object sender, DSTInfoEventArgs args)
        {
            Empty?.Invoke(sender, args);
        }

        /// <summary>
        /// Right-aligns Id, display name, adjust range and device count in columns of 20, 50, 30
        /// and 20 characters, without printing the offset in Item2. A count of 5 becomes "  5
        /// devices", which is then padded to 20.
        /// </summary>
        internal static string go((string, float, string, DateTimeRange?, int) tuple)
        {
            var ID       = $"{tuple.Item1}".PadLeft(20);
            var name     = $"{tuple.Item3}".PadLeft(50);
            var adjust   = $"{tuple.Item4}".PadLeft(30);
            var devices  = $"{tuple.Item5,3} devices".PadLeft(20);

            return ID + name + adjust + devices;
        }
        #endregion private
    }
}
