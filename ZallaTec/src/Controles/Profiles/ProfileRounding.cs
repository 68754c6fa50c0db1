/*
 * A WinForms control that lists entry and exit rounding rules in an editable table, with one row
 * per rule: day type, from time, to time, rounded time, entry or exit, and an add button. LoadData
 * fills the table from PERFILES_E_S or HORARIOS_E_S, chosen by TableName, and SaveRoundings
 * deletes the stored rows for the current code and writes the table back. While the user edits,
 * EditingStopped cancels any edit that makes a row's range invalid or overlapping, and the last
 * row's add button turns on only once that row is complete. Rows drawn in gray text are read-only
 * public rules shown inside a private profile; every save, validation and overlap routine skips
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BD;
using System.Data;
using Communications.DST;
using NorreTra.Properties;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using Template = DrasaNix.Template;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using TelneBex;


namespace ZallaTec.Controles.Profiles
{
    /// <summary>
    /// Roundings control of a profile definition.
    /// </summary>
    public class ProfileRounding : ProfileControlBase
    {
        /// <summary>
        /// Selects the mode: exactly "PERFILES_E_S" means profile mode. Any other value, null
        /// included, means schedule mode against HORARIOS_E_S. It must be set before LoadData or
        /// SaveRoundings is called.
        /// </summary>
        private string m_tableName;

        /// <summary>
        /// Indices into each row's cells; they must follow the order of the columns added to
        /// m_cmRoundings. RoundFromColumn is chRoundStart, RoundToColumn is chRoundEnding (the end
        /// of the range) and RoundUpToColumn is chRoundTo (the time punches are rounded to).
        /// </summary>
        public const int DayTypeColumn = 0;
        public const int RoundFromColumn = 1;
        public const int RoundToColumn = 2;
        public const int RoundUpToColumn = 3;
        public const int EntryExitColumn = 4;
        public const int AddItemColumn = 5;

        private IContainer components;
        private LiteTable m_lvRoundings;
        private TableModel m_tmRoundings;
        private ComboBoxColumn chDayType;
        private ComboBoxColumn chRoundType;
        private ButtonColumn chAddRounding;
        private TimeColumn chRoundTo;
        private TimeColumn chRoundEnding;
        private TimeColumn chRoundStart;
        private ColumnModel m_cmRoundings;

        #region Constructor

        public ProfileRounding()
        {
            InitializeComponent();
            // The company id is appended to every table name, so a company "3" reads PERFILES_E_S3
            // and TIPO_DIA3.
            m_companyId = Template.companyId;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Name of the table of the drawn roundings
        /// </summary>
        public string TableName
        {
            set
            {
                m_tableName = value;
            }
            get
            {
                return m_tableName;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Profile mode, public: only the public rows of m_profileId. Profile mode, private: the
        /// employee's own rows (Publico = 0) plus the public rows of m_profileId. ORDER BY Publico
        /// puts private rows first, which LoadData relies on. Schedule mode: rows of IdHorario =
        /// m_profileId, with no Publico column. m_companyId goes into the table names without
        /// escaping.
        /// </summary>
        private string GetLoadQuery(bool publicProfile)
        {
            string sqlQuery = string.Empty;

            if (m_tableName == "PERFILES_E_S")
            {
                if (publicProfile || m_isPublic)
                {                    
                    sqlQuery = string.Format("SELECT p.Tipo, p.Desde, p.Hasta, p.Redondeada, p.IdTipoDia, t.Descripcion, p.Publico FROM PERFILES_E_S{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) ORDER BY p.Publico, p.IdTipoDia, p.Desde", 
                        m_companyId, EscapeSql(m_profileId));
                }

                else
                {
                    sqlQuery = string.Format("SELECT p.Tipo, p.Desde, p.Hasta, p.Redondeada, p.IdTipoDia, t.Descripcion, p.Publico FROM PERFILES_E_S{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) ORDER BY p.Publico, p.IdTipoDia, p.Desde", 
                        m_companyId, EscapeSql(m_employeeId), EscapeSql(m_profileId));
                }
            }

            else
            {
                sqlQuery = string.Format("SELECT h.Tipo, h.Desde, h.Hasta, h.Redondeada, h.IdTipoDia, t.Descripcion FROM HORARIOS_E_S{0} h INNER JOIN TIPO_DIA{0} t ON t.Codigo = h.IdTipoDia WHERE (h.IdHorario = '{1}' ) ORDER BY h.IdTipoDia, h.Desde",
                     m_companyId, EscapeSql(m_profileId));
            }

            return sqlQuery;
        }

        /// <summary>
        /// Loads all the entry and exit roundings from the database.
        /// </summary>
        /// <returns>Returns true if no errors were found.</returns>
        protected override bool LoadData(bool publicProfile)
        {
            // Rebuilds the table from scratch. The day-type cell shows "code-description" and
            // keeps the code as its key. The type cell shows Entry or Exit and keeps the numeric
            // Tipo as its string key. The same keys are what BeginEditing offers and what the save
            // methods write.
            IDB database = IDB.Create();

            m_tmRoundings.Rows.Clear();

            database.Query(GetLoadQuery(publicProfile));

            while (database.Read())
            {
                Row newRow = new Row(new Cell[] {
                    new Cell(database.GetString("IdTipoDia") + "-" + database.GetString("Descripcion"), database.GetString("IdTipoDia")),
                    new Cell(database.GetString("Desde").ToTimeSpan()),
                    new Cell(database.GetString("Hasta").ToTimeSpan()),
                    new Cell(database.GetString("Redondeada").ToTimeSpan()),
                    new Cell(database.GetInt("Tipo") == (int)TelneBex.Punches.RoundingType.ExitRounding ? TelneBex.Idioma.Reporte.Exit : TelneBex.Idioma.Reporte.Entry, database.GetInt("Tipo").ToString()),
                    new Cell(string.Empty, Resources.add_button)});

                // Add buttons start disabled; after the loop only the last row's button is turned
                // on.
                newRow.Cells[AddItemColumn].Enabled = false;

                if (m_tableName == "PERFILES_E_S")
                {
                    // Private rows are always added. A public row is added only when IsEqualRow
                    // returns false for it against the rows already loaded. Because private rows
                    // arrive first, they are all in the table before any public row is tested.
                    if (!database.GetBool("Publico") || !IsEqualRow(newRow, m_cmRoundings, m_tmRoundings))
                    {
                        // Public rows shown inside an existing private profile become gray and
                        // read-only. The gray fore color is the marker the save, validation and
                        // overlap code test to skip them.
                        if (database.GetBool("Publico") && !publicProfile && !m_isPublic && !m_isNewRecord)
                        {
                            newRow.ForeColor = SystemColors.GrayText;
                            newRow.Editable = false;
                        }
                        
                        m_tmRoundings.Rows.Add(newRow);
                    }
                }

                else
                {
                    m_tmRoundings.Rows.Add(newRow);
                }
            }

            // With records, the last row gets the only enabled add button. With none, NewRounding
            // leaves the table empty when GetActiveCode returns an empty string, and otherwise
            // leaves one blank row to fill in.
            if (database.HasRows)
            {
                m_tmRoundings[m_tmRoundings.Rows.Count - 1, AddItemColumn].Enabled = true;
            }

            else
                NewRounding(GetActiveCode(publicProfile)==string.Empty);

            database.CloseReader();

            // After a load the flag equals publicProfile; it is read by the gray test above on the
            // next load.
            m_isNewRecord = publicProfile;

            // The reader is closed first; the result is true only when the database reported no
            // errors.
            return !database.HasErrors;
        }

        /// <summary>
        /// Saves all the roundings in the database.
        /// </summary>
        /// <returns>Returns true if no errors were found.</returns>
        public bool SaveRoundings(IDB transaction)
        {
            bool result;

            // Dispatches on the same m_tableName test as GetLoadQuery, so loading and saving
            // always hit the same table.
            if (m_tableName == "PERFILES_E_S")
                result = SaveProfile(transaction);
            else
                result = SaveWorkday(transaction);
        
            return result;
        }
               
        /// <summary>
        /// Replace-all save: it deletes every row for Code with the current Publico value, then
        /// inserts each table row. Rows with no type key, such as a blank row, are skipped, and so
        /// are gray public rows, so they are never copied into the private profile. The loop stops
        /// at the first failed insert because result is part of its condition. The TimeSpan casts
        /// need all three times set on any row that has a type key.
        /// </summary>
        private bool SaveProfile(IDB transaction)
        {
            bool result;

            string[] arrCampos = new string[] { "IdPerfil", "Publico", "Tipo", "Desde", "Hasta", "Redondeada", "IdTipoDia" };

            result = transaction.TransactionDelete("PERFILES_E_S" + m_companyId, "IdPerfil = '" + EscapeSql(Code) + "' AND Publico = " + m_isPublic.ToStringExt());

            for (int i = 0; result && i < m_tmRoundings.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(m_tmRoundings[i, EntryExitColumn].SelectedKey) && m_tmRoundings.Rows[i].ForeColor != SystemColors.GrayText)
                {
                    // Values are listed in the same order as arrCampos.
                    string[] arrValores = new string[] {Code, m_isPublic.ToStringExt(), 
                        m_tmRoundings[i, EntryExitColumn].SelectedKey, ((TimeSpan)m_tmRoundings[i, RoundFromColumn].Data).ToDatabaseString(), 
                        ((TimeSpan)m_tmRoundings[i, RoundToColumn].Data).ToDatabaseString(), ((TimeSpan)m_tmRoundings[i, RoundUpToColumn].Data).ToDatabaseString(), m_tmRoundings[i, DayTypeColumn].SelectedKey };

                    result = transaction.TransactionSave("PERFILES_E_S" + m_companyId, arrCampos, arrValores, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Same replace-all pattern as SaveProfile, against HORARIOS_E_S keyed by m_profileId with
        /// no Publico column.
        /// </summary>
        private bool SaveWorkday(IDB transaction)
        {
            bool result;

            string[] arrCampos = new string[] { "IdHorario", "Tipo", "Desde", "Hasta", "Redondeada", "IdTipoDia" };

            result = transaction.TransactionDelete("HORARIOS_E_S" + m_companyId, "IdHorario = '" + EscapeSql(m_profileId) + "'");

            for (int i = 0; result && i < m_tmRoundings.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(m_tmRoundings[i, EntryExitColumn].SelectedKey) && m_tmRoundings.Rows[i].ForeColor != SystemColors.GrayText )
                {
                    string[] arrValores = new string[] { m_profileId, 
                        m_tmRoundings[i, EntryExitColumn].SelectedKey, ((TimeSpan)m_tmRoundings[i, RoundFromColumn].Data).ToDatabaseString(), 
                        ((TimeSpan)m_tmRoundings[i, RoundToColumn].Data).ToDatabaseString(),((TimeSpan)m_tmRoundings[i, RoundUpToColumn].Data).ToDatabaseString(),  m_tmRoundings[i, DayTypeColumn].SelectedKey };

                    result = transaction.TransactionSave("HORARIOS_E_S" + m_companyId, arrCampos, arrValores, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Only selected rows for which RowIsApplied returns true are removed, taking the selection
        /// from its last entry backwards. If the table empties, a blank row is put back so there is
        /// always a row to edit.
        /// </summary>
        private void DeleteRoundings()
        {
            for (int i=m_lvRoundings.SelectedItems.Length - 1; i >= 0 ; i--)
            {           
                if (RowIsApplied(m_lvRoundings.SelectedItems[i]))
                {
                    m_tmRoundings.Rows.RemoveAt(m_lvRoundings.SelectedItems[i].Index);

                    if (m_tmRoundings.Rows.Count == 0)
                        m_tmRoundings.Rows.Add(NewEmptyRow());
                }
            }

            // Set after every delete key press, whether or not any row was removed.
            m_isNewRecord = true;
            
            // The last row may have changed, so its add button is recomputed: it is on only when
            // all five fields hold a value.
            if (m_tmRoundings.Rows.Count > 0)
            {
                int n = m_tmRoundings.Rows.Count - 1;
                m_tmRoundings[n, AddItemColumn].Enabled = m_tmRoundings[n, DayTypeColumn].SelectedKey != string.Empty &&
                    m_tmRoundings[n, RoundFromColumn].Data != null && m_tmRoundings[n, RoundToColumn].Data != null &&
                    m_tmRoundings[n, RoundUpToColumn].Data != null && m_tmRoundings[n, EntryExitColumn].SelectedKey != string.Empty;
            }
        }

        /// <summary>
        /// Passing true leaves the table with no rows; passing false leaves a single blank row.
        /// </summary>
        public void NewRounding(bool cleanAll)
        {
            m_tmRoundings.Rows.Clear();
            if(!cleanAll)
                m_tmRoundings.Rows.Add(NewEmptyRow());
        }

        /// <summary>
        /// Both combo cells show None with an empty key, and the three time cells carry only empty
        /// text. ValidRoundings and DeleteRoundings recognise this blank state by the empty keys
        /// and null data.
        /// </summary>
        public Row NewEmptyRow()
        {
            Row nr = new Row(new Cell[] {
                        new Cell(Idioma.Miscelanea.None, string.Empty),
                        new Cell(string.Empty), new Cell(string.Empty), new Cell(string.Empty),
                        new Cell(Idioma.Miscelanea.None, string.Empty),
                        new Cell(string.Empty, Resources.add_button) });
            nr.Cells[AddItemColumn].Enabled = false;
            return nr;
        }

        /// <summary>
        /// Returns true when another row (not nRow) with an editable day-type cell has the same
        /// day-type key, the same three time texts and the same type key. Gray rows are not
        /// editable, so they never count as a match. The scan stops at the first match.
        /// </summary>
        private bool RoundingDefined(string dayType, string roundFrom, string roundTo,
            string roundUpTo, string entryExit, int nRow)
        {

            bool exist = false;
            for (int i = 0; !exist && i < m_lvRoundings.RowCount; i++)
            {
                if (i != nRow && m_tmRoundings[i, DayTypeColumn].Editable)
                {
                    exist = (m_tmRoundings[i, DayTypeColumn].SelectedKey == dayType &&
                        m_tmRoundings[i, RoundFromColumn].Text == roundFrom &&
                        m_tmRoundings[i, RoundToColumn].Text == roundTo &&
                        m_tmRoundings[i, RoundUpToColumn].Text == roundUpTo &&
                        m_tmRoundings[i, EntryExitColumn].SelectedKey == entryExit);
                }
            }

            return exist;
        }

        /// <summary>
        /// Compares hh:mm strings as text, which orders correctly because the times are fixed width
        /// and zero padded. When start is greater than ending, the range wraps past midnight. Then
        /// roundTo is valid when it falls on the same side of both ends, or equals one: with
        /// 22:00–02:00, 23:00 is before both ends and valid, while 12:00 lies between them and is
        /// rejected. Otherwise roundTo must lie within start..ending inclusive: with 08:00–09:00,
        /// 08:30 passes and 10:00 fails. An empty roundTo passes in both branches.
        /// </summary>
        private bool IsValidRounding(string start, string ending, string roundTo)
        {
            bool valid = false;

            if (string.Compare(start, ending) > 0)
            { // como cruza 00:00
                if (string.Compare(start, roundTo) == string.Compare(ending, roundTo) ||
                    string.Compare(start, roundTo) == 0 || string.Compare(ending, roundTo) == 0)
                {
                    valid = true;
                }
            }
            
            else if ((string.Compare(start, roundTo) <= 0 && string.Compare(roundTo, ending) <= 0) || roundTo == string.Empty)
            {
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Validates the fields of the rounding defined.
        /// </summary>
        /// <param name="errorMessage">An object that give us information about what went wrong with the validation.</param>
        /// <returns>True if all the fields are correct. False otherwise.</returns>
        public bool ValidRoundings(System.Text.StringBuilder errorMessage)
        {
            bool result = true;
            
            if (!(m_tmRoundings[0, DayTypeColumn].SelectedKey == string.Empty && m_tmRoundings[0, RoundFromColumn].Data == null && m_tmRoundings[0, RoundToColumn].Data == null 
                && m_tmRoundings[0, RoundUpToColumn].Data == null && m_tmRoundings[0, EntryExitColumn].SelectedKey == string.Empty))
            {
                if (m_tmRoundings.Rows.Count == 1 && !m_tmRoundings[0, AddItemColumn].Enabled)
                {
                    errorMessage.AppendLine(Idioma.MessageBoxText.InvalidRounding);
                    return false;
                }
            }
            
            for (int i = 1; i < m_tmRoundings.Rows.Count; i++)
            {
                if (m_tmRoundings[i, DayTypeColumn].ForeColor == SystemColors.GrayText)
                    continue;

                if (m_tmRoundings[i, DayTypeColumn].SelectedKey == string.Empty || m_tmRoundings[i, RoundFromColumn].Data == null 
                    || m_tmRoundings[i, RoundToColumn].Data == null || m_tmRoundings[i, RoundUpToColumn].Data == null
                    || m_tmRoundings[i, EntryExitColumn].SelectedKey == string.Empty)
                {
                    errorMessage.AppendLine(Idioma.MessageBoxText.InvalidRounding);
                    return false;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the new range against every other non-gray row with the same entry/exit key and
        /// day type, converting their stored TimeSpans to "hh:mm" text for TimeOverlaps. If an
        /// incomplete row is met, the scan ends with false, so rows after it are not compared.
        /// </summary>
        private bool RoundingOverlaps(string newStart, string newEnding, string type, string dayType, int row)
        {
            for (int i = 0; i < m_tmRoundings.Rows.Count; i++)
            {
                if (i != row && m_tmRoundings[i, DayTypeColumn].ForeColor != SystemColors.GrayText)
                {
                    if (m_tmRoundings[i, DayTypeColumn].SelectedKey == string.Empty || m_tmRoundings[i, RoundFromColumn].Data == null
                    || m_tmRoundings[i, RoundToColumn].Data == null || m_tmRoundings[i, RoundUpToColumn].Data == null
                    || m_tmRoundings[i, EntryExitColumn].SelectedKey == string.Empty)
                    {
                        return false;
                    }

                    if (type == m_tmRoundings[i, EntryExitColumn].SelectedKey && m_tmRoundings[i, DayTypeColumn].SelectedKey == dayType)
                    {
                        string start = Utils.Conversor.TimeToString((TimeSpan)m_tmRoundings[i, RoundFromColumn].Data, ":");
                        string ending = Utils.Conversor.TimeToString((TimeSpan)m_tmRoundings[i, RoundToColumn].Data, ":");

                        if (TimeOverlaps(start, ending, newStart, newEnding))
                            return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Double-clicking a gray public row turns it into a normal editable row, unless an
        /// identical editable row already exists. Once it is no longer gray, the next save stores
        /// it with the current Code and Publico value.
        /// </summary>
        private void m_lvRoundings_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            if (!m_tmRoundings.Rows[e.Row].Editable && !(RoundingDefined(m_tmRoundings[e.Row, DayTypeColumn].SelectedKey, m_tmRoundings[e.Row, RoundFromColumn].Text, m_tmRoundings[e.Row, RoundToColumn].Text,
                m_tmRoundings[e.Row, RoundUpToColumn].Text, m_tmRoundings[e.Row, EntryExitColumn].SelectedKey, e.Row)))
            {               
                m_tmRoundings.Rows[e.Row].ForeColor = SystemColors.ControlText;   
                m_tmRoundings.Rows[e.Row].Editable = true;
                m_tmRoundings.Selections.Clear();
                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// Moves the single enabled add button off the clicked row and appends a blank row, whose
        /// button stays off until it is complete.
        /// </summary>
        private void lvRoundings_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row nuevaFila = NewEmptyRow();

            m_tmRoundings[e.Cell.Row.Index, AddItemColumn].Enabled = false;

            m_tmRoundings.Rows.Add(nuevaFila);
        }

        /// <summary>
        /// The Delete key is the only way rows are removed.
        /// </summary>
        private void lvRoundings_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteRoundings();
            }
        }

        /// <summary>
        /// Each case validates only once the fields it needs already hold values. It then combines
        /// the editor's new value with the row's other cells, and cancels the edit if
        /// IsValidRounding rejects the range or RoundingOverlaps finds a clash. The rounded-time
        /// column is checked only with IsValidRounding, because overlap depends on the from/to
        /// range alone. When a case's precondition fails, its locals stay empty.
        /// </summary>
        private void lvRoundings_EditingStopped(object sender, CellEditEventArgs e)
        {
            string newStart = string.Empty;
            string newEnding = string.Empty;
            string newRoundTo = string.Empty;
            string newDayType = string.Empty;
            string newType = string.Empty;

            switch (e.Column)
            {
                case DayTypeColumn:
                    if (m_tmRoundings[e.Row, RoundFromColumn].Data != null && m_tmRoundings[e.Row, RoundToColumn].Data != null && m_tmRoundings[e.Row, EntryExitColumn].SelectedKey != string.Empty)
                    {
                        newDayType = ((ComboBoxCellEditor)e.Editor).SelectedKey;
                        newStart = m_tmRoundings[e.Row, RoundFromColumn].Text;
                        newEnding = m_tmRoundings[e.Row, RoundToColumn].Text;
                        newRoundTo = m_tmRoundings[e.Row, RoundUpToColumn].Text;
                        newType = m_tmRoundings[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = !IsValidRounding(newStart, newEnding, newRoundTo) ||
                            (m_tmRoundings[e.Row, EntryExitColumn].SelectedKey != string.Empty && RoundingOverlaps(newStart, newEnding, newType, newDayType, e.Row));
                    }
                    break;

                case RoundFromColumn:
                    TimeCellEditor startEditor = (TimeCellEditor)e.Editor;

                    if (m_tmRoundings[e.Row, RoundToColumn].Data != null && m_tmRoundings[e.Row, DayTypeColumn].SelectedKey != string.Empty && m_tmRoundings[e.Row, EntryExitColumn].SelectedKey != string.Empty)
                    {
                        newDayType = m_tmRoundings[e.Row, DayTypeColumn].SelectedKey;
                        newStart = startEditor.Text;
                        newEnding = m_tmRoundings[e.Row, RoundToColumn].Text;
                        newRoundTo = m_tmRoundings[e.Row, RoundUpToColumn].Text;
                        newType = m_tmRoundings[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = !IsValidRounding(newStart, newEnding, newRoundTo) ||
                            (m_tmRoundings[e.Row, EntryExitColumn].SelectedKey != string.Empty && RoundingOverlaps(newStart, newEnding, newType, newDayType, e.Row));
                    }

                    break;

                case RoundToColumn:
                    TimeCellEditor endEditor = (TimeCellEditor)e.Editor;

                    if (m_tmRoundings[e.Row, RoundFromColumn].Data != null && m_tmRoundings[e.Row, DayTypeColumn].SelectedKey != string.Empty)
                    {
                        newDayType = m_tmRoundings[e.Row, DayTypeColumn].SelectedKey;
                        newStart = m_tmRoundings[e.Row, RoundFromColumn].Text;
                        newEnding = endEditor.Text;
                        newRoundTo = m_tmRoundings[e.Row, RoundUpToColumn].Text;
                        newType = m_tmRoundings[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = !IsValidRounding(newStart, newEnding, newRoundTo) ||
                            (m_tmRoundings[e.Row, EntryExitColumn].SelectedKey != string.Empty && RoundingOverlaps(newStart, newEnding, newType, newDayType, e.Row));
                    }
                    break;

                case RoundUpToColumn:
                    TimeCellEditor roundEditor = (TimeCellEditor)e.Editor;

                    if (m_tmRoundings[e.Row, RoundFromColumn].Data != null && m_tmRoundings[e.Row, RoundToColumn].Data != null )
                    {
                        newDayType = m_tmRoundings[e.Row, DayTypeColumn].SelectedKey;
                        newStart = m_tmRoundings[e.Row, RoundFromColumn].Text;
                        newEnding = m_tmRoundings[e.Row, RoundToColumn].Text;
                        newRoundTo = roundEditor.Text;
                        newType = m_tmRoundings[e.Row, EntryExitColumn].SelectedKey;

                        e.Cancel = !IsValidRounding(newStart, newEnding, newRoundTo);
                    }
                    break;

                case EntryExitColumn:
                    if (m_tmRoundings[e.Row, RoundFromColumn].Data != null && m_tmRoundings[e.Row, RoundToColumn].Data != null && m_tmRoundings[e.Row, DayTypeColumn].SelectedKey != string.Empty)
                    {
                        newDayType = m_tmRoundings[e.Row, DayTypeColumn].SelectedKey;
                        newStart = m_tmRoundings[e.Row, RoundFromColumn].Text;
                        newEnding = m_tmRoundings[e.Row, RoundToColumn].Text;
                        newRoundTo = m_tmRoundings[e.Row, RoundUpToColumn].Text;
                        newType = ((ComboBoxCellEditor)e.Editor).SelectedKey;

                        e.Cancel = !IsValidRounding(newStart, newEnding, newRoundTo) ||
                            RoundingOverlaps(newStart, newEnding, newType, newDayType, e.Row);
                    }
                    break;
            }
            // After an accepted edit to the last row, the add button turns on only if all five
            // locals were filled. For example, editing the day type while the rounded time is
            // still empty leaves newRoundTo empty and the button off.
            if (!e.Cancel && m_tmRoundings.Rows.Count > 0 && e.Row == m_tmRoundings.Rows.Count - 1)
            {
                int n = m_tmRoundings.Rows.Count - 1;
                m_tmRoundings[n, AddItemColumn].Enabled = newDayType != string.Empty && newStart != string.Empty && 
                    newEnding != string.Empty && newRoundTo != string.Empty && newType != string.Empty;
            }
        }

        /// <summary>
        /// Combo items are rebuilt each time editing starts. Day types come from the company's
        /// TIPO_DIA table, keyed by code with the same "code-description" text LoadData uses. The
        /// entry/exit items use the numeric rounding type as their key, matching the Tipo values
        /// read and saved. If the query fails, an error box is shown and the combo keeps whatever
        /// items were added.
        /// </summary>
        private void lvRoundings_BeginEditing(object sender, CellEditEventArgs e)
        {
            if (e.Editor is ComboBoxCellEditor)
            {
                ComboBoxCellEditor cedColumn = (ComboBoxCellEditor)e.Editor;
                switch (e.Column)
                {
                    case DayTypeColumn:

                        IDB database = IDB.Create();

                        cedColumn.ClearItems();

                        database.Query("SELECT Codigo, Descripcion FROM TIPO_DIA" + m_companyId);

                        while (database.Read())
                        {
                            cedColumn.AddItem(database.GetString("Codigo"), database.GetString("Codigo") + "-" + database.GetString("Descripcion"));
                        }

                        database.CloseReader();

                        if (database.HasErrors)
                        {
                            MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        break;

                    case EntryExitColumn:
                        cedColumn.ClearItems();
                        cedColumn.AddItem(((int)TelneBex.Punches.RoundingType.EntryRounding).ToString(), TelneBex.Idioma.Reporte.Entry);
                        cedColumn.AddItem(((int)TelneBex.Punches.RoundingType.ExitRounding).ToString(), TelneBex.Idioma.Reporte.Exit);

                        break;
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer components container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order here must match the column index constants. The three time columns use the
        /// hh:mm format, and the range checks compare their text as strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileRounding));
            this.m_lvRoundings = new DrasaNix.LiteTable();
            this.m_cmRoundings = new XPTable.Models.ColumnModel();
            this.chDayType = new XPTable.Models.ComboBoxColumn();
            this.chRoundStart = new XPTable.Models.TimeColumn();
            this.chRoundEnding = new XPTable.Models.TimeColumn();
            this.chRoundTo = new XPTable.Models.TimeColumn();
            this.chRoundType = new XPTable.Models.ComboBoxColumn();
            this.chAddRounding = new XPTable.Models.ButtonColumn();
            this.m_tmRoundings = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvRoundings)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvRoundings
            // 
            this.m_lvRoundings.ColumnModel = this.m_cmRoundings;
            resources.ApplyResources(this.m_lvRoundings, "m_lvRoundings");
            this.m_lvRoundings.FullRowSelect = true;
            this.m_lvRoundings.GridLines = ((XPTable.Models.GridLines)((XPTable.Models.GridLines.Columns | XPTable.Models.GridLines.Rows)));
            this.m_lvRoundings.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvRoundings.HScroll = false;
            this.m_lvRoundings.Name = "m_lvRoundings";
            this.m_lvRoundings.TableModel = this.m_tmRoundings;
            this.m_lvRoundings.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvRoundings.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvRoundings.VScroll = true;
            this.m_lvRoundings.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvRoundings_CellDoubleClick);
            this.m_lvRoundings.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.lvRoundings_CellButtonClicked);
            this.m_lvRoundings.BeginEditing += new XPTable.Events.CellEditEventHandler(this.lvRoundings_BeginEditing);
            this.m_lvRoundings.EditingStopped += new XPTable.Events.CellEditEventHandler(this.lvRoundings_EditingStopped);
            this.m_lvRoundings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvRoundings_KeyDown);
            // 
            // m_cmRoundings
            // 
            this.m_cmRoundings.Columns.AddRange(new XPTable.Models.Column[] {
            this.chDayType,
            this.chRoundStart,
            this.chRoundEnding,
            this.chRoundTo,
            this.chRoundType,
            this.chAddRounding});
            this.m_cmRoundings.HeaderHeight = 28;
            // 
            // chDayType
            // 
            this.chDayType.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.chDayType.ApplyEnterpriseStyle = true;
            this.chDayType.CanChangeVisibility = false;
            this.chDayType.MaximumWidth = 257;
            this.chDayType.MinimumWidth = 124;
            this.chDayType.Sortable = false;
            resources.ApplyResources(this.chDayType, "chDayType");
            this.chDayType.Width = 244;
            // 
            // chRoundStart
            // 
            this.chRoundStart.CanChangeVisibility = false;
            this.chRoundStart.Format = "hh:mm";
            this.chRoundStart.IsNullable = false;
            this.chRoundStart.MaximumWidth = 90;
            this.chRoundStart.MinimumWidth = 60;
            this.chRoundStart.Sortable = false;
            resources.ApplyResources(this.chRoundStart, "chRoundStart");
            // 
            // chRoundEnding
            // 
            this.chRoundEnding.CanChangeVisibility = false;
            this.chRoundEnding.Format = "hh:mm";
            this.chRoundEnding.IsNullable = false;
            this.chRoundEnding.MaximumWidth = 90;
            this.chRoundEnding.MinimumWidth = 60;
            this.chRoundEnding.Sortable = false;
            resources.ApplyResources(this.chRoundEnding, "chRoundEnding");
            // 
            // chRoundTo
            // 
            this.chRoundTo.CanChangeVisibility = false;
            this.chRoundTo.Format = "hh:mm";
            this.chRoundTo.IsNullable = false;
            this.chRoundTo.MaximumWidth = 90;
            this.chRoundTo.MinimumWidth = 60;
            this.chRoundTo.Sortable = false;
            resources.ApplyResources(this.chRoundTo, "chRoundTo");
            this.chRoundTo.Width = 80;
            // 
            // chRoundType
            // 
            this.chRoundType.ApplyEnterpriseStyle = true;
            this.chRoundType.CanChangeVisibility = false;
            this.chRoundType.MaximumWidth = 180;
            this.chRoundType.MinimumWidth = 120;
            this.chRoundType.Sortable = false;
            resources.ApplyResources(this.chRoundType, "chRoundType");
            this.chRoundType.Width = 140;
            // 
            // chAddRounding
            // 
            this.chAddRounding.CanChangeVisibility = false;
            this.chAddRounding.MaximumWidth = 25;
            this.chAddRounding.MinimumWidth = 25;
            this.chAddRounding.Sortable = false;
            resources.ApplyResources(this.chAddRounding, "chAddRounding");
            this.chAddRounding.Width = 25;
            // 
            // m_tmRoundings
            // 
            this.m_tmRoundings.RowHeight = 25;
            // 
            // ProfileRounding
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvRoundings);
            this.Name = "ProfileRounding";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvRoundings)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
