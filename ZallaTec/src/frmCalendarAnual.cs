/*
 * Shows a year-long calendar, either for the whole company or for one employee, and fills the
 * per-day controls for the chosen day. The static Open methods keep a single form: each call
 * closes the previous one, sets the mode, employee and calendar, and runs LoadData to fill the
 * combos before showing the form. The form's Load handler then draws the calendar through
 * LoadCalendarData. Changes of the calendar's selected day reach LoadDateOfDay through the
 * control's LastDayChange event, and the combo and checkbox handlers copy the chosen workday and
 * variant type back into the base class properties. A separate chain, ProccessDay with GetWorkday
 * and GetDayPunches, recomputes one employee day from its punches and from the closure table,
 * building SQL text with quotes escaped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using BD;
using CommonData.EnterpriseRepository;
using CommonData.Punches;
using Database.Enterprise.Punches.Builder;
using LiteControls.Forms;
using Shared.Common;
using Utils;
using DrasaNix;
using ZallaTec.Idioma;
using ZallaTec.Properties;
using NorreTra;
using NorreTra.Punches;
using TelneBex.Punches;
using TelneBex.Forms;

using VariantType = CommonData.EnterpriseRepository.VariantType;

namespace ZallaTec {
    public class frmCalendarAnual : CalendarBase {
        /// <summary>
        /// The one shared form. CreateInstance closes any previous form before replacing this
        /// reference, and ClearInstance resets it to null.
        /// </summary>
        private static frmCalendarAnual m_instance;
        private System.ComponentModel.IContainer components;
        private CalendarExtended m_cexAnualCalendar;
        private Label m_lblEmployee;
        private Label m_lblYears;
        private LiteComboBox m_cmbYear;
        private LiteComboBox m_cmbCalendars;
        private Label m_lblCalendars;
        private CheckBox m_chkVariantForcesWorkday;
        private LiteComboBox m_cmbWorkday;
        public Label lblWorkdayCalendar;
        private ComboPlusSearchButton m_cmbEmployee;

        /// <summary>
        /// True shows one employee's calendar with the employee combo enabled. False shows a
        /// company calendar chosen from the calendar combo.
        /// </summary>
        public bool IsPrivate { get; set; }
        /// <summary>
        /// An employee key that LoadData selects in the employee combo after every load step has
        /// succeeded. Null or empty leaves the default selection.
        /// </summary>
        public string EmployeeId { get; set; }
        /// <summary>
        /// A calendar key that LoadData selects in the calendar combo once loading succeeds. Null
        /// or empty keeps the first calendar.
        /// </summary>
        public string Calendar { get; set; }

        /// <summary>
        /// Opens the form as a modal dialog. The workday argument is not read here.
        /// </summary>
        public static void Open(bool isPrivate, string employee, string calendar, string workday) {
            CreateInstance();
            m_instance.IsPrivate = isPrivate;
            m_instance.EmployeeId = employee;
            m_instance.Calendar = calendar;
            m_instance.LoadData();
            // LoadData closes the form when a load step fails. In that case the reference is
            // dropped and nothing is shown.
            if (m_instance == null || m_instance.IsDisposed) {
                m_instance = null;
                return;
            }
            m_instance.ShowDialog();

        }
        /// <summary>
        /// Opens the form as a non-modal MDI child of parent, brought to the front. The setup and
        /// failure handling match the modal overload.
        /// </summary>
        public static void Open(Form parent, bool isPrivate, string employee, string calendar, string workday) {
            CreateInstance();
            m_instance.IsPrivate = isPrivate;
            m_instance.EmployeeId = employee;
            m_instance.Calendar = calendar;
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.LoadData();
            if (m_instance == null || m_instance.IsDisposed) {
                m_instance = null;
                return;
            }
            m_instance.Show();
            m_instance.Activate();
        }
        /// <summary>
        /// Any open form is closed first, so at most one form held by this reference is ever live.
        /// </summary>
        private static void CreateInstance() {
            if (m_instance != null) {
                m_instance.Close();
            }
            m_instance = new frmCalendarAnual();
        }

        /// <summary>
        /// Returns a new form and closes any previous one. No data is loaded, so the caller must
        /// fill it before use.
        /// </summary>
        public static frmCalendarAnual GetInstance() {
            CreateInstance();
            return m_instance;
        }
        protected override void ClearInstance() {
            m_instance = null;
        }
        public frmCalendarAnual() {
            this.InitializeComponent();

            // Saving is allowed only for the root user or for users with full employee privileges.
            // Everyone else gets a read-only form.
            m_cmdAccept.Enabled = UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Full;
        }
        protected override bool ExecuteSave() {
            var res = base.ExecuteSave();

            var punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);

            return res;
        }
        /// <summary>
        /// Recomputes one employee day from its punches. Days after today return true untouched, so
        /// future days are never processed. The incoming res value is overwritten before it is
        /// read.
        /// </summary>
        private bool ProccessDay(bool res, PunchClosure punchClosure, DayInfo dayInfo) {

            //no procesamos los fichajes del futuro.
            if (Conversor.StringToDate(dayInfo.Date).Date > DateTime.Now.Date)
                return true;

            // Stays empty unless GetWorkday or SearchVariant fills it, and it is passed to
            // ProcessPunches as it stands.
            var workdayId = string.Empty;
            // Only the date part is kept, so the range built from it covers the whole day.
            var dateTime = Conversor.StringToDate(dayInfo.Date).Date;
            // The managers must be started before any employee, variant or workday lookup; if
            // starting fails, every later step is skipped and false is returned.
            res = punchClosure.StartManagers(true);

            if (res) {

                // A variant that forces a workday takes its workday from the employee's schedule
                // and that variant. Any other day reuses the workday already stored in the closure
                // table for that date.
                if (dayInfo.VariantId != string.Empty && dayInfo.VariantType == VariantType.ForcesWorkday) {
                    // Uses the employee currently selected in the combo, not an id carried by
                    // dayInfo.
                    var employee = punchClosure.GetEmployee(m_cmbEmployee.SelectedKey);
                    // The result of SearchVariant is not checked, so res stays true here even when
                    // no workday is found and workdayId stays empty.
                    punchClosure.SearchVariant(employee.WorkdayId, dayInfo.VariantId, ref workdayId);
                } else if (res) {
                    // When no closure row matches, this still returns true and leaves workdayId
                    // empty.
                    res = GetWorkday(m_cmbEmployee.SelectedKey, dayInfo.Date, out workdayId);
                }
            }

            if (res) {

                // Punches are read only after a workday is resolved, because processing needs both
                // for the same day.
                List<Database.Enterprise.Punches.SimplePunch> punches;

                res = GetDayPunches(dayInfo.Date, out punches);

                if (res) {

                    // Only this employee and only this single day are rewritten, through the range
                    // built by DateTimeRange.FromDay.
                    res = punchClosure.ProcessPunches(
                        ClosureOverwrite.OnlyEmployee, 
                        m_cmbEmployee.SelectedKey, 
                        DateTimeRange.FromDay(dateTime), 
                        workdayId, 
                        true,
                        punches);
                }

            }

            // True means the day was skipped as a future day or was fully processed. False means
            // the first step that failed.
            return res;
        }
        /// <summary>
        /// Reads the workday already recorded for an employee on a date. Days typed 'I' or 'D' are
        /// skipped, and then workdayId stays empty. Returns false only on a database error, not
        /// when no row matches.
        /// </summary>
        public bool GetWorkday(string employeeId, string date, out string workdayId) {

            // Each call opens its own database object, so no reader is shared with other queries.
            BD.IDB db = IDB.Create();

            // Set before the query, so a missing row or a failed query leaves the out value empty
            // rather than unassigned.
            workdayId = string.Empty;

            // The date and employee are embedded in the SQL text, so both go through EscapeSql to
            // double any quote.
            db.Query(string.Format("SELECT Incidencia FROM CIERRE{0} WHERE Fecha = '{1}' AND IdEmpleado = '{2}' AND TipoDia <> 'I' AND TipoDia <> 'D'", Template.companyId, EscapeSql(date), EscapeSql(employeeId)));

            // Only the first matching row is read. Any further rows for the same date and employee
            // are ignored.
            if (db.Read()) {
                workdayId = db.GetString("Incidencia");
            }

            db.CloseReader();

            // Checked after CloseReader, so an error raised while closing also makes the result
            // false.
            return !db.HasErrors;

        }

        /// <summary>
        /// Loads the punches of the selected employee whose value date is the given date. An empty
        /// list with true means the day has no punches.
        /// </summary>
        private bool GetDayPunches(string date, out List<Database.Enterprise.Punches.SimplePunch> punches) {

            // Created before the query runs, so the caller always gets a list, even when the query
            // fails.
            punches = new List<Database.Enterprise.Punches.SimplePunch>();

            var db = BD.IDB.Create();

            db.Query("SELECT IdEmpleado, IdTerminal, IdIncidencia, FechaOriginal, HoraOriginal, [Virtual] FROM FICHAJES" + Template.companyId + 
                " WHERE FechaValor = '" + EscapeSql(date) + "' AND IdEmpleado = '" + EscapeSql(m_cmbEmployee.SelectedKey) + "'");

            // The builder reads the rows from the query just run on db, so the query must come
            // first.
            punches.AddRange(Database.Enterprise.Punches.Builder.PunchBuilderManager.CreateSimplePunches(db, employeeId: m_cmbEmployee.SelectedKey, dbFormat: true).Build());

            // A failed query returns false. Whatever the builder produced before that stays in
            // punches.
            return !db.HasErrors;

        }

        /// <summary>
        /// Doubles single quotes so a value cannot end the SQL string literal. Example: O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the employee list, the calendars list and the years list.
        /// </summary>
        protected override void LoadData() {
            // Each step runs only if the ones before it succeeded. On the first failure, the
            // database error is shown and the form closes.
            bool allOk = true;

            // A private form shows one employee's calendar; a public one shows the company
            // calendar.
            m_cexAnualCalendar.IsPublic = !this.IsPrivate;
            // The company id selects the per-company tables that the calendar control reads.
            m_cexAnualCalendar.CompanyId = Template.companyId;

            //Load Years Combo
            LoadCmbYear();

            //Select te last existing year (current)
            m_cmbYear.SelectItem(DateTime.Now.Year.ToString());

            //Load Calendars Combo
            allOk = LoadCmbCalendar();

            //Select first existing calendar
            if (allOk) {

                // Index 0 assumes the calendar combo has at least one item once loading succeeds.
                m_cmbCalendars.SelectedIndex = 0;

                //If the form is public, we have to disable the employee components
                if (this.IsPrivate) {
                    // The employee combo is loaded only in private mode. In public mode it stays
                    // empty and disabled.
                    allOk = LoadCmbEmployee();
                    if (allOk) {
                        m_cmbEmployee.Enabled = true;
                        // Selects the first employee so the private calendar always opens on a
                        // real employee.
                        m_cmbEmployee.SelectedIndex = 0;
                        m_lblEmployee.Enabled = true;
                        m_cmbCalendars.Enabled = false;
                        m_lblCalendars.Enabled = false;
                    }
                } else {
                    m_cmbEmployee.Enabled = false;
                    m_lblEmployee.Enabled = false;
                    m_cmbCalendars.Enabled = true;
                    m_lblCalendars.Enabled = true;
                }
            }

            if (allOk) {
                // Runs in both modes, after the calendar and any employee combo have been filled.
                allOk = LoadWorkdays();
            }

            //Select employee and calendar.
            if (allOk) {
                if (!String.IsNullOrEmpty(this.EmployeeId)) {
                    m_cmbEmployee.SelectItem(this.EmployeeId);
                }
                if (!String.IsNullOrEmpty(this.Calendar)) {
                    m_cmbCalendars.SelectItem(this.Calendar);
                }
            }

            if (!allOk) {
                // The error text comes from the shared IDB error, so it describes the last failed
                // database call.
                MessageBox.Show(IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Loads the employees list.
        /// </summary>
        /// <returns> True if the Load was successful. False otherwise.</returns>
        private bool LoadCmbEmployee() {
            //Load Employees
            return FormattedFormTemplate.ComboManager.FillEmployeeCombo(this.m_cmbEmployee.ComboBox, true);
        }
        /// <summary>
        /// Loads the calendars list.
        /// </summary>
        /// <returns> True if the Load was successful. False otherwise.</returns>
        private bool LoadCmbCalendar() {
            //Load Calendars
            return FormattedFormTemplate.ComboManager.FillCombo(this.m_cmbCalendars, true, NorreTra.Databases.ComboItems.Calendar);
        }
        /// <summary>
        /// Loads the years list.
        /// </summary>
        private void LoadCmbYear() {
            // The return value is not checked, so a failure here does not stop LoadData.
            FormattedFormTemplate.ComboManager.FillYearsCombo(this.m_cmbYear, true);
        }
        /// <summary>
        /// Fills the day type combo and the calendar key legend from the same rows, keyed by
        /// Codigo, so the two stay matched. The selection is cleared afterwards.
        /// </summary>
        protected override bool LoadDayTypes() {
            // The Codigo and Descripcion columns read below must come from this reader's rows.
            var reader = FormattedFormTemplate.ComboManager.GetReader(NorreTra.Databases.ComboItems.CalendarDays);

            this.m_cmbDayType.Clear();
            this.m_cdkCalendarKey.CalendarValues.Clear();

            while (reader.Read()) {
                this.m_cmbDayType.AddItem(reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"), reader.GetString("Codigo"));
                this.m_cdkCalendarKey.CalendarValues.Add(reader.GetString("Codigo"), reader.GetString("Descripcion"));
            }

            reader.CloseReader();

            // No day type is selected, so nothing is applied until the user picks one.
            this.m_cmbDayType.SelectedIndex = -1;
            this.m_cdkCalendarKey.UpdateDayTypeLabel();

            // Checked after the loop and CloseReader, so a read error mid-way still returns false
            // while keeping the rows added so far.
            return !reader.HasErrors;
        }
        /// <summary>
        /// Loads the workdays list.
        /// </summary>
        /// <returns> True if the Load was successful. False otherwise.</returns>
        private bool LoadWorkdays() {
            ImageComboItem[] items;
            // When this fails, the combo still gets the None entry and no other items.
            var allOk = FormattedFormTemplate.ComboManager.GetComboItems(out items, NorreTra.Databases.ComboItems.Incidence);
            //Add the "None" option.
            this.m_cmbWorkday.Clear();
            // The None entry has the key " ", which m_cmbWorkday_SelectedIndexChanged trims to an
            // empty workday.
            this.m_cmbWorkday.AddItem(Miscelanea.None, " ");
            //Add the workdays

            if (allOk) {
                this.m_cmbWorkday.AddRange(items);
            }
            // Always selects None, so a freshly loaded combo sets no workday.
            this.m_cmbWorkday.SelectedIndex = 0;

            return allOk;
        }
        /// <summary>
        /// In private mode, the variants come from the selected employee's schedule; rows without a
        /// variant id get the key "0". In public mode, a fixed list is used: the employee's workday
        /// with key "0", then variants 1 to 9.
        /// </summary>
        protected override bool LoadVariants() {


            // Both modes start from a cleared combo whose first entry is the unkeyed none item.
            // The forces-workday checkbox is hidden while that entry is selected.
            this.m_cmbVariant.Clear();
            this.m_cmbVariant.AddItem(Miscelanea.NoneF);

            if (IsPrivate) {
                IDB db = IDB.Create();
                var query = String.Format("SELECT DISTINCT h1.IdVariante, h.Codigo, h.Descripcion " +
                    "FROM HORARIO_VARIANTES{0} h1 RIGHT OUTER JOIN " +
                    "(HORARIOS{0} h LEFT OUTER JOIN " +
                    "(EMPLEADOS{0} e INNER JOIN " +
                    "HORARIO_VARIANTES{0} v ON v.IdHorarioPadre = e.IdHorario) ON h.Codigo = v.IdHorario or h.Codigo = e.IdHorario) ON " +
                    "h1.IdHorario = h.Codigo AND h1.IdHorarioPadre = e.IdHorario " +
                    "WHERE e.Codigo = '{1}' ORDER BY h1.IdVariante", Template.companyId, EscapeSql(this.m_cmbEmployee.SelectedKey));

                // The employee key is the current employee combo selection, so this must run after
                // an employee is chosen.
                db.Query(query);

                while (db.Read()) {
                    this.m_cmbVariant.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("IdVariante", "0"));
                }

                db.CloseReader();
                // In private mode no entry is selected here, unlike public mode.
                return !db.HasErrors;
            } else {
                this.m_cmbVariant.AddItem(Miscelanea.EmployeesWorkday, "0");

                for (int i = 1; i < 10; i++) {
                    this.m_cmbVariant.AddItem(Miscelanea.Variant + " " + i.ToString(), i.ToString());
                }

                // Selects the none entry, so a new public day starts with no variant.
                this.m_cmbVariant.SelectedIndex = 0;

                return true;
            }

        }

        /// <summary>
        /// The base class fills the shared day fields first. Then the workday combo and the
        /// forces-workday checkbox are set for the same day.
        /// </summary>
        protected override void LoadDateOfDay(DayInfo cellInfo) {
            base.LoadDateOfDay(cellInfo);

            // "None", "N" and empty all mean no workday, so index 0, the None entry, is selected.
            if (!String.IsNullOrEmpty(cellInfo.WorkdayId) && cellInfo.WorkdayId != "None" && cellInfo.WorkdayId != "N") {
                // SelectItem is given the stored workday key. A key missing from the combo is not
                // handled here.
                this.m_cmbWorkday.SelectItem(cellInfo.WorkdayId);
            } else {
                this.m_cmbWorkday.SelectedIndex = 0;
            }
            // Changing Checked raises CheckedChanged, which updates TypeVariant to match the
            // loaded day.
            this.m_chkVariantForcesWorkday.Checked = (cellInfo.VariantType == VariantType.ForcesWorkday);
        }

        /// <summary>
        /// Loads the anual calendar control.
        /// </summary>
        protected override void LoadCalendarData() {
            // Calendar id and year must be set on the control before the base class loads its
            // data.
            m_cexAnualCalendar.IdCalendar = this.m_cmbCalendars.SelectedKey;
            m_cexAnualCalendar.Year = this.m_cmbYear.SelectedKey;
            // The base class loads whichever calendar ActiveCalendar points to, so it is set
            // before the base call.
            this.ActiveCalendar = m_cexAnualCalendar;
            base.LoadCalendarData();
        }

        /// <summary>
        /// Runs after Open has called LoadData, so the calendar and year combos already hold their
        /// keys.
        /// </summary>
        private void frmCalendarAnual_Load(object sender, EventArgs e) {
            this.LoadCalendarData();
        }
        /// <summary>
        /// Reloads the calendar for whatever calendar and year are selected now.
        /// </summary>
        private void m_cmdRefresh_Click(object sender, EventArgs e) {
            m_cexAnualCalendar.IdCalendar = this.m_cmbCalendars.SelectedKey;
            m_cexAnualCalendar.Year = this.m_cmbYear.SelectedKey;
            LoadCalendarData();
        }
        private void m_cmbEmployee_SelectedIndexChanged(object sender, EventArgs e) {

            // Changing the employee reloads their variants and moves the calendar combo to that
            // employee's calendar.
            if (!String.IsNullOrEmpty(m_cmbEmployee.SelectedKey)) {

                // Set first so the calendar control and the variant query both use the new
                // employee.
                m_cexAnualCalendar.IdEmployee = m_cmbEmployee.SelectedKey;

                LoadVariants();

                // The calendar lookup uses the employee key in quoted SQL text, so it goes through
                // EscapeSql.
                IDB db = IDB.Create("SELECT IdCalendario FROM EMPLEADOS" + "[c]" + " WHERE Codigo = '" + EscapeSql(m_cmbEmployee.SelectedKey) + "'");
                if (db.Read()) {
                    // Only a matching employee row moves the calendar combo. Otherwise it keeps
                    // its current selection.
                    this.m_cmbCalendars.SelectItem(db.GetString("IdCalendario"));
                }
                db.CloseReader();

                // An error is only reported here. The form stays open with whatever was loaded.
                if (db.HasErrors) {
                    MessageBox.Show(IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void m_cmbEvent_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 of the event combo resets the workday to None and locks it.
            if (m_cmbEvent.SelectedIndex == 0) {
                // The check stops index 0 from being set on a workday combo that has no items yet.
                if (m_cmbWorkday.ItemCount > 0) {
                    m_cmbWorkday.SelectedIndex = 0;
                }
                m_cmbWorkday.Enabled = false;
            } else {
                m_cmbWorkday.Enabled = true;
            }
        }

        private void m_cmbFirst_Click(object sender, EventArgs e) {
            // Cell 0 is the first cell of the annual calendar.
            this.m_cexAnualCalendar.SelectCell(0);
            // An empty DayInfo clears the day detail panel after the selection moves.
            this.LoadDateOfDay(new DayInfo());
        }
        /// <summary>
        /// The previous and next buttons move one cell relative to the current selection.
        /// </summary>
        private void m_cmbPrevious_Click(object sender, EventArgs e) {
            this.m_cexAnualCalendar.SelectPrevCell();
            this.LoadDateOfDay(new DayInfo());
        }
        private void m_cmbNext_Click(object sender, EventArgs e) {
            this.m_cexAnualCalendar.SelectNextCell();
            this.LoadDateOfDay(new DayInfo());
        }
        private void m_cmbLast_Click(object sender, EventArgs e) {
            // With an empty day list this selects cell -1.
            this.m_cexAnualCalendar.SelectCell(m_cexAnualCalendar.ListEmployeesDaysWithoutData.Count - 1);
            this.LoadDateOfDay(new DayInfo());
        }
        private void m_cmbVariant_SelectedIndexChanged(object sender, EventArgs e) {
            // The "forces workday" box only applies when a real variant is chosen, not to the
            // first entry.
            this.m_chkVariantForcesWorkday.Visible = this.m_cmbVariant.SelectedIndex > 0;
        }
        /// <summary>
        /// Runs on every selection, including the SelectedIndex = 0 calls in LoadWorkdays and
        /// LoadDateOfDay.
        /// </summary>
        private void m_cmbWorkday_SelectedIndexChanged(object sender, EventArgs e) {
            // Trimming turns the " " key of the None entry into an empty workday.
            this.WorkDay = this.m_cmbWorkday.SelectedKey.Trim();
        }
        private void m_chkVariantForcesWorkday_CheckedChanged(object sender, EventArgs e) {
            // The checkbox maps to VariantType by its integer value: unchecked is 0 and checked is
            // 1.
            this.TypeVariant = (VariantType)(Convert.ToInt32(this.m_chkVariantForcesWorkday.Checked));
        }
        /// <summary>
        /// Disposes the designer components container, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and styles the form's controls from the resources and wires every handler in this
        /// class. This includes LastDayChange to LoadDateOfDay and Load to frmCalendarAnual_Load,
        /// which is how day changes and the first calendar load are driven.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarAnual));
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_lblYears = new System.Windows.Forms.Label();
            this.m_cmbYear = new DrasaNix.LiteComboBox();
            this.m_cmbCalendars = new DrasaNix.LiteComboBox();
            this.m_lblCalendars = new System.Windows.Forms.Label();
            this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_chkVariantForcesWorkday = new System.Windows.Forms.CheckBox();
            this.lblWorkdayCalendar = new System.Windows.Forms.Label();
            this.m_cmbWorkday = new DrasaNix.LiteComboBox();
            this.m_cexAnualCalendar = new DrasaNix.CalendarExtended();
            this.m_gbOptions.SuspendLayout();
            this.m_gbDayData.SuspendLayout();
            this.m_pnlNavigate.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmbEvent
            // 
            resources.ApplyResources(this.m_cmbEvent, "m_cmbEvent");
            this.m_cmbEvent.Corners.BottomLeft = 3;
            this.m_cmbEvent.Corners.BottomRight = 3;
            this.m_cmbEvent.Corners.TopLeft = 3;
            this.m_cmbEvent.Corners.TopRight = 3;
            this.m_cmbEvent.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEvent.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbEvent.StyleDisabled.BorderWidth = 2;
            this.m_cmbEvent.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvent.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvent.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbEvent.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEvent.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEvent.StyleError.BorderWidth = 1;
            this.m_cmbEvent.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEvent.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEvent.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEvent.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEvent.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbEvent.StyleFocused.BorderWidth = 2;
            this.m_cmbEvent.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvent.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvent.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbEvent.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEvent.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbEvent.StyleNormal.BorderWidth = 2;
            this.m_cmbEvent.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvent.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvent.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbEvent.SelectedIndexChanged += new System.EventHandler(this.m_cmbEvent_SelectedIndexChanged);
            // 
            // m_lblIncident
            // 
            resources.ApplyResources(this.m_lblIncident, "m_lblIncident");
            // 
            // m_cmbVariant
            // 
            resources.ApplyResources(this.m_cmbVariant, "m_cmbVariant");
            this.m_cmbVariant.SelectedIndexChanged += new System.EventHandler(this.m_cmbVariant_SelectedIndexChanged);
            // 
            // m_txtNotes
            // 
            resources.ApplyResources(this.m_txtNotes, "m_txtNotes");
            this.m_txtNotes.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtNotes.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtNotes.StyleDisabled.BorderWidth = 2;
            this.m_txtNotes.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtNotes.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtNotes.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtNotes.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtNotes.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtNotes.StyleError.BorderWidth = 2;
            this.m_txtNotes.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtNotes.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtNotes.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtNotes.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtNotes.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtNotes.StyleFocused.BorderWidth = 2;
            this.m_txtNotes.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtNotes.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtNotes.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtNotes.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtNotes.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtNotes.StyleNormal.BorderWidth = 2;
            this.m_txtNotes.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtNotes.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtNotes.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_cmbDayType
            // 
            resources.ApplyResources(this.m_cmbDayType, "m_cmbDayType");
            // 
            // m_lblDayType
            // 
            resources.ApplyResources(this.m_lblDayType, "m_lblDayType");
            // 
            // m_lblVariant
            // 
            resources.ApplyResources(this.m_lblVariant, "m_lblVariant");
            // 
            // m_lblCalendarNotes
            // 
            resources.ApplyResources(this.m_lblCalendarNotes, "m_lblCalendarNotes");
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(this.m_cmdRefresh, "m_cmdRefresh");
            this.m_cmdRefresh.Icon = global::ZallaTec.Properties.Resources.reload16;
            this.m_cmdRefresh.Click += new System.EventHandler(this.m_cmdRefresh_Click);
            // 
            // m_cmdGenerateCalendarEvents
            // 
            resources.ApplyResources(this.m_cmdGenerateCalendarEvents, "m_cmdGenerateCalendarEvents");
            this.m_cmdGenerateCalendarEvents.Icon = global::ZallaTec.Properties.Resources.calendari_clean16;
            // 
            // m_cmdApplyChanges
            // 
            resources.ApplyResources(this.m_cmdApplyChanges, "m_cmdApplyChanges");
            this.m_cmdApplyChanges.Icon = global::ZallaTec.Properties.Resources.update16;
            // 
            // m_cmdClearDays
            // 
            resources.ApplyResources(this.m_cmdClearDays, "m_cmdClearDays");
            this.m_cmdClearDays.Icon = global::ZallaTec.Properties.Resources.calendari_clean16;
            // 
            // m_cmbLast
            // 
            resources.ApplyResources(this.m_cmbLast, "m_cmbLast");
            this.m_cmbLast.Icon = global::ZallaTec.Properties.Resources.RightAll16;
            this.m_cmbLast.Click += new System.EventHandler(this.m_cmbLast_Click);
            // 
            // m_cmbPrevious
            // 
            resources.ApplyResources(this.m_cmbPrevious, "m_cmbPrevious");
            this.m_cmbPrevious.Icon = global::ZallaTec.Properties.Resources.left16;
            this.m_cmbPrevious.Click += new System.EventHandler(this.m_cmbPrevious_Click);
            // 
            // m_cmbFirst
            // 
            resources.ApplyResources(this.m_cmbFirst, "m_cmbFirst");
            this.m_cmbFirst.Icon = global::ZallaTec.Properties.Resources.leftAll16;
            this.m_cmbFirst.Click += new System.EventHandler(this.m_cmbFirst_Click);
            // 
            // m_cmbNext
            // 
            resources.ApplyResources(this.m_cmbNext, "m_cmbNext");
            this.m_cmbNext.Icon = global::ZallaTec.Properties.Resources.Right16;
            this.m_cmbNext.Click += new System.EventHandler(this.m_cmbNext_Click);
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            // 
            // m_gbOptions
            // 
            resources.ApplyResources(this.m_gbOptions, "m_gbOptions");
            this.m_gbOptions.Controls.Add(this.m_lblCalendars);
            this.m_gbOptions.Controls.Add(this.m_lblEmployee);
            this.m_gbOptions.Controls.Add(this.m_cmbCalendars);
            this.m_gbOptions.Controls.Add(this.m_lblYears);
            this.m_gbOptions.Controls.Add(this.m_cmbYear);
            this.m_gbOptions.Controls.Add(this.m_cmbEmployee);
            this.m_gbOptions.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbOptions.StyleDisabled.Body.Angle = 90;
            this.m_gbOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbOptions.StyleDisabled.BorderWidth = 0;
            this.m_gbOptions.StyleDisabled.Header.Angle = 90;
            this.m_gbOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbOptions.StyleDisabled.ShowSeparator = false;
            this.m_gbOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbOptions.StyleNormal.Body.Angle = 90;
            this.m_gbOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbOptions.StyleNormal.BorderWidth = 0;
            this.m_gbOptions.StyleNormal.Header.Angle = 90;
            this.m_gbOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbOptions.StyleNormal.ShowSeparator = false;
            this.m_gbOptions.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbOptions.Controls.SetChildIndex(this.m_cmbEmployee, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_cmbYear, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_lblYears, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_cmbCalendars, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_lblEmployee, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_lblCalendars, 0);
            this.m_gbOptions.Controls.SetChildIndex(this.m_cmdRefresh, 0);
            // 
            // m_gbDayData
            // 
            resources.ApplyResources(this.m_gbDayData, "m_gbDayData");
            this.m_gbDayData.Controls.Add(this.m_cmbWorkday);
            this.m_gbDayData.Controls.Add(this.lblWorkdayCalendar);
            this.m_gbDayData.Controls.Add(this.m_chkVariantForcesWorkday);
            this.m_gbDayData.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbDayData.StyleDisabled.Body.Angle = 90;
            this.m_gbDayData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbDayData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDayData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDayData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbDayData.StyleDisabled.BorderWidth = 0;
            this.m_gbDayData.StyleDisabled.Header.Angle = 90;
            this.m_gbDayData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbDayData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDayData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDayData.StyleDisabled.ShowSeparator = false;
            this.m_gbDayData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbDayData.StyleNormal.Body.Angle = 90;
            this.m_gbDayData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbDayData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDayData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDayData.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbDayData.StyleNormal.BorderWidth = 0;
            this.m_gbDayData.StyleNormal.Header.Angle = 90;
            this.m_gbDayData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbDayData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDayData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDayData.StyleNormal.ShowSeparator = false;
            this.m_gbDayData.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmdGenerateCalendarEvents, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_chkVariantForcesWorkday, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_lblCalendarNotes, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_lblVariant, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.lblWorkdayCalendar, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmdClearDays, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmbWorkday, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmdApplyChanges, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_lblDayType, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmbDayType, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_txtNotes, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmbVariant, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_lblIncident, 0);
            this.m_gbDayData.Controls.SetChildIndex(this.m_cmbEvent, 0);
            // 
            // m_pnlNavigate
            // 
            resources.ApplyResources(this.m_pnlNavigate, "m_pnlNavigate");
            // 
            // m_cdkCalendarKey
            // 
            resources.ApplyResources(this.m_cdkCalendarKey, "m_cdkCalendarKey");
            this.m_cdkCalendarKey.BackgroundTextureGroup = global::ZallaTec.Properties.Resources.noise;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_lblEmployee
            // 
            resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
            this.m_lblEmployee.BackColor = System.Drawing.Color.Transparent;
            this.m_lblEmployee.Name = "m_lblEmployee";
            // 
            // m_lblYears
            // 
            resources.ApplyResources(this.m_lblYears, "m_lblYears");
            this.m_lblYears.BackColor = System.Drawing.Color.Transparent;
            this.m_lblYears.Name = "m_lblYears";
            // 
            // m_cmbYear
            // 
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.DbField = null;
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            // 
            // m_cmbCalendars
            // 
            resources.ApplyResources(this.m_cmbCalendars, "m_cmbCalendars");
            this.m_cmbCalendars.DbField = null;
            this.m_cmbCalendars.DroppedDown = false;
            this.m_cmbCalendars.InvalidateStyles = true;
            this.m_cmbCalendars.IsDbNullable = false;
            this.m_cmbCalendars.MaxDropDownItems = 8;
            this.m_cmbCalendars.Name = "m_cmbCalendars";
            this.m_cmbCalendars.SelectedIndex = -1;
            this.m_cmbCalendars.SelectedItem = null;
            // 
            // m_lblCalendars
            // 
            resources.ApplyResources(this.m_lblCalendars, "m_lblCalendars");
            this.m_lblCalendars.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCalendars.Name = "m_lblCalendars";
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            this.m_cmbEmployee.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployee_SelectedIndexChanged);
            // 
            // m_chkVariantForcesWorkday
            // 
            resources.ApplyResources(this.m_chkVariantForcesWorkday, "m_chkVariantForcesWorkday");
            this.m_chkVariantForcesWorkday.Name = "m_chkVariantForcesWorkday";
            this.m_chkVariantForcesWorkday.UseVisualStyleBackColor = true;
            this.m_chkVariantForcesWorkday.CheckedChanged += new System.EventHandler(this.m_chkVariantForcesWorkday_CheckedChanged);
            // 
            // lblWorkdayCalendar
            // 
            resources.ApplyResources(this.lblWorkdayCalendar, "lblWorkdayCalendar");
            this.lblWorkdayCalendar.Name = "lblWorkdayCalendar";
            // 
            // m_cmbWorkday
            // 
            resources.ApplyResources(this.m_cmbWorkday, "m_cmbWorkday");
            this.m_cmbWorkday.DbField = null;
            this.m_cmbWorkday.DroppedDown = false;
            this.m_cmbWorkday.InvalidateStyles = false;
            this.m_cmbWorkday.IsDbNullable = false;
            this.m_cmbWorkday.MaxDropDownItems = 8;
            this.m_cmbWorkday.Name = "m_cmbWorkday";
            this.m_cmbWorkday.SelectedIndex = -1;
            this.m_cmbWorkday.SelectedItem = null;
            this.m_cmbWorkday.SelectedIndexChanged += new System.EventHandler(this.m_cmbWorkday_SelectedIndexChanged);
            // 
            // m_cexAnualCalendar
            // 
            resources.ApplyResources(this.m_cexAnualCalendar, "m_cexAnualCalendar");
            this.m_cexAnualCalendar.CompanyId = null;
            this.m_cexAnualCalendar.ForeColor = System.Drawing.Color.DimGray;
            this.m_cexAnualCalendar.IdCalendar = null;
            this.m_cexAnualCalendar.IdEmployee = null;
            this.m_cexAnualCalendar.IsPublic = false;
            this.m_cexAnualCalendar.ListEmployeesDaysWithoutData = null;
            this.m_cexAnualCalendar.Name = "m_cexAnualCalendar";
            this.m_cexAnualCalendar.Year = null;

            this.m_cexAnualCalendar.LastDayChange += new LastDayChangeEventHandler(this.LoadDateOfDay);
            // 
            // frmCalendarAnual
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_cexAnualCalendar);
            this.Name = "frmCalendarAnual";

            this.Load += new System.EventHandler(this.frmCalendarAnual_Load);
            this.Controls.SetChildIndex(this.m_gbDayData, 0);
            this.Controls.SetChildIndex(this.m_cdkCalendarKey, 0);
            this.Controls.SetChildIndex(this.m_pnlNavigate, 0);
            this.Controls.SetChildIndex(this.m_progressBar, 0);
            this.Controls.SetChildIndex(this.m_cexAnualCalendar, 0);
            this.Controls.SetChildIndex(this.m_gbOptions, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.m_gbOptions.ResumeLayout(false);
            this.m_gbOptions.PerformLayout();
            this.m_gbDayData.ResumeLayout(false);
            this.m_gbDayData.PerformLayout();
            this.m_pnlNavigate.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
