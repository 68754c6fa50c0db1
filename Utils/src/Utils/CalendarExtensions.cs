/*
 * Finds the first and last day of a week and builds week ranges, either from a date or from a week
 * number and year. The week-number overloads turn the number into a date with
 * DateExtension.FromIso8601WeekNumber, counting weeks from Monday. They then snap that date to its
 * week start with BeginningOfWeek. The week end is always EndOfWeek of that start. GetWeekRange
 * wraps start and end in a DateTimeRange and can trim it to the days of one year.
 */
#region ******************************************************* - - CalendarExtensions
using System;
using System.Linq;
using FluentDateTime;
using Shared.Common;

namespace Utils
{
	public static class CalendarExtensions
	{
		public static DateTime GetWeekStart(this DateTime date) => date.BeginningOfWeek();

		public static DateTime GetWeekStart(int week, int year) => GetWeekStartNew(week, year);

		private static DateTime GetWeekStartOld(int week, int year)
		{
			DateTime result = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Local);

			// Weeks count from 1, so week n adds n-1 weeks to 1 January, and week 0 behaves like
			// week 1; week 3 lands 14 days after 1 January.
			if (week != 0)
				week--;


			FluentDate.FluentTimeSpan interval = FluentDate.NumberExtensions.Weeks(week);
			result = result.Add(interval);
			return GetWeekStart(result);
		}

		private static DateTime GetWeekStartNew(int week, int year) => GetWeekStart(DateExtension.FromIso8601WeekNumber(week, year, DayOfWeek.Monday));


		public static DateTime GetWeekEnding(this DateTime date) => date.EndOfWeek();

		public static DateTime GetWeekEnding(int week, int year) => GetWeekEndingNew(week, year);

		private static DateTime GetWeekEndingOld(int week, int year)
		{
			DateTime result = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Local);

			if (week != 0)
				week--;

			FluentDate.FluentTimeSpan interval = FluentDate.NumberExtensions.Weeks(week);
			result = result.Add(interval);
			return GetWeekEnding(result);
		}

		private static DateTime GetWeekEndingNew(int week, int year) => GetWeekEnding(GetWeekStart(week, year));

		public static DateTimeRange GetWeekRange(DateTime date, bool restrictYear = false)
		{
			DateTime start = GetWeekStart(date);
			DateTime ending = GetWeekEnding(start);

			DateTimeRange r = DateTimeRange.Create(start, ending);

			if (restrictYear)
			{
				// A week that straddles New Year keeps only its days in the year of date, so the
				// range shrinks to the part on that side.
				var l = r.DatesAsc.Where(d => d.Year == date.Year);
				r = DateTimeRange.Create(l.First(), l.Last());
			}

			return r;
		}

		public static DateTimeRange GetWeekRange(int week, int yearStart, int? yearEnd = null, bool restrictYear = false)
		{
			DateTime start = GetWeekStart(week, yearStart);
			// With yearEnd the range runs from week N of yearStart to the end of week N of
			// yearEnd, which can span many weeks.
			DateTime ending = yearEnd.HasValue ? GetWeekEnding(week, yearEnd.Value) : GetWeekEnding(start);

			DateTimeRange r = DateTimeRange.Create(start, ending);

			if (restrictYear)
			{
				var l = r.DatesAsc.Where(d => d.Year == yearStart);
				r = DateTimeRange.Create(l.First(), l.Last());
			}

			return r;
		}

	}


}
#endregion ******************************************************* - - CalendarExtensions
