namespace Shared.Exceptions
{
    /// <summary>
    /// Kind of a WatchdogException.
    /// </summary>
    public enum TypeOfException
    {
        GeneralWatchdogException
    }
}
