/*
 * Lets the user edit a terminal's event rules in a five-column table of start time, end time, day
 * type, event and an add button. Each row's Tag holds a TerminalEvent, and the edit handlers
 * update it as cells change. LoadEvents fills the rows from a joined query on company-suffixed
 * tables. Save deletes every stored record for the current device and writes back the valid rows
 * inside the caller's transaction. ClearScreen or LoadEvents must run first, because they set the
 * device id that Save and new blank rows use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using TelneBex.Punches.Terminals;
using BD;

namespace ZallaTec.Formularios.Terminals
{
    /// <summary>
    /// Class that describes the Terminal - Events tab control.
    /// </summary>
    public partial class TerminalEventsControl : UserControl
    {
        /// <summary>
        /// Device id set by ClearScreen and LoadEvents; Save uses it as its delete filter and
        /// CreateEmptyRow copies it into new events.
        /// </summary>
        private string m_deviceId;

		#region Constants

        /// <summary>
        /// These indexes must match the order in which the columns are added to m_cmEvents. The row
        /// builder inserts cells at these positions and both edit handlers switch on them.
        /// </summary>
        private const int TIME_FROM_COLUMN = 0;
        private const int TIME_TO_COLUMN = 1;
        private const int DAY_TYPE_COLUMN = 2;
        private const int EVENT_ID_COLUMN = 3;
        private const int ADD_COLUMN = 4;

        #endregion

        public TerminalEventsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty device id leaves the table with no rows, so there is nothing to edit. Any other
        /// id gets one blank row as a starting point.
        /// </summary>
        public void ClearScreen(string deviceId)
        {
            this.m_deviceId = deviceId;

            this.m_tmEvents.Rows.Clear();

            if (deviceId != string.Empty)
            {
                this.m_tmEvents.Rows.Add(this.CreateEmptyRow());
            }
        }

        /// <summary>
        /// Returns false when the data layer recorded errors, but rows already read stay in the
        /// table. Combo cells show "code - description", for example "01 - Weekday", while the cell
        /// data keeps the bare code "01".
        /// </summary>
        public bool LoadEvents(string deviceId)
        {
            this.m_deviceId = deviceId;
            string query;
            IDB idb;
            string dayTypeId;
            string dayTypeDescription;
            string eventId;
            string eventDescription;
            TimeSpan fromTime;
            TimeSpan toTime;
            Row row;
            string dayTypeText;
            string eventText;
            TerminalEvent terminalEvent;

            idb = IDB.Create();
            // Inner joins list only records whose day type and event codes exist in both lookup
            // tables. Save later rewrites only the listed rows.
            query = "SELECT t.*, i.Descripcion DescripcionIncidencia, d.Descripcion DescripcionDia " +
                    "FROM (TERM_INC_VAL" + Template.companyId + " t " +
                    "INNER JOIN TIPO_DIA" + Template.companyId + " d ON d.Codigo = t.IdTipoDia) " +
                    "INNER JOIN INCIDENCIAS" + Template.companyId + " i ON i.Codigo = t.IdIncidencia " + 
                    "WHERE IdTerminal ='" + EscapeSqlLiteral(m_deviceId) + "'";
            this.m_tmEvents.Rows.Clear();

            idb.Query(query);

            while (idb.Read())
            {
                dayTypeId = idb.GetString("IdTipoDia");
                dayTypeDescription = idb.GetString("DescripcionDia");
                eventId = idb.GetString("IdIncidencia");
                eventDescription = idb.GetString("DescripcionIncidencia");
                // Desde and Hasta are read as strings and converted with the ToTimeSpan extension.
                fromTime = idb.GetString("Desde").ToTimeSpan();
                toTime = idb.GetString("Hasta").ToTimeSpan();
                dayTypeText = dayTypeId + " - " + dayTypeDescription;
                eventText = eventId + " - " + eventDescription;

                terminalEvent = TerminalEvent.Create(deviceId, eventId, dayTypeId, fromTime, toTime);
                row = this.CreateRowFromTerminalEvent(terminalEvent, dayTypeText, eventText);

                this.m_tmEvents.Rows.Add(row);
            }

            idb.CloseReader();

            // check if events list is still empty
            if (this.m_tmEvents.Rows.Count == 0)
            {
                // Adds a blank row so the user has a place to type when the terminal has no stored
                // events.
                this.m_tmEvents.Rows.Add(this.CreateEmptyRow());
            }

            return !idb.HasErrors;
        }

        /// <summary>
        /// Deletes and then reinserts. If the delete fails, the loop never runs and false is
        /// returned. The loop stops at the first row that fails to save. Invalid rows, such as an
        /// untouched blank row, are skipped and so discarded. The caller owns the transaction and
        /// decides whether to commit it.
        /// </summary>
        public bool Save(IDB transaction)
        {
            string query;
            bool result;
            TerminalEvent terminalEvent;
            Row row;

            query = "IdTerminal = '" + EscapeSqlLiteral(this.m_deviceId) + "'";
            result = transaction.TransactionDelete("TERM_INC_VAL" + Template.companyId, query);

            for (int i = 0; result && i < this.m_tmEvents.Rows.Count; i++)
            {
                row = this.m_tmEvents.Rows[i];
                terminalEvent = row.Tag as TerminalEvent;

                if (terminalEvent.IsValidTerminalEvent)
                {
                    result = terminalEvent.Save(Template.companyId, transaction);
                }
            }

            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private Row CreateRowFromTerminalEvent(TerminalEvent terminalEvent)
        {
            return this.CreateRowFromTerminalEvent(terminalEvent, string.Empty, string.Empty);
        }

        /// <summary>
        /// Combo cells get the description as text and the code as data. The add button is enabled
        /// only for a valid event, so a new row can be started only from a complete one.
        /// </summary>
        private Row CreateRowFromTerminalEvent(TerminalEvent terminalEvent, string dayTypeDescription, string eventDescription)
        {
            Row row = new Row();

            row.Cells.Insert(TIME_FROM_COLUMN, new Cell(terminalEvent.FromTime));
            row.Cells.Insert(TIME_TO_COLUMN, new Cell(terminalEvent.ToTime));
            row.Cells.Insert(DAY_TYPE_COLUMN, new Cell(dayTypeDescription, terminalEvent.DayTypeId));
            row.Cells.Insert(EVENT_ID_COLUMN, new Cell(eventDescription, terminalEvent.EventId));
            row.Cells.Insert(ADD_COLUMN, new Cell(string.Empty, (Image)NorreTra.Properties.Resources.add_button));
            row.Cells[ADD_COLUMN].Enabled = terminalEvent.IsValidTerminalEvent;
            row.Tag = terminalEvent;

            return row;
        }

        private Row CreateEmptyRow()
        {
            TerminalEvent terminalEvent;

            // A blank row holds a new TerminalEvent with only the device id set, and the overload
            // gives it empty descriptions.
            terminalEvent = new TerminalEvent();
            terminalEvent.DeviceId = this.m_deviceId;

            return this.CreateRowFromTerminalEvent(terminalEvent);
        }

        /// <summary>
        /// Reloads the combo editor's items each time a combo cell starts editing; other columns
        /// return before any query runs. Each item's key is the code and its text is "code -
        /// description".
        /// </summary>
        private void m_lvEvents_BeginEditing(object sender, CellEditEventArgs e)
        {
            IDB idb;

            idb = IDB.Create();

            // fill comobbox with data dependinng on selected cell
            switch (e.Column)
            {
                case DAY_TYPE_COLUMN:
                    idb.Query("SELECT Codigo, Descripcion FROM TIPO_DIA" + Template.companyId);
                    break;
                case EVENT_ID_COLUMN:
                    // Lists only events with PermiteFichaje = 1 and a Codigo other than '0000'.
                    idb.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + Template.companyId + " WHERE PermiteFichaje = 1 AND Codigo <> '0000'");
                    break;
                default:
                    return;
            }

            ComboBoxCellEditor cmbEditor = (e.Editor as ComboBoxCellEditor);
            cmbEditor.ClearItems();

            while (idb.Read())
            {
                cmbEditor.AddItem(idb.GetString("Codigo"), idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"));
            }

            idb.CloseReader();

            if (idb.HasErrors)
            {
                // The error is shown with the parent form's title as the caption.
                MessageBox.Show(IDB.Err.Description, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the edited value into the row's TerminalEvent and then checks validity again to
        /// enable or disable that row's add button. Edits to other columns fall through the switch
        /// and leave the event unchanged.
        /// </summary>
        private void m_lvEvents_EditingStopped(object sender, CellEditEventArgs e)
        {
            TerminalEvent terminalEvent;

            terminalEvent = e.Cell.Row.Tag as TerminalEvent;

            // fill terminal event with selected item
            switch (e.Column)
            {
                case TIME_FROM_COLUMN:
                    terminalEvent.FromTime = (e.Editor as XPTable.Editors.TimeCellEditor).Value;
                    break;
                case TIME_TO_COLUMN:
                    terminalEvent.ToTime = (e.Editor as XPTable.Editors.TimeCellEditor).Value;
                    break;
                case DAY_TYPE_COLUMN:
                    terminalEvent.DayTypeId = (e.Editor as XPTable.Editors.ComboBoxCellEditor).SelectedKey;
                    break;
                case EVENT_ID_COLUMN:
                    terminalEvent.EventId = (e.Editor as XPTable.Editors.ComboBoxCellEditor).SelectedKey;
                    break;
            }

            e.Cell.Row.Cells[ADD_COLUMN].Enabled = terminalEvent.IsValidTerminalEvent;
            e.Cell.Row.Tag = terminalEvent;
        }

        private void m_lvEvents_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            // Appends the blank row at the end of the table, not after the row whose button was
            // clicked.
            this.m_tmEvents.Rows.Add(this.CreateEmptyRow());
        }
    }
}
