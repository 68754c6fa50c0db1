namespace CommonData.Communications.StandaloneSDK
{
    /// <summary>
    /// One finger's template on a standalone terminal, with the fingerprint engine version that
    /// made it.
    /// </summary>
    public class StandaloneSDKFingerprint
    {
        public string EmployeeID { get; set; }
        public string FingerID { get; set; }
        public string Template { get; set; }
        public int BiokeyVersion { get; set; }
    }
}
