
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised when a terminal sends its configuration.
    /// </summary>
    public delegate void NewConfiguration(object sender, NewConfigurationEventArgs args);
}
