namespace CommonData.AccessSettings
{
    /// <summary>
    /// GroupSlots is 0, so a default value means the group's slots are used.
    /// </summary>
    public enum AccessMode
    {
        UserSlots = 1,
        GroupSlots = 0,
    }
}
