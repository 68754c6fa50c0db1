/*
 * A Windows form that collects a date range and an optional employee range, then gathers
 * employee/date pairs with missing exits and hands them to frmPunchesFix. A single shared instance
 * is created lazily by Open and dropped by ClearInstance. On load, both dates default to today,
 * and both employee combos are filled from ComboManager, which must be set beforehand. Accepting
 * merges FICHAJES rows that have Cerrado = 0 with PunchManager's missing exits. Both sources are
 * filtered by the same employee rules, and the fix form opens only when neither step reports an
 * error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BD;
using DrasaNix;
using Utils;
using TelneBex;
using TelneBex.Punches;
using System.Linq;
using NorreTra.Databases;
using LiteControls.Forms;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// Selects a date and employee range to look for punches with missing exits.
    /// </summary>
    public class frmBadPunches : NakedInputForm
    {
        /// <summary>
        /// Static and shared by every instance, so it is set once from outside. LoadEmployees
        /// dereferences it, so it must be non-null before the form finishes loading. Hidden from
        /// the designer so it is never serialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static IComboManager ComboManager { get { return m_comboManager; } set { m_comboManager = value; } }

        /// <summary>
        /// The single shared form. It stays null until CreateInstance runs and again after
        /// ClearInstance.
        /// </summary>
        private static frmBadPunches m_instance;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reuses the existing form if there is one. Setting WindowState after Show brings a
        /// minimized instance back to normal size.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.WindowState = FormWindowState.Normal;
        }

        public static void CreateInstance()
        {
            #region Singleton Pattern
            if (m_instance == null)
            {
                m_instance = new frmBadPunches();
            }
            #endregion
        }

        /// <summary>
        /// Disposes the current form and clears the reference, so the next Open builds a fresh one.
        /// </summary>
        protected override void ClearInstance()
        {
            #region Singleton Pattern
            if(m_instance != null)
            {
                m_instance.Dispose();
            }
            m_instance = null;
            #endregion
        }
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
		public frmBadPunches()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

        #region Queries

        private string QueryGetBadPunches()
        {
            return string.Empty;
        }

        private string QueryGetEmployees()
        {
            return
                string.Format(
                    "SELECT Codigo FROM EMPLEADOS{0}",
                    Template.companyId);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the WHERE clause for FICHAJES. Index 0 means "All" in the From combo and "None"
        /// in the To combo. For example, From at index 0 adds no employee filter; From E01 with To
        /// None gives IdEmpleado = 'E01'; From E01 with To E05 gives the inclusive range E01..E05.
        /// </summary>
        private string GetEmployeeSelection()
        {
            List<string> allCondition = new List<string>();

            allCondition.Add(
                "Cerrado = 0 AND " +
                "FechaValor >= '" + Conversor.DateToString(m_cmbDateFrom.Value) + "' AND " +
                "FechaValor <= '" + Conversor.DateToString(m_cmbDateTo.Value) + "'");

            // The date condition is always present, so the joined clause is never empty.
            if (m_cmbEmployeeFrom.SelectedIndex != 0)
            {
                if (m_cmbEmployeeTo.SelectedIndex == 0)
                {
                    allCondition.Add("IdEmpleado = '" + EscapeSql(m_cmbEmployeeFrom.SelectedKey) + "'");
                }
                else
                {
                    allCondition.Add(
                        "IdEmpleado >= '" + EscapeSql(m_cmbEmployeeFrom.SelectedKey) + "' AND " +
                        "IdEmpleado <= '" + EscapeSql(m_cmbEmployeeTo.SelectedKey) + "'");
                }
            }

            return string.Join(" AND ", allCondition.ToArray());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false if the direct query reports errors, in which case PunchManager is not
        /// consulted. Otherwise it returns PunchManager's own result. Entries already collected
        /// from the query may remain in punches even when false is returned.
        /// </summary>
        public bool GetMissingExits(out List<MissingExit> punches)
        {
            IDB db = IDB.Create();
            PunchManager punchManager = 
                new PunchManager(
                    Template.companyId, 
                    frmMain.GetInstance().DbManager);

            punches = new List<MissingExit>();

            db.Query(
                string.Format(
                    "SELECT DISTINCT IdEmpleado, Fecha FROM FICHAJES{0} " +
                        "WHERE {1} ORDER BY IdEmpleado, Fecha",
                    Template.companyId, GetEmployeeSelection()));

            while(db.Read())
            {
                MissingExit missingExit = new MissingExit();

                missingExit.Date = Conversor.StringToDate(db.GetString("Fecha"));
                missingExit.EmployeeId = db.GetString("IdEmpleado");

                // Only employees the combo manager offered are kept, as with PunchManager results.
                if (m_cmbEmployeeFrom.ItemKeys.ContainsKey(missingExit.EmployeeId))
                {
                    punches.Add(missingExit);
                }
            }

            // HasErrors is read only after the reader is closed, so errors raised while reading
            // are included.
            db.CloseReader();

            bool result = !db.HasErrors;

            if (result)
            {
                result =
                    punchManager.GetMissingPunches(
                            m_cmbDateFrom.Value,
                            m_cmbDateTo.Value);

                if (punchManager.HasMissingExits)
                {
                    // Duplicates are skipped using whatever equality MissingExit defines.
                    // CanSeeEmployee reapplies the combo range, because PunchManager is only given
                    // the dates.
                    foreach (MissingExit missingExit in 
                            punchManager.MissingExits)
                    {
                        if (
                            !punches.Contains(missingExit) &&
                            CanSeeEmployee(missingExit.EmployeeId))
                        {
                            punches.Add(missingExit);
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Mirrors the employee part of GetEmployeeSelection in memory, using String.Compare for
        /// the range bounds. An employee the combo does not offer is always rejected.
        /// </summary>
        private bool CanSeeEmployee(string employeeId)
        {
            if (!m_cmbEmployeeFrom.ItemKeys.ContainsKey(employeeId))
            {
                return false;
            }

            if (m_cmbEmployeeFrom.SelectedIndex == 0)
            {
                return true;
            }
            else
            {
                if (m_cmbEmployeeTo.SelectedIndex == 0)
                {
                    return m_cmbEmployeeFrom.SelectedKey == employeeId;
                }
                else
                {
                    return
                        String.Compare(m_cmbEmployeeFrom.SelectedKey, employeeId) <= 0 &&
                        String.Compare(m_cmbEmployeeTo.SelectedKey, employeeId) >= 0;
                }
            }
        }

        /// <summary>
        /// Index 0 is the "All" entry in From and the "None" entry in To, which
        /// GetEmployeeSelection and CanSeeEmployee depend on. Items are added even when retrieval
        /// fails, and the return value reports that failure.
        /// </summary>
        private bool LoadEmployees()
        {
            m_cmbEmployeeFrom.Clear();
            m_cmbEmployeeTo.Clear();

            m_cmbEmployeeFrom.AddItem(Idioma.Miscelanea.All);
            m_cmbEmployeeTo.AddItem(Idioma.Miscelanea.None);

            ImageComboItem[] items;
            bool retrieved = ComboManager.GetEmployeeComboItems(out items);

            m_cmbEmployeeFrom.AddRange(items);
            m_cmbEmployeeTo.AddRange(items);

            // A user limited to themselves gets their own code in From and "None" in To, so the
            // selection narrows to exactly that employee. Disabling To after selecting From keeps
            // it disabled even if the selection raises m_cmbEmployeeFrom_SelectedIndexChanged.
            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmployeeFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmployeeFrom.Enabled = false;

                m_cmbEmployeeTo.SelectedIndex = 0;
                m_cmbEmployeeTo.Enabled = false;
                
                return retrieved;
            }
            else
            {
                m_cmbEmployeeFrom.SelectedIndex = 0;
                m_cmbEmployeeTo.SelectedIndex = 0;

                return retrieved;
            }
        }

        #endregion

        #region GUI Methods

        /// <summary>
        /// To only matters once a specific From employee is chosen.
        /// </summary>
        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbEmployeeTo.Enabled = m_cmbEmployeeFrom.SelectedIndex != 0;
        }

        private void frmBadPunches_LoadComplete(object sender, EventArgs e)
        {
            // Replaces the fixed date set in the designer with today's date.
            m_cmbDateFrom.Value = DateTime.Now;
            m_cmbDateTo.Value = DateTime.Now;

            LoadEmployees();
        }

        public override void AcceptMethod()
        {
            List<MissingExit> punches;
            // On success, the list is handed to frmPunchesFix through its static property before
            // opening it under the same MDI parent.
            if(GetMissingExits(out punches))
            {
                frmPunchesFix.MissingExits = punches;
                frmPunchesFix.Open(this.MdiParent);
            }
            else
            {
                MessageBox.Show(
                    Idioma.Miscelanea.OddPunchesError,
                    Idioma.Miscelanea.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        
        public override void CancelMethod()
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Also releases the designer components container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(frmBadPunches));
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.gbSeleccion = new DrasaNix.LiteGroup();
            this.m_cmbEmployeeTo = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_cmbEmployeeFrom = new TelneBex.Forms.ComboPlusSearchButton();
            this.gbSeleccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            // 
            // m_cmbDateTo
            // 
            resources.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
            this.m_cmbDateTo.ApplyEnterpriseStyle = true;
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.InvalidateStyles = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            this.m_cmbDateTo.IsNullable = false;
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            this.m_cmbDateTo.YearDisplayMethod = DrasaNix.YearDisplayMode.WestYYYYEastReign;
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblEmployeeTo
            // 
            resources.ApplyResources(this.m_lblEmployeeTo, "m_lblEmployeeTo");
            this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            // 
            // m_lblEmployeeFrom
            // 
            resources.ApplyResources(this.m_lblEmployeeFrom, "m_lblEmployeeFrom");
            this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_cmbDateFrom
            // 
            resources.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
            this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.InvalidateStyles = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            this.m_cmbDateFrom.IsNullable = false;
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            this.m_cmbDateFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.WestYYYYEastReign;
            // 
            // gbSeleccion
            // 
            resources.ApplyResources(this.gbSeleccion, "gbSeleccion");
            this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
            this.gbSeleccion.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbSeleccion.Controls.Add(this.m_cmbEmployeeTo);
            this.gbSeleccion.Controls.Add(this.m_cmbDateTo);
            this.gbSeleccion.Controls.Add(this.m_cmbDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblDateTo);
            this.gbSeleccion.Controls.Add(this.m_lblDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblEmployeeTo);
            this.gbSeleccion.Controls.Add(this.m_lblEmployeeFrom);
            this.gbSeleccion.Controls.Add(this.m_cmbEmployeeFrom);
            this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbSeleccion.HeaderSize = 20;
            this.gbSeleccion.Icon = null;
            this.gbSeleccion.InvalidateStyles = false;
            this.gbSeleccion.Name = "gbSeleccion";
            this.gbSeleccion.StyleDisabled.Body.Angle = 90;
            this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.VerticalBottomHalf;
            this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleDisabled.BorderWidth = 0;
            this.gbSeleccion.StyleDisabled.Header.Angle = 90;
            this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.VerticalBottomHalf;
            this.gbSeleccion.StyleDisabled.ShowSeparator = false;
            this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSeleccion.StyleNormal.Body.Angle = 90;
            this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.VerticalBottomHalf;
            this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleNormal.BorderWidth = 0;
            this.gbSeleccion.StyleNormal.Header.Angle = 90;
            this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.VerticalBottomHalf;
            this.gbSeleccion.StyleNormal.ShowSeparator = false;
            this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbEmployeeTo
            // 
            resources.ApplyResources(this.m_cmbEmployeeTo, "m_cmbEmployeeTo");
            this.m_cmbEmployeeTo.DbField = null;
            this.m_cmbEmployeeTo.IsDbNullable = false;
            this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            // 
            // m_cmbEmployeeFrom
            // 
            resources.ApplyResources(this.m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
            this.m_cmbEmployeeFrom.DbField = null;
            this.m_cmbEmployeeFrom.IsDbNullable = false;
            this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            this.m_cmbEmployeeFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployeeFrom_SelectedIndexChanged);
            // 
            // frmBadPunches
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSeleccion);
            this.Name = "frmBadPunches";
            this.ShowInTaskbar = false;
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmBadPunches_LoadComplete);
            this.Controls.SetChildIndex(this.gbSeleccion, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.gbSeleccion.ResumeLayout(false);
            this.gbSeleccion.PerformLayout();
            this.ResumeLayout(false);

		}		
		#endregion

        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private System.Windows.Forms.Label m_lblDateFrom;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        private System.Windows.Forms.Label m_lblDateTo;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        /// <summary>
        /// Each combo holds a leading sentinel item at index 0, followed by the employee items from
        /// ComboManager.
        /// </summary>
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeTo;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeFrom;
        private LiteGroup gbSeleccion;

    }
}
