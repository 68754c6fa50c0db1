/*
 * Event data carrying a list of ReportColumn values, stored and returned as the same reference the
 * constructor received.
 */
namespace TelneBex.Reports
{
    using System;
    using System.Collections.Generic;

    public class UpdateReportColumnListEventArgs : EventArgs
    {
        private List<ReportColumn> m_columns;

        public List<ReportColumn> Columns
        {
            get { return m_columns; }
        }

        public UpdateReportColumnListEventArgs(List<ReportColumn> column)
        {
            m_columns = column;
        }
    }
}
