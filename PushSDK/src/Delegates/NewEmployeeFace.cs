using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the faces a terminal pushed.
    /// </summary>
    public delegate void NewEmployeeFace(object sender, PushSDKArgs<Face> args);
}
