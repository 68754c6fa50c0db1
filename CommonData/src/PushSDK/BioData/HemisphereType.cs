namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Bio number of the paired biometrics (palm, retina): which side.
    /// </summary>
    public enum HemisphereType
    {
        Left = 0,
        Right = 1,
    }
}
