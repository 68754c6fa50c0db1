using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the employee photos a terminal pushed.
    /// </summary>
    public delegate void NewEmployeePhoto(object sender, PushSDKArgs<EmployeePhoto> args);
}
