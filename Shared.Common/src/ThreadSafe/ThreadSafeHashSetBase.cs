using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// A hash set that many threads share: every Safe* member holds the set's lock for the whole
    /// operation, and enumerating it walks a copy taken under the lock, so the set may change
    /// while a caller enumerates. The lock is reentrant, so an action applied to an item may use
    /// the set again.
    /// </summary>
    public abstract class ThreadSafeHashSetBase<T> : IEnumerable<T>
    {
        /// <summary>
        /// Work done on an item while the set is locked.
        /// </summary>
        public delegate void ApplyAction(T item);

        protected readonly HashSet<T> m_items;
        protected readonly object m_sync = new object();

        protected ThreadSafeHashSetBase() : this(null)
        {
        }

        protected ThreadSafeHashSetBase(IEqualityComparer<T> comparer)
        {
            m_items = new HashSet<T>(comparer ?? EqualityComparer<T>.Default);
        }

        public int Count
        {
            get { lock (m_sync) return m_items.Count; }
        }

        public bool Contains(T item)
        {
            lock (m_sync) return m_items.Contains(item);
        }

        /// <summary>
        /// With addOrIgnore an item equal to one held is refused and false is returned; without
        /// it the held item is replaced by the new one.
        /// </summary>
        public bool SafeAdd(T item, bool addOrIgnore = true)
        {
            lock (m_sync)
            {
                if (m_items.Add(item))
                    return true;
                if (addOrIgnore)
                    return false;
                m_items.Remove(item);
                m_items.Add(item);
                return true;
            }
        }

        /// <summary>
        /// Adds the item unless an equal one is held, which then stays as it is.
        /// </summary>
        public bool SafeAddOrIgnore(T item) => SafeAdd(item, true);

        /// <summary>
        /// Adds the item or replaces the equal one held.
        /// </summary>
        public void SafeAddOrUpdate(T item) => SafeAddOrUpdate(item, out _);

        public void SafeAddOrUpdate(T item, out bool isAdded)
        {
            lock (m_sync)
            {
                isAdded = !m_items.Remove(item);
                m_items.Add(item);
            }
        }

        public void SafeAddRange(IEnumerable<T> items)
        {
            if (items == null) return;
            lock (m_sync)
            {
                foreach (var item in items)
                {
                    m_items.Remove(item);
                    m_items.Add(item);
                }
            }
        }

        public bool SafeRemove(T item)
        {
            if (item == null) return false;
            lock (m_sync) return m_items.Remove(item);
        }

        /// <returns>How many items were removed.</returns>
        public int SafeRemoveWhere(Func<T, bool> criteria)
        {
            lock (m_sync) return m_items.RemoveWhere(i => criteria(i));
        }

        /// <summary>
        /// The held item equal to item, which may be another instance than the one passed.
        /// </summary>
        public bool SafeTryGetValue(T item, out T value)
        {
            lock (m_sync)
            {
                foreach (var held in m_items)
                {
                    if (m_items.Comparer.Equals(held, item))
                    {
                        value = held;
                        return true;
                    }
                }
            }

            value = default;
            return false;
        }

        public bool SafeTryGetValue(Func<T, bool> criteria, out T value)
        {
            lock (m_sync)
            {
                foreach (var held in m_items)
                {
                    if (criteria(held))
                    {
                        value = held;
                        return true;
                    }
                }
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Runs the action on the held item equal to item; nothing runs when none is held.
        /// </summary>
        public void SafeApplyAction(T item, ApplyAction action)
        {
            lock (m_sync)
            {
                if (SafeTryGetValue(item, out var held))
                    action(held);
            }
        }

        /// <summary>
        /// Runs the action on every item that meets the criteria.
        /// </summary>
        public void SafeApplyAction(Func<T, bool> criteria, ApplyAction action)
        {
            lock (m_sync)
            {
                foreach (var held in m_items.Where(criteria).ToList())
                    action(held);
            }
        }

        public void SafeForEach(Action<T> action)
        {
            foreach (var item in SafeToList())
                action(item);
        }

        public List<T> SafeToList(Func<T, bool> criteria = null)
        {
            lock (m_sync) return m_items.Where(i => criteria == null || criteria(i)).ToList();
        }

        public IEnumerable<T> SafeWhere(Func<T, bool> criteria) => SafeToList(criteria);

        public bool SafeAny(Func<T, bool> criteria = null)
        {
            lock (m_sync) return m_items.Any(i => criteria == null || criteria(i));
        }

        /// <param name="recursion">Kept for the callers; the lock is always reentrant.</param>
        public int SafeCount(Func<T, bool> criteria = null, bool recursion = false)
        {
            lock (m_sync) return m_items.Count(i => criteria == null || criteria(i));
        }

        /// <summary>
        /// Counts the items of type TOther that meet the criteria.
        /// </summary>
        public int SafeCount<TOther>(Func<TOther, bool> criteria, bool recursion = false) where TOther : T
            => SafeOfType(criteria).Count();

        /// <summary>
        /// A copy of the items of type TOther that meet the criteria; a null criteria takes all.
        /// </summary>
        public IEnumerable<TOther> SafeOfType<TOther>(Func<TOther, bool> criteria = null) where TOther : T
        {
            lock (m_sync) return m_items.OfType<TOther>().Where(i => criteria == null || criteria(i)).ToList();
        }

        /// <summary>
        /// Default when none meets the criteria; throws InvalidOperationException when several do.
        /// </summary>
        public T SafeSingleOrDefault(Func<T, bool> criteria)
        {
            lock (m_sync) return m_items.SingleOrDefault(criteria);
        }

        public TOther SafeSingleOrDefault<TOther>(Func<TOther, bool> criteria = null) where TOther : T
            => SafeOfType(criteria).SingleOrDefault();

        /// <summary>
        /// Projects the items that meet the criteria; with distinct, repeated results come once.
        /// </summary>
        public IEnumerable<TResult> SafeSelectWhere<TResult>(Func<T, bool> criteria, Func<T, TResult> projection, bool distinct = false)
        {
            var selection = SafeWhere(criteria).Select(projection);
            return (distinct ? selection.Distinct() : selection).ToList();
        }

        /// <summary>
        /// Groups a copy of the items by key; keys gives each key once.
        /// </summary>
        public ILookup<TKey, T> AsLookup<TKey>(Func<T, TKey> keySelector, out IEnumerable<TKey> keys)
        {
            var lookup = SafeToList().ToLookup(keySelector);
            keys = lookup.Select(g => g.Key).ToList();
            return lookup;
        }

        public IEnumerator<T> GetEnumerator() => SafeToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
