using System;
using System.Collections.Generic;

namespace Shared.Common
{
    /// <summary>
    /// An IComparer that compares through the Comparison it is given.
    /// </summary>
    public class ComparisonComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> m_comparison;

        public ComparisonComparer(Comparison<T> comparison)
        {
            m_comparison = comparison ?? throw new ArgumentNullException(nameof(comparison));
        }

        public int Compare(T x, T y) => m_comparison(x, y);
    }
}
