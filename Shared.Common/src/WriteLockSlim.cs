using System;
using System.Threading;

namespace Shared.Common
{
    /// <summary>
    /// Holds the write lock of a ReaderWriterLockSlim from construction until Dispose, for a using
    /// block; throws TimeoutException when the lock is not had within the timeout (milliseconds).
    /// </summary>
    public sealed class WriteLockSlim : IDisposable
    {
        private readonly ReaderWriterLockSlim m_lock;

        public WriteLockSlim(ReaderWriterLockSlim rwLock, int millisecondsTimeout)
        {
            if (!rwLock.TryEnterWriteLock(millisecondsTimeout))
            {
                throw new TimeoutException("The write lock was not had within " + millisecondsTimeout + " ms.");
            }
            m_lock = rwLock;
        }

        public void Dispose()
        {
            m_lock.ExitWriteLock();
        }
    }
}
