/*
 * Drives the date picker and the time-length box through their protected key handlers, with no
 * window shown, and checks the value after each keystroke. Two thin subclasses expose OnKeyDown,
 * OnKeyPress and OnLeave, so a test can move between parts with Left and Right, type digits and
 * step a part with Up and Down. Each test starts from a fixed Value, and every keystroke builds on
 * the state the one before it left.
 */
using System;
using System.Windows.Forms;
using DrasaNix;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// Typing into the date picker and the time-length box: the part under the caret, its limits
    /// and the arrows.
    /// </summary>
    [Collection("Windows Forms")]
    public class DateAndTimeInputTests
    {
        /// <summary>
        /// Leave is exposed because a two-digit year is only completed when focus leaves.
        /// </summary>
        private class DateBox : ZBDateTimePicker
        {
            public void Key(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
            /// <summary>
            /// Each char goes through OnKeyPress on its own, so "49" is two keystrokes and the
            /// second continues the first within the same part.
            /// </summary>
            public void Type(string digits) { foreach (char c in digits) OnKeyPress(new KeyPressEventArgs(c)); }
            public void Leave() { OnLeave(EventArgs.Empty); }
        }

        private class TimeBox : DateUpDown
        {
            public void Key(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
            public void Type(string digits) { foreach (char c in digits) OnKeyPress(new KeyPressEventArgs(c)); }
        }

        [Fact]
        public void DigitsEditTheDatePartUnderTheCaretAndATwoDigitYearIsCompletedOnLeave()
        {
            // The caret starts on the day. Typing "1" replaces day 3 with 1, then "5" is appended
            // to give 15 rather than starting over.
            using (var box = new DateBox { Value = new DateTime(2026, 4, 3) })
            {
                box.Type("1");
                Assert.Equal(new DateTime(2026, 4, 1), box.Value);
                box.Type("5");
                Assert.Equal(new DateTime(2026, 4, 15), box.Value);

                // Right moves to the month. A single "2" gives February at once, and Up steps it
                // to March.
                box.Key(Keys.Right);
                box.Type("2");
                Assert.Equal(new DateTime(2026, 2, 15), box.Value);
                box.Key(Keys.Up);
                Assert.Equal(new DateTime(2026, 3, 15), box.Value);

                box.Key(Keys.Right);
                // Two year digits leave the year at 2026 until Leave. Then 49 becomes 2049 and 50
                // becomes 1950, so the century switches between 49 and 50.
                box.Type("49");
                Assert.Equal(2026, box.Value.Year);
                box.Leave();
                Assert.Equal(new DateTime(2049, 3, 15), box.Value);

                box.Key(Keys.Right);
                box.Type("50");
                box.Leave();
                Assert.Equal(new DateTime(1950, 3, 15), box.Value);
            }
        }

        [Fact]
        public void ANonLeapYearTypedOnThe29thOfFebruaryGivesThe28th()
        {
            // Right twice reaches the year. 2025 has no 29 February, so the day is clamped to 28
            // instead of failing.
            using (var box = new DateBox { Value = new DateTime(2024, 2, 29) })
            {
                box.Key(Keys.Right);
                box.Key(Keys.Right);
                box.Type("2025");
                Assert.Equal(new DateTime(2025, 2, 28), box.Value);
            }
            // The same clamp happens when the year is only completed on Leave: 23 becomes 2023,
            // which is also not a leap year.
            using (var box = new DateBox { Value = new DateTime(2024, 2, 29) })
            {
                box.Key(Keys.Right);
                box.Key(Keys.Right);
                box.Type("23");
                box.Leave();
                Assert.Equal(new DateTime(2023, 2, 28), box.Value);
            }
        }

        [Fact]
        public void DatePickerKeepsItsValueBetweenMinAndMaxDate()
        {
            using (var box = new DateBox { MinDate = new DateTime(2020, 1, 1), MaxDate = new DateTime(2026, 12, 31) })
            {
                // Assigning a Value outside the range clamps it to the nearer bound.
                box.Value = new DateTime(2030, 5, 5);
                Assert.Equal(new DateTime(2026, 12, 31), box.Value);
                box.Value = new DateTime(2019, 5, 5);
                Assert.Equal(new DateTime(2020, 1, 1), box.Value);

                box.Value = new DateTime(2024, 5, 5);
                box.Key(Keys.Right);
                box.Key(Keys.Right);
                // A typed year past MaxDate is dropped and 2024 stays. The next four digits start
                // a new year, and 2025 is accepted.
                box.Type("2031");
                Assert.Equal(new DateTime(2024, 5, 5), box.Value);
                box.Type("2025");
                Assert.Equal(new DateTime(2025, 5, 5), box.Value);
            }
        }

        [Fact]
        public void TimeBoxDigitsRestartPastTheLimitAndArrowsWrapWithinThePart()
        {
            // The format hhh:mm gives a three-digit hours part, and the caret starts on it.
            using (var box = new TimeBox { NotNullFormat = "hhh:mm", Value = new TimeSpan(1, 5, 0) })
            {
                box.Key(Keys.Right);
                // After minute 5, typing 7 appends to give 57. A further 3 would make 573, past
                // 59, so the part restarts with 3.
                box.Type("7");
                Assert.Equal(new TimeSpan(1, 57, 0), box.Value);
                box.Type("3");
                Assert.Equal(new TimeSpan(1, 3, 0), box.Value);
                // Four Downs from 3 go 2, 1, 0 and then wrap to 59 within the minutes; the hours
                // stay 1.
                box.Key(Keys.Down);
                box.Key(Keys.Down);
                box.Key(Keys.Down);
                box.Key(Keys.Down);
                Assert.Equal(new TimeSpan(1, 59, 0), box.Value);

                box.Key(Keys.Left);
                // Back on hours, 2 and then 6 after hour 1 give 12 and then 126, still three
                // digits.
                box.Type("2");
                box.Type("6");
                Assert.Equal(new TimeSpan(126, 59, 0), box.Value);
                box.Value = new TimeSpan(0, 59, 0);
                // Down from hour 0 wraps to 999, the largest three-digit value, and Up wraps back
                // to 0.
                box.Key(Keys.Down);
                Assert.Equal(new TimeSpan(999, 59, 0), box.Value);
                box.Key(Keys.Up);
                Assert.Equal(new TimeSpan(0, 59, 0), box.Value);
            }
        }
    }
}
