using System;
using System.Collections.Generic;

namespace Shared.Common.Extensions
{
    /// <summary>
    /// Durations and times of day as people read them in the logs.
    /// </summary>
    public static class TimeSpanExtensions
    {
        /// <summary>
        /// Each non-zero unit from days down, for example "1 h 2 min 3 s 40 ms"; a zero duration
        /// gives "0 s" (or "0 ms" with milliseconds). A negative duration is given as its length.
        /// </summary>
        public static string ToFriendlyDuration(this TimeSpan duration, bool withMs = true)
        {
            duration = duration.Duration();
            var parts = new List<string>();
            if (duration.Days > 0) parts.Add($"{duration.Days} d");
            if (duration.Hours > 0) parts.Add($"{duration.Hours} h");
            if (duration.Minutes > 0) parts.Add($"{duration.Minutes} min");
            if (duration.Seconds > 0) parts.Add($"{duration.Seconds} s");
            if (withMs && duration.Milliseconds > 0) parts.Add($"{duration.Milliseconds} ms");
            if (parts.Count == 0) parts.Add(withMs ? "0 ms" : "0 s");
            return string.Join(" ", parts);
        }

        /// <summary>
        /// The time of day a span from midnight names, as HH:mm:ss; whole days are dropped.
        /// </summary>
        public static string ToFriendlyTimeOfDay(this TimeSpan timeOfDay)
        {
            return new TimeSpan(timeOfDay.Hours, timeOfDay.Minutes, timeOfDay.Seconds).ToString(@"hh\:mm\:ss");
        }
    }
}
