using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// <para>Interfaz que contiene las acciones de la vista para el formulario de selección de columnas.</para>
    /// </summary>
    public interface ISelectionColumnView : IGeneralColumnView
    {
        /// <summary>
        /// Evento que indica que se ha creado una nueva formula.
        /// </summary>
        event NewFormula onNewFormula;

        /// <summary>
        /// Raised for an existing formula, alongside onNewFormula for new ones.
        /// </summary>
        event EditFormula onEditFormula;

        /// <summary>
        /// Makes the given column the selected one in the view.
        /// </summary>
        void SelectColumn(ReportColumn column);

        /// <summary>
        /// Passing true blocks choosing a column type, and false allows it again.
        /// </summary>
        void DisableColumnTypes(bool disable);

        /// <summary>
        /// <para>Añade un controlador a la vista.</para>
        /// </summary>
        /// <param name="controller">Controlador a añadir</param>
        void AddController(ISelColController controller);

    }
}
