/*
 * Pairs a flag for assigning an absence with an event identifier in one value type.
 */
namespace ZallaTec
{
    public struct AbsenceActivityState
    {
        public bool AssignAbsence;
        public string EventId;
        public AbsenceActivityState(bool bAssignAbsence, string szEventId)
        {
            this.AssignAbsence = bAssignAbsence;
            this.EventId = szEventId;
        }
    };
}
