using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Position of the first item equal to item, or -1.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            var index = 0;
            foreach (var current in source)
            {
                if (EqualityComparer<T>.Default.Equals(current, item))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Position of the first item that matches the predicate, or -1.
        /// </summary>
        public static int FindIndex<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var current in source)
            {
                if (predicate(current))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Sorts by a comparison of two items (negative, zero or positive, as Compare).
        /// </summary>
        public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> source, Func<T, T, int> comparison)
        {
            return source.OrderBy(item => item, Comparer<T>.Create((a, b) => comparison(a, b)));
        }

        /// <summary>
        /// The items in consecutive groups of at most size items, in their order.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            var batch = new List<T>(size);
            foreach (var item in source)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }

            if (batch.Count > 0)
                yield return batch;
        }
    }
}
