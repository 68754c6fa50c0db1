/*
 * Pairs a day type with a payroll value, both kept as strings.
 */
namespace ZallaTec
{
    public struct PayrollState
    {
        public string DayType;
        public string Payroll;
        public PayrollState(string szDayType, string szPayroll)
        {
            this.DayType = szDayType;
            this.Payroll = szPayroll;
        }
    };
}
