/*
 * Checks that accepting the range dialog joins each date picker with its time picker into one
 * DateTimeRange, which is then read from the static DateTimeRangePicker.Range.
 */
using System;
using NorreTra;
using Shared.Common;
using Tests.LiteControls;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The range dialog the terminals form asks for the punches to query.
    /// </summary>
    public class DateTimeRangePickerTests
    {
        [Fact]
        public void AcceptingGivesTheRangeFromTheTwoDaysAndTimes()
        {
            FormStyles.Ensure();
            var picker = DateTimeRangePicker.GetInstance(null, "Query Punches Range");
            try
            {
                picker.m_pdFromDate.Value = new DateTime(2026, 3, 2);
                picker.m_ptFromTime.Value = new TimeSpan(8, 0, 0);
                picker.m_pdToDate.Value = new DateTime(2026, 3, 4);
                picker.m_ptToTime.Value = new TimeSpan(17, 30, 0);

                // AcceptMethod is called directly, without showing the dialog. The expected range
                // is each chosen date at midnight plus the time of day from its picker.
                picker.AcceptMethod();

                Assert.Equal(DateTimeRange.Create(new DateTime(2026, 3, 2, 8, 0, 0), new DateTime(2026, 3, 4, 17, 30, 0)), DateTimeRangePicker.Range);
            }
            finally
            {
                picker.Dispose();
            }
        }
    }
}
