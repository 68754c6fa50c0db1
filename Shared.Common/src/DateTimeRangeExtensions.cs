namespace Shared.Common
{
    /// <summary>
    /// Tells whether a moment or a range falls within a range (both ends included).
    /// </summary>
    public static class DateTimeRangeExtensions
    {
        public static bool IsInRange(this System.DateTime stamp, DateTimeRange range) => range.Contains(stamp);

        /// <summary>
        /// Whether the moment lies between lower and upper, each bound counting when included.
        /// </summary>
        public static bool IsInRange(this System.DateTime stamp, System.DateTime lower, System.DateTime upper, bool lowerInclusive = true, bool upperInclusive = true) =>
            (lowerInclusive ? stamp >= lower : stamp > lower) && (upperInclusive ? stamp <= upper : stamp < upper);

        /// <summary>
        /// A range is in another when the two overlap.
        /// </summary>
        public static bool IsInRange(this DateTimeRange range, DateTimeRange other) => range.Intersects(other);

        /// <summary>
        /// Whether the moment falls within the range, each end counted in or not as asked.
        /// </summary>
        public static bool IsInRange(this System.DateTime stamp, DateTimeRange range, bool lowerInclusive, bool upperInclusive) =>
            stamp.IsInRange(range.Start, range.End, lowerInclusive, upperInclusive);
    }
}
