using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the attendance photos a terminal pushed.
    /// </summary>
    public delegate void NewPhoto(object sender, PushSDKArgs<Photo> args);
}
