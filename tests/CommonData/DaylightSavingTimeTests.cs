/*
 * Checks daylight saving handling: building a .NET time zone from a semicolon-separated device
 * rule, splitting a year into UTC periods, adding the DST delta to timestamps, and writing device
 * UTC strings. Most cases share the same UTC+1 rule through CentralEurope, built with the floating
 * rule type.
 */
using System;
using System.Linq;
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK.OperationTypeData;
using Xunit;

namespace Tests.CommonDataPart
{
    public class DaylightSavingTimeTests
    {
        // UTC+1 with DST from the last Sunday of March at 02:00 to the last Sunday of October at 03:00.
        private const string CentralEuropeId = "1;1;3;5;0;0200;10;5;0;0300";

        /// <summary>
        /// Starts at the month's last day at the given hour and steps back a day at a time until it
        /// reaches a Sunday. For March 2024 the 31st is already a Sunday, so the result is 31 March
        /// at 02:00.
        /// </summary>
        private static DateTime LastSunday(int year, int month, int hour)
        {
            var day = new DateTime(year, month, DateTime.DaysInMonth(year, month), hour, 0, 0);
            while (day.DayOfWeek != DayOfWeek.Sunday) day = day.AddDays(-1);
            return day;
        }

        [Theory]
        [InlineData(DSTRuleType.Floating)]
        [InlineData(DSTRuleType.Fixed)]
        public void RuleOfTheYearRunsFromTheLastSundayOfMarchToTheLastOfOctober(DSTRuleType ruleType)
        {
            var dstInfo = DaylightSavingTimeExtensions.GetDSTInfo(CentralEuropeId, ConnectionType.PushSDK);

            var timeZone = dstInfo.GetTimeZoneInfo(ruleType, out var adjustRange);

            // The expected range is computed for the clock's current year, so both the floating
            // and the fixed rule types must resolve to the current year's dates.
            var year = DateTime.Now.Year;
            Assert.Equal(TimeSpan.FromHours(1), timeZone.BaseUtcOffset);
            Assert.Equal(LastSunday(year, 3, 2), adjustRange.Start);
            Assert.Equal(LastSunday(year, 10, 3), adjustRange.End);
        }

        [Fact]
        public void FifthWeekOfAFloatingRuleIsTheLastMatchingDay()
        {
            // Week 5 in a floating rule means the last matching weekday, even in a month with only
            // four.
            var start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 2, 0, 0), 3, 5, DayOfWeek.Sunday);
            var end = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 3, 0, 0), 2, 5, DayOfWeek.Sunday);
            var rule = TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(2000, 1, 1), DateTime.MaxValue.Date, TimeSpan.FromHours(1), start, end);

            // March 2024 has five Sundays, February 2023 only four.
            Assert.Equal(new DateTime(2024, 3, 31, 2, 0, 0), rule.GetDaylightTransitionStartForYear(2024));
            Assert.Equal(new DateTime(2023, 2, 26, 3, 0, 0), rule.GetDaylightTransitionEndForYear(2023));
        }

        private static TimeZoneInfo CentralEurope() =>
            DaylightSavingTimeExtensions.GetDSTInfo(CentralEuropeId, ConnectionType.PushSDK)
                                        .GetTimeZoneInfo(DSTRuleType.Floating, out _);

        [Fact]
        public void RulePeriodsOfAYearAreInUtcAndTheMiddleOneIsSummerTime()
        {
            // A year splits into three periods: before summer time, summer time, and after.
            var periods = CentralEurope().GetRulePeriodsForYear(ConnectionType.PushSDK, 2024).ToList();

            Assert.Equal(3, periods.Count);
            // The start is 02:00 local at UTC+1, which is 01:00 UTC. The end is 03:00 local at
            // UTC+2, also 01:00 UTC, and the period stops one second earlier at 00:59:59.
            Assert.Equal(new DateTime(2024, 3, 31, 1, 0, 0), periods[1].Start);
            Assert.Equal(new DateTime(2024, 10, 27, 0, 59, 59), periods[1].End);
            // The next period begins exactly one second after summer ends, so the periods leave no
            // gap.
            Assert.Equal(periods[1].End.AddSeconds(1), periods[2].Start);
        }

        [Fact]
        public void UtcOfAStampAddsTheDaylightDeltaOnlyInSummer()
        {
            var timeZone = CentralEurope();
            var year = DateTime.UtcNow.Year;

            // 1 July falls inside the summer range and 15 January outside it, so only the first
            // gets a DST offset.
            var summer = timeZone.CalculateUtcFromLocator(new DateTime(year, 7, 1, 12, 0, 0, DateTimeKind.Utc), DSTAction.None, ConnectionType.PushSDK);
            var winter = timeZone.CalculateUtcFromLocator(new DateTime(year, 1, 15, 12, 0, 0, DateTimeKind.Utc), DSTAction.None, ConnectionType.PushSDK);

            Assert.Equal(1f, summer.DeviceUtc.Value);
            Assert.Equal(1f, summer.DeviceDSTOffset.Value);
            Assert.Equal(0f, winter.DeviceDSTOffset.Value);
            // The base offset of 1 hour plus the DST offset of 1 hour gives 2 hours.
            Assert.Equal(TimeSpan.FromHours(2), summer.AsTimeSpan());
        }

        [Fact]
        public void InvalidRuleIsRefusedWithTheReason()
        {
            // The end month is 13, so the rule is invalid.
            var dstInfo = DaylightSavingTimeExtensions.GetDSTInfo("1;1;3;5;0;0200;13;5;0;0300", ConnectionType.PushSDK);

            // Building the zone throws with the reason, while Validate reports the same rule as
            // not valid without throwing.
            var error = Assert.Throws<ArgumentException>(() => dstInfo.GetTimeZoneInfo(DSTRuleType.Floating, out _));
            Assert.Contains("Month must be between 1 and 12", error.Message);
            Assert.False(dstInfo.Validate().IsValid);
        }

        [Fact]
        public void DeviceUtcIsWrittenAsEachProtocolExpects()
        {
            var dstInfo = new DSTInfo(ConnectionType.PushSDK);
            dstInfo.SetUtcDST(5.5f, 0f, ConnectionType.PushSDK);

            // For PushSDK a fractional offset is written in minutes (5.5 × 60 = 330), while ZKSDK
            // writes "UTC+05:30". A whole offset of 2 is written as plain hours, "2".
            Assert.Equal("330", dstInfo.GetDeviceUtc(false, ConnectionType.PushSDK));
            Assert.Equal("UTC+05:30", dstInfo.GetDeviceUtc(false, ConnectionType.ZKSDK));

            dstInfo.SetUtcDST(2f, 0f, ConnectionType.PushSDK);
            Assert.Equal("2", dstInfo.GetDeviceUtc(false, ConnectionType.PushSDK));
        }
    }
}
