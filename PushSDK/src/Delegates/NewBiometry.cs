using CommonData.PushSDK.BioData;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the biometric templates a terminal pushed.
    /// </summary>
    public delegate void NewBiometry(object sender, PushSDKArgs<UnifiedBioData> args);
}
