/*
 * Checks how NSRoundingFinder.ApplyRounding changes the DateTime of punches under one Rounding
 * rule, whose start, end and target are HHmmss texts. Each test builds punches and hands them to a
 * fresh finder in a list along with the rule. It then reads the same punch objects back, so the
 * finder must change them in place rather than return new ones.
 */
using System;
using System.Collections.Generic;
using Database.Enterprise.Punches;
using TelneBex.Punches;
using Xunit;
using InOutState = CommonData.Enterprise.InOutState;

namespace Tests.TelneBex
{
    /// <summary>
    /// The rounding windows the new system's closure applies to a day's punches (TelneBex's
    /// NSRoundingFinder): a punch of the rule's direction inside the window moves to its target;
    /// the other direction and hand-entered punches stay; a window may cross midnight.
    /// </summary>
    public class NSRoundingFinderTests
    {
        /// <summary>
        /// Every punch has the same employee code and event, so only its device, time and direction
        /// differ between cases.
        /// </summary>
        private static NSSimplePunch Punch(string device, DateTime at, InOutState state) =>
            new NSSimplePunch("42", device) { DateTime = at, EventId = "0000", InOutState = state };

        [Fact]
        public void OnlyADevicePunchOfTheRulesDirectionMovesToTheTarget()
        {
            // The entry window runs from 07:55:00 to 08:05:59 with target 08:00:00. An In punch at
            // 07:57 or at 08:04:30 lands on 08:00. An Out at 07:58, an In at 07:50 outside the
            // window and a punch from device ### all keep their time.
            var entryRule = new Rounding { RoundingStart = "075500", RoundingEnding = "080559", RoundTo = "080000", RoundingType = RoundingType.EntryRounding };
            var cases = new[]
            {
                (Punch("001", new DateTime(2026, 5, 4, 7, 57, 0), InOutState.In), new DateTime(2026, 5, 4, 8, 0, 0)),
                (Punch("001", new DateTime(2026, 5, 4, 8, 4, 30), InOutState.In), new DateTime(2026, 5, 4, 8, 0, 0)),
                (Punch("001", new DateTime(2026, 5, 4, 7, 58, 0), InOutState.Out), new DateTime(2026, 5, 4, 7, 58, 0)),
                (Punch("001", new DateTime(2026, 5, 4, 7, 50, 0), InOutState.In), new DateTime(2026, 5, 4, 7, 50, 0)),
                (Punch("###", new DateTime(2026, 5, 4, 7, 59, 0), InOutState.In), new DateTime(2026, 5, 4, 7, 59, 0)),
            };
            foreach (var (punch, expected) in cases)
            {
                // A fresh finder and a one-punch list for each case keep one case's result from
                // affecting the next.
                new NSRoundingFinder().ApplyRounding(new List<NSSimplePunch> { punch }, entryRule);
                Assert.Equal(expected, punch.DateTime);
            }
        }

        [Fact]
        public void AWindowAcrossMidnightRoundsToTheNextDay()
        {
            // The window's end is earlier on the clock than its start, so the window spans
            // midnight. A 23:58 Out falls inside it, and the target 00:00:00 must be read as the
            // following day, not the start of the punch's own day.
            var exitRule = new Rounding { RoundingStart = "235500", RoundingEnding = "000559", RoundTo = "000000", RoundingType = RoundingType.ExitRounding };
            var punch = Punch("001", new DateTime(2026, 5, 4, 23, 58, 0), InOutState.Out);

            new NSRoundingFinder().ApplyRounding(new List<NSSimplePunch> { punch }, exitRule);

            Assert.Equal(new DateTime(2026, 5, 5, 0, 0, 0), punch.DateTime);
        }
    }
}
