namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// The work a thread-safe dictionary does on its values while it holds its lock, and how it
    /// finds the key of a value.
    /// </summary>
    public abstract class ThreadSafeDictionaryBase<TKey, TValue>
    {
        public delegate void ApplyAction(TValue value);

        public delegate TKey KeySelector(TValue value);
    }
}
