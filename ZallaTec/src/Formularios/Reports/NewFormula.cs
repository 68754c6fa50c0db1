/*
 * Handler signature for new-formula events, carrying NewFormulaEventArgs.
 */
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public delegate void NewFormula(object sender, NewFormulaEventArgs args);
}
