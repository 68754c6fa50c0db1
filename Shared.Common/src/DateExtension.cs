using System;

namespace Shared.Common
{
    /// <summary>
    /// ISO 8601 week numbers: weeks run Monday to Sunday, and week 1 is the one that holds the
    /// year's first Thursday (so 29 Dec 2025 is in week 1 of 2026).
    /// </summary>
    public static class DateExtension
    {
        public static int ToIso8601WeekNumber(this DateTime date)
        {
            DateTime thursday = date.Date.AddDays(3 - DaysFromMonday(date.DayOfWeek));
            return (thursday.DayOfYear - 1) / 7 + 1;
        }

        /// <summary>
        /// The day of the given week of the year that falls on dayOfWeek.
        /// </summary>
        public static DateTime FromIso8601WeekNumber(int week, int year, DayOfWeek dayOfWeek)
        {
            // 4 January is always in week 1.
            DateTime january4 = new DateTime(year, 1, 4);
            DateTime firstMonday = january4.AddDays(-DaysFromMonday(january4.DayOfWeek));
            return firstMonday.AddDays((week - 1) * 7 + DaysFromMonday(dayOfWeek));
        }

        /// <summary>
        /// The date as the database keeps it, "yyyyMMdd".
        /// </summary>
        public static string ToDatabaseString(this DateTime date) => date.ToString("yyyyMMdd");

        /// <summary>
        /// Microseconds since 1970-01-01 UTC, the unit of the commands' stamps (read back with
        /// FromUnixMicroseconds).
        /// </summary>
        public static long UnixTimeStampTicks(this DateTime date) =>
            (date.ToUniversalTime().Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / 10;

        /// <summary>
        /// The offset from UTC of this machine's time zone at the given moment (+01:00 in winter
        /// in Madrid).
        /// </summary>
        public static TimeSpan GetUtcOffSet(this DateTime date) => TimeZoneInfo.Local.GetUtcOffset(date);

        private static int DaysFromMonday(DayOfWeek day) => ((int) day + 6) % 7;
    }
}
