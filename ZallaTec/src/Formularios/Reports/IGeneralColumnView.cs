using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// Base view for the selection and conditional formula views. Close, Hide and ShowDialog have
    /// the same signatures as Form members.
    /// </summary>
    public interface IGeneralColumnView
    {
        /// <summary>
        /// Cuando se lanza este evento se actualiza la lista de columnas 
        /// </summary>
        /// <param name="sender">Emisor del evento</param>
        /// <param name="args">Parámetros del evento</param>
        void UpdateColumns(object sender, UpdateReportColumnListEventArgs args);

        /// <summary>
        /// Refreshes the list of column types from the event arguments.
        /// </summary>
        void UpdateType(object sender, UpdateColumnTypeListEventArgs args);

        /// <summary>
        /// Actualiza el valor de la fórmula.
        /// </summary>
        void UpdateFormula(object sender, bool parsed);

        /// <summary>
        /// <para>Cierra la ventana.</para>
        /// </summary>
        void Close();

        /// <summary>
        /// <para>Oculta la ventana.</para>
        /// </summary>
        void Hide();

        /// <summary>
        /// <para>Muestra la ventana de manera modal.</para>
        /// </summary>
        System.Windows.Forms.DialogResult ShowDialog();
    }
}
