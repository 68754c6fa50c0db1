using System;

namespace NorreTra.ExtensionMethods
{
    /// <summary>
    /// Provides extension methods for DateTime objects.
    /// </summary>
    public static class DateExtension
    {
        /// <summary>
        /// Converts the DateTime value to a database-compatible string format (yyyyMMdd).
        /// </summary>
        /// <param name="value">The DateTime value to convert.</param>
        /// <returns>A string representation of the date in yyyyMMdd format.</returns>
        public static string ToDatabaseString(this DateTime value) => value.ToString("yyyyMMdd");

        /// <summary>
        /// The time of day as the company tables keep it, hours and minutes (HHmm), e.g. a
        /// rounding's Desde or a terminal's AFDHour.
        /// </summary>
        public static string ToDatabaseString(this TimeSpan value) => value.ToString("hhmm");
    }
}
