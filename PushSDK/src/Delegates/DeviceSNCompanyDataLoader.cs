
namespace PushSDK.Delegates
{
    /// <summary>
    /// Gives the database id (index 0) and company name (index 1) of a terminal's serial number.
    /// </summary>
    public delegate string[] DeviceSNCompanyDataLoader(object sender, string deviceSN);
}
