/*
 * Spreads the minutes of closure events over a set of cost items and sums the prize they earn.
 * Initialize resets the items for an employee and CorrectLimits pulls back touching boundaries. A
 * public Distribute overload then passes an event's value date, start, end and minutes to the
 * private Distribute, which fills the items in cascade or by overlap and adds the minutes it
 * placed to the closure date's total.
 */
using Database.Enterprise.Punches;
using Shared.Common;
using TelneBex.Punches;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using NorreTra.Payroll;

namespace TelneBex.Payroll
{
    public static class PayrollExtensions
    {
        /// <summary>
        /// Resets each item before distribution: time goes to zero, the prize is set from the
        /// employee and the breakdown list is replaced, so the later AddTime and AddBreakDown calls
        /// start from an empty state.
        /// </summary>
        public static void Initialize(this IEnumerable<CostItem> costItems, Employees.ExtendedEmployee employee)
        {
            for (int counter = 0; counter < costItems.Count(); counter++)
            {
                CostItem costItem = costItems.ElementAt(counter);
                costItem.Time = 0;
                costItem.SetPrize(employee);
                costItem.Breakdown = new List<CostBreakdown>();
            }
        }

        public static void CorrectLimits(this IEnumerable<CostItem> costItems)
        {
            for (int counter = 0; counter < costItems.Count(); counter++)
            {
                CostItem costItem = costItems.ElementAt(counter);
                var nextSlot = costItem.Siguiente(costItems);
                // Boundaries are compared as text with an ordinal comparison, so only an exact
                // match counts; a To of 14:00 equal to the next item's From of 14:00 becomes
                // 13:59, and the two items no longer share a minute.
                if (nextSlot != null && String.CompareOrdinal(costItem.To, nextSlot.From) == 0)
                {
                    costItem.To = Utils.Conversor.TimeToString(Utils.Conversor.StringToTime(costItem.To).Add(TimeSpan.FromMinutes(-1)));
                }
            }
        }

        /// <summary>
        /// Adds only the minutes actually placed in items, not the event's full length, to
        /// closureDate.TotalTime; the overload below does the same for NSClosureBreakdown.
        /// </summary>
        public static double Distribute(this IEnumerable<CostItem> costItems, PayrollMode mode, Punches.Closure.ClosureBreakdown closureBreakdown, ref NorreTra.Punches.ClosureDate closureDate)
        {
            long totalTime = 0;
            var prize = costItems.Distribute(mode, closureBreakdown.LogDate.ValueDateTime, closureBreakdown.StartTime, closureBreakdown.EndTime, (long)closureBreakdown.EventTime, ref totalTime);
            closureDate.TotalTime += totalTime;
            return prize;
        }

        public static double Distribute(this IEnumerable<CostItem> costItems, PayrollMode mode, Punches.Closure.NSClosureBreakdown closureBreakdown, ref NorreTra.Punches.ClosureDate closureDate)
        {
            long totalTime = 0;
            var prize = costItems.Distribute( mode, closureBreakdown.LogDate.ValueDateTime, closureBreakdown.StartTime, closureBreakdown.EndTime, (long)closureBreakdown.EventTime, ref totalTime);
            closureDate.TotalTime += totalTime;
            return prize;
        }

        /// <summary>
        /// Returns the prize for eventTime minutes and raises totalTime by the minutes placed; a
        /// mode that is neither Cascaded nor Direct places nothing and returns 0.
        /// </summary>
        private static double Distribute(this IEnumerable<CostItem> costItems, PayrollMode mode, DateTime valueDate, DateTime startEvent, DateTime endEvent, long eventTime, ref long totalTime)
        {
            double eventPrize = 0;
            long remainingTime = eventTime;

            switch (mode)
            {
                // Each pass takes the first item GetCandidate finds not full and gives it as many
                // of the remaining minutes as CalculateWith allows, repeating while some are left.
                // With 90 minutes and a reported remainder of 30, that item gets 60 and a
                // breakdown from the start to start plus 60, and the next pass places the other 30
                // from there.
                case PayrollMode.Cascaded:
                    {
                        DateTime currentStart = new DateTime(startEvent.Ticks);
                        long remainder = 0;
                        do
                        {
                            CostItem candidate = costItems.GetCandidate(startEvent, null, TimeSpan.FromMinutes(remainingTime));
                            if (candidate != null && candidate.ReachesMinTime(remainingTime))
                            {
                                long usedTime = 0;
                                // True means the item took only part of the minutes and remainder
                                // holds the rest; false means it takes them all, and the loop
                                // ends.
                                if (candidate.CalculateWith(remainingTime, out remainder))
                                {
                                    usedTime = remainingTime - remainder;
                                    remainingTime = remainder;
                                }
                                else
                                {
                                    usedTime = remainingTime;
                                    remainder = 0;
                                }

                                candidate.AddTime(usedTime);
                                totalTime += usedTime;
                                eventPrize += candidate.CalculatePrize(usedTime);
                                DateTime nextStart = currentStart.AddMinutes(usedTime);
                                candidate.AddBreakDown(currentStart, nextStart, valueDate);
                                currentStart = nextStart;
                                continue;
                            }

                            // With no candidate, or one below its minimum time, the remaining
                            // minutes stay unassigned and the loop stops.
                            remainder = 0;
                        } while (remainder > 0);
                    }

                    break;

                // Each item whose range falls within the event's range, taken in order of that
                // range's start, gets exactly the minutes it shares with the event: an event from
                // 08:00 to 12:00 and an item range from 10:00 to 14:00 share 120 minutes, added
                // only if they reach the item's minimum time.
                case PayrollMode.Direct:
                    {
                        DateTimeRange eventRange = DateTimeRange.Create(startEvent, endEvent);
                        var costItemList = costItems
                                                .Intersects(eventRange, ci => ci.IsInRange(eventRange))
                                                .OrderBy(ci => ci.GetRange(eventRange).Start)
                                                .ToList();

                        for (int counter = 0; counter < costItemList.Count; counter++)
                        {
                            CostItem costItem = costItemList[counter];
                            DateTimeRange intervalRange = costItem.GetRange(eventRange);
                            DateTimeRange? inCommonInterval = eventRange.Intersection(intervalRange);

                            if (inCommonInterval.HasValue)
                            {
                                // The cast drops fractional minutes, so a 90.5 minute overlap
                                // counts as 90.
                                long commonMinutes = (long)inCommonInterval.Value.Interval.Value.TotalMinutes;
                                if (costItem.ReachesMinTime(commonMinutes))
                                {
                                    costItem.AddTime(commonMinutes);
                                    totalTime += commonMinutes;
                                    eventPrize += costItem.CalculatePrize(commonMinutes);
                                    costItem.AddBreakDown(inCommonInterval.Value, valueDate);
                                }
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            return eventPrize;
        }

        /// <summary>
        /// Returns the first item in enumeration order that IsFull reports as not full, or null
        /// when there are no items or all are full; isLast tells IsFull whether it is checking the
        /// final item.
        /// </summary>
        private static CostItem GetCandidate(this IEnumerable<CostItem> costItems, DateTime? startEvent, DateTime? currentStart, TimeSpan? time)
        {
            CostItem candidate = null;
            for (int counter = 0; counter < costItems.Count(); counter++)
            {
                CostItem ci = costItems.ElementAt(counter);
                bool isLast = counter == costItems.Count() - 1;
                if (!ci.IsFull(startEvent, currentStart, time, isLast))
                {
                    candidate = ci;
                    break;
                }
            }

            return candidate;
        }

        /// <summary>
        /// Keeps items whose range, built from the given range, passes criteria, and a null
        /// criteria keeps every item. The filter is lazy, so GetRange and criteria run again each
        /// time the result is enumerated.
        /// </summary>
        public static IEnumerable<CostItem> Intersects(this IEnumerable<CostItem> costItems, DateTimeRange range, Func<DateTimeRange, bool> criteria)
        {
            return costItems.Where(ci =>
            {
                DateTimeRange intervalRange = ci.GetRange(range);
                if (criteria == null)
                    return true;

                if (criteria(intervalRange))
                    return true;
                return false;
            });
        }

        public static IEnumerable<CostItem> Intersects(this IEnumerable<CostItem> costItems, DateTime startDate, Func<DateTimeRange, bool> criteria)
        {
            return costItems.Where(ci =>
            {
                // This overload builds each item's range from midnight of startDate instead of
                // from a full range.
                DateTimeRange intervalRange = ci.GetRange(startDate.Date);
                if (criteria == null)
                    return true;

                if (criteria(intervalRange))
                    return true;
                return false;
            });
        }
    }
}
