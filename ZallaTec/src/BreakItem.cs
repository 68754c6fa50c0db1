/*
 * Links a day type to a break value, both held as plain strings.
 */
namespace ZallaTec
{
    public struct BreakItem
    {
        public string DayType;
        public string Break;
        public BreakItem(string szDayType, string szBreak)
        {
            this.DayType = szDayType;
            this.Break = szBreak;
        }
    };
}
