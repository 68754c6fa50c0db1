
namespace PushSDK.Delegates
{
    /// <summary>
    /// Tells whether the petitions of a company's terminals are logged.
    /// </summary>
    public delegate bool CompanyDevicesLogEnabled(object sender, string dbId);
}
