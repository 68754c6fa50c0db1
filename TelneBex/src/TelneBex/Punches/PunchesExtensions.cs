/*
 * Merges, filters, trims and walks lists of punches for workday processing. Incoming punches are
 * merged into a list by Key, optionally replacing matches and re-sorting. A workday's bounds then
 * select the unprocessed punches inside it, RemoveUnrelevant trims a leading exit and a trailing
 * entry outside the bounds, and ClearState runs reset actions on each punch. GetPreviousPunch
 * steps back from a punch to the nearest earlier one that meets a criterion.
 */
using Database.Enterprise.Punches;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using NorreTra.Workday;

namespace TelneBex.Punches
{
    /// <summary>
    /// Extension helpers for punch lists; each ISimplePunch method has an QUAVEVIOSimplePunch twin with
    /// the same logic, so a change to one usually belongs in both.
    /// </summary>
    public static class PunchesExtensions
    {
        /// <summary>
        /// Merges inPunches into punches in place, matching on Key; a null or empty input changes
        /// nothing and skips the sort. An incoming punch whose key is already present, whether
        /// stored before or added earlier from inPunches, replaces that entry only when
        /// overrideMatches is true and is dropped otherwise, while new keys are appended.
        /// </summary>
        public static void AddPunches<TPunch>(this IList<TPunch> punches, IEnumerable<TPunch> inPunches, bool overrideMatches, IComparer<TPunch> sorter = null, Action<TPunch, TPunch> onOverride = null) where TPunch : ISimplePunch
        {
            if (inPunches == null || !inPunches.Any())
                return;

            for (int index = 0; index < inPunches.Count(); index++)
            {
                var currentPunch = inPunches.ElementAt(index);
                var currentKey = currentPunch.Key;

                int currentIndex = punches.FindIndex(p => p.Key == currentKey);

                if (currentIndex != -1)
                {
                    if (overrideMatches)
                    {
                        TPunch currentPunchNotNormalized = punches[currentIndex];
                        // onOverride receives the stored punch and its replacement before the
                        // swap, the last point at which both are still reachable.
                        if (onOverride != null)
                            onOverride(currentPunchNotNormalized, currentPunch);
                        punches[currentIndex] = currentPunch;
                    }
                }
                else
                {
                    punches.Add(currentPunch);
                }
            }

            // The sort runs once, after all merges, so appended punches stay at the end until
            // then; with no sorter the list keeps insertion order.
            if (sorter != null)
                punches.Sort(sorter.Compare);
        }

        /// <summary>
        /// Walks back from punch and returns the nearest earlier element that satisfies criteria,
        /// or null if none does. ElementAtOrDefault gives null once the index drops below zero,
        /// which ends the loop: for a punch at index 3 where only index 1 qualifies, index 2 and
        /// then index 1 are checked and the element at 1 is returned. A null element inside the
        /// sequence also ends the search.
        /// </summary>
        public static ISimplePunch GetPreviousPunch(this IEnumerable<ISimplePunch> punches, ISimplePunch punch, Func<ISimplePunch, bool> criteria)
        {
            int currentIndex = punches.IndexOf(punch);
            ISimplePunch previous = null;

            do
            {
                currentIndex--;
                previous = punches.ElementAtOrDefault(currentIndex);
            } while (previous != null && !criteria(previous));

            return previous;
        }

        public static QUAVEVIOSimplePunch GetPreviousPunch(this IEnumerable<QUAVEVIOSimplePunch> punches, QUAVEVIOSimplePunch punch, Func<QUAVEVIOSimplePunch, bool> criteria)
        {
            int currentIndex = punches.IndexOf(punch);
            QUAVEVIOSimplePunch previous = null;

            do
            {
                currentIndex--;
                previous = punches.ElementAtOrDefault(currentIndex);
            } while (previous != null && !criteria(previous));

            return previous;
        }

        /// <summary>
        /// True only when there is at least one punch and the day type is Festive or FreeOfCharge.
        /// </summary>
        public static bool MustCheckObligatoryAttendance(this IEnumerable<ISimplePunch> punches, string noPunchEventId, CommonData.DayTypes.DayType dayType)
        {
            int punchesCount = punches.Count();

            bool isFestive = dayType == CommonData.DayTypes.DayType.Festive;
            bool isFreeOfCharge = dayType == CommonData.DayTypes.DayType.FreeOfCharge;

            return punchesCount > 0 && (isFestive || isFreeOfCharge);
        }

        #region Extension Methods

        /// <summary>
        /// Selects the unprocessed punches whose time lies inside the workday's bounds, with both
        /// range flags passed as true, and returns a list built now rather than a deferred query.
        /// </summary>
        public static IEnumerable<TPunch> ForWorkday<TPunch>(this IEnumerable<TPunch> punches, WorkdayData workday) where TPunch : ISimplePunch
        {
            var bounds = workday.GetWorkdayBounds();
            return ForBounds(punches, bounds, Unprocessed).ToList();
        }

        public static IEnumerable<TPunch> ForBounds<TPunch>(this IEnumerable<TPunch> punches, DateTimeRange bounds, Func<TPunch, bool> criteria) where TPunch : ISimplePunch
        {
            // ToList runs criteria and the range test once, so later changes to Processed do not
            // change which punches the returned list holds.
            return punches.Where(punch => criteria(punch) && punch.DateTime.IsInRange(bounds, true, true)).ToList();
        }

        /// <summary>
        /// Trims the list in place: a first punch that is an exit is removed, and a last punch that
        /// is an entry is removed when its time falls outside the bounds under the (true, false)
        /// range flags. Each end is checked once, so OUT, IN, OUT, IN with the last IN outside the
        /// bounds becomes IN, OUT, and a list holding only an OUT becomes empty before the second
        /// check.
        /// </summary>
        public static void RemoveUnrelevant(this List<SimplePunch> punches, WorkdayData workday)
        {
            if (punches.Any() && punches.First().InOutState == CommonData.Enterprise.InOutState.OUT)
                punches.RemoveAt(0);

            if (punches.Any() && punches.Last().InOutState == CommonData.Enterprise.InOutState.IN)
            {
                var bounds = workday.GetWorkdayBounds();
                if (!punches.Last().DateTime.IsInRange(bounds, true, false))
                    punches.RemoveAt(punches.Count - 1);
            }
        }

        /// <summary>
        /// Applies every action to a punch before moving to the next punch; with no actions the
        /// punches are left as they are.
        /// </summary>
        public static void ClearState(this List<SimplePunch> punches, params Action<SimplePunch>[] actions)
        {
            foreach (var punch in punches)
            {
                foreach (var action in actions)
                {
                    action(punch);
                }
            }
        }

        #endregion

        #region QUAVEVIOSimplePunch

        /// <summary>
        /// Same merge rules as AddPunches, for QUAVEVIOSimplePunch.
        /// </summary>
        public static void AddPunchesNS<TPunch>(this IList<TPunch> punches, IEnumerable<TPunch> inPunches, bool overrideMatches, IComparer<TPunch> sorter = null, Action<TPunch, TPunch> onOverride = null) where TPunch : QUAVEVIOSimplePunch
        {
            if (inPunches == null || !inPunches.Any())
                return;

            for (int index = 0; index < inPunches.Count(); index++)
            {
                var currentPunch = inPunches.ElementAt(index);
                var currentKey = currentPunch.Key;

                int currentIndex = punches.FindIndex(p => p.Key == currentKey);

                if (currentIndex != -1)
                {
                    if (overrideMatches)
                    {
                        TPunch currentPunchNotNormalized = punches[currentIndex];
                        if (onOverride != null)
                            onOverride(currentPunchNotNormalized, currentPunch);
                        punches[currentIndex] = currentPunch;
                    }
                }
                else
                {
                    punches.Add(currentPunch);
                }
            }

            if (sorter != null)
                punches.Sort(sorter.Compare);
        }

        public static bool MustCheckObligatoryAttendance(this IEnumerable<QUAVEVIOSimplePunch> punches, string noPunchEventId, CommonData.DayTypes.DayType dayType)
        {
            int punchesCount = punches.Count();

            bool isFestive = dayType == CommonData.DayTypes.DayType.Festive;
            bool isFreeOfCharge = dayType == CommonData.DayTypes.DayType.FreeOfCharge;

            return punchesCount > 0 && (isFestive || isFreeOfCharge);
        }

        #region Extension Methods

        /// <summary>
        /// Same selection as ForWorkday, with UnprocessedNS as the filter.
        /// </summary>
        public static IEnumerable<TPunch> ForWorkdayNS<TPunch>(this IEnumerable<TPunch> punches, WorkdayData workday) where TPunch : QUAVEVIOSimplePunch
        {
            var bounds = workday.GetWorkdayBounds();
            return ForBoundsNS(punches, bounds, UnprocessedNS).ToList();
        }

        public static IEnumerable<TPunch> ForBoundsNS<TPunch>(this IEnumerable<TPunch> punches, DateTimeRange bounds, Func<TPunch, bool> criteria) where TPunch : QUAVEVIOSimplePunch
        {
            return punches.Where(punch => criteria(punch) && punch.DateTime.IsInRange(bounds, true, true)).ToList();
        }

        /// <summary>
        /// Same trimming as RemoveUnrelevant, for NSSimplePunch lists.
        /// </summary>
        public static void RemoveUnrelevantNS(this List<NSSimplePunch> punches, WorkdayData workday)
        {
            if (punches.Any() && punches.First().InOutState == CommonData.Enterprise.InOutState.OUT)
                punches.RemoveAt(0);

            if (punches.Any() && punches.Last().InOutState == CommonData.Enterprise.InOutState.IN)
            {
                var bounds = workday.GetWorkdayBounds();
                if (!punches.Last().DateTime.IsInRange(bounds, true, false))
                    punches.RemoveAt(punches.Count - 1);
            }
        }

        public static void ClearStateNS(this List<NSSimplePunch> punches, params Action<NSSimplePunch>[] actions)
        {
            foreach (var punch in punches)
            {
                foreach (var action in actions)
                {
                    action(punch);
                }
            }
        }

        #endregion

        #endregion

        #region Helper Methods

        /// <summary>
        /// Same attendance rule as the public overloads, taking the punch count directly.
        /// </summary>
        private static bool MustCheckObligatoryAttendance(int punchesCount, string noPunchEventId, CommonData.DayTypes.DayType dayType)
        {
            bool isFestive = dayType == CommonData.DayTypes.DayType.Festive;
            bool isFreeOfCharge = dayType == CommonData.DayTypes.DayType.FreeOfCharge;

            return punchesCount > 0 && (isFestive || isFreeOfCharge);
        }

        /// <summary>
        /// Default criterion for ForWorkday: keeps punches whose Processed flag is false.
        /// </summary>
        private static bool Unprocessed<TPunch>(TPunch punch) where TPunch : ISimplePunch => !punch.Processed;

        /// <summary>
        /// Criterion passed by ForWorkdayNS; unlike Unprocessed it is public.
        /// </summary>
        public static bool UnprocessedNS<TPunch>(TPunch punch) where TPunch : QUAVEVIOSimplePunch => !punch.Processed;

        #endregion
    }
}
