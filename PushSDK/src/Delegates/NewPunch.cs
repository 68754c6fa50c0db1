using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the punches a terminal pushed.
    /// </summary>
    public delegate void NewPunch(object sender, PushSDKArgs<Punch> args);
}
