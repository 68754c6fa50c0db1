// Stand-in for the FluentDateTime library's DateTime extensions (namespace FluentDateTime): the date steps the suite calls.
// Weeks run Monday to Sunday, as the suite's ISO 8601 week numbers do.
using System;

namespace FluentDateTime
{
    public static class DateTimeExtensions
    {
        /// <summary>Midnight of the Monday of the date's week.</summary>
        public static DateTime BeginningOfWeek(this DateTime date)
        {
            int back = ((int)date.DayOfWeek - (int)DayOfWeek.Monday + 7) % 7;
            return date.Date.AddDays(-back);
        }

        /// <summary>The last moment of the Sunday that ends the date's week.</summary>
        public static DateTime EndOfWeek(this DateTime date) => date.BeginningOfWeek().AddDays(7).AddTicks(-1);

        /// <summary>The last day of the date's month, at the same time of day.</summary>
        public static DateTime LastDayOfMonth(this DateTime date) => date.AddDays(DateTime.DaysInMonth(date.Year, date.Month) - date.Day);

        /// <summary>The first day after the date that falls on the given weekday (a week on, if the date is one), at the same time of day.</summary>
        public static DateTime Next(this DateTime date, DayOfWeek dayOfWeek)
        {
            int ahead = ((int)dayOfWeek - (int)date.DayOfWeek + 7) % 7;
            return date.AddDays(ahead == 0 ? 7 : ahead);
        }

        /// <summary>The last day before the date that falls on the given weekday (a week back, if the date is one), at the same time of day.</summary>
        public static DateTime Previous(this DateTime date, DayOfWeek dayOfWeek)
        {
            int back = ((int)date.DayOfWeek - (int)dayOfWeek + 7) % 7;
            return date.AddDays(-(back == 0 ? 7 : back));
        }
    }
}
