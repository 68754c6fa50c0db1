using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// A dictionary that many threads share: every Safe* member holds its lock for the whole
    /// operation and enumerating walks a copy. A key selector lets values be added by themselves;
    /// a derived dictionary may hand out sequence keys (SafeGetKey) and choose its storage
    /// (InitializeDictionary, for example a sorted one).
    /// </summary>
    public class ThreadSafeDictionary<TKey, TValue> : ThreadSafeDictionaryBase<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>, IDisposable
    {
        protected IDictionary<TKey, TValue> m_dictionary;
        protected readonly object m_sync = new object();
        private readonly KeySelector m_keySelector;
        private readonly ReachingLimit m_isReachingTheLimit;

        public ThreadSafeDictionary()
        {
            InitializeDictionary();
        }

        public ThreadSafeDictionary(KeySelector keySelector) : this()
        {
            m_keySelector = keySelector;
        }

        public ThreadSafeDictionary(ReachingLimit isReachingTheLimit) : this()
        {
            m_isReachingTheLimit = isReachingTheLimit;
        }

        protected virtual void InitializeDictionary()
        {
            m_dictionary = new Dictionary<TKey, TValue>();
        }

        /// <summary>
        /// The first key of the sequence that SafeGetKey hands out.
        /// </summary>
        public TKey InitialKey { get; set; }

        public int Count
        {
            get { lock (m_sync) return m_dictionary.Count; }
        }

        /// <summary>
        /// Moves key to the next one of the sequence; a derived dictionary says how.
        /// </summary>
        protected virtual void SafeSequenceKey(ref TKey key, TValue value)
        {
        }

        /// <summary>
        /// The next sequence key for the value. Throws when the sequence has reached its limit.
        /// </summary>
        public void SafeGetKey(ref TKey key, TValue value)
        {
            lock (m_sync)
            {
                SafeSequenceKey(ref key, value);
                if (m_isReachingTheLimit != null && key is int number && m_isReachingTheLimit(number))
                    throw new InvalidOperationException($"The key sequence has reached its limit ({number}).");
            }
        }

        private TKey KeyOf(TValue value) =>
            m_keySelector != null ? m_keySelector(value) : throw new InvalidOperationException("This dictionary has no key selector.");

        public void SafeAddOrUpdate(TKey key, TValue value)
        {
            lock (m_sync) m_dictionary[key] = value;
        }

        public void SafeAddOrUpdate(TValue value) => SafeAddOrUpdate(KeyOf(value), value);

        public bool SafeAddOrIgnore(TKey key, TValue value)
        {
            lock (m_sync)
            {
                if (m_dictionary.ContainsKey(key)) return false;
                m_dictionary.Add(key, value);
                return true;
            }
        }

        public bool SafeAddOrIgnore(TValue value) => SafeAddOrIgnore(KeyOf(value), value);

        public bool SafeRemoveKey(TKey key)
        {
            lock (m_sync) return m_dictionary.Remove(key);
        }

        public bool SafeRemoveValue(TValue value)
        {
            lock (m_sync)
            {
                var keys = m_dictionary.Where(p => Equals(p.Value, value)).Select(p => p.Key).ToList();
                keys.ForEach(k => m_dictionary.Remove(k));
                return keys.Any();
            }
        }

        /// <summary>
        /// Removes the values the criteria accepts; gives how many.
        /// </summary>
        public int SafeRemove(Func<TValue, bool> criteria)
        {
            lock (m_sync)
            {
                var keys = m_dictionary.Where(p => criteria(p.Value)).Select(p => p.Key).ToList();
                keys.ForEach(k => m_dictionary.Remove(k));
                return keys.Count;
            }
        }

        public bool SafeTryGet(TKey key, out TValue value)
        {
            lock (m_sync) return m_dictionary.TryGetValue(key, out value);
        }

        public bool SafeTryGet(TKey key, out TValue value, bool recursion) => SafeTryGet(key, out value);

        /// <summary>
        /// True when the key holds a value equal to the expected one; value is what it holds.
        /// </summary>
        public bool SafeTryGet(TKey key, TValue expected, out TValue value) =>
            SafeTryGet(key, out value) && EqualityComparer<TValue>.Default.Equals(value, expected);

        public TValue SafeGetValue(TKey key) => SafeTryGet(key, out var value) ? value : default;

        public bool SafeContainsKey(TKey key)
        {
            lock (m_sync) return m_dictionary.ContainsKey(key);
        }

        public bool SafeContainsAnyKey(IEnumerable<TKey> keys, bool recursion = false)
        {
            lock (m_sync) return keys.Any(m_dictionary.ContainsKey);
        }

        /// <summary>
        /// Whether every one of the values is held.
        /// </summary>
        public bool SafeContainsValues(params TValue[] values)
        {
            lock (m_sync)
                return values.All(v => m_dictionary.Values.Contains(v));
        }

        public bool SafeContainsEquals(TValue value, IEqualityComparer<TValue> comparer)
        {
            lock (m_sync) return m_dictionary.Values.Contains(value, comparer);
        }

        /// <summary>
        /// Whether the value itself is held (under any key).
        /// </summary>
        public bool SafeContains(TValue value)
        {
            lock (m_sync) return m_dictionary.Values.Contains(value);
        }

        public bool SafeAny(Func<TValue, bool> criteria = null)
        {
            lock (m_sync) return m_dictionary.Values.Any(v => criteria == null || criteria(v));
        }

        /// <summary>
        /// The value at the position, in the dictionary's order. Throws when there is none.
        /// </summary>
        public TValue SafeElementAt(int index)
        {
            lock (m_sync) return m_dictionary.Values.ElementAt(index);
        }

        /// <summary>
        /// Runs the action on each value, on a copy taken under the lock, so the action may change
        /// the dictionary.
        /// </summary>
        public void SafeForEach(Action<TValue> action)
        {
            foreach (var value in SafeGetValues())
                action(value);
        }

        public List<TValue> SafeGetValues(Func<TValue, bool> criteria = null)
        {
            lock (m_sync) return m_dictionary.Values.Where(v => criteria == null || criteria(v)).ToList();
        }

        /// <summary>
        /// The first keys, in the dictionary's order, up to max when given.
        /// </summary>
        public List<TKey> SafeSelectKeys(int? max = null)
        {
            lock (m_sync) return m_dictionary.Keys.Take(max ?? int.MaxValue).ToList();
        }

        /// <summary>
        /// The first entries, in the dictionary's order, while the criteria accepts their values
        /// and up to maxCommandsThreshold of them. They stay in the dictionary.
        /// </summary>
        public List<KeyValuePair<TKey, TValue>> SafeTakeValues(Func<TValue, bool> criteria = null, int? maxCommandsThreshold = null)
        {
            lock (m_sync)
                return m_dictionary.TakeWhile(p => criteria == null || criteria(p.Value))
                                   .Take(maxCommandsThreshold ?? int.MaxValue)
                                   .ToList();
        }

        public TAccumulate SafeAggregate<TAccumulate>(IEnumerable<KeyValuePair<TKey, TValue>> entries, TAccumulate seed,
                                                      Func<TAccumulate, KeyValuePair<TKey, TValue>, TAccumulate> func)
        {
            lock (m_sync) return entries.Aggregate(seed, func);
        }

        /// <summary>
        /// Runs the action on the held value equal to the given one, if any.
        /// </summary>
        public void SafeApplyAction(TValue value, Action<TValue> action)
        {
            lock (m_sync)
                foreach (var held in m_dictionary.Values.Where(v => EqualityComparer<TValue>.Default.Equals(v, value)).ToList())
                    action(held);
        }

        /// <summary>
        /// Adds the value when its key is missing, then runs the action on the held one, telling it
        /// whether it was new.
        /// </summary>
        public void SafeApplyAction(TValue value, Action<TValue, bool, ThreadSafeDictionary<TKey, TValue>> action)
        {
            lock (m_sync)
            {
                var key = KeyOf(value);
                var isNew = !m_dictionary.TryGetValue(key, out var held);
                if (isNew) m_dictionary[key] = held = value;
                action(held, isNew, this);
            }
        }

        public void SafeApplyAction(Func<TValue, bool> criteria, ApplyAction action)
        {
            lock (m_sync) m_dictionary.Values.Where(criteria).ToList().ForEach(v => action(v));
        }

        /// <summary>
        /// Runs the action on each held value that meets the criteria; none of them is new.
        /// </summary>
        public void SafeApplyAction(Func<TValue, bool> criteria, Action<TValue, bool, ThreadSafeDictionary<TKey, TValue>> action)
        {
            lock (m_sync) m_dictionary.Values.Where(criteria).ToList().ForEach(v => action(v, false, this));
        }

        public void SafeApplyAction(Action<TValue> action)
        {
            lock (m_sync) m_dictionary.Values.ToList().ForEach(action);
        }

        public void SafeRemoveAll()
        {
            lock (m_sync) m_dictionary.Clear();
        }

        /// <summary>
        /// Empties the dictionary; a value that is disposable is disposed first.
        /// </summary>
        public virtual void Dispose()
        {
            lock (m_sync)
            {
                m_dictionary.Values.OfType<IDisposable>().ToList().ForEach(v => v.Dispose());
                m_dictionary.Clear();
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (m_sync) return m_dictionary.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
