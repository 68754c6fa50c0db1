using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ExtensionMethods
{
    /// <summary>
    /// Conversions of the texts read from settings, files and controls.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The whole number the text holds; null, empty or non-numeric text gives 0.
        /// </summary>
        public static int ToInt(this string value)
        {
            return int.TryParse(value?.Trim(), out var result) ? result : 0;
        }

        /// <summary>
        /// The text with every occurrence of each of the values replaced by replacement, e.g. the
        /// brackets of [Codigo] removed for PostgreSQL.
        /// </summary>
        public static string RemoveOcurrences(this string value, string[] values, string replacement)
        {
            foreach (string old in values)
            {
                value = value.Replace(old, replacement);
            }
            return value;
        }

        /// <summary>
        /// Whether the text says yes: "1", "true", "yes", "s" or "si" (any case); anything else,
        /// null included, is false.
        /// </summary>
        public static bool ToBool(this string value)
        {
            switch (value?.Trim().ToLowerInvariant())
            {
                case "1":
                case "true":
                case "yes":
                case "s":
                case "si":
                case "sí":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The whole number the text holds; null, empty or non-numeric text gives 0.
        /// </summary>
        public static long ToLong(this string value)
        {
            return long.TryParse(value?.Trim(), out var result) ? result : 0;
        }

        /// <summary>
        /// The number the text holds, read with either '.' or ',' as decimal point; 0 when none.
        /// </summary>
        public static double ToDouble(this string value)
        {
            var text = value?.Trim().Replace(',', '.');
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var result) ? result : 0;
        }

        /// <summary>
        /// A numeric code without its leading zeros ("000123" gives "123"); a text that is not a
        /// whole number is returned as it is.
        /// </summary>
        public static string ToIntString(this string value)
        {
            return long.TryParse(value?.Trim(), out var number) ? number.ToString() : value;
        }

        public static string RemoveLeadingZeros(this string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            var trimmed = value.TrimStart('0');
            return trimmed.Length == 0 ? "0" : trimmed;
        }

        public static bool IsInteger(this string value)
        {
            return long.TryParse(value?.Trim(), out _);
        }

        /// <summary>
        /// A code as the database keeps it, length characters wide: a number padded with zeros
        /// on the left (keeping its last digits when longer), any other text padded with spaces on
        /// the right (cut when longer). Null stays null.
        /// </summary>
        public static string ToDatabaseField(this string value, int length)
        {
            if (value == null) return null;
            var text = value.Trim();
            if (text.Length > 0 && text.All(char.IsDigit))
                return text.Length > length ? text.Substring(text.Length - length) : text.PadLeft(length, '0');
            return text.Length > length ? text.Substring(0, length) : text.PadRight(length);
        }

        public static bool ExceedsLength(this string value, int length)
        {
            return value != null && value.Length > length;
        }

        /// <summary>
        /// The text cut to at most length characters; null stays null.
        /// </summary>
        public static string LimitTo(this string value, int length)
        {
            return value == null || value.Length <= length ? value : value.Substring(0, length);
        }

        public static string ReplaceOcurrences(this string value, string oldValue, string newValue)
        {
            return string.IsNullOrEmpty(value) || string.IsNullOrEmpty(oldValue) ? value : value.Replace(oldValue, newValue ?? string.Empty);
        }

        /// <summary>
        /// Removes the first occurrence of part from the text held in value (every occurrence with
        /// all); gives whether something was removed.
        /// </summary>
        public static bool Scratch(ref string value, string part, bool all = false)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(part)) return false;
            var index = value.IndexOf(part, StringComparison.Ordinal);
            if (index < 0) return false;
            value = all ? value.Replace(part, string.Empty) : value.Remove(index, part.Length);
            return true;
        }

        /// <summary>
        /// Takes the first field off the text held in value: gives the text before the first
        /// separator and leaves in value the text after it (all of it, and an empty value, when
        /// there is no separator). "1\t2\t3" gives "1" and leaves "2\t3".
        /// </summary>
        public static string Scratch(ref string value, char separator)
        {
            if (value == null) return null;
            var index = value.IndexOf(separator);
            var field = index < 0 ? value : value.Substring(0, index);
            value = index < 0 ? string.Empty : value.Substring(index + 1);
            return field;
        }

        /// <summary>
        /// Whether the character says yes as its text does ('1' or 's'), as in a terminal's list of
        /// supports.
        /// </summary>
        public static bool ToBool(this char value) => value.ToString().ToBool();

        /// <summary>
        /// The text padded on the left with the character to the given width; null stays null.
        /// </summary>
        public static string AsPadLeft(this string value, int totalWidth, char padding) => value?.PadLeft(totalWidth, padding);

        /// <summary>
        /// The text as the target encoding writes it, taken from its bytes in the source encoding.
        /// </summary>
        public static byte[] ConvertEncodingAsBytes(this string value, Encoding source, Encoding target) =>
            value == null ? null : Encoding.Convert(source, target, source.GetBytes(value));

        /// <summary>
        /// Reads again, in the target encoding, the bytes the text had in the source encoding (for a
        /// body that was decoded with the wrong character set).
        /// </summary>
        public static string ConvertEncodingAsString(this string value, Encoding source, Encoding target) =>
            value == null ? null : target.GetString(source.GetBytes(value));

        public static string Base64Decode(this string value)
        {
            return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }

        public static string Base64Encode(this string value)
        {
            return value == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// The digest of the text's UTF-8 bytes with the given algorithm, as lower-case hex.
        /// </summary>
        public static string ToHashedString(this string value, HashAlgorithmName algorithm)
        {
            using (var hash = HashAlgorithm.Create(algorithm.Name))
            {
                var bytes = hash.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                return string.Concat(bytes.Select(b => b.ToString("x2")));
            }
        }

        public static bool IsDigit(this char value) => char.IsDigit(value);

        /// <summary>
        /// A date written "yyyyMMdd" (or "yyyy-MM-dd", or with a time after it); DateTime.MinValue
        /// when it is not one.
        /// </summary>
        public static DateTime ToDate(this string value)
        {
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text)) return DateTime.MinValue;
            var formats = new[] { "yyyyMMdd", "yyyy-MM-dd", "yyyyMMddHHmmss", "yyyy-MM-dd HH:mm:ss", "dd/MM/yyyy" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
        }

        /// <summary>
        /// Whether the text is a date that ToDate reads, e.g. "20260228" but not "20260230".
        /// </summary>
        public static bool IsValidDate(this string value) => value.ToDate() != DateTime.MinValue;

        /// <summary>
        /// A time written "HHmmss", "HHmm", "HH:mm:ss" or "HH:mm" (a six-digit setting such as
        /// "000130" is 1 minute 30 seconds); TimeSpan.Zero when it is none. withSeconds takes
        /// only the forms with seconds.
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value, bool withSeconds = false)
        {
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text)) return TimeSpan.Zero;
            var formats = withSeconds ? new[] { "hhmmss", @"hh\:mm\:ss" } : new[] { "hhmmss", @"hh\:mm\:ss", "hhmm", @"hh\:mm" };
            return TimeSpan.TryParseExact(text, formats, CultureInfo.InvariantCulture, out var time) ? time : TimeSpan.Zero;
        }

        /// <summary>
        /// The time the text holds in the given layout, or defaultValue when it holds none.
        /// </summary>
        public static TimeSpan ToTimeSpanWithDefault(this string value, bool withSeconds, StringTimeStampFormat format, TimeSpan defaultValue)
        {
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text)) return defaultValue;
            var pattern = format == StringTimeStampFormat.hms ? "hhmmss" : "hhmm";
            if (!withSeconds && format == StringTimeStampFormat.hms) pattern = "hhmm";
            return TimeSpan.TryParseExact(text, pattern, CultureInfo.InvariantCulture, out var time) ? time : defaultValue;
        }

        /// <summary>
        /// Whether the text is base64: a length that is a multiple of four and only base64 characters.
        /// </summary>
        public static bool IsBase64(this string value)
        {
            if (string.IsNullOrWhiteSpace(value) || value.Length % 4 != 0)
                return false;

            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// The picture that the base64 text holds, or null when it holds none.
        /// </summary>
        public static System.Drawing.Image Base64ToImage(this string value)
        {
            try
            {
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(value)), true);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The number that the hexadecimal text stands for, e.g. "1E" gives 30.
        /// </summary>
        public static int ToDecimal(this string hexadecimal) => Convert.ToInt32(hexadecimal, 16);

        /// <summary>
        /// Only the characters of the text that meet the criteria, in order; null stays null.
        /// </summary>
        public static string GetByCriteria(this string value, Func<char, bool> criteria) =>
            value == null ? null : new string(value.Where(criteria).ToArray());
    }
}
