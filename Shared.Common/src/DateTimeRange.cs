using System;
using System.Collections.Generic;

namespace Shared.Common
{
    /// <summary>
    /// A span of time from Start to End, both included. The default value (Zero) stands for no
    /// range.
    /// </summary>
    public struct DateTimeRange : IEquatable<DateTimeRange>
    {
        public static readonly DateTimeRange Zero = default;

        private DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }
        public DateTime End { get; }

        /// <summary>
        /// The days of Start and End, without their time of day.
        /// </summary>
        public DateTime StartDate => Start.Date;
        public DateTime EndDate => End.Date;

        /// <summary>
        /// Each day from StartDate to EndDate, in order, at 00:00.
        /// </summary>
        public List<DateTime> DatesAsc
        {
            get
            {
                var dates = new List<DateTime>();
                for (DateTime day = StartDate; day <= EndDate; day = day.AddDays(1))
                {
                    dates.Add(day);
                }
                return dates;
            }
        }

        public TimeSpan Duration => End - Start;

        /// <summary>
        /// The time between Start and End; null for the empty range.
        /// </summary>
        public TimeSpan? Interval => IsEmpty ? (TimeSpan?)null : Duration;
        public double TotalDays => Duration.TotalDays;

        public bool IsValid => Start <= End;
        public bool IsEmpty => Equals(Zero);

        public static DateTimeRange Create(DateTime start, DateTime end) => new DateTimeRange(start, end);

        /// <summary>
        /// From the start day at its time to the end day at its time; with dayOnly the days' own time of
        /// day is dropped first (WorkdayData.DefaultLimits, DateTimeRangePicker). A start later than the end
        /// throws InvalidRangeException, which the picker shows.
        /// </summary>
        public static DateTimeRange Create(DateTime startDay, TimeSpan startTime, DateTime endDay, TimeSpan endTime, bool dayOnly)
        {
            var range = new DateTimeRange((dayOnly ? startDay.Date : startDay) + startTime, (dayOnly ? endDay.Date : endDay) + endTime);
            if (!range.IsValid)
            {
                throw new InvalidRangeException(range.Start, range.End);
            }
            return range;
        }

        /// <summary>
        /// The whole day of the date, from 00:00 to its last tick.
        /// </summary>
        public static DateTimeRange FromDay(DateTime day) => new DateTimeRange(day.Date, day.Date.AddDays(1).AddTicks(-1));

        public static DateTimeRange FromYear(int year) => new DateTimeRange(new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1).AddTicks(-1));

        public bool Contains(DateTime stamp) => stamp >= Start && stamp <= End;

        /// <summary>
        /// True when the two ranges share at least one instant.
        /// </summary>
        public bool Intersects(DateTimeRange other) => Start <= other.End && other.Start <= End;

        /// <summary>
        /// The part of time the two ranges share, or null when they share none (ranges that only
        /// touch share that one moment).
        /// </summary>
        public DateTimeRange? Intersection(DateTimeRange other) =>
            Intersects(other) ? new DateTimeRange(Start > other.Start ? Start : other.Start, End < other.End ? End : other.End) : (DateTimeRange?)null;

        public bool Equals(DateTimeRange other) => Start == other.Start && End == other.End;
        public override bool Equals(object obj) => obj is DateTimeRange other && Equals(other);
        public override int GetHashCode() => unchecked((Start.GetHashCode() * 397) ^ End.GetHashCode());

        public static bool operator ==(DateTimeRange left, DateTimeRange right) => left.Equals(right);
        public static bool operator !=(DateTimeRange left, DateTimeRange right) => !left.Equals(right);

        public override string ToString() => $"{Start:yyyy-MM-dd HH:mm:ss} - {End:yyyy-MM-dd HH:mm:ss}";

        /// <summary>
        /// The range as text; with withTime false only the two days are given.
        /// </summary>
        public string ToString(bool withTime) => withTime ? ToString() : $"{Start:yyyy-MM-dd} - {End:yyyy-MM-dd}";
    }
}
