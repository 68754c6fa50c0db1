using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a holder takes a new continuous task.
    /// </summary>
    public delegate void NewContinuousTask(object sender, ContinuousTaskCore task);
}
