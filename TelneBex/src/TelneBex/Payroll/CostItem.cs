/*
 * A payroll cost line: range strings, item id, minimum time, accumulated time, rounding settings,
 * prize type and amount, and a breakdown list that the constructor always creates empty.
 */
using System.Collections.Generic;
using BrabeTro;

namespace TelneBex.Payroll
{
    public class CostItem{
        public string From;
        public string To;
        public string ItemId;
        public int MinTime;
        public bool ApplyRounding;
        public long Time;
        public CostRounding RoundingMethod;
        public int RoundingMinimumTime;
        public int RoundingSlot;
        public int PrizeType;
        public double Prize;
        public List<CostBreakdown> Breakdown;

        public CostItem() {
            Breakdown = new List<CostBreakdown>();
        }
    }
}
