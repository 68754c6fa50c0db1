using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace CommonData.Devices
{
    /// <summary>
    /// A version as a device or the server reports it: its type (a VersionType or a BioDataType) and
    /// its raw text, compared by the first dotted number in that text ("Ver 6.60 Apr 2019" is 6.60,
    /// "10" is 10.0). The raw text "-1" marks the placeholder of a version not known yet.
    /// </summary>
    [JsonConverter(typeof(VersionConverter))]
    public class Version : IEquatable<Version>, IComparable<Version>, IComparable, ICloneable
    {
        public const string VersionFormat = "##0.0#";
        public const string DefaultRaw = "-1";

        private static readonly Regex NumberPattern = new Regex(@"\d+(\.\d+){0,3}", RegexOptions.Compiled);

        public static Version MinVersion { get; } = new Version(null, "0.0");
        public static Version MaxVersion { get; } = new Version(null, $"{int.MaxValue}.{int.MaxValue}");

        private Version(Enum versionType, string versionRaw)
        {
            VersionType = versionType;
            VersionRaw = versionRaw;
            VersionInfo = ParseInfo(versionRaw);
        }

        public Enum VersionType { get; }
        public string VersionRaw { get; }

        /// <summary>
        /// The number read from the raw text, or null when it holds none (or is the placeholder).
        /// </summary>
        public System.Version VersionInfo { get; }

        /// <summary>
        /// The raw text as a whole number when it is one, else the major version (0 with none).
        /// </summary>
        public int Number => int.TryParse(VersionRaw, out var n) ? n : VersionInfo?.Major ?? 0;

        public static Version CreateFullVersion(Enum versionType, string versionRaw) => new Version(versionType, versionRaw);

        /// <summary>
        /// An empty text is valid (no version given); any other text must hold a number.
        /// </summary>
        public static bool IsValidVersion(string versionRaw) =>
            string.IsNullOrEmpty(versionRaw) || NumberPattern.IsMatch(versionRaw);

        public static bool IsMinVersion(Version version) => version?.VersionInfo != null && version.VersionInfo.Equals(MinVersion.VersionInfo);

        public bool IsDefault() => VersionRaw == DefaultRaw || VersionInfo == null;

        private static System.Version ParseInfo(string raw)
        {
            if (string.IsNullOrEmpty(raw) || raw == DefaultRaw) return null;

            var match = NumberPattern.Match(raw);
            if (!match.Success) return null;

            var text = match.Value.Contains(".") ? match.Value : match.Value + ".0";
            return System.Version.TryParse(text, out var info) ? info : null;
        }

        public int CompareTo(Version other)
        {
            if (other is null) return 1;
            if (VersionInfo == null) return other.VersionInfo == null ? 0 : -1;
            if (other.VersionInfo == null) return 1;
            return Normalized(VersionInfo).CompareTo(Normalized(other.VersionInfo));
        }

        /// <summary>
        /// Missing build and revision count as 0, so "2.4" equals "2.4.0".
        /// </summary>
        private static System.Version Normalized(System.Version v) =>
            new System.Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));

        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (!(obj is Version other)) throw new ArgumentException($"Object must be of type {nameof(Version)}");
            return CompareTo(other);
        }

        /// <summary>
        /// Equal versions are of the same type and number (or, with no number, the same text).
        /// </summary>
        public bool Equals(Version other) => !(other is null) && Equals(VersionType, other.VersionType) && CompareTo(other) == 0 &&
                                             (VersionInfo != null || VersionRaw == other.VersionRaw);

        public override bool Equals(object obj) => obj is Version other && Equals(other);

        public override int GetHashCode() =>
            (VersionType?.GetHashCode() ?? 0) ^ (VersionInfo == null ? (VersionRaw?.GetHashCode() ?? 0) : Normalized(VersionInfo).GetHashCode());

        public object Clone() => new Version(VersionType, VersionRaw);

        public override string ToString() => VersionRaw;

        public static bool operator <(Version left, Version right) => Compare(left, right) < 0;
        public static bool operator >(Version left, Version right) => Compare(left, right) > 0;
        public static bool operator <=(Version left, Version right) => Compare(left, right) <= 0;
        public static bool operator >=(Version left, Version right) => Compare(left, right) >= 0;

        private static int Compare(Version left, Version right) => left is null ? (right is null ? 0 : -1) : left.CompareTo(right);

        public static implicit operator string(Version version) => version?.VersionRaw;

        /// <summary>
        /// A version read back from its raw text (as VersionConverter writes it); its type is not
        /// known then.
        /// </summary>
        public static explicit operator Version(string versionRaw) => versionRaw == null ? null : CreateFullVersion(null, versionRaw);

        public static explicit operator System.Version(Version version) => version?.VersionInfo;
    }
}
