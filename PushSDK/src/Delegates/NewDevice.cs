
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised when a terminal is given its server name.
    /// </summary>
    public delegate void NewDevice(object sender, NewDeviceEventArgs args);
}
