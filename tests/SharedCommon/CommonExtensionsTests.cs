/*
 * Tests the text, number, time and ID helpers. It covers the IfNullAndQuoted overloads, inclusive
 * and exclusive bounds in IsBetween, duration and clock formatting of TimeSpan, and the uniqueness
 * of HiResDateTime ticks and time-based GUIDs.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Shared.Common.Extensions;
using Shared.Common.GuidGeneration;
using Xunit;

namespace Tests.SharedCommon
{
    /// <summary>
    /// The text, number and time helpers the tasks' traces, ids and error reports rest on.
    /// </summary>
    public class CommonExtensionsTests
    {
        [Fact]
        public void OptionalTextGetsItsAffixesOnlyWhenThere()
        {
            // A value gets the prefix, a null gives the last argument, and an empty string with
            // only a prefix gives null.
            Assert.Equal(" until 09:30", "09:30".IfNullAndQuoted(" until ", null, string.Empty));
            Assert.Equal(string.Empty, ((string)null).IfNullAndQuoted(" until ", null, string.Empty));
            Assert.Null("".IfNullAndQuoted("x"));
            // In the overload that takes a bool first, true wraps the value in the prefix and
            // suffix; false returns the last argument.
            Assert.Equal("COMPANY : 42\n", ToStringExtensions.IfNullAndQuoted(true, "42", null, "COMPANY : ", "\n", string.Empty));
            Assert.Equal(string.Empty, ToStringExtensions.IfNullAndQuoted(false, "42", null, "COMPANY : ", "\n", string.Empty));
            // On a bool with two texts, false returns the second text.
            Assert.Equal("KeepCompleted", false.IfNullAndQuoted(string.Empty, "KeepCompleted"));
        }

        [Fact]
        public void BoundsCountOnlyWhenIncluded()
        {
            // The two flags include the lower and upper bound; without them both ends count, so
            // 65535 is inside 1 to 65535.
            Assert.True(0.IsBetween(0, 1, true, true));
            Assert.False(0.IsBetween(0, 1, false, true));
            Assert.False(1.IsBetween(0, 1, true, false));
            Assert.True(65535.IsBetween(1, 65535));
            Assert.False(2.IsBetween(0, 1, true, true));
        }

        [Fact]
        public void DurationsReadAsUnitsAndTimesAsClock()
        {
            // Hours, minutes, seconds and milliseconds are written as units; false or withMs:
            // false drops the milliseconds, and a zero duration still gives "0 s".
            Assert.Equal("1 h 2 min 3 s 40 ms", new TimeSpan(0, 1, 2, 3, 40).ToFriendlyDuration());
            Assert.Equal("3 s", new TimeSpan(0, 0, 0, 3, 40).ToFriendlyDuration(false));
            Assert.Equal("0 s", TimeSpan.Zero.ToFriendlyDuration(withMs: false));
            // The day part is ignored, so 1 day 9:30 shows as the clock time 09:30:00.
            Assert.Equal("09:30:00", new TimeSpan(1, 9, 30, 0).ToFriendlyTimeOfDay());
        }

        [Fact]
        public void HighResolutionTimesAndTimeGuidsNeverRepeat()
        {
            var ticks = new ConcurrentBag<long>();
            // 20000 readings taken on parallel threads must all differ.
            Parallel.For(0, 20000, i => ticks.Add(HiResDateTime.UtcNowTicks));
            Assert.Equal(ticks.Count, ticks.Distinct().Count());

            var now = HiResDateTime.UtcNow;
            var guid = GuidGenerator.GenerateTimeBasedGuid(now);
            // Character 14 of the "D" format is the version digit, which is '1' for a time-based
            // GUID under RFC 4122.
            Assert.Equal('1', guid.ToString("D")[14]);
            Assert.NotEqual(guid, GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow));
            // The high-resolution clock must stay within five seconds of the system clock.
            Assert.True(Math.Abs((DateTime.UtcNow - now).TotalSeconds) < 5);
        }
    }
}
