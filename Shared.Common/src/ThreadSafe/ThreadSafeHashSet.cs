using System.Collections.Generic;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// The thread-safe hash set the locators and the task scheduler keep their items in.
    /// </summary>
    public class ThreadSafeHashSet<T> : ThreadSafeHashSetBase<T>
    {
        public ThreadSafeHashSet()
        {
        }

        public ThreadSafeHashSet(IEqualityComparer<T> comparer) : base(comparer)
        {
        }
    }
}
