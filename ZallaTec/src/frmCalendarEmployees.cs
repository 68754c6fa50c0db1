/*
 * Edits the working calendar of a range of employees for one month, on top of the shared
 * CalendarBase form. The static Open methods create or reuse a single instance, call LoadData to
 * fill the filter and day-data combos, and then show the form as a dialog or as an MDI child. The
 * form's Load event runs LoadCalendarData, which copies the year, month, employee range,
 * department and center into the calendar control before the base class loads it. Picking a day
 * raises the calendar's LastDayChange event, which is wired to LoadDateOfDay to show that day's
 * workday and variant type. AcceptMethod saves only when no employee day is left without a
 * calendar; otherwise the navigation buttons step through the flagged days.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiteControls.Forms;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex;
using NorreTra;
using NorreTra.Databases;
using NorreTra.Idioma;
using CommonData.EnterpriseRepository;

namespace ZallaTec
{
	public class frmCalendarEmployees : CalendarBase
	{
		/// <summary>
		/// Shared by both Open overloads and GetInstance, and reset to null by ClearInstance.
		/// </summary>
		private static frmCalendarEmployees m_instance;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblYears;
		private DrasaNix.LiteComboBox m_cmbYear;
		private System.Windows.Forms.CheckBox m_chkVariantForcesWorkday;
		/// <summary>
		/// Index 0 is a blank item meaning "no workday", added first by LoadWorkdays and read that
		/// way by the SelectedIndexChanged handlers.
		/// </summary>
		private DrasaNix.LiteComboBox m_cmbWorkday;
		public System.Windows.Forms.Label lblWorkdayCalendar;
		private System.Windows.Forms.Label m_lblMonth;
		private DrasaNix.LiteComboBox m_cmbMonth;
		/// <summary>
		/// Calendar grid whose filter properties are set in LoadCalendarData and whose modified
		/// days are saved by AcceptMethod.
		/// </summary>
		private DrasaNix.CalendarEmployees m_cemCalendarEmployees;
		private DrasaNix.LiteButton m_searchEmpFrom;
		internal DrasaNix.LiteComboBox m_cmbEmpFrom;
		private System.Windows.Forms.Label m_lblEmpFrom;
		private DrasaNix.LiteButton m_searchEmpTo;
		internal DrasaNix.LiteComboBox m_cmbEmpTo;
		private System.Windows.Forms.Label m_lblEmpTo;
		internal DrasaNix.LiteComboBox m_cmbCenter;
		internal System.Windows.Forms.Label m_lblCenter;
		internal DrasaNix.LiteComboBox m_cmbDepartment;
		internal System.Windows.Forms.Label m_lblDepartment;

		/// <summary>
		/// One shared form instance. ClearInstance drops it, so the next Open builds a fresh form.
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmCalendarEmployees();
			}
		}

		/// <summary>
		/// Modal use, with the form shown as a dialog.
		/// </summary>
		public static void Open(bool isPrivate)
		{
			// LoadData can call Close when a loader fails, so the instance is checked before it is
			// shown. A cleared or disposed form is dropped, and the next call builds a new one.
			CreateInstance();
			m_instance.LoadData();
			if (m_instance == null || m_instance.IsDisposed)
			{
				m_instance = null;
				return;
			}
			m_instance.ShowDialog();
		}

		/// <summary>
		/// MDI use. The state is reset to Normal and the form is re-activated, so reopening an
		/// instance that is already open brings it to the front.
		/// </summary>
		public static void Open(Form parent, bool isPrivate)
		{
			CreateInstance();

			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;

			m_instance.LoadData();

			if (m_instance == null || m_instance.IsDisposed)
			{
				m_instance = null;
				return;
			}

			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Creates the instance if needed but does not call LoadData, so the combos stay empty
		/// until one of the Open methods runs.
		/// </summary>
		public static frmCalendarEmployees GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		public frmCalendarEmployees()
		{
			InitializeComponent();

			// Saving is available only to root users or users with write access to employees.
			m_cmdAccept.Enabled = UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
		}

		/// <summary>
		/// Year, month and employee loaders report no failure. Only the department, center and
		/// workday loaders return a result that can stop the chain.
		/// </summary>
		protected override void LoadData()
		{
			bool load = true;

			this.Cursor = Cursors.WaitCursor;

			// CompanyId is set before the combos are filled, so the calendar already has it when
			// the Load event calls LoadCalendarData.
			m_cemCalendarEmployees.CompanyId = Template.companyId;

			LoadCmbYear();

			LoadCmbMonth();

			LoadFromEmployeeItems();

			LoadToEmployeeItems();

			if (load)
			{
				load = LoadDepartmentItems();
			}

			if (load)
			{
				load = LoadCenterItems();
			}

			if (load)
			{
				load = LoadWorkdays();
			}

			// The first loader that fails skips the rest. The database error is shown and the form
			// closes.
			if (load == false)
			{
				// Err.Description holds the message of the database call that just failed.
				MessageBox.Show(BD.IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}

			// The cursor is restored on both paths, including after Close.
			this.Cursor = Cursors.Default;
		}

		public override void AcceptMethod()
		{
			// The progress bar covers both the search and the save, and the last line of the
			// method hides it again on every branch.
			m_progressBar.Visible = true;

			// A false result here is a database failure, not "days found". Saving only happens
			// when the search succeeds and finds no employee day without a calendar.
			if (m_cemCalendarEmployees.SearchCellsWithoutData())
			{
				if (m_cemCalendarEmployees.ListEmployeesDaysWithoutData.Count == 0)
				{
					// No day is flagged, so there is nothing left to navigate.
					m_pnlNavigate.Hide();

					if (m_cemCalendarEmployees.SaveListDayInfoModificated())
					{
						MessageBox.Show(GeneralTexts.ConfigurationSaved, Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
					else
					{
						MessageBox.Show(BD.IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					// The navigation panel steps through ListEmployeesDaysWithoutData, and it
					// starts on the first flagged day.
					m_pnlNavigate.Show();

					m_cemCalendarEmployees.SelectCell(0);

					MessageBox.Show(CalendarTexts.DayWithoutCalendar, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(BD.IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			m_progressBar.Visible = false;
		}

		/// <summary>
		/// Filter values are passed as combo keys. With the defaults this means FromEmployee "All",
		/// ToEmployee "None", Department "All" and Center "All".
		/// </summary>
		protected override void LoadCalendarData()
		{
			m_cemCalendarEmployees.FromEmployee = m_cmbEmpFrom.SelectedKey;

			m_cemCalendarEmployees.ToEmployee = m_cmbEmpTo.SelectedKey;

			m_cemCalendarEmployees.Year = m_cmbYear.SelectedKey;

			// Month keys are padded to two digits so the calendar gets "03" for March, not "3".
			m_cemCalendarEmployees.Month = m_cmbMonth.SelectedKey.PadLeft(2, '0');

			m_cemCalendarEmployees.Department = m_cmbDepartment.SelectedKey;

			m_cemCalendarEmployees.Center = m_cmbCenter.SelectedKey;

			// ActiveCalendar is set before the base load so that base code works on this calendar
			// control.
			ActiveCalendar = m_cemCalendarEmployees;

			base.LoadCalendarData();
		}

		private void GenerateCalendarExtendedIncidents()
		{
			// The dialog's EventId and ApplyTo are applied to every day in its range.
			Utils.DateEvent dateEvent = frmEmployeeIncident.Open();
			// Selection is cleared before the loop so only the generated days are changed, and
			// again afterwards so those cells are not left selected.
			m_cemCalendarEmployees.ClearSelection();

			// Walks whole days from Start up to and including Ending. If Ending is before Start,
			// no cell is changed. Cells are matched by "yyyyMMdd" keys, e.g. 2024-03-05 gives
			// "20240305".
			for (var day = dateEvent.Start.Date; day <= dateEvent.Ending; day = day.AddDays(1D))
			{
				m_cemCalendarEmployees.SelectAndModifyCell(day.ToString("yyyyMMdd"), dateEvent.EventId, dateEvent.ApplyTo);
			}

			m_cemCalendarEmployees.ClearSelection();
		}

		private void LoadCmbYear()
		{
			FormattedFormTemplate.ComboManager.FillYearsCombo(m_cmbYear, true);
			// Selects the current year by its key, e.g. "2024".
			m_cmbYear.SelectItem(DateTime.Now.Year.ToString());
		}

		private void LoadCmbMonth()
		{
			FormattedFormTemplate.ComboManager.FillMonthCombo(m_cmbMonth, true);
			// Selects the current month by its unpadded number, e.g. "3". LoadCalendarData pads it
			// before passing it to the calendar.
			m_cmbMonth.SelectItem(DateTime.Now.Month.ToString());
		}

		public void LoadFromEmployeeItems()
		{
			m_cmbEmpFrom.Clear();
			// "All" is added before the employees, so it stays at index 0. The
			// SelectedIndexChanged handler relies on that index.
			m_cmbEmpFrom.AddItem(Miscelanea.All, "All");
			FormattedFormTemplate.ComboManager.FillEmployeeCombo(m_cmbEmpFrom, false);
			m_cmbEmpFrom.SelectItem("All");
		}

		/// <summary>
		/// "None" sits at index 0 and starts selected. The combo is disabled while the "from" combo
		/// is on "All".
		/// </summary>
		public void LoadToEmployeeItems()
		{
			m_cmbEmpTo.Clear();

			//VELSAFEN 6782: No hay nadie seleccionado por defecto, hay que añadir una opción None y que salga marcada.
			m_cmbEmpTo.AddItem(Miscelanea.None, "None");

			FormattedFormTemplate.ComboManager.FillEmployeeCombo(m_cmbEmpTo, false);
			m_cmbEmpTo.SelectItem("None");
		}

		public bool LoadDepartmentItems()
		{
			ImageComboItem[] departmentItems;
			// The combo is rebuilt with "All" whatever the load result, and the result is passed
			// back so LoadData can stop and report the error.
			var load = FormattedFormTemplate.ComboManager.GetComboItems(out departmentItems, ComboItems.DepartmentsWithImageEnterprise);

			m_cmbDepartment.Clear();
			m_cmbDepartment.AddItem(Miscelanea.All, "All");
			m_cmbDepartment.AddRange(departmentItems);
			m_cmbDepartment.SelectItem("All");

			return load;
		}

		/// <summary>
		/// Follows the same pattern as LoadDepartmentItems: "All" first, the loaded centers after
		/// it, and the load result returned to LoadData.
		/// </summary>
		public bool LoadCenterItems()
		{
			ImageComboItem[] centerItems;
			var load = FormattedFormTemplate.ComboManager.GetComboItems(out centerItems, ComboItems.CenterWithImageEnterprise);

			m_cmbCenter.Clear();
			m_cmbCenter.AddItem(Miscelanea.All, "All");
			m_cmbCenter.AddRange(centerItems);
			m_cmbCenter.SelectItem("All");

			return load;
		}

		private bool LoadWorkdays()
		{
			ImageComboItem[] workday;
			bool load;

			load = FormattedFormTemplate.ComboManager.GetComboItems(out workday, ComboItems.AbsencesWorkdays);

			m_cmbWorkday.Clear();
			// The blank item stays at index 0 even when loading fails. Other handlers treat index
			// 0 as "no workday".
			m_cmbWorkday.AddItem(Miscelanea.None, " ");

			if (load)
			{
				m_cmbWorkday.AddRange(workday);
			}

			m_cmbWorkday.SelectedIndex = 0;

			return load;
		}

		/// <summary>
		/// Builds 11 items: index 0 is NoneF with no key, index 1 is the employee's workday, and
		/// indexes 2 to 10 are Variant 1 to Variant 9. This loader cannot fail and always returns
		/// true.
		/// </summary>
		protected override bool LoadVariants()
		{
			m_cmbVariant.Clear();
			m_cmbVariant.AddItem(Miscelanea.NoneF);
			// Key "0" is the employee's own workday, and keys "1" to "9" are the nine numbered
			// variants.
			m_cmbVariant.AddItem(Miscelanea.EmployeesWorkday, "0");

			// The loop runs from 1 to 9, so the labels and keys are "Variant 1"/"1" through
			// "Variant 9"/"9".
			for (var i = 1; i < 10; i++)
			{
				m_cmbVariant.AddItem(Miscelanea.Variant + " " + i.ToString(), i.ToString());
			}

			m_cmbVariant.SelectedIndex = 0;

			return true;
		}

		protected override void LoadDateOfDay(Utils.DayInfo cellInfo)
		{
			// Null, empty, "None" and "N" all mean the day has no workday, and all show the blank
			// first item.
			if (string.IsNullOrEmpty(cellInfo.WorkdayId) || cellInfo.WorkdayId == "None" || cellInfo.WorkdayId == "N")
			{
				m_cmbWorkday.SelectedIndex = 0;
			}
			else
			{
				m_cmbWorkday.SelectItem(cellInfo.WorkdayId);
			}

			// Setting Checked raises CheckedChanged when the value changes, which updates
			// TypeVariant to match the day.
			m_chkVariantForcesWorkday.Checked = cellInfo.VariantType == VariantType.VariantForcesWorkday;

			// The base call runs after the workday and variant fields are set from the same cell.
			base.LoadDateOfDay(cellInfo);
		}

		#region Events

		private void frmCalendarEmployees_Load(object sender, System.EventArgs e)
		{
			LoadCalendarData();
		}

		private void m_cmdRefresh_Click(object sender, System.EventArgs e)
		{
			LoadCalendarData();
		}

		private void m_cmbEvent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//VELSAFEN 6738: La opción de poner laborable se queda activa aunque cambio el evento que ponga la merc
			if (m_cmbEvent.SelectedIndex == 0)
			{
				// ItemCount is checked so the reset is skipped if the workday combo has not been
				// filled yet.
				if (m_cmbWorkday.ItemCount > 0)
				{
					m_cmbWorkday.SelectedIndex = 0;
				}

				// While event index 0 is selected, the workday combo stays on its blank item and
				// cannot be changed.
				m_cmbWorkday.Enabled = false;
			}
			else
			{
				m_cmbWorkday.Enabled = true;
			}
		}

		private void m_cmdGenerateVariants_Click(object sender, System.EventArgs e)
		{
			GenerateCalendarExtendedIncidents();
		}

		private void cmdClearDays_Click(object sender, System.EventArgs e)
		{
			// On failure the selection is kept, so the same cells can be tried again.
			if (m_cemCalendarEmployees.LoadSelectedCellCalendarData())
			{
				m_cemCalendarEmployees.ClearSelection();
			}
			else
			{
				MessageBox.Show(BD.IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_searchEmpFrom_Click(object sender, EventArgs e)
		{
			var employeeId = TelneBex.Forms.frmEmployeeSearch.Open();

			// An empty id from the search dialog leaves the current selection unchanged.
			if (employeeId != string.Empty)
			{
				m_cmbEmpFrom.SelectItem(employeeId);
			}
		}

		private void m_searchEmpTo_Click(object sender, EventArgs e)
		{
			var employeeId = TelneBex.Forms.frmEmployeeSearch.Open();

			if (employeeId != string.Empty)
			{
				m_cmbEmpTo.SelectItem(employeeId);
			}
		}

		private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			//VelsaFen 5.0 : ACC-264 Ponemos o quitamos el combo del empleado de fin, dependiendo del opcion seleccionada del de inicio
			m_cmbEmpTo.Enabled = !(m_cmbEmpFrom.SelectedIndex == 0);

			if (!string.IsNullOrEmpty(m_cmbEmpFrom.SelectedKey))
			{
				// Any new "from" choice hides the navigation panel for days without a calendar.
				m_pnlNavigate.Hide();
			}
		}

		private void m_cmbFirst_Click(object sender, EventArgs e)
		{
			// Index 0 is the first entry in ListEmployeesDaysWithoutData, the same start that
			// AcceptMethod selects.
			m_cemCalendarEmployees.SelectCell(0);
			LoadDateOfDay(default(Utils.DayInfo));
		}

		private void m_cmbPrevious_Click(object sender, EventArgs e)
		{
			// Moves one flagged day back from the current one.
			m_cemCalendarEmployees.SelectPrevCell();
			LoadDateOfDay(default(Utils.DayInfo));
		}

		private void m_cmbNext_Click(object sender, EventArgs e)
		{
			// Moves one flagged day forward from the current one.
			m_cemCalendarEmployees.SelectNextCell();
			LoadDateOfDay(default(Utils.DayInfo));
		}

		private void m_cmbLast_Click(object sender, EventArgs e)
		{
			// The last flagged day is at Count - 1.
			m_cemCalendarEmployees.SelectCell(m_cemCalendarEmployees.ListEmployeesDaysWithoutData.Count - 1);
			LoadDateOfDay(default(Utils.DayInfo));
		}
		private void m_cmbVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_chkVariantForcesWorkday.Visible = m_cmbVariant.SelectedIndex > 0; //Option 'None' equals index = 0
		}

		private void m_cmbWorkday_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the blank item added in LoadWorkdays, and it is sent as an empty WorkDay,
			// not as its key.
			WorkDay = m_cmbWorkday.SelectedIndex == 0 ? string.Empty : m_cmbWorkday.SelectedKey;
		}

		private void m_chkVariantForcesWorkday_CheckedChanged(object sender, EventArgs e)
		{
			// Maps unchecked to 0 and checked to 1, so this depends on the VariantType values at 0
			// and 1 matching the checkbox meaning.
			TypeVariant = (VariantType)Convert.ToInt32(m_chkVariantForcesWorkday.Checked);
		}
		#endregion

		/// <summary>
		/// The designer container is disposed only on an explicit dispose, and then the base form
		/// releases its own resources.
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
		/// Designer layout, called only from the constructor. Besides styling, it wires this
		/// class's handlers to inherited controls (event combo, refresh, generate, clear and
		/// navigation buttons). It also connects LastDayChange to LoadDateOfDay and the form's Load
		/// to LoadCalendarData.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarEmployees));
			this.m_lblYears = new System.Windows.Forms.Label();
			this.m_cmbYear = new DrasaNix.LiteComboBox();
			this.m_cmbCenter = new DrasaNix.LiteComboBox();
			this.m_lblCenter = new System.Windows.Forms.Label();
			this.m_cmbDepartment = new DrasaNix.LiteComboBox();
			this.m_lblDepartment = new System.Windows.Forms.Label();
			this.m_searchEmpTo = new DrasaNix.LiteButton();
			this.m_cmbEmpTo = new DrasaNix.LiteComboBox();
			this.m_lblEmpTo = new System.Windows.Forms.Label();
			this.m_searchEmpFrom = new DrasaNix.LiteButton();
			this.m_cmbEmpFrom = new DrasaNix.LiteComboBox();
			this.m_lblEmpFrom = new System.Windows.Forms.Label();
			this.m_lblMonth = new System.Windows.Forms.Label();
			this.m_cmbMonth = new DrasaNix.LiteComboBox();
			this.m_chkVariantForcesWorkday = new System.Windows.Forms.CheckBox();
			this.m_cmbWorkday = new DrasaNix.LiteComboBox();
			this.lblWorkdayCalendar = new System.Windows.Forms.Label();
			this.m_cemCalendarEmployees = new DrasaNix.CalendarEmployees();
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
			this.m_cmbEvent.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_cmbEvent.StyleDisabled.BorderWidth = 2;
			this.m_cmbEvent.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbEvent.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbEvent.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_cmbEvent.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbEvent.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_cmbEvent.StyleError.BorderWidth = 1;
			this.m_cmbEvent.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_cmbEvent.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbEvent.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_cmbEvent.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbEvent.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_cmbEvent.StyleFocused.BorderWidth = 2;
			this.m_cmbEvent.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbEvent.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbEvent.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.m_cmbEvent.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbEvent.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_cmbEvent.StyleNormal.BorderWidth = 2;
			this.m_cmbEvent.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbEvent.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbEvent.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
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
			this.m_txtNotes.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_txtNotes.StyleDisabled.BorderWidth = 2;
			this.m_txtNotes.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtNotes.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtNotes.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_txtNotes.StyleError.BackColor = System.Drawing.Color.White;
			this.m_txtNotes.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_txtNotes.StyleError.BorderWidth = 2;
			this.m_txtNotes.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtNotes.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtNotes.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_txtNotes.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_txtNotes.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_txtNotes.StyleFocused.BorderWidth = 2;
			this.m_txtNotes.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtNotes.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtNotes.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.m_txtNotes.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_txtNotes.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_txtNotes.StyleNormal.BorderWidth = 2;
			this.m_txtNotes.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtNotes.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtNotes.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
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
			this.m_cmdRefresh.Icon = Properties.Resources.Find16;
			this.m_cmdRefresh.Click += new System.EventHandler(this.m_cmdRefresh_Click);
			// 
			// m_cmdGenerateCalendarEvents
			// 
			resources.ApplyResources(this.m_cmdGenerateCalendarEvents, "m_cmdGenerateCalendarEvents");
			this.m_cmdGenerateCalendarEvents.Click += new System.EventHandler(this.m_cmdGenerateVariants_Click);
			// 
			// m_cmdApplyChanges
			// 
			resources.ApplyResources(this.m_cmdApplyChanges, "m_cmdApplyChanges");
			this.m_cmdApplyChanges.Icon = Properties.Resources.update16;
			// 
			// m_cmdClearDays
			// 
			resources.ApplyResources(this.m_cmdClearDays, "m_cmdClearDays");
			this.m_cmdClearDays.Icon = Properties.Resources.calendari_clean16;
			this.m_cmdClearDays.Click += new System.EventHandler(this.cmdClearDays_Click);
			// 
			// m_cmbLast
			// 
			resources.ApplyResources(this.m_cmbLast, "m_cmbLast");
			this.m_cmbLast.Icon = Properties.Resources.RightAll16;
			this.m_cmbLast.Click += new System.EventHandler(this.m_cmbLast_Click);
			// 
			// m_cmbPrevious
			// 
			resources.ApplyResources(this.m_cmbPrevious, "m_cmbPrevious");
			this.m_cmbPrevious.Icon = Properties.Resources.left16;
			this.m_cmbPrevious.Click += new System.EventHandler(this.m_cmbPrevious_Click);
			// 
			// m_cmbFirst
			// 
			resources.ApplyResources(this.m_cmbFirst, "m_cmbFirst");
			this.m_cmbFirst.Icon = Properties.Resources.leftAll16;
			this.m_cmbFirst.Click += new System.EventHandler(this.m_cmbFirst_Click);
			// 
			// m_cmbNext
			// 
			resources.ApplyResources(this.m_cmbNext, "m_cmbNext");
			this.m_cmbNext.Icon = Properties.Resources.Right16;
			this.m_cmbNext.Click += new System.EventHandler(this.m_cmbNext_Click);
			// 
			// m_progressBar
			// 
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			// 
			// m_gbOptions
			// 
			resources.ApplyResources(this.m_gbOptions, "m_gbOptions");
			this.m_gbOptions.Controls.Add(this.m_cmbMonth);
			this.m_gbOptions.Controls.Add(this.m_lblEmpTo);
			this.m_gbOptions.Controls.Add(this.m_lblEmpFrom);
			this.m_gbOptions.Controls.Add(this.m_lblMonth);
			this.m_gbOptions.Controls.Add(this.m_lblCenter);
			this.m_gbOptions.Controls.Add(this.m_lblYears);
			this.m_gbOptions.Controls.Add(this.m_lblDepartment);
			this.m_gbOptions.Controls.Add(this.m_searchEmpFrom);
			this.m_gbOptions.Controls.Add(this.m_searchEmpTo);
			this.m_gbOptions.Controls.Add(this.m_cmbCenter);
			this.m_gbOptions.Controls.Add(this.m_cmbEmpTo);
			this.m_gbOptions.Controls.Add(this.m_cmbYear);
			this.m_gbOptions.Controls.Add(this.m_cmbEmpFrom);
			this.m_gbOptions.Controls.Add(this.m_cmbDepartment);
			this.m_gbOptions.StyleDisabled.Body.Angle = 90;
			this.m_gbOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_gbOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbOptions.StyleDisabled.BorderWidth = 0;
			this.m_gbOptions.StyleDisabled.Header.Angle = 90;
			this.m_gbOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_gbOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbOptions.StyleDisabled.ShowSeparator = false;
			this.m_gbOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_gbOptions.StyleNormal.Body.Angle = 90;
			this.m_gbOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbOptions.StyleNormal.BorderWidth = 0;
			this.m_gbOptions.StyleNormal.Header.Angle = 90;
			this.m_gbOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_gbOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbOptions.StyleNormal.ShowSeparator = false;
			this.m_gbOptions.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbDepartment, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbEmpFrom, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbYear, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbEmpTo, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbCenter, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_searchEmpTo, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_searchEmpFrom, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblDepartment, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblYears, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblCenter, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblMonth, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblEmpFrom, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_lblEmpTo, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmdRefresh, 0);
			this.m_gbOptions.Controls.SetChildIndex(this.m_cmbMonth, 0);
			// 
			// m_gbDayData
			// 
			resources.ApplyResources(this.m_gbDayData, "m_gbDayData");
			this.m_gbDayData.Controls.Add(this.m_cmbWorkday);
			this.m_gbDayData.Controls.Add(this.m_chkVariantForcesWorkday);
			this.m_gbDayData.Controls.Add(this.lblWorkdayCalendar);
			this.m_gbDayData.StyleDisabled.Body.Angle = 90;
			this.m_gbDayData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_gbDayData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbDayData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbDayData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbDayData.StyleDisabled.BorderWidth = 0;
			this.m_gbDayData.StyleDisabled.Header.Angle = 90;
			this.m_gbDayData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_gbDayData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbDayData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbDayData.StyleDisabled.ShowSeparator = false;
			this.m_gbDayData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_gbDayData.StyleNormal.Body.Angle = 90;
			this.m_gbDayData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbDayData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbDayData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbDayData.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbDayData.StyleNormal.BorderWidth = 0;
			this.m_gbDayData.StyleNormal.Header.Angle = 90;
			this.m_gbDayData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_gbDayData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbDayData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbDayData.StyleNormal.ShowSeparator = false;
			this.m_gbDayData.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbDayData.Controls.SetChildIndex(this.lblWorkdayCalendar, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_lblIncident, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_lblDayType, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmdApplyChanges, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmdClearDays, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmdGenerateCalendarEvents, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmbDayType, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_txtNotes, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_chkVariantForcesWorkday, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_lblCalendarNotes, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmbVariant, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_lblVariant, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmbEvent, 0);
			this.m_gbDayData.Controls.SetChildIndex(this.m_cmbWorkday, 0);
			// 
			// m_pnlNavigate
			// 
			resources.ApplyResources(this.m_pnlNavigate, "m_pnlNavigate");
			// 
			// m_cdkCalendarKey
			// 
			resources.ApplyResources(this.m_cdkCalendarKey, "m_cdkCalendarKey");
			this.m_cdkCalendarKey.BackgroundTextureGroup = Properties.Resources.noise;
			// 
			// m_cmdCancel
			// 
			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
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
			// 
			// m_lblDepartment
			// 
			resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
			this.m_lblDepartment.Name = "m_lblDepartment";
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
			// 
			// m_lblEmpTo
			// 
			resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
			this.m_lblEmpTo.Name = "m_lblEmpTo";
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
			this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
			// 
			// m_lblEmpFrom
			// 
			resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
			this.m_lblEmpFrom.Name = "m_lblEmpFrom";
			// 
			// m_lblMonth
			// 
			resources.ApplyResources(this.m_lblMonth, "m_lblMonth");
			this.m_lblMonth.BackColor = System.Drawing.Color.Transparent;
			this.m_lblMonth.Name = "m_lblMonth";
			// 
			// m_cmbMonth
			// 
			resources.ApplyResources(this.m_cmbMonth, "m_cmbMonth");
			this.m_cmbMonth.DbField = null;
			this.m_cmbMonth.DroppedDown = false;
			this.m_cmbMonth.InvalidateStyles = false;
			this.m_cmbMonth.IsDbNullable = false;
			this.m_cmbMonth.MaxDropDownItems = 8;
			this.m_cmbMonth.Name = "m_cmbMonth";
			this.m_cmbMonth.SelectedIndex = -1;
			this.m_cmbMonth.SelectedItem = null;
			// 
			// m_chkVariantForcesWorkday
			// 
			resources.ApplyResources(this.m_chkVariantForcesWorkday, "m_chkVariantForcesWorkday");
			this.m_chkVariantForcesWorkday.Name = "m_chkVariantForcesWorkday";
			this.m_chkVariantForcesWorkday.UseVisualStyleBackColor = true;
			this.m_chkVariantForcesWorkday.CheckedChanged += new System.EventHandler(this.m_chkVariantForcesWorkday_CheckedChanged);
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
			// lblWorkdayCalendar
			// 
			resources.ApplyResources(this.lblWorkdayCalendar, "lblWorkdayCalendar");
			this.lblWorkdayCalendar.Name = "lblWorkdayCalendar";
			// 
			// m_cemCalendarEmployees
			// 
			resources.ApplyResources(this.m_cemCalendarEmployees, "m_cemCalendarEmployees");
			this.m_cemCalendarEmployees.Center = null;
			this.m_cemCalendarEmployees.CompanyId = null;
			this.m_cemCalendarEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cemCalendarEmployees.Department = null;
			this.m_cemCalendarEmployees.FromEmployee = null;
			this.m_cemCalendarEmployees.ListEmployeesDaysWithoutData = null;
			this.m_cemCalendarEmployees.Month = null;
			this.m_cemCalendarEmployees.Name = "m_cemCalendarEmployees";
			this.m_cemCalendarEmployees.ToEmployee = null;
			this.m_cemCalendarEmployees.Year = null;
			this.m_cemCalendarEmployees.LastDayChange += new LastDayChangeEventHandler(this.LoadDateOfDay);
			// 
			// frmCalendarEmployees
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_cemCalendarEmployees);
			this.Name = "frmCalendarEmployees";
			this.Load += new System.EventHandler(this.frmCalendarEmployees_Load);
			this.Controls.SetChildIndex(this.m_gbDayData, 0);
			this.Controls.SetChildIndex(this.m_cdkCalendarKey, 0);
			this.Controls.SetChildIndex(this.m_cmdAccept, 0);
			this.Controls.SetChildIndex(this.m_cemCalendarEmployees, 0);
			this.Controls.SetChildIndex(this.m_gbOptions, 0);
			this.Controls.SetChildIndex(this.m_cmdCancel, 0);
			this.Controls.SetChildIndex(this.m_progressBar, 0);
			this.Controls.SetChildIndex(this.m_pnlNavigate, 0);
			this.m_gbOptions.ResumeLayout(false);
			this.m_gbOptions.PerformLayout();
			this.m_gbDayData.ResumeLayout(false);
			this.m_gbDayData.PerformLayout();
			this.m_pnlNavigate.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
