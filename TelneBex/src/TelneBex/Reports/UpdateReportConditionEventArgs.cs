/*
 * Holds one ReportCondition in the read-write Column property, which is null after the
 * parameterless constructor. Unlike the other argument classes here, it does not derive from
 * EventArgs.
 */
namespace TelneBex.Reports
{
    public class UpdateReportConditionEventArgs
    {
        private ReportCondition m_condition;

        public ReportCondition Column
        {
            get { return m_condition; }
            set { this.m_condition = value; }
        }


        public UpdateReportConditionEventArgs()
        {
        }

        public UpdateReportConditionEventArgs(ReportCondition condition)
        {
            this.m_condition = condition;
        }

    }
}
