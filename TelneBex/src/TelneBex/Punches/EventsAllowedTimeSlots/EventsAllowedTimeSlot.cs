using Utils;

namespace TelneBex.Punches.EventsAllowedTimeSlots
{
    /// <summary>
    /// Defines the structure of an allowed time slot
    /// </summary>
    /// <remarks></remarks>
    public struct EventsAllowedTimeSlot
    {
        /// <summary>
        /// Initial time of the time slot the allowance is in effect (<< m >>)
        /// </summary>
        /// <remarks></remarks>
        public string TimeSlotStart;

        /// <summary>
        /// Ending time of the time slot the allowance is in effect (<< m >>)
        /// </summary>
        /// <remarks></remarks>
        public string TimeSlotEnding;

        /// <summary>
        /// Identifier of the event the allowance is applied to
        /// </summary>
        /// <remarks></remarks>
        public string EventId;

        /// <summary>
        /// Identifier of the daytype the allowance is applied to
        /// </summary>
        /// <remarks></remarks>
        public string DayType;

        /// <summary>
        /// Identifier of the workday the allowance is applied to
        /// </summary>
        /// <remarks></remarks>
        public string WorkdayId;
    }
}
