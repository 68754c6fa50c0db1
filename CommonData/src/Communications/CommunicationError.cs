namespace CommonData.Communications
{
    /// <summary>
    /// An error reported by a terminal: the SDK's error code and its text.
    /// </summary>
    public class CommunicationError
    {
        public DeviceError Error { get; set; }

        public string ErrorDescription { get; set; }
    }
}
