/*
 * Event data holding one ReportColumn in the read-write Column property, so a handler can replace
 * it. The parameterless constructor leaves it null.
 */
namespace TelneBex.Reports
{
    using System;

    public class UpdateReportColumnEventArgs : EventArgs
    {
        private ReportColumn m_columns;

        public ReportColumn Column
        {
            get { return m_columns; }
            set { this.m_columns = value; }
        }


        public UpdateReportColumnEventArgs()
        {
        }

        public UpdateReportColumnEventArgs(ReportColumn columns)
        {
            this.m_columns = columns;
        }

    }
}
