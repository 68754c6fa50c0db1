using System.Collections.Generic;

namespace Shared.Common.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Puts the value under the key: added when the key is new, replacing the old value otherwise.
        /// </summary>
        public static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
