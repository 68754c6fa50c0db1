/*
 * Lets the user filter employees by a code range, a department and a center, list the matches in a
 * checkable table, and move the checked ones to a new department and/or center. One form instance
 * is held in the static m_instance: Open and GetInstance create it lazily and ClearInstance drops
 * it. The constructor fills the combos through LoadData, Refresh runs LoadEmployees with the WHERE
 * clause built by SetConditions, and Accept runs RelocateEmployees, which saves each checked row.
 * In every combo, index 0 is a placeholder ("All" or "None") that the query and save code read as
 * "no filter" or "no change".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using XPTable.Models;

using LiteControls.Forms;
using static LiteControls.Forms.FormattedFormTemplate;
using NorreTra.Databases;

using BD;

using DrasaNix;
using TelneBex.Forms;

using ZallaTec.Idioma;


namespace ZallaTec
{
	public class frmEmpleadosReubicar : TelneBex.EnterpriseTemplate
	{
		#region Miembros

		//instancia de la ventana del formulario
		private static frmEmpleadosReubicar m_instance;


        #endregion

        #region Código autogenerado

        private System.ComponentModel.IContainer components;
		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;
		private DrasaNix.LiteGroup gbSelection;
		private System.Windows.Forms.Label lblDepartment;
		private DrasaNix.LiteButton cmdRefresh;
		private System.Windows.Forms.Label lblFromEployee;
		private DrasaNix.LiteComboBox cmbCenter;
		private System.Windows.Forms.Label lblToEmployee;
		private DrasaNix.LiteComboBox cmbDepartment;
		private DrasaNix.LiteComboBox cmbFromEmployee;
		private System.Windows.Forms.Label lblCenter;
		private DrasaNix.LiteComboBox cmbToEmployee;
		private DrasaNix.LiteButton cmdSearchEmployee1;
		private DrasaNix.LiteButton cmdSearchEmployee2;
		internal System.Windows.Forms.CheckBox chkSelectAll;
		private DrasaNix.LiteTable lvItems;
		private XPTable.Models.ColumnModel cmItems;
		private XPTable.Models.TableModel tmItems;
		private DrasaNix.LiteGroup gbNewLocation;
		private System.Windows.Forms.Label lblNewDepartment;
		private System.Windows.Forms.Label lblNewCenter;
		private DrasaNix.LiteComboBox cmbNewCenter;
		private DrasaNix.LiteComboBox cmbNewDepartment;
		/// <summary>
		/// Column 0 shows each row's employee code next to its checkbox; RelocateEmployees reads
		/// both the Text and the Checked state of this cell.
		/// </summary>
		private XPTable.Models.CheckBoxColumn chCode;
		private XPTable.Models.TextColumn chName;
		private XPTable.Models.TextColumn chDepartment;
		private XPTable.Models.TextColumn chCenter;
		#endregion

		/// <summary>
		/// Abre únicamente la ventana del formulario, en caso de no crearla y en caso de no haberse creado la crea
		/// </summary>
		public static void Open()
		{
			// Reuses the held instance if there is one, so a form that is already open is shown
			// again rather than duplicated.
			frmEmpleadosReubicar.CreateInstance();
			//se le ordena su visibilidad como modal
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Abre únicamente la ventana del formulario, en caso de no crearla y en caso de no haberse creado la crea
		/// </summary>
		public static void Open(System.Windows.Forms.Form parent)
		{
			frmEmpleadosReubicar.CreateInstance();
			//se le ordena su visibilidad como modeless
			m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
            // Setting MdiParent makes the window a child of the given parent; Activate brings it
            // to the front when it was already open.
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

		/// <summary>
		///Crea una nueva instancia de la ventana del formulario 
		/// </summary>
		private static void CreateInstance()
		{
			// Creates the form only when none is held; otherwise the existing form and its current
			// filters and rows are kept.
			if (m_instance == null)
			{
				m_instance = new ZallaTec.frmEmpleadosReubicar();
			}
		}

		/// <summary>
		/// Obtiene una instancia de la ventana del formulario
		/// </summary>
		/// <returns>La instancia de la ventana</returns>
		public static ZallaTec.frmEmpleadosReubicar GetInstance()
		{
			frmEmpleadosReubicar.CreateInstance();

			return (m_instance);
		}

		/// <summary>
		/// Elimina la referencia a la instancia de la ventana del formulario
		/// </summary>
		protected override void ClearInstance()
		{
			// With the reference gone, the next Open or GetInstance builds a fresh form instead of
			// reusing this one.
			m_instance = null;
		}

		/// <summary>
		/// Creador de la ventana del formulario de reubicación de empleados
		/// </summary>
		public frmEmpleadosReubicar()
		{
			// InitializeComponent must run first because it creates the labels and columns renamed
			// below and the combos LoadData fills.
			InitializeComponent();

			//Idioma
			this.lblCenter.Text = DrasaNix.Template.centerLabel + ":";
			this.lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
			this.lblNewCenter.Text = DrasaNix.Template.centerLabel + ":";
			this.lblNewDepartment.Text = DrasaNix.Template.departmentLabel + ":";
			this.chCenter.Text = DrasaNix.Template.centerLabel;
			this.chDepartment.Text = DrasaNix.Template.departmentLabel;

			// load data
			LoadData();
		}

		#region Métodos

		/// <summary>
		/// Carga los datos
		/// </summary>
		private void LoadData()
		{
			// Each loader runs only if the previous one succeeded. For example, if LoadCenters
			// fails, LoadDepartments is skipped, its combos stay empty, and the error text from
			// IDB is shown once.
			bool loaded = LoadEmployeeCombos(false);
			if (loaded)
				loaded = LoadCenters();
			if (loaded)
				loaded = LoadDepartments();

			if (!loaded)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Carga los items del combo de búsqueda de empleado
		/// </summary>
		/// <returns>True cuando no se produce ningún error o false en caso contrario</returns>
		private bool LoadEmployeeCombos(bool bGetAll)
		{
			ImageComboItem[] items;
			bool loaded = ComboManager.GetEmployeeComboItems(out items);

			this.cmbFromEmployee.Clear();
			this.cmbToEmployee.Clear();

			// The placeholder goes in before the real items so it sits at index 0. For From, "All"
			// means no code filter; for To, "None" means From alone selects a single employee.
			this.cmbFromEmployee.AddItem(Miscelanea.All, string.Empty);
			this.cmbToEmployee.AddItem(Miscelanea.None, string.Empty);

			this.cmbFromEmployee.AddRange(items);
			this.cmbToEmployee.AddRange(items);
			this.cmbFromEmployee.SelectedIndex = 0;
			this.cmbToEmployee.SelectedIndex = 0;

			return (loaded);
		}


		/// <summary>
		/// Carga los departamentos en los combos
		/// </summary>
		/// <returns>True cuando se carguen todos los registros con éxito o false en caso contrario</returns>
		private bool LoadDepartments()
		{
			ImageComboItem[] items;
			bool loaded = ComboManager.GetComboItems(out items, ComboItems.Department);

			this.cmbDepartment.Clear();
			this.cmbNewDepartment.Clear();
			
			// "All" at index 0 means the list is not filtered by department; "None" at index 0
			// means RelocateEmployees leaves the department unchanged.
			this.cmbDepartment.AddItem(Miscelanea.All);
			this.cmbNewDepartment.AddItem(Miscelanea.None);

			this.cmbDepartment.AddRange(items);
			this.cmbNewDepartment.AddRange(items);

			// A user limited to their own department gets both combos fixed to it and disabled, so
			// they can neither list nor move employees outside it.
			if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
			{
				this.cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
				this.cmbDepartment.Enabled = false;

				this.cmbNewDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
				this.cmbNewDepartment.Enabled = false;
			}
			else
			{
				if (items.Length > 0)
					this.cmbNewDepartment.SelectedIndex = 0;

				// Without that restriction, the filter starts at "All" and needs no check for
				// items, because the placeholder is always present.
				this.cmbDepartment.SelectedIndex = 0;
			}

			return (loaded);
		}

		/// <summary>
		/// Carga los centros en los combos
		/// </summary>
		/// <returns>True cuando se carguen todos los registros con éxito o false en caso contrario</returns>
		private bool LoadCenters()
		{
			ImageComboItem[] items;
			bool loaded = ComboManager.GetComboItems(out items, ComboItems.Center);

			this.cmbCenter.Clear();

			this.cmbCenter.AddItem(Miscelanea.All, string.Empty);
			this.cmbNewCenter.AddItem(Miscelanea.None, string.Empty);

			this.cmbNewCenter.AddRange(items);
			this.cmbCenter.AddRange(items);

			// Works the same way as in LoadDepartments, but pins both combos to the user's center.
			if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
			{
				this.cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
				this.cmbCenter.Enabled = false;

				this.cmbNewCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
				this.cmbNewCenter.Enabled = false;
			}
			else
			{
				if (items.Length > 0)
					this.cmbNewCenter.SelectedIndex = 0;

				this.cmbCenter.SelectedIndex = 0;
			}

			return (loaded);
		}

		/// <summary>
		/// Carga los items en la lista
		/// </summary>
		/// <returns>True cuando se carguen todos los registros con éxito o false en caso contrario</returns>
		private bool LoadEmployees()
		{
			// Table names take DrasaNix.Template.companyId as a suffix; if it were 3, the query
			// would read EMPLEADOS3, UBICACIONES3 and CENTROS3. Rows are filtered twice: in SQL by
			// SetConditions and then row by row by the privilege check.
			IDB idb = IDB.Create();
			string condition = SetConditions();

			// Rows are cleared before querying, so each refresh replaces the list, and a failed
			// query leaves it empty.
			this.lvItems.TableModel.Rows.Clear();

			idb.Query("SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdUbicacion, u.Descripcion AS Ubicacion, e.IdCentro, c.Descripcion AS Centro " +
				"FROM (EMPLEADOS" + DrasaNix.Template.companyId + " e INNER JOIN UBICACIONES" + DrasaNix.Template.companyId + " u ON u.Codigo = e.IdUbicacion) " +
				"INNER JOIN CENTROS" + DrasaNix.Template.companyId + " c ON c.Codigo = e.IdCentro " + condition +
				" ORDER BY e.Codigo ASC");

			while (idb.Read())
			{
                // Rows the active privileges do not allow are left out even when the SQL matched
                // them.
                if (!Privileges.CanSeeEmployee(idb.GetString("Codigo"),
                    idb.GetString("IdUbicacion"), idb.GetString("IdCentro")))
                    continue;

				// The code cell is created checked, so every listed employee starts selected for
				// relocation. Department and center cells show "code - description".
				Cell[] cells = { new Cell(idb.GetString("Codigo"), true),
								   new Cell(NorreTra.IEmployeeManager.ParseEmployeeName(idb.GetString("Nombre"),
                                        idb.GetString("Apellidos"))),
								   new Cell(idb.GetString("IdUbicacion") + " - " + idb.GetString("Ubicacion")),
								   new Cell(idb.GetString("IdCentro") + " - " + idb.GetString("Centro")) };
				this.lvItems.TableModel.Rows.Add(new Row(cells));
			}
			idb.CloseReader();

			// The reader is closed before the error state is read; success means IDB recorded no
			// errors during the query.
			return (!idb.HasErrors);

        }


		/// <summary>
		/// Genera y obtiene las condiciones
		/// </summary>
		/// <returns>Las condiciones</returns>
		private string SetConditions()
		{
			// An empty string means no WHERE clause at all. Example: From E010, To at index 0
			// gives "WHERE e.Codigo='E010'". From E010, To E050 and department D2 give "WHERE
			// e.Codigo>='E010' AND e.Codigo<='E050' AND e.IdUbicacion='D2'". The range compares
			// codes as the database orders them.
			string conditions = string.Empty;

			if (this.cmbFromEmployee.SelectedIndex > 0)
			{
				if (this.cmbToEmployee.SelectedIndex == 0)
					conditions += "WHERE e.Codigo='" + EscapeSql(this.cmbFromEmployee.SelectedKey) + "'";
				else
					conditions += "WHERE e.Codigo>='" + EscapeSql(this.cmbFromEmployee.SelectedKey) + "' AND e.Codigo<='" + EscapeSql(this.cmbToEmployee.SelectedKey) + "'";
			}

			if (this.cmbDepartment.SelectedIndex > 0)
			{
				// The first clause added opens with WHERE and each later one joins with AND,
				// whichever filters happen to be set.
				if (conditions != string.Empty)
					conditions += " AND";
				else
					conditions += "WHERE";

				conditions += " e.IdUbicacion='" + EscapeSql(this.cmbDepartment.SelectedKey) + "'";
			}
			if (this.cmbCenter.SelectedIndex > 0)
			{
				if (conditions != string.Empty)
					conditions += " AND";
				else
					conditions += "WHERE";

				conditions += " e.IdCentro='" + EscapeSql(this.cmbCenter.SelectedKey) + "'";
			}

			return (conditions);
		}

		/// <summary>
		/// Duplica las comillas simples de un valor para incluirlo en un literal SQL
		/// </summary>
		/// <returns>El valor escapado</returns>
		private static string EscapeSql(string value)
		{
			// Doubles each single quote so the value stays inside the quoted literal, e.g. O'Neil
			// becomes O''Neil; null is returned as null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Reubica los empleados seleccionados
		/// </summary>
		private void RelocateEmployees()
		{
			// Only an empty selection (-1) stops here. "None" at index 0 passes, and in that case
			// no column is written for that combo.
			if (!this.IsValidLocation())
				return;

			if (MessageBox.Show(MessageBoxText.RelocateEmployees, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				bool saved = true;

				// The loop stops at the first failed save. If rows 1, 2 and 3 are checked and row
				// 2 fails, row 3 is not attempted and row 1 keeps its new values, since earlier
				// writes are not undone here.
				for (int i = 0; saved && i < this.lvItems.TableModel.Rows.Count; i++)
				{
					if (this.lvItems.TableModel[i, 0].Checked)
					{
						code = this.lvItems.TableModel[i, 0].Text;
						if (this.cmbNewDepartment.SelectedIndex > 0)
							saved = IDB.Save("EMPLEADOS[c]", new string[] { "IdUbicacion" }, new string[] { this.cmbNewDepartment.SelectedKey }, "Codigo = '" + EscapeSql(code) + "'", false);
						// Department and center are saved as separate updates. The
						// non-short-circuit & still skips the center update when the department
						// save for the same row failed, because saved is then false.
						if (this.cmbNewCenter.SelectedIndex > 0 & saved)
							saved = IDB.Save("EMPLEADOS[c]", new string[] { "IdCentro" }, new string[] { this.cmbNewCenter.SelectedKey }, "Codigo = '" + EscapeSql(code) + "'", false);
					}
				}

				// At this point saved is true only if every attempted save succeeded.
				if (saved)
					MessageBox.Show(MessageBoxText.EmployeesRelocated, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Se asegura que haya un elemento seleccionado en los combos del nuevo departamento y del nuevo centro.
		/// </summary>
		private bool IsValidLocation()
		{
			// -1 means nothing is selected in the combo, which is the designer's initial state
			// before the loaders run.
			return this.cmbNewDepartment.SelectedIndex != -1 && this.cmbNewCenter.SelectedIndex != -1;
		}




		#endregion

		#region Eventos

		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			this.RelocateEmployees();
		}

		private void cmbFromEmployee_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Putting From back on "All" disables To and resets it to "None", so SetConditions
			// never builds a range with an upper bound but no start.
			if (this.cmbFromEmployee.SelectedIndex != 0)
				this.cmbToEmployee.Enabled = true;
			else
			{
				this.cmbToEmployee.Enabled = false;
				this.cmbToEmployee.SelectedIndex = 0;
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
            // Wired to the checkbox's Click event in InitializeComponent. It copies the box's
            // state into column 0 of every row currently listed.
            for (int i = 0; i < lvItems.RowCount; i++)
                lvItems.TableModel[i, 0].Checked = (sender as CheckBox).Checked;
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			if (!LoadEmployees())
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void cmdSearchEmployee1_Click(object sender, System.EventArgs e)
		{
			// An empty code means the search closed without a choice, so the current selection is
			// kept.
			string code = frmEmployeeSearch.Open();

			if (code != string.Empty)
				this.cmbFromEmployee.SelectItem(code);

            // Brings this form back to the front after the search window closes.
            m_instance.Activate();
        }

		private void cmdSearchEmployee2_Click(object sender, System.EventArgs e)
		{
			string code = frmEmployeeSearch.Open();

			if (code != string.Empty)
				this.cmbToEmployee.SelectItem(code);

            m_instance.Activate();
        }
		#endregion

		private void gbSelection_Click(object sender, EventArgs e)
		{

		}

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer's component container; the base class
            // handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmpleadosReubicar));
            this.cmdCancel = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.gbSelection = new DrasaNix.LiteGroup();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.cmdRefresh = new DrasaNix.LiteButton();
            this.lblFromEployee = new System.Windows.Forms.Label();
            this.cmbCenter = new DrasaNix.LiteComboBox();
            this.lblToEmployee = new System.Windows.Forms.Label();
            this.cmbDepartment = new DrasaNix.LiteComboBox();
            this.cmbFromEmployee = new DrasaNix.LiteComboBox();
            this.lblCenter = new System.Windows.Forms.Label();
            this.cmbToEmployee = new DrasaNix.LiteComboBox();
            this.cmdSearchEmployee1 = new DrasaNix.LiteButton();
            this.cmdSearchEmployee2 = new DrasaNix.LiteButton();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lvItems = new DrasaNix.LiteTable();
            this.cmItems = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.CheckBoxColumn();
            this.chName = new XPTable.Models.TextColumn();
            this.chDepartment = new XPTable.Models.TextColumn();
            this.chCenter = new XPTable.Models.TextColumn();
            this.tmItems = new XPTable.Models.TableModel();
            this.gbNewLocation = new DrasaNix.LiteGroup();
            this.lblNewDepartment = new System.Windows.Forms.Label();
            this.lblNewCenter = new System.Windows.Forms.Label();
            this.cmbNewCenter = new DrasaNix.LiteComboBox();
            this.cmbNewDepartment = new DrasaNix.LiteComboBox();
            this.gbSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).BeginInit();
            this.gbNewLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Corners.BottomLeft = 3;
            this.cmdCancel.Corners.BottomRight = 3;
            this.cmdCancel.Corners.TopLeft = 3;
            this.cmdCancel.Corners.TopRight = 3;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.gbSelection.Controls.Add(this.cmdSearchEmployee1);
            this.gbSelection.Controls.Add(this.cmdSearchEmployee2);
            this.gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Bottom;
            this.gbSelection.HeaderSize = 20;
            this.gbSelection.Icon = null;
            this.gbSelection.InvalidateStyles = false;
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.StyleDisabled.Body.Angle = 90;
            this.gbSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleDisabled.BorderWidth = 0;
            this.gbSelection.StyleDisabled.Header.Angle = 90;
            this.gbSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleDisabled.ShowSeparator = false;
            this.gbSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSelection.StyleNormal.Body.Angle = 90;
            this.gbSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleNormal.BorderWidth = 0;
            this.gbSelection.StyleNormal.Header.Angle = 90;
            this.gbSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSelection.StyleNormal.ShowSeparator = false;
            this.gbSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gbSelection.Click += new System.EventHandler(this.gbSelection_Click);
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // cmdRefresh
            // 
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundTexture")));
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdRefresh.DropDownVisible = false;
            this.cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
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
            resources.ApplyResources(this.cmbCenter, "cmbCenter");
            this.cmbCenter.DbField = null;
            this.cmbCenter.DroppedDown = false;
            this.cmbCenter.InvalidateStyles = false;
            this.cmbCenter.IsDbNullable = false;
            this.cmbCenter.MaxDropDownItems = 8;
            this.cmbCenter.Name = "cmbCenter";
            this.cmbCenter.SelectedIndex = -1;
            this.cmbCenter.SelectedItem = null;
            this.cmbCenter.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCenter.StyleDisabled")));
            this.cmbCenter.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCenter.StyleError")));
            this.cmbCenter.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCenter.StyleFocused")));
            this.cmbCenter.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbCenter.StyleNormal")));
            // 
            // lblToEmployee
            // 
            resources.ApplyResources(this.lblToEmployee, "lblToEmployee");
            this.lblToEmployee.Name = "lblToEmployee";
            // 
            // cmbDepartment
            // 
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.DbField = null;
            this.cmbDepartment.DroppedDown = false;
            this.cmbDepartment.InvalidateStyles = false;
            this.cmbDepartment.IsDbNullable = false;
            this.cmbDepartment.MaxDropDownItems = 8;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.SelectedIndex = -1;
            this.cmbDepartment.SelectedItem = null;
            this.cmbDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbDepartment.StyleDisabled")));
            this.cmbDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbDepartment.StyleError")));
            this.cmbDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbDepartment.StyleFocused")));
            this.cmbDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbDepartment.StyleNormal")));
            // 
            // cmbFromEmployee
            // 
            resources.ApplyResources(this.cmbFromEmployee, "cmbFromEmployee");
            this.cmbFromEmployee.DbField = null;
            this.cmbFromEmployee.DroppedDown = false;
            this.cmbFromEmployee.InvalidateStyles = false;
            this.cmbFromEmployee.IsDbNullable = false;
            this.cmbFromEmployee.MaxDropDownItems = 8;
            this.cmbFromEmployee.Name = "cmbFromEmployee";
            this.cmbFromEmployee.SelectedIndex = -1;
            this.cmbFromEmployee.SelectedItem = null;
            this.cmbFromEmployee.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbFromEmployee.StyleDisabled")));
            this.cmbFromEmployee.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbFromEmployee.StyleError")));
            this.cmbFromEmployee.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbFromEmployee.StyleFocused")));
            this.cmbFromEmployee.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbFromEmployee.StyleNormal")));
            this.cmbFromEmployee.SelectedIndexChanged += new System.EventHandler(this.cmbFromEmployee_SelectedIndexChanged);
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // cmbToEmployee
            // 
            resources.ApplyResources(this.cmbToEmployee, "cmbToEmployee");
            this.cmbToEmployee.DbField = null;
            this.cmbToEmployee.DroppedDown = false;
            this.cmbToEmployee.InvalidateStyles = false;
            this.cmbToEmployee.IsDbNullable = false;
            this.cmbToEmployee.MaxDropDownItems = 8;
            this.cmbToEmployee.Name = "cmbToEmployee";
            this.cmbToEmployee.SelectedIndex = -1;
            this.cmbToEmployee.SelectedItem = null;
            this.cmbToEmployee.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbToEmployee.StyleDisabled")));
            this.cmbToEmployee.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbToEmployee.StyleError")));
            this.cmbToEmployee.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbToEmployee.StyleFocused")));
            this.cmbToEmployee.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbToEmployee.StyleNormal")));
            // 
            // cmdSearchEmployee1
            // 
            resources.ApplyResources(this.cmdSearchEmployee1, "cmdSearchEmployee1");
            this.cmdSearchEmployee1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearchEmployee1.BackgroundTexture")));
            this.cmdSearchEmployee1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearchEmployee1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSearchEmployee1.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearchEmployee1.DropDownVisible = false;
            this.cmdSearchEmployee1.Icon = null;
            this.cmdSearchEmployee1.InvalidateStyles = false;
            this.cmdSearchEmployee1.Name = "cmdSearchEmployee1";
            this.cmdSearchEmployee1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSearchEmployee1.Click += new System.EventHandler(this.cmdSearchEmployee1_Click);
            // 
            // cmdSearchEmployee2
            // 
            resources.ApplyResources(this.cmdSearchEmployee2, "cmdSearchEmployee2");
            this.cmdSearchEmployee2.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearchEmployee2.BackgroundTexture")));
            this.cmdSearchEmployee2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearchEmployee2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSearchEmployee2.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearchEmployee2.DropDownVisible = false;
            this.cmdSearchEmployee2.Icon = null;
            this.cmdSearchEmployee2.InvalidateStyles = false;
            this.cmdSearchEmployee2.Name = "cmdSearchEmployee2";
            this.cmdSearchEmployee2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSearchEmployee2.Click += new System.EventHandler(this.cmdSearchEmployee2_Click);
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // lvItems
            // 
            resources.ApplyResources(this.lvItems, "lvItems");
            this.lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvItems.ColumnModel = this.cmItems;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HScroll = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvItems.TableModel = this.tmItems;
            this.lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvItems.VScroll = true;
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
            this.chCode.Width = 100;
            // 
            // chName
            // 
            this.chName.CanChangeVisibility = false;
            this.chName.DataType = XPTable.Editors.Input.Text;
            this.chName.Editable = false;
            this.chName.IsNullable = false;
            this.chName.MaximumWidth = 1024;
            this.chName.MaxLength = 255;
            this.chName.MinimumWidth = 16;
            this.chName.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chName, "chName");
            this.chName.Width = 373;
            // 
            // chDepartment
            // 
            this.chDepartment.CanChangeVisibility = false;
            this.chDepartment.DataType = XPTable.Editors.Input.Text;
            this.chDepartment.Editable = false;
            this.chDepartment.IsNullable = false;
            this.chDepartment.MaximumWidth = 1024;
            this.chDepartment.MaxLength = 255;
            this.chDepartment.MinimumWidth = 16;
            this.chDepartment.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chDepartment, "chDepartment");
            this.chDepartment.Width = 150;
            // 
            // chCenter
            // 
            this.chCenter.CanChangeVisibility = false;
            this.chCenter.DataType = XPTable.Editors.Input.Text;
            this.chCenter.Editable = false;
            this.chCenter.IsNullable = false;
            this.chCenter.MaximumWidth = 1024;
            this.chCenter.MaxLength = 255;
            this.chCenter.MinimumWidth = 16;
            this.chCenter.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chCenter, "chCenter");
            this.chCenter.Width = 150;
            // 
            // tmItems
            // 
            this.tmItems.RowHeight = 25;
            // 
            // gbNewLocation
            // 
            resources.ApplyResources(this.gbNewLocation, "gbNewLocation");
            this.gbNewLocation.BackColor = System.Drawing.Color.Transparent;
            this.gbNewLocation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbNewLocation.BackgroundTexture")));
            this.gbNewLocation.Controls.Add(this.lblNewDepartment);
            this.gbNewLocation.Controls.Add(this.lblNewCenter);
            this.gbNewLocation.Controls.Add(this.cmbNewCenter);
            this.gbNewLocation.Controls.Add(this.cmbNewDepartment);
            this.gbNewLocation.HeaderPosition = DrasaNix.Enums.HeaderPosition.Bottom;
            this.gbNewLocation.HeaderSize = 20;
            this.gbNewLocation.Icon = null;
            this.gbNewLocation.InvalidateStyles = false;
            this.gbNewLocation.Name = "gbNewLocation";
            this.gbNewLocation.StyleDisabled.Body.Angle = 90;
            this.gbNewLocation.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbNewLocation.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbNewLocation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbNewLocation.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbNewLocation.StyleDisabled.BorderWidth = 0;
            this.gbNewLocation.StyleDisabled.Header.Angle = 90;
            this.gbNewLocation.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbNewLocation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbNewLocation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbNewLocation.StyleDisabled.ShowSeparator = false;
            this.gbNewLocation.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbNewLocation.StyleNormal.Body.Angle = 90;
            this.gbNewLocation.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbNewLocation.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbNewLocation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbNewLocation.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbNewLocation.StyleNormal.BorderWidth = 0;
            this.gbNewLocation.StyleNormal.Header.Angle = 90;
            this.gbNewLocation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbNewLocation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbNewLocation.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbNewLocation.StyleNormal.ShowSeparator = false;
            this.gbNewLocation.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbNewLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNewDepartment
            // 
            resources.ApplyResources(this.lblNewDepartment, "lblNewDepartment");
            this.lblNewDepartment.Name = "lblNewDepartment";
            // 
            // lblNewCenter
            // 
            resources.ApplyResources(this.lblNewCenter, "lblNewCenter");
            this.lblNewCenter.Name = "lblNewCenter";
            // 
            // cmbNewCenter
            // 
            resources.ApplyResources(this.cmbNewCenter, "cmbNewCenter");
            this.cmbNewCenter.DbField = null;
            this.cmbNewCenter.DroppedDown = false;
            this.cmbNewCenter.InvalidateStyles = false;
            this.cmbNewCenter.IsDbNullable = false;
            this.cmbNewCenter.MaxDropDownItems = 8;
            this.cmbNewCenter.Name = "cmbNewCenter";
            this.cmbNewCenter.SelectedIndex = -1;
            this.cmbNewCenter.SelectedItem = null;
            this.cmbNewCenter.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewCenter.StyleDisabled")));
            this.cmbNewCenter.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewCenter.StyleError")));
            this.cmbNewCenter.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewCenter.StyleFocused")));
            this.cmbNewCenter.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewCenter.StyleNormal")));
            // 
            // cmbNewDepartment
            // 
            resources.ApplyResources(this.cmbNewDepartment, "cmbNewDepartment");
            this.cmbNewDepartment.DbField = null;
            this.cmbNewDepartment.DroppedDown = false;
            this.cmbNewDepartment.InvalidateStyles = false;
            this.cmbNewDepartment.IsDbNullable = false;
            this.cmbNewDepartment.MaxDropDownItems = 8;
            this.cmbNewDepartment.Name = "cmbNewDepartment";
            this.cmbNewDepartment.SelectedIndex = -1;
            this.cmbNewDepartment.SelectedItem = null;
            this.cmbNewDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewDepartment.StyleDisabled")));
            this.cmbNewDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewDepartment.StyleError")));
            this.cmbNewDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewDepartment.StyleFocused")));
            this.cmbNewDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("cmbNewDepartment.StyleNormal")));
            // 
            // frmEmpleadosReubicar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbNewLocation);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.lvItems);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmEmpleadosReubicar";
            this.ShowInTaskbar = false;
            this.gbSelection.ResumeLayout(false);
            this.gbSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).EndInit();
            this.gbNewLocation.ResumeLayout(false);
            this.gbNewLocation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
