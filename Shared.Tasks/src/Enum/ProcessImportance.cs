namespace Shared.Tasks.Enum
{
    /// <summary>
    /// How much a continuous task matters to the program that runs it.
    /// </summary>
    public enum ProcessImportance
    {
        Ephemeral,
        Low
    }
}
