using Shared.Tasks.Core;
using Shared.Tasks.Events;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised when a mortal task ends, with its result and the error it raised, if any.
    /// </summary>
    public delegate void ProcessCompleted(MortalTask sender, MortalTaskCompletedEventArgs args);
}
