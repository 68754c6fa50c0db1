using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.ExtensionMethods.ChangeResults
{
    public static class ChangeResultExtensions
    {
        /// <summary>
        /// Compares the incoming items with the held ones by key; a held and an incoming item with
        /// the same key are changed when they are not Equal. The first item of a key counts.
        /// </summary>
        public static ChangeResult<T> ChangedResult<T, TKey>(this IEnumerable<T> held, IEnumerable<T> incoming, Func<T, TKey> key)
        {
            var heldList = (held ?? Enumerable.Empty<T>()).ToList();
            var incomingList = (incoming ?? Enumerable.Empty<T>()).ToList();
            var heldByKey = heldList.GroupBy(key).ToDictionary(g => g.Key, g => g.First());
            var incomingKeys = new HashSet<TKey>(incomingList.Select(key));

            var inserted = incomingList.Where(i => !heldByKey.ContainsKey(key(i))).ToList();
            var deleted = heldList.Where(h => !incomingKeys.Contains(key(h))).ToList();
            var changed = incomingList.Where(i => heldByKey.TryGetValue(key(i), out var h) && !Equals(h, i)).ToList();

            return new ChangeResult<T>(inserted, deleted, changed);
        }
    }
}
