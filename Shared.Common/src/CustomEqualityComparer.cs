using System;
using System.Collections.Generic;

namespace Shared.Common
{
    /// <summary>
    /// Equality given by a function. Items that are equal must hash alike, so with no hash
    /// function every item hashes to the same bucket and only the function decides.
    /// </summary>
    public class CustomEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> m_equals;
        private readonly Func<T, int> m_hash;

        public CustomEqualityComparer(Func<T, T, bool> equals, Func<T, int> hash = null)
        {
            m_equals = equals;
            m_hash = hash;
        }

        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return m_equals(x, y);
        }

        public int GetHashCode(T obj) => m_hash == null || obj == null ? 0 : m_hash(obj);
    }
}
