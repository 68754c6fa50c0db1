/*
 * Plain data holders for time-window rules. A struct pairs a start and end DateTime with an event
 * id. A class of public fields ties a time amount and a Handles mode to an event to update and a
 * controlled event. Neither type holds logic.
 */
using System;

using BD;

using ExtensionMethods;

using CommonData.Punches;


using Shared.Exceptions;
using Shared.Common;


namespace NorreTra.Workday
{
    /// <summary>
    /// As a struct, its default value has both times at DateTime.MinValue and a null EventId, and
    /// each copy is independent.
    /// </summary>
    public struct EventAllowedTimeZone
    {
        private DateTime m_timeZoneStart;
        public DateTime TimeZoneStart
        {
            get
            {
                return m_timeZoneStart;
            }
            set
            {
                m_timeZoneStart = value;
            }
        }

        private DateTime m_timeZoneEnding;
        public DateTime TimeZoneEnding
        {
            get
            {
                return m_timeZoneEnding;
            }
            set
            {
                m_timeZoneEnding = value;
            }
        }

        private string m_eventId;
        public string EventId
        {
            get
            {
                return m_eventId;
            }
            set
            {
                m_eventId = value;
            }
        }
    }

    public class EventAllowedTimes
    {
        public int Time;
        public Handles Mode;
        public string EventToUpdate;
        public string ControlledEvent;
        public bool UseRealTime;
        public bool ForceMinimum;
        public int Total;
    }
}
