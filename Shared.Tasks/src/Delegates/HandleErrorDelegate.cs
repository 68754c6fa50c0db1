using Shared.Exceptions;

namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Receives every error that the WatchDog, its holders and their tasks report.
    /// </summary>
    public delegate void HandleErrorDelegate(WatchdogException exception);
}
