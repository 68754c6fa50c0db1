using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a holder has stopped and drops a continuous task.
    /// </summary>
    public delegate void RemovedContinuousTask(object sender, ContinuousTaskCore task);
}
