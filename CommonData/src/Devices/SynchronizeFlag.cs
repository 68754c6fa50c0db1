namespace CommonData.Devices
{
    /// <summary>
    /// Where a synchronization command (CHECK, CLEAR) stands.
    /// </summary>
    public enum SynchronizeFlag
    {
        None = 0,
        Sent,
        Received,
    }
}
