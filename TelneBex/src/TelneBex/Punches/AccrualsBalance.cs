/*
 * Holds one accrual's used and allowed time and occurrence counts, plus a Save flag.
 */
namespace TelneBex.Punches
{
    public class AccrualsBalance
    {
        public string AccrualId;
        public int Time;
        public int TimeAllowed;
        public int Occurrences;
        public int OccurrencesAllowed;
        public bool Save;
    }
}
