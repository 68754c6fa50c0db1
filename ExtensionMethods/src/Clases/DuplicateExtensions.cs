using System;
using System.Collections.Generic;
using System.Linq;

namespace ExtensionMethods.Clases
{
    /// <summary>
    /// Finds repeated keys in a list and reads a property by its name.
    /// </summary>
    public static class DuplicateExtensions
    {
        /// <summary>
        /// The groups of items whose keys appear more than once.
        /// </summary>
        public static IEnumerable<IGrouping<TKey, TSource>> GetDuplicates<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector,
                                                                                          IEqualityComparer<TKey> comparer = null)
        {
            return source.GroupBy(keySelector, comparer ?? EqualityComparer<TKey>.Default).Where(g => g.Count() > 1);
        }

        /// <summary>
        /// The value of the public property named propertyName, or default when there is none.
        /// </summary>
        public static T GetPropValue<T>(this object source, string propertyName)
        {
            var property = source?.GetType().GetProperty(propertyName);
            return property == null ? default : (T)property.GetValue(source);
        }
    }
}
