/*
 * Holds one device's version entries in a thread-safe collection keyed by enum version type,
 * alongside the device serial number. Initialize seeds a placeholder of "-1" for every VersionType
 * above zero and every BioDataType from zero up, ordered by numeric value. Every add path ends at
 * the indexer setter, which replaces an entry of the same type in place or appends and re-sorts.
 * The factory methods build instances either from Version objects or from a raw version string.
 * Equality, hashing and ordering use only the serial number, never the stored versions.
 */
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData.Devices
{
    public class DeviceVersion : ThreadSafeCollection<Version>, IEquatable<DeviceVersion>, IComparable<DeviceVersion>, IComparable, ICloneable
    {
        public string SerialNumber { get; }

        /// <summary>
        /// clearDefaults empties whatever the collection holds before the given versions go in.
        /// checkTransient is passed to each add and decides whether default and minimum versions
        /// are skipped.
        /// </summary>
        private DeviceVersion(string serialNumber, IEnumerable<Version> versions, bool clearDefaults = false, bool checkTransient = true)
        {
            SerialNumber = serialNumber;
            if (clearDefaults)
                SafeRemoveAll();
            // Uses the (Version, bool) overload, so null entries are ignored and each stored
            // version is a clone.
            versions.ForEach((v) => AddOrUpdateVersion(v, checkTransient));
        }

        /// <summary>
        /// The setter resolves to the private (Enum, Version) overload, so the value is stored as
        /// given, without a clone or a default check.
        /// </summary>
        public virtual Version this[Enum versionType]
        {
            get => GetVersion(versionType);
            set => AddOrUpdateVersion(versionType, value);
        }

        protected override void Initialize()
        {
            // Union keeps a VersionType and a BioDataType even when they share an int value,
            // because enums of different types never compare equal. The combined set is then
            // sorted by that int.
            var vts = EnumExtensions.ToEnumerable<VersionType>((vt) => vt > 0).Cast<Enum>()
            .Union
            (EnumExtensions.ToEnumerable<BioDataType>((bdt) => bdt >= 0).Cast<Enum>())
            .OrderBy(Convert.ToInt32);
            // Goes through the string overload, so each placeholder is built by
            // Version.CreateFullVersion from "-1".
            vts.ForEach((versionType) => AddOrUpdateVersion(versionType, ((short)-1).ToString()));
        }

        #region factory methods
        /// <summary>
        /// The serial number stays null.
        /// </summary>
        public static DeviceVersion Create(params Version[] versions)
            => Create(null, versions);

        public static DeviceVersion Create(string serialNumber, params Version[] versions)
            => new DeviceVersion(serialNumber, versions);

        /// <summary>
        /// Passes clearDefaults = true and checkTransient = false. The collection is emptied first,
        /// then every given version is stored, including default and minimum ones.
        /// </summary>
        public static DeviceVersion CreateNonDefaults(string serialNumber, params Version[] versions)
            => new DeviceVersion(serialNumber, versions, true, false);

        /// <summary>
        /// A raw string of "EU3.1" maps to "3000" under versionType. Otherwise the string is split
        /// on LCommon.Underscore: one part is stored under versionType, and two parts go to
        /// Firmware and PushProtocol whatever versionType is. Three or more parts add nothing. Any
        /// exception is swallowed, and the seeded instance is returned.
        /// </summary>
        public static DeviceVersion Create(string serialNumber, VersionType versionType, string versionRaw)
        {
            // Resolves to the params overload with no versions, giving a freshly initialized
            // instance.
            var versions = Create(serialNumber);
            var dic = new Dictionary<VersionType, string>();
            try
            {
                if (versionRaw is not null)
                {
                    if (versionRaw == "EU3.1")
                        dic.Add(versionType, "3000");
                    else
                    {
                        string[] dataArr = versionRaw.Split(LCommon.Underscore);
                        switch (dataArr.Length)
                        {
                            case 0:
                                break;
                            case 1:
                                dic.Add(versionType, dataArr.ElementAt(0));
                                break;
                            case 2:
                                dic.Add(VersionType.Firmware, dataArr.ElementAt(0));
                                dic.Add(VersionType.PushProtocol, dataArr.ElementAt(1));
                                break;
                        }
                    }
                }
                if (dic.Any())
                    foreach (var kvp in dic)
                        versions.AddOrUpdateVersion(kvp.Key, kvp.Value);
            }
            catch (Exception)
            {
            }
            return versions;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Builds the entry with Version.CreateFullVersion and stores it through the indexer,
        /// replacing any entry of the same type.
        /// </summary>
        public void AddOrUpdateVersion(Enum versionType, string versionRaw)
        {
            Version version = Version.CreateFullVersion(versionType, versionRaw);
            this[versionType] = version;
        }

        /// <summary>
        /// Replacing at the found index keeps the sort order. A new entry is appended and the list
        /// re-sorted, so the order stays by type.
        /// </summary>
        private void AddOrUpdateVersion(Enum versionType, Version version)
        {
            int index = SafeIndexOf((v) => EqualityComparer<Enum>.Default.Equals(v.VersionType, versionType));
            if (index != -1)
                SafeReplaceAt(index, version);
            else
            {
                SafeAddOrUpdate(version);
                SafeSort();
            }
        }

        /// <summary>
        /// Adds or updates clones of the non-default versions contained in <paramref name="versions"/>, then disposes <paramref name="versions"/>.
        /// Nothing happens if <paramref name="versions"/> is null or holds only default versions.
        /// </summary>
        /// <param name="versions">Versions to clone and add upon replacement to current ones.</param>
        public void AddOrUpdateVersions(DeviceVersion versions)
        {
            if (versions == null || versions.SafeAll((v) => v.IsDefault()))
                return;
            // The caller must not use the argument after a call that gets past the early return,
            // because it is disposed here.
            versions.SafeApplyAction((v) => !v.IsDefault(), AddVersion);
            versions.Dispose();
        }

        private void AddVersion(Version version)
        {
            // Checked again because this is also the method the indexer-free clone path relies on.
            // Default entries never overwrite existing ones.
            if (!version.IsDefault())
                this[version.VersionType] = version.Clone<Version>();
        }

        /// <summary>
        /// With checkTransient set, default and minimum versions are dropped, so seeded
        /// placeholders can't overwrite real values. A clone is stored, so later changes to the
        /// argument don't affect this collection.
        /// </summary>
        public void AddOrUpdateVersion(Version version, bool checkTransient = true)
        {
            if (version == null)
                return;
            if (checkTransient)
                if (version.IsDefault() || Version.IsMinVersion(version))
                    return;
            this[version.VersionType] = version.Clone<Version>();
        }

        /// <summary>
        /// Returns null when no entry has the type.
        /// </summary>
        public Version GetVersion(Enum versionType)
            => SafeSingleOrDefault((v) => EqualityComparer<Enum>.Default.Equals(v.VersionType, versionType));

        /// <summary>
        /// A missing entry counts as default too.
        /// </summary>
        public bool IsDefault(VersionType versionType)
        {
            Version version = this[versionType];
            return version == null
                || version.IsDefault();
        }

        public bool HasVersion(Enum versionType)
            => this[versionType] != null;

        /// <summary>
        /// Default entries are left out, and the remaining versions are joined with single spaces.
        /// </summary>
        public override string ToString()
            => string.Join(" ", SafeToList((v) => !v.IsDefault(), (v) => v.ToString()));
        #endregion

        #region cloneable and comparable interfaces implementation
        public DeviceVersion AsCloned()
            => (DeviceVersion)Clone();

        /// <summary>
        /// The copy starts from a freshly seeded instance. Versions are copied with checkTransient
        /// on, so default and minimum entries keep the new placeholders instead of being copied
        /// over.
        /// </summary>
        public object Clone()
        {
            var versions = Create(SerialNumber);
            foreach (var version in this)
                versions.AddOrUpdateVersion(version);
            return versions;
        }

        /// <summary>
        /// Every entry is included, defaults too, each converted with the explicit cast to
        /// System.Version.
        /// </summary>
        public static implicit operator System.Version[](DeviceVersion versions)
            => versions.SafeSelect((v) => (System.Version)v).ToArray();

        /// <summary>
        /// Two instances with the same serial number are equal whatever versions they hold. Two
        /// null serial numbers are also equal.
        /// </summary>
        public bool Equals(DeviceVersion other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return SerialNumber == other.SerialNumber;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((DeviceVersion)obj);
        }

        /// <summary>
        /// Hashes only SerialNumber, which matches Equals.
        /// </summary>
        public override int GetHashCode()
            => SerialNumber.GetHashCode();

        /// <summary>
        /// Ordinal comparison of serial numbers. A null other sorts before this instance.
        /// </summary>
        public int CompareTo(DeviceVersion other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            if (other is null)
                return 1;
            return string.Compare(SerialNumber, other.SerialNumber, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (obj is null)
                return 1;
            if (ReferenceEquals(this, obj))
                return 0;
            // Any non-null object that is not a DeviceVersion throws instead of comparing.
            if (!(obj is DeviceVersion other))
                throw new ArgumentException($"Object must be of type {nameof(DeviceVersion)}");
            return CompareTo(other);
        }
        #endregion
    }
}
