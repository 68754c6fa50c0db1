using System;
using NorreTra.Workday;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// How a workday is placed on the calendar (WorkdayData.SetLimits), on which the punch closure rests:
    /// a regular workday whose session crosses midnight began the day before, a nocturnal one ends the
    /// day after.
    /// </summary>
    public class WorkdayLimitsTests
    {
        private static WorkdayData NightWorkday(WorkdayType type)
        {
            return new WorkdayData
            {
                Code = "N1",
                WorkdayType = type,
                From = "220000",
                To = "065959",
                Session1 = new Session { EarlyEntry = "2130", EntryTime = "2200", ExitTime = "0600" },
                Session2 = new Session { EarlyEntry = "", EntryTime = "", ExitTime = "" }
            };
        }

        [Fact]
        public void ARegularNightSessionBeganTheDayBeforeAndANocturnalOneEndsTheDayAfter()
        {
            var day = new DateTime(2024, 3, 4);
            var regular = NightWorkday(WorkdayType.Diurnal);
            var nocturnal = NightWorkday((WorkdayType)1);

            regular.SetLimits(day);
            nocturnal.SetLimits(day);

            Assert.Equal(new DateTime(2024, 3, 3, 22, 0, 0), regular.Session1.SessionStart);
            Assert.Equal(new DateTime(2024, 3, 4, 6, 0, 0), regular.Session1.SessionEnding);
            Assert.Equal(new[] { "20240303", "20240304" }, new[] { regular.LowerLimit, regular.UpperLimit });
            Assert.Equal(new DateTime(2024, 3, 4, 22, 0, 0), nocturnal.Session1.SessionStart);
            Assert.Equal(new DateTime(2024, 3, 5, 6, 0, 0), nocturnal.Session1.SessionEnding);
            Assert.Equal(new[] { "20240304", "20240305" }, new[] { nocturnal.LowerLimit, nocturnal.UpperLimit });
        }

        /// <summary>
        /// The limits of a night that fall after midnight are placed on the next day: a late entry
        /// at 00:30 for a 22:00 entry is the next day's 00:30, and a second session that follows a
        /// first one moved past midnight (its early entry at 23:30 for a 00:15 entry) follows it
        /// onto that day.
        /// </summary>
        [Fact]
        public void ANightsLimitsAfterMidnightFallOnTheNextDay()
        {
            var day = new DateTime(2024, 3, 4);
            var night = NightWorkday(WorkdayType.Nocturnal);
            night.Session1 = new Session { EarlyEntry = "2130", EntryTime = "2200", LateEntry = "0030", ExitTime = "0600" };
            var late = new WorkdayData
            {
                Code = "N2",
                WorkdayType = WorkdayType.Nocturnal,
                From = "000000",
                To = "235959",
                HasTwoSessions = true,
                Session1 = new Session { EarlyEntry = "2330", EntryTime = "0015", ExitTime = "0400" },
                Session2 = new Session { EarlyEntry = "0445", EntryTime = "0500", ExitTime = "0800" }
            };

            night.SetLimits(day);
            late.SetLimits(day);

            Assert.Equal(new DateTime(2024, 3, 5, 0, 30, 0), night.Session1.SessionLatestStart);
            Assert.Equal(new DateTime(2024, 3, 5, 0, 15, 0), late.Session1.SessionStart);
            Assert.Equal(new DateTime(2024, 3, 5, 5, 0, 0), late.Session2.SessionStart);
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), late.Session2.SessionEnding);
        }
    }
}
