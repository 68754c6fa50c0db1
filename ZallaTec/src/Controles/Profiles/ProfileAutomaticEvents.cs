/*
 * Edits the automatic events of a profile in a six-column grid: day type, start time, end time,
 * incident code, entry or exit, and an add button. LoadData fills the table model from
 * PERFILES_INCIDENCIAS joined with TIPO_DIA and INCIDENCIAS, using tables suffixed with the
 * company id. Public rows inherited by an employee profile are shown grayed and read-only. While
 * the user edits, BeginEditing refills the combos from the database and EditingStopped rejects
 * overlapping values. EditingStopped also enables the add button only on a complete last row.
 * ValidAutomaticEvent reports incomplete rows, and SaveAutomaticEvents rewrites the stored rows
 * inside a transaction the caller supplies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZallaTec.Idioma;

using BD;

using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;

using Utils;
using System.Data;

using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec.Controles.Profiles
{
    /// <summary>
    /// The grid keeps one working invariant: only the last row's add button may be enabled, and
    /// only when that row has all five values. Grayed rows (ForeColor GrayText) are public rows of
    /// the company profile. Validation, overlap checks and saving all skip them.
    /// </summary>
    public class ProfileAutomaticEvents : ProfileControlBase
    {
        #region Constants

        /// <summary>
        /// Indica la columna del Tipo de día
        /// </summary>
        public const int DayTypeColumn = 0;

        /// <summary>
        /// Indica la columna de la hora de comienzo del evento automático
        /// </summary>
        public const int AutomaticEventFromColumn = 1;

        /// <summary>
        /// Indica la columna de la hora de fin del evento automático
        /// </summary>
        public const int AutomaticEventToColumn = 2;

        /// <summary>
        /// Indica la columna del código de evento
        /// </summary>
        public const int AutomaticEventIdColumn = 3;

        /// <summary>
        /// Indica la columna de tipo de marcaje del evento
        /// </summary>
        public const int EntryExitColumn = 4;

        /// <summary>
        /// Indica la columna del botón de añadir
        /// </summary>
        public const int AddItemColumn = 5;
        #endregion

        #region Controles

        /// <summary>
        /// Container released in Dispose; it is created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The visible grid. It raises the double-click, button, begin-edit, end-edit and key
        /// events handled below.
        /// </summary>
        private DrasaNix.LiteTable m_lvAutomaticEvents;
        /// <summary>
        /// Holds every row the control edits. Cell Data or SelectedKey carries the stored value,
        /// while Text carries what is displayed.
        /// </summary>
        private TableModel m_tmAutomaticEvents;
        private ComboBoxColumn chAutomaticEventDayType;
        private ComboBoxColumn chAutomaticEventType;
        private ButtonColumn chAutomaticEventAdd;
        private TimeColumn chAutomaticEventTo;
        private TimeColumn chAutomaticEventStart;
        private ComboBoxColumn chAutomaticEventId;
        private ColumnModel m_cmAutomaticEvents;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Genera las propiedades y componentes necesarios para la clase
        /// </summary>
        public ProfileAutomaticEvents()
        {
            // Builds the columns and wires the grid events. The table stays empty until LoadData
            // runs.
            InitializeComponent();
        }
        #endregion

        #region Privadas

        /// <summary>
        /// Escapa las comillas simples de un valor que se incluye en una consulta
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal; for example
            // O'Neil becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Obtiene la consulta a ejecutar para cargar los datos
        /// </summary>
        /// <param name="publicProfile">Indica si se edita un perfil de la empresa</param>
        private string GetLoadQuery(bool publicProfile)
        {
            // The column list and joins are the same in both branches; only the WHERE clause
            // changes.
            string strReturn;

            // A company profile, whether requested by the caller or held in m_isPublic, loads only
            // its own public rows.
            if (publicProfile || m_isPublic)
            {
                strReturn = string.Format("SELECT p.Desde, p.Hasta, p.Tipo, p.IdTipoDia, t.Descripcion AS TipoDia, p.IdIncidencia, i.Descripcion AS Incidencia, p.Publico " +
                                          "FROM (PERFILES_INCIDENCIAS{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INCIDENCIAS{0} i ON p.IdIncidencia = i.Codigo " +
                                          "WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) " +
                                          "ORDER BY p.Publico,p.IdTipoDia, p.Desde",
                                          m_companyId, EscapeSql(m_profileId));
            }
            else
            {
                // An employee profile loads the public rows of m_profileId plus its own private
                // rows stored under m_employeeId. ORDER BY p.Publico puts the Publico = 0 rows
                // first, so they are already in the table before LoadData reaches any public row.
                strReturn = string.Format("SELECT p.Desde, p.Hasta, p.Tipo, p.IdTipoDia, t.Descripcion AS TipoDia, p.IdIncidencia, i.Descripcion AS Incidencia, p.Publico " +
                                          "FROM (PERFILES_INCIDENCIAS{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INCIDENCIAS{0} i ON p.IdIncidencia = i.Codigo " +
                                          "WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) OR (p.IdPerfil = '{2}' AND p.Publico = 0) " +
                                          "ORDER BY p.Publico, p.IdTipoDia, p.Desde", m_companyId, EscapeSql(m_profileId), EscapeSql(m_employeeId));
            }

            return strReturn;
        }


        /// <summary>
        /// Carga los eventos automáticos del perfil
        /// </summary>
        /// <param name="publicProfile">Indica si se edita un perfil de la empresa</param>
        protected override bool LoadData(bool publicProfile)
        {
            // Any previous content is discarded first, so a reload never mixes two profiles.
            IDB idb = IDB.Create();

            m_tmAutomaticEvents.Rows.Clear();

            idb.Query(GetLoadQuery(publicProfile));

            while (idb.Read())
            {
                // Day type and incident cells show "code - description" but keep the bare code as
                // their key. Tipo 1 is shown as Exit and anything else as Entry, with the number
                // kept as the key. These keys match the ones BeginEditing offers.
                Row tmpRow = new Row(new Cell[]
                                 {
                                     new Cell(idb.GetString("IdTipoDia") + " - " + idb.GetString("TipoDia"),
                                              idb.GetString("IdTipoDia")),
                                     new Cell(idb.GetString("Desde").ToTimeSpan()),
                                     new Cell(idb.GetString("Hasta").ToTimeSpan()),
                                     new Cell(idb.GetString("IdIncidencia") + " - " + idb.GetString("Incidencia"),
                                              idb.GetString("IdIncidencia")),
                                     new Cell((idb.GetInt("Tipo") == 1) ? TelneBex.Idioma.Reporte.Exit : TelneBex.Idioma.Reporte.Entry,
                                              idb.GetInt("Tipo").ToString()),
                                     new Cell(string.Empty, NorreTra.Properties.Resources.add_button)
                                 });
                // Loaded rows start with the add button disabled; only the last row gets it back
                // after the loop.
                tmpRow.Cells[AddItemColumn].Enabled = false;

                // A private row is always added. A public row is dropped when IsEqualRow reports a
                // match against the rows already loaded.
                if (!idb.GetBool("Publico") || !IsEqualRow(tmpRow, m_cmAutomaticEvents, m_tmAutomaticEvents))
                {
                    // While an existing employee profile is edited, inherited public rows are
                    // grayed and locked. Double-clicking can later turn such a row into an
                    // editable copy.
                    if (idb.GetBool("Publico") && !publicProfile && !m_isPublic && !m_isNewRecord)
                    {
                        tmpRow.ForeColor = SystemColors.GrayText;
                        tmpRow.Editable = false;
                    }
                    // Rows are appended in query order, so private rows come before public ones.
                    m_tmAutomaticEvents.Rows.Add(tmpRow);
                }
            }
            //FICHAJES AUTÓMATICOS
            if (idb.HasRows)
            {
                // With data present, the add button is enabled only on the last row. This gives
                // the user a place to append a new row.
                m_tmAutomaticEvents[m_tmAutomaticEvents.Rows.Count - 1, AddItemColumn].Enabled = true;
            }
            else // Si entra por aquí no hay PublicId, no tiene ningún registro en la tabla
            {
                // When nothing was read and the active code is empty, the table is left with no
                // rows. Otherwise one blank row is added for input.
                NewAutomaticEvent(GetActiveCode(publicProfile) == string.Empty);
            }
            // The reader is closed before m_isNewRecord is changed and HasErrors is read.
            idb.CloseReader();

            // After a company profile has loaded, the next load treats its public rows as new
            // records and does not gray them.
            m_isNewRecord = publicProfile;
            // True unless the database layer recorded an error during the query or the reads.
            return !idb.HasErrors;
        }

        /// <summary>
        /// Guarda los datos del evento automático
        /// </summary>
        public bool SaveAutomaticEvents(IDB transaction)
        {
            // Becomes false at the first failed delete or insert, which also ends the loop.
            bool bRes;

            // The field order must match fieldsData below, position by position.
            string[] fieldsName = {"IdPerfil", "Publico", "Tipo", "Desde", "Hasta", "IdIncidencia", "IdTipoDia"};
            // All stored rows of this code with the same public flag are deleted and then written
            // again from the grid, so removed rows disappear from the table. Rows of the other
            // public flag are not touched.
            bRes = transaction.TransactionDelete("PERFILES_INCIDENCIAS" + m_companyId,
                                                 "IdPerfil = '" + EscapeSql(Code) + "' AND Publico = " + m_isPublic.ToStringExt());

            // Stops at the first failure, leaving the caller's transaction to decide what to do
            // with the partial work.
            for (int nRow = 0; bRes && nRow < m_tmAutomaticEvents.Rows.Count; nRow++)
            {
                // Rows without an entry/exit key, such as the blank input row, are skipped. Grayed
                // public rows are skipped too, so an employee profile never writes copies of them.
                if (m_tmAutomaticEvents[nRow, EntryExitColumn].SelectedKey != string.Empty &&
                    m_tmAutomaticEvents.Rows[nRow].ForeColor != SystemColors.GrayText)
                {
                    // Times are stored through TimeToString from the TimeSpan kept in Data; the
                    // codes come from the cell keys, not from the displayed text.
                    string[] fieldsData =
                        {
                            this.Code, m_isPublic.ToStringExt(), m_tmAutomaticEvents[nRow, EntryExitColumn].SelectedKey,
                            ((TimeSpan) m_tmAutomaticEvents[nRow, AutomaticEventFromColumn].Data).TimeToString(),
                            ((TimeSpan) m_tmAutomaticEvents[nRow, AutomaticEventToColumn].Data).TimeToString(),
                            m_tmAutomaticEvents[nRow, AutomaticEventIdColumn].SelectedKey,
                            m_tmAutomaticEvents[nRow, DayTypeColumn].SelectedKey
                        };
                    // The final false argument is passed through to the database layer unchanged.
                    bRes = transaction.TransactionSave("PERFILES_INCIDENCIAS" + m_companyId, fieldsName, fieldsData, false);
                }
            }

            return bRes;
        }

        /// <summary>
        /// Elimina los eventos automáticos seleccionados y añade una línea en blanco por si se ha eliminado la última
        /// </summary>
        private void DeleteAutomaticEvents()
        {
            // Holds the selection index first and is then reused as the last-row index.
            int nItem;

            // Se borran las lineas que no sean de BD
            for (nItem = m_lvAutomaticEvents.SelectedItems.Length - 1; nItem >= 0; nItem--)
            {
                // The loop walks the selection from its end. Only rows for which RowIsApplied
                // returns true are removed.
                if (RowIsApplied(m_lvAutomaticEvents.SelectedItems[nItem]))
                {
                    // Each removal reads the row's current Index rather than a position saved
                    // earlier.
                    m_tmAutomaticEvents.Rows.RemoveAt(m_lvAutomaticEvents.SelectedItems[nItem].Index);
                    if (m_tmAutomaticEvents.Rows.Count == 0) //ya no quedan items
                    {
                        // The grid is never left empty after a deletion, so there is always a row
                        // to type into.
                        m_tmAutomaticEvents.Rows.Add(NewEmptyRow());
                    }
                }
            }

            // Marks the profile as changed, so it is no longer treated as freshly loaded.
            m_isNewRecord = true;
            if (m_tmAutomaticEvents.Rows.Count > 0)
            {
                nItem = m_tmAutomaticEvents.Rows.Count - 1;
                // The last row may have changed, so its add button is recomputed. It is enabled
                // only when all five values are filled, the same rule EditingStopped applies.
                m_tmAutomaticEvents[nItem, AddItemColumn].Enabled = m_tmAutomaticEvents[nItem, DayTypeColumn].SelectedKey != string.Empty &&
                                                                    m_tmAutomaticEvents[nItem, AutomaticEventFromColumn].Data != null &&
                                                                    m_tmAutomaticEvents[nItem, AutomaticEventToColumn].Data != null &&
                                                                    m_tmAutomaticEvents[nItem, AutomaticEventIdColumn].SelectedKey != string.Empty &&
                                                                    m_tmAutomaticEvents[nItem, EntryExitColumn].SelectedKey != string.Empty;
            }
        }

        /// <summary>
        /// Elimina todos los eventos automáticos y, si no se indica limpiar todo, añade una línea en blanco
        /// </summary>
        public void NewAutomaticEvent(bool cleanAll)
        {
            // Deletes every row, including grayed public rows.
            m_tmAutomaticEvents.Rows.Clear();

            if (!cleanAll)
            {
                // With cleanAll false, exactly one blank input row remains.
                m_tmAutomaticEvents.Rows.Add(NewEmptyRow());
            }
        }

        /// <summary>
        /// Crea una nueva fila para añadir un evento automático
        /// </summary>
        /// <returns>Devuelve la fila creada</returns>
        public Row NewEmptyRow()
        {
            // Day type and entry/exit show the "None" text with an empty key. The time cells carry
            // text only, so their Data stays unset until edited, which the null checks elsewhere
            // rely on. The empty keys are what mark the row as incomplete.
            Row newEventRow = new Row(
                new Cell[]
                    {
                        new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
                        new Cell(string.Empty),
                        new Cell(string.Empty),
                        new Cell(string.Empty, string.Empty),
                        new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
                        new Cell(string.Empty, NorreTra.Properties.Resources.add_button)  
                    });
            // A new row cannot add another until it is complete; EditingStopped turns the button
            // on.
            newEventRow.Cells[AddItemColumn].Enabled = false;
            return newEventRow;
        }

        /// <summary>
        /// Comprueba si ya existe definido el evento de asistencia
        /// </summary>
        /// <param name="dayType">Identificador del tipo de día</param>
        /// <param name="roundFrom">Inicio del tramo horario</param>
        /// <param name="roundTo">Fin del tramo horario</param>
        /// <param name="eventId">Identificador del evento</param>
        /// <param name="entryExit">Marcaje</param>
        /// <param name="nRow">Fila en la que se está modificando el evento</param>
        /// <returns>Indica si el fichaje automático ya ha sido introducido previamente</returns>
        private bool AutomaticEventDefined(string dayType, string roundFrom, string roundTo, string eventId, string entryExit, int nRow)
        {
            // Scans every row except nRow and stops at the first match.
            bool isDefined = false;
            // The loop bound comes from the grid's row count, while the values are read from the
            // table model.
            for (int row = 0; !isDefined && row < m_lvAutomaticEvents.RowCount; row++)
            {
                // Only editable rows count, so grayed public rows never block a match.
                if (row != nRow && m_tmAutomaticEvents[row, DayTypeColumn].Editable)
                {
                    // A match needs all five values equal. Times are compared by displayed text
                    // and codes by key.
                    isDefined = (m_tmAutomaticEvents[row, DayTypeColumn].SelectedKey == dayType) &&
                                     (m_tmAutomaticEvents[row, AutomaticEventFromColumn].Text == roundFrom) &&
                                     (m_tmAutomaticEvents[row, AutomaticEventToColumn].Text == roundTo) &&
                                     (m_tmAutomaticEvents[row, AutomaticEventIdColumn].SelectedKey == eventId) &&
                                       (m_tmAutomaticEvents[row, EntryExitColumn].SelectedKey == entryExit);
                }
            }
            return isDefined;
        }


        /// <summary>
        /// Comprueba que el evento esté incluido en los datos de evento automático
        /// </summary>
        /// <param name="start">Hora de inicio del tramo horario del evento automático</param>
        /// <param name="ending">Hora de fin del tramo horario  del evento automático</param>
        /// <param name="eventId">Evento a comprobar</param>
        /// <returns>Si el evento está incluido en los datos o no</returns>
        private bool IsValidAutomaticEvent(string start, string ending, string eventId)
        {
            // Times are compared as strings, so they need a fixed width such as "08:30".
            bool res = false;

            // A start later than the end means the slot crosses midnight; for example, "22:00" to
            // "06:00".
            if (String.Compare(start, ending) > 0)// Se está en el caso en el que las horas están a final e inicio del día respectivamente
            {
                // In a crossing slot the event is accepted when it compares the same way against
                // both ends. With 22:00–06:00: "23:00" gives -1 and -1, so it is accepted; "02:00"
                // gives 1 and 1, so it is accepted; "10:00" gives 1 and -1, so it is rejected. An
                // event equal to either end is also accepted.
                if (String.Compare(start, eventId) == String.Compare(ending, eventId) //se trata de un único evento que coincide con la hora de inicio y final de tramo
                    || String.Compare(start, eventId) == 0 || String.Compare(ending, eventId) == 0)
                    res = true;
            }
            else if ((String.Compare(start, eventId) <= 0 && String.Compare(eventId, ending) <= 0) || eventId == string.Empty)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Comprueba si un evento automático es válido o no
        /// </summary>
        /// <param name="errorMessage">El mensaje de error que se mostrará si no es válido</param>
        /// <returns>Si el evento es válido</returns>
        public bool ValidAutomaticEvent(StringBuilder errorMessage)
        {
            // The first row is checked only if the user has filled any of its five values.
            if (m_tmAutomaticEvents[0, DayTypeColumn].SelectedKey != string.Empty ||
                m_tmAutomaticEvents[0, AutomaticEventFromColumn].Data != null ||
                m_tmAutomaticEvents[0, AutomaticEventToColumn].Data != null ||
                m_tmAutomaticEvents[0, AutomaticEventIdColumn].SelectedKey != string.Empty ||
                m_tmAutomaticEvents[0, EntryExitColumn].SelectedKey != string.Empty)
            {
                // The first row, when it is the only one, is invalid if its add button is still
                // disabled. That button is enabled only when all five values are set. A single row
                // left entirely blank passes.
                if (m_tmAutomaticEvents.Rows.Count == 1 && !m_tmAutomaticEvents[0, AddItemColumn].Enabled)
                {
                    errorMessage.AppendLine(MessageBoxText.InvalidAutomaticEvent);
                    return false;
                }
            }
            // Every later row must be complete unless it is a grayed public row. Row 0 is not
            // checked here.
            for (int row = 1; row < m_tmAutomaticEvents.Rows.Count; row++)
            {
                if (m_tmAutomaticEvents[row, DayTypeColumn].ForeColor != SystemColors.GrayText)
                {
                    if (m_tmAutomaticEvents[row, DayTypeColumn].SelectedKey == string.Empty ||
                        m_tmAutomaticEvents[row, AutomaticEventFromColumn].Data == null ||
                        m_tmAutomaticEvents[row, AutomaticEventToColumn].Data == null ||
                        m_tmAutomaticEvents[row, AutomaticEventIdColumn].SelectedKey == string.Empty ||
                        m_tmAutomaticEvents[row, EntryExitColumn].SelectedKey == string.Empty)
                    {
                        errorMessage.AppendLine(MessageBoxText.InvalidAutomaticEvent);
                        return false;
                    }
                }
            }

            // An empty errorMessage accompanies a true result; on failure exactly one message line
            // is appended.
            return true;
        }

        /// <summary>
        /// Comprueba que los datos del evento de asistencia no se solapen
        /// </summary>
        /// <param name="newStart">Hora de inicio del tramo horario del evento automático</param>
        /// <param name="newEnding">Hora de fin del tramo horario  del evento automático</param>
        /// <param name="type">Tipo de incidencia</param>
        /// <param name="dayType">Tipo de día del evento</param>
        /// <param name="row">Fila de la tabla</param>
        /// <returns>Si los eventos se solapan o no</returns>
        private bool AutomaticEventOverlaps(string newStart, string newEnding, string type, string dayType, int row)
        {
            // Compares the edited values against every other row that is not grayed.
            for (int nEvent = 0; nEvent < m_tmAutomaticEvents.Rows.Count; nEvent++)
            {
                if (nEvent != row && m_tmAutomaticEvents[nEvent, DayTypeColumn].ForeColor != SystemColors.GrayText)
                {
                    // Any other row that is still incomplete counts as an overlap. This stops an
                    // edit from being committed while another row is unfinished.
                    if (m_tmAutomaticEvents[nEvent, DayTypeColumn].SelectedKey == string.Empty ||
                        m_tmAutomaticEvents[nEvent, AutomaticEventFromColumn].Data == null ||
                        m_tmAutomaticEvents[nEvent, AutomaticEventToColumn].Data == null ||
                        m_tmAutomaticEvents[nEvent, AutomaticEventIdColumn].SelectedKey == string.Empty ||
                        m_tmAutomaticEvents[nEvent, EntryExitColumn].SelectedKey == string.Empty)
                    {
                        return true;
                    }

                    // Only rows with the same entry/exit kind and the same day type can clash. For
                    // example, an entry on day type "L" is never compared with an exit on "L" or
                    // with an entry on another day type.
                    if (type == m_tmAutomaticEvents[nEvent, EntryExitColumn].SelectedKey &&
                        m_tmAutomaticEvents[nEvent, DayTypeColumn].SelectedKey == dayType)
                    {
                        // Existing times are formatted from their TimeSpan with ":" as separator.
                        // The new times arrive as cell or editor text, and TimeOverlaps compares
                        // the two.
                        string timeFrom = ((TimeSpan) m_tmAutomaticEvents[nEvent, AutomaticEventFromColumn].Data).TimeToString(":");
                        string timeTo = ((TimeSpan) m_tmAutomaticEvents[nEvent, AutomaticEventToColumn].Data).TimeToString(":");

                        if (TimeOverlaps(timeFrom, timeTo, newStart, newEnding))
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Se desencadena cada vez que la celda recibe un doble click
        /// </summary>
        private void m_lvAutomaticEvents_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            // Only a locked (grayed) row reacts, and only if no editable row already holds the
            // same five values. This prevents two identical editable copies.
            if (!m_tmAutomaticEvents.Rows[e.Row].Editable && !AutomaticEventDefined(
                m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey, m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Text,
                m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Text, m_tmAutomaticEvents[e.Row, AutomaticEventIdColumn].SelectedKey,
                m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey, e.Row))
            {
                // Once the row is no longer grayed, SaveAutomaticEvents writes it with the current
                // profile's public flag.
                m_tmAutomaticEvents.Rows[e.Row].ForeColor = SystemColors.ControlText;
                m_tmAutomaticEvents.Rows[e.Row].Editable = true;
                // Clears the selection, so the row just unlocked is left unselected.
                m_tmAutomaticEvents.Selections.Clear();

                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// Se desencadena al pinchar sobre el botón que añade un nuevo evento
        /// </summary>
        private void m_lvAutomaticEvents_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            // The clicked button is disabled and a blank row is appended, so the add button moves
            // to the new last row.
            Row newEventRow = NewEmptyRow();

            m_tmAutomaticEvents[e.Cell.Row.Index, AddItemColumn].Enabled = false;
            m_tmAutomaticEvents.Rows.Add(newEventRow);
        }

        /// <summary>
        /// Se produce cuando se pulsa una tecla sobre la lista de eventos automáticos
        /// </summary>
        private void m_lvAutomaticEvents_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a plain Delete triggers removal; Shift+Delete
            // does not.
            if (e.KeyData == Keys.Delete)
                DeleteAutomaticEvents();
        }

        /// <summary>
        /// Se desencadena cuando se termina de editar una columna de la tabla
        /// </summary>
        private void m_lvAutomaticEvents_EditingStopped(object sender, CellEditEventArgs e)
        {
            // Each stays empty unless the overlap check for the edited column runs. An empty value
            // leaves the add button disabled at the end.
            string rFrom = string.Empty, rTo = string.Empty, tEvent = string.Empty, dType = string.Empty, eType = string.Empty;

            // The cell has not taken the new value yet, so each case reads the edited column from
            // the editor and the rest from the table.
            switch (e.Column)
            {
                case DayTypeColumn:
                    // The overlap check runs only when the other values it needs are already
                    // filled; otherwise the edit is accepted unchecked.
                    if (m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey != string.Empty)
                    {
                        dType = ((ComboBoxCellEditor) e.Editor).SelectedKey;
                        rFrom = m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Text;
                        rTo = m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Text;
                        tEvent = m_tmAutomaticEvents[e.Row, AutomaticEventIdColumn].SelectedKey;
                        eType = m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey;

                        // Setting Cancel rejects the new value and keeps the old one.
                        e.Cancel = AutomaticEventOverlaps(rFrom, rTo, eType, dType, e.Row);
                    }
                    break;
                // The start edit is checked only when end, day type and entry/exit are set; the
                // incident code is collected but not required.
                case AutomaticEventFromColumn:
                    TimeCellEditor timeEditor = (TimeCellEditor) e.Editor;
                    if (m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey != string.Empty &&
                        m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey != string.Empty)
                    {
                        dType = m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey;
                        rFrom = timeEditor.Text;
                        rTo = m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Text;
                        tEvent = m_tmAutomaticEvents[e.Row, AutomaticEventIdColumn].SelectedKey;
                        eType = m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = AutomaticEventOverlaps(rFrom, rTo, eType, dType, e.Row);
                    }
                    break;
                // The end edit requires only the start and the day type. AutomaticEventOverlaps
                // then compares the entry/exit key as it stands, even if that key is empty.
                case AutomaticEventToColumn:
                    timeEditor = (TimeCellEditor) e.Editor;
                    if (m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey != string.Empty)
                    {
                        dType = m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey;
                        rFrom = m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Text;
                        rTo = timeEditor.Text;
                        tEvent = m_tmAutomaticEvents[e.Row, AutomaticEventIdColumn].SelectedKey;
                        eType = m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = AutomaticEventOverlaps(rFrom, rTo, eType, dType, e.Row);
                    }
                    break;
                // The incident code plays no part in overlap; the check runs only once an
                // entry/exit kind has been chosen.
                case AutomaticEventIdColumn:
                    if (m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Data != null)
                    {
                        dType = m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey;
                        rFrom = m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Text;
                        rTo = m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Text;
                        tEvent = ((ComboBoxCellEditor) e.Editor).SelectedKey;
                        eType = m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey;

                        // Without an entry/exit key the edit is always accepted.
                        e.Cancel = (m_tmAutomaticEvents[e.Row, EntryExitColumn].SelectedKey != string.Empty) &&
                                   AutomaticEventOverlaps(rFrom, rTo, eType, dType, e.Row);
                    }
                    break;
                // Choosing entry or exit needs both times and the day type before overlap can be
                // tested.
                case EntryExitColumn:
                    if (m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Data != null &&
                        m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey != string.Empty)
                    {
                        dType = m_tmAutomaticEvents[e.Row, DayTypeColumn].SelectedKey;
                        rFrom = m_tmAutomaticEvents[e.Row, AutomaticEventFromColumn].Text;
                        rTo = m_tmAutomaticEvents[e.Row, AutomaticEventToColumn].Text;
                        tEvent = m_tmAutomaticEvents[e.Row, AutomaticEventIdColumn].SelectedKey;
                        eType = ((ComboBoxCellEditor) e.Editor).SelectedKey;

                        e.Cancel = AutomaticEventOverlaps(rFrom, rTo, eType, dType, e.Row);
                    }
                    break;
            }

            // An accepted edit on the last row recomputes its add button. All five collected
            // values must be non-empty, so an edit that skipped the check leaves the button
            // disabled.
            if (!e.Cancel && m_tmAutomaticEvents.Rows.Count > 0 && e.Row == m_tmAutomaticEvents.Rows.Count - 1)
            {
                int lastItem = m_tmAutomaticEvents.Rows.Count - 1;

                // For example, editing the end time on a row with day type, start and entry set,
                // but no incident, leaves tEvent empty and the button disabled.
                m_tmAutomaticEvents[lastItem, AddItemColumn].Enabled = dType != string.Empty && rFrom != string.Empty &&
                                                                        rTo != string.Empty && tEvent != string.Empty &&
                                                                        eType != string.Empty;
            }
        }

        /// <summary>
        /// Se desencadena cuando el usuario comienza a editar una celda. Carga los datos de las combos de tipo de día,
        /// tipo de evento y tipo de fichaje. Si hay un error al obtener estos datos, muestra el mensaje de error
        /// </summary>
        private void m_lvAutomaticEvents_BeginEditing(object sender, CellEditEventArgs e)
        {
            // Editor content is rebuilt at each edit start, so codes added elsewhere appear
            // without reloading the control.
            if (e.Editor is ComboBoxCellEditor)
            {
                ComboBoxCellEditor combo = (ComboBoxCellEditor) e.Editor;
                switch (e.Column)
                {
                    case DayTypeColumn:
                        IDB database = IDB.Create();
                        combo.ClearItems();

                        // Keys are the bare codes, matching the keys LoadData puts in loaded
                        // cells.
                        database.Query("SELECT Codigo, Descripcion FROM TIPO_DIA" + m_companyId);
                        while (database.Read())
                            combo.AddItem(database.GetString("Codigo"), database.GetString("Codigo") + "-" + database.GetString("Descripcion"));
                        database.CloseReader();
                        if (database.HasErrors)
                        {
                            MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case AutomaticEventIdColumn:
                        database = IDB.Create();
                        combo.ClearItems();

                        // Only incidents with PermiteFichaje = 1 are offered, although LoadData
                        // shows whatever codes are stored.
                        database.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + m_companyId + " WHERE PermiteFichaje = 1");
                        while (database.Read())
                            combo.AddItem(database.GetString("Codigo"), database.GetString("Codigo") + "-" + database.GetString("Descripcion"));
                        database.CloseReader();
                        if (database.HasErrors)
                        {
                            MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case EntryExitColumn:
                        combo.ClearItems();

                        // Keys "0" and "1" are the Tipo values SaveAutomaticEvents stores;
                        // LoadData shows 1 as Exit.
                        combo.AddItem("0", TelneBex.Idioma.Reporte.Entry);
                        combo.AddItem("1", TelneBex.Idioma.Reporte.Exit);
                        break;
                }
            }
        }
        #endregion

        #region Diseñador

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose(), not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los componentes del control
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileAutomaticEvents));
            this.m_lvAutomaticEvents = new DrasaNix.LiteTable();
            this.m_cmAutomaticEvents = new ColumnModel();
            this.chAutomaticEventDayType = new ComboBoxColumn();
            this.chAutomaticEventStart = new TimeColumn();
            this.chAutomaticEventTo = new TimeColumn();
            this.chAutomaticEventId = new ComboBoxColumn();
            this.chAutomaticEventType = new ComboBoxColumn();
            this.chAutomaticEventAdd = new ButtonColumn();
            this.m_tmAutomaticEvents = new TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAutomaticEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvAutomaticEvents
            // 
            this.m_lvAutomaticEvents.ColumnModel = this.m_cmAutomaticEvents;
            resources.ApplyResources(this.m_lvAutomaticEvents, "m_lvAutomaticEvents");
            this.m_lvAutomaticEvents.FullRowSelect = true;
            this.m_lvAutomaticEvents.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvAutomaticEvents.HScroll = false;
            this.m_lvAutomaticEvents.Name = "m_lvAutomaticEvents";
            this.m_lvAutomaticEvents.TableModel = this.m_tmAutomaticEvents;
            this.m_lvAutomaticEvents.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvAutomaticEvents.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvAutomaticEvents.VScroll = true;
            this.m_lvAutomaticEvents.CellDoubleClick += new CellMouseEventHandler(this.m_lvAutomaticEvents_CellDoubleClick);
            this.m_lvAutomaticEvents.CellButtonClicked += new CellButtonEventHandler(this.m_lvAutomaticEvents_CellButtonClicked);
            this.m_lvAutomaticEvents.BeginEditing += new CellEditEventHandler(this.m_lvAutomaticEvents_BeginEditing);
            this.m_lvAutomaticEvents.EditingStopped += new CellEditEventHandler(this.m_lvAutomaticEvents_EditingStopped);
            this.m_lvAutomaticEvents.KeyDown += new KeyEventHandler(this.m_lvAutomaticEvents_KeyDown);
            // 
            // m_cmAutomaticEvents
            // 
            this.m_cmAutomaticEvents.Columns.AddRange(new Column[] {
            this.chAutomaticEventDayType,
            this.chAutomaticEventStart,
            this.chAutomaticEventTo,
            this.chAutomaticEventId,
            this.chAutomaticEventType,
            this.chAutomaticEventAdd});
            this.m_cmAutomaticEvents.HeaderHeight = 28;
            // 
            // chAutomaticEventDayType
            // 
            this.chAutomaticEventDayType.ApplyEnterpriseStyle = true;
            this.chAutomaticEventDayType.CanChangeVisibility = false;
            this.chAutomaticEventDayType.MaximumWidth = 191;
            this.chAutomaticEventDayType.MinimumWidth = 100;
            this.chAutomaticEventDayType.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventDayType, "chAutomaticEventDayType");
            this.chAutomaticEventDayType.Width = 191;
            // 
            // chAutomaticEventStart
            // 
            this.chAutomaticEventStart.CanChangeVisibility = false;
            this.chAutomaticEventStart.Format = "hh:mm";
            this.chAutomaticEventStart.IsNullable = false;
            this.chAutomaticEventStart.MaximumWidth = 90;
            this.chAutomaticEventStart.MinimumWidth = 60;
            this.chAutomaticEventStart.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventStart, "chAutomaticEventStart");
            this.chAutomaticEventStart.Width = 70;
            // 
            // chAutomaticEventTo
            // 
            this.chAutomaticEventTo.CanChangeVisibility = false;
            this.chAutomaticEventTo.Format = "hh:mm";
            this.chAutomaticEventTo.IsNullable = false;
            this.chAutomaticEventTo.MaximumWidth = 90;
            this.chAutomaticEventTo.MinimumWidth = 60;
            this.chAutomaticEventTo.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventTo, "chAutomaticEventTo");
            this.chAutomaticEventTo.Width = 70;
            // 
            // chAutomaticEventId
            // 
            this.chAutomaticEventId.ApplyEnterpriseStyle = true;
            this.chAutomaticEventId.CanChangeVisibility = false;
            this.chAutomaticEventId.MaximumWidth = 191;
            this.chAutomaticEventId.MinimumWidth = 100;
            this.chAutomaticEventId.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventId, "chAutomaticEventId");
            this.chAutomaticEventId.Width = 191;
            // 
            // chAutomaticEventType
            // 
            this.chAutomaticEventType.ApplyEnterpriseStyle = true;
            this.chAutomaticEventType.CanChangeVisibility = false;
            this.chAutomaticEventType.MaximumWidth = 160;
            this.chAutomaticEventType.MinimumWidth = 90;
            this.chAutomaticEventType.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventType, "chAutomaticEventType");
            this.chAutomaticEventType.Width = 105;
            // 
            // chAutomaticEventAdd
            // 
            this.chAutomaticEventAdd.CanChangeVisibility = false;
            this.chAutomaticEventAdd.MaximumWidth = 25;
            this.chAutomaticEventAdd.MinimumWidth = 25;
            this.chAutomaticEventAdd.Sortable = false;
            resources.ApplyResources(this.chAutomaticEventAdd, "chAutomaticEventAdd");
            this.chAutomaticEventAdd.Width = 25;
            // 
            // m_tmAutomaticEvents
            // 
            this.m_tmAutomaticEvents.RowHeight = 25;
            // 
            // ProfileAutomaticEvents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvAutomaticEvents);
            this.Name = "ProfileAutomaticEvents";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAutomaticEvents)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
