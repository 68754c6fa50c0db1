namespace NorreTra.Punches
{
    /// <summary>
    /// Times a closure run when the standalone setting TimeTrackClosureProcess is on; nothing
    /// reads it yet.
    /// </summary>
    public class TimeTracker
    {
    }
}
