/*
 * Edits a profile's no-access date ranges in a three-column grid of from date, to date and an add
 * button, and moves them between the PERFILES_SIN_ACCESO table, the grid and an employee's device
 * data. LoadData fills the grid from the database. The edit handlers keep each range ordered and
 * free of overlaps, and they manage the add button. SaveHolidays rewrites the stored rows inside a
 * transaction the caller supplies. Placeholder rows show the NoneF text with null Data, and the
 * checks read null Data as an unset date. Public rows in an employee's view are grayed and
 * read-only until double-clicked, and the overlap and validity checks skip them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;

using XPTable.Editors;
using XPTable.Models;

using Utils;
using BD;
using Communication.DeviceClasses;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec.Controles.Profiles
{
	public class ProfileHoliday : ProfileControlBase
	{
		/// <summary>
		/// These indexes follow the order in which InitializeComponent adds the columns to
		/// m_cmHolidays: from, to, then the add button.
		/// </summary>
		public const int HolidayFromColumn = 0;
		public const int HolidayToColumn = 1;
		public const int AddItemColumn = 2;        

		/// <summary>
		/// Its TableModel is m_tmHolidays, so a row index means the same row in both fields.
		/// </summary>
		private DrasaNix.LiteTable m_lvHolidays;
		private IContainer components;
		private ColumnModel m_cmHolidays;
		private TableModel m_tmHolidays;
        private DateTimeColumn chHolidayFrom;
        private DateTimeColumn chHolidayTo;
        private ButtonColumn chAddColumn;

		public ProfileHoliday()
		{
			InitializeComponent();
		}
		
        #region Metodos de Load

        #region Metodos para Obtener Querys

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// In the public case only the profile's public rows are selected. Otherwise the profile's
        /// public rows are joined with the private rows keyed by m_employeeId. Because results are
        /// ordered by Publico ascending, private rows (0) come first and public rows (1) follow,
        /// each sorted by start date.
        /// </summary>
        private string GetLoadQuery(bool publicProfile)
        {
            string strQuery;
            if (publicProfile || m_isPublic)
                strQuery = String.Format("SELECT Desde, Hasta, Publico FROM PERFILES_SIN_ACCESO{0} " +
                    "WHERE (IdPerfil = '{1}' AND Publico = 1) ORDER BY Publico, Desde", m_companyId, EscapeSql(m_profileId));
            else
                strQuery = String.Format("SELECT Desde, Hasta, Publico FROM PERFILES_SIN_ACCESO{0} " +
                    "WHERE (IdPerfil = '{1}' AND Publico = 1) OR (IdPerfil = '{2}' AND Publico = 0) ORDER BY Publico, Desde",
                    m_companyId, EscapeSql(m_profileId), EscapeSql(m_employeeId));
            

            return strQuery;
        }

        #endregion

        #region Metodos Load

        /// <summary>
        /// Rebuilds the grid from the query and returns false when the database reports errors.
        /// </summary>
        protected override bool LoadData(bool publicProfile)
        {
            IDB db = IDB.Create();

            m_tmHolidays.Rows.Clear();

            db.Query(GetLoadQuery(publicProfile));

            while (db.Read())
            {
                Row row = new Row(new Cell[] 
                {
                    new Cell(db.GetString("Desde").ToDate()),
                    new Cell(db.GetString("Hasta").ToDate()),
                    new Cell(String.Empty, NorreTra.Properties.Resources.add_button)
                });

                // Each loaded row starts with its add button off; only the last row's button is
                // enabled once the loop ends.
                row.Cells[AddItemColumn].Enabled = false;

                // A private row is always added. A public row is added only when IsEqualRow
                // returns false for it.
                if (!db.GetBool("Publico") || !IsEqualRow(row, m_cmHolidays, m_tmHolidays))
                {
                    // Public rows shown inside a private profile are grayed and locked, unless
                    // m_isNewRecord is set.
                    if (db.GetBool("Publico") && !publicProfile && !m_isPublic && !m_isNewRecord)
                    {
                        row.ForeColor = SystemColors.GrayText;
                        row.Editable = false;
                    }

                    m_tmHolidays.Rows.Add(row);
                }
            }

            // Runs after the loop, so the graying test above reads the value from before this
            // load.
            m_isNewRecord = publicProfile;

            // With no stored rows, NewHoliday leaves the grid empty when GetActiveCode returns an
            // empty string, and otherwise adds one placeholder row.
            if (!db.HasRows)
                NewHoliday(GetActiveCode(publicProfile) == String.Empty);
            else
                m_tmHolidays[m_tmHolidays.Rows.Count - 1, AddItemColumn].Enabled = true;

            db.CloseReader();

            return !db.HasErrors;
        }

        #endregion

        #endregion

        #region Metodos de Save

        /// <summary>
        /// Deletes every stored row for Code with the current public flag, then inserts the applied
        /// rows one at a time. The loop stops at the first failed delete or save, and that failure
        /// is returned.
        /// </summary>
        public bool SaveHolidays(IDB transaction)
        {
            bool success;
            string[] columnsNames = { "IdPerfil", "Publico", "Desde", "Hasta" };

            success = transaction.TransactionDelete("PERFILES_SIN_ACCESO" + m_companyId, "IdPerfil = '" + EscapeSql(Code) + "' AND Publico = " + m_isPublic.ToStringExt());
            for (int i = 0; success && i < m_tmHolidays.Rows.Count; i++)
            {
                // Rows whose from date is null, such as placeholders, are not saved.
                if (m_tmHolidays[i, HolidayFromColumn].Data != null && RowIsApplied(m_tmHolidays.Rows[i]))
                {
                    string[] columnsValues = {
                        Code,
                        m_isPublic.ToStringExt(),
                        Conversor.DateToString((DateTime)m_tmHolidays[i, HolidayFromColumn].Data),
                        Conversor.DateToString((DateTime)m_tmHolidays[i, HolidayToColumn].Data)
                    };

                    success = transaction.TransactionSave("PERFILES_SIN_ACCESO" + m_companyId, columnsNames, columnsValues, false);                    
                }
            }

            return success;        
        }

        /// <summary>
        /// Replaces the employee's list instead of appending to it. Row i of
        /// m_lvHolidays.TableModel is row i of m_tmHolidays.
        /// </summary>
        public void SetNoAccessDays(EmployeeDeviceInfo employee)
        {
            NoAccessDays noAccessDays;
            employee.NoAccessDays = new System.Collections.Generic.List<NoAccessDays>();

            for (int i = 0; i < m_lvHolidays.RowCount; i++)
            {
                if (RowIsApplied(m_tmHolidays.Rows[i]) && m_tmHolidays[i, HolidayFromColumn].Data != null)
                {
                    noAccessDays = new NoAccessDays( ((DateTime)m_lvHolidays.TableModel[i, HolidayFromColumn].Data),
                        ((DateTime)m_lvHolidays.TableModel[i, HolidayToColumn].Data));
                    employee.NoAccessDays.Add(noAccessDays);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets m_isNewRecord so the next LoadData does not gray public rows. Selected items are
        /// visited from last to first.
        /// </summary>
        private void DeleteHolidays()
        {
            m_isNewRecord = true;

            for (int i = m_lvHolidays.SelectedItems.Length - 1; i >= 0; i--)
            {
                if (RowIsApplied(m_lvHolidays.SelectedItems[i]))
                {
                    // The last remaining row is not removed. Its dates are reset to the NoneF
                    // placeholder instead, so the grid keeps one row.
                    if (m_tmHolidays.Rows.Count != 1)
                        m_tmHolidays.Rows.RemoveAt(m_lvHolidays.SelectedItems[i].Index);
                    else
                    {
                        m_tmHolidays[0, HolidayFromColumn].Text = Idioma.Miscelanea.NoneF;
                        m_tmHolidays[0, HolidayFromColumn].Data = null;
                        m_tmHolidays[0, HolidayToColumn].Text = Idioma.Miscelanea.NoneF;
                        m_tmHolidays[0, HolidayToColumn].Data = null;
                        m_tmHolidays[0, AddItemColumn].Enabled = false;
                    }
                }
            }

            // After deletion the last row offers the add button only if both of its dates are set.
            if (m_tmHolidays.Rows.Count > 0)
            {
                int index = m_tmHolidays.Rows.Count - 1;
                m_tmHolidays[index, AddItemColumn].Enabled = m_tmHolidays[index, HolidayFromColumn].Data != null &&
                    m_tmHolidays[index, HolidayToColumn].Data != null;
            }
        }

        /// <summary>
        /// With cleanAll true the grid is left with no rows.
        /// </summary>
        public void NewHoliday(bool cleanAll)
        {
            m_tmHolidays.Rows.Clear();

            if (!cleanAll)
                m_tmHolidays.Rows.Add(NewEmptyRow());            
        }

        public Row NewEmptyRow()
        {
            Row row = new Row(new Cell[] 
            {
                new Cell(Idioma.Miscelanea.NoneF),
                new Cell(Idioma.Miscelanea.NoneF),
                new Cell(String.Empty, NorreTra.Properties.Resources.add_button)
            });

            // The button stays off until both dates of this row are filled in.
            row.Cells[AddItemColumn].Enabled = false;

            return row;
        }

        /// <summary>
        /// Row 0 may be completely empty. If it has only one date and it is the only row, its add
        /// button is off (it turns on only when both dates are set), so the holiday is rejected.
        /// Every row from index 1 that is not grayed must have both dates.
        /// </summary>
        public bool ValidHolidays(StringBuilder errorMessage)
        {
            if (m_tmHolidays[0, HolidayFromColumn].Data != null || m_tmHolidays[0, HolidayToColumn].Data != null)
                if (m_tmHolidays.Rows.Count == 1 && !m_tmHolidays[0, AddItemColumn].Enabled)
                {
                    errorMessage.AppendLine(Idioma.MessageBoxText.InvalidHoliday);
                    return false;
                }

            for (int i = 1; i < m_tmHolidays.Rows.Count; i++)
                if (m_tmHolidays[i, HolidayFromColumn].ForeColor != SystemColors.GrayText)
                    if (m_tmHolidays[i, HolidayFromColumn].Data == null || m_tmHolidays[i, HolidayToColumn].Data == null)
                    {
                        errorMessage.AppendLine(Idioma.MessageBoxText.InvalidHoliday);
                        return false;
                    }

            return true;
        }

        /// <summary>
        /// Returns true if newDate falls inside the inclusive range of any other complete,
        /// non-grayed row.
        /// </summary>
        private bool HolidaysOverlapping(DateTime newDate, int row)
        {
            DateTime fromDate, toDate;

            for (int i = 0; i < m_tmHolidays.Rows.Count; i++)
            {
                if (i != row && m_tmHolidays[i, HolidayFromColumn].ForeColor != SystemColors.GrayText && 
                    m_tmHolidays[i, HolidayFromColumn].Data != null && m_tmHolidays[i, HolidayToColumn].Data != null)
                {
                    fromDate = (DateTime)m_tmHolidays[i, HolidayFromColumn].Data;
                    toDate = (DateTime)m_tmHolidays[i, HolidayToColumn].Data;
                    if (newDate >= fromDate && newDate <= toDate)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The caller has already checked that newStart &lt;= newEnding, so the test reduces to
        /// newEnding &gt;= from and newStart &lt;= to. For example, 5–10 against 10–15 overlaps
        /// because the shared day counts, while 5–10 against 11–15 does not.
        /// </summary>
        private bool HolidaysOverlapping(DateTime newStart, DateTime newEnding, int row)
        {
            DateTime fromDate, toDate;

            for (int i = 0; i < m_tmHolidays.Rows.Count; i++)
            {
                if (i != row && m_tmHolidays[i, HolidayFromColumn].ForeColor != SystemColors.GrayText && 
                    m_tmHolidays[i, HolidayFromColumn].Data != null && m_tmHolidays[i, HolidayToColumn].Data != null)
                {
                    fromDate = (DateTime)m_tmHolidays[i, HolidayFromColumn].Data;
                    toDate = (DateTime)m_tmHolidays[i, HolidayToColumn].Data;
                    if (newStart >= fromDate || newEnding >= fromDate)
                        if (newStart <= toDate || newEnding <= toDate)
                            return true;
                }
            }

            return false;
        }

        #region Eventos

        /// <summary>
        /// Appends a placeholder row and switches off the clicked row's button, so only the newest
        /// row can add another.
        /// </summary>
        private void m_lvHolidays_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            Row row = new Row(new Cell[] 
            {
                new Cell(Idioma.Miscelanea.NoneF),
                new Cell(Idioma.Miscelanea.NoneF),
                new Cell(String.Empty, NorreTra.Properties.Resources.add_button)
            });

            row.Cells[AddItemColumn].Enabled = false;
            m_tmHolidays[e.Cell.Row.Index, AddItemColumn].Enabled = false;

            m_tmHolidays.Rows.Add(row);
        }

        private void m_lvHolidays_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Delete does not delete.
            if (e.KeyData == Keys.Delete)
                DeleteHolidays();
        }

        /// <summary>
        /// Setting e.Cancel rejects the edit. Every edit is assumed to come from a date column,
        /// because the editor is cast to DateTimeCellEditor.
        /// </summary>
        private void m_lvHolidays_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            object fromDate, toDate;
            DateTimeCellEditor editor = (DateTimeCellEditor)e.Editor;
            
            if (e.Column == HolidayFromColumn)
            {
                // When the other date is still unset, only the single new date is checked against
                // the other rows.
                if (m_tmHolidays[e.Row, HolidayToColumn].Data == null)
                {
                    fromDate = editor.calendar.Value;
                    toDate = m_tmHolidays[e.Row, HolidayToColumn].Data;
                    e.Cancel = HolidaysOverlapping(editor.calendar.Value, e.Row);
                }
                else
                {
                    fromDate = editor.calendar.Value;
                    toDate = m_tmHolidays[e.Row, HolidayToColumn].Data;
                    // Rejects a start later than the end, or a range that overlaps another row.
                    e.Cancel = (DateTime)fromDate > (DateTime)toDate || HolidaysOverlapping((DateTime)fromDate, (DateTime)toDate, e.Row);
                }
            }
            else
            {
                if (m_tmHolidays[e.Row, HolidayFromColumn].Data == null)
                {
                    fromDate = m_tmHolidays[e.Row, HolidayFromColumn].Data;
                    toDate = editor.calendar.Value;
                    e.Cancel = HolidaysOverlapping(editor.calendar.Value, e.Row);
                }
                else
                {
                    fromDate = m_tmHolidays[e.Row, HolidayFromColumn].Data;
                    toDate = editor.calendar.Value;
                    e.Cancel = (DateTime)fromDate > (DateTime)toDate || HolidaysOverlapping((DateTime)fromDate, (DateTime)toDate, e.Row);
                }
            }

            // fromDate or toDate may still be null here, and in that case the last row's add
            // button stays off.
            if (m_tmHolidays.Rows.Count > 0 && !e.Cancel)
            {
                int index = m_tmHolidays.Rows.Count - 1;
                if (e.Row == index)
                    m_tmHolidays[index, AddItemColumn].Enabled = (fromDate != null && toDate != null);
            }

            // An accepted edit sets m_isNewRecord, which keeps public rows editable on the next
            // load.
            if (!e.Cancel)
                m_isNewRecord = true;
        }

        private void m_lvHolidays_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            // Double-clicking a grayed, locked public row unlocks it in normal text color so it
            // can be edited.
            if (!m_tmHolidays.Rows[e.Row].Editable)
            {
                m_tmHolidays.Rows[e.Row].ForeColor = SystemColors.ControlText;
                m_tmHolidays.Rows[e.Row].Editable = true;
                m_tmHolidays.Selections.Clear();
                m_isNewRecord = true;
            }
        }
        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only when called with disposing true.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileHoliday));
            this.m_lvHolidays = new DrasaNix.LiteTable();
            this.m_cmHolidays = new XPTable.Models.ColumnModel();
            this.chHolidayFrom = new XPTable.Models.DateTimeColumn();
            this.chHolidayTo = new XPTable.Models.DateTimeColumn();
            this.chAddColumn = new XPTable.Models.ButtonColumn();
            this.m_tmHolidays = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvHolidays)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvHolidays
            // 
            this.m_lvHolidays.ColumnModel = this.m_cmHolidays;
            resources.ApplyResources(this.m_lvHolidays, "m_lvHolidays");
            this.m_lvHolidays.FullRowSelect = true;
            this.m_lvHolidays.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvHolidays.HScroll = false;
            this.m_lvHolidays.Name = "m_lvHolidays";
            this.m_lvHolidays.TableModel = this.m_tmHolidays;
            this.m_lvHolidays.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvHolidays.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvHolidays.VScroll = true;
            this.m_lvHolidays.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvHolidays_CellDoubleClick);
            this.m_lvHolidays.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvHolidays_CellButtonClicked);
            this.m_lvHolidays.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvHolidays_EditingStopped);
            this.m_lvHolidays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvHolidays_KeyDown);
            // 
            // m_cmHolidays
            // 
            this.m_cmHolidays.Columns.AddRange(new XPTable.Models.Column[] {
            this.chHolidayFrom,
            this.chHolidayTo,
            this.chAddColumn});
            this.m_cmHolidays.HeaderHeight = 28;
            // 
            // chHolidayFrom
            // 
            this.chHolidayFrom.ApplyEnterpriseStyle = true;
            this.chHolidayFrom.CanChangeVisibility = false;
            this.chHolidayFrom.CustomDateTimeFormat = "dd/MM/yyyy";
            this.chHolidayFrom.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chHolidayFrom.MaximumWidth = 313;
            this.chHolidayFrom.MinDate = new System.DateTime(((long)(0)));
            this.chHolidayFrom.MinimumWidth = 160;
            this.chHolidayFrom.ShowYear = true;
            resources.ApplyResources(this.chHolidayFrom, "chHolidayFrom");
            this.chHolidayFrom.Width = 313;
            // 
            // chHolidayTo
            // 
            this.chHolidayTo.ApplyEnterpriseStyle = true;
            this.chHolidayTo.CanChangeVisibility = false;
            this.chHolidayTo.CustomDateTimeFormat = "dd/MM/yyyy";
            this.chHolidayTo.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chHolidayTo.MaximumWidth = 314;
            this.chHolidayTo.MinDate = new System.DateTime(((long)(0)));
            this.chHolidayTo.MinimumWidth = 160;
            this.chHolidayTo.ShowYear = true;
            resources.ApplyResources(this.chHolidayTo, "chHolidayTo");
            this.chHolidayTo.Width = 314;
            // 
            // chAddColumn
            // 
            this.chAddColumn.CanChangeVisibility = false;
            this.chAddColumn.MaximumWidth = 25;
            this.chAddColumn.MinimumWidth = 25;
            resources.ApplyResources(this.chAddColumn, "chAddColumn");
            this.chAddColumn.Width = 25;
            // 
            // m_tmHolidays
            // 
            this.m_tmHolidays.RowHeight = 25;
            // 
            // ProfileHoliday
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvHolidays);
            this.Name = "ProfileHoliday";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvHolidays)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion        
    }
}
