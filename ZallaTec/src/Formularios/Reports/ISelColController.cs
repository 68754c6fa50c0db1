using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// <para>Interface en la que definiremos las acciones del controlador de seleccion de columnas.</para>
    /// </summary>
    public interface ISelColController : IColumnController
    {
        /// <summary>
        /// <para>Añade una vista al modelo.</para>
        /// </summary>
        /// <param name="view">Vista a añadir</param>
        void AddView(ISelectionColumnView view);

        /// <summary>
        /// <para>Habilita una vista en concreto del modelo.</para>
        /// </summary>
        /// <param name="view">Vista a habilitar</param>
        void EnableView(ISelectionColumnView view);

        /// <summary>
        /// <para>Deshabilita una vista en concreto del modelo.</para>
        /// </summary>
        /// <param name="view">Vista a deshabilitar</param>
        void DisableView(ISelectionColumnView view);

        /// <summary>
        /// <para>Quita una vista del modelo</para>
        /// </summary>
        /// <param name="view">Vista a eliminar</param>
        void DeleteView(ISelectionColumnView view);


        /// <summary>
        /// Adds a single ReportColumn, whereas the inherited LoadColumnsFromType loads every column
        /// of a type at once.
        /// </summary>
        void AddColumn(ReportColumn row);
    }
}
