/*
 * Event data carrying one ReportColumn, set in the constructor and exposed read-only as Formula.
 */
namespace TelneBex.Reports
{
    using System;

    public class EditFormulaEventArgs : EventArgs
    {
        private ReportColumn m_formula;
        public ReportColumn Formula
        {
            get { return m_formula; }
        }


        public EditFormulaEventArgs(ReportColumn formula)
        {
            this.m_formula = formula;
        }

    }
}
