/*
 * Builds the month grid of Mes for March 2026 without showing a window and checks the day controls
 * it creates. Modifications are added before FillDays, which lays them on the days. Each day's
 * text, Event text and BackColor then show whether its incident, variant or day type takes
 * precedence. A second test clicks days through Control's protected OnClick to check single
 * selection and the DaySelected event.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using Utils;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// The month grid of the calendar forms: how a day shows its incident, variant or day type,
    /// which days are modified, and how a click selects a day.
    /// </summary>
    [Collection("Windows Forms")]
    public class MonthCalendarTests
    {
        private static void Click(Control control)
        {
            // OnClick is protected on Control, so reflection is used to simulate a click.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static ZBDay Day(Mes calendar, int day)
        {
            // MonthDays holds one control per day starting at index 0, so day n is at n - 1.
            return calendar.MonthDays[day - 1];
        }

        [Fact]
        public void DaysShowTheirIncidentBeforeTheirVariantBeforeTheirDayType()
        {
            using (var calendar = new Mes())
            {
                calendar.Year = 2026;
                calendar.Month = 3;
                // Day 2 has an incident, a variant and a day type, and the incident is what it
                // shows.
                calendar.AddCalendarModification(new DayInfo { Date = "20260302", DayTypeId = "1", EventId = "07", VariantId = "V1" });
                // Day 3 has no incident, so its variant shows. Day 4 has only a day type: no event
                // text, just that type's colour.
                calendar.AddCalendarModification(new DayInfo { Date = "20260303", DayTypeId = "1", VariantId = "V1" });
                calendar.AddCalendarModification(new DayInfo { Date = "20260304", DayTypeId = "3" });
                calendar.FillDays();

                // March gets 31 day controls, each labelled with its day number.
                Assert.Equal(31, calendar.MonthDays.Count);
                Assert.Equal("1", Day(calendar, 1).Text);
                Assert.Equal("Inc. 07", Day(calendar, 2).Event.Text);
                Assert.Equal(System.Drawing.Color.FromArgb(160, 220, 220), Day(calendar, 2).BackColor);
                // The variant's text has a carriage return between the prefix and the id.
                Assert.Equal("Var. \rV1", Day(calendar, 3).Event.Text);
                Assert.Equal(System.Drawing.Color.FromArgb(220, 220, 160), Day(calendar, 3).BackColor);
                Assert.Equal(string.Empty, Day(calendar, 4).Event.Text);
                Assert.Equal(System.Drawing.Color.FromArgb(255, 215, 215), Day(calendar, 4).BackColor);

                // Only the three modified days are reported, keyed by their yyyyMMdd date in the
                // order they were added.
                Dictionary<string, LogCalendar> modified = calendar.GetModifiedDays();
                Assert.Equal(new[] { "20260302", "20260303", "20260304" }, modified.Keys);
            }
        }

        [Fact]
        public void AClickSelectsOnlyTheClickedDayAndReportsIt()
        {
            using (var calendar = new Mes())
            {
                calendar.Year = 2026;
                calendar.Month = 3;
                calendar.FillDays();
                calendar.ColorSelection = System.Drawing.Color.FromArgb(121, 188, 40);
                var picked = new List<object>();
                calendar.DaySelected += (sender, e) => picked.Add(sender);

                // Clicking day 9 after day 5 moves the selection. Only day 9 stays selected, with
                // the selection colour.
                Click(Day(calendar, 5));
                Click(Day(calendar, 9));
                Assert.Equal(new[] { Day(calendar, 9) }, calendar.SelectedDays);
                Assert.Equal(System.Drawing.Color.FromArgb(121, 188, 40), Day(calendar, 9).BackColor);
                // The day left behind goes back to its ColorMark background.
                Assert.Equal(Day(calendar, 5).ColorMark, Day(calendar, 5).BackColor);
                // Each click raises DaySelected with the clicked day as sender, in click order.
                Assert.Equal(new object[] { Day(calendar, 5), Day(calendar, 9) }, picked);
            }
        }
    }
}
