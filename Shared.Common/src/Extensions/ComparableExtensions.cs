using System;

namespace Shared.Common.Extensions
{
    public static class ComparableExtensions
    {
        /// <summary>
        /// Whether value lies between min and max, each bound counting only when included.
        /// </summary>
        public static bool IsBetween<T>(this T value, T min, T max, bool lowerInclusive = true, bool upperInclusive = true)
            where T : IComparable<T>
        {
            var fromMin = value.CompareTo(min);
            var toMax = value.CompareTo(max);
            return (lowerInclusive ? fromMin >= 0 : fromMin > 0) && (upperInclusive ? toMax <= 0 : toMax < 0);
        }
    }
}
