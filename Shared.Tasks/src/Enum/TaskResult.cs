namespace Shared.Tasks.Enum
{
    /// <summary>
    /// Result of a checked process, as ProcessTaskResult carries it.
    /// </summary>
    public enum TaskResult
    {
    }
}
