using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Sorts the list in place by the comparison; the sort is stable: equal items keep their order.
        /// </summary>
        public static void Sort<T>(this IList<T> list, Comparison<T> comparison)
        {
            var ordered = Enumerable.OrderBy(list, item => item, Comparer<T>.Create(comparison)).ToList();
            for (int i = 0; i < ordered.Count; i++)
                list[i] = ordered[i];
        }
    }
}
