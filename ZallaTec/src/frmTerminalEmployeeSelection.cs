/*
 * Lets the user filter employees by department, center and code range, tick them in a checkbox
 * table, and send a create/update or delete order for them to the devices through the main form's
 * communications. One shared form instance lives in a static field: Open and GetInstance create it
 * on demand, and ClearInstance or a completed accept drop it. When loading completes, the combos
 * are filled first and then the table, and each step runs only if the previous one succeeded.
 * Refresh reloads the table, with SetConditions turning the combo selections into a WHERE clause.
 * AcceptMethod reads the ticked rows by cell position, so it depends on the cell order that
 * LoadEmployees builds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NorreTra;
using TelneBex;
using TelneBex.Communication;
using TelneBex.Forms;
using NorreTra.Communication;
using NorreTra.Databases;

using BD;
using DrasaNix.Enums;
using XPTable.Models;
using ZallaTec.Idioma;
using DrasaNix;
using Utils;
using CommonData.Communications.StandaloneSDK;
using Communication;
using Communication.DeviceClasses;
using System.IO;
using CommonData.Devices;
using CommonData.AccessSettings;
using Stimulsoft.Base;

namespace ZallaTec
{
	public class frmTerminalEmployeeSelection : EnterpriseTemplate
	{
		#region Members
		#region Public members
		
		/// <summary>
		/// Set by the caller before accepting: CreateUpdateEmployees takes the create/update branch
		/// of AcceptMethod, any other value takes the delete branch, and the value is passed on
		/// inside DeviceCommands.
		/// </summary>
		public Orders Order;
		#endregion

		#region Private members
		/// <summary>
		/// Shared by Open and GetInstance so repeated opens reuse one form; set back to null by
		/// ClearInstance and after a completed accept.
		/// </summary>
		private static frmTerminalEmployeeSelection m_instance;
		private System.ComponentModel.IContainer components;
		private LiteTable lvEmpleados;
		/// <summary>
		/// LoadEmployees gives each row seven cells: code with checkbox, name, card, alias,
		/// password, privileges and profile id. cmEmployees defines only the first six columns, so
		/// the profile id is carried in the row for AcceptMethod without being shown.
		/// </summary>
		private TableModel tmEmployees;
		private ColumnModel cmEmployees;
		private CheckBoxColumn chCode;
		private TextColumn chNombre;
		private LiteGroup gbSeleccion;
		private LiteComboBox cmbDepartment;
		private Label lblCenter;
		private Label lblDepartment;
		private Label lblToEmployee;
		private Label lblFromEployee;
		private LiteComboBox cmbCenter;
		private TextColumn chAlias;
		private TextColumn chPassword;
		private TextColumn chCard;
		private TextColumn chPrivilegios;
		private LiteButton cmdAccept;
		private LiteButton cmdCancel;
		private LiteButton cmdRefresh;
		private CheckBox m_chkEmployee;
		private ComboPlusSearchButton cmbToEmployee;
		private ComboPlusSearchButton cmbFromEmployee;
		#endregion
		#endregion
		#region Custom Methods

		/// <summary>
		/// Method to show the form, if no instance this create one
		/// </summary>
		public static void Open()
		{
			CreateInstance();

			// Modal variant; it reuses an existing instance instead of building a new one.
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Method to show the form, if no instance this create one
		/// </summary>
		/// <param name="parent">Parent form</param>
		public static void Open(Form parent)
		{
			CreateInstance();

			// Non-modal MDI variant; Activate brings an already open instance to the front.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Private method to create the instance of the object
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmTerminalEmployeeSelection();
			}
		}

		/// <summary>
		/// Method to get the form instance
		/// </summary>
		/// <returns>Form instance</returns>
		public static frmTerminalEmployeeSelection GetInstance()
		{
			CreateInstance();
			return m_instance;
		}


		/// <summary>
		/// Clear instance
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}
		#endregion
		#region Constructor

		public frmTerminalEmployeeSelection()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Label wording comes from Template so it matches the configured names for centers and
			// departments.
			lblCenter.Text = Template.centerLabel + ":";
			lblDepartment.Text = Template.departmentLabel + ":";
		}
		#endregion
		#region Private methods
        private List<StandaloneSDKEmployee> GetEmployeesFromView()
        {
			var lEmployees = new List<StandaloneSDKEmployee>();

			for (var ctr = 0; ctr < tmEmployees.Rows.Count; ctr++)
			{
				if (tmEmployees[ctr, 0].Checked)
				{
					var lEmployee = new StandaloneSDKEmployee()
					{
						EmployeeID = tmEmployees[ctr, 0].Text,
						Alias = tmEmployees[ctr, 3].Text,
						Password = tmEmployees[ctr, 4].Text,
						Privileges = Conversor.StringToInt(tmEmployees[ctr, 5].Text),
						Enabled = true
					};
					lEmployees.Add(lEmployee);
				}

			}
			return lEmployees;
        }

        private void AcceptMethod()
		{
			// lRes tracks database or state failures; lReturn is false only when the user declines
			// the delete, which keeps the form open without showing an error.
			bool lRes = true;
			bool lReturn = true;
			if (this.Order == Orders.CreateUpdateEmployees)
			{
				//Preparacion de lista de empleados
				var lEmployeesToRemote = new List<EmployeeDeviceInfo>();
				var lStateManager = new StatesManager(Template.companyId);
				// Because the loop tests lRes, the first employee whose state loading fails stops
				// the loop, and the remaining rows are not processed.
				for (int ctrEmployee = 0; lRes && ctrEmployee < tmEmployees.Rows.Count; ctrEmployee++)
				{
					if (tmEmployees[ctrEmployee, 0].Checked)
					{
						// Collections start empty rather than null before the StatesManager calls
						// below, and the row cells are read by position: 0 code, 2 card, 3 alias,
						// 4 password, 5 privileges, 6 profile id.
						var lEmployeeNew = new EmployeeDeviceInfo(Template.companyId, null)
						{
							Fingerprints = new List<BrabeTro.FingerprintTemplate>(),
							Biometries = new List<BrabeTro.BiometryTemplate>(),
							AccessConfiguration = new Dictionary<string, UserAccessSettings>(),
							Code = tmEmployees[ctrEmployee, 0].Text,
							Card = tmEmployees[ctrEmployee, 2].Text,
							Alias = tmEmployees[ctrEmployee, 3].Text,
							Password = tmEmployees[ctrEmployee, 4].Text,
							Privileges = Conversor.StringToInt(tmEmployees[ctrEmployee, 5].Text),
							ProfileId = tmEmployees[ctrEmployee, 6].Text,
							Enabled = true
						};
						
						// The setters run in a fixed order, and each one runs only while every
						// earlier one has succeeded.
						if (lRes)
						{
							lRes = lStateManager.SetAccessSettings(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetOverwriteFingerprint(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetFingerprints(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetFaces(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetBiometries(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetNoAccessDays(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetPhoto(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetActive(lEmployeeNew);
						}
						if (lRes)
						{
							lRes = lStateManager.SetHiringDismissals(lEmployeeNew);
						}
						// The employee is added even after a failed setter, but in that case lRes
						// is false and the list is never sent.
						lEmployeesToRemote.Add(lEmployeeNew);
					}
				}
				if (lRes)
				{
					//Se envía a comunicaciones
					frmMain.GetInstance().LaunchCommunications(new DeviceCommands(this.Order, lEmployeesToRemote));
				}
			}
			else
			{
				// Orders.DeleteEmployees
				if (MessageBox.Show(MessageBoxText.DeleteUsers, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					//Preparacion de lista de empleados
					List<string> lEmployeesToRemove = new List<string>();
					for (int ctrEmployee = 0; ctrEmployee < tmEmployees.Rows.Count; ctrEmployee++)
					{
						if (tmEmployees[ctrEmployee, 0].Checked)
						{
							lEmployeesToRemove.Add(tmEmployees[ctrEmployee, 0].Text);
						}
					}
					//Se envía a comunicaciones
					frmMain.GetInstance().LaunchCommunications(new DeviceCommands(this.Order, lEmployeesToRemove));
				}
				else
				{
					lReturn = false;
				}
			}
			//Mensaje de error
			if (!lRes)
			{
				// Any failure shows the database error and returns, leaving the form open so the
				// user can retry.
				MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (lReturn)
			{
				// Clearing the field after Close makes the next Open build a fresh form.
				Close();
				m_instance = null;
			}
		}

		/// <summary>
		/// Method to load employee combos
		/// </summary>
		/// <returns>Returns true if operation has no errors, otherwise returns false</returns>
		private bool LoadEmployeeCombos()
		{
			ImageComboItem[] lComboItems;
			// The combos are rebuilt whether or not the lookup succeeded; its result is only
			// returned at the end.
			bool lRes = ComboManager.GetEmployeeComboItems(out lComboItems);
			//Carga de combos
			cmbFromEmployee.Clear();
			cmbToEmployee.Clear();
			//Se ponen Todos y Nadie
			cmbFromEmployee.AddItem(Miscelanea.All, "Todos");
			cmbToEmployee.AddItem(Miscelanea.None, "None");
			//Se ponen empleados
			cmbFromEmployee.AddRange(lComboItems);
			cmbToEmployee.AddRange(lComboItems);
			if (ComboManager.CanOnlySeeMyself)
			{
				// A user limited to themselves gets From fixed to their own code and To fixed at
				// "none", which SetConditions turns into a single-code filter; both combos are
				// locked.
				cmbFromEmployee.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
				cmbToEmployee.SelectedIndex = 0;
				cmbFromEmployee.Enabled = false;
				cmbToEmployee.Enabled = false;
			}
			else
			{
				cmbFromEmployee.SelectedIndex = 0;
				cmbToEmployee.SelectedIndex = 0;
			}
			return lRes;
		}

		/// <summary>
		/// Method to load departments from database
		/// </summary>
		/// <returns>Returns true if operation has no errors, otherwise returns false</returns>
		private bool LoadDepartments()
		{
			// The "all" item goes in at index 0 before the database items, which is why
			// SetConditions treats only SelectedIndex > 0 as a real department.
			cmbDepartment.AddItem(Miscelanea.All, "Todos");
			return ComboManager.FillCombo(cmbDepartment, false, ComboItems.DepartmentOrLocation);
		}

		/// <summary>
		/// Method to load centers from database
		/// </summary>
		/// <returns>Returns true if operation has no errors, otherwise returns false</returns>
		private bool LoadCenters()
		{
			// Same index 0 "all" convention as the department combo.
			cmbCenter.AddItem(Miscelanea.All, "Todos");
			return ComboManager.FillCombo(cmbCenter, false, ComboItems.Center);
		}

		/// <summary>
		/// Method to load employees from database
		/// </summary>
		/// <returns>Returns true if operation has no errors, otherwise returns false</returns>
		private bool LoadEmployees()
		{
			//Carga de empleados
			string lConditions = SetConditions();
			// The company id is appended to the table name, and the conditions are either empty or
			// start with WHERE. For example, company 3 with no filters reads from EMPLEADOS3
			// ordered by Codigo.
			IDB lEmployeesDB = IDB.Create(string.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, Alias, IdUbicacion, IdCentro, Password, Privilegios, IdPerfil FROM EMPLEADOS{0} {1} ORDER BY Codigo",
				Template.companyId, lConditions));
			// Rows are cleared before reading, so a failed query leaves the table empty.
			tmEmployees.Rows.Clear();
			while (lEmployeesDB.Read())
			{
				// Rows are filtered by the user's privileges in memory, after the SQL filter.
				if (Privileges.IsInEmployees(lEmployeesDB.GetString("Codigo")))
				{
					// The code cell is created checked, matching the select-all checkbox, which
					// starts checked, so every loaded row begins selected.
					Cell[] lCells = new Cell[7]
					{
						new Cell(lEmployeesDB.GetString("Codigo"), true),
						new Cell(IEmployeeManager.ParseEmployeeName(lEmployeesDB.GetString("Nombre"), lEmployeesDB.GetString("Apellidos"))),
						new Cell(lEmployeesDB.GetString("Tarjeta")),
						new Cell(lEmployeesDB.GetString("Alias")),
						new Cell(lEmployeesDB.GetString("Password")),
						new Cell(lEmployeesDB.GetData("Privilegios").ToString()),
						new Cell(lEmployeesDB.GetString("IdPerfil"))
					};
					Row lRow = new Row(lCells);
					tmEmployees.Rows.Add(lRow);
				}
			}
			lEmployeesDB.CloseReader();
			// Success is judged from HasErrors after the reader is closed.
			return !lEmployeesDB.HasErrors;
		}

		/// <summary>
		/// Method to escape a value to be written inside a quoted sql literal
		/// </summary>
		/// <param name="value">Value to escape</param>
		/// <returns>Returns the escaped value</returns>
		private static string EscapeSqlValue(object value)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal, for
			// example O'Neil becomes O''Neil. A null value converts to an empty string.
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// Method to set sql filter conditions
		/// </summary>
		/// <returns>Returns the filter conditions</returns>
		private string SetConditions()
		{
			// Clauses are joined with AND, and the WHERE prefix is added only if at least one
			// clause exists. Example: department D1, center "all", From E005 and To E010 gives
			// "WHERE IdUbicacion = 'D1' AND  Codigo >= 'E005' AND Codigo <= 'E010' ".
			string lConditions = string.Empty;
			if (cmbDepartment.SelectedIndex > 0)
			{
				lConditions = string.Format("IdUbicacion = '{0}' ",
					EscapeSqlValue(cmbDepartment.SelectedKey));
			}
			if (cmbCenter.SelectedIndex > 0)
			{
				if (lConditions != string.Empty)
				{
					lConditions += "AND ";
				}
				lConditions += string.Format("IdCentro = '{0}' ",
					EscapeSqlValue(cmbCenter.SelectedKey));
			}
			if (cmbFromEmployee.SelectedIndex > 0)
			{
				if (lConditions != string.Empty)
				{
					lConditions += "AND ";
				}
				// To at index 0 ("none") means an exact code match; otherwise the filter is an
				// inclusive range from From to To, compared as text.
				if (cmbToEmployee.SelectedIndex == 0)
				{
					lConditions = string.Format("{0} Codigo = '{1}' ",
						lConditions, EscapeSqlValue(cmbFromEmployee.SelectedKey));
				}
				else
				{
					lConditions = string.Format("{0} Codigo >= '{1}' AND Codigo <= '{2}' ",
						lConditions, EscapeSqlValue(cmbFromEmployee.SelectedKey), EscapeSqlValue(cmbToEmployee.SelectedKey));
				}
			}

			if (lConditions != string.Empty)
			{
				lConditions = "WHERE " + lConditions;
			}
			return lConditions;
		}

		/// <summary>
		/// Method to calculate if an employee is enabled or not
		/// </summary>
		/// <param name="employee">Employee to calculate</param>
		/// <returns>Returns true if operation has no errors, otherwise returns false</returns>
		private bool CalculateEmployeeEnable(ref EmployeeDeviceInfo employee)
		{
			IDB lDbDismissals = IDB.Create();
			lDbDismissals.Query("SELECT Count(*) Cuantos FROM EMPLEADOS_ALTABAJA[c] where IdEmpleado = '" + EscapeSqlValue(employee.Code) +
				"' and Fecha < SYSDATE()");
			if (lDbDismissals.Read())
			{
				lDbDismissals.GetInt("Cuantos", 0);
			}
			lDbDismissals.CloseReader();
			if (lDbDismissals.HasErrors)
			{
				return false;
			}
			lDbDismissals.Query("SELECT Count(*) Cuantos FROM EMPLEADOS_ALTABAJA[c] where IdEmpleado = '" + EscapeSqlValue(employee.Code) +
				"' and Fecha = SYSDATE()");
			if (lDbDismissals.Read())
			{
				lDbDismissals.GetInt("Cuantos", 0);
			}
			lDbDismissals.CloseReader();
			if (lDbDismissals.HasErrors)
			{
				return false;
			}
			employee.Enabled = ((lDbDismissals.GetInt("Cuantos", 0) % 2) == 1);
			return (!lDbDismissals.HasErrors);
		}
		#endregion
		#region Events

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Reloads with the current filters; this also re-ticks every row and drops any manual
		/// unticking.
		/// </summary>
		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			if (!LoadEmployees())
			{
				MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdAccept_Click(object sender, EventArgs e)
		{
			AcceptMethod();
		}

		/// <summary>
		/// Choosing "all" in From resets To to "none" and disables it, so a range always needs a
		/// concrete starting code.
		/// </summary>
		private void cmbFromEmployee_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbFromEmployee.SelectedIndex == 0)
			{
				cmbToEmployee.SelectedIndex = 0;
			}
			cmbToEmployee.Enabled = (cmbFromEmployee.SelectedIndex != 0);
		}

		/// <summary>
		/// A failing step skips the later ones and shows no message; the user can press Refresh to
		/// retry the table load.
		/// </summary>
		private void frmTerminalEmployeeSelection_LoadComplete(object sender, EventArgs e)
		{
			bool lRes = LoadEmployeeCombos();
			if (lRes)
			{
				lRes = LoadDepartments();
			}
			if (lRes)
			{
				lRes = LoadCenters();
			}
			if (lRes)
			{
				lRes = LoadEmployees();
			}
		}

		/// <summary>
		/// Applies the checkbox state to every loaded row; rows loaded later start checked whatever
		/// the box shows.
		/// </summary>
		private void m_chkEmployee_CheckedChanged(object sender, EventArgs e)
		{
			for (int ctr = 0; ctr < tmEmployees.Rows.Count; ctr++)
			{
				tmEmployees[ctr, 0].Checked = m_chkEmployee.Checked;
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean the resources being used.
		/// </summary>
		/// <param name="disposing">true if the managed resources should be discarded; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released here; base.Dispose still runs in both cases.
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
		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalEmployeeSelection));
			this.lvEmpleados = new DrasaNix.LiteTable();
			this.cmEmployees = new XPTable.Models.ColumnModel();
			this.chCode = new XPTable.Models.CheckBoxColumn();
			this.chNombre = new XPTable.Models.TextColumn();
			this.chCard = new XPTable.Models.TextColumn();
			this.chAlias = new XPTable.Models.TextColumn();
			this.chPassword = new XPTable.Models.TextColumn();
			this.chPrivilegios = new XPTable.Models.TextColumn();
			this.tmEmployees = new XPTable.Models.TableModel();
			this.gbSeleccion = new DrasaNix.LiteGroup();
			this.cmbToEmployee = new TelneBex.Forms.ComboPlusSearchButton();
			this.cmbFromEmployee = new TelneBex.Forms.ComboPlusSearchButton();
			this.lblCenter = new System.Windows.Forms.Label();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.lblToEmployee = new System.Windows.Forms.Label();
			this.lblFromEployee = new System.Windows.Forms.Label();
			this.cmbCenter = new DrasaNix.LiteComboBox();
			this.cmbDepartment = new DrasaNix.LiteComboBox();
			this.cmdRefresh = new DrasaNix.LiteButton();
			this.cmdAccept = new DrasaNix.LiteButton();
			this.cmdCancel = new DrasaNix.LiteButton();
			this.m_chkEmployee = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.lvEmpleados)).BeginInit();
			this.gbSeleccion.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvEmpleados
			// 
			this.lvEmpleados.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvEmpleados, "lvEmpleados");
			this.lvEmpleados.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvEmpleados.ColumnModel = this.cmEmployees;
			this.lvEmpleados.FullRowSelect = true;
			this.lvEmpleados.HScroll = false;
			this.lvEmpleados.Name = "lvEmpleados";
			this.lvEmpleados.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvEmpleados.TableModel = this.tmEmployees;
			this.lvEmpleados.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvEmpleados.VScroll = true;
			// 
			// cmEmployees
			// 
			this.cmEmployees.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre,
            this.chCard,
            this.chAlias,
            this.chPassword,
            this.chPrivilegios});
			this.cmEmployees.HeaderHeight = 28;
			// 
			// chCode
			// 
			this.chCode.CanChangeVisibility = false;
			this.chCode.MaximumWidth = 1024;
			this.chCode.MinimumWidth = 80;
			resources.ApplyResources(this.chCode, "chCode");
			// 
			// chNombre
			// 
			this.chNombre.CanChangeVisibility = false;
			this.chNombre.DataType = XPTable.Editors.Input.Characters;
			this.chNombre.Editable = false;
			this.chNombre.IsNullable = false;
			this.chNombre.MaximumWidth = 623;
			this.chNombre.MaxLength = 255;
			this.chNombre.MinimumWidth = 200;
			this.chNombre.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chNombre, "chNombre");
			// 
			// chCard
			// 
			this.chCard.CanChangeVisibility = false;
			this.chCard.DataType = XPTable.Editors.Input.Characters;
			this.chCard.IsNullable = false;
			this.chCard.MaximumWidth = 1024;
			this.chCard.MaxLength = 255;
			this.chCard.MinimumWidth = 16;
			this.chCard.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chCard, "chCard");
			this.chCard.Visible = false;
			// 
			// chAlias
			// 
			this.chAlias.CanChangeVisibility = false;
			this.chAlias.DataType = XPTable.Editors.Input.Characters;
			this.chAlias.IsNullable = false;
			this.chAlias.MaximumWidth = 1024;
			this.chAlias.MaxLength = 255;
			this.chAlias.MinimumWidth = 16;
			this.chAlias.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chAlias, "chAlias");
			this.chAlias.Visible = false;
			// 
			// chPassword
			// 
			this.chPassword.CanChangeVisibility = false;
			this.chPassword.DataType = XPTable.Editors.Input.Characters;
			this.chPassword.IsNullable = false;
			this.chPassword.MaximumWidth = 1024;
			this.chPassword.MaxLength = 255;
			this.chPassword.MinimumWidth = 16;
			this.chPassword.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chPassword, "chPassword");
			this.chPassword.Visible = false;
			// 
			// chPrivilegios
			// 
			this.chPrivilegios.CanChangeVisibility = false;
			this.chPrivilegios.DataType = XPTable.Editors.Input.Characters;
			this.chPrivilegios.IsNullable = false;
			this.chPrivilegios.MaximumWidth = 1024;
			this.chPrivilegios.MaxLength = 255;
			this.chPrivilegios.MinimumWidth = 16;
			this.chPrivilegios.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chPrivilegios, "chPrivilegios");
			this.chPrivilegios.Visible = false;
			// 
			// tmEmployees
			// 
			this.tmEmployees.RowHeight = 25;
			// 
			// gbSeleccion
			// 
			resources.ApplyResources(this.gbSeleccion, "gbSeleccion");
			this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
			this.gbSeleccion.BackgroundTexture = Properties.Resources.noise;
			this.gbSeleccion.Controls.Add(this.cmbToEmployee);
			this.gbSeleccion.Controls.Add(this.cmbFromEmployee);
			this.gbSeleccion.Controls.Add(this.lblCenter);
			this.gbSeleccion.Controls.Add(this.lblDepartment);
			this.gbSeleccion.Controls.Add(this.lblToEmployee);
			this.gbSeleccion.Controls.Add(this.lblFromEployee);
			this.gbSeleccion.Controls.Add(this.cmbCenter);
			this.gbSeleccion.Controls.Add(this.cmbDepartment);
			this.gbSeleccion.Controls.Add(this.cmdRefresh);
			this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbSeleccion.HeaderSize = 20;
			this.gbSeleccion.Icon = null;
			this.gbSeleccion.InvalidateStyles = false;
			this.gbSeleccion.Name = "gbSeleccion";
			this.gbSeleccion.StyleDisabled.Body.Angle = 90;
			this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Complete;
			this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbSeleccion.StyleDisabled.BorderWidth = 0;
			this.gbSeleccion.StyleDisabled.Header.Angle = 90;
			this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Complete;
			this.gbSeleccion.StyleDisabled.ShowSeparator = false;
			this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbSeleccion.StyleNormal.Body.Angle = 90;
			this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Complete;
			this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbSeleccion.StyleNormal.BorderWidth = 0;
			this.gbSeleccion.StyleNormal.Header.Angle = 90;
			this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Complete;
			this.gbSeleccion.StyleNormal.ShowSeparator = false;
			this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbToEmployee
			// 
			this.cmbToEmployee.DbField = null;
			this.cmbToEmployee.IsDbNullable = false;
			resources.ApplyResources(this.cmbToEmployee, "cmbToEmployee");
			this.cmbToEmployee.Name = "cmbToEmployee";
			// 
			// cmbFromEmployee
			// 
			this.cmbFromEmployee.DbField = null;
			this.cmbFromEmployee.IsDbNullable = false;
			resources.ApplyResources(this.cmbFromEmployee, "cmbFromEmployee");
			this.cmbFromEmployee.Name = "cmbFromEmployee";
			// 
			// lblCenter
			// 
			resources.ApplyResources(this.lblCenter, "lblCenter");
			this.lblCenter.Name = "lblCenter";
			// 
			// lblDepartment
			// 
			resources.ApplyResources(this.lblDepartment, "lblDepartment");
			this.lblDepartment.Name = "lblDepartment";
			// 
			// lblToEmployee
			// 
			resources.ApplyResources(this.lblToEmployee, "lblToEmployee");
			this.lblToEmployee.Name = "lblToEmployee";
			// 
			// lblFromEployee
			// 
			resources.ApplyResources(this.lblFromEployee, "lblFromEployee");
			this.lblFromEployee.Name = "lblFromEployee";
			// 
			// cmbCenter
			// 
			resources.ApplyResources(this.cmbCenter, "cmbCenter");
			this.cmbCenter.Corners.BottomLeft = 3;
			this.cmbCenter.Corners.BottomRight = 3;
			this.cmbCenter.Corners.TopLeft = 3;
			this.cmbCenter.Corners.TopRight = 3;
			this.cmbCenter.DbField = null;
			this.cmbCenter.DroppedDown = false;
			this.cmbCenter.InvalidateStyles = false;
			this.cmbCenter.IsDbNullable = false;
			this.cmbCenter.MaxDropDownItems = 8;
			this.cmbCenter.Name = "cmbCenter";
			this.cmbCenter.SelectedIndex = -1;
			this.cmbCenter.SelectedItem = null;
			this.cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbCenter.StyleDisabled.BorderWidth = 2;
			this.cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Complete;
			this.cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbCenter.StyleError.BorderWidth = 2;
			this.cmbCenter.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.Complete;
			this.cmbCenter.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.cmbCenter.StyleFocused.BorderWidth = 2;
			this.cmbCenter.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Complete;
			this.cmbCenter.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbCenter.StyleNormal.BorderWidth = 2;
			this.cmbCenter.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Complete;
			this.cmbCenter.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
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
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdCancel.DropDownVisible = false;
			this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.cmdCancel.InvalidateStyles = false;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// m_chkEmployee
			// 
			resources.ApplyResources(this.m_chkEmployee, "m_chkEmployee");
			this.m_chkEmployee.BackColor = System.Drawing.Color.Transparent;
			this.m_chkEmployee.Checked = true;
			this.m_chkEmployee.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkEmployee.Name = "m_chkEmployee";
			this.m_chkEmployee.UseVisualStyleBackColor = false;
			this.m_chkEmployee.CheckedChanged += new System.EventHandler(this.m_chkEmployee_CheckedChanged);
			// 
			// frmTerminalEmployeeSelection
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_chkEmployee);
			this.Controls.Add(this.gbSeleccion);
			this.Controls.Add(this.lvEmpleados);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.MaximizeBox = false;
			this.Name = "frmTerminalEmployeeSelection";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmTerminalEmployeeSelection_LoadComplete);
			((System.ComponentModel.ISupportInitialize)(this.lvEmpleados)).EndInit();
			this.gbSeleccion.ResumeLayout(false);
			this.gbSeleccion.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
