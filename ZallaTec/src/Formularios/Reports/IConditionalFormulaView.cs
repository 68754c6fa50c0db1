using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// <para>Interfaz que contiene las acciones de la vista para el formulario de fórmulas condicionales.</para>
    /// </summary>
    public interface IConditionalFormulaView : IGeneralColumnView
    {
        /// <summary>
        /// Overloads the inherited UpdateFormula(object, bool). This one receives the condition
        /// through its event arguments.
        /// </summary>
        void UpdateFormula(object sender, UpdateReportConditionEventArgs args);

        /// <summary>
        /// <para>Añade un controlador a la vista.</para>
        /// </summary>
        /// <param name="controller">Controlador a añadir</param>
        void AddController(IConditionalFormulaController controller);

        /// <summary>
        /// Makes the given condition the selected one in the view.
        /// </summary>
        void SelectCondition(ReportCondition condition);

    }
}
