
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised for each logged petition of a terminal.
    /// </summary>
    public delegate void NewConnection(object sender, NewConnectionEventArgs args);
}
