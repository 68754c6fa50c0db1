/*
 * An immutable value for one payroll time movement: its date, the time moved, the action, and the
 * source and destination payroll item ids with the destination's description. The constructor
 * alone sets the fields, and read-only properties expose them.
 */
using System;

namespace ZallaTec.Formularios.Payroll
{
    /// <summary>
    /// As a struct, a default PayrollMove has null id and description strings, DateTime.MinValue
    /// and a zero TimeSpan.
    /// </summary>
    public struct PayrollMove
    {
        private String m_sourcePayrollItemId;
        private String m_destinationPayrollItemId;
        private DateTime m_date;
        private TimeSpan m_timeMovement;
        private Action m_action;
        private String m_destinationDescription;

        public PayrollMove(DateTime date, TimeSpan timeMovement, Action action, String sourcePayrollItemId, String destinationPayrollItemId, String destinationDescription)
        {
            m_date = date;
            m_timeMovement = timeMovement;
            m_action = action;
            m_sourcePayrollItemId = sourcePayrollItemId;
            m_destinationPayrollItemId = destinationPayrollItemId;
            m_destinationDescription = destinationDescription;
        }

        public DateTime Date { get { return m_date; } }
        public TimeSpan TimeMovement { get { return m_timeMovement; } }
        public Action Action { get { return m_action; } }
        public String SourcePayrollItemId { get { return m_sourcePayrollItemId; } }
        public String DestinationPayrollItemId { get { return m_destinationPayrollItemId; } }
        public String DestinationDescription { get { return m_destinationDescription; } }
    }
}
