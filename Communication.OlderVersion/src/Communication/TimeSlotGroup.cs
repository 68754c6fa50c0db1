namespace Communication
{
    /// <summary>
    /// Agrupa 3 rangos horarios
    /// </summary>
    public struct TimeSlotGroup
    {
        /// <summary>
        /// Exactly three slot ids are allowed per group. Any id not assigned stays null by default.
        /// </summary>
        public string GroupId;
        public string SlotId1;
        public string SlotId2;
        public string SlotId3;
    }
}
