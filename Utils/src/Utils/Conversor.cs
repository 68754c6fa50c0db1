/*
 * Converts between the program's compact date and time strings (yyyyMMdd dates, hhmm or hhmmss
 * times), display strings with separators, TimeSpan and DateTime values, and numbers. Almost every
 * parser passes digit substrings through StringToInt, so a non-numeric field becomes 0 instead of
 * throwing, while a string that is too short still throws from Substring. Overloads flagged as DB
 * format read or write the compact yyyyMMdd form; the others work with day-first strings.
 * DateToString with a pattern expands a small set of tokens itself, copies single-quoted text
 * literally and takes month names from CalendarFunctions. All members are static and keep no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BD;

namespace Utils
{
    public static class Conversor
    {
        /// <summary>
        /// Splits on ':'. Two parts give hours and minutes with zero seconds; any other count uses
        /// the first three parts, so "8:30" gives 8 h 30 min and "08:30:15" gives 8 h 30 min 15 s.
        /// A string with no colon has one part, and reading times[1] then throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static TimeSpan StringFormatToTime(string value)
        {
            string[] times = value.Split(new char[] { ':' });

            if (times.Length == 2)
            {
                return new TimeSpan(StringToInt(times[0]), StringToInt(times[1]), 0);
            }
            else
            {
                return new TimeSpan(StringToInt(times[0]), StringToInt(times[1]), StringToInt(times[2]));
            }
        }

        public static TimeSpan StringToTime(this string value)
        {
            // Chooses the seconds form only when the string has exactly six characters, so
            // "083015" is read as hhmmss while "0830" and "830" are read without seconds.
            return StringToTime(value, value.Length == 6);
        }

        public static TimeSpan StringToTime(this string value, bool withSeconds)
        {
            int hh, mm;
            int ss = 0;

            // A null or empty string gives a zero span instead of an exception.
            if (string.IsNullOrEmpty(value))
            {
                return TimeSpan.Zero;
            }

            if (withSeconds)
            {
                // In seconds mode the first six characters are read as three fixed two-digit
                // fields.
                hh = StringToInt(value.Substring(0, 2));
                mm = StringToInt(value.Substring(2, 2));
                ss = StringToInt(value.Substring(4, 2));
            }
            else
            {
                // Without seconds, an odd length is left-padded to five characters and split 3+2,
                // so "930" becomes "00930", which is 9 h 30 min, and "12345" is 123 h 45 min. An
                // even length is padded to four and split 2+2, so "45" is 0 h 45 min. PadLeft
                // never shortens a string, so only the leading characters of longer input are
                // read.
                if (value.Length % 2 == 1)
                {
                    hh = StringToInt(value.PadLeft(5, '0').Substring(0, 3));
                    mm = StringToInt(value.PadLeft(5, '0').Substring(3, 2));
                }
                else
                {
                    hh = StringToInt(value.PadLeft(4, '0').Substring(0, 2));
                    mm = StringToInt(value.PadLeft(4, '0').Substring(2, 2));
                }
            }

            // The TimeSpan constructor carries overflowing fields, so 123 hours is stored as 5
            // days 3 hours.
            return new TimeSpan(hh, mm, ss);
        }

        public static string TimeToString(TimeSpan value)
        {
            return TimeToString(value, false, string.Empty);
        }

        public static string TimeToString(TimeSpan value, bool seconds)
        {
            return TimeToString(value, seconds, string.Empty);
        }

        public static string TimeToString(TimeSpan value, string separator)
        {
            return TimeToString(value, false, separator);
        }

        /// <summary>
        /// Formats the absolute span, folding whole days into the hour field so that hours can run
        /// past two digits. Minutes and, optionally, seconds are zero-padded and joined with
        /// separator, and a leading "-" is added for negative spans. For example, minus 1 day 2 h 5
        /// min with ":" gives "-26:05".
        /// </summary>
        public static string TimeToString(TimeSpan value, bool seconds, string separator)
        {
            string time;

            if (seconds)
            {
                time = string.Join(separator, new string[]{
                    (value.Duration().Days * 24 + value.Duration().Hours).ToString().PadLeft(2, '0'),
                    Math.Abs(value.Duration().Minutes).ToString().PadLeft(2, '0'),
                    Math.Abs(value.Duration().Seconds).ToString().PadLeft(2, '0') });
            }
            else
            {
                time = string.Join(separator, new string[]{
                    (value.Duration().Days * 24 + value.Duration().Hours).ToString().PadLeft(2, '0'),
                    Math.Abs(value.Duration().Minutes).ToString().PadLeft(2, '0')});
            }

            // The sign comes from the original value because the fields above were read from
            // Duration(), which is never negative.
            if (value < new TimeSpan(0, 0, 0))
            {
                time = "-" + time;
            }

            return time;
        }

        public static string TimeToDecimalString(TimeSpan value)
        {
            // Adds hours, with days folded in, to the minutes as a fraction of an hour and ignores
            // seconds, so 2 h 45 min gives "2.75". The decimal separator follows the current
            // culture.
            return (value.Days * 24 + value.Hours + (double)value.Minutes / 60).ToString("###0.00");
        }

        public static string TimeToString(TimeSpan value, string szHour, string szMin)
        {
            // Labels the separator-less hhmm output by position. For 8 h 5 min with "h" and "m",
            // "0805" becomes "08h 05" and then "08h 05m". The fixed positions assume a
            // non-negative span under 100 hours.
            return TimeToString(value).Insert(2, szHour + " ").Insert(5 + szHour.Length, szMin);
        }

        public static int TimeToMinutes(TimeSpan value)
        {
            // The cast truncates toward zero, so 90.9 minutes gives 90.
            return (int)value.TotalMinutes;
        }

        public static long TimeToSeconds(TimeSpan value)
        {
            return (long)value.TotalSeconds;
        }

        public static TimeSpan MinutesToTime(long value)
        {
            // 135 gives 2 h 15 min. A negative count gives negative fields, so -75 gives minus 1 h
            // 15 min.
            return new TimeSpan((int)value / 60, (int)value % 60, 0);
        }

        public static string MinutesToTimeString(long value)
        {
            // 135 minutes gives "02:15".
            return Conversor.TimeToString(Conversor.MinutesToTime(value), ":");
        }

        public static TimeSpan SecondsToTime(long value)
        {
            // The sign is dropped, so -3661 and 3661 both give 1 h 1 min 1 s.
            value = Math.Abs(value);

            long RemainingSeconds;
            // 3661 seconds gives 1 hour with 61 seconds left over, and that remainder gives 1
            // minute and 1 second.
            int hh = (int)Math.DivRem(value, 3600, out RemainingSeconds);
            int mm = (int)Math.DivRem(RemainingSeconds, 60, out RemainingSeconds);
            int ss = (int)(RemainingSeconds % 60);

            return new TimeSpan(hh, mm, ss);
        }

        public static string MinutesToDecimal(double value)
        {
            // Splits the minutes into whole hours and leftover minutes as a fraction of an hour,
            // so 135 gives 2 + 15/60 = "2.25".
            return (((int)value / 60) + ((value % 60) / 60)).ToString("###0.00");
        }

        public static DateTime StringToDate(this string value, bool DBFormat)
        {
            // The compact form is read as yyyyMMdd. The other form is read at positions 0, 3 and 6
            // as dd?MM?yyyy, so any single-character separator works. A zero field from a bad
            // digit makes the DateTime constructor throw.
            if (DBFormat)
            {
                return new DateTime(StringToInt(value.Substring(0, 4)), StringToInt(value.Substring(4, 2)), StringToInt(value.Substring(6, 2)));
            }

            return new DateTime(StringToInt(value.Substring(6, 4)), StringToInt(value.Substring(3, 2)), StringToInt(value.Substring(0, 2)));
        }

        public static DateTime StringToDate(this string value)
        {
            return StringToDate(value, true);
        }

        public static String DateToString(DateTime value)
        {
            return value.ToString("yyyyMMdd");
        }

        public static String DateToString(DateTime value, string Format)
        {
            // Omit tracks whether the current piece of the pattern sits inside single quotes
            // (copied as is, without the quotes) or outside them (tokens expanded). An empty
            // pattern falls back to DateTime.ToString().
            bool Omit = false;

            if (Format == string.Empty) return value.ToString();

            string szDate = string.Empty;
            int i = 0, j = 0;

            //Omitir la parte de la cadena que esta entre comillas simples
            i = Format.IndexOf("'", i);
            // Without quotes the whole pattern is one piece, and the loop below never runs because
            // i + j already equals the pattern length.
            if (i == -1) //No hay comillas
            {
                i = 0;
                j = Format.Length;
            }
            else
            {
                // A pattern that opens with a quote starts in literal mode with its first quoted
                // text. Otherwise the first piece runs from index 0 up to the first quote.
                if (i == 0) Omit = true;
                else
                {
                    j = i;
                    i = -1;
                }

                // From here on, j is the length of the piece that starts at i and ends at the next
                // quote.
                j = Format.IndexOf("'", i = i + 1);
                if(j != -1) j = j - i;
            }

            if (Omit == true)
            {
                szDate += Format.Substring(i, j);
            }
            else
            {
                // Longer tokens are replaced before their shorter prefixes, so "dd" and "MM" give
                // zero-padded numbers and a leftover single "d" or "M" gives the unpadded number.
                // For "yy" the result is the two characters after the first two of the year, which
                // is the last two digits for four-digit years.
                szDate += Format.Substring(i, j).Replace("dd", value.Day.ToString().PadLeft(2, '0')).
                    Replace("d", value.Day.ToString()).
                    Replace("MMMM", "\u0001").
                    Replace("MM", value.Month.ToString().PadLeft(2, '0')).
                    Replace("M", value.Month.ToString()).
                    Replace("yyyy", value.Year.ToString().PadLeft(2, '0')).
                    Replace("yy", value.Year.ToString().Substring(2, 2)).
                    // The month's name goes in last, so the steps above leave its letters alone.
                    Replace("\u0001", CalendarFunctions.GetMonthName(value.Month));
            }

            //Actualiza la posicion inicial si empezó en omitir
            i = Omit == true ? i : 0;

            // Each pass finds the next quote at or after i, flips Omit and takes the text up to
            // the following quote, or to the end of the pattern. For example, "dd 'de' MMMM"
            // yields the expanded "dd ", the literal "de" and the expanded " MMMM", giving the
            // two-digit day, "de" and the month name.
            while ((i + j) < Format.Length)
            {
                //Omitir la parte de la cadena que esta entre comillas simples
                i = Format.IndexOf("'", i);
                if (i == -1) //No hay comillas
                {
                    j = Format.Length;
                }
                else
                {
                    Omit = !Omit;

                    j = Format.IndexOf("'", i = i + 1);
                    if (j != -1) j = j - i; else j = Format.Length - i;
                }

                if (Omit == true)
                {
                    szDate += Format.Substring(i, j);
                }
                else
                {
                    szDate += Format.Substring(i, j).Replace("dd", value.Day.ToString().PadLeft(2, '0')).
                        Replace("d", value.Day.ToString()).
                        Replace("MMMM", "\u0001").
                        Replace("MM", value.Month.ToString().PadLeft(2, '0')).
                        Replace("M", value.Month.ToString()).
                        Replace("yyyy", value.Year.ToString().PadLeft(2, '0')).
                        Replace("yy", value.Year.ToString().Substring(2, 2)).
                        Replace("\u0001", CalendarFunctions.GetMonthName(value.Month));
                }

                i = i + 1;
            }

            return szDate;
        }

        public static DateTime TimeToDate(TimeSpan timeSpan)
        {
            // Uses today's date. The day component of timeSpan is dropped by MergeDateTime.
            return Conversor.MergeDateTime(DateTime.Now, timeSpan);
        }

        public static string NextDayString(string Date, int days)
        {
            // Both the input and the output are compact yyyyMMdd strings. Negative days move back
            // in time.
            DateTime d = Conversor.StringToDate(Date);
            return Conversor.DateToString(d.AddDays(days));
        }

        public static string NextDayString(DateTime Date, int days)
        {
            return Conversor.DateToString(Date.AddDays(days));
        }

        public static DateTime StringToDateTime(string date, string time)
        {
            // An empty time means midnight. A four-character time such as "0830" gives 08:30:00,
            // and seconds are read only when the time has exactly six characters.
            if (time == string.Empty)
            {
                time = "000000";
            }

            int day = StringToInt(date.Substring(6, 2));
            int month = StringToInt(date.Substring(4, 2));
            int year = StringToInt(date.Substring(0, 4));

            int hour = StringToInt(time.Substring(0, 2));
            int min = StringToInt(time.Substring(2, 2));
            int sec = 0;
            if (time.Length == 6)
            {
                sec = StringToInt(time.Substring(4, 2));
            }

            return new DateTime(year, month, day, hour, min, sec);
        }

        public static DateTime MergeDateTime(DateTime date, TimeSpan time)
        {
            // Only the hour, minute and second components of time are used, so a span of 1 day 2 h
            // gives 02:00 and milliseconds are lost.
            return new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds);
        }

        public static string ToPrettyDateFormat(DateTime value)
        {
            // Formats with the pattern held in Utility.Idioma.Miscelanea.DateFormat and appends
            // the weekday initial in angle brackets.
            return string.Format("{0} <{1}>", DateToString(value, Utility.Idioma.Miscelanea.DateFormat), CalendarFunctions.GetDayInitial(value));
        }

        public static string ToPrettyDateFormat(string value, bool fromDBFormat)
        {
            DateTime date;
            if (fromDBFormat)
            {
                date = Conversor.StringToDate(value);
            }
            else
            {
                // The non-compact form here is ddMMyyyy without separators, read at positions 0, 2
                // and 4.
                date = new DateTime(Conversor.StringToInt(value.Substring(4, 4)), Conversor.StringToInt(value.Substring(2, 2)), Conversor.StringToInt(value.Substring(0, 2)));
            }

            return string.Format("{0} <{1}>", DateToString(date, Utility.Idioma.Miscelanea.DateFormat), CalendarFunctions.GetDayInitial(date));
        }

        public static string ToDBDateFormat(string date)
        {
            if (!string.IsNullOrEmpty(date))
            {
                // Rearranges compact yyyyMMdd into "dd/MM/yyyy". Null or empty input gives an
                // empty string.
                return string.Join("/", new string[] { date.Substring(6, 2), date.Substring(4, 2), date.Substring(0, 4) });
            }

            return string.Empty;
        }

        public static string ToDBTimeFormat(string time)
        {
            if (!string.IsNullOrEmpty(time))
            {
                // Needs six characters (hhmmss) and gives "hh:mm:ss".
                return string.Join(":", new string[] { time.Substring(0, 2), time.Substring(2, 2), time.Substring(4, 2) });
            }

            return string.Empty;
        }

        public static string ToDBTimeFormat(string szTime, bool bSec)
        {
            string[] timeParts = null;

            // Unlike the one-argument overload there is no empty check, so the string must have at
            // least six characters, or at least four when bSec is false.
            if (bSec)
            {
                timeParts = new string[]{
                    szTime.Substring(0, 2), 
                    szTime.Substring(2, 2), szTime.Substring(4, 2) };
            }
            else
            {
                timeParts = new string[] { szTime.Substring(0, 2), szTime.Substring(2, 2) };
            }

            return string.Join(":", timeParts);
        }


        public static string FromDBDateFormat(string date)
        {
            string[] dates = date.Split(new char[] { '/' });
            // Turns "dd/MM/yyyy" into yyyyMMdd. Fields are not padded, so single-digit days or
            // months shorten the result.
            return dates[2] + dates[1] + dates[0];
        }

        public static string FromDBTimeFormat(string time)
        {
            string[] times = time.Split(new char[] { ':' });
            return times[0] + times[1] + times[2];
        }

        public static double Round(double value)
        {
            // Rounds to two decimals and steps back 0.01 whenever rounding went up, which amounts
            // to flooring to cents: 2.346 gives 2.34 and -2.344 gives -2.35.
            double rv = Math.Round(value, 2, MidpointRounding.AwayFromZero);
            if (rv > value) rv -= 0.01;
            return rv;
        }

        public static decimal StringToDecimal(string value)
        {
            // Parsing uses the current culture. Only the empty string is caught here.
            if (value != string.Empty)
            {
                return Convert.ToDecimal(value);
            }

            return decimal.Zero;
        }

        public static double StringToDouble(string value)
        {
            // Null, empty and whitespace-only strings give 0.
            if (string.IsNullOrWhiteSpace(value) || string.IsNullOrEmpty(value))
            {
                return 0;
            }

            //Stack Overflow: http://stackoverflow.com/questions/1014636/how-to-convert-a-string-to-double-in-c
            try
            {
                // With exactly one '.', the value is built from its parts so that the dot is
                // always the decimal point whatever the culture. The fraction digits are scaled by
                // 10^-length, and "-3.25" gives -3 - 0.25. The sign is taken from the text rather
                // than from the parsed integer part, so "-0.5" still comes out negative.
                string[] parts = value.Split(new char[] { '.' });
                if (parts.Length == 2)
                {
                    decimal fraction = (decimal)Math.Pow(10, -(parts[1].Length)) * Conversor.StringToInt(parts[1]);
                    return (double)(parts[0].TrimStart().StartsWith("-") ? decimal.Parse(parts[0]) - fraction : decimal.Parse(parts[0]) + fraction);
                }

                // Strings without a dot, or with more than one, are parsed with the current
                // culture's rules. Any parse failure gives 0.
                return double.Parse(value);
            }
            catch
            {
                return 0;
            }
        }

        public static int StringToInt(string value)
        {
            // Accepts only an optional leading '-' followed by digits, as checked by
            // Functions.IsNumeric. Values outside the int range still make Convert.ToInt32 throw.
            if (Functions.IsNumeric(value))//No usar el metodo TryParse, por que al
            {                              //intentar convertir una cadena vacía devuelve
                return Convert.ToInt32(value);//0
            }               

            return 0;
        }

        public static string BoolToString(bool value)
        {
            if (value == false) return "0";
            return "1";
        }

        public static bool StringToBool(string value)
        {
            // Every string other than "0", including null and empty, counts as true.
            return value != "0";
        }

        public static byte[] StringToBytes(string cadena)
        {
            // ASCII encoding turns every non-ASCII character into '?'.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            return ascii.GetBytes(cadena);
        }

        public static string ToDateFormat(string value)
        {
            return ToDateFormat(value, true);
        }

        public static string ToDateFormat(string value, bool FromDBFormat)
        {
            // Compact yyyyMMdd input and separator-less ddMMyyyy input both come out as
            // "dd/MM/yyyy".
            if (FromDBFormat)
            {
                return string.Format("{0}/{1}/{2}", value.Substring(6, 2), value.Substring(4, 2), value.Substring(0, 4));
            }
            else
            {
                return string.Format("{0}/{1}/{2}", value.Substring(0, 2), value.Substring(2, 2), value.Substring(4, 4));
            }
        }

        public static string ToTimeFormat(string value)
        {
            return ToTimeFormat(value, true);
        }

        public static string ToTimeFormat(string value, bool seconds)
        {
            // Null or empty input gives an empty string. Otherwise the string needs six characters
            // with seconds, or four without.
            if(string.IsNullOrEmpty(value)) return string.Empty;
            if (seconds)
            {
                return string.Format("{0}:{1}:{2}", value.Substring(0, 2), value.Substring(2, 2), value.Substring(4, 2));
            }

            return string.Format("{0}:{1}", value.Substring(0, 2), value.Substring(2, 2));
        }

        public static string FromDateFormat(string value)
        {
            return FromDateFormat(value, true);
        }

        public static string FromDateFormat(string value, bool ToDBFormat)
        {
            string[] sday = new string[] { };

            // The first separator found, in the order '/', '-', '.', splits the value. With none
            // of them the array stays empty: the reversing branch then throws
            // IndexOutOfRangeException, and the other branch returns an empty string.
            if (value.Contains("/"))
            {
                sday = value.Split(new char[] { '/' });
            }
            else if (value.Contains("-"))
            {
                sday = value.Split(new char[] { '-' });
            }
            else if (value.Contains("."))
            {
                sday = value.Split(new char[] { '.' });
            }

            if (ToDBFormat)
            {
                // Reverses day-first parts into yyyyMMdd. The other branch keeps the parts in
                // their original order.
                return sday[2] + sday[1] + sday[0];
            }
            else
            {
                return string.Concat(sday);
            }
        }

        public static string FromTimeFormat(string value)
        {
            // Removes every colon, so "08:30:15" gives "083015".
            return string.Concat(value.Split(new char[] { ':' }));
        }
    }
}
