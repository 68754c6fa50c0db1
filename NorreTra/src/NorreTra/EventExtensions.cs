using CommonData.Enterprise;

namespace NorreTra {

    public static class EventExtensions {
        /// <summary>
        /// Evaluates if the event has an "Entry" type
        /// </summary>
        /// <param name="ev">the event to evaluate</param>
        /// <param name="checkMixed">if true also evaluates if the event is mixed</param>
        public static bool IsEntry(this Event ev, bool checkMixed = false) {
            // Mixed events count as entries only when checkMixed is true.
            return ev.IsType(EventType.Entry) ||
                (checkMixed && ev.IsMixed());
        }
        /// <summary>
        /// Evaluates if the event has an "Exit" type
        /// </summary>
        /// <param name="ev">The event to evaluate</param>
        /// <param name="checkMixed">if true also evaluates if the event is mixed</param>
        public static  bool IsExit(this Event ev, bool checkMixed = false) {
            // With checkMixed, a mixed event counts as both an entry and an exit.
            return ev.IsType(EventType.Exit) || 
                (checkMixed && ev.IsMixed());
        }
        /// <summary>
        /// Evaluates if the event has "Mixed" type
        /// </summary>
        public static  bool IsMixed(this Event ev) {
            return ev.IsType(EventType.Mixed);
        }
        /// <summary>
        /// Evaluates if the event has an "Access" type
        /// </summary>
        /// <param name="ev">The event to evaluate</param>
        public static bool IsAccess(this Event ev) {
            // Access here means the Authorization event type.
            return ev.IsType(EventType.Authorization);
        }

        public static bool HasIncidence(this Event ev) {
            // An incidence means the event carries any event at all, checked by passing null.
            return ev.HasEvent(null);
        }
    }
}
