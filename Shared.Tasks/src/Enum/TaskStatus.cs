namespace Shared.Tasks.Enum
{
    /// <summary>
    /// Life cycle of a continuous task (Stopped, Running, Stopping, Failed) and of a mortal task
    /// (Scheduled, Running, Completed, Ignored, Failed ...).
    /// </summary>
    public enum TaskStatus
    {
        Stopped,
        Scheduled,
        Running,
        Executing,
        Stopping,
        Completed,
        RanToCompletion,
        Canceled,
        Ignored,
        Aborted,
        Failed
    }
}
