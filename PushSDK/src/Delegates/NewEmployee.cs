using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the employees a terminal pushed.
    /// </summary>
    public delegate void NewEmployee(object sender, PushSDKArgs<Employee> args);
}
