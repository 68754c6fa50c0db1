using Shared.Tasks.Core;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Raised about one mortal task: its state changed, it was scheduled or it must start.
    /// </summary>
    public delegate void MortalTaskEvent(object sender, MortalTask task);
}
