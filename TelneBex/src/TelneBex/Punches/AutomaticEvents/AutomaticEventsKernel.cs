using Utils;

namespace TelneBex.Punches.AutomaticEvents
{
    /// <summary>
    /// Structure that represent an automatic event
    /// </summary>
    /// <remarks></remarks>
    public struct AutomaticEvent
    {
        /// <summary>
        /// Starting time of the event (<< m >>)
        /// </summary>
        /// <remarks></remarks>
        public string AutomaticEventStart;

        /// <summary>
        /// Ending time of the event (optional, << m >>)
        /// </summary>
        /// <remarks></remarks>
        public string AutomaticEventEnding;

        /// <summary>
        /// Identiefer of the event to be created
        /// </summary>
        /// <remarks></remarks>
        public string EventId;

        /// <summary>
        /// DayType where this event is applied
        /// </summary>
        /// <remarks></remarks>
        public string DayType;

        /// <summary>
        /// Wheter if the events applied to the employees' entries or exits
        /// </summary>
        /// <remarks></remarks>
        public AutomaticEventType AutomaticEventType;
    }

    /// <summary>
    /// Specifies if the automatic event will be created based on the first entry or the last exit
    /// </summary>
    /// <remarks></remarks>
    public enum AutomaticEventType
    {
        /// <summary>
        /// When an employee clocks in, the system creates an event based on the first entry and the <see cref="AutomaticEvent.AutomaticEventStart"/> value.
        /// </summary>
        /// <remarks></remarks>
        EntryAutomaticEvent,
        /// <summary>
        /// When an employee clocks out, the system creates an event based on the last exit and the <see cref="AutomaticEvent.AutomaticEventEnding"/> value.
        /// </summary>
        /// <remarks></remarks>
        ExitAutomaticEvent
    }
}
