/*
 * Windows form for creating, browsing, editing and deleting scheduled report-mailing
 * configurations. When the form finishes loading, FillDataInView fills the reports table from the
 * database and the settings list from AutomatedReportManager, and ClearView then resets the editor
 * to defaults. Selecting a row in the settings table loads that configuration into the editor.
 * Save reads the fields back into a ReportMailingSettings, stores it through the manager, then
 * reloads and clears the view. The handlers share m_settings, m_selectedSetting and m_newRecord;
 * m_newRecord decides whether Save builds a new object or overwrites the selected one.
 */
using BD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Utils;
using XPTable.Events;
using DrasaNix;
using ZallaTec.Idioma;
using ZallaTec.Properties;
using TelneBex.Reports;
using XPTable.Editors;
using XPTable.Models;
using NorreTra.AutomatedTasks.ReportMailing;


namespace ZallaTec.Formularios
{
    public partial class frmAutoEmailReport : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// Configurations from the manager; each entry is tied to a row of m_tmSettings whose cell
        /// key is the entry's Code.
        /// </summary>
        List<ReportMailingSettings> m_settings;
        /// <summary>
        /// Configuration shown in the editor. Save overwrites it when m_newRecord is false, and
        /// Delete, Next and Previous act on it.
        /// </summary>
        ReportMailingSettings m_selectedSetting;
        AutomatedReportManager m_manager;
        string m_previousEmail;
        /// <summary>
        /// True while the editor holds an unsaved new configuration; ClearView sets it and a
        /// successful row selection clears it.
        /// </summary>
        bool m_newRecord;

        #region Singleton
        /// <summary>
        /// The single form instance. ClearInstance nulls it, so the next Open builds a fresh form.
        /// </summary>
        static frmAutoEmailReport m_instance;

        /// <summary>
        /// Reuses the existing instance if there is one. It restores the normal window state, makes
        /// the form an MDI child of parent, and shows and activates it.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmAutoEmailReport();
            }
        }

        /// <summary>
        /// Nulls the static instance and empties the settings list so a later Open starts with a
        /// new form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;

            if (m_settings != null) m_settings.Clear();
        }
        #endregion



        #region Constructor
        /// <summary>
        /// Private so that instances are made only through Open. The manager is bound to the
        /// current company and the main form's database manager.
        /// </summary>
        private frmAutoEmailReport()
        {
            InitializeComponent();

            m_manager = new AutomatedReportManager(new EnterpriseSettingManager(Template.companyId, frmMain.GetInstance().DbManager));

            m_previousEmail = string.Empty;

            m_newRecord = true;
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Runs only if ValidateData passes. A new record gets a fresh object whose Code is the
        /// current tick count as text; otherwise m_selectedSetting is changed in place. LastDate is
        /// reset to the default DateTime on every save.
        /// </summary>
        void Save()
        {
            if (ValidateData())
            {
                if (m_newRecord)
                {
                    m_selectedSetting = new ReportMailingSettings();
                    m_selectedSetting.Code = DateTime.Now.Ticks.ToString();
                }

                m_selectedSetting.Body = m_tbBody.Text;
                m_selectedSetting.LastDate = new DateTime();
                m_selectedSetting.Name = m_tbConfigTitle.Text;

                if (m_rbReportDaily.Checked)
                {
                    m_selectedSetting.Period = EnumPeriod.Daily;
                }
                else if (m_rbReportWeekly.Checked)
                {
                    m_selectedSetting.Period = EnumPeriod.Weekly;
                }
                else if (m_rbReportMonthly.Checked)
                {
                    m_selectedSetting.Period = EnumPeriod.Monthly;
                }

                m_selectedSetting.Sender = m_tbSender.Text;
                m_selectedSetting.Subject = m_tbSubject.Text;

                // Day of period is read only for weekly and monthly. The combo key is the
                // EnumDayPeriod integer as text, so a key of "3" is parsed and cast back to the
                // enum member with value 3.
                if (m_selectedSetting.Period != EnumPeriod.Daily)
                {
                    m_selectedSetting.DayOfPeriod = (EnumDayPeriod)int.Parse(m_cmbPeriod.SelectedKey);
                }

                m_selectedSetting.Hour = m_tpHour.Value;

                // Emails and reports are rebuilt from the tables, not merged, so rows removed in
                // the editor vanish from the stored setting.
                m_selectedSetting.Emails.Clear();

                foreach (Row row in m_tmEmails.Rows)
                {
                    m_selectedSetting.Emails.Add(row.Cells[0].Text);
                }

                m_selectedSetting.Reports.Clear();

                for (int i = 0; i < m_tmReports.Rows.Count; i++)
                {
                    // A report row is kept only if it is checked and has a format key. Column 0's
                    // key is the report id, and column 1's key is a format name such as "PDF" that
                    // Enum.Parse turns back into ReportMailingFormat.
                    if (m_tmReports[i, 0].Checked && !string.IsNullOrEmpty(m_tmReports[i, 1].SelectedKey))
                    {
                        m_selectedSetting.Reports.Add(new ReportMailing(m_tmReports[i, 0].SelectedKey, (ReportMailingFormat)Enum.Parse(typeof(ReportMailingFormat), m_tmReports[i, 1].SelectedKey)));
                    }
                }

                m_selectedSetting.ReportLastPeriod = m_rbLastPeriod.Checked;

                m_manager.SaveReportMailingSetting(m_selectedSetting);

                m_settings.Add(m_selectedSetting);

                FillDataInView();
                ClearView();
            }
        }

        void LoadReportsFromDatabase()
        {
            // Lists reports owned by the current user or shared with them through the visibility
            // table; both table names carry the company id as a suffix.
            IDB data = IDB.Create(string.Format("SELECT * FROM LISTADOS{0} WHERE IdUsuario = {1} OR IdListado IN (SELECT IdConfiguracion FROM LISTADOS_VISIBILIDAD{0} WHERE IdUsuario = {1})", Template.companyId, UserInfo.Id));

            while (data.Read())
            {
                // Title is shown, and IdListado becomes the cell key that Save and
                // LoadSelectedSetting match on.
                Cell cellReport = new Cell(data.GetString("Titulo"), data.GetLong("IdListado").ToString());
                cellReport.Checked = false;

                Cell cellFormat = new Cell();

                Row row = new Row(new Cell[] { cellReport, cellFormat });
                // Each report starts unchecked with PDF as its export format.
                row.Cells[1].Text = ReportMailingFormat.PDF.ToString();
                row.Cells[1].SelectedKey = ReportMailingFormat.PDF.ToString();

                m_tmReports.Rows.Add(row);
            }

            data.CloseReader();
        }

        void LoadSettingsFromDatabase()
        {
            // Replaces m_settings with the manager's list and adds one row per setting, showing
            // Name and keyed by Code.
            m_settings = m_manager.GetReportMailingSettings();
            foreach (ReportMailingSettings setting in m_settings)
            {
                Cell cell = new Cell(setting.Name, setting.Code);
                m_tmSettings.Rows.Add(new Row(new Cell[] { cell }));
            }
        }

        /// <summary>
        /// Only checks the reports that the setting contains and never unchecks the others, so
        /// callers reset the reports first (ClearView or DeselectAllReports).
        /// </summary>
        void LoadSelectedSetting(ReportMailingSettings setting)
        {
            int pos;

            foreach (Row row in m_tmReports.Rows)
            {
                pos = setting.Reports.FindIndex(x => x.Report == row.Cells[0].SelectedKey);
                if (pos >= 0)
                {
                    row.Cells[0].Checked = true;
                    row.Cells[1].Text = setting.Reports[pos].ExportFormat.ToString();
                    row.Cells[1].SelectedKey = setting.Reports[pos].ExportFormat.ToString();
                }
            }

            m_tmEmails.Rows.Clear();
            foreach (string email in setting.Emails)
            {
                m_tmEmails.Rows.Add(new Row(new Cell[] { new Cell(email) }));
            }

            m_tbBody.Text = setting.Body;
            m_tbConfigTitle.Text = setting.Name;
            m_tbSender.Text = setting.Sender;
            m_tbSubject.Text = setting.Subject;
            m_tpHour.Value = setting.Hour;

            // Daily is not set here; the caller must have checked the daily button already.
            if (setting.Period == EnumPeriod.Weekly)
            {
                m_rbReportWeekly.Checked = true;
            }
            else if (setting.Period == EnumPeriod.Monthly)
            {
                m_rbReportMonthly.Checked = true;
            }

            if (setting.ReportLastPeriod)
            {
                m_rbLastPeriod.Checked = true;
            }
            else
            {
                m_rbActualPeriod.Checked = true;
            }


            // Must come after the period radio buttons are set, because checking weekly or monthly
            // refills the combo and selects its first entry, which would overwrite this choice.
            m_cmbPeriod.SelectItem(((int)setting.DayOfPeriod).ToString());
        }

        void DeselectAllReports()
        {
            foreach (Row r in m_tmReports.Rows)
            {
                r.Cells[0].Checked = false;
            }
        }

        void SelectAllReports()
        {
            foreach (Row r in m_tmReports.Rows)
            {
                r.Cells[0].Checked = true;
            }
        }

        /// <summary>
        /// Puts the editor into new-record mode with the default texts from the Miscelanea
        /// resources and disables Delete until a setting is selected.
        /// </summary>
        void ClearView()
        {
            m_newRecord = true;

            DeselectAllReports();

            m_tmEmails.Rows.Clear();

            m_tmSettings.Selections.Clear();
            m_cmdDelete.Enabled = false;

            m_tbBody.Text = Miscelanea.Body;
            m_tbConfigTitle.Text = Miscelanea.ConfigTitle;
            m_tbEmails.Text = Miscelanea.MailTo;
            m_tbSender.Text = Miscelanea.Sender;
            m_tbSubject.Text = Miscelanea.Subject;
            m_cmbPeriod.SelectItem("0");
            m_tpHour.Value = new TimeSpan(0, 0, 0);

            m_rbLastPeriod.Checked = true;
            // Checked last, so its handler leaves the day combo disabled for the daily default.
            m_rbReportDaily.Checked = true;
        }

        void ClearSettingsAndReports()
        {
            m_tmSettings.Rows.Clear();
            m_tmReports.Rows.Clear();
        }

        /// <summary>
        /// Verifica que al menos exista la exportación de un informe.
        /// Se debe ejecutar antes de guardar los datos.
        /// </summary>
        /// <returns>Devuelve true si hay datos para guardar</returns>
        bool ValidateData()
        {
            bool found = false;

            // Stops at the first checked report. The format is not checked here, so a checked row
            // without a format key passes but Save leaves it out.
            for (int i = 0; i < m_tmReports.Rows.Count && !found; i++)
            {
                //Se busca un comprobante entre los distintos listados configurados.
                if (!found)
                    found = m_tmReports.Rows[i].Cells[0].Checked;
            }

            if (!found)
            {
                MessageBox.Show(Miscelanea.NoReports, Miscelanea.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Checks run in a fixed order and return at the first failure, so only one message or
            // field error is shown at a time.
            if (m_tmEmails.Rows.Count == 0)
            {
                MessageBox.Show(Miscelanea.NoMails, Miscelanea.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (string.IsNullOrEmpty(m_tbBody.Text))
            {
                m_tbBody.SetError(Miscelanea.GeneralEmptyTextError);
                return false;
            }

            if (string.IsNullOrEmpty(m_tbConfigTitle.Text))
            {
                m_tbConfigTitle.SetError(Miscelanea.GeneralEmptyTextError);
                return false;
            }

            if (string.IsNullOrEmpty(m_tbSender.Text))
            {
                m_tbSender.SetError(Miscelanea.GeneralEmptyTextError);
                return false;
            }

            if (string.IsNullOrEmpty(m_tbSubject.Text))
            {
                m_tbSubject.SetError(Miscelanea.GeneralEmptyTextError);
                return false;
            }

            // A day selection is required only for weekly or monthly mailing.
            if (m_cmbPeriod.SelectedIndex < 0 && !m_rbReportDaily.Checked)
            {
                m_cmbPeriod.SetError(Miscelanea.GeneralEmptyTextError);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Linear search of the settings table by Code. It returns the row position, or -1 if no
        /// row has that code; with codes A, B, C, searching for B gives 1.
        /// </summary>
        int FindSettingIndex(ReportMailingSettings setting)
        {
            int index = 0;

            foreach (Row row in m_tmSettings.Rows)
            {
                if (setting.Code == row.Cells[0].SelectedKey)
                {
                    return index;
                }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Item keys are EnumDayPeriod values as text, matching the int.Parse in Save. Monday is
        /// preselected.
        /// </summary>
        void FillPeriodWithDaysOfWeek()
        {
            m_cmbPeriod.Clear();

            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Monday), ((int)EnumDayPeriod.Monday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Tuesday), ((int)EnumDayPeriod.Tuesday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Wednesday), ((int)EnumDayPeriod.Wednesday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Thursday), ((int)EnumDayPeriod.Thursday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Friday), ((int)EnumDayPeriod.Friday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Saturday), ((int)EnumDayPeriod.Saturday).ToString());
            m_cmbPeriod.AddItem(CalendarFunctions.GetDayName(DayOfWeek.Sunday), ((int)EnumDayPeriod.Sunday).ToString());

            m_cmbPeriod.SelectItem(((int)EnumDayPeriod.Monday).ToString());
        }

        /// <summary>
        /// Same key scheme as the weekly list, with three entries and first of month preselected.
        /// </summary>
        void FillPeriodWithDaysOfMonth()
        {
            m_cmbPeriod.Clear();

            m_cmbPeriod.AddItem(Miscelanea.FirstOfMonth, ((int)EnumDayPeriod.FirstOfMonth).ToString());
            m_cmbPeriod.AddItem(Miscelanea.MiddleOfMonth, ((int)EnumDayPeriod.MiddleOfMonth).ToString());
            m_cmbPeriod.AddItem(Miscelanea.EndOfMonth, ((int)EnumDayPeriod.EndOfMonth).ToString());

            m_cmbPeriod.SelectItem(((int)EnumDayPeriod.FirstOfMonth).ToString());
        }

        /// <summary>
        /// Obtiene todos los datos y configuraciones que persisten en la base de datos.
        /// </summary>
        void FillDataInView()
        {
            // Both tables are cleared first so that repeated reloads, for example after each save,
            // do not duplicate rows.
            ClearSettingsAndReports();
            LoadReportsFromDatabase();
            LoadSettingsFromDatabase();
        }

        /// <summary>
        /// Fills the format cell's combo editor with PDF and EXCEL. Text and key are both the enum
        /// name, which Save parses back.
        /// </summary>
        static void LoadReportExportFormat(CellEditEventArgs e)
        {
            ComboBoxCellEditor editor = (ComboBoxCellEditor)e.Editor;

            editor.ClearItems();

            ReportMailingFormat val = ReportMailingFormat.PDF;
            editor.AddItem(val.ToString(), val.ToString());
            val = ReportMailingFormat.EXCEL;
            editor.AddItem(val.ToString(), val.ToString());
        }
        #endregion

        #region Eventos

        private void frmAutoEmailReport_LoadComplete(object sender, System.EventArgs e)
        {
            FillDataInView();
            ClearView();
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The header checkbox checks or unchecks every report row.
        /// </summary>
        private void m_chkReports_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkReports.Checked)
            {
                SelectAllReports();
            }
            else
            {
                DeselectAllReports();
            }
        }

        private void m_cmdNew_Click(object sender, EventArgs e)
        {
            ClearView();
        }

        /// <summary>
        /// Reverts an existing setting's fields to its stored values; for a new record nothing
        /// happens. Reports are unchecked and Daily is checked first because LoadSelectedSetting
        /// only checks rows and sets weekly or monthly.
        /// </summary>
        public override void CancelMethod()
        {
            if (m_selectedSetting != null && !m_newRecord)
            {
                DeselectAllReports();
                m_rbReportDaily.Checked = true;
                LoadSelectedSetting(m_selectedSetting);
            }
        }

        public override void AcceptMethod()
        {
            Save();
        }

        private void m_cmdAddEmail_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is ignored. An address whose exact text is already in
            // column 0 is not added again, and the text box is cleared in either case.
            if (!string.IsNullOrEmpty(m_tbEmails.Text) && m_tbEmails.Text.Trim() != string.Empty)
            {
                if (m_tmEmails.Rows.IndexOf(m_tbEmails.Text, 0) < 0)
                {
                    m_tmEmails.Rows.Add(new Row(new Cell[] { new Cell(m_tbEmails.Text) }));
                }

                m_tbEmails.Text = string.Empty;
            }
        }

        private void m_ltEmails_EditingStopped(object sender, CellEditEventArgs e)
        {
            // An email cell cannot be edited to empty; the edit is cancelled and the old text
            // stays.
            if (string.IsNullOrEmpty(e.Cell.Text))
            {
                MessageBox.Show(Miscelanea.RowCannotBeNull, Miscelanea.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Editor.CancelEditing();
            }
        }

        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            AcceptMethod();
        }

        private void m_ltSettings_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The editor is cleared before loading. If no row is selected, reading
            // NewSelectedIndicies[0] throws and the catch switches to a blank new record with
            // navigation disabled.
            ClearView();
            try
            {
                // With 3 rows and row 2 selected, Previous is enabled (2 > 0) and Next is disabled
                // (2 is not less than 2).
                m_cmdPrevious.Enabled = e.NewSelectedIndicies[0] > 0;
                m_cmdNext.Enabled = e.NewSelectedIndicies[0] < m_tmSettings.Rows.Count - 1;
                m_selectedSetting = m_settings.Find(x => x.Code == m_tmSettings.Rows[e.NewSelectedIndicies[0]].Cells[0].SelectedKey);
                LoadSelectedSetting(m_selectedSetting);
                m_newRecord = false;
                m_cmdDelete.Enabled = true;
            }
            catch
            {
                m_selectedSetting = new ReportMailingSettings();
                m_newRecord = true;
                m_cmdPrevious.Enabled = false;
                m_cmdNext.Enabled = false;
            }

            m_ltSettings.Focus();
        }

        private void m_cmdNext_Click(object sender, EventArgs e)
        {
            // Selecting the next row raises SelectionChanged, which loads it. Nothing happens on
            // the last row or when the current record has no row (index -1).
            int index = FindSettingIndex(m_selectedSetting);
            if (index < m_tmSettings.Rows.Count - 1 && index >= 0)
            {
                m_tmSettings.Selections.SelectRow(index + 1);
            }
            m_ltSettings.Focus();
        }

        private void m_cmdPrevious_Click(object sender, EventArgs e)
        {
            int index = FindSettingIndex(m_selectedSetting);
            if (index > 0)
            {
                m_tmSettings.Selections.SelectRow(index - 1);
            }
            m_ltSettings.Focus();
        }

        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            // The row index is taken before removing the row, because it comes from the settings
            // table by Code.
            m_manager.DeleteReportSetting(m_selectedSetting);
            int index = FindSettingIndex(m_selectedSetting);
            m_settings.Remove(m_selectedSetting);
            m_tmSettings.Rows.RemoveAt(index);
            ClearView();
        }

        private void m_rbReportDaily_CheckedChanged(object sender, EventArgs e)
        {
            // The day combo is disabled for daily mailing, since Save reads no day for it.
            m_cmbPeriod.Enabled = !m_rbReportDaily.Checked;
        }

        private void m_rbReportWeekly_CheckedChanged(object sender, EventArgs e)
        {
            FillPeriodWithDaysOfWeek();
        }

        private void m_rbReportMonthly_CheckedChanged(object sender, EventArgs e)
        {
            FillPeriodWithDaysOfMonth();
        }

        private void m_ltEmails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key removes only the first selected email row.
                if (m_ltEmails.SelectedItems != null && m_ltEmails.SelectedItems.Length > 0)
                {
                    m_tmEmails.Rows.Remove(m_ltEmails.SelectedItems[0]);
                }
            }
        }

        private void m_ltReports_BeginEditing(object sender, CellEditEventArgs e)
        {
            // Column 1 is the export format; its combo items are loaded each time editing starts.
            if (e.Column == 1)
                LoadReportExportFormat(e);
        }
        #endregion
    }
}
