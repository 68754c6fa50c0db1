using Shared.Exceptions;
using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a mortal task of a continuous task fails.
    /// </summary>
    public delegate void SubthreadException(MortalTask sender, WatchdogException exception);
}
