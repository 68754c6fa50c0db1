namespace CommonData.Communications.StandaloneSDK
{
    /// <summary>
    /// A work code (event) offered on a standalone terminal's keypad.
    /// </summary>
    public class StandaloneSDKEvent
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
