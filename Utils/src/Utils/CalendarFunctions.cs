/*
 * Static calendar helpers with no shared state, so every method can be called on its own and in
 * any order. Week boundaries, week ranges and ISO week numbers come from CalendarExtensions and
 * the DateTime extension methods, and the week-label methods turn those ranges into display text.
 * Day and month names come from the localized Texto and Miscelanea resources. The class also
 * checks compact numeric date and time strings and computes the Gregorian Easter Sunday of a year.
 * The shown code treats weeks as running Monday to Sunday.
 */
namespace Utils
{
    using BD;
    using Shared.Common;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Utility.Idioma;
    public static class CalendarFunctions
    {
        public static DateTime GetWeekStart(DateTime date)
        {
            return date.GetWeekStart();
        }
        public static DateTime GetWeekEnding(DateTime date)
        {
            return date.GetWeekEnding();
        }
        public static DateTime GetWeekStart(int week, int year)
        {
            return CalendarExtensions.GetWeekStart(week, year);
        }
        public static DateTime GetWeekEnding(int week, int year)
        {
            return CalendarExtensions.GetWeekEnding(week, year);
        }
        /// <summary>
        /// Sunday is treated as the end of the week, which matches the Monday-first numbering in
        /// GetDayOfWeek.
        /// </summary>
        public static bool DayIsLastInWeek(DateTime curDay)
        {
            return (curDay.DayOfWeek == DayOfWeek.Sunday);
        }
        public static bool DayIsLastInYear(DateTime curDay)
        {
            return (curDay.Day == 31 && curDay.Month == 12);
        }
        public static bool DayIsLastInMonth(DateTime curDay)
        {
            // A day is the last of its month when it equals that month's day count, so 29 February
            // 2024 returns true and 28 February 2024 returns false.
            return DateTime.DaysInMonth(curDay.Year, curDay.Month) == curDay.Day;
        }
        public static int GetYearWeek(DateTime date, CalendarWeekRule weekRule, DayOfWeek dayOfWeek)
        {
            return GetYearWeek(date);
		}

        /// <summary>
        /// The result is the ISO 8601 week number from GetIso8601WeekOfYear, in the range 1 to 53.
        /// </summary>
        public static int GetYearWeek(DateTime time)
        {
            return GetIso8601WeekOfYear(time);
		}
        public static int GetIso8601WeekOfYearZK(DateTime time)
        {
            // Each date in the week range around time gets its ISO week number, and the dates are
            // grouped by that number. Dates that ISO counts in the neighbouring year are given a
            // number of their own, so they never share a group with days of the current year.
            DateTimeRange weekDeterminateby = CalendarExtensions.GetWeekRange(time, false);
            Dictionary<int, List<DateTime>> weekGroups = new Dictionary<int, List<DateTime>>();
            foreach (DateTime dt in weekDeterminateby.DatesAsc)
            {
                int weekNumber = GetIso8601WeekOfYear(dt);
                // A January date in week 52 or 53 belongs to the previous ISO year and becomes
                // week 0. For example, 1 January 2021 is in ISO week 53, so it becomes 0.
                if (weekNumber > 50 && dt.Month == 1) { weekNumber = 0; }
                // A December date in week 1 belongs to the next ISO year and becomes week 54. For
                // example, 30 December 2024 is in ISO week 1 of 2025, so it becomes 54.
                if (weekNumber == 1 && dt.Month == 12) { weekNumber = 54; } 
                if (!weekGroups.ContainsKey(weekNumber)) { weekGroups.Add(weekNumber, new List<DateTime>()); }
                weekGroups[weekNumber].Add(dt);
            }
            // Single throws unless exactly one group holds a value equal to time. The comparison
            // is exact DateTime equality, including the time of day.
            return weekGroups.Single(wd => wd.Value.Contains(time)).Key;
        }
        public static int GetIso8601WeekOfYear(DateTime time)
        {
            return time.ToIso8601WeekNumber();
        }

        /// <summary>
        /// Obtiene los dìas correspondientes
        /// a una semana del año
        /// </summary>
        public static string GetWeekLimits(int week, int year)
        {
            var range = CalendarExtensions.GetWeekRange(week, year);
			// Returns the start and end dates of the week, joined by a comma and formatted with
			// Miscelanea.DateFormat.
			return $"{range.StartDate.ToString(Miscelanea.DateFormat)},{range.EndDate.ToString(Miscelanea.DateFormat)}";
		}
        public static string SetWeekLimitsShort(int week, int year)
        {
            var range = CalendarExtensions.GetWeekRange(week, year);
            // Builds a label from the week word, the week number and the start and end dates
            // formatted with Miscelanea.DateFormat, with the dates separated by a dash.
            return $"{Miscelanea.Week} {week}: {Conversor.DateToString(range.Start, Miscelanea.DateFormat)} - {Conversor.DateToString(range.End, Miscelanea.DateFormat)}";
		}
        public static string SetWeekLimits(int week, int year)
        {
            var range = CalendarExtensions.GetWeekRange(week, year);
            // Same label shape as SetWeekLimitsShort, but each end of the week is shown as a day
            // and a month name through SetMonthName.
            return $"{Texto.Week} {week}: {SetMonthName(range.Start)} - {SetMonthName(range.End)}";
		}
        private static string SetMonthName(DateTime date)
        {
            // Produces a two-digit day, the localized linking word and the localized month name.
            return $"{date:dd} {Miscelanea.Of} {GetMonthName(date.Month)}";
        }
        private static int GetDayOfWeek(DateTime date)
        {
            // Renumbers the days so that Monday is 0 and Sunday is 6, for example Wednesday (3)
            // becomes 2 and Sunday (0) becomes 6.
            return date.DayOfWeek == DayOfWeek.Sunday ? 6 : (int)date.DayOfWeek - 1;
        }

        /// <summary>
        /// Obtiene el nombre del mes, localizado..
        /// </summary>
        /// <param name="month">Numero del mes correspondiente.</param>
        public static string GetMonthName(int month)
        {
            // Any month outside 1 to 12 returns an empty string.
            switch (month)
            {
                case 1:
                    return Texto.Month1;

                case 2:
                    return Texto.Month2;

                case 3:
                    return Texto.Month3;

                case 4:
                    return Texto.Month4;

                case 5:
                    return Texto.Month5;

                case 6:
                    return Texto.Month6;

                case 7:
                    return Texto.Month7;

                case 8:
                    return Texto.Month8;

                case 9:
                    return Texto.Month9;

                case 10:
                    return Texto.Month10;

                case 11:
                    return Texto.Month11;

                case 12:
                    return Texto.Month12;

                default:
                    return string.Empty;
            }
        }        
        public static bool IsValidDate(string value)
        {
            // The value must be all digits in the form yyyyMMdd, and it must be at least eight
            // characters long, or Substring throws.
            if (!Functions.IsNumeric(value)) { return false; }
            int year = Conversor.StringToInt(value.Substring(0, 4));
            int mon = Conversor.StringToInt(value.Substring(4, 2));
            if (mon >= 13 || mon <= 0) { return false; }
            int day = Conversor.StringToInt(value.Substring(6, 2));
            // For example, "20240230" gives year 2024, month 2 and day 30, which is more than 29,
            // so the result is false.
            return day <= DateTime.DaysInMonth(year, mon);
        }
        public static bool IsValidTime(string value)
        {
            // Accepts HHmm or HHmmss: hours below 24, and minutes and seconds below 60.
            if (!Functions.IsNumeric(value)) { return false; }
            if (Conversor.StringToInt(value.Substring(0, 2)) >= 24 || Conversor.StringToInt(value.Substring(2, 2)) >= 60) { return false; }
            if (value.Length == 4) { return true; }
            // Longer values are checked for seconds at positions 4 and 5, so "235960" returns
            // false.
            return (Conversor.StringToInt(value.Substring(4, 2)) < 60);
		}
        public static string GetDayInitial(DayOfWeek day)
        {
            // The enum has only seven defined values, so the default branch runs only for an
            // undefined value, and it falls back to Monday.
            switch (day)
            {
                case DayOfWeek.Monday:
                    return Texto.DayInitial1;

                case DayOfWeek.Tuesday:
                    return Texto.DayInitial2;

                case DayOfWeek.Wednesday:
                    return Texto.DayInitial3;

                case DayOfWeek.Thursday:
                    return Texto.DayInitial4;

                case DayOfWeek.Friday:
                    return Texto.DayInitial5;

                case DayOfWeek.Saturday:
                    return Texto.DayInitial6;

                case DayOfWeek.Sunday:
                    return Texto.DayInitial7;

                default:
                    return Texto.DayInitial1;
            }
        }
        public static string GetDayInitial(DateTime day)
        {
            return GetDayInitial(day.DayOfWeek);
        }
        public static string GetDayName(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return Texto.Day1;

                case DayOfWeek.Tuesday:
                    return Texto.Day2;

                case DayOfWeek.Wednesday:
                    return Texto.Day3;

                case DayOfWeek.Thursday:
                    return Texto.Day4;

                case DayOfWeek.Friday:
                    return Texto.Day5;

                case DayOfWeek.Saturday:
                    return Texto.Day6;

                case DayOfWeek.Sunday:
                    return Texto.Day7;

                default:
                    return Texto.Day1;
            }
        }
        public static string GetDayName(DateTime day)
        {
            return GetDayName(day.DayOfWeek);
        }
        public static string GetShortDayName(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return Texto.DayShort1;

                case DayOfWeek.Tuesday:
                    return Texto.DayShort2;

                case DayOfWeek.Wednesday:
                    return Texto.DayShort3;

                case DayOfWeek.Thursday:
                    return Texto.DayShort4;

                case DayOfWeek.Friday:
                    return Texto.DayShort5;

                case DayOfWeek.Saturday:
                    return Texto.DayShort6;

                case DayOfWeek.Sunday:
                    return Texto.DayShort7;

                default:
                    return Texto.DayShort1;
            }
        }
        public static string GetShortDayName(DateTime day)
        {
            return GetShortDayName(day.DayOfWeek);
        }
        public static string GetShortDayName(string day)
        {
            // The string is turned into a date by Conversor.StringToDate, and only its day of the
            // week is used.
            DateTime date = Conversor.StringToDate(day);
            return GetShortDayName(date.DayOfWeek);
        }
        public static DateTime EasterSundayOf(int yearToCheck)
        {
            // These steps are the standard arithmetic for the Gregorian Easter date. For 2024 they
            // give a = 10, b = 20, c = 24, h = 4 and l = 5.
            int a = yearToCheck % 19;
            int b = yearToCheck / 100;
            int c = yearToCheck % 100;

			int d = b / 4;
            int e = b % 4;
            int f = (b + 8) / 25;
            int g = (b - f + 1) / 3;

            int h = (19 * a + b - d - g + 15) % 30;

			int i = c / 4;
            int k = c % 4;

            int l = (32 + 2 * e + 2 * i - h - k) % 7;

			// m is 0 for most years and corrects the date for certain combinations of h and l. For
			// 2024 it is 0.
			int m = (a + 11 * h + 22 * l) / 451;

			// n is the month, either 3 or 4, and p is the day. For 2024 both use 123, giving n = 3
			// and p = 31, so Easter falls on 31 March 2024.
			int n = (h + l - 7 * m + 114) / 31;
            int p = (h + l - 7 * m + 114) % 31 + 1;

			return new DateTime(yearToCheck, n, p);
        }
    }
}
