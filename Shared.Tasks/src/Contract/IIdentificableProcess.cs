namespace Shared.Tasks.Contract
{
    /// <summary>
    /// A process known by its id.
    /// </summary>
    public interface IIdentificableProcess
    {
        string ProcessId { get; }
    }
}
