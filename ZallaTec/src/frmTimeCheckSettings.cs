/*
 * A settings form for two kinds of time check reports. The user picks a type, then keeps named
 * setups of that type in a list, where they can load, save, delete and step through them, and
 * builds the chosen report on a background thread. Changing the type combo makes one of the two
 * report controls visible and current, then reloads that type's setups from the report manager.
 * Each list row holds a title and, in its second cell, the report id. Loading a setup records its
 * owner, and saving, accepting and deleting are enabled only for the current user's own setups.
 */
using System;
using Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using static BD.IDB;
using BD;
using DrasaNix;
using NorreTra.Reports;
using NorreTra.Databases;
using TelneBex;
using TelneBex.Reports;
using ZallaTec.Idioma;

using Utils;

using ZallaTec.Properties;

namespace ZallaTec
{
  public partial class frmTimeCheckSettings : EnterpriseTemplate
    {
		#region Variables
		/// <summary>
		/// The visible one of the two report controls, set by SetControlToView. Every load, save,
		/// delete and show call goes through it, and it stays null until a type is first selected.
		/// </summary>
		private IReportSelectionControl currentReport;
		/// <summary>
		/// Written by bw_DoWork on the worker thread and read by bw_RunWorkerCompleted on the UI
		/// thread.
		/// </summary>
		private bool reportOk;
		/// <summary>
		/// The UI culture of the thread that built the form, so that bw_DoWork can give the worker
		/// thread the same one.
		/// </summary>
		private CultureInfo bw_cultureinfo;
		/// <summary>
		/// Owner of the setup on screen. It is compared with UserInfo.Id to enable the edit buttons
		/// and to allow deletion.
		/// </summary>
		private string m_userOwnerId;
        /// <summary>
        /// Setups last loaded for the current type; LoadReport looks up a setup's owner here by its
        /// id.
        /// </summary>
        private List<GeneralReport> m_reports;
        private ReportManager m_reportManager;
		private static frmTimeCheckSettings m_instance;
		#endregion

		#region Singleton
		/// <summary>
		/// Builds the form on the first call, or after ClearInstance has reset the field; otherwise
		/// it returns the existing one.
		/// </summary>
		public static frmTimeCheckSettings GetInstance()
		{
			if(m_instance == null) 
			{
				m_instance = new frmTimeCheckSettings();
			}
			return m_instance;
		}

		public static new void Open()
		{
			frmTimeCheckSettings.GetInstance().ShowDialog();
		}

		/// <summary>
		/// Shows the single form as an MDI child. A repeated call restores and activates the
		/// existing window rather than creating another.
		/// </summary>
		public static void Open(Form parent)
		{
			frmTimeCheckSettings.GetInstance();		
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Resetting the static field makes the next GetInstance build a fresh form.
		/// </summary>
		protected override void ClearInstance()
		{
			frmTimeCheckSettings.m_instance = null;
		}
		#endregion


		#region Constructors
		public frmTimeCheckSettings()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			bw_cultureinfo = Thread.CurrentThread.CurrentUICulture;
			
			// Add any constructor code after InitializeComponent call
			this.LoadComplete += new OnLoadComplete(frmTimePayrollSettings_LoadComplete);
            // Built once per form for the company and software type; LoadSavedReports reads setups
            // through it.
            m_reportManager = new ReportManager(DrasaNix.Template.companyId, DrasaNix.Template.m_softwareType);
		}
		#endregion

		#region Propiedades

		public IReportSelectionControl CurrentReport
		{
			get { return currentReport; }
		}

		public int ColumnsCount
		{
			get { return currentReport.ColumnCount; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Saves a view.
		/// </summary>
		private void SaveReport()
		{
			// On success the screen is cleared before the list is reloaded, so the new or changed
			// title appears but no row is reselected. A failure in either step shows the database
			// error.
			bool result = currentReport.Save();
			if (result)
			{
                ClearScreen();
				result = LoadSavedReports();
			}
			if (!result)
			{
				MessageBox.Show(IDB.Err.Description,this.Text);
			}
		}

		/// <summary>
		/// Deletes the view from the database.
		/// </summary>
		private void DeleteReport()
		{
			// Deletion needs a stored setup owned by the current user; thanks to short-circuiting,
			// the confirmation is asked only once both checks pass.
			if(!currentReport.NewRecord && UserInfo.Id == m_userOwnerId 
				&& MessageBox.Show(MessageBoxText.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				bool ok = currentReport.Delete();
				if (ok)
				{
					ClearScreen();
					ok = LoadSavedReports();
				}

				if (!ok)
				{
					MessageBox.Show(IDB.Err.Description);
				}
			}
		}


		/// <summary>
		/// Loads a view.
		/// </summary>
		private void LoadReport(string reportId)
		{
			try
			{
                GeneralReport genReport = m_reports.Find(x => x.ReportId == reportId);
                currentReport.LoadReport(reportId);
                m_userOwnerId = genReport.OwnerId;
				// Other users' setups can be loaded and viewed, but their save, accept and delete
				// buttons stay disabled.
				if(UserInfo.Id == m_userOwnerId)
				{
					m_cmdSave.Enabled = true;
					m_cmdAccept.Enabled = true;
					m_cmdDelete.Enabled = true;
				}
				else
				{
					m_cmdSave.Enabled = false;
					m_cmdAccept.Enabled = false;
					m_cmdDelete.Enabled = false;
				}

				// Selects the row whose id cell matches the loaded setup, keeping the list in step
				// after Next, Previous or Cancel. If SelectionChanged fires, its id check returns
				// early.
				int index = this.m_reportList.TableModel.Rows.IndexOf(this.currentReport.SelectedReportId, 1);
				if(index!=-1)
				{
					this.m_reportList.TableModel.Selections.SelectRow(index);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,this.Text,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		/// <summary>
		/// Loads combo a list.
		/// </summary>
		private void LoadReportTypes()
		{
			// Each item's key is the control's ReportTypeId, which m_cmbType_SelectedIndexChanged
			// converts back to EnumReports to pick the control.
			m_cmbType.AddItem("Izvještaj evidencije radnog vremena", m_timeCheckReport.ReportTypeId);
			m_cmbType.AddItem("Izvještaj ERV ispis", m_timeCheckReport2.ReportTypeId);

			m_cmbType.SelectedIndex = 0;

		}

		/// <summary>
		/// Loads all combos for this form.
		/// </summary>
		/// <returns>True if loaded </returns>
		private bool LoadCombos()
		{
			// Report types are always added; each later load runs only if the one before it
			// succeeded.
			LoadReportTypes();
			bool result = LoadEmployeeCombos();
			if(result)
			{
				result = LoadDepartmentCombos();
			}
			if(result)
			{
				result = LoadCenterCombos();
			}
			return result;
		}


		/// <summary>
		/// Loads employee combos.
		/// </summary>
		/// <returns>True if loaded</returns>
		private bool LoadEmployeeCombos()
		{
			ImageComboItem[] items = null;
			// The same employee list feeds the from and to combos of both controls, and it is set
			// even when the call returned false.
			bool result = ComboManager.GetEmployeeComboItems(out items);

			m_timeCheckReport.SetFromEmployeeItems(items);
			m_timeCheckReport.SetToEmployeeItems(items);

			m_timeCheckReport2.SetFromEmployeeItems(items);
			m_timeCheckReport2.SetToEmployeeItems(items);

			return result;
		}

		/// <summary>
		/// Loads department combos.
		/// </summary>
		/// <returns>True if loaded</returns>
		private bool LoadDepartmentCombos()
		{
			ImageComboItem[] items = null;
			bool result = ComboManager.GetComboItems(out items, 
				ComboItems.AllDepartments);
			
			m_timeCheckReport.SetDepartmentItems(items);
			m_timeCheckReport2.SetDepartmentItems(items);

			return result;
		}

		/// <summary>
		/// Loads center combos.
		/// </summary>
		/// <returns>True if loaded</returns>
		private bool LoadCenterCombos()
		{
			ImageComboItem[] items = null;
			bool result = ComboManager.GetComboItems(out items, 
				ComboItems.AllCenters);

			m_timeCheckReport.SetCenterItems(items);
			m_timeCheckReport2.SetCenterItems(items);

			return result;
		}

		/// <summary>
		/// Loads saved combo reports.
		/// </summary>
		/// <returns>True if loaded, false in other case.</returns>
		private bool LoadSavedReports()
		{
			try
			{
				// Rows are cleared first, so if LoadReports throws, the list stays empty and false
				// is returned. The column model defines only the title column, so cell 1 carries
				// the id unseen, to be read by selection and navigation.
				m_reportList.TableModel.Rows.Clear();
                this.m_reports = this.m_reportManager.LoadReports(currentReport.ReportTypeId, UserInfo.Id);
                foreach (GeneralReport genReport in this.m_reports)
                {                  
                    XPTable.Models.Row row = new XPTable.Models.Row();
                    row.Cells.AddRange(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(genReport.Title),
                        new XPTable.Models.Cell(genReport.ReportId) });

                    m_reportList.TableModel.Rows.Add(row);
                }
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Sets the control to view as current report.
		/// </summary>
		/// <param name="control">The control to view.</param>
		private void SetControlToView(IReportSelectionControl control)
		{
			// Hides the previous control so only the chosen one is visible.
			if (currentReport != null)
			{
				(currentReport as UserControl).Visible = false;
			}
			
			this.currentReport = control;
			(currentReport as UserControl).Visible = true;
		}

		/// <summary>
		/// Clears the form. The cleared screen is a new setup of the current user, so the buttons
		/// that LoadReport disables for another user's setup are enabled again.
		/// </summary>
		private void ClearScreen()
		{
			// Owner becomes the current user, so a setup saved from this screen counts as the
			// user's own.
			m_userOwnerId = UserInfo.Id;
			m_cmdSave.Enabled = true;
			m_cmdAccept.Enabled = true;
			m_cmdDelete.Enabled = true;
			currentReport.ClearScreen();
			m_reportList.TableModel.Selections.Clear();
		}

		#endregion

		#region Eventos

		private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected key is converted to an int and cast to EnumReports. A key matching
			// neither case leaves currentReport unchanged, but the list is still reloaded.
			switch ((NorreTra.Reports.EnumReports)Conversor.StringToInt(m_cmbType.SelectedKey))
			{				
				case NorreTra.Reports.EnumReports.TimeCheckReport:
					SetControlToView(m_timeCheckReport);
					break;

				case NorreTra.Reports.EnumReports.TimeCheckReport2:
					SetControlToView(m_timeCheckReport2);
					break;
			}

			if (!LoadSavedReports())
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_cmdCancel_Click(object sender, EventArgs e)
		{
			// Reloads the stored version of the setup on screen, dropping edits not yet saved.
			LoadReport(currentReport.SelectedReportId);
		}

		private void m_cmdAccept_Click(object sender, EventArgs e)
		{
			SaveReport();
		}


		private void frmTimePayrollSettings_LoadComplete(object sender, EventArgs e)
		{	
			// Fills the combos, then clears both controls so they start empty. The result of
			// LoadCombos is not checked.
			LoadCombos();
			m_timeCheckReport.ClearScreen();
			m_timeCheckReport2.ClearScreen();
		}

		private void frmTimePayrollSettings_Enter(object sender, EventArgs e)
		{	
			this.WindowState = FormWindowState.Normal;
		}

		#region Eventos de la tabla (Y demás eventos relacioandos).

		#region Tabla
		private void m_reportList_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			if (this.m_reportList.TableModel.Selections.SelectedItems.Length != 0)
			{
				// Skips reloading the setup already on screen, which also covers the selection
				// LoadReport makes itself.
				if (currentReport.SelectedReportId == m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text)
				{
					return;
				}
				string code = 
					this.m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
				LoadReport(code);		
			}
		}
		
		private void m_reportList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete)
			{
				// Deletes the setup held by currentReport, subject to DeleteReport's ownership
				// check and confirmation.
				DeleteReport();
			}
		}
		#endregion Tabla 
		private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{			
			// Set before ShowReport so the report is built in the form's language on this worker
			// thread.
			Thread.CurrentThread.CurrentUICulture = bw_cultureinfo;
			reportOk = currentReport.ShowReport();
		}

		/// <summary>
		/// Back on the UI thread: opens the time check viewer with the built report, or shows why
		/// it could not be built (an empty report was already announced by ShowReport).
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The progress bar shown by m_cmdView_Click is hidden whatever the outcome.
			m_progressBar.Visible = false;
			if (!reportOk)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (currentReport.HasRows)
				CroatianTimeCheck.frmTimeCheckReportViewer.Open(this.MdiParent, currentReport.Title, (TelneBex.ReportSelectionControl)currentReport);
		}
		#endregion Eventos de la tabla

		private void m_cmdNext_Click(object sender, EventArgs e)
		{
			// With no rows there is nothing to load; otherwise the setup after the selected one is
			// loaded, wrapping to the first (the first too when none is selected).
			if(m_reportList.RowCount > 0)
			{
				int[] selected = m_reportList.TableModel.Selections.SelectedIndicies;
				// Example with 3 rows and row 2 selected: (2 + 1) % 3 = 0, which wraps to the
				// first row.
				int index = selected.Length == 0 ? 0 : (selected[0] + 1) % m_reportList.RowCount;
				LoadReport(m_reportList.TableModel.Rows[index].Cells[1].Text);
			}
		}

		private void m_cmdPrevious_Click(object sender, EventArgs e)
		{
			// The setup before the selected one, wrapping to the last (the last too when none is
			// selected).
			if (m_reportList.RowCount > 0)
			{
				int[] selected = m_reportList.TableModel.Selections.SelectedIndicies;
				// RowCount is added before subtracting 1 so the value never goes negative before
				// the modulo. With 3 rows and row 0 selected, 0 + 3 - 1 = 2, and 2 % 3 = 2 gives
				// the last row; row 2 gives 4 % 3 = 1.
				int index = (selected.Length == 0 ? 0 : selected[0]) + m_reportList.RowCount - 1;
                LoadReport(m_reportList.TableModel.Rows[index % m_reportList.RowCount].Cells[1].Text);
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
			// Lets the progress bar paint before the work starts. Each click makes a new worker,
			// whose handlers are attached before RunWorkerAsync.
			Application.DoEvents();
			System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);			
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.RunWorkerAsync();	
		}

		private void m_cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion

		private void m_timeCheckReport2_Load(object sender, EventArgs e)
		{

		}

		#region Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Destructors
		/// <summary>
		/// Disposes the designer's component container before the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private LiteButton m_cmdAccept;
        private LiteButton m_cmdCancel;
        internal LiteComboBox m_cmbType;
        private DrasaNix.ProgressBar m_progressBar;
        /// <summary>
        /// Both report controls are added to the form; only the one held in currentReport is kept
        /// visible.
        /// </summary>
        internal CroatianTimeCheck.TimeCheckReport m_timeCheckReport;
        private LiteTable m_reportList;
        private XPTable.Models.ColumnModel cmReportList;
        private XPTable.Models.TextColumn chTitle;
        private LiteToolbar m_toolbar;
        private LiteButton m_cmdClose;
        private LiteButton m_cmdView;
        private LiteButton m_cmdDelete;
        private LiteButton m_cmdSave;
        private LiteButton m_cmdNew;
        private Separator separator2;
        private LiteButton m_cmdNext;
        private LiteButton m_cmdPrevious;
        private XPTable.Models.TableModel tmReportList;
        private Separator separator5;
        private Separator separator4;
        private Separator separator3;
        private System.Windows.Forms.Label m_typeLbl;
        private CroatianTimeCheck.TimeCheckReport2 m_timeCheckReport2;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeCheckSettings));
            this.m_toolbar = new DrasaNix.LiteToolbar();
            this.separator5 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdView = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdSave = new DrasaNix.LiteButton();
            this.m_cmdNew = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdNext = new DrasaNix.LiteButton();
            this.m_cmdPrevious = new DrasaNix.LiteButton();
            this.m_cmbType = new DrasaNix.LiteComboBox();
            this.m_typeLbl = new System.Windows.Forms.Label();
            this.m_reportList = new DrasaNix.LiteTable();
            this.cmReportList = new XPTable.Models.ColumnModel();
            this.chTitle = new XPTable.Models.TextColumn();
            this.tmReportList = new XPTable.Models.TableModel();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_progressBar = new DrasaNix.ProgressBar();
            this.m_timeCheckReport = new CroatianTimeCheck.TimeCheckReport();
            this.m_timeCheckReport2 = new CroatianTimeCheck.TimeCheckReport2();
            this.m_toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.BackgroundTexture = ((System.Drawing.Image)(ZallaTec.Properties.Resources.noise));
            this.m_toolbar.Controls.Add(this.separator5);
            this.m_toolbar.Controls.Add(this.m_cmdClose);
            this.m_toolbar.Controls.Add(this.separator4);
            this.m_toolbar.Controls.Add(this.m_cmdView);
            this.m_toolbar.Controls.Add(this.separator3);
            this.m_toolbar.Controls.Add(this.m_cmdDelete);
            this.m_toolbar.Controls.Add(this.m_cmdSave);
            this.m_toolbar.Controls.Add(this.m_cmdNew);
            this.m_toolbar.Controls.Add(this.separator2);
            this.m_toolbar.Controls.Add(this.m_cmdNext);
            this.m_toolbar.Controls.Add(this.m_cmdPrevious);
            this.m_toolbar.Corners.BottomLeft = 1;
            this.m_toolbar.Corners.BottomRight = 1;
            this.m_toolbar.Corners.TopLeft = 1;
            this.m_toolbar.Corners.TopRight = 1;
            this.m_toolbar.Name = "m_toolbar";
            // 
            // separator5
            // 
            resources.ApplyResources(this.separator5, "separator5");
            this.separator5.Name = "separator5";
            this.separator5.TileCount = 6;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.TileCount = 6;
            // 
            // m_cmdView
            // 
            resources.ApplyResources(this.m_cmdView, "m_cmdView");
            this.m_cmdView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdView.BackgroundTexture")));
            this.m_cmdView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdView.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdView.DropDownVisible = false;
            this.m_cmdView.Icon = global::ZallaTec.Properties.Resources.find24;
            this.m_cmdView.InvalidateStyles = false;
            this.m_cmdView.Name = "m_cmdView";
            this.m_cmdView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdView.Click += new System.EventHandler(this.m_cmdView_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.TileCount = 6;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.can24;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
            this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSave.DropDownVisible = false;
            this.m_cmdSave.Icon = global::ZallaTec.Properties.Resources.save24;
            this.m_cmdSave.InvalidateStyles = false;
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
            this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNew.DropDownVisible = false;
            this.m_cmdNew.Icon = global::ZallaTec.Properties.Resources.add24;
            this.m_cmdNew.InvalidateStyles = false;
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.TileCount = 6;
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
            this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNext.DropDownVisible = false;
            this.m_cmdNext.Icon = global::ZallaTec.Properties.Resources.Right24;
            this.m_cmdNext.InvalidateStyles = false;
            this.m_cmdNext.Name = "m_cmdNext";
            this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            this.m_cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.BackgroundTexture")));
            this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrevious.DropDownVisible = false;
            this.m_cmdPrevious.Icon = global::ZallaTec.Properties.Resources.previous24;
            this.m_cmdPrevious.InvalidateStyles = false;
            this.m_cmdPrevious.Name = "m_cmdPrevious";
            this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
            // 
            // m_cmbType
            // 
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            this.m_cmbType.DbField = null;
            this.m_cmbType.DroppedDown = false;
            this.m_cmbType.InvalidateStyles = false;
            this.m_cmbType.IsDbNullable = false;
            this.m_cmbType.MaxDropDownItems = 8;
            this.m_cmbType.Name = "m_cmbType";
            this.m_cmbType.SelectedIndex = -1;
            this.m_cmbType.SelectedItem = null;
            this.m_cmbType.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleDisabled")));
            this.m_cmbType.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleError")));
            this.m_cmbType.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleFocused")));
            this.m_cmbType.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbType.StyleNormal")));
            this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
            // 
            // m_typeLbl
            // 
            resources.ApplyResources(this.m_typeLbl, "m_typeLbl");
            this.m_typeLbl.BackColor = System.Drawing.Color.Transparent;
            this.m_typeLbl.Name = "m_typeLbl";
            // 
            // m_reportList
            // 
            resources.ApplyResources(this.m_reportList, "m_reportList");
            this.m_reportList.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_reportList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_reportList.ColumnModel = this.cmReportList;
            this.m_reportList.FullRowSelect = true;
            this.m_reportList.GridLines = XPTable.Models.GridLines.None;
            this.m_reportList.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_reportList.HScroll = false;
            this.m_reportList.Name = "m_reportList";
            this.m_reportList.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.TableModel = this.tmReportList;
            this.m_reportList.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_reportList.VScroll = true;
            this.m_reportList.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_reportList_SelectionChanged);
            this.m_reportList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_reportList_KeyDown);
            // 
            // cmReportList
            // 
            this.cmReportList.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTitle});
            this.cmReportList.HeaderHeight = 28;
            // 
            // chTitle
            // 
            this.chTitle.CanChangeVisibility = false;
            this.chTitle.DataType = XPTable.Editors.Input.Alphanumeric;
            this.chTitle.Editable = false;
            this.chTitle.IsNullable = false;
            this.chTitle.MaximumWidth = 477;
            this.chTitle.MaxLength = 255;
            this.chTitle.MinimumWidth = 100;
            this.chTitle.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.chTitle, "chTitle");
            this.chTitle.Width = 477;
            // 
            // tmReportList
            // 
            this.tmReportList.RowHeight = 25;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
            this.m_progressBar.Name = "m_progressBar";
            // 
            // m_timeCheckReport
            // 
            resources.ApplyResources(this.m_timeCheckReport, "m_timeCheckReport");
            this.m_timeCheckReport.Name = "m_timeCheckReport";
            // 
            // m_timeCheckReport2
            // 
            resources.ApplyResources(this.m_timeCheckReport2, "m_timeCheckReport2");
            this.m_timeCheckReport2.Name = "m_timeCheckReport2";
            this.m_timeCheckReport2.Load += new System.EventHandler(this.m_timeCheckReport2_Load);
            // 
            // frmTimeCheckSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_reportList);
            this.Controls.Add(this.m_cmbType);
            this.Controls.Add(this.m_typeLbl);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_timeCheckReport2);
            this.Controls.Add(this.m_timeCheckReport);
            this.Name = "frmTimeCheckSettings";
            this.Enter += new System.EventHandler(this.frmTimePayrollSettings_Enter);
            this.m_toolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
