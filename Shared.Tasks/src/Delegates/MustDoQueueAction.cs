namespace Shared.Tasks.Delegates
{
    /// <summary>
    /// Asked by a queued task manager whether its queue is consumed on this pass.
    /// </summary>
    public delegate bool MustDoQueueAction(object sender);
}
