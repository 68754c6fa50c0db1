using CommonData.PushSDK;

namespace PushSDK.Delegates
{
    /// <summary>
    /// Raised with the fingerprints a terminal pushed.
    /// </summary>
    public delegate void NewFingerprint(object sender, PushSDKArgs<Fingerprint> args);
}
