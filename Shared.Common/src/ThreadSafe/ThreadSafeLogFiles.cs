namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// Log files kept by key (SafeSequenceKey); each file handed to SafeLogFile is stored under its key
    /// and written by DoWork while that key's entry is held, so two writers never share a file;
    /// the entry is dropped once written.
    /// </summary>
    public abstract class ThreadSafeLogFiles<TLogFile> : ThreadSafeDictionary<string, TLogFile>
    {
        public virtual void SafeLogFile(TLogFile logFile)
        {
            string key = null;
            SafeGetKey(ref key, logFile);
            SafeAddOrUpdate(key, logFile);
            SafeApplyAction(logFile, DoWork);
            SafeRemoveKey(key);
        }

        protected abstract void DoWork(TLogFile logFile);
    }
}
