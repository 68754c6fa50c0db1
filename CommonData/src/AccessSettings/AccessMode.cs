namespace CommonData.AccessSettings
{
    /// <summary>
    /// GroupSlots is 0, so a default value means the group's slots are used.
    /// </summary>
    public enum AccessMode
    {
        UserSlots = 1,
        GroupSlots = 0,
        /// <summary>
        /// The user's own time slots (the profiles' access control names them so).
        /// </summary>
        Schedules = UserSlots,
        /// <summary>
        /// The group's slots (the profiles' access control names them so).
        /// </summary>
        Groups = GroupSlots,
    }
}
