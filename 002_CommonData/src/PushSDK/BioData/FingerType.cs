namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Finger number of a fingerprint or finger vein template (0 to 9), left hand first.
    /// </summary>
    public enum FingerType
    {
        LeftLittle = 0,
        LeftRing = 1,
        LeftMiddle = 2,
        LeftIndex = 3,
        LeftThumb = 4,
        RightThumb = 5,
        RightIndex = 6,
        RightMiddle = 7,
        RightRing = 8,
        RightLittle = 9,
        // Every finger, as a pending change of all the employee's fingerprints (BiometryDBManager).
        All = 10,
    }
}
