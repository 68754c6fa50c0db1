using CommonData.Devices;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised when a terminal asks for its commands.
    /// </summary>
    public delegate void NewGetRequest(object sender, PushSDKArgs<DeviceStatus> args);
}
