namespace PushSDK
{
    /// <summary>
    /// The second catalogue of options, beside OptionType; only its values above zero are
    /// registered, so None, the value of an option before its label is read, is in neither.
    /// </summary>
    public enum OptionEnum
    {
        None = 0,
    }
}
