/*
 * Holds two settings for a payroll run: the payroll method and whether roundings apply.
 */
using NorreTra.Payroll;

namespace TelneBex.Payroll
{
    public class Payroll
    {
        public PayrollMode PayrollMethod;
        public bool ApplyRoundings;
    }
}
