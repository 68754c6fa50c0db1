
namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with a terminal's options.
    /// </summary>
    public delegate void NewOption(object sender, OptionsEventArgs args);
}
