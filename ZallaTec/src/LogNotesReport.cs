/*
 * Builds the filter panel for a report on changes to punch records: an employee range, a center, a
 * department, who made the edit, and two optional date ranges. AddSettings writes each choice as a
 * named key/value setting, and FillDataInView reads the same keys back when LoadReport restores a
 * saved report. ClearScreen starts a new report and applies the user's privileges, which pin and
 * lock some combos. The combo loaders put an "All" or "None" entry at index 0, and the defaults
 * and the enabling of m_cmbEmpTo depend on that entry.
 */
using System;
using System.Windows.Forms;
using TelneBex;
using TelneBex.Idioma;
using NorreTra.Reports;
using Shared.Common;
using ExtensionMethods;
using Stimulsoft.Report;
using DrasaNix;
using TelneBex.Reports;
using TelneBex.Forms;

namespace ZallaTec
{
	public class LogNotesReport : ReportSelectionControl
	{
		#region Constants

		private const string user_dateKey = "{0};{1}";
		/// <summary>
		/// This is also the column count. ClearScreen makes every column with a lower index
		/// visible, so each of the 3 columns starts visible.
		/// </summary>
		private const int firstCustomColumn = 3;

		#endregion Constants

		#region Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion Fields

		#region Constructor

		public LogNotesReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion Constructor

		#region Properties

		public override int ColumnCount
		{
			get
			{
				// The report has exactly firstCustomColumn (3) columns; ClearScreen sizes ViewCols
				// from this value.
				return firstCustomColumn;
			}
		}

		public override EnumReports ReportTag
		{
			get { return NorreTra.Reports.EnumReports.LogNotesReport ; }
		}

		/// <summary>
		/// This reads the text box live, so it returns unsaved edits to the title, not the stored
		/// title.
		/// </summary>
		public override string Title
		{
			get { return m_txtTitle.Text; }
		}

		#endregion

		#region Save & Load
		public override bool Save()
		{
			// Title and owner are set before the settings are added, so SaveReport writes them
			// with the report.
			m_currentReport.Title = m_txtTitle.Text;
			m_currentReport.OwnerId = UserInfo.Id;
			this.AddSettings();
			// The settings are added after the title and owner and before SaveReport, and
			// SaveReport's result is returned unchanged.
			return m_currentReport.SaveReport();
		}

		//Envio en los settings toda la informacion que necesito para generar el reporte
		public override void AddSettings()
		{
			// The orientation is stored as the enum's integer value written as text.
			AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
			// Each combo stores its selected key rather than its display text. With "All" chosen,
			// "Desde" stores "All"; with the end combo left on its first entry, "Hasta" stores
			// "None".
			AddSettingToReport("Desde", this.m_cmbEmpFrom.SelectedKey);
			AddSettingToReport("Hasta", this.m_cmbEmpTo.SelectedKey);
			AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
			AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
			AddSettingToReport("Quien", this.m_cmbWhoModifiedIt.SelectedKey);
			// The dates are saved even when a range is unchecked. The "VerFichaje..." flags tell
			// whether each range applies.
			AddSettingToReport("VerFichajePorModificacion", this.m_chkPunchModifiedFrom.Checked.ToStringExt());
			AddSettingToReport("ModificadoDesde", this.m_dtpPunchModifiedFrom.Value.ToDatabaseString());
			AddSettingToReport("ModificadoHasta", this.m_dtpPunchModifiedTo.Value.ToDatabaseString());
			AddSettingToReport("VerFichajePorFecha", this.m_chkPunchDateFrom.Checked.ToStringExt());
			AddSettingToReport("FichajeDesde", this.m_dtpPunchDateFrom.Value.ToDatabaseString());
			AddSettingToReport("FichajeHasta", this.m_dtpPunchDateTo.Value.ToDatabaseString());
		}

		public override void LoadReport(string reportId)
		{
			try
			{
				m_currentReport = m_reportManager.LoadReport(reportId);
				// Clearing newRecord marks this as an existing report, so a later Save works on
				// the loaded one instead of creating a new one.
				this.newRecord = false;
				this.m_txtTitle.Text = m_currentReport.Title;
				// Settings are applied one at a time in stored order. If one fails, the settings
				// before it stay applied and the rest are skipped by the catch.
				foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
				{
					this.FillDataInView(setting);
				}
			}
			catch (Exception ex)
			{
				// Any load or restore failure is shown to the user and not thrown. This needs a
				// parent form, because its title is used as the caption.
				MessageBox.Show(ex.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Cargador del reporte guadado en la base de datos.
		/// </summary>
		/// <param name="setting">Setting individual capturado desde la base de datos.</param>
		protected void FillDataInView(SingleReportSetting setting)
		{
			// Keys match the names written by AddSettings. Keys with no case here, such as
			// "OrientacionPapel", are ignored.
			switch (setting.Field)
			{
				case "Desde":
					// A user who may only see themself keeps the fixed range set by ClearScreen.
					if (this.ComboManager.CanOnlySeeMyself)
						break;
					this.m_cmbEmpFrom.SelectItem(setting.Value);
					break;
				case "Hasta":
					if (this.ComboManager.CanOnlySeeMyself)
						break;
					this.m_cmbEmpTo.SelectItem(setting.Value);
					break;
				case "Quien":
					this.m_cmbWhoModifiedIt.SelectItem(setting.Value);
					break;
				case "Centro":
					// Users limited to their own center keep that center; a saved report from
					// another user cannot widen the filter.
					if (Privileges.ActivePrivileges.CanSeeEmployeesCenter && setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
						break;
					this.m_cmbCenter.SelectItem(setting.Value);
					break;
				case "Departamento":
					// This works the same way as the center check, for the department.
					if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment && setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
						break;
					this.m_cmbDepartment.SelectItem(setting.Value);
					break;
				case "VerFichajePorModificacion":
					// The stored flag is parsed with ToBool. Changing Checked raises
					// CheckedChanged, so the matching date pickers are enabled or disabled to
					// match the flag.
					this.m_chkPunchModifiedFrom.Checked = setting.Value.ToBool();
					break;
				case "ModificadoDesde":
					this.m_dtpPunchModifiedFrom.Value = setting.Value.ToDate();
					break;
				case "ModificadoHasta":
					this.m_dtpPunchModifiedTo.Value = setting.Value.ToDate();
					break;
				case "VerFichajePorFecha":
					this.m_chkPunchDateFrom.Checked = setting.Value.ToBool();
					break;
				case "FichajeDesde":
					this.m_dtpPunchDateFrom.Value = setting.Value.ToDate();
					break;
				case "FichajeHasta":
					this.m_dtpPunchDateTo.Value = setting.Value.ToDate();
					break;
			}
		}

		private void InitializeToViewArray()
		{
			ViewCols = new bool[ColumnCount];
			for (int i = 0; i < ViewCols.Length; i++)
			{
				ViewCols[i] = true;
			}
		}
		#endregion

		#region Initial States
		/// <summary>
		/// Resets the panel for a new report. It marks the record as new, restores the localized
		/// default title and creates an empty report owned by the current user.
		/// </summary>
		public override void ClearScreen()
		{
			newRecord = true;
			m_txtTitle.Text = TelneBex.Idioma.Reporte.LogPunchesChanged;

			m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.LogNotesReport,
				UserInfo.Id);

			// ColumnCount equals firstCustomColumn, so with 3 columns every index 0..2 is below 3
			// and all columns start visible.
			ViewCols = new bool[ColumnCount];
			for (int i = 0; i < ViewCols.Length; i++)
			{
				ViewCols[i] = i < firstCustomColumn;
			}

			// Both date ranges start off; their pickers are disabled through the CheckedChanged
			// handlers.
			this.m_chkPunchDateFrom.Checked = false;
			this.m_chkPunchModifiedFrom.Checked = false;

			// A user who may only see themself gets a fixed range starting at their own code and
			// "None" as the end. The editor filter is "All", and all three combos are locked.
			if (this.ComboManager.CanOnlySeeMyself)
			{
				this.m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
				this.m_cmbEmpTo.SelectedIndex = 0;
				this.m_cmbWhoModifiedIt.SelectedIndex = 0;
				this.m_cmbEmpFrom.Enabled = false;
				// The locks come after the selections. If selecting raises SelectedIndexChanged,
				// its handler would enable m_cmbEmpTo, and disabling it afterwards keeps the lock
				// in place.
				this.m_cmbEmpTo.Enabled = false;
				this.m_cmbWhoModifiedIt.Enabled = false;
			}
			else
			{
				// Index 0 is "All", "None" and "All" as the loaders add them. With the start on
				// "All", the end combo is disabled by m_cmbEmpFrom_SelectedIndexChanged.
				this.m_cmbEmpFrom.SelectedIndex = 0;
				this.m_cmbEmpTo.SelectedIndex = 0;
				this.m_cmbWhoModifiedIt.SelectedIndex = 0;
			}

			// A department-restricted user is pinned to their own department; everyone else starts
			// on "All" at index 0.
			if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
			{
				this.m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
				this.m_cmbDepartment.Enabled = false;
			}
			else
			{
				this.m_cmbDepartment.SelectedIndex = 0;
			}

			if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
			{
				// This works like the department check above. A center-restricted user is pinned
				// to their own center and cannot change it.
				this.m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
				this.m_cmbCenter.Enabled = false;
			}
			else
			{
				this.m_cmbCenter.SelectedIndex = 0;
			}
		}

		#region Combos' loaders

		/// <summary>
		/// Asigna items al combo de FromEmployeeCode
		/// </summary>
		/// <param name="items">Array de items</param>
		public void SetFromEmployeeItems(ImageComboItem[] items)
		{
			// Index 0 is always "All". The code that selects index 0 and
			// m_cmbEmpFrom_SelectedIndexChanged both depend on this order.
			this.m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
			this.m_cmbEmpFrom.AddRange(items);
		}

		/// <summary>
		/// Asigna items al combo de ToEmployeeCode
		/// </summary>
		/// <param name="items">Array de items</param>
		public void SetToEmployeeItems(ImageComboItem[] items)
		{
			//Se agrega el item None
			this.m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
			// "None" is at index 0 here, so index 0 in the end combo means no end code, not all
			// employees.
			this.m_cmbEmpTo.AddRange(items);
		}

		/// <summary>
		/// Asigna items al combo de Departmentos
		/// </summary>
		/// <param name="items">Array de items</param>
		public void SetDepartmentItems(ImageComboItem[] items)
		{
			// "All" at index 0 is the entry ClearScreen selects for users without a department
			// restriction. Each call appends, so calling twice adds a second "All" and the items
			// again.
			this.m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
			this.m_cmbDepartment.AddRange(items);
		}

		/// <summary>
		/// Asigna items al combo de Centros
		/// </summary>
		/// <param name="items">Array de items</param>
		public void SetCenterItems(ImageComboItem[] items)
		{
			// This works like SetDepartmentItems. ClearScreen selects index 0 when the user is not
			// limited to a center.
			this.m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
			this.m_cmbCenter.AddRange(items);
		}

		/// <summary>
		/// Fills the "who modified it" combo with the users of this company plus root users, keyed
		/// by user id. It returns whether the query finished without errors.
		/// </summary>
		public bool SetWhoModifiedIt()
		{
			// companyId is concatenated with "" so that a null becomes an empty string, and single
			// quotes are doubled before the value goes into the quoted literal. For example, a'b
			// becomes 'a''b'.
			BD.IDB resultado = BD.IDB.Create("SELECT Id, Name FROM users WHERE CompanyId = '" + ("" + base.companyId).Replace("'", "''") + "' OR root = '1'");
			
			// "All" goes in first so that index 0 means no filter on who made the edit.
			this.m_cmbWhoModifiedIt.AddItem(Idioma.Miscelanea.All, "All");
			
			// Rows are added in the order the query returns them. If there are no rows, the combo
			// holds only "All".
			while (resultado.Read())
			{
				try
				{
					// Each item shows as "Id - NAME" with the id as key. If the stored name cannot
					// be decrypted, the row still appears with only the id.
					this.m_cmbWhoModifiedIt.AddItem(resultado.GetLong("Id") + " - " + Utils.Encryption.Decrypt(resultado.GetString("Name")).ToUpper(), resultado.GetLong("Id").ToString());
				}
				catch (Exception)
				{
					// The fallback reads the id again, so if GetLong itself fails the exception
					// leaves this method.
					this.m_cmbWhoModifiedIt.AddItem(resultado.GetLong("Id").ToString(), resultado.GetLong("Id").ToString());
				}
			}
			// The reader is closed before the result is checked. The method returns false if the
			// query reported errors, even when some rows were added.
			resultado.CloseReader();
			
			return !resultado.HasErrors;
		}
		#endregion Combos' loaders
		#endregion
		
		/// <summary>
		/// If <param name="enable">enable</param> then enable Portrait and
		/// Landascape buttons, otherwise discard.
		/// </summary>
		/// <param name="enable"></param>
		protected override void EnableOrientationBtn(bool enable)
		{
			// Orientation buttons live on the shared master report view, not on this panel.
			frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
		}

		#region Events

		private void LogNotesReport_Load(object sender, EventArgs e)
		{
			//aqui le pongo un valor a los campos dtp.. ya qa que por default
			//tienen el valor mas chico posible..y asi al abrir el reporte..
			//se acomodara todo en el mismo lugar.
			//Este value (Now) no significa nada,.. dado a que la propiedad checkedbox.
			//no esta seleccionada.. no afectara nada.
			this.m_dtpPunchDateFrom.Value = System.DateTime.Now;
			this.m_dtpPunchDateTo.Value = System.DateTime.Now;
			this.m_dtpPunchModifiedFrom.Value = System.DateTime.Now;
			this.m_dtpPunchModifiedTo.Value = System.DateTime.Now;
		}

		private void m_searchEmpFrom_Click(object sender, EventArgs e)
		{
			// An empty string means the search was closed without a choice, so the current
			// selection is kept.
			String emp = frmEmployeeSearch.Open();
			if (emp != String.Empty)
			{
				this.m_cmbEmpFrom.SelectItem(emp);
			}
			// Focus goes back to the hosting form after the search dialog closes.
			this.ParentForm.Activate();
		}

		private void m_searchEmpTo_Click(object sender, EventArgs e)
		{
			String emp = frmEmployeeSearch.Open();
			if (emp != String.Empty)
				this.m_cmbEmpTo.SelectItem(emp);
			this.ParentForm.Activate();
		}

		private void EmployeeNotesReport_Resize(object sender, EventArgs e)
		{
			// The size is reset only when both dimensions are too small. A control 500 wide and
			// 200 high is left as it is, because 200 is not below 188.
			if (this.Size.Width < 539)
				if (this.Size.Height < 188)
					this.Size = new System.Drawing.Size(539, 188);
		}

		private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When "All" is chosen as the start, the end of the range has no meaning, so its combo
			// is disabled.
			if (this.m_cmbEmpFrom.SelectedIndex == 0)
				this.m_cmbEmpTo.Enabled = false;
			else
				this.m_cmbEmpTo.Enabled = true;
		}

		private void m_chkPunchDateFrom_CheckedChanged(object sender, EventArgs e)
		{
			// The pickers can be edited only while their range is switched on. The values stay set
			// either way and are still saved.
			if (this.m_chkPunchDateFrom.Checked)
			{
				this.m_dtpPunchDateFrom.Enabled = true;
				this.m_dtpPunchDateTo.Enabled = true;
			}
			else
			{
				this.m_dtpPunchDateFrom.Enabled = false;
				this.m_dtpPunchDateTo.Enabled = false;
			}
		}

		/// <summary>
		/// This follows the same rule as m_chkPunchDateFrom_CheckedChanged, for the
		/// modification-date pickers.
		/// </summary>
		private void m_chkPunchModifiedFrom_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_chkPunchModifiedFrom.Checked)
			{
				this.m_dtpPunchModifiedFrom.Enabled = true;
				this.m_dtpPunchModifiedTo.Enabled = true;
			}
			else
			{
				this.m_dtpPunchModifiedFrom.Enabled = false;
				this.m_dtpPunchModifiedTo.Enabled = false;
			}
		}
		#endregion Events

		#region Cleanup

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogNotesReport));
			this.m_group = new DrasaNix.LiteGroup();
			this.m_lblWhoModifiedIt = new System.Windows.Forms.Label();
			this.m_cmbWhoModifiedIt = new DrasaNix.LiteComboBox();
			this.m_grbWhenWasModified = new DrasaNix.LiteGroup();
			this.m_chkPunchModifiedFrom = new DrasaNix.LiteCheckBox();
			this.m_chkPunchDateFrom = new DrasaNix.LiteCheckBox();
			this.m_lblPunchDateTo = new System.Windows.Forms.Label();
			this.m_dtpPunchDateTo = new DrasaNix.LiteDateTimePicker();
			this.m_lbPunchlModifiedTo = new System.Windows.Forms.Label();
			this.m_dtpPunchDateFrom = new DrasaNix.LiteDateTimePicker();
			this.m_dtpPunchModifiedFrom = new DrasaNix.LiteDateTimePicker();
			this.m_dtpPunchModifiedTo = new DrasaNix.LiteDateTimePicker();
			this.m_searchEmpTo = new DrasaNix.LiteButton();
			this.m_searchEmpFrom = new DrasaNix.LiteButton();
			this.m_cmbCenter = new DrasaNix.LiteComboBox();
			this.m_lblCenter = new System.Windows.Forms.Label();
			this.m_cmbDepartment = new DrasaNix.LiteComboBox();
			this.m_lblDepartment = new System.Windows.Forms.Label();
			this.m_lblEmpTo = new System.Windows.Forms.Label();
			this.m_cmbEmpFrom = new DrasaNix.LiteComboBox();
			this.m_lblEmpFrom = new System.Windows.Forms.Label();
			this.m_txtTitle = new DrasaNix.LiteTextBox();
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.m_cmbEmpTo = new DrasaNix.LiteComboBox();
			this.m_logReport = new Stimulsoft.Report.StiReport();
			this.m_group.SuspendLayout();
			this.m_grbWhenWasModified.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_group
			// 
			resources.ApplyResources(this.m_group, "m_group");
			this.m_group.BackColor = System.Drawing.Color.Transparent;
			this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_group.Controls.Add(this.m_lblWhoModifiedIt);
			this.m_group.Controls.Add(this.m_cmbWhoModifiedIt);
			this.m_group.Controls.Add(this.m_grbWhenWasModified);
			this.m_group.Controls.Add(this.m_searchEmpTo);
			this.m_group.Controls.Add(this.m_searchEmpFrom);
			this.m_group.Controls.Add(this.m_cmbCenter);
			this.m_group.Controls.Add(this.m_lblCenter);
			this.m_group.Controls.Add(this.m_cmbDepartment);
			this.m_group.Controls.Add(this.m_lblDepartment);
			this.m_group.Controls.Add(this.m_lblEmpTo);
			this.m_group.Controls.Add(this.m_cmbEmpFrom);
			this.m_group.Controls.Add(this.m_lblEmpFrom);
			this.m_group.Controls.Add(this.m_txtTitle);
			this.m_group.Controls.Add(this.m_lblTitle);
			this.m_group.Controls.Add(this.m_cmbEmpTo);
			this.m_group.Corners.BottomLeft = 3;
			this.m_group.Corners.BottomRight = 3;
			this.m_group.Corners.TopLeft = 3;
			this.m_group.Corners.TopRight = 3;
			this.m_group.ForeColor = System.Drawing.Color.Black;
			this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.m_group.HeaderSize = 16;
			this.m_group.Icon = null;
			this.m_group.InvalidateStyles = false;
			this.m_group.Name = "m_group";
			this.m_group.StyleDisabled.Body.Angle = 90;
			this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
			this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
			this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Normal;
			this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
			this.m_group.StyleDisabled.BorderWidth = 1;
			this.m_group.StyleDisabled.Header.Angle = 90;
			this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
			this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
			this.m_group.StyleDisabled.ShowSeparator = true;
			this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
			this.m_group.StyleNormal.Body.Angle = 90;
			this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
			this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
			this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Normal;
			this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
			this.m_group.StyleNormal.BorderWidth = 1;
			this.m_group.StyleNormal.Header.Angle = 90;
			this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
			this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
			this.m_group.StyleNormal.ShowSeparator = true;
			this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
			this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblWhoModifiedIt
			// 
			resources.ApplyResources(this.m_lblWhoModifiedIt, "m_lblWhoModifiedIt");
			this.m_lblWhoModifiedIt.Name = "m_lblWhoModifiedIt";
			// 
			// m_cmbWhoModifiedIt
			// 
			resources.ApplyResources(this.m_cmbWhoModifiedIt, "m_cmbWhoModifiedIt");
			this.m_cmbWhoModifiedIt.Corners.BottomLeft = 3;
			this.m_cmbWhoModifiedIt.Corners.BottomRight = 3;
			this.m_cmbWhoModifiedIt.Corners.TopLeft = 3;
			this.m_cmbWhoModifiedIt.Corners.TopRight = 3;
			this.m_cmbWhoModifiedIt.DbField = null;
			this.m_cmbWhoModifiedIt.DroppedDown = false;
			this.m_cmbWhoModifiedIt.InvalidateStyles = false;
			this.m_cmbWhoModifiedIt.IsDbNullable = false;
			this.m_cmbWhoModifiedIt.MaxDropDownItems = 8;
			this.m_cmbWhoModifiedIt.Name = "m_cmbWhoModifiedIt";
			this.m_cmbWhoModifiedIt.SelectedIndex = -1;
			this.m_cmbWhoModifiedIt.SelectedItem = null;
			this.m_cmbWhoModifiedIt.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbWhoModifiedIt.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbWhoModifiedIt.StyleDisabled.BorderWidth = 1;
			this.m_cmbWhoModifiedIt.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbWhoModifiedIt.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbWhoModifiedIt.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_cmbWhoModifiedIt.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbWhoModifiedIt.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbWhoModifiedIt.StyleError.BorderWidth = 1;
			this.m_cmbWhoModifiedIt.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbWhoModifiedIt.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbWhoModifiedIt.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbWhoModifiedIt.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbWhoModifiedIt.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbWhoModifiedIt.StyleFocused.BorderWidth = 1;
			this.m_cmbWhoModifiedIt.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbWhoModifiedIt.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbWhoModifiedIt.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_cmbWhoModifiedIt.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbWhoModifiedIt.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_cmbWhoModifiedIt.StyleNormal.BorderWidth = 1;
			this.m_cmbWhoModifiedIt.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbWhoModifiedIt.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbWhoModifiedIt.StyleNormal.TextColor = System.Drawing.Color.Black;
			// 
			// m_grbWhenWasModified
			// 
			resources.ApplyResources(this.m_grbWhenWasModified, "m_grbWhenWasModified");
			this.m_grbWhenWasModified.BackColor = System.Drawing.Color.Transparent;
			this.m_grbWhenWasModified.BackgroundTexture = global::ZallaTec.Properties.Resources.noise25;
			this.m_grbWhenWasModified.Controls.Add(this.m_chkPunchModifiedFrom);
			this.m_grbWhenWasModified.Controls.Add(this.m_chkPunchDateFrom);
			this.m_grbWhenWasModified.Controls.Add(this.m_lblPunchDateTo);
			this.m_grbWhenWasModified.Controls.Add(this.m_dtpPunchDateTo);
			this.m_grbWhenWasModified.Controls.Add(this.m_lbPunchlModifiedTo);
			this.m_grbWhenWasModified.Controls.Add(this.m_dtpPunchDateFrom);
			this.m_grbWhenWasModified.Controls.Add(this.m_dtpPunchModifiedFrom);
			this.m_grbWhenWasModified.Controls.Add(this.m_dtpPunchModifiedTo);
			this.m_grbWhenWasModified.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
			this.m_grbWhenWasModified.HeaderSize = 16;
			this.m_grbWhenWasModified.Icon = null;
			this.m_grbWhenWasModified.InvalidateStyles = false;
			this.m_grbWhenWasModified.Name = "m_grbWhenWasModified";
			this.m_grbWhenWasModified.StyleDisabled.Body.Angle = 90;
			this.m_grbWhenWasModified.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
			this.m_grbWhenWasModified.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
			this.m_grbWhenWasModified.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Normal;
			this.m_grbWhenWasModified.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
			this.m_grbWhenWasModified.StyleDisabled.BorderWidth = 1;
			this.m_grbWhenWasModified.StyleDisabled.Header.Angle = 90;
			this.m_grbWhenWasModified.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
			this.m_grbWhenWasModified.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_grbWhenWasModified.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
			this.m_grbWhenWasModified.StyleDisabled.ShowSeparator = true;
			this.m_grbWhenWasModified.StyleDisabled.TextColor = System.Drawing.Color.Gray;
			this.m_grbWhenWasModified.StyleNormal.Body.Angle = 90;
			this.m_grbWhenWasModified.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
			this.m_grbWhenWasModified.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
			this.m_grbWhenWasModified.StyleNormal.Body.Style = DrasaNix.GradientStyle.Normal;
			this.m_grbWhenWasModified.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
			this.m_grbWhenWasModified.StyleNormal.BorderWidth = 1;
			this.m_grbWhenWasModified.StyleNormal.Header.Angle = 90;
			this.m_grbWhenWasModified.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
			this.m_grbWhenWasModified.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_grbWhenWasModified.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
			this.m_grbWhenWasModified.StyleNormal.ShowSeparator = true;
			this.m_grbWhenWasModified.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
			this.m_grbWhenWasModified.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_chkPunchModifiedFrom
			// 
			resources.ApplyResources(this.m_chkPunchModifiedFrom, "m_chkPunchModifiedFrom");
			this.m_chkPunchModifiedFrom.DbField = null;
			this.m_chkPunchModifiedFrom.Error = false;
			this.m_chkPunchModifiedFrom.Name = "m_chkPunchModifiedFrom";
			this.m_chkPunchModifiedFrom.UseVisualStyleBackColor = true;
			this.m_chkPunchModifiedFrom.CheckedChanged += new System.EventHandler(this.m_chkPunchModifiedFrom_CheckedChanged);
			// 
			// m_chkPunchDateFrom
			// 
			resources.ApplyResources(this.m_chkPunchDateFrom, "m_chkPunchDateFrom");
			this.m_chkPunchDateFrom.DbField = null;
			this.m_chkPunchDateFrom.Error = false;
			this.m_chkPunchDateFrom.Name = "m_chkPunchDateFrom";
			this.m_chkPunchDateFrom.UseVisualStyleBackColor = true;
			this.m_chkPunchDateFrom.CheckedChanged += new System.EventHandler(this.m_chkPunchDateFrom_CheckedChanged);
			// 
			// m_lblPunchDateTo
			// 
			resources.ApplyResources(this.m_lblPunchDateTo, "m_lblPunchDateTo");
			this.m_lblPunchDateTo.Name = "m_lblPunchDateTo";
			// 
			// m_dtpPunchDateTo
			// 
			resources.ApplyResources(this.m_dtpPunchDateTo, "m_dtpPunchDateTo");
			this.m_dtpPunchDateTo.ApplyEnterpriseStyle = true;
			this.m_dtpPunchDateTo.DbField = null;
			this.m_dtpPunchDateTo.DroppedDown = false;
			this.m_dtpPunchDateTo.InvalidateStyles = false;
			this.m_dtpPunchDateTo.IsDbNullable = false;
			this.m_dtpPunchDateTo.IsNull = false;
			this.m_dtpPunchDateTo.IsNullable = false;
			this.m_dtpPunchDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.m_dtpPunchDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.m_dtpPunchDateTo.Name = "m_dtpPunchDateTo";
			this.m_dtpPunchDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateTo.StyleDisabled")));
			this.m_dtpPunchDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateTo.StyleFocused")));
			this.m_dtpPunchDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateTo.StyleNormal")));
			this.m_dtpPunchDateTo.Value = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			// 
			// m_lbPunchlModifiedTo
			// 
			resources.ApplyResources(this.m_lbPunchlModifiedTo, "m_lbPunchlModifiedTo");
			this.m_lbPunchlModifiedTo.Name = "m_lbPunchlModifiedTo";
			// 
			// m_dtpPunchDateFrom
			// 
			resources.ApplyResources(this.m_dtpPunchDateFrom, "m_dtpPunchDateFrom");
			this.m_dtpPunchDateFrom.ApplyEnterpriseStyle = true;
			this.m_dtpPunchDateFrom.DbField = null;
			this.m_dtpPunchDateFrom.DroppedDown = false;
			this.m_dtpPunchDateFrom.InvalidateStyles = false;
			this.m_dtpPunchDateFrom.IsDbNullable = false;
			this.m_dtpPunchDateFrom.IsNull = false;
			this.m_dtpPunchDateFrom.IsNullable = false;
			this.m_dtpPunchDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.m_dtpPunchDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.m_dtpPunchDateFrom.Name = "m_dtpPunchDateFrom";
			this.m_dtpPunchDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateFrom.StyleDisabled")));
			this.m_dtpPunchDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateFrom.StyleFocused")));
			this.m_dtpPunchDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchDateFrom.StyleNormal")));
			this.m_dtpPunchDateFrom.Value = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			// 
			// m_dtpPunchModifiedFrom
			// 
			resources.ApplyResources(this.m_dtpPunchModifiedFrom, "m_dtpPunchModifiedFrom");
			this.m_dtpPunchModifiedFrom.ApplyEnterpriseStyle = true;
			this.m_dtpPunchModifiedFrom.DbField = null;
			this.m_dtpPunchModifiedFrom.DroppedDown = false;
			this.m_dtpPunchModifiedFrom.InvalidateStyles = false;
			this.m_dtpPunchModifiedFrom.IsDbNullable = false;
			this.m_dtpPunchModifiedFrom.IsNull = false;
			this.m_dtpPunchModifiedFrom.IsNullable = false;
			this.m_dtpPunchModifiedFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.m_dtpPunchModifiedFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.m_dtpPunchModifiedFrom.Name = "m_dtpPunchModifiedFrom";
			this.m_dtpPunchModifiedFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedFrom.StyleDisabled")));
			this.m_dtpPunchModifiedFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedFrom.StyleFocused")));
			this.m_dtpPunchModifiedFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedFrom.StyleNormal")));
			this.m_dtpPunchModifiedFrom.Value = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			// 
			// m_dtpPunchModifiedTo
			// 
			resources.ApplyResources(this.m_dtpPunchModifiedTo, "m_dtpPunchModifiedTo");
			this.m_dtpPunchModifiedTo.ApplyEnterpriseStyle = true;
			this.m_dtpPunchModifiedTo.DbField = null;
			this.m_dtpPunchModifiedTo.DroppedDown = false;
			this.m_dtpPunchModifiedTo.InvalidateStyles = false;
			this.m_dtpPunchModifiedTo.IsDbNullable = false;
			this.m_dtpPunchModifiedTo.IsNull = false;
			this.m_dtpPunchModifiedTo.IsNullable = false;
			this.m_dtpPunchModifiedTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.m_dtpPunchModifiedTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.m_dtpPunchModifiedTo.Name = "m_dtpPunchModifiedTo";
			this.m_dtpPunchModifiedTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedTo.StyleDisabled")));
			this.m_dtpPunchModifiedTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedTo.StyleFocused")));
			this.m_dtpPunchModifiedTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtpPunchModifiedTo.StyleNormal")));
			this.m_dtpPunchModifiedTo.Value = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
			// 
			// m_searchEmpTo
			// 
			resources.ApplyResources(this.m_searchEmpTo, "m_searchEmpTo");
			this.m_searchEmpTo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpTo.BackgroundTexture")));
			this.m_searchEmpTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_searchEmpTo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_searchEmpTo.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_searchEmpTo.DropDownVisible = false;
			this.m_searchEmpTo.Icon = null;
			this.m_searchEmpTo.InvalidateStyles = false;
			this.m_searchEmpTo.Name = "m_searchEmpTo";
			this.m_searchEmpTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_searchEmpTo.Click += new System.EventHandler(this.m_searchEmpTo_Click);
			// 
			// m_searchEmpFrom
			// 
			resources.ApplyResources(this.m_searchEmpFrom, "m_searchEmpFrom");
			this.m_searchEmpFrom.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpFrom.BackgroundTexture")));
			this.m_searchEmpFrom.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_searchEmpFrom.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_searchEmpFrom.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_searchEmpFrom.DropDownVisible = false;
			this.m_searchEmpFrom.Icon = null;
			this.m_searchEmpFrom.InvalidateStyles = false;
			this.m_searchEmpFrom.Name = "m_searchEmpFrom";
			this.m_searchEmpFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_searchEmpFrom.Click += new System.EventHandler(this.m_searchEmpFrom_Click);
			// 
			// m_cmbCenter
			// 
			resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
			this.m_cmbCenter.DbField = null;
			this.m_cmbCenter.DroppedDown = false;
			this.m_cmbCenter.InvalidateStyles = false;
			this.m_cmbCenter.IsDbNullable = false;
			this.m_cmbCenter.MaxDropDownItems = 8;
			this.m_cmbCenter.Name = "m_cmbCenter";
			this.m_cmbCenter.SelectedIndex = -1;
			this.m_cmbCenter.SelectedItem = null;
			this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
			this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbCenter.StyleError.BorderWidth = 1;
			this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbCenter.StyleFocused.BorderWidth = 1;
			this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_cmbCenter.StyleNormal.BorderWidth = 1;
			this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
			// 
			// m_lblCenter
			// 
			resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
			this.m_lblCenter.Name = "m_lblCenter";
			// 
			// m_cmbDepartment
			// 
			resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
			this.m_cmbDepartment.DbField = null;
			this.m_cmbDepartment.DroppedDown = false;
			this.m_cmbDepartment.InvalidateStyles = false;
			this.m_cmbDepartment.IsDbNullable = false;
			this.m_cmbDepartment.MaxDropDownItems = 8;
			this.m_cmbDepartment.Name = "m_cmbDepartment";
			this.m_cmbDepartment.SelectedIndex = -1;
			this.m_cmbDepartment.SelectedItem = null;
			this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
			this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbDepartment.StyleError.BorderWidth = 1;
			this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
			this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
			this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
			// 
			// m_lblDepartment
			// 
			resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
			this.m_lblDepartment.Name = "m_lblDepartment";
			// 
			// m_lblEmpTo
			// 
			resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
			this.m_lblEmpTo.Name = "m_lblEmpTo";
			// 
			// m_cmbEmpFrom
			// 
			resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
			this.m_cmbEmpFrom.DbField = null;
			this.m_cmbEmpFrom.DroppedDown = false;
			this.m_cmbEmpFrom.InvalidateStyles = false;
			this.m_cmbEmpFrom.IsDbNullable = false;
			this.m_cmbEmpFrom.MaxDropDownItems = 8;
			this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
			this.m_cmbEmpFrom.SelectedIndex = -1;
			this.m_cmbEmpFrom.SelectedItem = null;
			this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
			this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
			this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
			this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.StyleNormal.BorderWidth = 1;
			this.m_cmbEmpFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
			// 
			// m_lblEmpFrom
			// 
			resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
			this.m_lblEmpFrom.Name = "m_lblEmpFrom";
			// 
			// m_txtTitle
			// 
			this.m_txtTitle.AcceptsReturn = false;
			this.m_txtTitle.AcceptsTab = false;
			resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
			this.m_txtTitle.DataType = DrasaNix.TypeAllowed.AlphaNumeric;
			this.m_txtTitle.DbField = null;
			this.m_txtTitle.HideWhenDisabled = false;
			this.m_txtTitle.InvalidateStyles = false;
			this.m_txtTitle.IsDbNullable = false;
			this.m_txtTitle.MaxLength = 32767;
			this.m_txtTitle.MultiLine = false;
			this.m_txtTitle.Name = "m_txtTitle";
			this.m_txtTitle.PasswordChar = '\0';
			this.m_txtTitle.ReadOnly = false;
			this.m_txtTitle.ScapeChar = '\'';
			this.m_txtTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Point;
			this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleDisabled.BorderWidth = 1;
			this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
			this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleError.BorderWidth = 1;
			this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleFocused.BorderWidth = 1;
			this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_txtTitle.StyleNormal.BorderWidth = 1;
			this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
			// 
			// m_lblTitle
			// 
			resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
			this.m_lblTitle.Name = "m_lblTitle";
			// 
			// m_cmbEmpTo
			// 
			resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
			this.m_cmbEmpTo.DbField = null;
			this.m_cmbEmpTo.DroppedDown = false;
			this.m_cmbEmpTo.InvalidateStyles = false;
			this.m_cmbEmpTo.IsDbNullable = false;
			this.m_cmbEmpTo.MaxDropDownItems = 8;
			this.m_cmbEmpTo.Name = "m_cmbEmpTo";
			this.m_cmbEmpTo.SelectedIndex = -1;
			this.m_cmbEmpTo.SelectedItem = null;
			this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
			this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbEmpTo.StyleError.BorderWidth = 1;
			this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
			this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
			this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
			this.m_cmbEmpTo.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbEmpTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_cmbEmpTo.StyleNormal.BorderWidth = 1;
			this.m_cmbEmpTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEmpTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEmpTo.StyleNormal.TextColor = System.Drawing.Color.Black;
			// 
			// m_logReport
			// 
			this.m_logReport.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
			this.m_logReport.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
			this.m_logReport.ReportAlias = "Report";
			this.m_logReport.ReportGuid = "cbbbe4d051da43beb5265291e6c029f4";
			this.m_logReport.ReportName = "Report";
			this.m_logReport.ReportSource = resources.GetString("m_logReport.ReportSource");
			this.m_logReport.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
			this.m_logReport.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
			// 
			// LogNotesReport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_group);
			this.MaximumSize = new System.Drawing.Size(629, 300);
			this.MinimumSize = new System.Drawing.Size(629, 300);
			this.Name = "LogNotesReport";
			this.Load += new System.EventHandler(this.LogNotesReport_Load);
			this.Resize += new System.EventHandler(this.EmployeeNotesReport_Resize);
			this.m_group.ResumeLayout(false);
			this.m_group.PerformLayout();
			this.m_grbWhenWasModified.ResumeLayout(false);
			this.m_grbWhenWasModified.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Controls

		private LiteGroup m_group;
		private LiteButton m_searchEmpTo;
		private LiteButton m_searchEmpFrom;
		/// <summary>
		/// The internal combos are filled through the Set...Items loaders, which put their index 0
		/// entry first.
		/// </summary>
		internal LiteComboBox m_cmbCenter;
		internal System.Windows.Forms.Label m_lblCenter;
		internal LiteComboBox m_cmbDepartment;
		internal System.Windows.Forms.Label m_lblDepartment;
		/// <summary>
		/// The enabled state of this combo is set by m_cmbEmpFrom_SelectedIndexChanged and by the
		/// self-only branch of ClearScreen.
		/// </summary>
		internal LiteComboBox m_cmbEmpTo;
		private System.Windows.Forms.Label m_lblEmpTo;
		internal LiteComboBox m_cmbEmpFrom;
		private System.Windows.Forms.Label m_lblEmpFrom;
		private LiteTextBox m_txtTitle;
		private System.Windows.Forms.Label m_lblTitle;
		private LiteGroup m_grbWhenWasModified;
		internal LiteDateTimePicker m_dtpPunchDateTo;
		internal LiteDateTimePicker m_dtpPunchDateFrom;
		internal System.Windows.Forms.Label m_lbPunchlModifiedTo;
		internal LiteDateTimePicker m_dtpPunchModifiedTo;
		internal LiteDateTimePicker m_dtpPunchModifiedFrom;
		internal System.Windows.Forms.Label m_lblPunchDateTo;
		/// <summary>
		/// Its checked state is saved as "VerFichajePorFecha" and decides whether
		/// m_dtpPunchDateFrom and m_dtpPunchDateTo can be edited.
		/// </summary>
		private LiteCheckBox m_chkPunchDateFrom;
		private LiteCheckBox m_chkPunchModifiedFrom;
		/// <summary>
		/// Holds the Stimulsoft report definition, whose source the designer code reads from the
		/// resource entry m_logReport.ReportSource.
		/// </summary>
		private StiReport m_logReport;
		/// <summary>
		/// Filled by SetWhoModifiedIt, with the user id as each item's key. The selected key is
		/// saved as "Quien".
		/// </summary>
		internal LiteComboBox m_cmbWhoModifiedIt;
		internal System.Windows.Forms.Label m_lblWhoModifiedIt;
		
		#endregion 
	}
}
