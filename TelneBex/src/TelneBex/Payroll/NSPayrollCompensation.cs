/*
 * Holds one compensation setup as a mutable struct: a period, a minimum time, the duty time item
 * strings, the compensation matches and a compensation type, each behind a plain get/set property
 * with no checks. Copying the struct copies only the list references, so copies share the same
 * lists, and a default value has both lists null.
 */
using System.Collections.Generic;
using TimeSpan = System.TimeSpan;

namespace TelneBex.Payroll
{
    public struct NSPayrollCompensation
    {
        private Utils.NSPeriod m_period;
        private System.TimeSpan m_minimumTime;
        private List<string> m_dutyTimeItems;
        private List<PayrollCompensationMatch> m_payrollCompensationMatch;
        private CompensationType m_compensationType;

        public List<PayrollCompensationMatch> PayrollCompensationMatch
        {
            get { return m_payrollCompensationMatch; }
            set { m_payrollCompensationMatch = value; }
        }

        public List<string> DutyTimeItems
        {
            get { return m_dutyTimeItems; }
            set { m_dutyTimeItems = value; }
        }

        public Utils.NSPeriod Period
        {
            get { return m_period; }
            set { m_period = value; }
        }

        public TimeSpan MinimumTime
        {
            get { return m_minimumTime; }
            set { m_minimumTime = value; }
        }

        public CompensationType CompensationType
        {
            get { return m_compensationType; }
            set { m_compensationType = value; }
        }
    }
}
