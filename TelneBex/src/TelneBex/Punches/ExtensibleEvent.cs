/*
 * Value type pairing an event id with a total count and an allowed count; as a struct it is copied
 * on assignment, so edits to a copy do not reach the original.
 */
namespace TelneBex.Punches
{
    public struct ExtensibleEvent
    {
        private string eventId;
        private int totalTimes;
        private int allowedTimes;

        public string EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }

        public int TotalTimes
        {
            get { return totalTimes; }
            set { totalTimes = value; }
        }

        public int AllowedTimes
        {
            get { return allowedTimes; }
            set { allowedTimes = value; }
        }
    }
}
