/*
 * Builds the filter panel for the request log report and keeps its choices as rows in a
 * per-company configuration table. The constructor creates the controls, sets the configurable
 * labels, fills the request state combo and loads the users combo. The employee, department and
 * center items arrive through the Set...Items methods. ClearScreen resets to defaults in insert
 * mode, and LoadReport copies one stored row into the controls and switches to update mode. Save
 * inserts or updates depending on the shared newRecord flag, and privilege checks at several
 * points keep a restricted user's department, center or employee fixed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorreTra;
using NorreTra.Reports;
using TelneBex;
using TelneBex.Forms;
using DrasaNix;
using BD;
using Stimulsoft.Report;
using Stimulsoft.Report.Engine;

namespace ZallaTec
{
    /// <summary>
    /// Selection panel for the employee request log report. It fills the filter combos, applies the
    /// user's department and center restrictions, and saves or reloads the chosen settings through
    /// LISTADOS_CONFIGURACION plus the company id.
    /// </summary>
    internal class PetitionLogReport : ReportSelectionControl
    {
        private Dictionary<string /*code*/, string /*description*/> m_departmentDescription;
        private Dictionary<string /*code*/, string /*description*/> m_centerDescription;
        internal Label m_lblDateFrom;
        private LiteTextBox m_txtTitle;
        private Label label6;
        internal Label m_lblDateTo;
        internal LiteDateTimePicker m_dateFrom;
        private LiteGroup gbSelection;
        private LiteButton m_searchEmpTo;
        private LiteButton m_searchEmpFrom;
        internal LiteComboBox m_cmbEmpTo;
        private Label m_lblEmpTo;
        internal LiteComboBox m_cmbEmpFrom;
        private Label m_lblEmpFrom;
        internal LiteDateTimePicker m_dateTo;
        internal LiteComboBox m_cmbPetitionState;
        private Label m_lblPetitionState;
        private StiReport m_accrualsReport;
        internal LiteComboBox m_cmbDepartment;
        private Label m_lblDepartment;
        internal LiteComboBox m_cmbCenter;
        private Label m_lblCenter;
        internal LiteComboBox m_cmbMadeBy;
        private Label m_lblMadeBy;

        public PetitionLogReport()
        {
            // Every control is created here, so each step below must come after this call or it
            // would touch null fields.
            InitializeComponent();

            //Configurar los títulos de centro y departamento configurables
            m_lblDepartment.Text = Template.departmentLabel;
            m_lblCenter.Text = Template.centerLabel;
            LoadPetitionStateCombo();
            if (!LoadUsers())
            {
                // A failed user load only shows the database error. The panel is still built and
                // usable.
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes the current selection as one row and returns the database layer's result. Desde
        /// and Hasta hold the From and To employee keys, Parametro1 holds the department key and
        /// Parametro2 the center key. Parametro3 to Parametro15 are written empty.
        /// </summary>
        public override bool Save()
        {
            string reportId = ReportTypeId;
            string cols = string.Empty;
            for (int i = 0; i < ViewCols.Length; i++)
            {
                // Each visible-column flag becomes one character, so three columns give a
                // three-character string that LoadReport reads back by position.
                cols += Utils.Conversor.BoolToString(ViewCols[i]);
            }

            bool success;
            // ClearScreen sets newRecord to true and LoadReport sets it to false, so whichever ran
            // last decides between insert and update.
            if (newRecord)
            {
                // Only the insert writes Tipo, the report type id. The update list leaves the
                // stored type as it is.
                string[] fields = new string[] {
                    "Tipo", "Titulo", "IdUsuario", "Desde", "Hasta", "Parametro1", "Parametro2", "Parametro3", "Parametro4",
                    "Parametro5", "Parametro6", "Parametro7", "Parametro8", "Parametro9", "Parametro10", "Parametro11", "Parametro12",
                    "Parametro13", "Parametro14", "Parametro15", "ColumnasActivas", "OrientacionPapel"
                };

                // Values match fields by position, 22 of each: seven selection values, thirteen
                // empty parameters, the column flags and the orientation as its integer text. A
                // new field needs its value at the same index.
                string[] values = new string[] {
                    reportId, m_txtTitle.Text, UserInfo.Id, m_cmbEmpFrom.SelectedKey, m_cmbEmpTo.SelectedKey, m_cmbDepartment.SelectedKey,
                    m_cmbCenter.SelectedKey, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    cols, ((int)m_orientation).ToString()
                };

                // The table name is the fixed prefix followed by companyId, so each company's
                // configurations go to a separate table.
                success = IDB.Save("LISTADOS_CONFIGURACION" + companyId, fields, values, false);
            }
            else
            {
                // Same layout as the insert without Tipo, so 21 fields and 21 values.
                string[] fields = new string[] {
                    "Titulo", "IdUsuario", "Desde", "Hasta", "Parametro1", "Parametro2", "Parametro3", "Parametro4",
                    "Parametro5", "Parametro6", "Parametro7", "Parametro8", "Parametro9", "Parametro10", "Parametro11", "Parametro12",
                    "Parametro13", "Parametro14", "Parametro15", "ColumnasActivas", "OrientacionPapel"
                };

                string[] values = new string[] {
                    m_txtTitle.Text, UserInfo.Id, m_cmbEmpFrom.SelectedKey, m_cmbEmpTo.SelectedKey, m_cmbDepartment.SelectedKey,
                    m_cmbCenter.SelectedKey, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    cols, ((int)m_orientation).ToString()
                };

                // The update is keyed by the id of the configuration currently loaded.
                success = IDB.Save("LISTADOS_CONFIGURACION" + companyId, fields, values, "IdConfiguracion = " + m_currentReport.ReportId, false);
            }
            return success;
        }

        /// <summary>
        /// Reads at most one row from the reader the caller passes in. With no row, the controls
        /// and newRecord keep their current state.
        /// </summary>
        public override void LoadReport(IDB dr)
        {
            if (dr.Read())
            {
                // A loaded configuration switches the panel to update mode, so the next Save
                // rewrites that row instead of inserting a new one.
                newRecord = false;
                m_txtTitle.Text = dr.GetString("Titulo");
                // A user who may only see themself keeps the range set by ClearScreen.
                if (!ComboManager.CanOnlySeeMyself)
                {
                    // Desde and Hasta hold the employee keys that Save wrote from the From and To
                    // combos.
                    m_cmbEmpFrom.SelectItem(dr.GetString("Desde"));
                    m_cmbEmpTo.SelectItem(dr.GetString("Hasta"));
                }
                //Departamento y centro
                if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter || (dr.GetString("Parametro2") == Privileges.ActivePrivileges.EmployeeCenter))
                {
                    // A center-restricted user gets the stored center only when it equals their
                    // own. Otherwise the locked value set by ClearScreen or SetCenterItems stays.
                    m_cmbCenter.SelectItem(dr.GetString("Parametro2"));
                }

                // The same rule applies to the department.
                if (!Privileges.ActivePrivileges.CanSeeEmployeesDepartment || (dr.GetString("Parametro1") == Privileges.ActivePrivileges.EmployeeDepartment))
                {
                    m_cmbDepartment.SelectItem(dr.GetString("Parametro1"));
                }

                //cargar columnas en memoria
                for (int i = 0; i < ColumnCount; i++)
                {
                    // ColumnasActivas holds one character per column in ViewCols order. Substring
                    // throws if the stored text is shorter than ColumnCount.
                    ViewCols[i] = Utils.Conversor.StringToBool(dr.GetString("ColumnasActivas").Substring(i, 1));
                }
            }
        }

        public override void ClearScreen()
        {
            // The default title comes from the shared report text resources.
            m_txtTitle.Text = TelneBex.Idioma.Reporte.AccrualReport;
            // Clearing the id detaches the panel from any configuration loaded before.
            m_currentReport.ReportId = string.Empty;
            // Clearing returns to insert mode, so the next Save creates a new configuration.
            newRecord = true;
            // The default period is the current month. For a March date the start is March 1 and
            // the end is April 1 minus one day, March 31, which also gives the right last day for
            // 28, 29 or 30 day months.
            m_dateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_dateTo.Value = m_dateFrom.Value.AddMonths(1).AddDays(-1);
            // A fresh array with every column shown, sized by ColumnCount so it matches
            // ColumnNames.
            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = true;
            }
            if (ComboManager.CanOnlySeeMyself)
            {
                // A self-only user is pinned to their own employee code, and both ends of the
                // range are locked.
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                // Index 0 of the To combo is "None", so the range shrinks to the user's own
                // employee.
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEmpFrom.Enabled = false;
                // The To combo is disabled directly because the From handler only runs on index
                // changes, not when Enabled changes.
                m_cmbEmpTo.Enabled = false;
            }
            else
            {
                // Both combos go back to their first item, All for From and None for To, so the
                // range is unbounded.
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }
            // A true value acts as a restriction here: the user's own department is forced and the
            // combo locked, as in SetDepartmentItems.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }
            // The center follows the same restriction rule as the department.
            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;

            }
            else
            {
                m_cmbCenter.SelectedIndex = 0;
            }
        }

        public void LoadPetitionStateCombo()
        {
            // All is added first so that it sits at index 0 ahead of the numeric state keys.
            m_cmbPetitionState.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            // Request states are stored as numeric string keys: 2 approved, 1 rejected, 0 pending.
            // "All" means no state filter.
            m_cmbPetitionState.AddItem(ZallaTec.Idioma.Miscelanea.ApprovedPetition, 2.ToString());
            m_cmbPetitionState.AddItem(ZallaTec.Idioma.Miscelanea.RejectedPetition, 1.ToString());
            m_cmbPetitionState.AddItem(ZallaTec.Idioma.Miscelanea.PendingPetition, 0.ToString());
        }

        /// <summary>
        /// All is placed at index 0 before the employees. ClearScreen and the From handler both
        /// treat index 0 as that item. Items are appended to whatever the combo already holds.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        /// <summary>
        /// None is placed at index 0, and ClearScreen selects that index to leave the upper end
        /// open.
        /// </summary>
        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        /// <summary>
        /// All at index 0 lets ClearScreen drop the department filter by selecting that index.
        /// </summary>
        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);
            //Filtro c#
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                // A user limited to their own department gets it preselected and locked.
                // ClearScreen applies the same rule again on every reset.
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);                
                m_cmbDepartment.Enabled = false;
            }
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);
            //Filtro c#
            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                // The same locking rule for the center.
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
        }

        public bool LoadUsers()
        {
            // With no company selected the users combo is left untouched and true is returned, so
            // the constructor shows no error.
            if (string.IsNullOrEmpty(Template.companyId))
                return true;

            IDB dr = IDB.Create();

            // Clearing first lets a repeated call rebuild the list instead of appending to the old
            // one.
            m_cmbMadeBy.Clear();
            m_cmbMadeBy.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            dr.Query("SELECT id, name FROM users");
            while (dr.Read())
            {
                // User names are stored encrypted and are decrypted only for display. The user id
                // is the item key.
                m_cmbMadeBy.AddItem(Utils.Encryption.Decrypt(dr.GetData("name").ToString()), dr.GetLong("id").ToString());
            }
            dr.CloseReader();

            // Index 0 is always the "All" item added above.
            m_cmbMadeBy.SelectedIndex = 0;

            // Success depends on dr.HasErrors, which is checked after the reader is closed.
            return !dr.HasErrors;
        }


        //Cambio a Kernel para tener siempre un metodo de deshabilitado
        protected override void EnableOrientationBtn(bool enable)
        {           
            // The orientation button belongs to the shared report viewer instance, so its state is
            // forwarded there instead of being kept on this panel.
            frmPayrollReportViewer.GetInstance().EnableOrientationBtn(enable);
        }

        public override int ColumnCount
        {
            get 
            {
                // This count sets the length of ViewCols, ColumnNames and the ColumnasActivas
                // string, so all three must change together.
                return 3;
            }
        }
        /// <summary>
        /// A new array is built on every read. Index 0, 1 and 2 follow the same order as ViewCols
        /// and the ColumnasActivas characters.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                string[] names = new string[ColumnCount];
                names[0] = TelneBex.Idioma.Reporte.Accrual;
                names[1] = TelneBex.Idioma.Reporte.TimeNotH;
                names[2] = TelneBex.Idioma.Reporte.Times;
                return names;
            }
        }
        public override EnumReports ReportTag
        {
            get
            {
                return EnumReports.PETITION_LOG;
            }
        }
        /// <summary>
        /// Reads the live text box, so the title includes edits that have not been saved.
        /// </summary>
        public override string Title
        {
            get
            {
                return m_txtTitle.Text;
            }
        }

        /// <summary>
        /// The search form is opened, and its Result is read through GetInstance right after Open
        /// returns.
        /// </summary>
        private void m_searchEmpTo_Click(object sender, EventArgs e)
        {
            frmEmployeeSearch.Open();
            String EmployeeCode = frmEmployeeSearch.GetInstance().Result;
            // An empty result, as when the search is left without choosing, keeps the current
            // selection.
            if (!string.IsNullOrEmpty(EmployeeCode))
                m_cmbEmpTo.SelectItem(EmployeeCode);
        }

        /// <summary>
        /// Same flow as the To search, applied to the From combo.
        /// </summary>
        private void m_searchEmpFrom_Click(object sender, EventArgs e)
        {
            frmEmployeeSearch.Open();
            String EmployeeCode = frmEmployeeSearch.GetInstance().Result;
            if (!string.IsNullOrEmpty(EmployeeCode))
                m_cmbEmpFrom.SelectItem(EmployeeCode);
        }

        /// <summary>
        /// InitializeComponent also attaches this handler to the made-by, request state, department
        /// and center combos. It reads only the From combo, so those events recompute the same To
        /// state.
        /// </summary>
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of the From combo is the "All" item added in SetFromEmployeeItems. With no
            // starting employee an end of range means nothing, so the To combo and its search
            // button are disabled.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.Enabled && !(m_cmbEmpFrom.SelectedIndex == 0);
            m_searchEmpTo.Enabled = m_cmbEmpFrom.Enabled && !(m_cmbEmpFrom.SelectedIndex == 0);
        }

        /// <summary>
        /// Creates and styles the controls. Texts, positions and sizes come from the resource file
        /// through ApplyResources. Both date pickers start at a fixed design value that ClearScreen
        /// replaces with the current month.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PetitionLogReport));
            m_lblDateFrom = new Label();
            m_txtTitle = new LiteTextBox();
            label6 = new Label();
            m_lblDateTo = new Label();
            m_dateFrom = new LiteDateTimePicker();
            m_dateTo = new LiteDateTimePicker();
            gbSelection = new LiteGroup();
            m_searchEmpFrom = new LiteButton();
            m_cmbEmpTo = new LiteComboBox();
            m_lblEmpTo = new Label();
            m_cmbEmpFrom = new LiteComboBox();
            m_lblEmpFrom = new Label();
            m_cmbMadeBy = new LiteComboBox();
            m_lblMadeBy = new Label();
            m_cmbPetitionState = new LiteComboBox();
            m_lblPetitionState = new Label();
            m_cmbDepartment = new LiteComboBox();
            m_lblDepartment = new Label();
            m_cmbCenter = new LiteComboBox();
            m_lblCenter = new Label();
            m_searchEmpTo = new LiteButton();
            m_accrualsReport = new StiReport();
            gbSelection.SuspendLayout();
            SuspendLayout();
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(m_lblDateFrom, "m_lblDateFrom");
            m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_txtTitle
            // 
            m_txtTitle.AcceptsReturn = false;
            m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(m_txtTitle, "m_txtTitle");
            m_txtTitle.Corners.BottomLeft = 3;
            m_txtTitle.Corners.BottomRight = 3;
            m_txtTitle.Corners.TopLeft = 3;
            m_txtTitle.Corners.TopRight = 3;
            m_txtTitle.DataType = TypeAllowed.All;
            m_txtTitle.DbField = null;
            m_txtTitle.HideWhenDisabled = false;
            m_txtTitle.InvalidateStyles = false;
            m_txtTitle.IsDbNullable = false;
            m_txtTitle.MaxLength = 32767;
            m_txtTitle.MultiLine = false;
            m_txtTitle.Name = "m_txtTitle";
            m_txtTitle.PasswordChar = '\0';
            m_txtTitle.ReadOnly = false;
            m_txtTitle.ScapeChar = '\'';
            m_txtTitle.ScrollBar = ScrollBars.None;
            m_txtTitle.Separator = DecimalCharacter.Point;
            m_txtTitle.StyleDisabled.BackColor = Color.White;
            m_txtTitle.StyleDisabled.BorderColor = Color.Black;
            m_txtTitle.StyleDisabled.BorderWidth = 1;
            m_txtTitle.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleDisabled.GradientStyle = GradientStyle.None;
            m_txtTitle.StyleDisabled.TextColor = Color.Black;
            m_txtTitle.StyleError.BackColor = Color.White;
            m_txtTitle.StyleError.BorderColor = Color.Black;
            m_txtTitle.StyleError.BorderWidth = 1;
            m_txtTitle.StyleError.Font = new Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleError.GradientStyle = GradientStyle.None;
            m_txtTitle.StyleError.TextColor = Color.Black;
            m_txtTitle.StyleFocused.BackColor = Color.White;
            m_txtTitle.StyleFocused.BorderColor = Color.Black;
            m_txtTitle.StyleFocused.BorderWidth = 1;
            m_txtTitle.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleFocused.GradientStyle = GradientStyle.None;
            m_txtTitle.StyleFocused.TextColor = Color.Black;
            m_txtTitle.StyleNormal.BackColor = Color.White;
            m_txtTitle.StyleNormal.BorderColor = Color.Black;
            m_txtTitle.StyleNormal.BorderWidth = 1;
            m_txtTitle.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleNormal.GradientStyle = GradientStyle.None;
            m_txtTitle.StyleNormal.TextColor = Color.Black;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(m_lblDateTo, "m_lblDateTo");
            m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_dateFrom
            // 
            m_dateFrom.ApplyEnterpriseStyle = true;
            m_dateFrom.DbField = null;
            m_dateFrom.DroppedDown = false;
            m_dateFrom.InvalidateStyles = false;
            m_dateFrom.IsDbNullable = false;
            m_dateFrom.IsNull = false;
            m_dateFrom.IsNullable = false;
            resources.ApplyResources(m_dateFrom, "m_dateFrom");
            m_dateFrom.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_dateFrom.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_dateFrom.Name = "m_dateFrom";
            m_dateFrom.StyleDisabled = (StyleDateTimePicker)resources.GetObject("m_dateFrom.StyleDisabled");
            m_dateFrom.StyleFocused = (StyleDateTimePicker)resources.GetObject("m_dateFrom.StyleFocused");
            m_dateFrom.StyleNormal = (StyleDateTimePicker)resources.GetObject("m_dateFrom.StyleNormal");
            m_dateFrom.Value = new DateTime(2010, 1, 1, 0, 0, 0, 0);
            // 
            // m_dateTo
            // 
            m_dateTo.ApplyEnterpriseStyle = true;
            m_dateTo.DbField = null;
            m_dateTo.DroppedDown = false;
            m_dateTo.InvalidateStyles = false;
            m_dateTo.IsDbNullable = false;
            m_dateTo.IsNull = false;
            m_dateTo.IsNullable = false;
            resources.ApplyResources(m_dateTo, "m_dateTo");
            m_dateTo.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_dateTo.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_dateTo.Name = "m_dateTo";
            m_dateTo.StyleDisabled = (StyleDateTimePicker)resources.GetObject("m_dateTo.StyleDisabled");
            m_dateTo.StyleFocused = (StyleDateTimePicker)resources.GetObject("m_dateTo.StyleFocused");
            m_dateTo.StyleNormal = (StyleDateTimePicker)resources.GetObject("m_dateTo.StyleNormal");
            m_dateTo.Value = new DateTime(2010, 1, 1, 0, 0, 0, 0);
            // 
            // gbSelection
            // 
            gbSelection.BackColor = Color.Transparent;
            gbSelection.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            gbSelection.Controls.Add(m_searchEmpFrom);
            gbSelection.Controls.Add(m_cmbEmpTo);
            gbSelection.Controls.Add(m_lblEmpTo);
            gbSelection.Controls.Add(m_cmbEmpFrom);
            gbSelection.Controls.Add(m_lblEmpFrom);
            gbSelection.Controls.Add(m_txtTitle);
            gbSelection.Controls.Add(m_dateTo);
            gbSelection.Controls.Add(m_lblDateFrom);
            gbSelection.Controls.Add(m_dateFrom);
            gbSelection.Controls.Add(m_lblDateTo);
            gbSelection.Controls.Add(label6);
            gbSelection.Controls.Add(m_cmbMadeBy);
            gbSelection.Controls.Add(m_lblMadeBy);
            gbSelection.Controls.Add(m_cmbPetitionState);
            gbSelection.Controls.Add(m_lblPetitionState);
            gbSelection.Controls.Add(m_cmbDepartment);
            gbSelection.Controls.Add(m_lblDepartment);
            gbSelection.Controls.Add(m_cmbCenter);
            gbSelection.Controls.Add(m_lblCenter);
            gbSelection.Controls.Add(m_searchEmpTo);
            resources.ApplyResources(gbSelection, "gbSelection");
            gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            gbSelection.HeaderSize = 16;
            gbSelection.Icon = null;
            gbSelection.InvalidateStyles = false;
            gbSelection.Name = "gbSelection";
            gbSelection.StyleDisabled.Body.Angle = 90;
            gbSelection.StyleDisabled.Body.Color1 = Color.WhiteSmoke;
            gbSelection.StyleDisabled.Body.Color2 = Color.Silver;
            gbSelection.StyleDisabled.Body.Style = GradientStyle.Vertical;
            gbSelection.StyleDisabled.BorderColor = Color.Gray;
            gbSelection.StyleDisabled.BorderWidth = 1;
            gbSelection.StyleDisabled.Header.Angle = 90;
            gbSelection.StyleDisabled.Header.Color1 = Color.Silver;
            gbSelection.StyleDisabled.Header.Color2 = Color.White;
            gbSelection.StyleDisabled.Header.Style = GradientStyle.None;
            gbSelection.StyleDisabled.ShowSeparator = true;
            gbSelection.StyleDisabled.TextColor = Color.Gray;
            gbSelection.StyleNormal.Body.Angle = 90;
            gbSelection.StyleNormal.Body.Color1 = Color.FromArgb(216, 228, 242);
            gbSelection.StyleNormal.Body.Color2 = Color.FromArgb(186, 205, 230);
            gbSelection.StyleNormal.Body.Style = GradientStyle.Vertical;
            gbSelection.StyleNormal.BorderColor = Color.FromArgb(62, 106, 170);
            gbSelection.StyleNormal.BorderWidth = 1;
            gbSelection.StyleNormal.Header.Angle = 90;
            gbSelection.StyleNormal.Header.Color1 = Color.FromArgb(157, 183, 209);
            gbSelection.StyleNormal.Header.Color2 = Color.White;
            gbSelection.StyleNormal.Header.Style = GradientStyle.None;
            gbSelection.StyleNormal.ShowSeparator = true;
            gbSelection.StyleNormal.TextColor = Color.FromArgb(35, 70, 125);
            gbSelection.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_searchEmpFrom
            // 
            resources.ApplyResources(m_searchEmpFrom, "m_searchEmpFrom");
            m_searchEmpFrom.BackgroundTexture = (Image)resources.GetObject("m_searchEmpFrom.BackgroundTexture");
            m_searchEmpFrom.Cursor = Cursors.Hand;
            m_searchEmpFrom.DialogResult = DialogResult.None;
            m_searchEmpFrom.DropDownLocation = new Point(0, 0);
            m_searchEmpFrom.DropDownVisible = false;
            m_searchEmpFrom.Icon = null;
            m_searchEmpFrom.InvalidateStyles = false;
            m_searchEmpFrom.Name = "m_searchEmpFrom";
            m_searchEmpFrom.TextAlign = ContentAlignment.MiddleCenter;
            m_searchEmpFrom.Click += new EventHandler(m_searchEmpFrom_Click);
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(m_cmbEmpTo, "m_cmbEmpTo");
            m_cmbEmpTo.DbField = null;
            m_cmbEmpTo.DroppedDown = false;
            m_cmbEmpTo.InvalidateStyles = false;
            m_cmbEmpTo.IsDbNullable = false;
            m_cmbEmpTo.MaxDropDownItems = 8;
            m_cmbEmpTo.Name = "m_cmbEmpTo";
            m_cmbEmpTo.SelectedIndex = -1;
            m_cmbEmpTo.SelectedItem = null;
            m_cmbEmpTo.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbEmpTo.StyleDisabled");
            m_cmbEmpTo.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbEmpTo.StyleError");
            m_cmbEmpTo.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbEmpTo.StyleFocused");
            m_cmbEmpTo.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbEmpTo.StyleNormal");
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(m_lblEmpTo, "m_lblEmpTo");
            m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(m_cmbEmpFrom, "m_cmbEmpFrom");
            m_cmbEmpFrom.DbField = null;
            m_cmbEmpFrom.DroppedDown = false;
            m_cmbEmpFrom.InvalidateStyles = false;
            m_cmbEmpFrom.IsDbNullable = false;
            m_cmbEmpFrom.MaxDropDownItems = 8;
            m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            m_cmbEmpFrom.SelectedIndex = -1;
            m_cmbEmpFrom.SelectedItem = null;
            m_cmbEmpFrom.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbEmpFrom.StyleDisabled");
            m_cmbEmpFrom.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbEmpFrom.StyleError");
            m_cmbEmpFrom.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbEmpFrom.StyleFocused");
            m_cmbEmpFrom.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbEmpFrom.StyleNormal");
            m_cmbEmpFrom.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(m_lblEmpFrom, "m_lblEmpFrom");
            m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_cmbMadeBy
            // 
            resources.ApplyResources(m_cmbMadeBy, "m_cmbMadeBy");
            m_cmbMadeBy.DbField = null;
            m_cmbMadeBy.DroppedDown = false;
            m_cmbMadeBy.InvalidateStyles = false;
            m_cmbMadeBy.IsDbNullable = false;
            m_cmbMadeBy.MaxDropDownItems = 8;
            m_cmbMadeBy.Name = "m_cmbMadeBy";
            m_cmbMadeBy.SelectedIndex = -1;
            m_cmbMadeBy.SelectedItem = null;
            m_cmbMadeBy.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbMadeBy.StyleDisabled");
            m_cmbMadeBy.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbMadeBy.StyleError");
            m_cmbMadeBy.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbMadeBy.StyleFocused");
            m_cmbMadeBy.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbMadeBy.StyleNormal");
            m_cmbMadeBy.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblMadeBy
            // 
            resources.ApplyResources(m_lblMadeBy, "m_lblMadeBy");
            m_lblMadeBy.Name = "m_lblMadeBy";
            // 
            // m_cmbPetitionState
            // 
            resources.ApplyResources(m_cmbPetitionState, "m_cmbPetitionState");
            m_cmbPetitionState.DbField = null;
            m_cmbPetitionState.DroppedDown = false;
            m_cmbPetitionState.InvalidateStyles = false;
            m_cmbPetitionState.IsDbNullable = false;
            m_cmbPetitionState.MaxDropDownItems = 8;
            m_cmbPetitionState.Name = "m_cmbPetitionState";
            m_cmbPetitionState.SelectedIndex = -1;
            m_cmbPetitionState.SelectedItem = null;
            m_cmbPetitionState.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbPetitionState.StyleDisabled");
            m_cmbPetitionState.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbPetitionState.StyleError");
            m_cmbPetitionState.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbPetitionState.StyleFocused");
            m_cmbPetitionState.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbPetitionState.StyleNormal");
            m_cmbPetitionState.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblPetitionState
            // 
            resources.ApplyResources(m_lblPetitionState, "m_lblPetitionState");
            m_lblPetitionState.Name = "m_lblPetitionState";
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
            m_cmbDepartment.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleDisabled");
            m_cmbDepartment.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleError");
            m_cmbDepartment.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleFocused");
            m_cmbDepartment.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbDepartment.StyleNormal");
            m_cmbDepartment.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(m_lblDepartment, "m_lblDepartment");
            m_lblDepartment.Name = "m_lblDepartment";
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
            m_cmbCenter.StyleDisabled = (StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleDisabled");
            m_cmbCenter.StyleError = (StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleError");
            m_cmbCenter.StyleFocused = (StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleFocused");
            m_cmbCenter.StyleNormal = (StyleDropDownProperty)resources.GetObject("m_cmbCenter.StyleNormal");
            m_cmbCenter.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(m_lblCenter, "m_lblCenter");
            m_lblCenter.Name = "m_lblCenter";
            // 
            // m_searchEmpTo
            // 
            resources.ApplyResources(m_searchEmpTo, "m_searchEmpTo");
            m_searchEmpTo.BackgroundTexture = (Image)resources.GetObject("m_searchEmpTo.BackgroundTexture");
            m_searchEmpTo.Cursor = Cursors.Hand;
            m_searchEmpTo.DialogResult = DialogResult.None;
            m_searchEmpTo.DropDownLocation = new Point(0, 0);
            m_searchEmpTo.DropDownVisible = false;
            m_searchEmpTo.Icon = null;
            m_searchEmpTo.InvalidateStyles = false;
            m_searchEmpTo.Name = "m_searchEmpTo";
            m_searchEmpTo.TextAlign = ContentAlignment.MiddleCenter;
            m_searchEmpTo.Click += new EventHandler(m_searchEmpTo_Click);
            // 
            // m_accrualsReport
            // 
            m_accrualsReport.EngineVersion = StiEngineVersion.EngineV2;
            m_accrualsReport.ReferencedAssemblies = new string[] {
                "System.Dll", "System.Drawing.Dll", "System.Windows.Forms.Dll", "System.Data.Dll", "System.Xml.Dll",
                "Stimulsoft.Controls.Dll", "Stimulsoft.Base.Dll", "Stimulsoft.Report.Dll"
            };
            m_accrualsReport.ReportAlias = "Report";
            m_accrualsReport.ReportGuid = "1013c91e9f71426cb716b689f20f43d8";
            m_accrualsReport.ReportName = "Report";
            m_accrualsReport.ReportSource = resources.GetString("m_accrualsReport.ReportSource");
            m_accrualsReport.ReportUnit = StiReportUnitType.Centimeters;
            m_accrualsReport.ScriptLanguage = StiReportLanguageType.CSharp;
            // 
            // PetitionLogReport
            // 
            Controls.Add(gbSelection);
            resources.ApplyResources(this, "$this");
            Name = "PetitionLogReport";
            gbSelection.ResumeLayout(false);
            gbSelection.PerformLayout();
            ResumeLayout(false);
        }
    }
}
