using System;
using System.Linq;
using Utils;
using Xunit;

namespace Tests.Utils
{
    /// <summary>
    /// The weeks that the calendars, reports and closure work on: ISO 8601 numbers, Monday to
    /// Sunday.
    /// </summary>
    public class CalendarExtensionsTests
    {
        [Fact]
        public void AWeekNumberGivesMondayToSundayAcrossTheTurnOfTheYear()
        {
            // 1 January 2026 is a Thursday, so week 1 starts on Monday 29 December 2025.
            var range = CalendarExtensions.GetWeekRange(1, 2026);
            Assert.Equal(new DateTime(2025, 12, 29), range.Start);
            Assert.Equal(new DateTime(2026, 1, 4), range.EndDate);
            Assert.Equal(7, range.DatesAsc.Count);

            Assert.Equal(new DateTime(2026, 12, 28), CalendarExtensions.GetWeekStart(53, 2026));
            Assert.Equal(new DateTime(2027, 1, 3), CalendarExtensions.GetWeekEnding(53, 2026).Date);
        }

        [Fact]
        public void RestrictYearCutsTheDaysOfTheNeighbouringYear()
        {
            var range = CalendarExtensions.GetWeekRange(new DateTime(2026, 1, 2, 15, 30, 0), true);
            Assert.Equal(new[] { 1, 2, 3, 4 }, range.DatesAsc.Select(d => d.Day));

            var wide = CalendarExtensions.GetWeekRange(new DateTime(2026, 1, 2), false);
            Assert.Equal(new DateTime(2025, 12, 29), wide.StartDate);
        }
    }
}
