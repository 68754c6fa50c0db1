/*
 * Holds one accrual allowance: a name, the occurrences allowed, the minutes allowed and a
 * frequency string.
 */
namespace ZallaTec
{
    public struct AccrualItem
    {
        public string Name;
        public int OccursAllowed;
        public int TimeAllowed;
        public string Frequency;

        public AccrualItem(string szAccrual, int nOccurs, int nMinutes, string szFrequency)
        {
            this.Name = szAccrual;
            this.OccursAllowed = nOccurs;
            this.TimeAllowed = nMinutes;
            this.Frequency = szFrequency;
        }
        /// <summary>
        /// True when Name or Frequency is null or empty; the two counts are never checked, so zero
        /// allowances still count as filled.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Frequency) || string.IsNullOrEmpty(Name);
        }
    }
}
