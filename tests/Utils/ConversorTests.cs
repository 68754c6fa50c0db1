/*
 * Calls the static Conversor helpers directly, with no database. It covers text to DateTime and
 * TimeSpan and back, time printing, custom date formats and lenient number parsing. Each assertion
 * stands alone, so a failure names the conversion that changed.
 */
using System;
using Utils;
using Xunit;

namespace Tests.Utils
{
    /// <summary>
    /// The conversions between the database's date and time texts (yyyyMMdd, HHmm[ss]) and the
    /// values the forms and reports show.
    /// </summary>
    public class ConversorTests
    {
        [Fact]
        public void DatabaseTextsBecomeDatesAndTimesAndBack()
        {
            // Eight digits are read as year, month and day, and DateToString with no format gives
            // the same eight digits back.
            DateTime date = Conversor.StringToDate("20260105");
            Assert.Equal(new DateTime(2026, 1, 5), date);
            Assert.Equal("20260105", Conversor.DateToString(date));
            Assert.Equal(new DateTime(2026, 1, 5, 9, 30, 15), Conversor.StringToDateTime("20260105", "093015"));
            // With false the text is taken in day/month/year order, so 05/01 is the fifth of
            // January.
            Assert.Equal(new DateTime(2026, 1, 5), Conversor.StringToDate("05/01/2026", false));

            Assert.Equal(new TimeSpan(9, 30, 15), Conversor.StringToTime("093015"));
            // Without seconds, the last two digits are minutes and the rest are hours: 930 is
            // 9:30, and 12505 is 125 hours and 5 minutes, past a day. An empty text gives zero.
            Assert.Equal(new TimeSpan(9, 30, 0), Conversor.StringToTime("930"));
            Assert.Equal(new TimeSpan(125, 5, 0), Conversor.StringToTime("12505"));
            Assert.Equal(TimeSpan.Zero, Conversor.StringToTime(""));
        }

        [Fact]
        public void TimesPrintPastADayAndWithTheirSign()
        {
            // One day, two hours and five minutes prints as 26:05, because days are folded into
            // the hours. A negative span keeps its sign in front, and true gives six digits with
            // no separator.
            Assert.Equal("26:05", Conversor.TimeToString(new TimeSpan(1, 2, 5, 0), ":"));
            Assert.Equal("-01:30", Conversor.TimeToString(new TimeSpan(-1, -30, 0), ":"));
            Assert.Equal("013000", Conversor.TimeToString(new TimeSpan(1, 30, 0), true));
        }

        [Fact]
        public void CustomFormatsKeepQuotedTextAndNameTheMonth()
        {
            var date = new DateTime(2026, 3, 7);
            Assert.Equal("07/03/2026", Conversor.DateToString(date, "dd/MM/yyyy"));
            // Quoted text is copied as written and MMMM gives the month's name; the expected text
            // is English.
            Assert.Equal("7 of March 26", Conversor.DateToString(date, "d 'of' MMMM yy"));
        }

        [Fact]
        public void NumbersThatAreNotNumbersGiveZero()
        {
            Assert.Equal(-5, Conversor.StringToInt("-5"));
            // Text that doesn't parse as a whole, or null, gives 0 instead of throwing. The double
            // parse takes a dot as the decimal mark.
            Assert.Equal(0, Conversor.StringToInt("12a"));
            Assert.Equal(0, Conversor.StringToInt(null));
            Assert.Equal(1.25, Conversor.StringToDouble("1.25"));
        }
    }
}
