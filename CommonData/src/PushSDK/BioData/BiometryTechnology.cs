namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// The sensing technology behind a biometric kind, when it has one.
    /// </summary>
    public enum BiometryTechnology
    {
        Undefined = 0,
        Fingerprint,
        NearInfrared,
        VisibleLight,
    }
}
