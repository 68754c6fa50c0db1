using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// AddView and DeleteView take the concrete OrderColView, not the IOrderColView interface.
    /// </summary>
    public interface IOrderController : IGeneralController
    {
        /// <summary>
        /// <para>Añade una vista al modelo.</para>
        /// </summary>
        /// <param name="view">Vista a añadir</param>
        void AddView(OrderColView view);

        /// <summary>
        /// <para>Quita una vista del modelo</para>
        /// </summary>
        /// <param name="view">Vista a eliminar</param>
        void DeleteView(OrderColView view);

        void AddColumn();

        void EditColumn(int position);

        void DeleteColumn(ReportColumn column);


        /// <summary>
        /// Sorting and editing address columns by position, while DeleteColumn takes the column
        /// itself.
        /// </summary>
        void SortUpColumn(int position);

        void SortDownColumn(int position);

        void Cancel();

        void Apply();

        void CancelIfUnsaved();



    }
}
