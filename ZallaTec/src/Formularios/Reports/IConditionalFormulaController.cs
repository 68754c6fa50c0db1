using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// <para>Interface en la que definiremos las acciones del controlador de una fórmula condicional.</para>
    /// </summary>
    public interface IConditionalFormulaController : IColumnController
    {
        /// <summary>
        /// <para>Añadir condición</para>
        /// </summary>
        /// <param name="condition">Condición a añadir</param>
        void AddCondition(ReportCondition condition);

        /// <summary>
        /// <para>Añade una vista al modelo.</para>
        /// </summary>
        /// <param name="view">Vista a añadir</param>
        void AddView(IConditionalFormulaView view);

        /// <summary>
        /// <para>Quita una vista del modelo</para>
        /// </summary>
        /// <param name="view">Vista a eliminar</param>
        void DeleteView(IConditionalFormulaView view);
    }
}
