using System;
using System.Collections.Generic;
using System.Linq;

namespace ExtensionMethods
{
    /// <summary>
    /// Small helpers on numbers, dates and lists.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// The Monday of the date's week (weeks start on Monday), at 00:00.
        /// </summary>
        public static DateTime GetStartOfWeek(this DateTime date)
        {
            var diff = (7 + (date.DayOfWeek - DayOfWeek.Monday)) % 7;
            return date.Date.AddDays(-diff);
        }

        public static bool IsOdd(this int value) => value % 2 != 0;

        public static bool IsEven(this int value) => value % 2 == 0;

        /// <summary>
        /// Whether the list holds an odd number of items (the punch lists of a day: one entry lacks its exit).
        /// </summary>
        public static bool IsOdd<T>(this ICollection<T> items) => items.Count.IsOdd();

        /// <summary>
        /// Whether the list holds an even number of items; an empty list counts as even only when emptyIsEven is set.
        /// </summary>
        public static bool IsEven<T>(this ICollection<T> items, bool emptyIsEven) => items.Count == 0 ? emptyIsEven : items.Count.IsEven();

        /// <summary>
        /// The number as digits only, with no group separators ("1234").
        /// </summary>
        public static string ToNumericString(this int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// The number written in hexadecimal digits (upper case), e.g. 30 gives "1E".
        /// </summary>
        public static string ToHexadecimal(this int value) => value.ToString("X");

        /// <summary>
        /// Passes the value through a step, so a step can be chained inside an expression.
        /// </summary>
        public static TResult Chain<TSource, TResult>(this TSource value, Func<TSource, TResult> step) => step(value);

        /// <summary>
        /// Adds the items when there are any; a null sequence adds nothing.
        /// </summary>
        public static void AddSafe<T>(this List<T> list, IEnumerable<T> items)
        {
            if (list != null && items != null) list.AddRange(items);
        }

        /// <summary>
        /// The folder of the program's own assembly.
        /// </summary>
        public static string GetAssemblyDirectory() =>
            System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// The nearest element before <paramref name="item"/> in <paramref name="list"/> (or the item
        /// itself, when <paramref name="includeItem"/>) that meets <paramref name="predicate"/>; null if none.
        /// </summary>
        public static T Anterior<T>(this T item, IList<T> list, Func<T, bool> predicate, bool includeItem) where T : class
        {
            for (int i = list.IndexOf(item) - (includeItem ? 0 : 1); i >= 0; i--)
                if (predicate(list[i]))
                    return list[i];
            return null;
        }
    }
}
