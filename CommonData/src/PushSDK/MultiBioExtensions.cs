using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonData.Devices;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK
{
    /// <summary>
    /// The wire form of a multi-biometric option line, "Label=v0:v1:...:v9": one value for each bio
    /// type, placed by the type's number (position 1 fingerprint, 2 face, 8 palm vein, 9 visible
    /// light face). The label joins the type's label and the subtype's ("MultiBioDataSupport").
    /// </summary>
    public static class MultiBioExtensions
    {
        public const int Positions = 10;
        private const char ValueSeparator = ':';

        /// <summary>
        /// Every bio type a multi-biometric line holds a value for, in position order.
        /// </summary>
        public static BioDataType[] BioTypes { get; } =
            EnumExtensions.ToEnumerable<BioDataType>(b => b.GetHashCode() >= 0 && b.GetHashCode() < Positions).OrderBy(b => b).ToArray();

        public static string Label(MultiBioType type, MultiBioSubType subType)
        {
            var typeLabel = type.Labeled(typeof(MultiBio))?.Label ?? type.ToString();
            var subTypeLabel = subType.Labeled()?.Label ?? "{0}";
            return string.Format(subTypeLabel, typeLabel);
        }

        /// <summary>
        /// The type and subtype whose label is the given one (ignoring case), or null.
        /// </summary>
        public static (MultiBioType Type, MultiBioSubType SubType)? FindLabel(string label)
        {
            foreach (var type in HybridIdentification.MultiBioTypes())
                foreach (var subType in HybridIdentification.MultiBioSubTypes())
                {
                    var subTypeLabel = subType.Labeled()?.Label ?? "{0}";
                    if (string.Equals(Label(type, subType), label, StringComparison.InvariantCultureIgnoreCase) ||
                        string.Equals(string.Format(subTypeLabel, type), label, StringComparison.InvariantCultureIgnoreCase))
                        return (type, subType);
                }

            return null;
        }

        /// <summary>
        /// Reads "v0:v1:..." for a known label; throws ArgumentException for an unknown one.
        /// </summary>
        public static MultiBio Parse(string label, string values)
        {
            var found = FindLabel(label) ?? throw new ArgumentException($"Unknown multi-biometric label '{label}'.", nameof(label));
            return values.Parse(found.Type, found.SubType);
        }

        public static MultiBio Parse(this string values, MultiBioType type, MultiBioSubType subType)
        {
            var multiBio = new MultiBio(type, subType, subType.Labeled()?.Type ?? typeof(int));
            var parts = (values ?? string.Empty).Split(ValueSeparator);

            for (var position = 0; position < parts.Length && position < Positions; position++)
            {
                if (!Enum.IsDefined(typeof(BioDataType), position)) continue;
                multiBio.AddOrUpdate((BioDataType)position, parts[position]);
            }

            return multiBio;
        }

        public static string AsString(this MultiBio multiBio)
        {
            var values = Enumerable.Range(0, Positions).Select(position =>
                Enum.IsDefined(typeof(BioDataType), position) && multiBio.BioValues.TryGetValue((BioDataType)position, out var value)
                    ? ToStringValue(value)
                    : "0");

            return $"{Label(multiBio.Type, multiBio.SubType)}{LCommon.Equal}{string.Join(ValueSeparator.ToString(), values)}";
        }

        public static string ToStringValue(object value)
        {
            switch (value)
            {
                case null: return "0";
                case Version version: return version.VersionRaw;
                case bool flag: return flag ? "1" : "0";
                case double number: return number.ToString(Version.VersionFormat, CultureInfo.InvariantCulture);
                case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>
        /// Turns the text of one position into the value the line's kind holds: a flag, a count, or
        /// for the version kinds a Version of that bio type (0 or empty stays the default).
        /// </summary>
        public static object ToObjectValue(MultiBio multiBio, BioDataType bioType, string value)
        {
            var valueType = multiBio.ValueType;
            var isEmpty = string.IsNullOrEmpty(value) || value == "0";

            if (multiBio.SubType == MultiBioSubType.Version || multiBio.SubType == MultiBioSubType.SingleVersion)
                return isEmpty ? valueType.GetDefaultValue() : Version.CreateFullVersion(bioType, value);

            if (valueType == typeof(bool))
                return !isEmpty && (value == "1" || value.ToBool());

            if (valueType == typeof(int))
                return isEmpty ? 0 : value.ToInt();

            if (valueType == typeof(double))
                return isEmpty ? 0d : double.Parse(value, CultureInfo.InvariantCulture);

            return value;
        }

        private static bool Value(MultiBio multiBio, BioDataType bioType) => multiBio[bioType] is bool flag ? flag : Convert.ToInt64(multiBio[bioType] ?? 0) != 0;

        private static int Count(MultiBio multiBio, BioDataType bioType) => multiBio[bioType] is int count ? count : 0;

        /// <summary>
        /// What the line says the device supports (a value other than 0 counts as supported).
        /// </summary>
        public static SDKSupports AsSupports(this MultiBio multiBio) =>
            new SDKSupports(null, null,
                userPhoto: false,
                fingerprint: Value(multiBio, BioDataType.Fingerprint),
                card: false,
                visibleLightFace: Value(multiBio, BioDataType.VisibleLightFace),
                face: Value(multiBio, BioDataType.Face),
                palmVein: Value(multiBio, BioDataType.PalmVein));

        /// <summary>
        /// The counts the line holds for each bio type.
        /// </summary>
        public static SDKCounters AsCounters(this MultiBio multiBio) =>
            new SDKCounters(null, null, 0, 0,
                fingerprints: Count(multiBio, BioDataType.Fingerprint),
                visibleLightFaces: Count(multiBio, BioDataType.VisibleLightFace),
                faces: Count(multiBio, BioDataType.Face),
                palmVeins: Count(multiBio, BioDataType.PalmVein));
    }
}
