/*
 * Pins down how the text extension methods read numbers, flags, fixed-width codes, dates, times
 * and enum members, and how minutes and spans are written back. Bad input gives zero, false,
 * DateTime.MinValue, TimeSpan.Zero or a supplied default rather than an exception. A private enum
 * with attributes and a gap in its values drives the enum lookups.
 */
using System;
using System.ComponentModel;
using ExtensionMethods;
using Shared.Common;
using Xunit;

namespace Tests.ExtensionMethods
{
    /// <summary>
    /// The numbers, flags, dates, times and enum members that the settings, the database and the
    /// reports keep as text.
    /// </summary>
    public class TextParsingTests
    {
        /// <summary>
        /// Groups is 0, so it is also what null text returns. Values 2 to 4 are unused, which lets
        /// "3" test the fallback.
        /// </summary>
        private enum Mode
        {
            [Description("by groups")] Groups = 0,
            [Label("Slots")] TimeSlots = 1,
            Other = 5,
        }

        [Fact]
        public void NumbersAndFlagsThatAreNotThereReadAsZeroAndNo()
        {
            Assert.Equal(42, " 42 ".ToInt());
            // Partial numbers are refused: "4x" reads as 0, not 4, and an overflowing value reads
            // as 0 for ToLong.
            Assert.Equal(0, "4x".ToInt());
            Assert.Equal(0, ((string)null).ToInt());
            Assert.Equal(0L, "99999999999999999999".ToLong());
            // ToBool and StringToBool differ: "2" is false for ToBool but true for StringToBool.
            Assert.True("Si".ToBool());
            Assert.False("2".ToBool());
            Assert.True("2".StringToBool());
            Assert.False("0".StringToBool());
            Assert.Equal("1", true.ToStringExt());
            Assert.True("-12".IsNumeric());
            Assert.False("1.5".IsNumeric());
        }

        [Fact]
        public void CodesArePaddedOrCutToTheColumnWidth()
        {
            // Numeric codes are zero-padded on the left and keep their rightmost digits. Text is
            // space-padded on the right and keeps its leftmost characters.
            Assert.Equal("000123", "123".ToDatabaseField(6));
            Assert.Equal("234567", "1234567".ToDatabaseField(6));
            Assert.Equal("AB    ", "AB".ToDatabaseField(6));
            Assert.Equal("ABCDEF", "ABCDEFG".ToDatabaseField(6));
        }

        [Fact]
        public void DatesReadOnlyWhenTheyExist()
        {
            Assert.Equal(new DateTime(2026, 2, 28), "20260228".ToDate());
            Assert.Equal(new DateTime(2026, 2, 28, 7, 5, 0), "2026-02-28 07:05:00".ToDate());
            // February 30 gives DateTime.MinValue instead of rolling into March.
            Assert.Equal(DateTime.MinValue, "20260230".ToDate());
            Assert.False("20260230".IsValidDate());
            Assert.Equal("28/02/2026", "20260228".ToDateFormat());
        }

        [Fact]
        public void TimesReadInTheirLayoutAndPastADay()
        {
            Assert.Equal(new TimeSpan(0, 1, 30), "000130".ToTimeSpan());
            Assert.Equal(TimeSpan.Zero, "0830".ToTimeSpan(true));
            // Hours above 23 are kept, so spans longer than a day survive.
            Assert.Equal(new TimeSpan(27, 15, 0), "27:15".ToTimeSpan(false, StringTimeStampFormat.HoursMinutes));
            // DbTimeFormat drops the seconds of "083010", while Complete keeps its 10 seconds.
            Assert.Equal(new TimeSpan(8, 30, 0), "083010".ToTimeSpan(false, StringTimeStampFormat.DbTimeFormat));
            Assert.Equal(new TimeSpan(8, 30, 10), "083010".ToTimeSpan(StringTimeStampFormat.Complete));
            // With hm the last two digits are minutes, so "12345" is 123 h 45 min. Minutes over 59
            // give zero, or the default that is passed in.
            Assert.Equal(new TimeSpan(123, 45, 0), "12345".ToTimeSpan(false, StringTimeStampFormat.hm));
            Assert.Equal(new TimeSpan(-1, -30, 0), "-01:30".ToTimeSpan(false, StringTimeStampFormat.FourDigitsWithColon));
            Assert.Equal(TimeSpan.Zero, "08:75".ToTimeSpan(false, StringTimeStampFormat.hm));
            Assert.Equal(TimeSpan.MaxValue, "0861".ToTimeSpanWithDefault(false, StringTimeStampFormat.hm, TimeSpan.MaxValue));
        }

        [Fact]
        public void MinutesAndTimesPrintAsTheExportsAndTheDatabaseWriteThem()
        {
            Assert.Equal(new TimeSpan(25, 5, 0), 1505.MinutesToTime());
            // 440 minutes is 7 h 20 min, about 7.33 hours. One minute rounds to 0.02 hours.
            Assert.Equal(7.33, double.Parse(440L.MinutesToTime().ToDecimalString()), 2);
            Assert.Equal(0.02, double.Parse(1.MinutesToTime().ToRoundedDecimalString()), 2);
            // Seconds are cut, not rounded, so this is "0830", not "0831". Colon leaves out the
            // whole day.
            Assert.Equal("0830", new TimeSpan(8, 30, 59).ToDatabaseString(TimeStringFormat.WithoutSeconds));
            Assert.Equal("08:30:59", new TimeSpan(1, 8, 30, 59).ToDatabaseString(TimeStringFormat.Colon));
        }

        [Fact]
        public void EnumMembersAreFoundByNameDescriptionLabelOrNumber()
        {
            // Case is ignored, and the text is matched against the name, the Description text, the
            // Label text and the number.
            Assert.Equal(Mode.TimeSlots, "timeslots".ParseEnum<Mode>());
            Assert.Equal(Mode.Groups, "BY GROUPS".ParseEnum<Mode>());
            Assert.Equal(Mode.TimeSlots, "slots".ParseEnum<Mode>());
            Assert.Equal(Mode.Other, "5".ParseEnum<Mode>());
            Assert.Equal(Mode.Other, "3".ParseEnum<Mode>(5));
            Assert.Equal(Mode.Groups, ((string)null).ParseEnum<Mode>());
            Assert.Equal(Mode.TimeSlots, 7.ParseEnum<Mode>(1));
            Assert.Equal("by groups", Mode.Groups.ToDescription());
            Assert.Equal("Other", Mode.Other.ToDescription());
        }
    }
}
