/*
 * Lets the user choose which report columns are shown, using a check box per column in a list and
 * a select-all box. A single static instance is created on demand by Open or GetInstance and
 * released by ClearInstance. For the time payroll report, the list is built on load from the
 * settings form, and on accept the choices are written back into that report's ViewCols array and
 * the payroll viewer is redrawn. For any other report, the caller fills Columns and receives the
 * choices through AcceptBtnClick. CurrentReport must be set before the form finishes loading,
 * because LoadComplete triggers the time payroll path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Stimulsoft.Report;
using System.Collections.Generic;
using LiteControls.Forms;
using DrasaNix;
using Controls = System.Windows.Forms.Control;
using NorreTra.Reports;

using Shared.Common;

namespace ZallaTec
{

	/// <summary>
	/// Form of selection of columns of the State of Payroll
	/// </summary>
	public class frmReportColumnSelection : TelneBex.EnterpriseTemplate
	{
		#region Fields (8) 

		/// <summary>
		/// Decides whether LoadColumns and cmdAccept_Click take the time payroll path or the event
		/// path.
		/// </summary>
		private EnumReports m_currentReport;
		private StiReport m_report;
		/// <summary>
		/// Shared instance returned by GetInstance and Open; it is null until CreateInstance runs
		/// and becomes null again after ClearInstance.
		/// </summary>
		private static frmReportColumnSelection m_instance;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvColumnas;
		private System.Windows.Forms.CheckBox chkSelTodos;
		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;

		#endregion Fields 

		#region Events (1) 

		/// <summary>
		/// Method that will be activated when the user presses the acceptance button
		/// </summary>
		public event AcceptBtnClickEventHandler AcceptBtnClick;

		#endregion Events 

		#region Constructors (1) 

		/// <summary>
		/// Class builder
		/// </summary>
		public frmReportColumnSelection()
		{
			InitializeComponent();
			// Columns are filled on LoadComplete rather than here, so a CurrentReport set after
			// construction still takes effect.
			LoadComplete += new OnLoadComplete(frmReportColumnSelection_LoadComplete);
		}

		#endregion Constructors 

		#region Properties (2) 

		/// <summary>
		/// Current report to manage
		/// </summary>
		public EnumReports CurrentReport
		{
			get
			{
				return m_currentReport;
			}
			set
			{
				m_currentReport = value;
			}
		}

		/// <summary>
		/// Columns of report
		/// </summary>
		public BrabeTro.CheckColumn[] Columns
		{
			get
			{
				// Builds one entry per list item in display order, carrying the item text and its
				// check state.
				List<BrabeTro.CheckColumn> columns = new List<BrabeTro.CheckColumn>();
				for(int i = 0; i < lvColumnas.Items.Count; i++)
				{
					columns.Add(new BrabeTro.CheckColumn(lvColumnas.Items[i].Text, lvColumnas.Items[i].Checked));
				}
				return columns.ToArray();
			}
			set
			{
				// The list is cleared even for null or empty input; in that case the select-all
				// box keeps its previous state.
				lvColumnas.Items.Clear();
				if(value != null && value.Length > 0)
				{
					bool allChecked = true;
					for(int i = 0; i < value.Length; i++)
					{
						lvColumnas.Items.Add(value[i].Name);
						lvColumnas.Items[i].Checked = value[i].Checked;
						// allChecked stays true only if every supplied column is checked, e.g.
						// three checked columns give a checked select-all box, while one unchecked
						// column gives an unchecked one.
						allChecked &= lvColumnas.Items[i].Checked;
					}
					// The handler is detached while the select-all box is synced, because
					// otherwise setting it would fire chkSelTodos_CheckedChanged and overwrite
					// every item's check state with a single value.
					chkSelTodos.CheckedChanged -= new System.EventHandler(this.chkSelTodos_CheckedChanged);
					chkSelTodos.Checked = allChecked;
					chkSelTodos.CheckedChanged += new System.EventHandler(this.chkSelTodos_CheckedChanged);
				}
			}
		}

		#endregion Properties 

		#region Methods (10) 

		// Public Methods (3) 

		/// <summary>
		/// Method of creation of the instance if it doesn't exist
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Method to create the instance if it doesn't exist
		/// </summary>
		/// <returns>Instance of the form</returns>
		public static frmReportColumnSelection GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// Method of clearing instance of the form of memory
		/// </summary>
		protected override void ClearInstance()
		{
			// Only the static reference is dropped, so the next CreateInstance builds a fresh
			// form.
			m_instance = null;
		}

		// Private Methods (7) 

		/// <summary>
		/// Static builder of the form if the instance not exists
		/// </summary>
		private static void CreateInstance()
		{
			if(m_instance == null)
			{
				m_instance = new frmReportColumnSelection();
			}
		}

		/// <summary>
		/// Load the columns of the places of report
		/// </summary>
		private void LoadColumns()
		{
			// Other reports do nothing here and rely on Columns being set by the caller.
			if(m_currentReport == EnumReports.REP_TIME_PAYROLL_REPORT)
			{
				//carga de columnas para reporte module de tiempos
				LoadColumnsForEventPayrollReport();
				// The selected index of the settings combo decides how list items map to ViewCols
				// slots; cmdAccept_Click uses the same mapping to write the choices back.
				int breakdown = frmTimePayrollSettings.GetInstance().m_timePayrollReport.m_cmbBreakdown.SelectedIndex;
				if(breakdown == 1)
				{
					// Index 1: item i reads ViewCols[i + 2], so item 0 reads slot 2.
					for(int i = 0; i < lvColumnas.Items.Count; i++)
					{
						lvColumnas.Items[i].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[i + 2]);
					}
				}
				else if(breakdown == 0)
				{
					// Index 0: the two leading items map to slots 0 and 1, and the named columns
					// start at slot 4, e.g. item 2 reads ViewCols[4].
					lvColumnas.Items[0].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[0]);
					lvColumnas.Items[1].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[1]);
					for(int i = 2; i < lvColumnas.Items.Count; i++)
					{
						lvColumnas.Items[i].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[i + 2]);

					}
				}
				else if(breakdown == 2)
				{
					// Index 2: the single leading item maps to slot 2, then item 1 reads
					// ViewCols[4] and item 2 reads ViewCols[5].
					lvColumnas.Items[0].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[2]);
					for(int i = 1; i < lvColumnas.Items.Count; i++)
					{
						lvColumnas.Items[i].Checked = (frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[i + 3]);

					}
				}
			}
		}

		/// <summary>
		/// Method to charge the columns of the sheet of days
		/// </summary>
		private void LoadColumnsForEventPayrollReport()
		{
			frmTimePayrollSettings timePayrollSettings = frmTimePayrollSettings.GetInstance();
			lvColumnas.Items.Clear();
			// The leading items depend on the Breakdown value: two for Daily and None, one for
			// Weekly, and none for any other value.
			switch(timePayrollSettings.m_timePayrollReport.Breakdown)
			{
				case Breakdown.Daily:
					lvColumnas.Items.Add(TelneBex.Idioma.Reporte.Date);
					lvColumnas.Items.Add(TelneBex.Idioma.Reporte.WorkdayOrIncident);
					break;
				case Breakdown.Weekly:
					lvColumnas.Items.Add(TelneBex.Idioma.Reporte.Week);
					break;
				case Breakdown.None:
					lvColumnas.Items.Add(TelneBex.Idioma.Reporte.Code);
					lvColumnas.Items.Add(TelneBex.Idioma.Reporte.Name);
					break;
			}
			// Up to eight report columns follow the leading items; any column whose name is empty
			// is skipped, so the list can hold fewer.
			int columnsCount = 8;
			if(timePayrollSettings.GetColumnMethod != null)
			{
				for(var indexCol = 0; indexCol < columnsCount; indexCol++)
				{
					if(timePayrollSettings.GetColumnMethod(indexCol).Name != string.Empty)
						lvColumnas.Items.Add(timePayrollSettings.GetColumnMethod(indexCol).Name);
				}
			}
		}

		/// <summary>
		/// Events of click in the acceptance button
		/// </summary>
		/// <param name="sender">Button</param>
		/// <param name="e">Arguments</param>
		private void cmdAccept_Click(object sender, EventArgs e)
		{
			// The time payroll path writes the choices back to the settings and redraws the
			// viewer, then returns without raising AcceptBtnClick.
			if(m_currentReport == EnumReports.REP_TIME_PAYROLL_REPORT)
			{
				int offsetValues = 0;
				int breakdown = frmTimePayrollSettings.GetInstance().m_timePayrollReport.m_cmbBreakdown.SelectedIndex;

				if(breakdown == 1)
				{
					offsetValues = 2;
					for(int i = 0; i < lvColumnas.Items.Count; i++)
					{
						frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[i + offsetValues] = lvColumnas.Items[i].Checked;
					}
				}
				else if(breakdown == 0)
				{
					frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[0] = lvColumnas.Items[0].Checked;
					frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[1] = lvColumnas.Items[1].Checked;
					int offset = 4;
					for(int i = 2; i < lvColumnas.Items.Count; i++)
					{
						// offset starts at 4 and climbs with i, so item 2 writes ViewCols[4] and
						// item 3 writes ViewCols[5], matching the load mapping.
						frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[offset] = lvColumnas.Items[i].Checked;
						offset++;
					}
				}
				else if(breakdown == 2)
				{
					frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[2] = lvColumnas.Items[0].Checked;
					int offset = 4;
					for(int i = 1; i < lvColumnas.Items.Count; i++)
					{
						// Here offset 4 pairs with item 1, so item i writes ViewCols[i + 3],
						// matching the load mapping for index 2.
						frmTimePayrollSettings.GetInstance().m_timePayrollReport.ViewCols[offset] = lvColumnas.Items[i].Checked;
						offset++;
					}
				}

				// The viewer is redrawn and then refreshed so the new column choices become
				// visible.
				frmPayrollReportViewer.GetInstance().RedrawMethod();

				frmPayrollReportViewer.GetInstance().m_stiViewerCtrl.Refresh();
				frmPayrollReportViewer.GetInstance().m_stiViewerCtrl.Report.InvokeRefreshViewer();
				Close();
				return;
			}

			// Subscribers receive the current Columns array; with no subscriber, the form just
			// closes.
			if(AcceptBtnClick != null)
				AcceptBtnClick(Columns);
			Close();
		}

		/// <summary>
		/// Check all the boxes of the columns
		/// </summary>
		/// <param name="sender">CheckBox</param>
		/// <param name="e">Arguments</param>
		private void chkSelTodos_CheckedChanged(object sender, EventArgs e)
		{
			for(int i = 0; i < lvColumnas.Items.Count; i++)
			{
				// Sets every item to the select-all state, which is why the Columns setter
				// detaches this handler while syncing.
				lvColumnas.Items[i].Checked = chkSelTodos.Checked;
			}
		}

		/// <summary>
		/// Event of load of the form
		/// </summary>
		/// <param name="sender">Form</param>
		/// <param name="e">Arguments</param>
		private void frmReportColumnSelection_LoadComplete(Object sender,
			EventArgs e)
		{
			LoadColumns();
		}

		/// <summary>
		/// Method of closing of the form
		/// </summary>
		/// <param name="sender">Button</param>
		/// <param name="e">Arguments</param>
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion Methods 

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean the used resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Method required for the support of the designer - Don't modify the contents of this method with the Code Editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportColumnSelection));
			this.lvColumnas = new System.Windows.Forms.ListView();
			this.chkSelTodos = new System.Windows.Forms.CheckBox();
			this.cmdCancel = new DrasaNix.LiteButton();
			this.cmdAccept = new DrasaNix.LiteButton();
			this.SuspendLayout();
			// 
			// lvColumnas
			// 
			resources.ApplyResources(this.lvColumnas, "lvColumnas");
			this.lvColumnas.CheckBoxes = true;
			this.lvColumnas.Name = "lvColumnas";
			this.lvColumnas.UseCompatibleStateImageBehavior = false;
			this.lvColumnas.View = System.Windows.Forms.View.List;
			// 
			// chkSelTodos
			// 
			resources.ApplyResources(this.chkSelTodos, "chkSelTodos");
			this.chkSelTodos.BackColor = System.Drawing.Color.Transparent;
			this.chkSelTodos.Name = "chkSelTodos";
			this.chkSelTodos.UseVisualStyleBackColor = false;
			this.chkSelTodos.CheckedChanged += new System.EventHandler(this.chkSelTodos_CheckedChanged);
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
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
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
			// frmReportColumnSelection
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.Controls.Add(this.chkSelTodos);
			this.Controls.Add(this.lvColumnas);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmReportColumnSelection";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
