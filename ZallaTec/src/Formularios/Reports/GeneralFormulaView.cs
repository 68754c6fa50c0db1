using TelneBex.Reports;
using XPTable.Models;

namespace ZallaTec.Formularios.Reports
{
    public partial class GeneralFormulaView
    {
        /// <summary>
        /// Tells whether the column (the same type and value) is already one of the formula's
        /// columns.
        /// </summary>
        protected bool FindColumnInFormula(ReportFormulaColumn column)
        {
            return FindColumn(m_tmSelectedColumns, column) != -1;
        }

        /// <summary>
        /// Gives the row of the column (the same type and value) in the list of columns to pick,
        /// or -1 when it is not listed.
        /// </summary>
        protected int FindColumnInCombo(ReportFormulaColumn column)
        {
            return FindColumn(m_tmColumns, column);
        }

        private static int FindColumn(TableModel table, ReportFormulaColumn column)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                object data = table.Rows[i].Cells[0].Data;
                if (data is ReportFormulaColumn)
                {
                    ReportFormulaColumn listed = (ReportFormulaColumn)data;
                    if (listed.type == column.type && listed.value == column.value)
                        return i;
                }
            }
            return -1;
        }
    }
}
