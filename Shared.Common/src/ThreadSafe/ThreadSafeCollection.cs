using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// An ordered list that many threads share: every Safe* member holds the list's lock for the
    /// whole operation and enumerating walks a copy taken under the lock. The lock is reentrant, so
    /// an action applied to an item may use the list again (the recursion flags are kept for the
    /// callers that pass them). Initialize runs from the constructor, so a derived list can seed
    /// its items.
    /// </summary>
    public class ThreadSafeCollection<T> : IEnumerable<T>, IDisposable
    {
        protected readonly List<T> m_items = new List<T>();
        protected readonly object m_sync = new object();

        public ThreadSafeCollection()
        {
            Initialize();
        }

        public ThreadSafeCollection(IEnumerable<T> items) : this()
        {
            if (items != null) SafeAddRange(items);
        }

        protected virtual void Initialize()
        {
        }

        public int Count
        {
            get { lock (m_sync) return m_items.Count; }
        }

        public bool IsEmpty => Count == 0;

        public T this[int index]
        {
            get { lock (m_sync) return m_items[index]; }
            set { lock (m_sync) m_items[index] = value; }
        }

        /// <summary>
        /// Replaces the first item equal to the given one, or adds it at the end.
        /// </summary>
        public void SafeAddOrUpdate(T item)
        {
            lock (m_sync) UnsafeAddOrUpdate(item);
        }

        /// <summary>
        /// SafeAddOrUpdate without the lock, for a list no other thread sees yet.
        /// </summary>
        public void UnsafeAddOrUpdate(T item)
        {
            var index = m_items.IndexOf(item);
            if (index < 0) m_items.Add(item);
            else m_items[index] = item;
        }

        /// <summary>
        /// Adds the item unless an equal one is held; true when it was added.
        /// </summary>
        public bool SafeAddOrIgnore(T item)
        {
            lock (m_sync)
            {
                if (m_items.Contains(item)) return false;
                m_items.Add(item);
                return true;
            }
        }

        public void SafeAddRange(IEnumerable<T> items)
        {
            lock (m_sync) m_items.AddRange(items);
        }

        public bool SafeRemove(T item)
        {
            lock (m_sync) return m_items.Remove(item);
        }

        public void SafeRemoveAt(int index)
        {
            lock (m_sync) m_items.RemoveAt(index);
        }

        public void SafeRemoveAll()
        {
            lock (m_sync) m_items.Clear();
        }

        public int SafeRemoveAll(Func<T, bool> criteria)
        {
            lock (m_sync) return m_items.RemoveAll(i => criteria(i));
        }

        public void SafeReplaceAt(int index, T item)
        {
            lock (m_sync) m_items[index] = item;
        }

        public T SafeGetAt(int index)
        {
            lock (m_sync) return m_items[index];
        }

        /// <summary>
        /// Index of the first item the criteria accepts, or -1.
        /// </summary>
        public int SafeIndexOf(Func<T, bool> criteria)
        {
            lock (m_sync) return m_items.FindIndex(i => criteria(i));
        }

        public void SafeSort()
        {
            lock (m_sync) m_items.Sort();
        }

        public bool SafeContains(T item)
        {
            lock (m_sync) return m_items.Contains(item);
        }

        public bool SafeContains(bool recursion, T item) => SafeContains(item);

        public bool SafeAll(Func<T, bool> criteria)
        {
            lock (m_sync) return m_items.All(criteria);
        }

        public bool SafeAny(Func<T, bool> criteria = null)
        {
            lock (m_sync) return criteria == null ? m_items.Any() : m_items.Any(criteria);
        }

        public int SafeCount(Func<T, bool> criteria = null)
        {
            lock (m_sync) return criteria == null ? m_items.Count : m_items.Count(criteria);
        }

        public T SafeSingleOrDefault(Func<T, bool> criteria = null)
        {
            lock (m_sync) return criteria == null ? m_items.SingleOrDefault() : m_items.SingleOrDefault(criteria);
        }

        public T SafeLast()
        {
            lock (m_sync) return m_items.Last();
        }

        public List<T> SafeToList(Func<T, bool> criteria = null)
        {
            lock (m_sync) return criteria == null ? m_items.ToList() : m_items.Where(criteria).ToList();
        }

        public List<TResult> SafeToList<TResult>(Func<T, bool> criteria, Func<T, TResult> projection)
        {
            lock (m_sync) return m_items.Where(i => criteria == null || criteria(i)).Select(projection).ToList();
        }

        public T[] SafeToArray()
        {
            lock (m_sync) return m_items.ToArray();
        }

        public IEnumerable<T> SafeWhere(Func<T, bool> criteria) => SafeToList(criteria);

        public List<TResult> SafeSelect<TResult>(Func<T, TResult> projection)
        {
            lock (m_sync) return m_items.Select(projection).ToList();
        }

        /// <summary>
        /// Runs the action on every item, under the lock.
        /// </summary>
        public void SafeApplyAction(Action<T> action, bool recursion = false)
        {
            lock (m_sync) m_items.ToList().ForEach(action);
        }

        /// <summary>
        /// Runs the action on the held item equal to the given one, if any.
        /// </summary>
        public void SafeApplyAction(T item, Action<T> action, bool recursion = false)
        {
            lock (m_sync)
            {
                var index = m_items.IndexOf(item);
                if (index >= 0) action(m_items[index]);
            }
        }

        public void SafeApplyAction(Func<T, bool> criteria, Action<T> action, bool recursion = false)
        {
            lock (m_sync) m_items.Where(criteria).ToList().ForEach(action);
        }

        /// <summary>
        /// Empties the list; an item that is disposable is disposed first.
        /// </summary>
        public virtual void Dispose()
        {
            lock (m_sync)
            {
                m_items.OfType<IDisposable>().ToList().ForEach(i => i.Dispose());
                m_items.Clear();
            }
        }

        public IEnumerator<T> GetEnumerator() => SafeToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
