namespace Shared.Tasks.Enum
{
    /// <summary>
    /// How a mortal task ended, as its completion event reports it.
    /// </summary>
    public enum AsyncTaskResult
    {
        Successful,
        Failed,
        Canceled
    }
}
