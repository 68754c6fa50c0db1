/*
 * Handler signature for edit-formula events, carrying EditFormulaEventArgs.
 */
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public delegate void EditFormula(object sender, EditFormulaEventArgs args);
}
