using System.Threading;

namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// A resource, known by its key, that at most a given number of threads use at once.
    /// </summary>
    public class LockedResource<TKey>
    {
        private readonly SemaphoreSlim m_semaphore;

        public LockedResource(TKey key, int initialCount, int maxDegreeOfParallelism)
        {
            Key = key;
            m_semaphore = new SemaphoreSlim(initialCount, maxDegreeOfParallelism);
        }

        public TKey Key { get; }
    }
}
