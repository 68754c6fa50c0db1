/*
 * Employee maintenance form, kept as a single instance, that loads, browses, edits, deletes and
 * saves an employee record together with photo, calendar, profile, expected time, fingerprints,
 * biometries and hiring/dismissal dates. Save validates, works out whether the employee is active
 * from the hiring/dismissal table, writes every part inside one database transaction, marks the
 * employee's per-terminal state so devices pick up the change, commits, and then hands modified
 * days to a background worker. The communication helpers build send and delete device orders from
 * the state table for a given set of terminals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BD;
using CommonData.CodeLenghts;
using Communication;
using Communication.DeviceClasses;
using Communications.DST;
using ExtensionMethods;
using Library.ExtensionMethods;
using Stimulsoft.Base;
using Utility;
using Utils;
using Shared.Common;
using DrasaNix;
using BrabeTro;
using ZallaTec.Controles.Profiles;
using ZallaTec.Fingerprint;
using TelneBex;
using TelneBex.Communication;
using TelneBex.Forms;
using TelneBex.Punches;
using NorreTra;
using NorreTra.Communication;
using NorreTra.Custom_controls;
using NorreTra.Fingerprint;
using NorreTra.Idioma;

namespace ZallaTec
{
    public partial class frmEmployee : EnterpriseTemplate
    {
        private DrasaNix.LiteTable lvItems;
        private XPTable.Models.TableModel tmEmployees;
        private DrasaNix.LiteButton cmdAccept;
        private XPTable.Models.TextColumn chCode;
        private XPTable.Models.TextColumn chNombre;
        private DrasaNix.LiteToolbar tbMain;
        private DrasaNix.LiteButton cmdCancel;
        private OpenFileDialog ofdPhoto;
        private TabControl tcEmployee;
        private TabPage tpData;
        private TabPage tpProfile;
        private DrasaNix.LiteGroup gbEmployeeData;
        private PictureBox Photo;
        private DrasaNix.LiteTextBox txtIdNum;
        private DrasaNix.LiteButton cmdSendMail;
        private DrasaNix.LiteButton cmdDeletePhoto;
        private DrasaNix.LiteButton cmdChangePhoto;
        private Label lblMail;
        private DrasaNix.LiteTextBox txtMail;
        private DrasaNix.LiteTextBox txtCellPhone;
        private Label lblCellPhone;
        private Label lblPhone;
        private DrasaNix.LiteTextBox txtPhone;
        private DrasaNix.LiteTextBox txtZipCode;
        private Label lblZipCode;
        private Label lblProvince;
        private DrasaNix.LiteTextBox txtProvince;
        private Label lblTown;
        private DrasaNix.LiteTextBox txtTown;
        private Label lblAddress;
        private DrasaNix.LiteTextBox txtAddress;
        private Label lblBirthDate;
        private DrasaNix.LiteDateTimePicker cmbBirthDate;
        private Label lblIdNum;
        private Label lblSurname;
        private DrasaNix.LiteTextBox txtSurname;
        private Label lblName;
        private DrasaNix.LiteTextBox txtName;
        private DrasaNix.LiteTextBox txtCard;
        private Label lblCard;
        private Label lblCode;
        private DrasaNix.LiteTextBox txtCode;
        private StringBuilder errorMessage;
        private DrasaNix.LiteGroup gbNotes;
        private TabPage tpFingerprints;
        private DrasaNix.LiteButton cmdNew;
        private DrasaNix.LiteButton cmdSave;
        private DrasaNix.Separator separator2;
        private DrasaNix.LiteButton cmdSearch;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton cmdDelete;
        private DrasaNix.LiteGroup gbPayroll;
        private Label lblCost5;
        private DrasaNix.LiteTextBox txtCost5;
        private Label lblCost4;
        private DrasaNix.LiteTextBox txtCost4;
        private Label lblCost3;
        private DrasaNix.LiteTextBox txtCost3;
        private Label lblCost2;
        private DrasaNix.LiteTextBox txtCost2;
        private Label lblCost1;
        private DrasaNix.LiteTextBox txtCost1;
        private DrasaNix.LiteGroup gbLocation;
        private DrasaNix.LiteComboBox cmbCenter;
        private Label lblDepartment;
        private DrasaNix.LiteComboBox cmbDepartment;
        private Label lblCenter;
        private DrasaNix.LiteGroup gbEmployeeInCharge;
        private Label lblEmployee;
        private System.Windows.Forms.ImageList ilIcons;
        private TabPage tpCalendar;
        private TabPage tpExpectedTime;
        private TabPage tpHiringsDismissals;
        private TabPage tpNotes;
        private XPTable.Models.CheckBoxColumn chTerminales;
        private XPTable.Models.TextColumn chDescription;
        private XPTable.Models.ComboBoxColumn chTipoAcceso;
        private DrasaNix.LiteButton cmdNext;
        private DrasaNix.LiteButton cmdPrevious;
        private XPTable.Models.TextColumn chGruposFranjas;
        private XPTable.Models.TextColumn chTimeZone1;
        private XPTable.Models.TextColumn chTimeZone2;
        private XPTable.Models.TextColumn chTimeZone3;
        private XPTable.Models.TextColumn chGrupo;
        private XPTable.Models.ComboBoxColumn chTipoRedondeo;
        private XPTable.Models.DateTimeColumn chDesde;
        private XPTable.Models.DateTimeColumn chHasta;
        private XPTable.Models.DateTimeColumn chRedondeada;
        private XPTable.Models.ComboBoxColumn chTiposDia;
        private XPTable.Models.ButtonColumn chAdd;
        private DrasaNix.LiteTextBox txtNotes;
        private DrasaNix.LiteGroup gbCalendar;
        private DrasaNix.LiteComboBox cmbYear;
        private DrasaNix.LiteComboBox cmbMonth;
        internal Label lblMonth;
        private DrasaNix.LiteGroup gbDayData;
        private DrasaNix.LiteComboBox cmbCalendarWorkday;
        private DrasaNix.LiteComboBox cmbCalendarIncident;
        public Label lblIncident;
        private DrasaNix.LiteComboBox cmbVariant;
        private DrasaNix.LiteTextBox txtCalendarNotes;
        private DrasaNix.LiteComboBox cmbDayType;
        public Label lblWorkdayCalendar;
        public Label lblDayType;
        public Label lblVariant;
        public Label lblCalendarNotes;
        private DrasaNix.LiteButton cmdApplyChanges;
        private DrasaNix.LiteButton cmdClearDays;
        private DrasaNix.Mes Calendar;
        public Label lblWorkday;
        private DrasaNix.LiteButton cmdClearTime;
        private DrasaNix.LiteTable lvExpectedTime;
        private XPTable.Models.TableModel tmExpectedTime;
        private XPTable.Models.TextColumn chExpectedTimeMonth;
        private XPTable.Models.TimeColumn chExpectedTime;
        private DrasaNix.LiteButton cmdCalculate;
        private XPTable.Models.TableModel tmHiringsDismissals;
        private XPTable.Models.DateTimeColumn chHiringDismissal;
        private LiteTable m_lvHiringsDismissals;
        private LiteButton cmdLog;
        private XPTable.Models.ButtonColumn chHiringDismissalAdd;
        internal Label lblYear;
        private LiteButton cmdGenerateIncident;
        private XPTable.Models.ImageColumn m_statusImageColumn;
        private XPTable.Models.ButtonColumn m_cmdColDel;
        private LiteComboBox cmbProfile;
        internal Label lblProfile;
        /// <summary>
        /// Shared state manager for the current company, used both to fill employee device data and
        /// to add orders per terminal.
        /// </summary>
        StatesManager stateManager = new StatesManager(Template.companyId);
        private LiteComboBox cmbCalendar;
        internal Label lblCalendar;
        private XPTable.Models.ColumnModel cmExpectedTime;
        private XPTable.Models.ColumnModel cmHiringsDismissals;
        private XPTable.Models.ColumnModel cmEmployees;
        private LiteButton cmdClose;
        private DrasaNix.Separator separator6;
        private DrasaNix.Separator separator4;
        private LiteComboBox cmbWorkday;
        private CheckBox chkVariantForcesWorkday;
        private Panel m_pnlEmployeeData;
        private LiteButton m_cmdCreateUser;
        private CalendarDayKey cdkEmployees;
        private LiteButton m_cmdAnnualView;
        private LiteCheckBox m_chkNightShift;
        private DrasaNix.LiteGroup gbAbsence;
        private Label lblAbsenceIncident;
        internal RadioButton rbAssignAbsence;
        internal GroupBox gbKey;
        internal Label lblSettingNotApplied;
        internal Label lblNotAppliedColor;
        internal Label lblAppliedColor;
        internal Label lblSettingApplied;
        private ProfileSettingsControl m_profileSettingsControl;
        private NorreTra.Custom_controls.FingerprintEditing m_terminalInfo;
        private ComboPlusSearchButton cmbEmployeeInCharge;

        /// <summary>
        /// The one open instance; Open and GetInstance create it lazily and ClearInstance resets it
        /// so the next Open builds a new form.
        /// </summary>
        private static frmEmployee m_instance;

        private bool loading;
        /// <summary>
        /// Ten slots each, created in the constructor.
        /// </summary>
        private string[] strTemplates;
        private int[] intHuellas;
        private bool newCalendar;
        private bool newHiringDismissal;
        private bool newFingerprints;
        private bool newBiometries;
        /// <summary>
        /// Values as loaded; TerminalInfoHasChanges compares them with the current alias, password,
        /// card and privileges to tell whether devices need the employee again.
        /// </summary>
        private string curAlias;
        private string curPassword;
        private string curCard;
        private int curPrivileges;
        private Image BlankImage;
        private TelneBex.Punches.PunchClosure closure;
        private CalendarManager calendar;
        private CalendarState m_calendarState;
        private Label m_lblPlannedHoursYear;
        private LiteComboBox m_cmbPlannedHoursYear;
        private ProfileState m_profileState;
        private Nullable<EmployeeUserInfo> m_userInfo;
        private BiometryDBManager m_biometryDbManager;
        /// <summary>
        /// Queue of work items keyed by string, each carrying a list of dates; ContainsKey looks up
        /// a key in such a queue.
        /// </summary>
        private Queue<KeyValuePair<string, List<DateTime>>> m_tasks;
        /// <summary>
        /// Set to true under a lock just before the background worker starts on modified days.
        /// </summary>
        private object m_bIsBusy;
        private LiteButton m_cmdNotes;
        private BackgroundWorker m_bw;
        private FingerprintEditController m_fingerprintModel;
        /// <summary>
        /// Hiring/dismissal markers; any difference between the two counts as a device-relevant
        /// change in TerminalInfoHasChanges.
        /// </summary>
        private DateTime m_currentHiringDismissals = DateTime.MinValue;
        private DateTime m_lastHiringDismissals = DateTime.MinValue;

        #region Open

        public static void Open()
        {
            CreateInstance();
            m_instance.Show();
        }

        /// <summary>
        /// Shows the single instance as an MDI child of parent in normal window state, and Activate
        /// brings it to the front when it was already open.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
                m_instance = new frmEmployee();
        }

        public static frmEmployee GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Called when the form closes, so the next Open or GetInstance builds a fresh form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion
        #region Constructor
        public frmEmployee()
        {
            InitializeComponent();
			// Limits typed codes to the configured employee code length, the same length used to
			// pad the code when the photo is saved.
			txtCode.MaxLength = CodeLengths.EmployeeId;            
            m_bw = new BackgroundWorker();
            m_tasks = new Queue<KeyValuePair<string, List<DateTime>>>();

            // Calendar and profile states start with empty ids; while both stay empty,
            // SaveChangeLog logs a full information change rather than separate calendar and
            // profile changes.
            m_calendarState = new CalendarState("", false);
            m_profileState = new ProfileState("");

            this.strTemplates = new string[10];
            this.intHuellas = new int[10];
            m_bIsBusy = false;

            // The create-user button is shown only to root users.
            m_cmdCreateUser.Visible = UserInfo.Root;
            lblDepartment.Text = Template.departmentLabel + ":";
            lblCenter.Text = Template.centerLabel + ":";

            // The fingerprint controller is bound to the terminal info control, which later saves
            // fingerprints and biometries and supplies alias, password and privileges.
            m_fingerprintModel = new FingerprintEditController(
                Template.companyId,
                Program.commManager);

            this.m_terminalInfo.SetController(this.m_fingerprintModel);
            SetUserPrivileges();

            HideOrShowControls();
        }
        #endregion
        #region Events

        private void m_cmdNotes_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(code))
            {
                frmEmployeeNotes.Open(this.MdiParent, code);
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            AcceptSave();
        }

        /// <summary>
        /// Linear scan of the queue for an item whose key equals sz; an empty queue returns false.
        /// </summary>
        bool ContainsKey(string sz, Queue<KeyValuePair<string, List<DateTime>>> items)
        {
            bool found = false;

            foreach (KeyValuePair<string, List<DateTime>> kvp in items)
            {
                if (kvp.Key.Equals(sz))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }
        #endregion

        private void cmdPrevious_Click(object sender, EventArgs e)
        {
            txtCode.Focus();
            // Loads the employee before the one whose code is currently typed, in the company's
            // employee table.
            IDB consulta = IDB.Previous("EMPLEADOS" + Template.companyId, txtCode.Text);
            LoadData(consulta, false);
        }

        private void cmdLog_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(code))
            {
                frmEmployeeLogs.Open(this.MdiParent, code, txtName.Text + " " + txtSurname.Text);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            txtCode.Focus();
            // Loads the employee after the one whose code is currently typed.
            IDB consulta = IDB.Next("EMPLEADOS" + Template.companyId, txtCode.Text);
            LoadData(consulta, false);
        }

        #region Button's events

        private void cmdNew_Click(object sender, EventArgs e)
        {
            NewRecord(false, true);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // The search dialog returns the chosen code; SqlEscape turns a null result into null,
            // which string.Format renders as empty, giving WHERE Codigo = ''.
            IDB consulta = IDB.Create(string.Format("SELECT * FROM EMPLEADOS{0} WHERE Codigo = '{1}'", Template.companyId,
                SqlEscape(frmEmployeeSearch.Open())));
            LoadData(consulta, false);
        }
        #endregion
        #region Communication methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example O'Neil
        /// becomes O''Neil, and null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Adds a delete order for each employee and terminal pair whose state row is marked
        /// DELETED on one of the given terminals, and returns true when the query raised no errors.
        /// </summary>
        private bool GetEmployeesToDelete(
            List<DeviceCommands> orders,
            List<string> terminalsToComunicate)
        {
            // Terminal ids are escaped and joined with "' ,'" inside the outer quotes, so
            // ["01","02"] gives IN ('01' ,'02').
            IDB consulta = IDB.Create(string.Format("SELECT Codigo, IdTerminal FROM EMPLEADOS_ESTADO{0} WHERE Estado = {1} AND IdTerminal IN ('{2}')",
                Template.companyId, (int)DbRowState.DELETED, string.Join("' ,'", terminalsToComunicate.Select(SqlEscape).ToArray())));
            while (consulta.Read())
            {
                //La order tendrá que tener en cuenta el/los terminales a los que se va a transferir. IdTerminal es el valor a tener en cuenta.
                stateManager.UpdateOrdersTerminals(orders,
                    Orders.DELETE_EMPLOYEE,
                    consulta.GetString("Codigo"), consulta.GetString("IdTerminal"));
            }
            consulta.CloseReader();

            return !consulta.HasErrors;
        }

        /// <summary>
        /// Builds a send order for every modified employee and terminal pair; each employee is
        /// filled step by step and the loop stops at the first failed step, which also becomes the
        /// result.
        /// </summary>
        private bool GetEmployeesToLoad(
            List<DeviceCommands> orders,
            List<string> terminalsToComunicate)
        {
            bool result;
            IDB consulta = IDB.Create();
            string q = GetModifiedEmployeesQuery(terminalsToComunicate);
            consulta.Query(q);
            result = !consulta.HasErrors;

            while (result && consulta.Read())
            {

                // Fingerprint and biometry lists start empty so the state manager setters below
                // can add to them.
                EmployeeDeviceInfo empInfo = new EmployeeDeviceInfo(Template.companyId, null)
                {
                    Fingerprints = new List<FingerprintTemplate>(),
                    Biometries = new List<BiometryTemplate>()
                };

                empInfo.Code = consulta.GetString("Codigo");
                empInfo.Card = consulta.GetString("Tarjeta");
                empInfo.Alias = consulta.GetString("Alias");
                empInfo.Password = consulta.GetString("Password");
                empInfo.Privileges = consulta.GetInt("Privilegios");
                empInfo.Enabled = consulta.GetBool("Activo");
                empInfo.ProfileId = consulta.GetString("IdPerfil");

                // Each setter runs only while every earlier one succeeded, and a send order is
                // added only when the whole chain succeeded.
                if (result)
                    result = stateManager.SetAccessSettings(empInfo);
                if (result)
                    result = stateManager.SetOverwriteFingerprint(empInfo);
                if (result)
                    result = stateManager.SetFingerprints(empInfo);
                if (result)
                    result = stateManager.SetFaces(empInfo);
                if (result)
                    result = stateManager.SetBiometries(empInfo);
                if (result)
                    result = stateManager.SetNoAccessDays(empInfo);

                if (result)
                    result = stateManager.SetActive(empInfo);

                if (result)
                    result = stateManager.SetHiringDismissals(empInfo);

                if (result)
                {
                    stateManager.UpdateOrdersTerminals(orders, Orders.SEND_EMPLOYEE, empInfo, consulta.GetString("IdTerminal"));
                }
            }

            consulta.CloseReader();
            return result;
        }

        /// <summary>
        /// Returns the query for employees marked MODIFIED on the given terminals with their device
        /// fields and an Activo column, choosing the modulo syntax of the current database server.
        /// </summary>
        private string GetModifiedEmployeesQuery(List<string> terminalsToComunicate)
        {
            string columnPart = string.Empty;

            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                case ServerType.PostgreSQL:
                case ServerType.SQLite:
                    // Activo is the number of hiring/dismissal dates up to now, mod 2: hired,
                    // dismissed and rehired gives 3 dates, so 1, active; hired and dismissed gives
                    // 2, so 0.
                    columnPart = "COUNT(ea.Fecha) % 2 Activo";
                    break;
                case ServerType.Oracle:
                case ServerType.FireBird:
                    columnPart = "MOD (COUNT(ea.Fecha), 2) Activo";
                    break;
                case ServerType.Access:
                    columnPart = "COUNT(ea.Fecha) MOD 2 AS Activo";
                    break;
                case ServerType.MySql:
                default:
                    columnPart = "COUNT(ea.Fecha) MOD 2 Activo";
                    break;
            }

            // The LEFT OUTER JOIN keeps employees with no hiring/dismissal rows, whose count of 0
            // gives Activo 0; the date cut-off is the current moment converted by Conversor.
            return string.Format("SELECT e.Codigo, e.Tarjeta, e.Alias, e.Privilegios, e.Password, ee.IdTerminal, e.IdPerfil, {1} FROM (EMPLEADOS{0} e INNER JOIN EMPLEADOS_ESTADO{0} ee ON e.Codigo = ee.Codigo AND ee.Estado = '{2}' AND ee.IdTerminal IN ('{3}')) LEFT OUTER JOIN EMPLEADOS_ALTABAJA{0} ea ON ea.IdEmpleado = e.Codigo AND ea.Fecha <= '{4}' GROUP BY e.Codigo, e.Tarjeta, e.Alias, e.Privilegios, e.Password, ee.IdTerminal, e.IdPerfil",
                Template.companyId, columnPart, (int)DbRowState.MODIFIED, string.Join("' ,'", terminalsToComunicate.Select(SqlEscape).ToArray()), Conversor.DateToString(DateTime.Now));
        }

        #endregion

        /// <summary>
        /// True when any device-relevant value differs from what was loaded: alias, password, card,
        /// privileges, new fingerprints or biometries, profile settings that devices need, or the
        /// hiring/dismissal markers.
        /// </summary>
        private bool TerminalInfoHasChanges()
        {
            // The non-short-circuit | evaluates every comparison, which yields the same result as
            // ||.
            return (curAlias != m_terminalInfo.Alias |
                curPassword != m_terminalInfo.Password |
                curCard != txtCard.Text |
                curPrivileges != m_terminalInfo.Privileges |
                newFingerprints |
                newBiometries |
                m_profileSettingsControl.HasChangesForDevice |
                m_lastHiringDismissals != m_currentHiringDismissals);
        }

        /// <summary>
        /// Saves the whole employee in one transaction; each step runs only while all earlier steps
        /// succeeded, and the first failure leads to rollback and a warning with the database
        /// error.
        /// </summary>
        private void Save()
        {
            if (!IsValidEmployee())
            {
                // Validation messages are collected in errorMessage; it is cleared after being
                // shown so the next validation starts fresh.
                MessageBox.Show(errorMessage.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                errorMessage = null;
                return;
            }

            EmployeeLimitDetector limitDetector = new EmployeeLimitDetector(frmMain.GetInstance().DbManager);

            this.UseWaitCursor = true;

            bool active;
            // May prompt to set today as the hiring date when none exists, then works out whether
            // the employee is active.
            GetEmployeeActive(out active);

            // Column names and values are parallel arrays matched by index, so adding or moving a
            // column means changing both arrays at the same place.
            string[] names = new string[] {"Codigo", "Tarjeta", "Nombre", "Apellidos", "Alias",
			                    "Direccion", "Poblacion", "Provincia", "CP", "Telefono", "Movil", "NIF", "Mail", 
			                    "FechaNacimiento", "Privilegios", "Password", "Activo", "IdPerfil", "IdCalendario", "IdHorario",
                                "IdResponsable", "IdUbicacion", "IdCentro", "Observaciones", "Coste1", "Coste2", "Coste3", "Coste4", "Coste5", "TurnoNoche"};

            string[] values = new string[] {code, txtCard.Text, txtName.Text, txtSurname.Text, m_terminalInfo.Alias,
			                         txtAddress.Text, txtTown.Text, txtProvince.Text, txtZipCode.Text, txtPhone.Text,
			                         txtCellPhone.Text, txtIdNum.Text, txtMail.Text, cmbBirthDate.IsNull ? string.Empty 
			                         : cmbBirthDate.Value.ToDatabaseString(), m_terminalInfo.Privileges.ToString(), m_terminalInfo.Password, active.ToStringExt(), 
                                     cmbProfile.SelectedKey, cmbCalendar.SelectedKey, this.cmbWorkday.SelectedKey, cmbEmployeeInCharge.SelectedKey, 
                                     cmbDepartment.SelectedKey, cmbCenter.SelectedKey, txtNotes.Text, txtCost1.Text, txtCost2.Text, 
                                     txtCost3.Text, txtCost4.Text, txtCost5.Text, m_chkNightShift.Checked.ToStringExt()};

            IDB consulta = IDB.Create();

            closure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
            // Punch closure managers must start first; if they fail, b stays false, no employee
            // row is written and the transaction is rolled back.
            bool b = closure.StartManagers(true);

            if (b)
            {

                if (newRecord)
                {
                    // Only new records are checked against the license employee limit; reaching it
                    // stops the save with an error message.
                    if (limitDetector.ReachedMaximumLimitForGivenLicense())
                    {
                        MessageBox.Show(Utility.Idioma.Texto.EmployeeLimitExceeded, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UseWaitCursor = false;
                        return;
                    }

                    if (b)
                        b = consulta.TransactionSave("EMPLEADOS" + Template.companyId, names, values, false);
                }
                else
                    b = consulta.TransactionSave("EMPLEADOS" + Template.companyId, names, values, string.Format("Codigo = '{0}'", SqlEscape(code)), false);
            }

            if (b)
                b = SaveChangeLog(consulta);

            if (b)
                b = consulta.TransactionalPictureBoxToBD(Photo.Image, "EMPLEADOS" + Template.companyId,
                                                         "Foto", "WHERE Codigo='" + SqlEscape(txtCode.Text.PadLeft(CodeLengths.EmployeeId, '0')) + "'");
            if (b)
                b = SaveCalendarData(consulta);

            if (b)
                b = SaveUser(consulta);

            if (b)
                b = SaveProfileData(consulta);

            if (b)
                b = SaveExpectedTime(consulta);

            if (b)
                b = m_terminalInfo.SaveFingerprints(code, consulta);

            if (b)
                b = m_terminalInfo.SaveBiometries(code, consulta);

            // Hiring/dismissal rows are written only when they were changed in this session or a
            // hiring date was just added.
            if (b && newHiringDismissal)
                b = SaveHiringsDismissals(consulta);

            if (b)
            {
                // The result is true when device-relevant data changed; new records, and active
                // employees with such changes, are marked MODIFIED on every terminal.
                bool isTheSameChecksum = TerminalInfoHasChanges();

                if (newRecord || (isTheSameChecksum && active))
                {
                    b = SetEmployeeState(consulta, DbRowState.MODIFIED);
                }
            }

            // Inactive employees are marked DELETED on every terminal, which replaces any MODIFIED
            // mark written just before.
            if (b && !active)
            {

                b = SetEmployeeState(consulta, DbRowState.DELETED);

            }

            if (b)
                b = consulta.CommitTransaction();
            if (!b)
                consulta.RollbackTransaction();

            //Variables auxiliares que permitan identificar que se tiene que ejecutar después del commit
            List<DateTime> aux = GetModifiedDays();
            if (b)
                b = ProcessModifiedDays(aux, code);

            if (b)
            {
                // On success the list is reloaded and the form cleared for a new record.
                LoadListview();
                NewRecord(false, true);
            }
            else
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Deletes every state row of the employee, then inserts one row per terminal in the
        /// company's terminal table with the given state, so every terminal gets the same mark.
        /// </summary>
        private bool SetEmployeeState(IDB transaction, DbRowState state)
        {
            bool succeeded;

            succeeded = transaction.TransactionDelete("EMPLEADOS_ESTADO" + Template.companyId,
                "Codigo = '" + SqlEscape(code) + "'");

            if (succeeded)
                succeeded = transaction.TransactionalNonQuery(
                    "INSERT INTO EMPLEADOS_ESTADO" + Template.companyId + " (Codigo, IdTerminal, Estado) " +
                    string.Format("SELECT '{0}', Codigo, '{1}' FROM TERMINALES{2}", SqlEscape(code), (int)state, Template.companyId));

            return succeeded;
        }

        /// <summary>
        /// When the first hiring/dismissal cell is empty and the user answers Yes, today is used as
        /// the hiring date and the table is flagged as changed so it gets saved.
        /// </summary>
        private void GetEmployeeActive(out bool active)
        {
            if (tmHiringsDismissals[0, 0].Data == null &&
                MessageBox.Show(EmployeeTexts.EmployeeNotHiringDate, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                tmHiringsDismissals[0, 0].Data = DateTime.Now;
                newHiringDismissal = true;
            }

            active = GetIfEmployeeIsActive();
        }

        /// <summary>
        /// Rows alternate hiring and dismissal dates, so the employee is active only with an odd
        /// row count whose last date is set and strictly before today; 3 rows ending yesterday
        /// gives active, 2 rows gives inactive, and a last date of today gives inactive.
        /// </summary>
        private bool GetIfEmployeeIsActive()
        {
            bool even = tmHiringsDismissals.Rows.Count.IsEven();
            XPTable.Models.Cell lastRow = tmHiringsDismissals.Rows.Count == 0 ? null : tmHiringsDismissals[tmHiringsDismissals.Rows.Count - 1, 0];

            return !even && lastRow != null && lastRow.Data != null && (DateTime)lastRow.Data < DateTime.Today;
        }

        /// <summary>
        /// Counts dates on or before today, flipping the flag for each; a single row counts as
        /// active whenever it holds any date.
        /// </summary>
        private bool GetIfEmployeeIsActiveOld()
        {
            bool active = false;

            if (tmHiringsDismissals.Rows.Count == 1)
            {
                active = tmHiringsDismissals[0, 0].Data != null;
            }
            else
            {
                for (int i = 0; i < tmHiringsDismissals.Rows.Count; i++)
                {
                    if ((DateTime)tmHiringsDismissals.Rows[i].Cells[0].Data <= DateTime.Today)
                        active = !active;
                }
            }

            return active;
        }

        /// <summary>
        /// Removes unprocessed entries for the employee's days first, and starts the background
        /// worker with the days and employee id only when there are days and the removal succeeded;
        /// the result is the removal result, even with no days.
        /// </summary>
        bool ProcessModifiedDays(List<DateTime> days, string employeeId)
        {
            bool removed = RemoveUnprocessedDays(employeeId, days);
            if (days.Count > 0 && removed)
            {
                lock (m_bIsBusy)
                {
                    m_bIsBusy = true;
                    m_bw.RunWorkerAsync(new object[] { days, employeeId });
                }
            }

            return removed;
        }

        /// <summary>
        /// Writes change log entries inside the given transaction, then records the current
        /// calendar and profile ids so the next save compares against them.
        /// </summary>
        private bool SaveChangeLog(IDB transaction)
        {
            bool saved = true;

            if (string.IsNullOrEmpty(m_calendarState.Id) &&
                string.IsNullOrEmpty(m_profileState.Id))
            {
                // With no stored calendar or profile id, the whole employee is logged as XML
                // before and after.
                saved = LogManager.Save(code, Template.companyId, DateTime.Now, BrabeTro.LogMsg.CHANGE_EMPLOYEE_INFORMATION,
                    GenerateEmpXml(true), GenerateEmpXml(false), "", transaction);
            }
            else
            {
                // Otherwise only calendar and profile changes are logged, each as the old and new
                // id wrapped in a tag, and only when the selection differs from the stored id.
                if (m_calendarState.Id != cmbCalendar.SelectedKey)
                    saved = LogManager.Save(code, Template.companyId, DateTime.Now, BrabeTro.LogMsg.CHANGE_EMPLOYEE_CALENDAR,
                        "<CalendarId>" + m_calendarState.Id + "</CalendarId>",
                        "<CalendarId>" + cmbCalendar.SelectedKey + "</CalendarId>", "", transaction);

                if (m_profileState.Id != cmbProfile.SelectedKey)
                    saved = LogManager.Save(code, Template.companyId, DateTime.Now, BrabeTro.LogMsg.CHANGE_EMPLOYEE_PROFILES,
                        "<ProfileId>" + m_profileState.Id + "</ProfileId>",
                        "<ProfileId>" + cmbProfile.SelectedKey + "</ProfileId>", "", transaction);
            }

            m_calendarState.Id = cmbCalendar.SelectedKey;
            m_profileState.Id = cmbProfile.SelectedKey;

            return saved;
        }
    }
}
