using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Utils;

namespace ExtensionMethods
{
    /// <summary>
    /// Reads the dates, times, numbers and flags that the database, the settings and the report
    /// definitions keep as text. Where Utils.Conversor, Functions or CalendarFunctions (the same
    /// library under its older name) already read a layout, they do the work.
    /// </summary>
    public static class StringConversionExtensions
    {
        /// <summary>
        /// The moment of a date "yyyyMMdd" and a time "HHmmss" or "HHmm" (an empty time is midnight).
        /// </summary>
        public static DateTime StringToDateTime(this string date, string time) => Conversor.StringToDateTime(date, time);

        /// <summary>
        /// The whole number the text holds; 0 when it is not one.
        /// </summary>
        public static int StringToInt(this string value) => Conversor.StringToInt(value);

        /// <summary>
        /// A flag as it is saved: anything but "0" is true.
        /// </summary>
        public static bool StringToBool(this string value) => Conversor.StringToBool(value);

        /// <summary>
        /// Whether the text is a whole number, a leading '-' allowed ("7", "-12"; not "", "1.5").
        /// </summary>
        public static bool IsNumeric(this string value) => Functions.IsNumeric(value);

        /// <summary>
        /// A database date "yyyyMMdd" as "dd/MM/yyyy".
        /// </summary>
        public static string ToDateFormat(this string value) => Conversor.ToDateFormat(value);

        /// <summary>
        /// The short name of the weekday of a database date "yyyyMMdd", in the program's language.
        /// </summary>
        public static string GetShortDayName(this string date) => CalendarFunctions.GetShortDayName(date);

        /// <summary>
        /// The text without the given character at its start, however many times it stands there;
        /// null stays null.
        /// </summary>
        public static string RemoveLeadingChars(this string value, char character) => value?.TrimStart(character);

        /// <summary>
        /// The text's bytes in the given encoding (UTF-8 when none is given); null stays null.
        /// </summary>
        public static byte[] ToByteArray(this string value, Encoding encoding) =>
            value == null ? null : (encoding ?? Encoding.UTF8).GetBytes(value);

        /// <summary>
        /// A Guid made of the first 16 bytes of the digest of the text's UTF-8 bytes: the same text
        /// always gives the same Guid.
        /// </summary>
        public static Guid ToHashedGuid(this string value, HashAlgorithmName algorithm)
        {
            using (var hash = HashAlgorithm.Create(algorithm.Name))
            {
                var bytes = hash.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                return new Guid(bytes.Take(16).ToArray());
            }
        }

        /// <summary>
        /// The time the text holds with the format's layout (read with its seconds).
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value, StringTimeStampFormat format) => value.ToTimeSpan(true, format);

        /// <summary>
        /// The time the text holds: hours, minutes and seconds split by ':' ("8:30", "27:15:10"),
        /// or digits only, laid out as the format says ("HHmmss" or "HHmm", with as many hour
        /// digits as stand before them: "083000", "0830", "2715"). Without withSeconds the seconds
        /// are left out. Empty text, or text that holds no time, gives TimeSpan.Zero.
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value, bool withSeconds, StringTimeStampFormat format)
        {
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text)) return TimeSpan.Zero;

            var negative = text.StartsWith("-");
            if (negative) text = text.Substring(1);

            string[] parts;
            if (text.Contains(':'))
            {
                parts = text.Split(':');
            }
            else
            {
                var secondsDigits = format == StringTimeStampFormat.hms ? 2 : 0;
                if (text.Length < 3 + secondsDigits) return TimeSpan.Zero;
                var hoursLength = text.Length - 2 - secondsDigits;
                parts = secondsDigits == 0
                    ? new[] { text.Substring(0, hoursLength), text.Substring(hoursLength, 2) }
                    : new[] { text.Substring(0, hoursLength), text.Substring(hoursLength, 2), text.Substring(hoursLength + 2, 2) };
            }

            if (parts.Length < 2 || parts.Length > 3 || parts.Any(p => p.Length == 0 || !p.All(char.IsDigit)))
                return TimeSpan.Zero;

            var hours = int.Parse(parts[0], CultureInfo.InvariantCulture);
            var minutes = int.Parse(parts[1], CultureInfo.InvariantCulture);
            var seconds = parts.Length == 3 && withSeconds ? int.Parse(parts[2], CultureInfo.InvariantCulture) : 0;
            if (minutes >= 60 || seconds >= 60) return TimeSpan.Zero;

            var time = new TimeSpan(hours, minutes, seconds);
            return negative ? time.Negate() : time;
        }
    }
}
