/*
 * Shows and edits a profile's accrual limits in an XPTable grid backed by the PERFILES_SALDOS and
 * ACUMULADORES tables, whose names carry the company id as a suffix. LoadData fills the table
 * model from the database and greys out public rows in an employee view; NewAccrual seeds one
 * blank row when nothing is read. The edit handlers reject rows that duplicate another row's
 * accrual, term and year, or that limit neither occurrences nor time. They also keep the add
 * button usable only on the last row, and only once that row is complete. ValidAccruals checks the
 * rows, then SaveAccruals rewrites them inside the caller's transaction, but only when
 * m_isNewRecord has been set by loading or editing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using BD;
using Utils;
using XPTable.Models;
using XPTable.Events;
using XPTable.Editors;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec.Controles.Profiles
{
    /// <summary>
    /// Each grid row pairs an accrual with a term and, for annual terms, a year, and limits
    /// occurrences, time or both; a limit of NotControlled means no limit and is stored as 0.
    /// </summary>
    public class ProfileAccrualBalance : ProfileControlBase
    {
        #region Constants

        /// <summary>
        /// Indexes into each row's Cells; they must match the order in which InitializeComponent
        /// adds the columns to m_cmAccruals.
        /// </summary>
        public const int AccrualIdColumn = 0;
        public const int OccurencesAllowedColumn = 1;
        public const int TimeAllowedColumn = 2;
        public const int TermColumn = 3;
        public const int YearColumn = 4;
        public const int AddColumn = 5;

        #endregion

        #region Private Members

        private System.ComponentModel.IContainer components = null;
        private DrasaNix.LiteTable m_lvAccruals;
        private TableModel m_tmAccruals;
        private ComboBoxColumn chAccrualId;
        private TextColumn chOccurencesAllowed;
        private TimeColumn chTimeAllowed;
        private ComboBoxColumn chTerm;
        private ButtonColumn chAccrualAdd;
        private ColumnModel m_cmAccruals;
        private XPTable.Models.ComboBoxColumn chYearColumn;

        #endregion

        #region Constructor & Destructor

        public ProfileAccrualBalance()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal.
        /// Convert.ToString turns a null object into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// A public request, or a control that is itself public, reads only the public rows of
        /// m_profileId. Otherwise the employee's private rows are read together with the public
        /// rows of m_profileId. Ordering by Publico puts private rows (0) first, so they are
        /// already in the model when LoadData asks IsEqualRow about any public row.
        /// </summary>
        private string GetLoadQuery(bool publicProfile)
        {
            string retVal;

            if (publicProfile || m_isPublic)
                retVal = string.Format("SELECT p.IdAcumulador, a.Descripcion AS Acumulador, p.VecesPermitidas, p.TiempoPermitido, p.Periodo, p.Publico, p.Anho " +
                                       "FROM (PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a ON a.Codigo = p.IdAcumulador) " +
                                       "WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) " +
                                       "ORDER BY p.Publico, p.IdAcumulador, p.Periodo, p.Anho",
                                       m_companyId, SqlText(m_profileId));
            else
                retVal = string.Format("SELECT p.IdAcumulador, a.Descripcion AS Acumulador, p.VecesPermitidas, p.TiempoPermitido, p.Periodo, p.Publico, p.Anho " +
                                       "FROM (PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a ON a.Codigo = p.IdAcumulador) " +
                                       "WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) " +
                                       "ORDER BY p.Publico, p.IdAcumulador, p.Periodo, p.Anho",
                                       m_companyId, SqlText(m_employeeId), SqlText(m_profileId));

            return retVal;
        }

        protected override bool LoadData(bool publicProfile)
        {
            string occurencesAllowed;
            object timeAllowed;
            IDB transaction;

            // Rebuilds the model from scratch, one grid row per record read; the last row's add
            // button and the m_isNewRecord flag are settled after the loop.
            transaction = IDB.Create();
            m_tmAccruals.Rows.Clear();
            transaction.Query(GetLoadQuery(publicProfile));

            while (transaction.Read())
            {
                // A stored 0 means the count is unlimited. For example VecesPermitidas 3 shows as
                // "3", while 0 shows as the NotControlled text.
                if (transaction.GetInt("VecesPermitidas") != 0)
                    occurencesAllowed = transaction.GetInt("VecesPermitidas").ToString();
                else
                    occurencesAllowed = ZallaTec.Idioma.Miscelanea.NotControlled;

                // TiempoPermitido holds minutes. The converted value becomes the cell's Data,
                // which SaveAccruals reads back as a TimeSpan's TotalMinutes, so 90 round-trips to
                // 90. A 0 keeps Data null, which saves as 0 again.
                if (transaction.GetInt("TiempoPermitido") != 0)
                    timeAllowed = Utils.Conversor.MinutesToTime(transaction.GetInt("TiempoPermitido"));
                else
                    timeAllowed = null;

                // Combo cells carry display text plus the key that saving reads through
                // SelectedKey: the accrual code, the period number and the year. The last cell
                // holds the add button image.
                Row newRow = new Row(new Cell[] {new Cell(transaction.GetString("IdAcumulador") + "-" + transaction.GetString("Acumulador"), transaction.GetString("IdAcumulador")), new Cell(occurencesAllowed), new Cell(timeAllowed), new Cell(TelneBex.Reports.ReportUtil.SetTerm((Period) transaction.GetInt("Periodo")), transaction.GetInt("Periodo").ToString()), new Cell(transaction.GetString("Anho"), transaction.GetString("Anho").ToString()), new Cell(string.Empty, NorreTra.Properties.Resources.add_button)});

                if (timeAllowed == null)
                    newRow.Cells[TimeAllowedColumn].Text = ZallaTec.Idioma.Miscelanea.NotControlled;

                // Every loaded row starts with a disabled add button; only the last one is
                // re-enabled after the loop.
                newRow.Cells[AddColumn].Enabled = false;

                // Private rows are always added; a public row is added only when IsEqualRow does
                // not report it against the rows already in the model.
                if (!transaction.GetBool("Publico") || !IsEqualRow(newRow, m_cmAccruals, m_tmAccruals))
                {
                    // In an employee view an inherited public row is shown grey and read-only.
                    // Double-clicking it unlocks it, and ValidAccruals skips grey rows from the
                    // second row onward.
                    if (transaction.GetBool("Publico") && !publicProfile && !m_isPublic && !m_isNewRecord)
                    {
                        newRow.ForeColor = SystemColors.GrayText;
                        newRow.Editable = false;
                    }

                    m_tmAccruals.Rows.Add(newRow);
                }
            }

            // Only the last row may add another row. With no records, the grid gets one blank row,
            // or none at all when GetActiveCode returns an empty string.
            if (transaction.HasRows)
                m_tmAccruals[m_tmAccruals.Rows.Count - 1, AddColumn].Enabled = true;
            else
                NewAccrual(GetActiveCode(publicProfile) == string.Empty);

            // Loading from the public profile leaves the control marked for saving, so those rows
            // are written under this profile.
            m_isNewRecord = publicProfile;
            transaction.CloseReader();

            return !transaction.HasErrors;
        }

        /// <summary>
        /// Appends InvalidAccrual and returns false on the first failure. Row 0 fails when it has
        /// any value set but is the only row and its add button is disabled, meaning it is
        /// incomplete. Every other row that is not grey must have both an accrual key and a term
        /// key. Row 0 is read directly, so the grid is expected to hold at least one row.
        /// </summary>
        public bool ValidAccruals(StringBuilder errorMessage)
        {
            if (m_tmAccruals[0, AccrualIdColumn].SelectedKey != string.Empty || m_tmAccruals[0, OccurencesAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled || m_tmAccruals[0, TimeAllowedColumn].Data != null || m_tmAccruals[0, TermColumn].SelectedKey != string.Empty)
                if (m_tmAccruals.Rows.Count == 1 && m_tmAccruals[0, AddColumn].Enabled == false)
                {
                    errorMessage.AppendLine(ZallaTec.Idioma.MessageBoxText.InvalidAccrual);
                    return false;
                }

            for (int i = 1; i < m_tmAccruals.Rows.Count; i++)
                if (m_tmAccruals[i, AccrualIdColumn].ForeColor != SystemColors.GrayText)
                    if (m_tmAccruals[i, AccrualIdColumn].SelectedKey == string.Empty || m_tmAccruals[i, TermColumn].SelectedKey == string.Empty)
                    {
                        errorMessage.AppendLine(ZallaTec.Idioma.MessageBoxText.InvalidAccrual);
                        return false;
                    }

            return true;
        }

        /// <summary>
        /// Saving is a full rewrite for this.Code and its public flag. All existing rows are
        /// deleted, then each row with an accrual key that RowIsApplied accepts is inserted with
        /// values in the order of keys. The loop stops at the first failed save because its
        /// condition tests ret.
        /// </summary>
        public bool SaveAccruals(IDB transaction)
        {
            bool ret;
            string allowedTime;
            string allowedOccurrence;
            string[] keys = { "IdPerfil", "Publico", "IdAcumulador", "VecesPermitidas", "TiempoPermitido", "Periodo", "Anho" };

            // When nothing was loaded from a public profile or edited, the database is left
            // untouched and the save counts as successful.
            if (!m_isNewRecord)
                return true;

            ret = transaction.TransactionDelete("PERFILES_SALDOS" + m_companyId, "IdPerfil = '" + SqlText(this.Code) + "' AND Publico = " + this.m_isPublic.ToStringExt());

            for (int i = 0; ret && i < m_tmAccruals.Rows.Count; i++)
            {
                if (m_tmAccruals[i, AccrualIdColumn].SelectedKey != string.Empty && RowIsApplied(m_tmAccruals.Rows[i]))
                {
                    // The NotControlled text and a null time both save as "0"; a time of 1h 30m
                    // saves as "90".
                    allowedOccurrence = (m_tmAccruals[i, OccurencesAllowedColumn].Text == ZallaTec.Idioma.Miscelanea.NotControlled) ? "0" : m_tmAccruals[i, OccurencesAllowedColumn].Text;
                    allowedTime = (m_tmAccruals[i, TimeAllowedColumn].Data == null) ? "0" : ((TimeSpan) m_tmAccruals[i, TimeAllowedColumn].Data).TotalMinutes.ToString();

                    string[] values = { this.Code, this.m_isPublic.ToStringExt(), m_tmAccruals[i, AccrualIdColumn].SelectedKey, allowedOccurrence, allowedTime, m_tmAccruals[i, TermColumn].SelectedKey, m_tmAccruals[i, YearColumn].SelectedKey };
                    ret = transaction.TransactionSave("PERFILES_SALDOS" + m_companyId, keys, values, false);
                }
            }

            return ret;
        }

        /// <summary>
        /// Walks the selection from last to first and removes each row that RowIsApplied accepts.
        /// When only one row remains it is not removed but reset to the blank state NewAccrual
        /// builds, so the grid keeps one row. The control is then marked for saving, even when
        /// nothing was removed. Finally the last row's add button is recomputed: it needs an
        /// accrual, a term and at least one limit.
        /// </summary>
        private void DeleteAccrual()
        {
            int i;

            for (i = m_lvAccruals.SelectedItems.Length - 1; i >= 0; i--)
            {
                if (RowIsApplied(m_lvAccruals.SelectedItems[i]))
                {
                    if (m_tmAccruals.Rows.Count != 1)
                        m_tmAccruals.Rows.RemoveAt(m_lvAccruals.SelectedItems[i].Index);
                    else
                    {
                        m_tmAccruals[0, AccrualIdColumn].Text = ZallaTec.Idioma.Miscelanea.None;
                        m_tmAccruals[0, AccrualIdColumn].SelectedKey = string.Empty;
                        m_tmAccruals[0, OccurencesAllowedColumn].Text = ZallaTec.Idioma.Miscelanea.NotControlled;
                        m_tmAccruals[0, TimeAllowedColumn].Text = ZallaTec.Idioma.Miscelanea.NotControlled;
                        m_tmAccruals[0, TimeAllowedColumn].Data = null;
                        m_tmAccruals[0, TermColumn].Text = ZallaTec.Idioma.Miscelanea.None;
                        m_tmAccruals[0, TermColumn].SelectedKey = string.Empty;
                        m_tmAccruals[0, AddColumn].Enabled = false;
                    }
                }
            }

            m_isNewRecord = true;

            if (m_tmAccruals.Rows.Count > 0)
            {
                i = m_tmAccruals.Rows.Count - 1;
                m_tmAccruals[i, AddColumn].Enabled = (m_tmAccruals[i, AccrualIdColumn].SelectedKey != string.Empty && m_tmAccruals[i, TermColumn].SelectedKey != string.Empty && ((m_tmAccruals[i, OccurencesAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled || m_tmAccruals[i, TimeAllowedColumn].Data != null)));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Delete old accrual and insert a new one
        /// </summary>
        public void NewAccrual(bool cleanAll)
        {
            // With cleanAll the grid is left with no rows at all. Otherwise one blank row is
            // added: accrual None with an empty key, both limits NotControlled, term None with an
            // empty key, year key "None", and a disabled add button.
            m_tmAccruals.Rows.Clear();

            if (!cleanAll)
            {
                Row newRow = new Row();
                newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty));
                newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.NotControlled));
                newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.NotControlled));
                newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty));
                newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, "None"));
                newRow.Cells.Add(new Cell(string.Empty, NorreTra.Properties.Resources.add_button));
                newRow.Cells[AddColumn].Enabled = false;
                m_tmAccruals.Rows.Add(newRow);
            }
        }

        #endregion

        #region Events Controller

        /// <summary>
        /// Unlocks a greyed public row so it behaves as an ordinary editable row, and marks the
        /// control for saving.
        /// </summary>
        private void m_lvAccruals_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            if (!m_tmAccruals.Rows[e.Row].Editable)
            {
                m_tmAccruals.Rows[e.Row].ForeColor = SystemColors.ControlText;
                m_tmAccruals.Rows[e.Row].Editable = true;
                m_tmAccruals.Selections.Clear();
                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// Appends the same blank row NewAccrual builds and disables the clicked row's button, so
        /// only the newest row offers an add button.
        /// </summary>
        private void m_lvAccruals_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row newRow = new Row();

            newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty));
            newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.NotControlled));
            newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.NotControlled));
            newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty));
            newRow.Cells.Add(new Cell(ZallaTec.Idioma.Miscelanea.None, "None"));
            newRow.Cells.Add(new Cell(string.Empty, NorreTra.Properties.Resources.add_button));

            newRow.Cells[AddColumn].Enabled = false;
            m_tmAccruals[e.Cell.Row.Index, AddColumn].Enabled = false;
            m_tmAccruals.Rows.Add(newRow);
        }

        private void m_lvAccruals_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
                DeleteAccrual();
        }

        /// <summary>
        /// Gathers the edited row's accrual key, term key and year as they will stand after the
        /// edit, taking the editor's value for the edited column and the model for the rest. The
        /// edit is cancelled if another row already has the same three values, or if an edit to a
        /// limit column would leave both limits NotControlled. When the edit is accepted the
        /// control is marked for saving and the add button of the last row is recomputed.
        /// </summary>
        private void m_lvAccruals_EditingStopped(object sender, CellEditEventArgs e)
        {
            string accuralId = string.Empty;
            string occurenceAllowed = string.Empty;
            string timeAllowed = string.Empty;
            string periodType = string.Empty;
            string year = string.Empty;
            TimeCellEditor timeEditor = null;
            TextCellEditor textEditor = null;

            switch (e.Column)
            {
                case AccrualIdColumn:
                    if (m_tmAccruals[e.Row, TermColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled)
                    {
                        accuralId = ((ComboBoxCellEditor) e.Editor).SelectedKey;
                        occurenceAllowed = m_tmAccruals[e.Row, OccurencesAllowedColumn].Text;
                        timeAllowed = m_tmAccruals[e.Row, TimeAllowedColumn].Text;
                        periodType = m_tmAccruals[e.Row, TermColumn].SelectedKey;
                        year = m_tmAccruals[e.Row, YearColumn].SelectedKey;
                    }
                    break;

                case OccurencesAllowedColumn:
                    textEditor = (TextCellEditor) e.Editor;

                    // Any non-numeric text in the occurrences editor becomes NotControlled, so
                    // clearing the cell means no limit.
                    if (!Functions.IsNumeric(textEditor.Text))
                        ((TextCellEditor) e.Editor).Text = ZallaTec.Idioma.Miscelanea.NotControlled;

                    if (e.Column == OccurencesAllowedColumn)
                    {
                        timeAllowed = m_tmAccruals[e.Row, TimeAllowedColumn].Text;
                        occurenceAllowed = textEditor.TextBox.Text;
                    }

                    accuralId = m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey;
                    periodType = m_tmAccruals[e.Row, TermColumn].SelectedKey;
                    year = m_tmAccruals[e.Row, YearColumn].SelectedKey;

                    // Cancels the edit when it would leave both limits NotControlled.
                    e.Cancel = timeAllowed == ZallaTec.Idioma.Miscelanea.NotControlled && occurenceAllowed == ZallaTec.Idioma.Miscelanea.NotControlled;
                    break;

                case TimeAllowedColumn:
                    timeEditor = (TimeCellEditor) e.Editor;
                    timeAllowed = m_tmAccruals[e.Row, OccurencesAllowedColumn].Text;
                    occurenceAllowed = timeEditor.Text;

                    accuralId = m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey;
                    periodType = m_tmAccruals[e.Row, TermColumn].SelectedKey;
                    year = m_tmAccruals[e.Row, YearColumn].SelectedKey;

                    e.Cancel = timeAllowed == ZallaTec.Idioma.Miscelanea.NotControlled && occurenceAllowed == ZallaTec.Idioma.Miscelanea.NotControlled;
                    break;

                case TermColumn:
                    if (m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey != ZallaTec.Idioma.Miscelanea.NotControlled)
                    {
                        timeAllowed = m_tmAccruals[e.Row, OccurencesAllowedColumn].Text;
                        occurenceAllowed = m_tmAccruals[e.Row, TimeAllowedColumn].Text;
                        accuralId = m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey;
                        periodType = ((ComboBoxCellEditor) e.Editor).SelectedKey;
                        // The year is only editable for term key "2", which BeginEditing lists as
                        // Annual. Choosing any other term resets the year to key "None" with None
                        // text; for example, switching an annual row to monthly drops its year.
                        m_tmAccruals[e.Row, YearColumn].Enabled = (periodType == "2");

                        if (periodType != "2")
                        {
                            year = (periodType != "2") ? "None" : m_tmAccruals[e.Row, YearColumn].SelectedKey;
                            m_tmAccruals[e.Row, YearColumn].SelectedKey = "None";
                            m_tmAccruals[e.Row, YearColumn].Text = ZallaTec.Idioma.Miscelanea.None;
                        }
                    }
                    break;

                case YearColumn:
                    if (m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey != ZallaTec.Idioma.Miscelanea.NotControlled)
                    {
                        timeAllowed = m_tmAccruals[e.Row, OccurencesAllowedColumn].Text;
                        occurenceAllowed = m_tmAccruals[e.Row, TimeAllowedColumn].Text;
                        accuralId = m_tmAccruals[e.Row, AccrualIdColumn].SelectedKey;
                        periodType = m_tmAccruals[e.Row, TermColumn].SelectedKey;
                        year = ((ComboBoxCellEditor) e.Editor).SelectedKey;
                    }
                    break;
            }

            // Compares the values gathered above with every other row; e.Row != i excludes the
            // edited row itself, and the loop ends once the edit is cancelled.
            for (int i = 0; i < m_tmAccruals.Rows.Count && !e.Cancel; i++)
                if (m_tmAccruals[i, AccrualIdColumn].SelectedKey == accuralId && m_tmAccruals[i, TermColumn].SelectedKey == periodType && m_tmAccruals[i, YearColumn].SelectedKey == year && e.Row != i)
                    e.Cancel = true;

            if ((m_tmAccruals.Rows.Count > 0) && (!e.Cancel))
            {
                int row = m_tmAccruals.Rows.Count - 1;
                bool defValue = false;

                m_isNewRecord = true;

                // The limit being edited is read from its editor, and the other limit from the
                // model.
                if (textEditor != null)
                    defValue = textEditor.Text != ZallaTec.Idioma.Miscelanea.NotControlled || m_tmAccruals[row, TimeAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled;
                else if (timeEditor != null)
                    defValue = timeEditor.Text != ZallaTec.Idioma.Miscelanea.NotControlled || m_tmAccruals[row, OccurencesAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled;
                else
                    defValue = (m_tmAccruals[row, OccurencesAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled || m_tmAccruals[row, TimeAllowedColumn].Text != ZallaTec.Idioma.Miscelanea.NotControlled);

                // As an example, an accrual key with term "1" and occurrences "3" enables the
                // button. Term "2" with an empty year keeps it disabled.
                m_tmAccruals[row, AddColumn].Enabled = (accuralId != string.Empty && periodType != string.Empty && (periodType != "2" || year != string.Empty)) && defValue;
            }
        }

        private void m_lvAccruals_BeginEditing(object sender, CellEditEventArgs e)
        {
            IDB transaction;
            int currentYear;

            // Fills combo choices each time an editor opens, after clearing them so items do not
            // accumulate.
            if (e.Editor is ComboBoxCellEditor)
            {
                ComboBoxCellEditor comboEditor = (ComboBoxCellEditor) e.Editor;

                comboEditor.ClearItems();

                switch (e.Column)
                {
                    case AccrualIdColumn:
                        transaction = IDB.Create();
                        // Lists the company's accruals ordered by code, with the code as the key
                        // and "code - description" as the text. A database error shows
                        // IDB.Err.Description and stops.
                        transaction.Query("SELECT Codigo, Descripcion FROM ACUMULADORES" + m_companyId + " ORDER BY Codigo");

                        while (transaction.Read())
                            comboEditor.AddItem(transaction.GetString("Codigo"), transaction.GetString("Codigo") + " - " + transaction.GetString("Descripcion"));

                        transaction.CloseReader();

                        if (transaction.HasErrors)
                        {
                            MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;

                    case TermColumn:
                        comboEditor.AddItem("0", ZallaTec.Idioma.Miscelanea.Weekly);
                        comboEditor.AddItem("1", ZallaTec.Idioma.Miscelanea.Monthly);
                        comboEditor.AddItem("2", ZallaTec.Idioma.Miscelanea.Annual);
                        break;
                    case YearColumn:

                        // Offers twenty years, from Y-10 to Y+9 for current year Y. The "None"
                        // entry is inserted at index 10, where Y sat, so it appears just before
                        // the current year.
                        currentYear = DateTime.Now.Year;

                        for (int i = currentYear - 10; i < currentYear + 10; i++)
                            comboEditor.AddItem(i.ToString());

                        comboEditor.InsertItem(10, "None", ZallaTec.Idioma.Miscelanea.None);

                        break;
                }
            }
        }

        #endregion

        #region Designer generates

        /// <summary>
        /// Disposes the designer's component container along with the control.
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
        /// Builds the grid, adds the six columns in the order the column constants assume, and
        /// wires the five handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileAccrualBalance));
            this.m_lvAccruals = new DrasaNix.LiteTable();
            this.m_cmAccruals = new XPTable.Models.ColumnModel();
            this.chAccrualId = new XPTable.Models.ComboBoxColumn();
            this.chOccurencesAllowed = new XPTable.Models.TextColumn();
            this.chTimeAllowed = new XPTable.Models.TimeColumn();
            this.chTerm = new XPTable.Models.ComboBoxColumn();
            this.chYearColumn = new XPTable.Models.ComboBoxColumn();
            this.chAccrualAdd = new XPTable.Models.ButtonColumn();
            this.m_tmAccruals = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccruals)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvAccruals
            // 
            this.m_lvAccruals.ColumnModel = this.m_cmAccruals;
            resources.ApplyResources(this.m_lvAccruals, "m_lvAccruals");
            this.m_lvAccruals.FullRowSelect = true;
            this.m_lvAccruals.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvAccruals.HScroll = false;
            this.m_lvAccruals.Name = "m_lvAccruals";
            this.m_lvAccruals.TableModel = this.m_tmAccruals;
            this.m_lvAccruals.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvAccruals.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvAccruals.VScroll = true;
            this.m_lvAccruals.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvAccruals_CellDoubleClick);
            this.m_lvAccruals.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvAccruals_CellButtonClicked);
            this.m_lvAccruals.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvAccruals_BeginEditing);
            this.m_lvAccruals.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvAccruals_EditingStopped);
            this.m_lvAccruals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvAccruals_KeyDown);
            // 
            // m_cmAccruals
            // 
            this.m_cmAccruals.Columns.AddRange(new XPTable.Models.Column[] {
            this.chAccrualId,
            this.chOccurencesAllowed,
            this.chTimeAllowed,
            this.chTerm,
            this.chYearColumn,
            this.chAccrualAdd});
            this.m_cmAccruals.HeaderHeight = 28;
            // 
            // chAccrualId
            // 
            this.chAccrualId.ApplyEnterpriseStyle = true;
            this.chAccrualId.CanChangeVisibility = false;
            this.chAccrualId.MaximumWidth = 232;
            this.chAccrualId.MinimumWidth = 130;
            this.chAccrualId.Sortable = false;
            resources.ApplyResources(this.chAccrualId, "chAccrualId");
            this.chAccrualId.Width = 230;
            // 
            // chOccurencesAllowed
            // 
            this.chOccurencesAllowed.CanChangeVisibility = false;
            this.chOccurencesAllowed.DataType = XPTable.Editors.Input.Integer;
            this.chOccurencesAllowed.IsNullable = false;
            this.chOccurencesAllowed.MaximumWidth = 130;
            this.chOccurencesAllowed.MaxLength = 130;
            this.chOccurencesAllowed.MinimumWidth = 130;
            this.chOccurencesAllowed.Separator = XPTable.Editors.Character.Dot;
            this.chOccurencesAllowed.Sortable = false;
            resources.ApplyResources(this.chOccurencesAllowed, "chOccurencesAllowed");
            this.chOccurencesAllowed.Width = 130;
            // 
            // chTimeAllowed
            // 
            this.chTimeAllowed.CanChangeVisibility = false;
            this.chTimeAllowed.Format = "hhhh\'h\' mm\'m\'";
            this.chTimeAllowed.IsNullable = true;
            this.chTimeAllowed.MaximumWidth = 105;
            this.chTimeAllowed.MinimumWidth = 105;
            this.chTimeAllowed.Sortable = false;
            resources.ApplyResources(this.chTimeAllowed, "chTimeAllowed");
            this.chTimeAllowed.Width = 105;
            // 
            // chTerm
            // 
            this.chTerm.ApplyEnterpriseStyle = true;
            this.chTerm.CanChangeVisibility = false;
            this.chTerm.MaximumWidth = 100;
            this.chTerm.MinimumWidth = 85;
            this.chTerm.Sortable = false;
            resources.ApplyResources(this.chTerm, "chTerm");
            this.chTerm.Width = 85;
            // 
            // chYearColumn
            // 
            this.chYearColumn.ApplyEnterpriseStyle = true;
            this.chYearColumn.CanChangeVisibility = false;
            this.chYearColumn.MaximumWidth = 80;
            this.chYearColumn.MinimumWidth = 75;
            resources.ApplyResources(this.chYearColumn, "chYearColumn");
            // 
            // chAccrualAdd
            // 
            this.chAccrualAdd.CanChangeVisibility = false;
            this.chAccrualAdd.MaximumWidth = 25;
            this.chAccrualAdd.MinimumWidth = 25;
            this.chAccrualAdd.Sortable = false;
            resources.ApplyResources(this.chAccrualAdd, "chAccrualAdd");
            this.chAccrualAdd.Width = 25;
            // 
            // m_tmAccruals
            // 
            this.m_tmAccruals.RowHeight = 25;
            // 
            // ProfileAccrualBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvAccruals);
            this.Name = "ProfileAccrualBalance";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccruals)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
