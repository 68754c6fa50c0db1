/*
 * Tests DateTimeRange intersection, whether a moment falls in a day's range with each end included
 * or not, and ranges built from a day and a time for each end, which are refused when the end
 * comes before the start.
 */
using System;
using Shared.Common;
using Xunit;

namespace Tests.SharedCommon
{
    /// <summary>
    /// The ranges the payroll splits events by and the closure picks punches with.
    /// </summary>
    public class DateTimeRangeTests
    {
        /// <summary>
        /// The base instant is 09:00 on a fixed day, and every range below is an offset from it.
        /// </summary>
        private static readonly DateTime Nine = new DateTime(2026, 3, 2, 9, 0, 0);

        [Fact]
        public void TheSharedPartOfTwoRangesIsTheirOverlapOrNone()
        {
            var morning = DateTimeRange.Create(Nine, Nine.AddHours(4));

            // A partial overlap gives the shared part, 12:00 to 13:00, and a range inside the
            // morning gives itself.
            Assert.Equal(DateTimeRange.Create(Nine.AddHours(3), Nine.AddHours(4)), morning.Intersection(DateTimeRange.Create(Nine.AddHours(3), Nine.AddHours(8))));
            Assert.Equal(DateTimeRange.Create(Nine.AddHours(1), Nine.AddHours(2)), morning.Intersection(DateTimeRange.Create(Nine.AddHours(1), Nine.AddHours(2))));
            // Ranges that only touch give a zero-length range and not null; only a real gap gives
            // null.
            Assert.Equal(TimeSpan.Zero, morning.Intersection(DateTimeRange.Create(Nine.AddHours(4), Nine.AddHours(5))).Value.Duration);
            Assert.Null(morning.Intersection(DateTimeRange.Create(Nine.AddHours(5), Nine.AddHours(6))));
        }

        [Fact]
        public void AMomentIsInARangeAtItsEndsOnlyWhenTheyCount()
        {
            // The day runs from midnight to one tick before the next midnight: midnight counts
            // only when the start is included, the last tick only when the end is included, and
            // the next midnight never.
            var day = DateTimeRange.FromDay(Nine);

            Assert.True(Nine.Date.IsInRange(day, true, true));
            Assert.False(Nine.Date.IsInRange(day, false, true));
            Assert.True(Nine.Date.AddDays(1).AddTicks(-1).IsInRange(day, true, true));
            Assert.False(Nine.Date.AddDays(1).AddTicks(-1).IsInRange(day, true, false));
            Assert.False(Nine.Date.AddDays(1).IsInRange(day, true, true));
        }

        [Fact]
        public void ARangePickedFromDaysAndTimesMustNotEndBeforeItStarts()
        {
            // Each end takes the date of its day and adds its time, so this gives 08:00 to 17:00;
            // swapping the times must throw InvalidRangeException.
            var range = DateTimeRange.Create(Nine, new TimeSpan(8, 0, 0), Nine, new TimeSpan(17, 0, 0), true);

            Assert.Equal(DateTimeRange.Create(Nine.Date.AddHours(8), Nine.Date.AddHours(17)), range);
            Assert.Throws<InvalidRangeException>(() => DateTimeRange.Create(Nine, new TimeSpan(17, 0, 0), Nine, new TimeSpan(8, 0, 0), true));
        }
    }
}
