using System;
using Utils;

namespace ExtensionMethods
{
    /// <summary>
    /// Times and dates as the reports, the exports and the database write them. The layouts are
    /// the ones of Utils.Conversor (the same library under its older name), which does the work.
    /// </summary>
    public static class TimeExtensions
    {
        /// <summary>
        /// A count of minutes as a time: 90 gives 01:30, 1500 gives 1.01:00.
        /// </summary>
        public static TimeSpan MinutesToTime(this int minutes) => Conversor.MinutesToTime(minutes);

        public static TimeSpan MinutesToTime(this long minutes) => Conversor.MinutesToTime(minutes);

        /// <summary>
        /// Hours and minutes with no separator, "HHmm"; hours past a day go on counting ("2630").
        /// A negative time gets a leading '-'.
        /// </summary>
        public static string TimeToString(this TimeSpan value) => Conversor.TimeToString(value);

        /// <summary>
        /// "HHmmss" with seconds (the time of day), else "HHmm".
        /// </summary>
        public static string TimeToString(this TimeSpan value, bool seconds) => Conversor.TimeToString(value, seconds);

        /// <summary>
        /// Hours and minutes joined by separator, e.g. "08:30" with ":".
        /// </summary>
        public static string TimeToString(this TimeSpan value, string separator) => Conversor.TimeToString(value, separator);

        /// <summary>
        /// The time as it is shown in the reports, "HH:mm", with hours past a day counted on ("28:00").
        /// </summary>
        public static string ToShowString(this TimeSpan value) => Conversor.TimeToString(value, ":");

        /// <summary>
        /// The hours and minutes (seconds left out) as hours with two decimals, 07:20 giving "7.33"
        /// in an English culture.
        /// </summary>
        public static string ToDecimalString(this TimeSpan value) => Conversor.TimeToDecimalString(value);

        /// <summary>
        /// The time in hours rounded to two decimals, halves away from zero (00:01 gives "0.02").
        /// </summary>
        public static string ToRoundedDecimalString(this TimeSpan value) =>
            Math.Round(value.TotalHours, 2, MidpointRounding.AwayFromZero).ToString("###0.00");

        /// <summary>
        /// The date as the database keeps it, "yyyyMMdd".
        /// </summary>
        public static string DateToString(this DateTime value) => Conversor.DateToString(value);

        /// <summary>
        /// The initial of the date's weekday in the program's language.
        /// </summary>
        public static string GetDayInitial(this DateTime value) => CalendarFunctions.GetDayInitial(value);
    }
}
