using System;
using System.Threading;

namespace Shared.Common
{
    /// <summary>
    /// Holds the read lock of a ReaderWriterLockSlim from construction until Dispose, for a using
    /// block; throws TimeoutException when the lock is not had within the timeout (milliseconds).
    /// </summary>
    public sealed class ReadLockSlim : IDisposable
    {
        private readonly ReaderWriterLockSlim m_lock;

        public ReadLockSlim(ReaderWriterLockSlim rwLock, int millisecondsTimeout)
        {
            if (!rwLock.TryEnterReadLock(millisecondsTimeout))
            {
                throw new TimeoutException("The read lock was not had within " + millisecondsTimeout + " ms.");
            }
            m_lock = rwLock;
        }

        public void Dispose()
        {
            m_lock.ExitReadLock();
        }
    }
}
