using System;
using Shared.Tasks.Core;
using Shared.Tasks.Delegates;
using Shared.Tasks.Exceptions;
using Shared.Common.Extensions;
using Shared.Tasks.Events;
using Shared.Exceptions;

namespace Shared.Tasks
{
    /// <summary>
    /// Provides a fast-to-use way to modify dateTimes.
    /// </summary>
    public static class DateTimeUtils
    {
        /// <summary>
        /// Weekday and month names come from the culture below, so the text changes with it.
        /// </summary>
        private const string FormatDateTime = "ddd, dd-MMM-yyyy HH:mm:ss";
        private const string FormatDateTimeOffset = "ddd, dd-MMM-yyyy HH:mm:ss zzz";
        //es-ES
        private static readonly System.Globalization.CultureInfo Default = System.Globalization.CultureInfo.GetCultureInfo("es-ES");

        /// <summary>
        /// Gets a datetime as string with DEFAULT culture info besides InvariatCulture and location.
        /// </summary>
        /// <param name="dateTime">The date-time instance.</param>
        /// <returns> The resulting <see cref="string" />.
        /// </returns>
        public static string ToStringDefault(this DateTime dateTime)
        {
            // Removes every dot from the formatted text, such as those in abbreviated names, then
            // upper-cases the result with the current culture.
            return RemoveChar(dateTime.ToString(FormatDateTime, Default), ".").ToUpper();
        }

        /// <summary>
        /// Gets a datetime as string with DEFAULT culture info besides location.
        /// </summary>
        /// <param name="dateTime">The date-time instance.</param>
        /// <returns> The resulting <see cref="string" />.
        /// </returns>
        public static string ToStringDefault(this DateTimeOffset dateTime)
        {
            // Same as the DateTime overload, with the offset appended by the zzz specifier.
            return RemoveChar(dateTime.ToString(FormatDateTimeOffset, Default), ".").ToUpper();
        }

        /// <summary>
        /// Extension Method to remove all char in string that apply to search parameter
        /// </summary>
        /// <param name="cad">Input string</param>
        /// <param name="search">string|char Search parameter to remove</param>
        /// <returns>And string object result of removed</returns>
        private static string RemoveChar(this string cad, string search)
        {
            // Removes every occurrence of search, not only the first one.
            return cad.Replace(search, string.Empty);
        }
    }
}
