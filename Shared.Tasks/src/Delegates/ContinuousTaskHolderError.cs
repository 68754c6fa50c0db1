using Shared.Exceptions;
using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a holder of continuous tasks fails.
    /// </summary>
    public delegate void ContinuousTaskHolderError(ContinuousTaskHolder holder, WatchdogException exception);
}
