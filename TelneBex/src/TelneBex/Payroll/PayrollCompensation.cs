/*
 * Two value types describe a compensation rule. PayrollCompensation holds a period, a minimum
 * time, a compensation type, a list of duty-time item names and a list of PayrollCompensationMatch
 * entries. Each match pairs a compensated item with a compensating item and has its own minimum
 * time. Every property reads or writes its backing field directly, with no checks.
 */
using System;
using System.Collections.Generic;

namespace TelneBex.Payroll
{
    public struct PayrollCompensation
    {
        private Utils.Period m_period;
        private TimeSpan m_minimumTime;
        /// <summary>
        /// The lists are held by reference, so copying the struct gives copies that share the same
        /// lists. In a default instance both lists are null.
        /// </summary>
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

        public Utils.Period Period
        {
            get { return m_period; }
            set { m_period = value; }
        }

        /// <summary>
        /// This is a TimeSpan, while the MinimumTime of each match is a plain int.
        /// </summary>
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

    public struct PayrollCompensationMatch
    {
        private string m_sourceItem;
        private string m_destinationItem;
        private int m_minTime;

        /// <summary>
        /// The compensated item is stored in m_sourceItem and the compensating item in
        /// m_destinationItem.
        /// </summary>
        public string CompensatedItem
        {
            get { return m_sourceItem; }
            set { m_sourceItem = value; }
        }

        public string CompensatingItem
        {
            get { return m_destinationItem; }
            set { m_destinationItem = value; }
        }

        public int MinimumTime
        {
            get { return m_minTime; }
            set { m_minTime = value; }
        }
    }
}
