/*
 * Creates manual punches for a batch of employees. The constructor fills the employee, center,
 * department and incident combos from the database and then starts a punch manager. The refresh
 * button fills the table with employees that match the filter clause built by SetConditions and
 * pass the privilege check. Accept validates the incident combos and asks for confirmation. It
 * then walks the ticked rows and saves one punch, or an entry and an exit, per employee through
 * the shared manager, commits, and reports how many punches were made. One static instance is
 * kept; Open and GetInstance build it on demand and ClearInstance drops it.
 */
#region Using directives

using BD;

using Library.ExtensionMethods;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using DrasaNix.Enums;
using ZallaTec.Idioma;
using TelneBex;

#endregion

namespace ZallaTec
{
    /// <summary>
    /// Clase que implementa un formulario para la creación de marcaciones
    /// </summary>
    public class frmPunchesCreate : EnterpriseTemplate
    {
        #region "Miembros"

        /// <summary>
        /// Created in LoadData and used by the save methods for every punch.
        /// </summary>
        private TelneBex.Punches.PunchManager checks;
        /// <summary>
        /// The one shared form. It is null until CreateInstance first runs, and null again after
        /// ClearInstance.
        /// </summary>
        private static frmPunchesCreate m_instance;

        #endregion

        #region "Constructores"

        #region "frmPunchesCreate"

        /// <summary>
        /// Inicializa una instancia del tipo frmPunchesCreate
        /// </summary>
        public frmPunchesCreate()
        {
            // Llamada al método que carga el diseñador
            InitializeComponent();

            // Traducción
            lblCenter.Text = Template.centerLabel;
            // These two assignments overwrite the text that InitializeComponent applied from
            // resources, so they must come after that call.
            lblDepartment.Text = Template.departmentLabel;

            // Carga de datos
            LoadData();
        }

        #endregion

        #endregion

        #region "Métodos"

        /// <summary>
        /// Abre una instancia del tipo frmPunchesCreate
        /// </summary>
        public static void Open()
        {
            // CreateInstance runs first, so m_instance is never null when ShowDialog is reached.
            CreateInstance();
            // Modal display. The parented overload below shows the same instance as an MDI child
            // instead.
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Abre una instancia del tipo frmPunchesCreate
        /// </summary>
        /// <param name="parent">Ventana padre</param>
        public static void Open(Form parent)
        {
            CreateInstance();
            // The instance may be reused, so a form left minimized or maximized is restored to
            // normal size before it is shown again.
            m_instance.WindowState = FormWindowState.Normal;
            // Setting MdiParent before Show makes the form open as a child window inside parent.
            m_instance.MdiParent = parent;
            m_instance.Show();
            // Activate brings a reused instance to the front when it is already open behind other
            // child windows.
            m_instance.Activate();
        }

        /// <summary>
        /// Crea una instancia del tipo frmPunchesCreate
        /// </summary>
        private static void CreateInstance()
        {
            // A single shared instance: Open and GetInstance reuse it until ClearInstance sets the
            // field back to null.
            if (m_instance == null)
            {
                // The constructor runs LoadData, so the database queries and the punch manager
                // start happen here, once per new instance.
                m_instance = new frmPunchesCreate();
            }
        }

        /// <summary>
        /// Recupera la instancia activa del tipo frmPunchesCreate
        /// </summary>
        /// <returns>Instancia</returns>
        public static frmPunchesCreate GetInstance()
        {
            // Building the instance here runs the full data load on the first call, just as Open
            // does.
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Clearing the field lets the next Open build a new form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Every punch is saved through CreateChecks, after validation and user confirmation.
        /// </summary>
        private void cmdAccept_Click(object sender, EventArgs e)
        {
            CreateChecks();
        }

        private void cmbFromEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "to" combo is usable only once a "from" employee is chosen. Resetting it to 0
            // keeps a leftover range end from being used.
            if (cmbFromEmployee.SelectedIndex != 0)
            {
                cmbToEmployee.Enabled = true;
            }
            else
            {
                cmbToEmployee.Enabled = false;
                // With the "from" combo back at All, SetConditions adds no employee filter.
                // Resetting the "to" combo also means a later "from" choice starts as an exact
                // match rather than a range.
                cmbToEmployee.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Wired to CheckedChanged, so it runs whenever the box is ticked or cleared.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // This sets every row to checked, whichever way the box changes.
            for (int index = 0; index < lvItems.TableModel.Rows.Count; index++)
            {
                // Column 0 is the checkbox column holding the employee code. Ticking it marks the
                // row for CreateChecks.
                lvItems.TableModel[index, 0].Checked = true;
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // The table is rebuilt from the current filter combos, so a filter change shows only
            // after this button is pressed, and every earlier tick is lost.
            LoadEmployees();
        }

        /// <summary>
        /// Only rbSingleCheck has a handler. Both radio buttons sit in gbCheckType, so picking
        /// either one changes rbSingleCheck.Checked and this runs in both cases.
        /// </summary>
        private void rbSingleCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Only the group for the chosen mode is shown. CreateChecks reads rbMatchedChecks
            // rather than the visibility of these groups.
            gbCheck.Visible = rbSingleCheck.Checked;
            // The entry and exit groups are always shown or hidden together, as the pair used in
            // matched mode.
            gbEntryCheck.Visible =!rbSingleCheck.Checked;
            gbExitCheck.Visible = !rbSingleCheck.Checked;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region "Métodos"

        /// <summary>
        /// Each step runs only if the previous one succeeded. On the first failure the rest is
        /// skipped and the IDB error is shown.
        /// </summary>
        private void LoadData()
        {
            // The employee combos load first. If they fail, every later step is skipped, including
            // the creation of the punch manager.
            bool result = LoadEmployeeCombos();

            if (result == true)
            {
                result = LoadCenters();
            }

            if (result == true)
            {
                result = LoadDepartments();
            }

            if (result == true)
            {
                // LoadIncidents clears cmbEntryIncident, so it must run after LoadDepartments.
                // Otherwise the department entries added there would stay in the entry incident
                // list.
                result = LoadIncidents();
            }

            if (result == true)
            {
                // The manager is tied to the current company id and to the main form's database
                // manager, so the main form must already exist.
                checks = new TelneBex.Punches.PunchManager(Template.companyId, frmMain.GetInstance().DbManager);
                // The punch manager is created only once all combos have loaded, so "checks" stays
                // null if any earlier step failed.
                result = checks.StartManager(true);
            }

            if (result == false)
            {
                // The error shown is the description in IDB.Err, whichever step failed.
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Carga los combos de empleados
        /// </summary>
        /// <returns>True si se cargaron los datos correctamente o false en caso contrario</returns>
        private bool LoadEmployeeCombos()
        {
            // Declaración de variables
            IDB db = IDB.Create();
            // The privilege conditions are appended to the employee query as they are. The rows
            // are then filtered again one by one with IsInEmployees.
            string conditions = Privileges.GetPrivilegeConditions();

            // Limpieza
            cmbFromEmployee.Clear();
            // Both combos are emptied before the index-0 entries are added, so a reload does not
            // repeat items.
            cmbToEmployee.Clear();

            // Inicialización
            cmbFromEmployee.AddItem(Miscelanea.All, string.Empty);
            // Index 0 is "All" in the "from" combo and "None" in the "to" combo. SetConditions and
            // cmbFromEmployee_SelectedIndexChanged rely on these positions.
            cmbToEmployee.AddItem(Miscelanea.None, string.Empty);

            // Empleados
            db.Query("SELECT e.Codigo, e.Nombre, e.Apellidos FROM EMPLEADOS[c] e " +
                    conditions + " ORDER BY e.Codigo ASC");
            // Each row is read in code order, so both combos list employees sorted by code.
            while (db.Read())
            {
                // Only employees passing the privilege check enter either combo, so both lists
                // always contain the same codes.
                if (Privileges.IsInEmployees(db.GetString("Codigo")) == true)
                {
                    // The item text is the code, " - " and the parsed name, while the bare code is
                    // kept as the key that SetConditions reads through SelectedKey.
                    cmbToEmployee.AddItem(db.GetString("Codigo") + " - " + NorreTra.IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), db.GetString("Codigo"));
                    cmbFromEmployee.AddItem(db.GetString("Codigo") + " - " + NorreTra.IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), db.GetString("Codigo"));
                }
            }
            // The reader is closed before the selection is set, so the query is finished before
            // the combos change.
            db.CloseReader();

            // Selección
            cmbFromEmployee.SelectedIndex = 0;
            // The starting pair of All and None gives an unfiltered employee list on the first
            // refresh.
            cmbToEmployee.SelectedIndex = 0;

            // Resultado
            return !db.HasErrors;
        }

        /// <summary>
        /// Carga los departamentos
        /// </summary>
        /// <returns>True si se cargaron los datos correctamente o false en caso contrario</returns>
        private bool LoadDepartments()
        {
            // Declaración de variables
            IDB db = IDB.Create();

            // Limpieza
            cmbDepartment.Clear();

            // Inicialización
            cmbDepartment.AddItem(Miscelanea.All, string.Empty);

            // Departamentos
            db.Query("SELECT Codigo, Descripcion FROM UBICACIONES[c] ORDER BY Codigo ASC");
            while (db.Read())
            {
                // As with the employees, the text is code plus description and the key is the bare
                // code. SetConditions compares that key with e.IdUbicacion.
                cmbDepartment.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
                // These entries stay only until LoadIncidents runs, because LoadIncidents clears
                // this combo.
                cmbEntryIncident.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
            }
            // HasRows is read after the loop, and the first entry is selected only when the query
            // returned something.
            if (db.HasRows == true)
            {
                cmbEntryIncident.SelectedIndex = 0;
            }
            db.CloseReader();

            // Selección
            cmbDepartment.SelectedIndex = 0;

            // Resultado
            return !db.HasErrors;
        }

        /// <summary>
        /// Carga los centros
        /// </summary>
        /// <returns>True si se cargaron los datos correctamente o false en caso contrario</returns>
        private bool LoadCenters()
        {
            // Declaración de variables
            IDB db = IDB.Create();

            // Limpieza
            cmbCenter.Clear();

            // Inicialización
            cmbCenter.AddItem(Miscelanea.All, string.Empty);

            // Centros
            db.Query("SELECT Codigo, Descripcion FROM CENTROS[c] ORDER BY Codigo ASC");
            while (db.Read())
            {
                // The center key is compared with e.IdCentro in SetConditions.
                cmbCenter.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
            }
            db.CloseReader();

            // Selección
            cmbCenter.SelectedIndex = 0;

            // Resultado
            return !db.HasErrors;
        }

        /// <summary>
        /// Carga la lista de empleados
        /// </summary>
        private void LoadEmployees()
        {
            // Declaración de variables
            IDB db = IDB.Create();
            // The clause is built before the table is cleared. It is either empty or starts with
            // "WHERE", which fits where {1} sits in the query.
            string conditions = SetConditions();

            // Limpieza
            lvItems.TableModel.Rows.Clear();

            // Datos
            db.Query(String.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdUbicacion, u.Descripcion AS Ubicacion, e.IdCentro, c.Descripcion AS Centro FROM (EMPLEADOS{0} e INNER JOIN UBICACIONES{0} u ON u.Codigo = e.IdUbicacion) INNER JOIN CENTROS{0} c ON c.Codigo = e.IdCentro {1} ORDER BY e.Codigo ASC",
                                Template.companyId, conditions));
            // {0} takes Template.companyId and {1} takes the filter clause. The inner joins leave
            // out employees whose department or center code matches no row.
            while (db.Read())
            {
                // The query already applies the filters; this privilege check further limits the
                // rows added to the list.
                if (Privileges.CanSeeEmployee(db.GetString("Codigo"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Column 0 is a checkbox cell holding the employee code. CreateChecks and
                    // chkSelectAll read it by index 0, so the column order must not change.
                    Cell[] data = new 	Cell[]
                    {
                        new 	Cell(db.GetString("Codigo"), true), new 	Cell(
                            NorreTra.IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"),
                                            db.GetString("Apellidos"))), new 	Cell(
                            db.GetString(
                                                    "IdUbicacion") + " - " + db.GetString(
                                                    "Ubicacion")),
                        new 	Cell(db.GetString("IdCentro") + " - " + db.GetString("Centro"))
                    };
                    // The four cells follow the four columns of cmItems in order: code, name,
                    // department and center.
                    lvItems.TableModel.Rows.Add(new Row(data));
                }
            }
            // On an error, the rows read before it stay in the table and the message below is
            // still shown.
            db.CloseReader();

            // Error
            if (db.HasErrors == true)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Carga los incidencias
        /// </summary>
        /// <returns>True si se cargaron los datos correctamente o false en caso contrario</returns>
        private bool LoadIncidents()
        {
            // Limpieza
            cmbEntryIncident.Clear();
            // Clearing cmbEntryIncident also removes the department entries that LoadDepartments
            // placed there.
            cmbExitIncident.Clear();
            cmbIncident.Clear();

            // Opciones
            IDB db = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetReader(NorreTra.Databases.ComboItems.PunchesIncidents);
            // The reader comes from the shared combo manager for the punch-incident list and is
            // closed once all three combos are filled.
            while (db.Read())
            {
                // Tipo selects the list: 1 keeps the incident out of the entry list and 0 keeps it
                // out of the exit list. Any other value goes into both lists, and every incident
                // goes into the single-punch list.
                if (db.GetInt("Tipo") != 1)
                {
                    cmbEntryIncident.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
                }
                if (db.GetInt("Tipo") != 0)
                {
                    cmbExitIncident.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
                }
                // The single-punch list ignores Tipo, so it always holds every incident the reader
                // returns.
                cmbIncident.AddItem(db.GetString("Codigo") + " - " + db.GetString("Descripcion"), db.GetString("Codigo"));
            }
            // The first incident is preselected only when there are rows. With no rows the combos
            // stay at -1, which IsValidCheck rejects.
            if (db.HasRows == true)
            {
                cmbEntryIncident.SelectedIndex = 0;
                cmbExitIncident.SelectedIndex = 0;
                cmbIncident.SelectedIndex = 0;
            }
            db.CloseReader();

            // Resultado
            return !db.HasErrors;
        }

        /// <summary>
        /// Builds the WHERE clause for LoadEmployees, or an empty string when every filter is at
        /// "All". The clause must start with " WHERE" only once; later filters are joined with "
        /// AND".
        /// </summary>
        private string SetConditions()
        {
            // Declaración de variables
            string conditions = string.Empty;

            // Conditions
            if (cmbFromEmployee.SelectedIndex > 0)
            {
                // Index 0 of the "to" combo is "None", so a "from" value alone filters one exact
                // code. With both set, the range includes both ends and compares the codes as
                // text.
                if (cmbToEmployee.SelectedIndex == 0)
                {
                    // Example: "from" key E01 with "to" at None gives WHERE e.Codigo='E01'.
                    conditions += "WHERE e.Codigo='" + EscapeSql(cmbFromEmployee.SelectedKey) + "'";
                }
                else
                {
                    // The codes are compared as strings, so "10" sorts before "9" and a range can
                    // pick unexpected employees.
                    conditions += "WHERE e.Codigo>='" + EscapeSql(cmbFromEmployee.SelectedKey) + "' AND e.Codigo<='" + EscapeSql(cmbToEmployee.SelectedKey) + "'";
                }
            }

            // Index 0 is All, so only a real department adds a condition. Index -1 is skipped as
            // well.
            if (cmbDepartment.SelectedIndex > 0)
            {
                if (conditions != string.Empty)
                {
                    // The leading space and the space before e.IdUbicacion give " AND
                    // e.IdUbicacion=...".
                    conditions += " AND";
                }
                else
                {
                    // There is no leading space here because the query format already places a
                    // space before {1}.
                    conditions += "WHERE";
                }
                // Example: department D1 and center C2 with no employee filter give WHERE
                // e.IdUbicacion='D1' AND e.IdCentro='C2'.
                conditions += " e.IdUbicacion='" + EscapeSql(cmbDepartment.SelectedKey) + "'";
            }

            if (cmbCenter.SelectedIndex > 0)
            {
                if (conditions != string.Empty)
                {
                    conditions += " AND";
                }
                else
                {
                    conditions += "WHERE";
                }
                conditions += " e.IdCentro='" + EscapeSql(cmbCenter.SelectedKey) + "'";
            }
            // The result is an empty string when all three filters are at index 0. The query then
            // lists every employee that passes the joins.
            return conditions;
        }

        /// <summary>
        /// Duplica las comillas simples de un valor que se incluye en una consulta
        /// </summary>
        /// <param name="value">Valor</param>
        /// <returns>Valor preparado para la consulta</returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a key cannot end the SQL literal early. For example, A'B
            // becomes A''B. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Realiza una marcación de entrada y otra de salida para el empleado indicado
        /// </summary>
        /// <returns>True si se pudieron guardar las dos marcaciones o false en caso contrario</returns>
        private bool SaveMatchedChecks(string code)
        {
            bool result;
            // The entry and exit dates come from separate pickers, so the exit can fall on a
            // different day from the entry.
            string dateIn = Utils.Conversor.DateToString(cmbEntryDate.Value);
            string dateOut = Utils.Conversor.DateToString(cmbExitDate.Value);
            string timeIn = Utils.Conversor.TimeToString(udEntryTime.Value);
            // Both dates and times are converted once, so every employee in the batch gets the
            // same values.
            string TimeOut = Utils.Conversor.TimeToString(udExitTime.Value);

            // Any result except Error counts as success, so other values of SavePunchResult do not
            // stop the batch.
            result = (checks.SaveSimplePunch(true, code, dateIn, timeIn, cmbEntryIncident.SelectedKey, CommonData.Constants.Constants.DefaultValues.ManualCheck, 0) != CommonData.Enterprise.SavePunchResult.Error);
            
            if (result == true)
            {
                // The exit punch is attempted only when the entry was saved. If the exit then
                // fails, the entry stays stored and the method still returns false.
                result = (checks.SaveSimplePunch(true, code, dateOut, TimeOut, cmbExitIncident.SelectedKey, CommonData.Constants.Constants.DefaultValues.ManualCheck, 0) != CommonData.Enterprise.SavePunchResult.Error);
            }
            if (result == true)
            {
                // Called only after both punches were saved; its return value is not used here.
                checks.GetEmployee(code);
            }

            // False means one of the two saves returned Error. The failure details are in IDB.Err,
            // which CreateChecks shows.
            return result;
        }

        /// <summary>
        /// Realiza una marcación para el empleado indicado
        /// </summary>
        /// <returns>True si se pudo guardar la marcación o false en caso contrario</returns>
        private bool SaveSingleCheck(string code)
        {
            // Declaración de variables
            string dateTime = Utils.Conversor.DateToString(cmbDate.Value);
            // Only the single-punch group's date, time and incident are read, whatever the entry
            // and exit controls hold.
            string timeIn = Utils.Conversor.TimeToString(udTime.Value);

            // This is the same call as the matched entry save, with the single-punch values and
            // the same fixed arguments.
            return (checks.SaveSimplePunch(true, code, dateTime, timeIn, cmbIncident.SelectedKey, CommonData.Constants.Constants.DefaultValues.ManualCheck, 0) != CommonData.Enterprise.SavePunchResult.Error);
        }

        /// <summary>
        /// Realiza una marcación por cada empleado seleccionado
        /// </summary>
        private void CreateChecks()
        {
            // When validation fails, nothing is saved and no message is shown.
            if (IsValidCheck() == true)
            {
                // Nothing is saved unless the user answers Yes.
                if (MessageBox.Show(MessageBoxText.CreateChecks, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool result = true;
                    // This counts employees whose save succeeded, not punches. The matched-mode
                    // doubling below turns it into a punch count.
                    int created = 0;
                    int index;
                    // The loop condition stops at the first failed save, so employees after it get
                    // no punches, while those before it keep the ones already stored.
                    for (index = 0; result == true && index < lvItems.TableModel.Rows.Count; index++)
                    {
                        // Unticked rows are skipped and do not change result.
                        if (lvItems.TableModel[index, 0].Checked == true)
                        {
                            // The mode is read for each row, but it cannot change while the loop
                            // runs, so the whole batch uses one mode.
                            if (rbMatchedChecks.Checked == true)
                            {
                                // The text of cell 0 is the employee code that LoadEmployees put
                                // there.
                                result = SaveMatchedChecks(lvItems.TableModel[index, 0].Text);
                            }
                            else
                            {
                                result = SaveSingleCheck(lvItems.TableModel[index, 0].Text);
                            }
                            if (result == true)
                            {
                                created++;
                            }
                        }
                    }
                    // The punch manager's transaction, in which the collision reads ran, is ended once
                    // the punches are saved, as the USB import ends its own.
                    result = checks.CommitTransacion() && result;

                    // CommitTransacion is the left operand of &&, so it is called even after a
                    // failed save. With result on the left, a failure would skip the commit
                    // through short-circuiting.
                    if (result == true)
                    {
                        // Aviso
                        if (rbMatchedChecks.Checked == true)
                        {
                            // In matched mode "created" counts employees whose entry and exit were
                            // both saved, so doubling it gives the number of punches. For example,
                            // 3 ticked employees give 6.
                            created *= 2;
                        }
                        // The count is formatted into ChecksCreated as a string. Zero ticked rows
                        // still commit and report 0.
                        MessageBox.Show(String.Format(MessageBoxText.ChecksCreated, created.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // On failure no count is shown, although punches saved before the failure
                        // may already exist.
                        MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Comprueba que los datos introducidos son correctos
        /// </summary>
        /// <returns>True si son correctos o false en caso contrario</returns>
        private bool IsValidCheck()
        {
            // Only the entry and exit combos are checked, in both modes. Both stay at -1 when
            // LoadIncidents finds no rows.
            return !(cmbEntryIncident.SelectedIndex == -1 || cmbExitIncident.SelectedIndex == -1);
        }

        #endregion

        #region "Diseñador"

        /// <summary>
        /// The container is created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteGroup gbEntryCheck;
        private System.Windows.Forms.Label lblEntryIncident;
        private DrasaNix.LiteComboBox cmbEntryIncident;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteGroup gbSelection;
        private System.Windows.Forms.Label lblDepartment;
        private DrasaNix.LiteButton cmdRefresh;
        private System.Windows.Forms.Label lblFromEployee;
        private DrasaNix.LiteComboBox cmbCenter;
        private System.Windows.Forms.Label lblToEmployee;
        private DrasaNix.LiteComboBox cmbDepartment;
        /// <summary>
        /// The two employee filters use this search combo type. Their keys, read through
        /// SelectedKey, are the employee codes.
        /// </summary>
        private TelneBex.Forms.ComboPlusSearchButton cmbFromEmployee;
        private System.Windows.Forms.Label lblCenter;
        private TelneBex.Forms.ComboPlusSearchButton cmbToEmployee;
        internal System.Windows.Forms.CheckBox chkSelectAll;
        /// <summary>
        /// The table gets its columns from cmItems and its rows from tmItems. LoadEmployees fills
        /// the rows through lvItems.TableModel.
        /// </summary>
        private DrasaNix.LiteTable lvItems;
        private XPTable.Models.ColumnModel cmItems;
        private XPTable.Models.TableModel tmItems;
        private DrasaNix.LiteGroup gbExitCheck;
        private System.Windows.Forms.Label lblEntryDate;
        private DrasaNix.LiteDateTimePicker cmbEntryDate;
        private DrasaNix.LiteTimeSpanUpDown udEntryTime;
        private System.Windows.Forms.Label lblEntryTime;
        /// <summary>
        /// This button has no handler of its own; its state is read directly in CreateChecks.
        /// </summary>
        private System.Windows.Forms.RadioButton rbMatchedChecks;
        private System.Windows.Forms.RadioButton rbSingleCheck;
        private DrasaNix.LiteGroup gbCheckType;
        private System.Windows.Forms.Label lblExitDate;
        private DrasaNix.LiteDateTimePicker cmbExitDate;
        private DrasaNix.LiteTimeSpanUpDown udExitTime;
        private System.Windows.Forms.Label lblExitTime;
        private System.Windows.Forms.Label lblExitIncident;
        private DrasaNix.LiteComboBox cmbExitIncident;
        private DrasaNix.LiteGroup gbCheck;
        private System.Windows.Forms.Label lblDate;
        private DrasaNix.LiteDateTimePicker cmbDate;
        private DrasaNix.LiteTimeSpanUpDown udTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblIncident;
        private DrasaNix.LiteComboBox cmbIncident;
        /// <summary>
        /// chCode is the first column, so it is the index-0 checkbox column that the selection code
        /// reads.
        /// </summary>
        private XPTable.Models.CheckBoxColumn chCode;
        private XPTable.Models.TextColumn chName;
        private DrasaNix.LiteGroup gbCheckCreation;
        private XPTable.Models.TextColumn chDepartment;
        private XPTable.Models.TextColumn chCenter;

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing">True si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // components is set in InitializeComponent. The null check covers a form whose
            // InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base template releases its own resources after the designer container is
            // disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para el diseñador
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesCreate));
            this.gbEntryCheck = new DrasaNix.LiteGroup();
            this.lblEntryDate = new System.Windows.Forms.Label();
            this.cmbEntryDate = new DrasaNix.LiteDateTimePicker();
            this.udEntryTime = new DrasaNix.LiteTimeSpanUpDown();
            this.lblEntryTime = new System.Windows.Forms.Label();
            this.lblEntryIncident = new System.Windows.Forms.Label();
            this.cmbEntryIncident = new DrasaNix.LiteComboBox();
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.gbSelection = new DrasaNix.LiteGroup();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.cmdRefresh = new DrasaNix.LiteButton();
            this.lblFromEployee = new System.Windows.Forms.Label();
            this.cmbCenter = new DrasaNix.LiteComboBox();
            this.lblToEmployee = new System.Windows.Forms.Label();
            this.cmbDepartment = new DrasaNix.LiteComboBox();
            this.cmbFromEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.lblCenter = new System.Windows.Forms.Label();
            this.cmbToEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.gbCheckType = new DrasaNix.LiteGroup();
            this.rbMatchedChecks = new System.Windows.Forms.RadioButton();
            this.rbSingleCheck = new System.Windows.Forms.RadioButton();
            this.gbExitCheck = new DrasaNix.LiteGroup();
            this.lblExitDate = new System.Windows.Forms.Label();
            this.cmbExitDate = new DrasaNix.LiteDateTimePicker();
            this.udExitTime = new DrasaNix.LiteTimeSpanUpDown();
            this.lblExitTime = new System.Windows.Forms.Label();
            this.lblExitIncident = new System.Windows.Forms.Label();
            this.cmbExitIncident = new DrasaNix.LiteComboBox();
            this.gbCheck = new DrasaNix.LiteGroup();
            this.lblDate = new System.Windows.Forms.Label();
            this.cmbDate = new DrasaNix.LiteDateTimePicker();
            this.udTime = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblIncident = new System.Windows.Forms.Label();
            this.cmbIncident = new DrasaNix.LiteComboBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lvItems = new DrasaNix.LiteTable();
            this.cmItems = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.CheckBoxColumn();
            this.chName = new XPTable.Models.TextColumn();
            this.chDepartment = new XPTable.Models.TextColumn();
            this.chCenter = new XPTable.Models.TextColumn();
            this.tmItems = new XPTable.Models.TableModel();
            this.gbCheckCreation = new DrasaNix.LiteGroup();
            this.gbEntryCheck.SuspendLayout();
            this.gbSelection.SuspendLayout();
            this.gbCheckType.SuspendLayout();
            this.gbExitCheck.SuspendLayout();
            this.gbCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).BeginInit();
            this.gbCheckCreation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryCheck
            // 
            resources.ApplyResources(this.gbEntryCheck, "gbEntryCheck");
            this.gbEntryCheck.BackColor = System.Drawing.Color.Transparent;
            this.gbEntryCheck.BackgroundTexture = null;
            this.gbEntryCheck.Controls.Add(this.lblEntryDate);
            this.gbEntryCheck.Controls.Add(this.cmbEntryDate);
            this.gbEntryCheck.Controls.Add(this.udEntryTime);
            this.gbEntryCheck.Controls.Add(this.lblEntryTime);
            this.gbEntryCheck.Controls.Add(this.lblEntryIncident);
            this.gbEntryCheck.Controls.Add(this.cmbEntryIncident);
            this.gbEntryCheck.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbEntryCheck.HeaderSize = 20;
            this.gbEntryCheck.Icon = null;
            this.gbEntryCheck.InvalidateStyles = false;
            this.gbEntryCheck.Name = "gbEntryCheck";
            this.gbEntryCheck.StyleDisabled.Body.Angle = 90;
            this.gbEntryCheck.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbEntryCheck.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbEntryCheck.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbEntryCheck.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbEntryCheck.StyleDisabled.BorderWidth = 0;
            this.gbEntryCheck.StyleDisabled.Header.Angle = 90;
            this.gbEntryCheck.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbEntryCheck.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbEntryCheck.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbEntryCheck.StyleDisabled.ShowSeparator = false;
            this.gbEntryCheck.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbEntryCheck.StyleNormal.Body.Angle = 90;
            this.gbEntryCheck.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbEntryCheck.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbEntryCheck.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbEntryCheck.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbEntryCheck.StyleNormal.BorderWidth = 0;
            this.gbEntryCheck.StyleNormal.Header.Angle = 90;
            this.gbEntryCheck.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbEntryCheck.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbEntryCheck.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbEntryCheck.StyleNormal.ShowSeparator = false;
            this.gbEntryCheck.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbEntryCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEntryDate
            // 
            resources.ApplyResources(this.lblEntryDate, "lblEntryDate");
            this.lblEntryDate.Name = "lblEntryDate";
            // 
            // cmbEntryDate
            // 
            this.cmbEntryDate.ApplyEnterpriseStyle = true;
            this.cmbEntryDate.Corners.BottomLeft = 3;
            this.cmbEntryDate.Corners.BottomRight = 3;
            this.cmbEntryDate.Corners.TopLeft = 3;
            this.cmbEntryDate.Corners.TopRight = 3;
            this.cmbEntryDate.DbField = null;
            this.cmbEntryDate.DroppedDown = false;
            this.cmbEntryDate.InvalidateStyles = false;
            this.cmbEntryDate.IsDbNullable = false;
            this.cmbEntryDate.IsNull = false;
            this.cmbEntryDate.IsNullable = false;
            resources.ApplyResources(this.cmbEntryDate, "cmbEntryDate");
            this.cmbEntryDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbEntryDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbEntryDate.Name = "cmbEntryDate";
            this.cmbEntryDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbEntryDate.StyleDisabled")));
            this.cmbEntryDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbEntryDate.StyleFocused")));
            this.cmbEntryDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbEntryDate.StyleNormal")));
            this.cmbEntryDate.Value = new System.DateTime(2008, 7, 11, 0, 0, 0, 0);
            // 
            // udEntryTime
            // 
            this.udEntryTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udEntryTime.DbField = null;
            this.udEntryTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.udEntryTime.HideWhenDisabled = false;
            this.udEntryTime.InvalidateStyles = false;
            this.udEntryTime.IsDbNullable = false;
            this.udEntryTime.IsNull = false;
            this.udEntryTime.IsNullable = false;
            resources.ApplyResources(this.udEntryTime, "udEntryTime");
            this.udEntryTime.Name = "udEntryTime";
            this.udEntryTime.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.udEntryTime.StyleButtonsClick.BorderWidth = 0;
            this.udEntryTime.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udEntryTime.StyleButtonsClick.GradientInfo.Angle = 90;
            this.udEntryTime.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.udEntryTime.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.udEntryTime.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.udEntryTime.StyleButtonsDisabled.BorderWidth = 0;
            this.udEntryTime.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udEntryTime.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.udEntryTime.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.udEntryTime.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.udEntryTime.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.udEntryTime.StyleButtonsNormal.BorderWidth = 0;
            this.udEntryTime.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udEntryTime.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.udEntryTime.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.udEntryTime.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.udEntryTime.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(97, 149, 29);
            this.udEntryTime.StyleButtonsOver.BorderWidth = 0;
            this.udEntryTime.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udEntryTime.StyleButtonsOver.GradientInfo.Angle = 90;
            this.udEntryTime.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udEntryTime.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.udEntryTime.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.udEntryTime.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.udEntryTime.StyleDisabled.BorderWidth = 2;
            this.udEntryTime.StyleDisabled.DrawInnerButtons = true;
            this.udEntryTime.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udEntryTime.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.udEntryTime.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.udEntryTime.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
            this.udEntryTime.StyleError.BorderWidth = 2;
            this.udEntryTime.StyleError.DrawInnerButtons = true;
            this.udEntryTime.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udEntryTime.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.udEntryTime.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.udEntryTime.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.udEntryTime.StyleFocused.BorderWidth = 2;
            this.udEntryTime.StyleFocused.DrawInnerButtons = true;
            this.udEntryTime.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udEntryTime.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.udEntryTime.StyleFocused.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.udEntryTime.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.udEntryTime.StyleNormal.BorderWidth = 2;
            this.udEntryTime.StyleNormal.DrawInnerButtons = true;
            this.udEntryTime.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udEntryTime.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.udEntryTime.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.udEntryTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Default;
            this.udEntryTime.Value = System.TimeSpan.Parse("08:36:27");
            // 
            // lblEntryTime
            // 
            resources.ApplyResources(this.lblEntryTime, "lblEntryTime");
            this.lblEntryTime.Name = "lblEntryTime";
            // 
            // lblEntryIncident
            // 
            resources.ApplyResources(this.lblEntryIncident, "lblEntryIncident");
            this.lblEntryIncident.Name = "lblEntryIncident";
            // 
            // cmbEntryIncident
            // 
            this.cmbEntryIncident.DbField = null;
            this.cmbEntryIncident.DroppedDown = false;
            this.cmbEntryIncident.InvalidateStyles = false;
            this.cmbEntryIncident.IsDbNullable = false;
            resources.ApplyResources(this.cmbEntryIncident, "cmbEntryIncident");
            this.cmbEntryIncident.MaxDropDownItems = 8;
            this.cmbEntryIncident.Name = "cmbEntryIncident";
            this.cmbEntryIncident.SelectedIndex = -1;
            this.cmbEntryIncident.SelectedItem = null;
            this.cmbEntryIncident.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbEntryIncident.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cmbEntryIncident.StyleDisabled.BorderWidth = 2;
            this.cmbEntryIncident.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEntryIncident.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbEntryIncident.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cmbEntryIncident.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbEntryIncident.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
            this.cmbEntryIncident.StyleError.BorderWidth = 2;
            this.cmbEntryIncident.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEntryIncident.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbEntryIncident.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.cmbEntryIncident.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbEntryIncident.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.cmbEntryIncident.StyleFocused.BorderWidth = 2;
            this.cmbEntryIncident.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEntryIncident.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbEntryIncident.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.cmbEntryIncident.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbEntryIncident.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.cmbEntryIncident.StyleNormal.BorderWidth = 2;
            this.cmbEntryIncident.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEntryIncident.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbEntryIncident.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // gbSelection
            // 
            resources.ApplyResources(this.gbSelection, "gbSelection");
            this.gbSelection.BackColor = System.Drawing.Color.Transparent;
            this.gbSelection.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSelection.BackgroundTexture")));
            this.gbSelection.Controls.Add(this.lblDepartment);
            this.gbSelection.Controls.Add(this.cmdRefresh);
            this.gbSelection.Controls.Add(this.lblFromEployee);
            this.gbSelection.Controls.Add(this.cmbCenter);
            this.gbSelection.Controls.Add(this.lblToEmployee);
            this.gbSelection.Controls.Add(this.cmbDepartment);
            this.gbSelection.Controls.Add(this.cmbFromEmployee);
            this.gbSelection.Controls.Add(this.lblCenter);
            this.gbSelection.Controls.Add(this.cmbToEmployee);
            this.gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbSelection.HeaderSize = 20;
            this.gbSelection.Icon = null;
            this.gbSelection.InvalidateStyles = false;
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.StyleDisabled.Body.Angle = 90;
            this.gbSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleDisabled.BorderWidth = 0;
            this.gbSelection.StyleDisabled.Header.Angle = 90;
            this.gbSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleDisabled.ShowSeparator = false;
            this.gbSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbSelection.StyleNormal.Body.Angle = 90;
            this.gbSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleNormal.BorderWidth = 0;
            this.gbSelection.StyleNormal.Header.Angle = 90;
            this.gbSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleNormal.ShowSeparator = false;
            this.gbSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundTexture")));
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdRefresh.DropDownVisible = false;
            this.cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.InvalidateStyles = false;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // lblFromEployee
            // 
            resources.ApplyResources(this.lblFromEployee, "lblFromEployee");
            this.lblFromEployee.Name = "lblFromEployee";
            // 
            // cmbCenter
            // 
            this.cmbCenter.DbField = null;
            this.cmbCenter.DroppedDown = false;
            this.cmbCenter.InvalidateStyles = false;
            this.cmbCenter.IsDbNullable = false;
            resources.ApplyResources(this.cmbCenter, "cmbCenter");
            this.cmbCenter.MaxDropDownItems = 8;
            this.cmbCenter.Name = "cmbCenter";
            this.cmbCenter.SelectedIndex = -1;
            this.cmbCenter.SelectedItem = null;
            // 
            // lblToEmployee
            // 
            resources.ApplyResources(this.lblToEmployee, "lblToEmployee");
            this.lblToEmployee.Name = "lblToEmployee";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.DbField = null;
            this.cmbDepartment.DroppedDown = false;
            this.cmbDepartment.InvalidateStyles = false;
            this.cmbDepartment.IsDbNullable = false;
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.MaxDropDownItems = 8;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.SelectedIndex = -1;
            this.cmbDepartment.SelectedItem = null;
            // 
            // cmbFromEmployee
            // 
            this.cmbFromEmployee.DbField = null;
            this.cmbFromEmployee.IsDbNullable = false;
            resources.ApplyResources(this.cmbFromEmployee, "cmbFromEmployee");
            this.cmbFromEmployee.Name = "cmbFromEmployee";
            this.cmbFromEmployee.SelectedIndexChanged += new System.EventHandler(this.cmbFromEmployee_SelectedIndexChanged);
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // cmbToEmployee
            // 
            this.cmbToEmployee.DbField = null;
            this.cmbToEmployee.IsDbNullable = false;
            resources.ApplyResources(this.cmbToEmployee, "cmbToEmployee");
            this.cmbToEmployee.Name = "cmbToEmployee";
            // 
            // gbCheckType
            // 
            resources.ApplyResources(this.gbCheckType, "gbCheckType");
            this.gbCheckType.BackColor = System.Drawing.Color.Transparent;
            this.gbCheckType.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbCheckType.BackgroundTexture")));
            this.gbCheckType.Controls.Add(this.rbMatchedChecks);
            this.gbCheckType.Controls.Add(this.rbSingleCheck);
            this.gbCheckType.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
            this.gbCheckType.HeaderSize = 20;
            this.gbCheckType.Icon = null;
            this.gbCheckType.InvalidateStyles = false;
            this.gbCheckType.Name = "gbCheckType";
            this.gbCheckType.StyleDisabled.Body.Angle = 90;
            this.gbCheckType.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbCheckType.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbCheckType.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbCheckType.StyleDisabled.BorderWidth = 0;
            this.gbCheckType.StyleDisabled.Header.Angle = 90;
            this.gbCheckType.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbCheckType.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbCheckType.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckType.StyleDisabled.ShowSeparator = false;
            this.gbCheckType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbCheckType.StyleNormal.Body.Angle = 90;
            this.gbCheckType.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbCheckType.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbCheckType.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckType.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbCheckType.StyleNormal.BorderWidth = 0;
            this.gbCheckType.StyleNormal.Header.Angle = 90;
            this.gbCheckType.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbCheckType.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbCheckType.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckType.StyleNormal.ShowSeparator = false;
            this.gbCheckType.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbCheckType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbMatchedChecks
            // 
            resources.ApplyResources(this.rbMatchedChecks, "rbMatchedChecks");
            this.rbMatchedChecks.Name = "rbMatchedChecks";
            this.rbMatchedChecks.UseVisualStyleBackColor = true;
            // 
            // rbSingleCheck
            // 
            resources.ApplyResources(this.rbSingleCheck, "rbSingleCheck");
            this.rbSingleCheck.Checked = true;
            this.rbSingleCheck.Name = "rbSingleCheck";
            this.rbSingleCheck.TabStop = true;
            this.rbSingleCheck.UseVisualStyleBackColor = true;
            this.rbSingleCheck.CheckedChanged += new System.EventHandler(this.rbSingleCheck_CheckedChanged);
            // 
            // gbExitCheck
            // 
            resources.ApplyResources(this.gbExitCheck, "gbExitCheck");
            this.gbExitCheck.BackColor = System.Drawing.Color.Transparent;
            this.gbExitCheck.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbExitCheck.BackgroundTexture")));
            this.gbExitCheck.Controls.Add(this.lblExitDate);
            this.gbExitCheck.Controls.Add(this.cmbExitDate);
            this.gbExitCheck.Controls.Add(this.udExitTime);
            this.gbExitCheck.Controls.Add(this.lblExitTime);
            this.gbExitCheck.Controls.Add(this.lblExitIncident);
            this.gbExitCheck.Controls.Add(this.cmbExitIncident);
            this.gbExitCheck.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbExitCheck.HeaderSize = 20;
            this.gbExitCheck.Icon = null;
            this.gbExitCheck.InvalidateStyles = false;
            this.gbExitCheck.Name = "gbExitCheck";
            this.gbExitCheck.StyleDisabled.Body.Angle = 90;
            this.gbExitCheck.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbExitCheck.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbExitCheck.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbExitCheck.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbExitCheck.StyleDisabled.BorderWidth = 0;
            this.gbExitCheck.StyleDisabled.Header.Angle = 90;
            this.gbExitCheck.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbExitCheck.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbExitCheck.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbExitCheck.StyleDisabled.ShowSeparator = false;
            this.gbExitCheck.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbExitCheck.StyleNormal.Body.Angle = 90;
            this.gbExitCheck.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbExitCheck.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbExitCheck.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbExitCheck.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbExitCheck.StyleNormal.BorderWidth = 0;
            this.gbExitCheck.StyleNormal.Header.Angle = 90;
            this.gbExitCheck.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbExitCheck.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbExitCheck.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbExitCheck.StyleNormal.ShowSeparator = false;
            this.gbExitCheck.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbExitCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExitDate
            // 
            resources.ApplyResources(this.lblExitDate, "lblExitDate");
            this.lblExitDate.Name = "lblExitDate";
            // 
            // cmbExitDate
            // 
            this.cmbExitDate.ApplyEnterpriseStyle = true;
            this.cmbExitDate.DbField = null;
            this.cmbExitDate.DroppedDown = false;
            this.cmbExitDate.InvalidateStyles = false;
            this.cmbExitDate.IsDbNullable = false;
            this.cmbExitDate.IsNull = false;
            this.cmbExitDate.IsNullable = false;
            resources.ApplyResources(this.cmbExitDate, "cmbExitDate");
            this.cmbExitDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbExitDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbExitDate.Name = "cmbExitDate";
            this.cmbExitDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbExitDate.StyleDisabled")));
            this.cmbExitDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbExitDate.StyleFocused")));
            this.cmbExitDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbExitDate.StyleNormal")));
            this.cmbExitDate.Value = new System.DateTime(2008, 7, 11, 0, 0, 0, 0);
            // 
            // udExitTime
            // 
            this.udExitTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udExitTime.DbField = null;
            this.udExitTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.udExitTime.HideWhenDisabled = false;
            this.udExitTime.InvalidateStyles = false;
            this.udExitTime.IsDbNullable = false;
            this.udExitTime.IsNull = false;
            this.udExitTime.IsNullable = false;
            resources.ApplyResources(this.udExitTime, "udExitTime");
            this.udExitTime.Name = "udExitTime";
            this.udExitTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Default;
            this.udExitTime.Value = System.TimeSpan.Parse("08:36:27");
            // 
            // lblExitTime
            // 
            resources.ApplyResources(this.lblExitTime, "lblExitTime");
            this.lblExitTime.Name = "lblExitTime";
            // 
            // lblExitIncident
            // 
            resources.ApplyResources(this.lblExitIncident, "lblExitIncident");
            this.lblExitIncident.Name = "lblExitIncident";
            // 
            // cmbExitIncident
            // 
            this.cmbExitIncident.DbField = null;
            this.cmbExitIncident.DroppedDown = false;
            this.cmbExitIncident.InvalidateStyles = false;
            this.cmbExitIncident.IsDbNullable = false;
            resources.ApplyResources(this.cmbExitIncident, "cmbExitIncident");
            this.cmbExitIncident.MaxDropDownItems = 8;
            this.cmbExitIncident.Name = "cmbExitIncident";
            this.cmbExitIncident.SelectedIndex = -1;
            this.cmbExitIncident.SelectedItem = null;
            // 
            // gbCheck
            // 
            resources.ApplyResources(this.gbCheck, "gbCheck");
            this.gbCheck.BackColor = System.Drawing.Color.Transparent;
            this.gbCheck.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbCheck.BackgroundTexture")));
            this.gbCheck.Controls.Add(this.lblDate);
            this.gbCheck.Controls.Add(this.cmbDate);
            this.gbCheck.Controls.Add(this.udTime);
            this.gbCheck.Controls.Add(this.lblTime);
            this.gbCheck.Controls.Add(this.lblIncident);
            this.gbCheck.Controls.Add(this.cmbIncident);
            this.gbCheck.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbCheck.HeaderSize = 20;
            this.gbCheck.Icon = null;
            this.gbCheck.InvalidateStyles = false;
            this.gbCheck.Name = "gbCheck";
            this.gbCheck.StyleDisabled.Body.Angle = 90;
            this.gbCheck.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbCheck.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbCheck.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheck.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbCheck.StyleDisabled.BorderWidth = 0;
            this.gbCheck.StyleDisabled.Header.Angle = 90;
            this.gbCheck.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbCheck.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbCheck.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheck.StyleDisabled.ShowSeparator = false;
            this.gbCheck.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbCheck.StyleNormal.Body.Angle = 90;
            this.gbCheck.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbCheck.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbCheck.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheck.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbCheck.StyleNormal.BorderWidth = 0;
            this.gbCheck.StyleNormal.Header.Angle = 90;
            this.gbCheck.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbCheck.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbCheck.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheck.StyleNormal.ShowSeparator = false;
            this.gbCheck.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // cmbDate
            // 
            this.cmbDate.ApplyEnterpriseStyle = true;
            this.cmbDate.DbField = null;
            this.cmbDate.DroppedDown = false;
            this.cmbDate.InvalidateStyles = false;
            this.cmbDate.IsDbNullable = false;
            this.cmbDate.IsNull = false;
            this.cmbDate.IsNullable = false;
            resources.ApplyResources(this.cmbDate, "cmbDate");
            this.cmbDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleDisabled")));
            this.cmbDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleFocused")));
            this.cmbDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleNormal")));
            this.cmbDate.Value = new System.DateTime(2008, 7, 11, 0, 0, 0, 0);
            // 
            // udTime
            // 
            this.udTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udTime.DbField = null;
            this.udTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.udTime.HideWhenDisabled = false;
            this.udTime.InvalidateStyles = false;
            this.udTime.IsDbNullable = false;
            this.udTime.IsNull = false;
            this.udTime.IsNullable = false;
            resources.ApplyResources(this.udTime, "udTime");
            this.udTime.Name = "udTime";
            this.udTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Default;
            this.udTime.Value = System.TimeSpan.Parse("08:36:27.3468563");
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // lblIncident
            // 
            resources.ApplyResources(this.lblIncident, "lblIncident");
            this.lblIncident.Name = "lblIncident";
            // 
            // cmbIncident
            // 
            this.cmbIncident.DbField = null;
            this.cmbIncident.DroppedDown = false;
            this.cmbIncident.InvalidateStyles = false;
            this.cmbIncident.IsDbNullable = false;
            resources.ApplyResources(this.cmbIncident, "cmbIncident");
            this.cmbIncident.MaxDropDownItems = 8;
            this.cmbIncident.Name = "cmbIncident";
            this.cmbIncident.SelectedIndex = -1;
            this.cmbIncident.SelectedItem = null;
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // lvItems
            // 
            this.lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvItems, "lvItems");
            this.lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvItems.ColumnModel = this.cmItems;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HScroll = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.lvItems.TableModel = this.tmItems;
            this.lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            // 
            // cmItems
            // 
            this.cmItems.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chName,
            this.chDepartment,
            this.chCenter});
            this.cmItems.HeaderHeight = 28;
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MinimumWidth = 16;
            resources.ApplyResources(this.chCode, "chCode");
            // 
            // chName
            // 
            this.chName.CanChangeVisibility = false;
            this.chName.DataType = XPTable.Editors.Input.Text;
            this.chName.Editable = false;
            this.chName.IsNullable = false;
            this.chName.MaximumWidth = 1024;
            this.chName.MaxLength = 225;
            this.chName.MinimumWidth = 16;
            this.chName.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chName, "chName");
            // 
            // chDepartment
            // 
            this.chDepartment.CanChangeVisibility = false;
            this.chDepartment.DataType = XPTable.Editors.Input.Text;
            this.chDepartment.Editable = false;
            this.chDepartment.IsNullable = false;
            this.chDepartment.MaximumWidth = 117;
            this.chDepartment.MaxLength = 115;
            this.chDepartment.MinimumWidth = 16;
            this.chDepartment.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chDepartment, "chDepartment");
            // 
            // chCenter
            // 
            this.chCenter.CanChangeVisibility = false;
            this.chCenter.DataType = XPTable.Editors.Input.Text;
            this.chCenter.Editable = false;
            this.chCenter.IsNullable = false;
            this.chCenter.MaximumWidth = 117;
            this.chCenter.MaxLength = 115;
            this.chCenter.MinimumWidth = 16;
            this.chCenter.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chCenter, "chCenter");
            // 
            // tmItems
            // 
            this.tmItems.RowHeight = 25;
            // 
            // gbCheckCreation
            // 
            resources.ApplyResources(this.gbCheckCreation, "gbCheckCreation");
            this.gbCheckCreation.BackColor = System.Drawing.Color.Transparent;
            this.gbCheckCreation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbCheckCreation.BackgroundTexture")));
            this.gbCheckCreation.Controls.Add(this.gbExitCheck);
            this.gbCheckCreation.Controls.Add(this.gbCheckType);
            this.gbCheckCreation.Controls.Add(this.gbCheck);
            this.gbCheckCreation.Controls.Add(this.gbEntryCheck);
            this.gbCheckCreation.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbCheckCreation.HeaderSize = 20;
            this.gbCheckCreation.Icon = null;
            this.gbCheckCreation.InvalidateStyles = false;
            this.gbCheckCreation.Name = "gbCheckCreation";
            this.gbCheckCreation.StyleDisabled.Body.Angle = 90;
            this.gbCheckCreation.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbCheckCreation.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbCheckCreation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckCreation.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbCheckCreation.StyleDisabled.BorderWidth = 0;
            this.gbCheckCreation.StyleDisabled.Header.Angle = 90;
            this.gbCheckCreation.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbCheckCreation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbCheckCreation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckCreation.StyleDisabled.ShowSeparator = false;
            this.gbCheckCreation.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbCheckCreation.StyleNormal.Body.Angle = 90;
            this.gbCheckCreation.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbCheckCreation.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbCheckCreation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckCreation.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbCheckCreation.StyleNormal.BorderWidth = 0;
            this.gbCheckCreation.StyleNormal.Header.Angle = 90;
            this.gbCheckCreation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbCheckCreation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbCheckCreation.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbCheckCreation.StyleNormal.ShowSeparator = false;
            this.gbCheckCreation.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbCheckCreation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmPunchesCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbCheckCreation);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.lvItems);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmPunchesCreate";
            this.gbEntryCheck.ResumeLayout(false);
            this.gbEntryCheck.PerformLayout();
            this.gbSelection.ResumeLayout(false);
            this.gbSelection.PerformLayout();
            this.gbCheckType.ResumeLayout(false);
            this.gbCheckType.PerformLayout();
            this.gbExitCheck.ResumeLayout(false);
            this.gbExitCheck.PerformLayout();
            this.gbCheck.ResumeLayout(false);
            this.gbCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).EndInit();
            this.gbCheckCreation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
