using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the operations a terminal pushed.
    /// </summary>
    public delegate void NewOperation(object sender, PushSDKArgs<Operation> args);
}
