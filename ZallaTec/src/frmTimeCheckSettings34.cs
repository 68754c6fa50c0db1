/*
 * Hosts a form that keeps per-user time check report configurations for two report kinds, each
 * edited in its own report control that implements IReportSelectionControl. The type combo picks
 * the control, which becomes currentReport; the list then shows the saved configurations of that
 * type, and choosing a row loads one into the control. Save, delete and reload all work through
 * currentReport and rebuild the list afterwards, and buttons are enabled only for configurations
 * the current user owns. Viewing runs ShowReport on a BackgroundWorker and opens the viewer once
 * it completes. A single shared instance is reused until the base template clears it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZallaTec.Idioma;
using CroatianTimeCheck;
using DrasaNix;
using XPTable.Events;
using XPTable.Models;
using NorreTra.Reports;
using TelneBex.Reports;
using Library.ExtensionMethods;

namespace ZallaTec
{
	public partial class frmTimeCheckSettings34 : TelneBex.EnterpriseTemplate
	{
		#region private vars
		/// <summary>
		/// The visible report control; null until the type combo first selects a type.
		/// </summary>
		private NorreTra.Reports.IReportSelectionControl currentReport = null;
		/// <summary>
		/// Set by bw_DoWork and read by bw_RunWorkerCompleted, which runs after the work is done.
		/// </summary>
		private bool reportOk = false;
		private System.Globalization.CultureInfo bw_cultureinfo;
		/// <summary>
		/// Owner of the loaded configuration; DeleteReport and the button states compare it with
		/// UserInfo.Id.
		/// </summary>
		private string m_userOwnerId = "";
		/// <summary>
		/// Saved configurations of the current type; LoadReport searches it by report id to find
		/// the owner.
		/// </summary>
		private System.Collections.Generic.List<TelneBex.Reports.GeneralReport> m_reports;

		private TelneBex.Reports.ReportManager m_reportManager = null;

		private static frmTimeCheckSettings34 m_instance = null;
		#endregion
		#region constructor
		public static frmTimeCheckSettings34 GetInstance()
		{
			// Creates the form on first use and returns the same instance until ClearInstance
			// resets it.
			if (m_instance == null)
				m_instance = new frmTimeCheckSettings34();

			return m_instance;
		}

		/// <summary>
		/// Muestra el formulario modal.
		/// </summary>
		public static void Open()
		{
			GetInstance().ShowDialog();
		}

		/// <summary>
		/// Muestra el formulario como hijo MDI.
		/// </summary>
		public static void Open(System.Windows.Forms.Form parent)
		{
			GetInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Remueve el form del sistema de mantenencia de instancias.
		/// </summary>
		protected override void ClearInstance()
		{
			// Once this is cleared, the next GetInstance or Open builds a new form.
			m_instance = null;
		}

		public frmTimeCheckSettings34()
		{
			InitializeComponent();
			// Captured on the UI thread so bw_DoWork can apply it to the worker thread.
			bw_cultureinfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
			this.LoadComplete += new DrasaNix.OnLoadComplete(frmTimePayrollSettings_LoadComplete);
			// companyId and m_softwareType come from the base template.
			m_reportManager = new ReportManager(companyId, m_softwareType);
		}
		#endregion
		#region Properties
		public NorreTra.Reports.IReportSelectionControl CurrentReport
		{
			get { return currentReport; }
		}

		public int ColumnsCount
		{
			// Reads from whichever report control is shown at the time of the call.
			get { return this.currentReport.ColumnCount; }
		}
		#endregion
		#region private Methods
		private void SaveReport()
		{
			// A failure in either the save or the reload that follows falls through to the same
			// error message.
			bool ok = this.currentReport.Save();

			if (ok)
			{
				this.ClearScreen();
				ok = this.LoadSavedReports();
			}
			if (!ok)
				MessageBox.Show(BD.IDB.Err.Description, this.Text);
		}
		private void DeleteReport()
		{
			// The conditions are checked left to right, so the confirmation box appears only for a
			// saved record that the current user owns.
			if ((!currentReport.NewRecord)&& 
				(UserInfo.Id == m_userOwnerId) &&
				(MessageBox.Show(MessageBoxText.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				bool ok = currentReport.Delete();
				if (ok)
				{
					this.ClearScreen();
					ok = LoadSavedReports();
				}

				if (!ok)
					MessageBox.Show(BD.IDB.Err.Description);
			}
		}
		private void LoadReport(string reportId)
		{
			try
			{
				// Looked up before loading so the owner can be taken from the list that
				// LoadSavedReports filled.
				var generalReport = this.m_reports.Find(x=>x.ReportId == reportId);
				this.currentReport.LoadReport(reportId);
				this.m_userOwnerId = generalReport.OwnerId;

				if (UserInfo.Id == this.m_userOwnerId)
				{
					this.m_cmdSave.Enabled = true;
					this.m_cmdAccept.Enabled = true;
					this.m_cmdDelete.Enabled = true;
				}
				else
				{
					this.m_cmdSave.Enabled = false;
					this.m_cmdAccept.Enabled = false;
					this.m_cmdDelete.Enabled = false;
				}

				// The second argument is the cell index where LoadSavedReports stores report ids;
				// pos is -1 when no row matches, and the selection is then left as it is.
				int pos = tmReportList.Rows.IndexOf(this.currentReport.SelectedReportId, 1);
				if (pos != -1)
					m_reportList.TableModel.Selections.SelectRow(pos);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void LoadReportTypes()
		{
			// The key of each item is the control's ReportTypeId, which
			// m_cmbType_SelectedIndexChanged parses back to pick the control.
			m_cmbType.AddItem("Law report", m_timeCheckReport3.ReportTypeId);
			m_cmbType.AddItem("Law report 2", m_timeCheckReport4.ReportTypeId);
			m_cmbType.SelectedIndex = 0;
		}
		private bool LoadCombos()
		{
			// Steps stop at the first failed fetch; the result of LoadReportTypes is not part of
			// the returned value.
			this.LoadReportTypes();
			bool ok = this.LoadEmployeeCombos();

			if (ok) ok = this.LoadDepartmentCombos();

			if (ok) ok = this.LoadCenterCombos();

			return ok;
		}
		private bool LoadEmployeeCombos()
		{
			ImageComboItem[] items;
			bool ok = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetEmployeeComboItems(out items);

			// One employee list serves as both the from and to choices of both report controls.
			m_timeCheckReport3.SetFromEmployeeItems(items);
			m_timeCheckReport3.SetToEmployeeItems(items);
			m_timeCheckReport4.SetFromEmployeeItems(items);
			m_timeCheckReport4.SetToEmployeeItems(items);

			return ok;
		}
		private bool LoadDepartmentCombos()
		{
			ImageComboItem[] items;
			bool ok = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetComboItems(out items, NorreTra.Databases.ComboItems.EnterpriseDepartment);
			m_timeCheckReport3.SetDepartmentItems(items);
			m_timeCheckReport4.SetDepartmentItems(items);
			
			return ok;
		}
		private bool LoadCenterCombos()
		{
			ImageComboItem[] items;
			bool ok = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetComboItems(out items, NorreTra.Databases.ComboItems.EnterpriseCenter);
			m_timeCheckReport3.SetCenterItems(items);
			m_timeCheckReport4.SetCenterItems(items);

			return ok;
		}
		private bool LoadSavedReports()
		{
			try
			{
				// Rows are cleared first, so when loading throws, the list stays empty and false
				// is returned.
				m_reportList.TableModel.Rows.Clear();

				this.m_reports = m_reportManager.LoadReports(this.currentReport.ReportTypeId, UserInfo.Id);

				foreach (var generalReport in this.m_reports)
				{
					Row row = new Row();
					// Cell 0 holds the title and cell 1 the report id, which the selection and
					// navigation handlers read back.
					row.Cells.AddRange(new Cell[] { new Cell(generalReport.Title), new Cell(generalReport.ReportId) });
					m_reportList.TableModel.Rows.Add(row);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}

		}
		private void SetControlToView(NorreTra.Reports.IReportSelectionControl control)
		{
			// Only one report control is visible at a time; the earlier one is hidden before the
			// new one is shown.
			if (this.currentReport != null)
				((System.Windows.Forms.UserControl)this.currentReport).Visible = false;

			this.currentReport = control;
			((System.Windows.Forms.UserControl)this.currentReport).Visible = true;
		}
		private void ClearScreen()
		{
			// The cleared screen is a new configuration of the current user, so the buttons that
			// LoadReport disables for another user's configuration are enabled again.
			this.m_userOwnerId = UserInfo.Id;
			this.m_cmdSave.Enabled = true;
			this.m_cmdAccept.Enabled = true;
			this.m_cmdDelete.Enabled = true;
			this.currentReport.ClearScreen();
			this.m_reportList.TableModel.Selections.Clear();
		}
		#endregion
		#region event Handling

		#region ComboBox events
		private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A key that matches neither case leaves currentReport unchanged, and the list is
			// reloaded for it.
			var reportType = (EnumReports)Utils.Conversor.StringToInt(this.m_cmbType.SelectedKey);
			switch (reportType)
			{
				case EnumReports.TimeCheckReport3:
					SetControlToView(this.m_timeCheckReport3);
					break;
				case EnumReports.TimeCheckReport4:
					SetControlToView(this.m_timeCheckReport4);
					break;
			}
			if (!this.LoadSavedReports())
				MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion
		#region Button events
		private void m_cmdCancel_Click(object sender, EventArgs e)
		{
			// Reloads the selected configuration and discards unsaved edits in the control.
			LoadReport(this.currentReport.SelectedReportId);
		}
		private void m_cmdAccept_Click(object sender, EventArgs e)
		{
			this.SaveReport();
		}
		#endregion

		#endregion

		#region General form events
		private void frmTimePayrollSettings_LoadComplete(object sender, EventArgs e)
		{
			// Combos are filled before the controls are cleared.
			this.LoadCombos();
			
			this.m_timeCheckReport3.ClearScreen();
			this.m_timeCheckReport4.ClearScreen();
		}
		private void frmTimePayrollSettings_Enter(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Normal;
		}
		private void m_reportList_SelectionChanged(object sender, SelectionEventArgs e)
		{
			XPTable.Models.Row[] selCells = m_reportList.TableModel.Selections.SelectedItems;
			if (selCells.Length != 0)
			{
				// A row whose id equals the current SelectedReportId is not loaded again.
				if (this.currentReport.SelectedReportId != this.m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text)
				{
					string code = this.m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
					this.LoadReport(code);
				}
			}
		}
		private void m_reportList_KeyDown(object sender, KeyEventArgs e)
		{
			// The Delete key goes through the same owner and confirmation checks as the toolbar
			// button.
			if (e.KeyData == Keys.Delete)
				this.DeleteReport();
		}                       
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			// Applies the form's UI culture on the worker thread so text built by ShowReport uses
			// it.
			System.Threading.Thread.CurrentThread.CurrentUICulture = this.bw_cultureinfo;
			this.reportOk = this.currentReport.ShowReport();
		}
		/// <summary>
		/// Back on the UI thread: opens the time check viewer with the built report, or shows why
		/// it could not be built (an empty report was already announced by ShowReport).
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.m_progressBar.Visible = false;
			if (!this.reportOk)
				MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (this.currentReport.HasRows)
				frmTimeCheckReportViewer.Open(this.MdiParent, this.currentReport.Title, (TelneBex.ReportSelectionControl)this.currentReport);
		}
		private void m_cmdNext_Click(object sender, EventArgs e)
		{
			// Loads the row after the selected one, wrapping to the first; with none selected it
			// starts at the first. LoadReport then selects the loaded row.
			if (this.m_reportList.RowCount > 0)
			{
				int[] selected = this.tmReportList.Selections.SelectedIndicies;
				// For example, with 3 rows and row 2 selected, (2 + 1) % 3 gives 0.
				int pos = selected.Length == 0 ? 0 : (selected[0] + 1) % this.m_reportList.RowCount;
				this.LoadReport(this.tmReportList.Rows[pos].Cells[1].Text);
			}
		}
		private void m_cmdPrevious_Click(object sender, EventArgs e)
		{
			// Loads the row before the selected one, wrapping to the last; with none selected it
			// starts at the last.
			if (this.m_reportList.RowCount > 0)
			{
				int[] selected = this.tmReportList.Selections.SelectedIndicies;
				// Adding RowCount - 1 before the modulo steps back without going negative: with 3
				// rows, row 0 gives 2 and row 2 gives 4 % 3 = 1; with none selected it gives 2,
				// the last row.
				int pos = (selected.Length == 0 ? 0 : selected[0]) + this.m_reportList.RowCount - 1;
				this.LoadReport(this.tmReportList.Rows[pos % this.m_reportList.RowCount].Cells[1].Text);
			}
		}
		private void m_cmdSave_Click(object sender, EventArgs e)
		{
			this.SaveReport();
		}
		private void m_cmdNew_Click(object sender, EventArgs e)
		{
			this.ClearScreen();
		}
		private void m_cmdDelete_Click(object sender, EventArgs e)
		{
			this.DeleteReport();
		}
		private void m_cmdView_Click(object sender, EventArgs e)
		{
			this.m_progressBar.Visible = true;
			// Lets the progress bar paint before the worker starts.
			Application.DoEvents();
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			// Started from the UI thread, the worker raises RunWorkerCompleted back on that
			// thread, where the progress bar is hidden again.
			bw.RunWorkerAsync();
		}
		private void m_cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
