namespace Shared.Common
{
    /// <summary>
    /// The process an exception report is attributed to.
    /// </summary>
    public enum ProcessType
    {
        Task,
        Communications,
        ClosureProcess
    }
}
