using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Asked by a queued task manager whether a task runs now instead of waiting in the queue.
    /// </summary>
    public delegate bool MustProcess(object sender, MortalTask task);
}
