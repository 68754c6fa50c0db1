namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Finger number of a fingerprint or finger vein template (0 to 9), right hand first: the
    /// fingerprint control (FingerprintEditing) lists finger 0 as the right thumb and 9 as the
    /// left little finger, and marks them on the hands picture by these names.
    /// </summary>
    public enum FingerType
    {
        Right_Thumb = 0,
        Right_ForeFinger = 1,
        Right_MiddleFinger = 2,
        Right_RingFinger = 3,
        Right_Pinkie = 4,
        Left_Thumb = 5,
        Left_ForeFinger = 6,
        Left_MiddleFinger = 7,
        Left_RingFinger = 8,
        Left_Pinkie = 9,
        // Every finger, as a pending change of all the employee's fingerprints (BiometryDBManager).
        All = 10,
    }
}
