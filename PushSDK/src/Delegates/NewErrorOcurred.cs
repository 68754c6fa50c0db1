
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with an error of the listener.
    /// </summary>
    public delegate void NewErrorOcurred(object sender, object error);
}
