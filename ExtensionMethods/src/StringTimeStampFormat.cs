namespace ExtensionMethods
{
    /// <summary>
    /// Layout of a time written without separators: hms is "HHmmss", hm is "HHmm".
    /// </summary>
    public enum StringTimeStampFormat
    {
        hms = 0,
        hm = 1,
    }
}
