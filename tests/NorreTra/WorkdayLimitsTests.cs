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
    }
}
