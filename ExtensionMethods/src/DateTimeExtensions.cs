using System;
using System.ComponentModel;
using System.Linq;

namespace ExtensionMethods
{
    /// <summary>
    /// Dates and times as the database writes them, and comparisons between moments.
    /// </summary>
    public static class DateTimeExtensions
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The time of day in the layout the format's description gives ("HHmmss" by default).
        /// </summary>
        public static string ToDatabaseString(this TimeSpan value, TimeStringFormat format = TimeStringFormat.HHmmss)
        {
            var time = DateTime.MinValue.Add(value.Duration()).TimeOfDay;
            return DateTime.MinValue.Add(time).ToString(Pattern(format));
        }

        /// <summary>
        /// The moment cut to what the format keeps: the day for Date, the minute for
        /// WithoutSeconds, the second otherwise.
        /// </summary>
        public static DateTime WithFormat(this DateTime value, TimeStringFormat format)
        {
            switch (format)
            {
                case TimeStringFormat.Date: return value.Date;
                case TimeStringFormat.WithoutSeconds: return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, value.Kind);
                default: return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, value.Kind);
            }
        }

        public static bool IsPosition(this DateTime value, Position position, DateTime updateDate) =>
            position == Position.AfterOrToday
                ? value.Date >= updateDate.Date
                : Math.Sign(value.CompareTo(updateDate)) == (int)position;

        /// <summary>
        /// A count of microseconds since 1970-01-01 UTC as local time.
        /// </summary>
        public static DateTime FromUnixMicroseconds(this long microseconds) =>
            UnixEpoch.AddTicks(microseconds * 10).ToLocalTime();

        private static string Pattern(TimeStringFormat format)
        {
            // The value's other names carry no description, and which name ToString gives is not fixed.
            return typeof(TimeStringFormat).GetFields().Where(field => field.IsStatic && (TimeStringFormat)field.GetValue(null) == format)
                .SelectMany(field => field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>()).FirstOrDefault()?.Description ?? "HHmmss";
        }
    }
}
