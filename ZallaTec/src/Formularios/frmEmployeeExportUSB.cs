/*
 * Lets the user pick employees from the database and write them to a chosen folder for a selected
 * terminal, using a writer picked from that terminal's device model. When the form raises
 * LoadComplete, the employee, department and center combos, the terminals and the employee grid
 * are filled in a chain. The Refresh button re-runs the employee query with a WHERE clause built
 * from the current filters. Choosing a terminal shows or hides the algorithm selector, whose key
 * later drives the fingerprint lookup. Accept asks for a folder, maps the model to a writer and
 * exportation type, gathers the ticked rows and reports success or the last database error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZallaTec.Idioma;
using TelneBex.Employees;
using BD;
using System.Text;
using Communication;
using Utility.Clases.EmployeesUSB;
using CommonData.Devices;
using TelneBex.Classes;
using CommonData.PushSDK.BioData;
using BrabeTro;
using System.Drawing;
using ExtensionMethods;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// The Accept and Cancel buttons are not declared here; they come from the base form and are
    /// only styled in InitializeComponent, while this class overrides AcceptMethod, CancelMethod
    /// and ClearInstance.
    /// </summary>
    public class frmEmployeeExportUSB : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// There is a single shared form. Both Open overloads reuse it until ClearInstance drops
        /// the reference, so a later Open builds a fresh form.
        /// </summary>
        private static frmEmployeeExportUSB Instance;

        /// <summary>
        /// Holds designer components so that Dispose can release them together.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label m_lblAlgorithm;
        System.Windows.Forms.Label m_lblAccessSettings;
        XPTable.Models.ColumnModel m_cmEmployees;
        System.Windows.Forms.Label m_lblCenter;
        System.Windows.Forms.Label m_lblDepartment;
        System.Windows.Forms.Label m_lblToEmployee;
        System.Windows.Forms.Label m_lblFromEployee;
        /// <summary>
        /// Each row holds five cells, but the column model declares only one column, so cells 1 to
        /// 4 carry data that GetEmployees reads back by index.
        /// </summary>
        XPTable.Models.TableModel m_tmEmployees;
        DrasaNix.LiteGroup m_gbDeviceSettings;
        /// <summary>
        /// Holds the two designer items keyed "9" and "10". Its SelectedKey is passed to the
        /// fingerprint lookup.
        /// </summary>
        DrasaNix.LiteComboBox m_cmbAlgorithm;
        DrasaNix.LiteGroup m_gbEmployeeSelection;
        DrasaNix.LiteComboBox m_cmbCenter;
        DrasaNix.LiteComboBox m_cmbDepartment;
        DrasaNix.LiteButton m_cmdRefresh;
        DrasaNix.LiteTable m_lvEmployees;
        XPTable.Models.TextColumn m_chEmployees;
        /// <summary>
        /// Sentinel at index 0 means "no upper bound". Any other entry turns the from-code match
        /// into an inclusive range.
        /// </summary>
        TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeTo;
        TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeFrom;
        DrasaNix.ImageComboItem icBiokey9;
        DrasaNix.ImageComboItem icBiokey10;
        /// <summary>
        /// Items are DeviceComboItem objects whose key is the terminal code and whose DeviceModel
        /// drives both the algorithm selector and the writer choice.
        /// </summary>
        DrasaNix.LiteComboBox m_cmbTerminal;

        // **************************************************************************
        public static void Open()
        {
            // Builds the form only if no instance is held. Otherwise it reuses the existing one,
            // with its current selections and ticks.
            CreateInstance();

            // Shown modally, so the call returns only after the form is closed.
            Instance.ShowDialog();
        }

        // **************************************************************************
        public static void Open(System.Windows.Forms.Form parent)
        {
            // The MDI variant shares the same instance as the modal Open.
            CreateInstance();

            // When opened as an MDI child, a minimised or maximised instance is brought back to
            // normal size before being shown.
            Instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
            Instance.MdiParent = parent;
            Instance.Show();
            Instance.Activate();
        }

        // **************************************************************************
        static void CreateInstance()
        {
            // There is only a null check, so a held instance is returned unchanged until
            // ClearInstance drops it.
            if (Instance == null)
                Instance = new frmEmployeeExportUSB();
        }

        // **************************************************************************
        public static frmEmployeeExportUSB GetInstance()
        {
            // Callers get the shared form, which is created on the first call.
            CreateInstance();

            return Instance;
        }

        // **************************************************************************
        protected override void ClearInstance()
        {
            // Dropping the reference is what lets the next Open or GetInstance build a new form.
            Instance = null;
        }

        // **************************************************************************
        public frmEmployeeExportUSB()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Center and department captions come from the shared template, so they follow the
            // installation's own terms rather than the resource file.
            this.m_lblCenter.Text = DrasaNix.Template.centerLabel + ":";

            this.m_lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
        }

        // **************************************************************************
        private bool LoadEmployeeCombos()
        {
            // Template.companyId is appended directly to the table name, so the query reads a
            // per-company employee table.
            IDB dbData = IDB.Create(
                string.Format(
                    "SELECT Codigo, Nombre, Apellidos FROM EMPLEADOS{0} ORDER BY Codigo",
                    DrasaNix.Template.companyId));

            // Both combos are cleared so that a repeated load does not duplicate entries. Index 0
            // of each is a sentinel that SetConditions treats as "no filter".
            m_cmbEmployeeFrom.Clear();
            m_cmbEmployeeTo.Clear();

            m_cmbEmployeeFrom.AddItem(Miscelanea.All, "Todos");
            m_cmbEmployeeTo.AddItem(Miscelanea.None, "None");

            while (dbData.Read())
            {
                // For example, code 7, name A and surname B give the entry "7 - A B", keyed by
                // "7".
                string description = string.Format(
                    "{0} - {1} {2}",
                    dbData.GetString("Codigo"),
                    dbData.GetString("Nombre"),
                    dbData.GetString("Apellidos"));

                m_cmbEmployeeFrom.AddItem(description, dbData.GetString("Codigo"));

                m_cmbEmployeeTo.AddItem(description, dbData.GetString("Codigo"));
            }

            dbData.CloseReader();

            // Setting the from combo to index 0 goes through
            // m_cmbEmployeeFrom_SelectedIndexChanged when the combo raises that event, which
            // disables the to combo.
            m_cmbEmployeeFrom.SelectedIndex = 0;
            m_cmbEmployeeTo.SelectedIndex = 0;

            // HasErrors is read after the reader is closed. An empty table is not an error and
            // still leaves the sentinel selected.
            return !dbData.HasErrors;
        }

        // **************************************************************************
        private bool LoadDepartments()
        {
            // This reads the per-company department table. Codigo becomes the key that
            // SetConditions compares with IdUbicacion.
            IDB dbData = IDB.Create(
                string.Format("SELECT Codigo, Descripcion FROM UBICACIONES{0}",
                DrasaNix.Template.companyId));

            // These combos are not cleared first, so calling this loader twice would duplicate the
            // items.
            m_cmbDepartment.AddItem(Miscelanea.All, "Todos");

            while (dbData.Read())
            {
                // Departments are shown as "code description", without the dash used in the
                // employee entries.
                m_cmbDepartment.AddItem(
                    string.Format(
                        "{0} {1}",
                        dbData.GetString("Codigo"),
                        dbData.GetString("Descripcion")),
                    dbData.GetString("Codigo"));
            }

            dbData.CloseReader();
            m_cmbDepartment.SelectedIndex = 0;

            return !dbData.HasErrors;
        }

        // **************************************************************************
        private bool LoadCenters()
        {
            // This reads the per-company center table. Codigo becomes the key that SetConditions
            // compares with IdCentro.
            IDB dbData = IDB.Create(
                string.Format("SELECT Codigo, Descripcion FROM CENTROS{0}",
                DrasaNix.Template.companyId));

            m_cmbCenter.AddItem(Miscelanea.All, "Todos");

            while (dbData.Read())
            {
                m_cmbCenter.AddItem(
                    string.Format(
                        "{0} {1}",
                        dbData.GetString("Codigo"),
                        dbData.GetString("Descripcion")),
                    dbData.GetString("Codigo"));
            }

            // Unlike the department loader, the center loader selects the sentinel before closing
            // the reader. Neither step depends on the other.
            m_cmbCenter.SelectedIndex = 0;

            dbData.CloseReader();

            return !dbData.HasErrors;
        }

        // **************************************************************************
        private bool LoadTerminals()
        {
            // The connection object is created first and the query is run separately, unlike the
            // other loaders, which pass the SQL to Create.
            IDB dbData = IDB.Create();
            dbData.Query(
                string.Format(
                    "SELECT Codigo, Descripcion, Modelo FROM TERMINALES{0}",
                    DrasaNix.Template.companyId));

            while (dbData.Read())
            {
                // Modelo is cast straight to DeviceModel. An integer with no named member is still
                // accepted and later falls into the default branch of both model switches.
                var terminalInfo = new DeviceComboItem(
                    dbData.GetString("Codigo") + " - " + dbData.GetString("Descripcion"),
                    dbData.GetString("Codigo"),
                    (DeviceModel)dbData.GetInt("Modelo"));

                // No sentinel is added here, so index 0 is a real terminal.
                m_cmbTerminal.AddItem(terminalInfo);
            }

            dbData.CloseReader();

            // There may be no terminals at all. In that case nothing is selected and Accept stays
            // disabled.
            if (m_cmbTerminal.ItemCount > 0)
                m_cmbTerminal.SelectedIndex = 0;

            return !dbData.HasErrors;
        }

        // **************************************************************************
        bool LoadEmployees()
        {
            // With no filter, SetConditions returns an empty string and every employee is listed.
            // With department D1 selected, the query becomes "... EMPLEADOS<companyId> WHERE
            // IdUbicacion = 'D1'  ORDER BY Codigo".
            IDB dbData = IDB.Create(
                string.Format(
                    "SELECT Codigo, Nombre, Apellidos, Tarjeta, Alias, Password, Privilegios FROM EMPLEADOS{0} {1} ORDER BY Codigo",
                    DrasaNix.Template.companyId,
                    SetConditions()));

            // Rows are cleared on every refresh, so previous ticks are lost when the filters are
            // applied again.
            m_tmEmployees.Rows.Clear();

            // Each row read adds one table row. An empty result leaves the grid empty and keeps
            // Accept disabled.
            while (dbData.Read())
            {
                // Column order is fixed here and read back by index in GetEmployees: 0 code/name,
                // 1 card, 2 alias, 3 password, 4 privileges. Changing it means changing both
                // places.
                XPTable.Models.Cell[] cells = 
				{
					new XPTable.Models.Cell(dbData.GetString("Codigo") 
                        + " - " 
                        + dbData.GetString("Nombre") 
                        + " " 
                        + dbData.GetString("Apellidos") , true),
					new XPTable.Models.Cell(dbData.GetString("Tarjeta")),
                    new XPTable.Models.Cell(dbData.GetString("Alias")),
                    new XPTable.Models.Cell(dbData.GetString("Password")),
					new XPTable.Models.Cell((object)dbData.GetInt("Privilegios"))
				};

                // The employee code is kept as the first cell's key so the export can read it back
                // without parsing the "code - name surname" display text.
                cells[0].SelectedKey = dbData.GetString("Codigo");

                // The row's cells keep the order built above, which GetEmployees relies on.
                m_tmEmployees.Rows.Add(new XPTable.Models.Row(cells));
            }

            // HasErrors is checked only after the reader is closed, so rows already added stay in
            // the grid even if an error occurred.
            dbData.CloseReader();

            // Export stays disabled until there is at least one terminal to pick a model from and
            // at least one employee row to tick.
            m_cmdAccept.Enabled = (m_cmbTerminal.ItemCount > 0) && (m_tmEmployees.Rows.Count > 0);

            return !dbData.HasErrors;
        }

        // **************************************************************************
        private string SetConditions()
        {
            string strWhere = string.Empty;

            StringBuilder sbCondition = new StringBuilder();

            // Index 0 in the department, center and from-employee combos is the "all" entry added
            // by the loaders, so only a real selection adds a condition.
            if (m_cmbDepartment.SelectedIndex > 0)
            {
                // Single quotes are doubled so a code containing a quote stays inside the SQL
                // string literal. For example, O'B becomes 'O''B'.
                sbCondition.Append(
                    string.Format("WHERE IdUbicacion = '{0}' ", m_cmbDepartment.SelectedKey?.Replace("'", "''")));
            }

            // The center condition is the only one that may start the clause or extend it,
            // depending on whether a department filter was added first.
            if (m_cmbCenter.SelectedIndex > 0)
            {
                // The first active filter opens the clause with WHERE and every later one joins
                // with AND. If no filter is active, the result is an empty string and the query
                // lists all employees.
                if (sbCondition.Length > 0)
                    sbCondition.Append("AND ");
                else
                    sbCondition.Append("WHERE ");

                sbCondition.Append(
                    string.Format("IdCentro = '{0}' ", m_cmbCenter.SelectedKey?.Replace("'", "''")));
            }

            // The from-employee filter always comes last. For example, department D1 plus employee
            // range 3 to 8 gives "WHERE IdUbicacion = 'D1' AND  Codigo >= '3' AND Codigo <= '8' ".
            if (m_cmbEmployeeFrom.SelectedIndex > 0)
            {
                if (sbCondition.Length > 0)
                    sbCondition.Append("AND ");
                else
                    sbCondition.Append("WHERE ");

                // When the "to" combo is left on its first entry, only the single "from" code is
                // matched. Otherwise both ends of the range are inclusive. Codes are compared as
                // strings, so '10' sorts before '9'.
                if (m_cmbEmployeeTo.SelectedIndex == 0)
                    sbCondition.Append(
                        string.Format("{0} Codigo = '{1}' ",
                        strWhere,
                        m_cmbEmployeeFrom.SelectedKey?.Replace("'", "''")));
                else
                    sbCondition.Append(
                            string.Format(
                                "{0} Codigo >= '{1}' AND Codigo <= '{2}' ",
                                strWhere,
                                m_cmbEmployeeFrom.SelectedKey?.Replace("'", "''"),
                                m_cmbEmployeeTo.SelectedKey?.Replace("'", "''")));
            }

            // The result is inserted between the table name and ORDER BY. It keeps a trailing
            // space so it can be followed directly.
            return sbCondition.ToString();
        }

        // **************************************************************************
        private void ExportUsers(string path)
        {
            // Each step below runs only if the previous one succeeded, and the flag decides which
            // message is shown.
            bool exportationSucceeded;

            // The terminal's model decides both outputs before any employee data is read.
            GetExportationMethod(out ExportEmployeesUSBBase export, out ExportationType exportationType);

            // Export runs only if every ticked employee was gathered. On any failure, the message
            // shown is the last database error description.
            exportationSucceeded = GetEmployees(exportationType, out List<EmployeeUSBInfo> employees);

            if (exportationSucceeded)
            {
                // A model with no writer leaves export as null, which counts as failure and takes
                // the error branch even though employees were gathered.
                exportationSucceeded = export != null && export.ExportEmployees(
                    path,
                    m_cmbTerminal.SelectedKey,
                    exportationType,
                    employees);
            }

            // Success is reported with the form's own title as the caption.
            if (exportationSucceeded)
                MessageBox.Show(MessageBoxText.ProcessOK, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(
                    IDB.Err.Description,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
        }

        /// <summary>
        /// Both out values are set on every branch, so callers can use them without further checks.
        /// </summary>
        private void GetExportationMethod(out ExportEmployeesUSBBase export, out ExportationType exportationType)
        {
            // This assumes a terminal is selected. Accept is only enabled when the terminal combo
            // has items, and LoadTerminals selects the first one.
            DeviceModel deviceModel = ((DeviceComboItem)(m_cmbTerminal.SelectedItem)).DeviceModel;
            // The device model decides both the writer (coloured or black-and-white file layout)
            // and the exportation type passed on to it and used to decide about fingerprints.
            switch (deviceModel)
            {
                // These models use the coloured writer with ColouredDevice, which is the only type
                // for which GetEmployees looks up stored fingerprints.
                case DeviceModel.iClock2500Color:
                case DeviceModel.iClock3000Color:
                case DeviceModel.iClock3500Color:
                case DeviceModel.iClockDVAction:
                case DeviceModel.iClockDVAction2:
                case DeviceModel.iWE2:
                    export = new ExportColouredEmployeesUSB(DrasaNix.Template.companyId);
                    exportationType = ExportationType.ColouredDevice;
                    break;
                // These models use the coloured writer but with the Fingerprint type, so every
                // employee is sent with an empty fingerprint list.
                case DeviceModel.MB100FB:
                case DeviceModel.iWE3:
                    export = new ExportColouredEmployeesUSB(DrasaNix.Template.companyId);
                    exportationType = ExportationType.Fingerprint;
                    break;
                // The black-and-white writer still receives ColouredDevice here, so fingerprints
                // are looked up for this model.
                case DeviceModel.iClock2500:
                    export = new ExportBlackAndWhiteEmployeesUSB(DrasaNix.Template.companyId);
                    exportationType = ExportationType.ColouredDevice;
                    break;
                // The black-and-white writer with the Fingerprint type, so the fingerprint lists
                // are empty.
                case DeviceModel.MB100F:
                    export = new ExportBlackAndWhiteEmployeesUSB(DrasaNix.Template.companyId);
                    exportationType = ExportationType.Fingerprint;
                    break;
                // Any other model gets no writer. ExportUsers still gathers the employees and then
                // reports failure.
                default:
                    export = null;
                    exportationType = ExportationType.Fingerprint;
                    break;
            }
        }

        /// <summary>
        /// Builds one EmployeeUSBInfo per ticked row from the cells written by LoadEmployees, and
        /// returns false only if a fingerprint lookup reports failure.
        /// </summary>
        private bool GetEmployees(ExportationType exportationType, out List<EmployeeUSBInfo> employees)
        {
            bool proccessSucceeded = true;

            employees = new List<EmployeeUSBInfo>();

            // The loop stops at the first employee whose fingerprint lookup reports failure.
            // Employees gathered so far are kept in the list, but the caller does not export them.
            for (int i = 0; proccessSucceeded && i < m_tmEmployees.Rows.Count; i++)
            {
                // Only ticked rows are exported. If nothing is ticked, the list is empty and the
                // exporter is still called with it.
                if (m_tmEmployees[i, 0].Checked)
                {
                    EmployeeUSBInfo employee = new EmployeeUSBInfo();

                    // The code comes from the first cell's key rather than its display text, so
                    // names containing " - " do not matter.
                    employee.Code = m_tmEmployees[i, 0].SelectedKey;
                    employee.Card = m_tmEmployees[i, 1].Text;
                    // Name is filled from the alias cell (index 2), not from the name shown in the
                    // first column.
                    employee.Name = m_tmEmployees[i, 2].Text;
                    // The privileges cell was stored as a boxed int, so this unboxing cast matches
                    // what LoadEmployees stored.
                    employee.Privileges = (int)m_tmEmployees[i, 4].Data;

                    // The password is copied as the text stored in cell 3.
                    employee.Password = m_tmEmployees[i, 3].Text;

                    // For the Fingerprint type no lookup is done and the list is empty. For
                    // ColouredDevice, stored fingerprints are fetched per employee.
                    if (exportationType == ExportationType.Fingerprint)
                        employee.Fingerprints = new List<EmployeeFingerprint>();
                    else
                    {
                        proccessSucceeded = GetEmployeeFingerprints(employee.Code, out List<EmployeeFingerprint> fingerprints);
                        employee.Fingerprints = fingerprints;
                    }

                    // The employee is added even when its lookup failed, but the loop then stops
                    // before the next row.
                    employees.Add(employee);
                }
            }

            return proccessSucceeded;
        }

        /// <summary>
        /// Reads an employee's stored fingerprints for the selected algorithm key and turns each
        /// one into an EmployeeFingerprint.
        /// </summary>
        private bool GetEmployeeFingerprints(string employeeId, out List<EmployeeFingerprint> fingerprints)
        {
            // The empty parameters in this lookup are passed as null, and only the fingerprint
            // type is requested. The method always reports success, and a lookup that throws is
            // not caught here.
            BiometryDBManager biometryDB = new BiometryDBManager(DrasaNix.Template.companyId);
            // Each record keeps its number and data string, and the algorithm number is taken from
            // the text before the first dot. For example, "10.0" becomes "10", which ToInt
            // converts. A value with no dot is converted whole.
            fingerprints = biometryDB.GetBiometries(
                    employeeId,
                    null,
                    null,
                    m_cmbAlgorithm.SelectedKey,
                    new BioDataType[] { BioDataType.Fingerprint }).Select(
                        p_biometria => new EmployeeFingerprint(
                            p_biometria.Numero,
                            p_biometria.Cadena,
                            string.Concat(p_biometria.Algoritmo.TakeWhile(t => t != '.')).ToInt()
                        )
                    ).ToList();

            return true;
        }

        private DialogResult GetExportPath(out string path)
        {
            // ShowDialog is called without an owner, so the dialog is shown against the currently
            // active window.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            DialogResult result = folderBrowserDialog.ShowDialog();

            // SelectedPath is read even when the dialog is cancelled. AcceptMethod only uses it
            // when the result is OK.
            path = folderBrowserDialog.SelectedPath;

            return result;
        }


        // **************************************************************************
        public override void AcceptMethod()
        {
            // The folder path is filled by GetExportPath whatever the dialog result.
            string path;
            // Export only starts after a folder is confirmed. Cancelling the dialog leaves the
            // form open with its selection untouched.
            if (GetExportPath(out path) == DialogResult.OK)
            {
                // The export runs synchronously on the UI thread, and the form stays open
                // afterwards so more exports can be made.
                ExportUsers(path);
            }
        }


        /// <summary>
        /// The result is not checked, so a failed refresh shows no message here.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadEmployees();
        }

        /// <summary>
        /// Because SetConditions reads "to" only when "from" is above index 0, the disabled "to"
        /// combo never affects the query.
        /// </summary>
        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "all employees", for which a range end has no meaning, so "to" is enabled
            // only once a specific start code is chosen.
            m_cmbEmployeeTo.Enabled = m_cmbEmployeeFrom.SelectedIndex != 0;
        }

        // **************************************************************************
        public override void CancelMethod()
        {
            // Whether the shared instance is cleared on close depends on the base form calling
            // ClearInstance.
            Close();
        }

        private void m_cmbTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged can fire with no item selected, for example when the designer
            // sets the index to -1, so there is no model to read yet.
            if (m_cmbTerminal.SelectedIndex == -1)
                return;

            // The cast holds because LoadTerminals adds only DeviceComboItem entries.
            DeviceModel selectedModel = ((DeviceComboItem)m_cmbTerminal.SelectedItem).DeviceModel;

            switch (selectedModel)
            {
                // These models, which use the coloured writer with the ColouredDevice type, show
                // the algorithm selector.
                case DeviceModel.iClock2500Color:
                case DeviceModel.iClock3000Color:
                case DeviceModel.iClock3500Color:
                case DeviceModel.iClockDVAction:
                case DeviceModel.iClockDVAction2:
                case DeviceModel.iWE2:
                    m_lblAlgorithm.Visible = true;
                    m_cmbAlgorithm.Visible = true;
                    // Each time the user switches to one of these models, the algorithm is reset
                    // to the item keyed "9".
                    m_cmbAlgorithm.SelectItem("9");
                    m_cmbAlgorithm.Enabled = true;
                    break;
                // This model, which uses the black-and-white writer, gets the same selector
                // handling as the coloured group.
                case DeviceModel.iClock2500:
                    m_lblAlgorithm.Visible = true;
                    m_cmbAlgorithm.Visible = true;
                    m_cmbAlgorithm.SelectItem("9");
                    m_cmbAlgorithm.Enabled = true;
                    break;
                // Other models hide the algorithm selector. Its last selection is left as it was.
                default:
                    m_lblAlgorithm.Visible = false;
                    m_cmbAlgorithm.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Runs once, when the form raises LoadComplete. A failed loader stops the chain silently,
        /// so later combos and the grid stay empty and Accept stays disabled.
        /// </summary>
        private void frmEmployeeExportUSB_LoadComplete(object sender, EventArgs e)
        {
            // The loaders run in a chain and each one only runs if the previous one reported no
            // database error. Terminals must be loaded before employees because LoadEmployees
            // checks the terminal count to enable Accept.
            bool correct = LoadEmployeeCombos();

            // Departments are loaded only if the employee combos loaded without a database error.
            if (correct)
                correct = LoadDepartments();

            if (correct)
                correct = LoadCenters();

            // Terminals load before employees, which lets LoadEmployees see a non-zero terminal
            // count.
            if (correct)
                correct = LoadTerminals();

            if (correct)
                correct = LoadEmployees();
        }

        /// <summary>
        /// Releases the designer components when disposing, then lets the base form release its own
        /// resources.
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
        /// Builds the controls and wires the terminal and from-employee SelectedIndexChanged
        /// handlers, the Refresh click and LoadComplete. Every LiteComboBox starts at index -1, so
        /// the loaders or the user must make a selection before any key is read.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeExportUSB));
            m_gbDeviceSettings = new DrasaNix.LiteGroup();
            m_cmbTerminal = new DrasaNix.LiteComboBox();
            m_cmbAlgorithm = new DrasaNix.LiteComboBox();
            icBiokey9 = new DrasaNix.ImageComboItem();
            icBiokey10 = new DrasaNix.ImageComboItem();
            m_lblAlgorithm = new System.Windows.Forms.Label();
            m_lblAccessSettings = new System.Windows.Forms.Label();
            m_cmEmployees = new XPTable.Models.ColumnModel();
            m_chEmployees = new XPTable.Models.TextColumn();
            m_gbEmployeeSelection = new DrasaNix.LiteGroup();
            m_cmbEmployeeTo = new TelneBex.Forms.ComboPlusSearchButton();
            m_cmbEmployeeFrom = new TelneBex.Forms.ComboPlusSearchButton();
            m_cmbCenter = new DrasaNix.LiteComboBox();
            m_lblToEmployee = new System.Windows.Forms.Label();
            m_lblCenter = new System.Windows.Forms.Label();
            m_cmdRefresh = new DrasaNix.LiteButton();
            m_cmbDepartment = new DrasaNix.LiteComboBox();
            m_lblDepartment = new System.Windows.Forms.Label();
            m_lblFromEployee = new System.Windows.Forms.Label();
            m_lvEmployees = new DrasaNix.LiteTable();
            m_tmEmployees = new XPTable.Models.TableModel();
            m_gbDeviceSettings.SuspendLayout();
            m_gbEmployeeSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_lvEmployees).BeginInit();
            SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
            m_cmdCancel.Corners.BottomLeft = 3;
            m_cmdCancel.Corners.BottomRight = 3;
            m_cmdCancel.Corners.TopLeft = 3;
            m_cmdCancel.Corners.TopRight = 3;
            m_cmdCancel.Icon = ZallaTec.Properties.Resources.cancel16;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
            // 
            // m_gbDeviceSettings
            // 
            resources.ApplyResources(m_gbDeviceSettings, "m_gbDeviceSettings");
            m_gbDeviceSettings.BackColor = System.Drawing.Color.Transparent;
            m_gbDeviceSettings.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_gbDeviceSettings.BackgroundTexture");
            m_gbDeviceSettings.Controls.Add(m_cmbTerminal);
            m_gbDeviceSettings.Controls.Add(m_cmbAlgorithm);
            m_gbDeviceSettings.Controls.Add(m_lblAlgorithm);
            m_gbDeviceSettings.Controls.Add(m_lblAccessSettings);
            m_gbDeviceSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            m_gbDeviceSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_gbDeviceSettings.HeaderSize = 20;
            m_gbDeviceSettings.Icon = null;
            m_gbDeviceSettings.InvalidateStyles = false;
            m_gbDeviceSettings.Name = "m_gbDeviceSettings";
            m_gbDeviceSettings.StyleDisabled.Body.Angle = 90;
            m_gbDeviceSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            m_gbDeviceSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            m_gbDeviceSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbDeviceSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            m_gbDeviceSettings.StyleDisabled.BorderWidth = 0;
            m_gbDeviceSettings.StyleDisabled.Header.Angle = 90;
            m_gbDeviceSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            m_gbDeviceSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            m_gbDeviceSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbDeviceSettings.StyleDisabled.ShowSeparator = false;
            m_gbDeviceSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            m_gbDeviceSettings.StyleNormal.Body.Angle = 90;
            m_gbDeviceSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            m_gbDeviceSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            m_gbDeviceSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbDeviceSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_gbDeviceSettings.StyleNormal.BorderWidth = 0;
            m_gbDeviceSettings.StyleNormal.Header.Angle = 90;
            m_gbDeviceSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            m_gbDeviceSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            m_gbDeviceSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbDeviceSettings.StyleNormal.ShowSeparator = false;
            m_gbDeviceSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            m_gbDeviceSettings.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmbTerminal
            // 
            resources.ApplyResources(m_cmbTerminal, "m_cmbTerminal");
            m_cmbTerminal.DbField = null;
            m_cmbTerminal.DroppedDown = false;
            m_cmbTerminal.InvalidateStyles = false;
            m_cmbTerminal.IsDbNullable = false;
            m_cmbTerminal.MaxDropDownItems = 8;
            m_cmbTerminal.Name = "m_cmbTerminal";
            m_cmbTerminal.SelectedIndex = -1;
            m_cmbTerminal.SelectedItem = null;
            m_cmbTerminal.StyleDisabled = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbTerminal.StyleDisabled");
            m_cmbTerminal.StyleError = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbTerminal.StyleError");
            m_cmbTerminal.StyleFocused = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbTerminal.StyleFocused");
            m_cmbTerminal.StyleNormal = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbTerminal.StyleNormal");
            m_cmbTerminal.SelectedIndexChanged += m_cmbTerminal_SelectedIndexChanged;
            // 
            // m_cmbAlgorithm
            // 
            resources.ApplyResources(m_cmbAlgorithm, "m_cmbAlgorithm");
            m_cmbAlgorithm.DbField = null;
            m_cmbAlgorithm.DroppedDown = false;
            m_cmbAlgorithm.InvalidateStyles = false;
            m_cmbAlgorithm.IsDbNullable = false;
            m_cmbAlgorithm.Items.AddRange(new object[] { icBiokey9, icBiokey10 });
            m_cmbAlgorithm.MaxDropDownItems = 8;
            m_cmbAlgorithm.Name = "m_cmbAlgorithm";
            m_cmbAlgorithm.SelectedIndex = -1;
            m_cmbAlgorithm.SelectedItem = null;
            m_cmbAlgorithm.StyleDisabled = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbAlgorithm.StyleDisabled");
            m_cmbAlgorithm.StyleError = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbAlgorithm.StyleError");
            m_cmbAlgorithm.StyleFocused = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbAlgorithm.StyleFocused");
            m_cmbAlgorithm.StyleNormal = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbAlgorithm.StyleNormal");
            // 
            // icBiokey9
            // 
            icBiokey9.Image = null;
            resources.ApplyResources(icBiokey9, "icBiokey9");
            icBiokey9.Key = "9";
            // 
            // icBiokey10
            // 
            icBiokey10.Image = null;
            resources.ApplyResources(icBiokey10, "icBiokey10");
            icBiokey10.Key = "10";
            // 
            // m_lblAlgorithm
            // 
            resources.ApplyResources(m_lblAlgorithm, "m_lblAlgorithm");
            m_lblAlgorithm.Name = "m_lblAlgorithm";
            // 
            // m_lblAccessSettings
            // 
            resources.ApplyResources(m_lblAccessSettings, "m_lblAccessSettings");
            m_lblAccessSettings.Name = "m_lblAccessSettings";
            // 
            // m_cmEmployees
            // 
            m_cmEmployees.Columns.AddRange(new XPTable.Models.Column[] { m_chEmployees });
            m_cmEmployees.HeaderHeight = 28;
            // 
            // m_chEmployees
            // 
            m_chEmployees.CanChangeVisibility = false;
            m_chEmployees.DataType = XPTable.Editors.Input.ComboBox;
            m_chEmployees.Editable = false;
            m_chEmployees.IsNullable = false;
            m_chEmployees.MaximumWidth = 1024;
            m_chEmployees.MaxLength = 255;
            m_chEmployees.MinimumWidth = 300;
            m_chEmployees.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(m_chEmployees, "m_chEmployees");
            m_chEmployees.Width = 786;
            // 
            // m_gbEmployeeSelection
            // 
            resources.ApplyResources(m_gbEmployeeSelection, "m_gbEmployeeSelection");
            m_gbEmployeeSelection.BackColor = System.Drawing.Color.Transparent;
            m_gbEmployeeSelection.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_gbEmployeeSelection.BackgroundTexture");
            m_gbEmployeeSelection.Controls.Add(m_cmbEmployeeTo);
            m_gbEmployeeSelection.Controls.Add(m_cmbEmployeeFrom);
            m_gbEmployeeSelection.Controls.Add(m_cmbCenter);
            m_gbEmployeeSelection.Controls.Add(m_lblToEmployee);
            m_gbEmployeeSelection.Controls.Add(m_lblCenter);
            m_gbEmployeeSelection.Controls.Add(m_cmdRefresh);
            m_gbEmployeeSelection.Controls.Add(m_cmbDepartment);
            m_gbEmployeeSelection.Controls.Add(m_lblDepartment);
            m_gbEmployeeSelection.Controls.Add(m_lblFromEployee);
            m_gbEmployeeSelection.ForeColor = System.Drawing.SystemColors.ControlText;
            m_gbEmployeeSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_gbEmployeeSelection.HeaderSize = 20;
            m_gbEmployeeSelection.Icon = null;
            m_gbEmployeeSelection.InvalidateStyles = false;
            m_gbEmployeeSelection.Name = "m_gbEmployeeSelection";
            m_gbEmployeeSelection.StyleDisabled.Body.Angle = 90;
            m_gbEmployeeSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            m_gbEmployeeSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            m_gbEmployeeSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbEmployeeSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            m_gbEmployeeSelection.StyleDisabled.BorderWidth = 0;
            m_gbEmployeeSelection.StyleDisabled.Header.Angle = 90;
            m_gbEmployeeSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            m_gbEmployeeSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            m_gbEmployeeSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbEmployeeSelection.StyleDisabled.ShowSeparator = false;
            m_gbEmployeeSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            m_gbEmployeeSelection.StyleNormal.Body.Angle = 90;
            m_gbEmployeeSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            m_gbEmployeeSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            m_gbEmployeeSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbEmployeeSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_gbEmployeeSelection.StyleNormal.BorderWidth = 0;
            m_gbEmployeeSelection.StyleNormal.Header.Angle = 90;
            m_gbEmployeeSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            m_gbEmployeeSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            m_gbEmployeeSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            m_gbEmployeeSelection.StyleNormal.ShowSeparator = false;
            m_gbEmployeeSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            m_gbEmployeeSelection.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmbEmployeeTo
            // 
            resources.ApplyResources(m_cmbEmployeeTo, "m_cmbEmployeeTo");
            m_cmbEmployeeTo.DbField = null;
            m_cmbEmployeeTo.IsDbNullable = false;
            m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            // 
            // m_cmbEmployeeFrom
            // 
            resources.ApplyResources(m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
            m_cmbEmployeeFrom.DbField = null;
            m_cmbEmployeeFrom.IsDbNullable = false;
            m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            m_cmbEmployeeFrom.SelectedIndexChanged += m_cmbEmployeeFrom_SelectedIndexChanged;
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(m_cmbCenter, "m_cmbCenter");
            m_cmbCenter.DbField = null;
            m_cmbCenter.DroppedDown = false;
            m_cmbCenter.InvalidateStyles = false;
            m_cmbCenter.IsDbNullable = false;
            m_cmbCenter.MaxDropDownItems = 8;
            m_cmbCenter.Name = "m_cmbCenter";
            m_cmbCenter.SelectedIndex = -1;
            m_cmbCenter.SelectedItem = null;
            m_cmbCenter.StyleDisabled = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleDisabled");
            m_cmbCenter.StyleError = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleError");
            m_cmbCenter.StyleFocused = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleFocused");
            m_cmbCenter.StyleNormal = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleNormal");
            // 
            // m_lblToEmployee
            // 
            resources.ApplyResources(m_lblToEmployee, "m_lblToEmployee");
            m_lblToEmployee.Name = "m_lblToEmployee";
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(m_lblCenter, "m_lblCenter");
            m_lblCenter.BackColor = System.Drawing.Color.Transparent;
            m_lblCenter.Name = "m_lblCenter";
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(m_cmdRefresh, "m_cmdRefresh");
            m_cmdRefresh.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_cmdRefresh.BackgroundTexture");
            m_cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            m_cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            m_cmdRefresh.DropDownLocation = new Point(0, 0);
            m_cmdRefresh.DropDownVisible = false;
            m_cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
            m_cmdRefresh.InvalidateStyles = false;
            m_cmdRefresh.Name = "m_cmdRefresh";
            m_cmdRefresh.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdRefresh.Click += cmdRefresh_Click;
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(m_cmbDepartment, "m_cmbDepartment");
            m_cmbDepartment.DbField = null;
            m_cmbDepartment.DroppedDown = false;
            m_cmbDepartment.InvalidateStyles = false;
            m_cmbDepartment.IsDbNullable = false;
            m_cmbDepartment.MaxDropDownItems = 8;
            m_cmbDepartment.Name = "m_cmbDepartment";
            m_cmbDepartment.SelectedIndex = -1;
            m_cmbDepartment.SelectedItem = null;
            m_cmbDepartment.StyleDisabled = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleDisabled");
            m_cmbDepartment.StyleError = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleError");
            m_cmbDepartment.StyleFocused = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleFocused");
            m_cmbDepartment.StyleNormal = (DrasaNix.StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleNormal");
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(m_lblDepartment, "m_lblDepartment");
            m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_lblFromEployee
            // 
            resources.ApplyResources(m_lblFromEployee, "m_lblFromEployee");
            m_lblFromEployee.Name = "m_lblFromEployee";
            // 
            // m_lvEmployees
            // 
            resources.ApplyResources(m_lvEmployees, "m_lvEmployees");
            m_lvEmployees.AlternatingRowColor = System.Drawing.Color.LightGray;
            m_lvEmployees.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_lvEmployees.ColumnModel = m_cmEmployees;
            m_lvEmployees.FullRowSelect = true;
            m_lvEmployees.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lvEmployees.HScroll = false;
            m_lvEmployees.Name = "m_lvEmployees";
            m_lvEmployees.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            m_lvEmployees.TableModel = m_tmEmployees;
            m_lvEmployees.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            m_lvEmployees.VScroll = true;
            // 
            // m_tmEmployees
            // 
            m_tmEmployees.RowHeight = 25;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_gbDeviceSettings);
            Controls.Add(m_gbEmployeeSelection);
            Controls.Add(m_lvEmployees);
            this.Name = "frmEmployeeExportUSB";
            LoadComplete += new DrasaNix.OnLoadComplete(frmEmployeeExportUSB_LoadComplete);
            Controls.SetChildIndex(m_cmdAccept, 0);
            Controls.SetChildIndex(m_lvEmployees, 0);
            Controls.SetChildIndex(m_gbEmployeeSelection, 0);
            Controls.SetChildIndex(m_gbDeviceSettings, 0);
            Controls.SetChildIndex(m_cmdCancel, 0);
            m_gbDeviceSettings.ResumeLayout(false);
            m_gbDeviceSettings.PerformLayout();
            m_gbEmployeeSelection.ResumeLayout(false);
            m_gbEmployeeSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_lvEmployees).EndInit();
            ResumeLayout(false);

        }
    }
}
