using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// A first-in first-out queue that many threads share; every Safe* member holds the queue's
    /// lock, and enumerating it walks a copy.
    /// </summary>
    public class ThreadSafeQueue<T> : IEnumerable<T>, IDisposable
    {
        private readonly Queue<T> m_items = new Queue<T>();
        private readonly object m_sync = new object();

        public int Count
        {
            get { lock (m_sync) return m_items.Count; }
        }

        /// <summary>
        /// With addOrIgnore an item equal to one already queued is not queued again.
        /// </summary>
        /// <returns>Whether the item was queued.</returns>
        public bool SafeEnqueue(T item, bool addOrIgnore = false)
        {
            lock (m_sync)
            {
                if (addOrIgnore && m_items.Contains(item))
                    return false;
                m_items.Enqueue(item);
                return true;
            }
        }

        /// <summary>
        /// Takes up to count items from the head, in their queued order.
        /// </summary>
        public IEnumerable<T> SafeDequeue(int count)
        {
            var result = new List<T>();
            lock (m_sync)
            {
                while (result.Count < count && m_items.Count > 0)
                    result.Add(m_items.Dequeue());
            }

            return result;
        }

        public bool SafeTryPeek(out T item)
        {
            lock (m_sync)
            {
                if (m_items.Count > 0)
                {
                    item = m_items.Peek();
                    return true;
                }
            }

            item = default;
            return false;
        }

        public IEnumerable<TOther> SafeOfType<TOther>(Func<TOther, bool> criteria = null) where TOther : T
        {
            lock (m_sync) return m_items.OfType<TOther>().Where(i => criteria == null || criteria(i)).ToList();
        }

        /// <param name="recursion">Kept for the callers; the lock is always reentrant.</param>
        public int SafeCount<TOther>(Func<TOther, bool> criteria, bool recursion = false) where TOther : T
            => SafeOfType(criteria).Count();

        public IEnumerator<T> GetEnumerator()
        {
            lock (m_sync) return m_items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            lock (m_sync) m_items.Clear();
        }
    }
}
