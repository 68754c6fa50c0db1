/*
 * A single report viewer window shows a Stimulsoft report and puts its own toolbar for print,
 * search, font, orientation, column choice and export above the viewer control. The caller sets
 * Report, RedrawMethod and SetOrientationMethod, then calls RenderReport, which attaches the
 * report to the viewer and loads the viewer's language. Column and font changes call back through
 * RedrawMethod so the caller can rebuild the report, and orientation changes go through
 * SetOrientationMethod before the report is rendered again. GetInstance must run before either
 * Open, because both use the static instance directly.
 */
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DrasaNix;
using BrabeTro;
using Utility;
using TelneBex;

namespace ZallaTec
{
	public partial class frmCheckReportView : EnterpriseTemplate
	{
		#region Variables

		/// <summary>
		/// Set by the caller through Report; its Tag is cast to the report enum when columns are
		/// chosen, so Tag must hold that enum value.
		/// </summary>
		private StiReport m_curReport = null;
		private RedrawReport _redrawMethod;
		private SetPageOrientation m_SetPageOrientation;
		/// <summary>
		/// Starts as Portrait, so the first click on the orientation button switches to Landscape.
		/// </summary>
		private StiPageOrientation m_orientation = StiPageOrientation.Portrait;
		private string[] columns;
		/// <summary>
		/// Null until the user picks a font; it is handed to the font dialog as the starting
		/// choice.
		/// </summary>
		private System.Drawing.Font m_font;
		/// <summary>
		/// Shared instance; ClearInstance sets it back to null so the next GetInstance builds a new
		/// form.
		/// </summary>
		private static frmCheckReportView m_instance;

		#endregion

		#region Events

		#region frmCheckReportView_Enter

		private void frmCheckReportView_Enter(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Maximized;
		}

		#endregion

		#region frmCheckReportView_Leave

		private void frmCheckReportView_Leave(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Normal;
			// The settings form's window is restored together with this one.
			frmCheckReportSettings.GetInstance().WindowState = FormWindowState.Normal;
		}
		#endregion

		#region frmCheckReportView_FormClosing
		private void frmCheckReportView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.WindowState = FormWindowState.Normal;
		}

		#endregion

		#region m_cmdColumns_Click

		private void m_cmdColumns_Click(object sender, System.EventArgs e)
		{
			frmReportColumnSelection frm = frmReportColumnSelection.GetInstance();
			frm.CurrentReport = (NorreTra.Reports.EnumReports)m_curReport.Tag;
			// Flags and names come from the settings form's current report and pair up by index:
			// flag i tells whether column i is shown.
			bool[] arrSelected = frmCheckReportSettings.GetInstance().CurrentReport.ViewCols;
			string[] arrColNames = frmCheckReportSettings.GetInstance().CurrentReport.ColumnNames;
			frm.Columns = CheckColumn.CreateCheckColumns(arrColNames, arrSelected);
			frm.AcceptBtnClick += new AcceptBtnClickEventHandler(frm_AcceptBtnClick);
			frmReportColumnSelection.Open();
		}

		private void frm_AcceptBtnClick(CheckColumn[] columns)
		{
			// Writes each checked state back by position, so the array must keep the same order
			// and be no longer than ViewCols; RedrawMethod then rebuilds the report with the new
			// columns.
			for (int i = 0; i < columns.Length; ++i) {
				frmCheckReportSettings.GetInstance().CurrentReport.ViewCols[i] = columns[i].Checked;
			}
			RedrawMethod();
		}

		#endregion

		#region m_cmdPrint_Click

		private void m_cmdPrint_Click(object sender, System.EventArgs e)
		{
			m_stiViewerCtrl.Report.Print(true);
		}

		#endregion

		#region m_cmdSearch_Click

		private void m_cmdSearch_Click(object sender, System.EventArgs e)
		{
			m_stiViewerCtrl.InvokeToolFind();
		}

		#endregion

		#region m_cmdFont_Click

		private void m_cmdFont_Click(object sender, System.EventArgs e)
		{
			ChangeFont();
		}

		#endregion

		#region m_cmdOrientation_Click

		private void m_cmdOrientation_Click(object sender, System.EventArgs e)
		{
			StiPageOrientation newOr;
			// Landscape switches to Portrait and any other value to Landscape; the icon shows the
			// new orientation.
			if (m_orientation == StiPageOrientation.Landscape) {
				newOr = StiPageOrientation.Portrait;
				m_cmdOrientation.Icon = Properties.Resources.crp_vertical;
			}
			else {
				newOr = StiPageOrientation.Landscape;
				m_cmdOrientation.Icon = Properties.Resources.crp_horizontal;
			}
			m_orientation = newOr;
			// The caller's delegate changes the page setup, and Render is needed so the viewer
			// shows the new layout.
			m_SetPageOrientation(newOr);
			m_stiViewerCtrl.Report.Render();
		}

		#endregion

		#region m_cmdExcelExp_Click

		private void m_cmdExcelExp_Click(object sender, System.EventArgs e)
		{
			// Only this format gets data-only settings in ExportReport; the other formats pass
			// null settings.
			ExportReport(StiExportFormat.Excel2007, TelneBex.Idioma.Reporte.ExcelExport, this.Text);
		}

		#endregion

		#region m_cmdWordExp_Click

		private void m_cmdWordExp_Click(object sender, System.EventArgs e)
		{
			ExportReport(StiExportFormat.Word2007, TelneBex.Idioma.Reporte.WordExport, this.Text);
		}

		#endregion

		#region m_cmdPdfExp_Click

		private void m_cmdPdfExp_Click(object sender, System.EventArgs e)
		{
			ExportReport(StiExportFormat.Pdf, TelneBex.Idioma.Reporte.PDFExport, this.Text);
		}

		#endregion

		#region m_cmdTxtExp_Click

		private void m_cmdTxtExp_Click(object sender, System.EventArgs e)
		{
			ExportReport(StiExportFormat.DataOnlyText, TelneBex.Idioma.Reporte.TxtExport, this.Text);
		}

		#endregion

		#region m_cmdHtmlExp_Click

		private void m_cmdHtmlExp_Click(object sender, System.EventArgs e)
		{
			ExportReport(StiExportFormat.Html, TelneBex.Idioma.Reporte.HtmlExport, this.Text);
		}

		#endregion

		#region m_cmdRtf_Click 

		private void m_cmdRtf_Click(object sender, System.EventArgs e)
		{
			ExportReport(StiExportFormat.Rtf, TelneBex.Idioma.Reporte.RtfExport, this.Text);
		}

		#endregion

		#region m_cmdClose_Click 

		private void m_cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		private void m_saveFileDial_FileOk(object sender, CancelEventArgs e)
		{
		}

		#endregion

		#region Constructor

		public frmCheckReportView()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the button exists only from then on; when
			// disabled, the button has a transparent look with no gradient.
			m_cmdOrientation.StyleDisabled.GradientInfo.Style = GradientStyle.None;
			m_cmdOrientation.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
		}

		#endregion

		#region Methods

		#region GetInstance

		public static frmCheckReportView GetInstance()
		{
			// Created on first use and reused until ClearInstance runs.
			if (m_instance == null) m_instance = new frmCheckReportView();
			return m_instance;
		}

		#endregion

		#region Open

		public static void Open()
		{
			// Shows the form modally; m_instance must already exist.
			m_instance.ShowDialog();
		}

		#endregion

		#region Open

		public static void Open(Form parent)
		{
			// The other Open shows the form as a non-modal MDI child of parent and brings it to
			// the front.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		#endregion

		#region ClearInstance

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		#endregion

		#region RenderReport

		public void RenderReport(System.Data.DataSet dataSet)
		{
			// Generate temp file, write the resources to the file and then load Localization
			string tempFile = System.IO.Path.GetTempFileName();
			// The viewer takes whatever m_curReport holds, so Report must be set before this call.
			this.m_stiViewerCtrl.Report = this.m_curReport;

			// Localize the viewer.
			string language = Utility.UserSettings.UserSettings.Language;
			// Only these two exact codes choose Spanish; any other value, "es-MX" for example,
			// loads English.
			if (language == "es" || language == "es-ES") 
			{
				System.IO.File.WriteAllText(tempFile, ZallaTec.Properties.Resources.es);
			}
			else
			{
				System.IO.File.WriteAllText(tempFile, ZallaTec.Properties.Resources.en);
			}

			Stimulsoft.Base.Localization.StiLocalization.Load(tempFile);
		}

		#endregion

		#region EnableOrientationBtn

		internal void EnableOrientationBtn(bool bValue)
		{
			this.m_cmdOrientation.Enabled = bValue;
		}

		#endregion

		#region ChangeFont

		private void ChangeFont()
		{
			// Order matters: RedrawMethod rebuilds the report first, then AssignFont puts the
			// chosen font on the compiled components, and the final Render shows the result.
			m_fontDialog.Font = m_font;
			if (m_fontDialog.ShowDialog() == DialogResult.OK) {
				this.m_font = m_fontDialog.Font;
				this.RedrawMethod();
				AssignFont();
				this.m_stiViewerCtrl.Refresh();
				m_stiViewerCtrl.Report.Render();
			}
		}

		#endregion

		#region AssignFont

		private void AssignFont()
		{
			// Replace the text font with the current font.
			foreach (StiComponent c in this.m_stiViewerCtrl.Report.CompiledReport.GetComponents()) 
			{
				// Only text components with these name prefixes change: column texts get the
				// chosen font and titles get a bold copy of it, while the others keep their own
				// fonts.
				if (c is StiText) {
					// Column texts
					if (c.Name.StartsWith("m_txtCol"))
						(c as StiText).Font = m_font;
					// Titles
					else if (c.Name.StartsWith("m_titleLbl"))
						(c as StiText).Font = new System.Drawing.Font(m_font, System.Drawing.FontStyle.Bold);
				}
			}
		}

		#endregion

		#region ExportReport

		/// <summary>
		/// szFilter becomes the dialog's filter and szName its default file name.
		/// </summary>
		private void ExportReport(StiExportFormat expFormat, string szFilter, string szName)
		{
			StiExcelExportSettings excelSetting = null;

			if (expFormat == StiExportFormat.Excel2007)
			{
				excelSetting = new StiExcelExportSettings();
				excelSetting.ExportDataOnly = true;
			}

			//Set the filter property of saveFileDial
			this.m_saveFileDial.Filter = szFilter;
			this.m_saveFileDial.FileName = szName;

			// Any result other than Cancel writes the export to the chosen file, and the stream is
			// closed afterwards.
			if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
			{
				Stream localStream = m_saveFileDial.OpenFile();
				this.m_stiViewerCtrl.Report.ExportDocument(expFormat, localStream, excelSetting);
				localStream.Close();
				localStream.Dispose();
			}
		}

		#endregion

		#endregion
		
		#region Properties

		/// <summary>
		/// Callback that the caller supplies; it is called after column or font changes and must
		/// exist before either button is used.
		/// </summary>
		public RedrawReport RedrawMethod
		{
			get { return _redrawMethod; }
			set { _redrawMethod = value; }
		}

		public SetPageOrientation SetOrientationMethod
		{
			get { return m_SetPageOrientation; }
			set { m_SetPageOrientation = value; }
		}
		
		public StiReport Report
		{
			get { return m_curReport; }
			set { m_curReport = value; }
		}

		public string[] Columns
		{
			get { return columns; }
			set { columns = value; }
		}

		#endregion
	}
}
