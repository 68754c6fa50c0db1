namespace TelneBex.PunchEvents
{
    /// <summary>
    /// Class that represents the events created by de system by default
    /// </summary>
    public static class SystemEvents
    {
        /// <summary>
        /// Represents the Work event
        /// </summary>
        /// <remarks></remarks>
        public const string Work = "0000";

        /// <summary>
        /// Represents the EarlyEntry event
        /// </summary>
        /// <remarks></remarks>
        public const string EarlyEntry = "S001";

        /// <summary>
        /// Represents the LateEntry event
        /// </summary>
        /// <remarks></remarks>
        public const string LateEntry = "S002";

        /// <summary>
        /// Represents the LackTime event
        /// </summary>
        /// <remarks></remarks>
        public const string LackTime = "S003";

        /// <summary>
        /// Represents the InjustifiedAbsence event
        /// </summary>
        /// <remarks></remarks>
        public const string InjustifiedAbsence = "S004";

        /// <summary>
        /// Represents the Overtime event
        /// </summary>
        /// <remarks></remarks>
        public const string Overtime = "S005";

        /// <summary>
        /// Represents the TimeExcess1 event
        /// </summary>
        /// <remarks></remarks>
        public const string TimeExcess1 = "S006";

        /// <summary>
        /// Represents the TimeExcess2 event
        /// </summary>
        /// <remarks></remarks>
        public const string TimeExcess2 = "S007";

        /// <summary>
        /// Represents the TimeExcess3 event
        /// </summary>
        /// <remarks></remarks>
        public const string TimeExcess3 = "S008";

        /// <summary>
        /// Represents the TimeExcess4 event
        /// </summary>
        /// <remarks></remarks>
        public const string TimeExcess4 = "S009";
    }
}
