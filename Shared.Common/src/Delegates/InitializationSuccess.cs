namespace Shared.Common.Delegates
{
    /// <summary>
    /// Raised once a listener has tried to start, telling whether it is listening.
    /// </summary>
    public delegate void InitializationSuccess(object sender, bool success);
}
