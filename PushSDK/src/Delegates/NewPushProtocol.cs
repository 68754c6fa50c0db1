
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised when a terminal's push protocol is found.
    /// </summary>
    public delegate void NewPushProtocol(object sender, NewPushProtocolEventArgs args);
}
