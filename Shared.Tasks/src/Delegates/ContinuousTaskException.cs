using Shared.Exceptions;
using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a continuous task itself fails.
    /// </summary>
    public delegate void ContinuousTaskException(ContinuousTaskCore sender, WatchdogException exception);
}
