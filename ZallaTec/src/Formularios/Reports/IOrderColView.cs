using System.Collections.Generic;
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// View for ordering report columns. Its controller is an IOrderController, passed in through
    /// AddController.
    /// </summary>
    public interface IOrderColView
    {
        /// <summary>
        /// <para>Añade un controlador a la vista.</para>
        /// </summary>
        /// <param name="controller">Controlador a añadir</param>
        void AddController(IOrderController controller);

        /// <summary>
        /// <para>Limpia las columnas del origen de datos.</para>
        /// </summary>
        void ClearColumns();

        /// <summary>
        /// Habilita las columnas de forma que el usuario pueda moverlas o cambiarlas de orden.
        /// </summary>
        void EnableColumns();

        /// <summary>
        /// <para>Deshabilita las columnas de forma que el usuario no las puede mover ni borrar </para>
        /// </summary>
        void DisableColumns();

        /// <summary>
        /// Returns the column's position in the view, the same kind of position the controller's
        /// sort and edit methods take.
        /// </summary>
        int FindColumn(ReportColumn column);

        void DeleteColumns(List<ReportColumn> columns);

        /// <summary>
        /// AddColumn and EditColumn use the event-handler signature, so they can be attached to
        /// events carrying UpdateReportColumnEventArgs.
        /// </summary>
        void AddColumn(object sender, UpdateReportColumnEventArgs args);


        void EditColumn(object sender, UpdateReportColumnEventArgs args);

        void UpdateTable(object sender, UpdateReportColumnListEventArgs args);
    }
}
