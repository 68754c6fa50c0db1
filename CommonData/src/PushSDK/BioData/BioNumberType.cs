namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Bio number of the biometrics that a person has only one of.
    /// </summary>
    public enum BioNumberType
    {
        Unique = 0,
        FaceId = 1,
    }
}
