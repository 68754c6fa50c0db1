/*
 * A Windows Forms window where the user picks a report type, fills in and saves named selection
 * settings for it, steps through the settings already saved, and builds the chosen report in the
 * background to open it in a shared viewer. When the form finishes loading, every option list of
 * the embedded report controls is filled first and the type combo second; choosing a type shows
 * that type's control and reloads the saved list filtered by type and by user. Each list row keeps
 * the title in cell 0 and the report id in cell 1. Row clicks, Next, Previous and Cancel read that
 * id and pass it to LoadReport, which also enables Save and Accept only for the owner. Save and
 * Delete work through the visible control, then clear the screen and rebuild the list, and the
 * form itself is one shared instance that ClearInstance resets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using LiteControls.Forms;

using NorreTra.Reports;
using Shared.Common;
using static BD.IDB;
using TelneBex.Reports;
using System.Threading;
using NorreTra.Databases;

using TelneBex;
using TelneBex.Idioma;
using DrasaNix;
using ZallaTec.Idioma;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// Window to define, save, browse and view report settings
    /// </summary>
    public partial class frmMasterReportSettings : EnterpriseTemplate
    {
        //atributos
        IReportSelectionControl currentReport;
        /// <summary>
        /// Set by bw_DoWork on the worker thread and read by bw_RunWorkerCompleted on the UI
        /// thread; it holds the result of the last ShowReport call.
        /// </summary>
        bool reportOk;
        // Id of the report last chosen in the list; Cancel reloads it.
        string code;

        #region atributos de clase
        CultureInfo bw_cultureinfo;
        #endregion

        /// <summary>
        /// Built once per form with the company id and software type; LoadSavedReports queries it
        /// on every type change and after each save or delete.
        /// </summary>
        ReportManager m_reportManager;
        /// <summary>
        /// Settings last loaded for the current type and user. The list is replaced whole on each
        /// successful reload, so it matches the rows in tmReportList, and LoadReport searches it by
        /// id to read the owner.
        /// </summary>
        List<GeneralReport> m_reports;
        //patron singleton
        static frmMasterReportSettings m_instance;
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        private LiteToolbar m_toolbar;
        private LiteButton m_cmdPrevious;
        internal LiteComboBox m_cmbType;
        private Label m_typeLbl;
        private Separator separator5;
        private LiteButton m_cmdClose;
        private Separator separator4;
        private LiteButton m_cmdView;
        private Separator separator3;
        private LiteButton m_cmdDelete;
        private LiteButton m_cmdSave;
        private LiteButton m_cmdNew;
        private Separator separator2;
        private LiteButton m_cmdNext;
        /// <summary>
        /// Only the title column is shown, though each row holds two cells; the hidden second cell
        /// carries the report id.
        /// </summary>
        private LiteTable m_reportList;
        private LiteButton m_cmdCancel;
        private LiteButton m_cmdAccept;
        private DrasaNix.ProgressBar m_progressBar;
        private XPTable.Models.ColumnModel cmReportList;
        private XPTable.Models.TextColumn chTitle;
        private XPTable.Models.TableModel tmReportList;
        /// <summary>
        /// The nine report controls are created by InitializeComponent and all added to the form;
        /// SetControlToView hides the previous one and shows the chosen one.
        /// </summary>
        EmployeeReport m_employeeReport;
        StandardHoursReport m_standardHoursReport;
        WorkdayReport m_scheduleReport;
        CalendarReport m_calendarReport;
        EventReport m_eventReport;
        CalendarEventsReport m_calendarEventsReport;
        PayrollReport m_payrollReport;
        EmployeeNotesReport m_employeeNotesReport;
        public EmployeeAccessReport m_employeeAccessReport;


        #region miembros de interfaz IWindowFramework

        /// <summary>
        /// Gets an unique instance of this form
        /// </summary>
        /// <returns></returns>
        public static frmMasterReportSettings GetInstance()
        {
            // One shared instance; ClearInstance resets it so the next call builds a new form.
            if (m_instance == null)
            {
                m_instance = new frmMasterReportSettings();
            }
            return m_instance;
        }

        /// <summary>
        /// Ejecuta el formulario de forma modal
        /// </summary>
        public static void Open()
        {
            // Opens modally, which blocks the caller until the window closes.
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Asign this form as an MDIChild and show it
        /// </summary>
        /// <param name="parent">The MDIParent</param>
        public static void Open(Form parent)
        {
            // Called first so m_instance is set before its properties are used below.
            GetInstance();
            // Restores the shared window in case it was left minimized or maximized the last time
            // it was shown.
            m_instance.WindowState = FormWindowState.Normal;
            //asigna el padre
            m_instance.MdiParent = parent;
            //despliega el formulario
            m_instance.Show();
            //lo activa
            m_instance.Activate();
        }

        /// <summary>
        /// Clean the unique instance of this form
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the frmMasterReportSettings class
        /// </summary>
        public frmMasterReportSettings()
        {
            // Must run first, since the event wiring and every handler below use the controls it
            // creates.
            InitializeComponent();

            //eventos
            LoadComplete += new DrasaNix.OnLoadComplete(frmMasterReportSettings_LoadComplete);

            // Captured on the UI thread so the background report thread can run with the same
            // language.
            bw_cultureinfo = Thread.CurrentThread.CurrentUICulture;

            m_reportManager = new ReportManager(Template.companyId, Template.m_softwareType);
            m_reports = new List<GeneralReport>();
        }
        /// <summary>
        /// Holds the current row index and the range From..To that Next and Previous move within.
        /// The range is reset by the RowAdded and RowRemoved handlers, and Current is set when the
        /// user clicks a row.
        /// </summary>
        RowMarker m_rowMarker = new RowMarker();

        /// <summary>
        /// Used after save, delete and New: re-enables the buttons that LoadReport turns off for
        /// settings the user does not own.
        /// </summary>
        private void ClearScreen()
        {
            m_cmdSave.Enabled = true;
            m_cmdAccept.Enabled = true;
            m_cmdDelete.Enabled = true;
            // The visible control resets its own fields; clearing the list selection afterwards
            // leaves no row highlighted for the blank record.
            currentReport.ClearScreen();
            tmReportList.Selections.Clear();
        }
        private void SaveReport()
        {
            // Titles must be unique only among the settings listed for the current type; an
            // existing record being re-saved keeps its own title without a warning.
            if (currentReport.NewRecord && ReportExists(currentReport.Title))
            {
                // Warns and returns without saving, so the entered settings stay on screen for the
                // user to change the title.
                MessageBox.Show(Reporte.RedundantTitle, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // After a successful save the form is cleared and the list reloaded; a reload failure
            // is reported with the same message as a save failure.
            bool reportSaved = currentReport.Save();
            if (reportSaved)
            {
                ClearScreen();
                // Reloading replaces every row, so the list and its row marker match the database
                // again.
                reportSaved = LoadSavedReports();
            }
            if (!reportSaved)
            {
                MessageBox.Show(Err.Description, Text);
            }
        }
        /// <summary>
        /// Linear scan of column 0 of the list. String.Equals is ordinal and case-sensitive, so
        /// "Monthly" and "monthly" count as different titles; an empty list, or a null title, gives
        /// false.
        /// </summary>
        private bool ReportExists(string szTitle)
        {
            bool exists = false;
            for (int r = 0; r < m_reportList.RowCount; r++)
            {
                //se compara nombre en los reportes guardados
                if (m_reportList.TableModel[r, 0].Text.Equals(szTitle))
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }
        /// <summary>
        /// Loads the settings with this id into the visible control, sets Save and Accept by
        /// ownership, and highlights the matching row. Any exception is shown in a message box
        /// rather than thrown to the caller.
        /// </summary>
        private void LoadReport(string reportId)
        {
            try
            {
                // Find returns null when the id is not in the list loaded for this type, and
                // reading OwnerId then throws; the catch below shows that message instead of
                // crashing.
                GeneralReport generalReport = m_reports.Find(x => x.ReportId == reportId);

                // The control loads its own copy of the settings by id; the local list is used
                // only to read the owner.
                currentReport.LoadReport(reportId);

                //verifica si usuario es el propietario del reporte
                string ownerId = generalReport.OwnerId;
                // Only the owner keeps Save and Accept enabled; for any other user the loaded
                // settings are read-only on this screen, though Delete stays as it was.
                if (UserInfo.Id == ownerId)
                {
                    m_cmdSave.Enabled = true;
                    m_cmdAccept.Enabled = true;
                }
                else
                {
                    m_cmdSave.Enabled = false;
                    m_cmdAccept.Enabled = false;
                }

                // Searches the rows for the selected report id starting at column 1, the id
                // column, so a title that happens to equal an id does not match.
                int index = tmReportList.Rows.IndexOf(currentReport.SelectedReportId, 1);
                if (index != -1)
                {
                    // If this selection raises SelectionChanged, the handler finds the same id as
                    // currentReport.SelectedReportId and does not load the report a second time.
                    tmReportList.Selections.SelectRow(index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Deletes the settings shown on screen after a Yes/No confirmation, then clears the form
        /// and rebuilds the list. A delete or reload failure shows Err.Description.
        /// </summary>
        private void DeleteReport()
        {
            // A record not yet saved has nothing to delete, so the button does nothing for it.
            if (!currentReport.NewRecord)
            {
                // Any answer other than Yes leaves the record untouched.
                if (MessageBox.Show(MessageBoxText.DeleteCurrentRecord, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool reportDeleted = currentReport.Delete();
                    if (reportDeleted)
                    {
                        ClearScreen();
                        reportDeleted = LoadSavedReports();
                    }
                    if (!reportDeleted)
                    {
                        MessageBox.Show(Err.Description);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the list for the visible control's type and the current user. It returns true
        /// on success and false on any exception; callers show Err.Description when it fails.
        /// </summary>
        private bool LoadSavedReports()
        {
            try
            {
                // Rows are cleared before the query, so if loading throws the list stays empty and
                // false is returned for the caller to report.
                tmReportList.Rows.Clear();
                // The list is filtered by the current report type and by the user, so switching
                // type must reload it.
                m_reports = m_reportManager.LoadReports(currentReport.ReportTypeId, UserInfo.Id);
                // An empty result leaves the list empty and still returns true.
                foreach (GeneralReport generalReport in m_reports)
                {
                    XPTable.Models.Row newRow = new XPTable.Models.Row();
                    // Column 0 holds the title and column 1 the id; ReportExists, LoadReport and
                    // the selection handlers all depend on this order.
                    newRow.Cells.AddRange(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(generalReport.Title),
                        new XPTable.Models.Cell(generalReport.ReportId)
                    });
                    // Each Add raises RowAdded, which resets the row marker range to the new row
                    // count.
                    tmReportList.Rows.Add(newRow);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Fills the type combo in a fixed order and selects the first item, which is always the
        /// employee report.
        /// </summary>
        private void LoadReportTypes()
        {
            // Access, notes and payroll settings are offered only in the Enterprise edition; the
            // other types appear in every edition.
            bool reloadNominaFeature = Template.m_softwareType == Shared.Common.SoftwareType.Enterprise;

            // Each item's key is the control's ReportTypeId, which m_cmbType_SelectedIndexChanged
            // converts to an int and matches against EnumReports.
            m_cmbType.AddItem(Reporte.EmployeeReport, m_employeeReport.ReportTypeId);
            if (reloadNominaFeature)
            {
                m_cmbType.AddItem(Reporte.EmployeeAccessReport, m_employeeAccessReport.ReportTypeId);
                m_cmbType.AddItem(Reporte.EmployeeNotesReport, m_employeeNotesReport.ReportTypeId);
                m_cmbType.AddItem(Reporte.PayrollReport, m_payrollReport.ReportTypeId);
            }
            m_cmbType.AddItem(Reporte.StandardHoursReport, m_standardHoursReport.ReportTypeId);
            m_cmbType.AddItem(Reporte.WorkdayReport, m_scheduleReport.ReportTypeId);
            m_cmbType.AddItem(Reporte.CalendarReport, m_calendarReport.ReportTypeId);
            m_cmbType.AddItem(Reporte.IncidentReport, m_eventReport.ReportTypeId);
            m_cmbType.AddItem(Reporte.CalendarIncidentsReport, m_calendarEventsReport.ReportTypeId);
            // Selecting the first item raises SelectedIndexChanged, which shows its control and
            // loads its saved settings, so this must run after the combos are filled.
            m_cmbType.SelectedIndex = 0;
        }
        /// <summary>
        /// Fills the option lists of every report control. It returns false as soon as one loader
        /// fails, and the caller then shows Err.Description.
        /// </summary>
        private bool LoadCombos()
        {
            // Each loader runs only if the one before succeeded; after the first failure the
            // remaining lists stay unfilled.
            bool bLoadOk = LoadEmployeeCombos();
            if (bLoadOk)
            {
                bLoadOk = LoadDepartmentCombos();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadCenterCombos();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadIncidentCombos();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadWorkdayCombos();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadCalendarCombos();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadPayrollItems();
            }
            if (bLoadOk)
            {
                bLoadOk = LoadTerminalCombos();
            }
            
            return bLoadOk;
        }
        private bool LoadCalendarCombos()
        {
            ImageComboItem[] calendarsItems;
            // The same item array goes to both the From and To lists, and it is handed over even
            // when loading failed.
            bool bLoadOk = ComboManager.GetComboItems(out calendarsItems, ComboItems.Calendario);
            // cmbFromCalendar
            m_calendarReport.SetFromCalendarItems(calendarsItems);
            // cmbToCalendar
            m_calendarReport.SetToCalendarItems(calendarsItems);

            return bLoadOk;
        }
        private bool LoadEmployeeCombos()
        {
            ImageComboItem[] employeeItems;
            // Fetched once and given to the six controls that filter by employee range; the
            // workday, event and payroll controls do not receive it.
            bool bLoadOk = ComboManager.GetEmployeeComboItems(out employeeItems);
            // cmbFromEmployee
            m_employeeReport.SetFromEmployeeItems(employeeItems);
            m_standardHoursReport.SetFromEmployeeItems(employeeItems);
            m_calendarReport.SetFromEmployeeItems(employeeItems);
            m_calendarEventsReport.SetFromEmployeeItems(employeeItems);
            m_employeeNotesReport.SetFromEmployeeItems(employeeItems);
            m_employeeAccessReport.SetFromEmployeeItems(employeeItems);
            #region cmbToEmployee
            m_employeeReport.SetToEmployeeItems(employeeItems);
            m_standardHoursReport.SetToEmployeeItems(employeeItems);
            m_calendarReport.SetToEmployeeItems(employeeItems);
            m_calendarEventsReport.SetToEmployeeItems(employeeItems);
            m_employeeNotesReport.SetToEmployeeItems(employeeItems);
            m_employeeAccessReport.SetToEmployeeItems(employeeItems);
            #endregion
            return bLoadOk;
        }
        private bool LoadDepartmentCombos()
        {
            ImageComboItem[] workdayItems;
            // These items are passed to the five controls that filter by department.
            bool bLoadOk = ComboManager.GetComboItems(out workdayItems, ComboItems.Department);
            m_employeeAccessReport.SetDepartmentItems(workdayItems);
            m_employeeReport.SetDepartmentItems(workdayItems);
            m_standardHoursReport.SetDepartmentItems(workdayItems);
            m_calendarEventsReport.SetDepartmentItems(workdayItems);
            m_employeeNotesReport.SetDepartmentItems(workdayItems);
            return bLoadOk;
        }
        private bool LoadCenterCombos()
        {
            ImageComboItem[] workdayItems;
            // The same five controls that receive department items receive these.
            bool bLoadOk = ComboManager.GetComboItems(out workdayItems, ComboItems.Center);
            m_employeeAccessReport.SetCenterItems(workdayItems);
            m_employeeReport.SetCenterItems(workdayItems);
            m_standardHoursReport.SetCenterItems(workdayItems);
            m_calendarEventsReport.SetCenterItems(workdayItems);
            m_employeeNotesReport.SetCenterItems(workdayItems);
            return bLoadOk;
        }
        private bool LoadIncidentCombos()
        {
            ImageComboItem[] eventItems;
            // Only the event and terminal loaders pass the extra false argument to GetComboItems.
            bool bLoadOk = ComboManager.GetComboItems(out eventItems, ComboItems.Events, false);
            // cmbFromEvent
            m_eventReport.SetFromEventItems(eventItems);
            // cmbToEvent
            m_eventReport.SetToEventItems(eventItems);

            // The calendar-events control takes one event list rather than a From/To pair.
            m_calendarEventsReport.SetEventItems(eventItems);
            return bLoadOk;
        }
        private bool LoadTerminalCombos()
        {
            ImageComboItem[] terminalItems;
            bool loadOk = ComboManager.GetComboItems(out terminalItems, ComboItems.Terminal, false);
            // Only the access report filters by terminal.
            m_employeeAccessReport.SetTerminalItems(terminalItems);
            return loadOk;
        }
        private bool LoadWorkdayCombos()
        {
            ImageComboItem[] workdayItems;
            // Only the workday report uses these items, for both ends of its range.
            bool bLoadOk = ComboManager.GetComboItems(out workdayItems, ComboItems.Workday);
            // cmbFromWorkday
            m_scheduleReport.SetFromWorkdayItems(workdayItems);
            // cmbToWorkday
            m_scheduleReport.SetToWorkdayItems(workdayItems);

            return bLoadOk;
        }
        private bool LoadPayrollItems()
        {
            ImageComboItem[] payrollItems;
            // Only the payroll report uses these items, for both ends of its range.
            bool bLoadOk = ComboManager.GetComboItems(out payrollItems, ComboItems.Payroll);
            // cmbFromPayroll
            m_payrollReport.SetFromPayrollItems(payrollItems);
            // cmbToPayroll
            m_payrollReport.SetToPayrollItems(payrollItems);
            return bLoadOk;
        }

        #region set control to view

        /// <summary>
        /// Asigna control actual de visualizacion
        /// </summary>
        /// <param name="control"></param>
        void SetControlToView(IReportSelectionControl control)
        {
            //oculta control actual
            if (currentReport != null)
                ((UserControl)currentReport).Visible = false;

            //asigna nuevo control actual
            currentReport = control;
            // Every control is cleared when shown, so values from an earlier visit to the same
            // type do not remain.
            currentReport.ClearScreen();
            ((UserControl)currentReport).Visible = true;
        }
        #endregion

        /// <summary>
        /// Combos are filled before the type list, because picking a type shows a control that
        /// should already hold its choices.
        /// </summary>
        private void frmMasterReportSettings_LoadComplete(object sender, EventArgs e)
        {
            //llena los combos de reportes
            if (!LoadCombos())
                MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            //llena combo de tipos de reportes
            LoadReportTypes();
        }

        /// <summary>
        /// Maps the selected type key to its control, then rebuilds the saved list for it. It also
        /// runs once during load, when LoadReportTypes selects index 0.
        /// </summary>
        private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A key that matches no case leaves the previous control visible but still reloads the
            // saved list for it.
            switch (Conversor.StringToInt(m_cmbType.SelectedKey))
            {
                case (int)EnumReports.Employee:
                    SetControlToView(m_employeeReport);
                    break;
                case (int)EnumReports.Employee_Access:
                    SetControlToView(m_employeeAccessReport);
                    break;
                case (int)EnumReports.StandardHours:
                    SetControlToView(m_standardHoursReport);
                    break;
                case (int)EnumReports.Workday:
                    SetControlToView(m_scheduleReport);
                    break;
                case (int)EnumReports.Calendar:
                    SetControlToView(m_calendarReport);
                    break;
                case (int)EnumReports.Incident:
                    SetControlToView(m_eventReport);
                    break;
                case (int)EnumReports.CalendarIncidents:
                    SetControlToView(m_calendarEventsReport);
                    break;
                case (int)EnumReports.Payroll:
                    SetControlToView(m_payrollReport);
                    break;
                case (int)EnumReports.Employee_Notes:
                    SetControlToView(m_employeeNotesReport);
                    break;
            }

            //actualiza la lista de reportes disponibles
            tmReportList.Selections.Clear();
            if (!LoadSavedReports())
                MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Does nothing when no row is selected, as after Selections.Clear.
        /// </summary>
        private void m_reportList_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            if (tmReportList.Selections.SelectedItems.Length > 0)
            {
                //o si es el mismo reporte
                if (currentReport.SelectedReportId != tmReportList.Selections.SelectedItems[0].Cells[1].Text)
                {
                    // The clicked row's report id lives in the second cell; the first cell holds
                    // only the title shown in the list.
                    code = tmReportList.Selections.SelectedItems[0].Cells[1].Text;
                    //asigna indice
                    m_rowMarker.Current = m_reportList.TableModel.Selections.SelectedIndicies[0];
                    LoadReport(code);
                }
            }
        }
        /// <summary>
        /// If no row has been chosen yet, code is still unset and LoadReport gets that value.
        /// </summary>
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            // Reverts the screen by reloading the last report chosen in the list, discarding
            // unsaved edits.
            LoadReport(code);
        }
        /// <summary>
        /// Does the same as the toolbar Save button.
        /// </summary>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            SaveReport();
        }
        /// <summary>
        /// Whenever the form gets focus, it leaves the minimized or maximized state.
        /// </summary>
        private void frmMasterReportSettings_Enter(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
        }
        #region miembros de m_reportList
        private void m_reportList_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
        {
            // Whenever a row is added the marker range is reset to the whole list, from 0 to the
            // last index; with 5 rows, From is 0 and To is 4.
            m_rowMarker.To = m_reportList.RowCount - 1;
            m_rowMarker.From = 0;
        }
        /// <summary>
        /// To always tracks the last index, and From changes only when the list becomes empty. For
        /// example, removing one of 3 rows gives To = 1 with From left as it was.
        /// </summary>
        private void m_reportList_RowRemoved(object sender, XPTable.Events.TableModelEventArgs e)
        {
            m_rowMarker.To = m_reportList.RowCount - 1;
            if (m_reportList.RowCount == 0)
            {
                // With no rows left, To becomes -1 and From is set to the same value, so the range
                // is empty.
                m_rowMarker.From = m_rowMarker.To;
            }
        }
        #endregion

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the UI culture, so it is copied from the one
            // captured at construction; otherwise the report would be built in the system
            // language.
            Thread.CurrentThread.CurrentUICulture = bw_cultureinfo;
            // Runs on the worker thread; the result is kept in a field for the completion handler
            // to read.
            reportOk = currentReport.ShowReport();
        }

        /// <summary>
        /// Back on the UI thread: opens the shared viewer with the built report, or shows why it
        /// could not be built.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hidden first, so the bar goes away on both the failure path and the success path.
            m_progressBar.Visible = false;
            if (!reportOk)
            {
                MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An empty report was already announced by ShowReport; nothing opens.
            if (currentReport.HasRows)
            {
                // Cast to the ReportSelectionControl class because Report, DataSet, Title,
                // SetOrientation and RedrawReport are read from it; a control of another type
                // would throw InvalidCastException here.
                ReportSelectionControl report = (ReportSelectionControl)currentReport;
                // The viewer is a shared instance. It gets the built report, the title and both
                // callbacks before rendering the data set, and is then opened as a child of this
                // form's MDI parent.
                frmMasterReportView viewer = frmMasterReportView.GetInstance();
                viewer.Report = report.Report;
                viewer.Text = report.Title;
                viewer.SetOrientationMethod = new SetPageOrientation(report.SetOrientation);
                viewer.RedrawMethod = new RedrawReport(report.RedrawReport);
                viewer.RenderReport(report.DataSet);
                frmMasterReportView.Open(MdiParent);
            }
        }

        #region miembros de toolbar
        /// <summary>
        /// Moves to the row that m_rowMarker.Next() returns and loads its settings.
        /// </summary>
        private void m_cmdNext_Click(object sender, EventArgs e)
        {
            // Guarded because stepping through an empty list has no row to select or load.
            if (m_reportList.RowCount > 0)
            {
                // The marker gives the index to move to, and selecting that row fills
                // SelectedItems, which is read next.
                m_reportList.TableModel.Selections.SelectRow(m_rowMarker.Next());
                // Reads the id from cell 1 of the row just selected.
                code = m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
                LoadReport(code);
            }
        }
        /// <summary>
        /// Mirrors Next, but moves with m_rowMarker.Previous().
        /// </summary>
        private void m_cmdPrevious_Click(object sender, EventArgs e)
        {
            if (m_reportList.RowCount > 0)
            {
                m_reportList.TableModel.Selections.SelectRow(m_rowMarker.Previous());
                code = m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
                LoadReport(code);
            }
        }
        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            SaveReport();
        }
        /// <summary>
        /// Starts a blank record: the buttons are re-enabled and the visible control resets its
        /// fields.
        /// </summary>
        private void m_cmdNew_Click(object sender, EventArgs e)
        {
            ClearScreen();
        }
        /// <summary>
        /// Builds the report without blocking the UI thread; bw_RunWorkerCompleted hides the
        /// progress bar and opens the viewer.
        /// </summary>
        private void m_cmdView_Click(object sender, EventArgs e)
        {
            // The report is built on a BackgroundWorker so the window keeps painting while the
            // progress bar is shown.
            m_progressBar.Visible = true;
            // A new worker is created on each click, and its two handlers share the reportOk
            // field.
            BackgroundWorker bwReport = new BackgroundWorker();
            bwReport.DoWork += new DoWorkEventHandler(bw_DoWork);
            bwReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bwReport.RunWorkerAsync();
        }
        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteReport();
        }
        #endregion

        #region miembros de interfaz HREnterpriseTemplate

        /// <summary>
        /// current report control
        /// </summary>
        public IReportSelectionControl CurrentReport
        {
            // Null until the first type has been selected.
            get { return currentReport; }
        }
        /// <summary>
        /// current report form data columns count
        /// </summary>
        public int ColumnsCount
        {
            // Delegates to the visible control, so a type must already be selected or this throws
            // NullReferenceException.
            get { return currentReport.ColumnCount; }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // and always calls the base class.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterReportSettings));
            this.m_toolbar = new DrasaNix.LiteToolbar();
            this.separator5 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdView = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdSave = new DrasaNix.LiteButton();
            this.m_cmdNew = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdNext = new DrasaNix.LiteButton();
            this.m_cmdPrevious = new DrasaNix.LiteButton();
            this.m_cmbType = new DrasaNix.LiteComboBox();
            this.m_typeLbl = new System.Windows.Forms.Label();
            this.m_reportList = new DrasaNix.LiteTable();
            this.cmReportList = new XPTable.Models.ColumnModel();
            this.chTitle = new XPTable.Models.TextColumn();
            this.tmReportList = new XPTable.Models.TableModel();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_progressBar = new DrasaNix.ProgressBar();
            this.m_employeeReport = new ZallaTec.EmployeeReport();
            this.m_standardHoursReport = new ZallaTec.StandardHoursReport();
            this.m_scheduleReport = new ZallaTec.WorkdayReport();
            this.m_calendarReport = new ZallaTec.CalendarReport();
            this.m_eventReport = new ZallaTec.EventReport();
            this.m_calendarEventsReport = new ZallaTec.CalendarEventsReport();
            this.m_payrollReport = new ZallaTec.PayrollReport();
            this.m_employeeNotesReport = new ZallaTec.EmployeeNotesReport();
            this.m_employeeAccessReport = new ZallaTec.EmployeeAccessReport();
            this.m_toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_toolbar.Controls.Add(this.separator5);
            this.m_toolbar.Controls.Add(this.m_cmdClose);
            this.m_toolbar.Controls.Add(this.separator4);
            this.m_toolbar.Controls.Add(this.m_cmdView);
            this.m_toolbar.Controls.Add(this.separator3);
            this.m_toolbar.Controls.Add(this.m_cmdDelete);
            this.m_toolbar.Controls.Add(this.m_cmdSave);
            this.m_toolbar.Controls.Add(this.m_cmdNew);
            this.m_toolbar.Controls.Add(this.separator2);
            this.m_toolbar.Controls.Add(this.m_cmdNext);
            this.m_toolbar.Controls.Add(this.m_cmdPrevious);
            this.m_toolbar.Corners.BottomLeft = 1;
            this.m_toolbar.Corners.BottomRight = 1;
            this.m_toolbar.Corners.TopLeft = 1;
            this.m_toolbar.Corners.TopRight = 1;
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
            this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.FromCenter_WhiteTransparency;
            this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator5
            // 
            resources.ApplyResources(this.separator5, "separator5");
            this.separator5.Name = "separator5";
            this.separator5.PointColor = System.Drawing.Color.Transparent;
            this.separator5.ShadowColor = System.Drawing.Color.White;
            this.separator5.TileCount = 6;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 6;
            // 
            // m_cmdView
            // 
            resources.ApplyResources(this.m_cmdView, "m_cmdView");
            this.m_cmdView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdView.BackgroundTexture")));
            this.m_cmdView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdView.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdView.DropDownVisible = false;
            this.m_cmdView.Icon = global::ZallaTec.Properties.Resources.find24;
            this.m_cmdView.InvalidateStyles = false;
            this.m_cmdView.Name = "m_cmdView";
            this.m_cmdView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdView.Click += new System.EventHandler(this.m_cmdView_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 6;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.can24;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
            this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSave.DropDownVisible = false;
            this.m_cmdSave.Icon = global::ZallaTec.Properties.Resources.save24;
            this.m_cmdSave.InvalidateStyles = false;
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
            this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNew.DropDownVisible = false;
            this.m_cmdNew.Icon = global::ZallaTec.Properties.Resources.add24;
            this.m_cmdNew.InvalidateStyles = false;
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 6;
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
            this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNext.DropDownVisible = false;
            this.m_cmdNext.Icon = global::ZallaTec.Properties.Resources.Right24;
            this.m_cmdNext.InvalidateStyles = false;
            this.m_cmdNext.Name = "m_cmdNext";
            this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            this.m_cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.BackgroundTexture")));
            this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrevious.DropDownVisible = false;
            this.m_cmdPrevious.Icon = global::ZallaTec.Properties.Resources.previous24;
            this.m_cmdPrevious.InvalidateStyles = false;
            this.m_cmdPrevious.Name = "m_cmdPrevious";
            this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
            // 
            // m_cmbType
            // 
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            this.m_cmbType.DbField = null;
            this.m_cmbType.DroppedDown = false;
            this.m_cmbType.InvalidateStyles = false;
            this.m_cmbType.IsDbNullable = false;
            this.m_cmbType.MaxDropDownItems = 8;
            this.m_cmbType.Name = "m_cmbType";
            this.m_cmbType.SelectedIndex = -1;
            this.m_cmbType.SelectedItem = null;
            this.m_cmbType.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbType.StyleDisabled.BorderWidth = 2;
            this.m_cmbType.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.FromCenter_WhiteTransparency;
            this.m_cmbType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbType.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbType.StyleError.BorderWidth = 2;
            this.m_cmbType.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleError.GradientStyle = DrasaNix.GradientStyle.FromCenter_WhiteTransparency;
            this.m_cmbType.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbType.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbType.StyleFocused.BorderWidth = 2;
            this.m_cmbType.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.FromCenter_WhiteTransparency;
            this.m_cmbType.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbType.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbType.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbType.StyleNormal.BorderWidth = 2;
            this.m_cmbType.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.FromCenter_WhiteTransparency;
            this.m_cmbType.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
            // 
            // m_typeLbl
            // 
            resources.ApplyResources(this.m_typeLbl, "m_typeLbl");
            this.m_typeLbl.BackColor = System.Drawing.Color.Transparent;
            this.m_typeLbl.Name = "m_typeLbl";
            // 
            // m_reportList
            // 
            resources.ApplyResources(this.m_reportList, "m_reportList");
            this.m_reportList.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_reportList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_reportList.ColumnModel = this.cmReportList;
            this.m_reportList.FullRowSelect = true;
            this.m_reportList.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_reportList.HScroll = false;
            this.m_reportList.Name = "m_reportList";
            this.m_reportList.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.TableModel = this.tmReportList;
            this.m_reportList.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_reportList.VScroll = true;
            this.m_reportList.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_reportList_RowAdded);
            this.m_reportList.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_reportList_RowRemoved);
            this.m_reportList.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_reportList_SelectionChanged);
            // 
            // cmReportList
            // 
            this.cmReportList.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTitle});
            this.cmReportList.HeaderHeight = 28;
            this.chTitle.CanChangeVisibility = false;
            this.chTitle.DataType = XPTable.Editors.Input.String;
            this.chTitle.IsNullable = false;
            this.chTitle.MaximumWidth = 492;
            this.chTitle.MaxLength = 300;
            this.chTitle.MinimumWidth = 16;
            this.chTitle.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chTitle, "chTitle");
            // 
            // tmReportList
            // 
            this.tmReportList.RowHeight = 25;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
            this.m_progressBar.Name = "m_progressBar";
            // 
            // m_employeeReport
            // 
            resources.ApplyResources(this.m_employeeReport, "m_employeeReport");
            this.m_employeeReport.Name = "m_employeeReport";
            // 
            // m_standardHoursReport
            // 
            resources.ApplyResources(this.m_standardHoursReport, "m_standardHoursReport");
            this.m_standardHoursReport.Name = "m_standardHoursReport";
            // 
            // m_scheduleReport
            // 
            resources.ApplyResources(this.m_scheduleReport, "m_scheduleReport");
            this.m_scheduleReport.Name = "m_scheduleReport";
            // 
            // m_calendarReport
            // 
            resources.ApplyResources(this.m_calendarReport, "m_calendarReport");
            this.m_calendarReport.Name = "m_calendarReport";
            // 
            // m_eventReport
            // 
            resources.ApplyResources(this.m_eventReport, "m_eventReport");
            this.m_eventReport.Name = "m_eventReport";
            // 
            // m_calendarEventsReport
            // 
            resources.ApplyResources(this.m_calendarEventsReport, "m_calendarEventsReport");
            this.m_calendarEventsReport.Name = "m_calendarEventsReport";
            // 
            // m_payrollReport
            // 
            resources.ApplyResources(this.m_payrollReport, "m_payrollReport");
            this.m_payrollReport.Name = "m_payrollReport";
            // 
            // m_employeeNotesReport
            // 
            resources.ApplyResources(this.m_employeeNotesReport, "m_employeeNotesReport");
            this.m_employeeNotesReport.Name = "m_employeeNotesReport";
            // 
            // m_employeeAccessReport
            // 
            resources.ApplyResources(this.m_employeeAccessReport, "m_employeeAccessReport");
            this.m_employeeAccessReport.Name = "m_employeeAccessReport";
            // 
            // frmMasterReportSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_reportList);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_cmbType);
            this.Controls.Add(this.m_typeLbl);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_employeeReport);
            this.Controls.Add(this.m_scheduleReport);
            this.Controls.Add(this.m_employeeAccessReport);
            this.Controls.Add(this.m_employeeNotesReport);
            this.Controls.Add(this.m_standardHoursReport);
            this.Controls.Add(this.m_calendarReport);
            this.Controls.Add(this.m_payrollReport);
            this.Controls.Add(this.m_calendarEventsReport);
            this.Controls.Add(this.m_eventReport);
            this.Name = "frmMasterReportSettings";
            this.Enter += new System.EventHandler(this.frmMasterReportSettings_Enter);
            this.m_toolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
