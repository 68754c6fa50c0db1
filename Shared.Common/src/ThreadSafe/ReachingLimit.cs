namespace Shared.Common.ThreadSafe
{
    /// <summary>
    /// Tells whether a sequence key (such as a command id) has reached the end of its range.
    /// </summary>
    public delegate bool ReachingLimit(int idCommand);
}
