/*
 * Lets the user choose the center, department and terminal filters for the antipanic report and
 * opens the built report. The three combos each start with an "All" entry, and their selected keys
 * become the report settings. The base class builds the report in ShowReport. ShowAntipanicReport
 * then either hands it to a modal dialog or loads the report, title and redraw and orientation
 * callbacks into the shared viewer before rendering. The Set*Items methods must run before
 * ClearScreen, because ClearScreen selects index 0 of each combo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaNix;
using TelneBex;
using NorreTra.Reports;
using ZallaTec.Properties;
using BD;

namespace ZallaTec.Formularios
{
	/// <summary>
	/// Summary description for CtrlAntiPanic.
	/// </summary>
	public class CtrlAntiPanic : ReportSelectionControl
	{
		#region Fields

		private int totalEmployees;
		private Utils.EmployeeManager	m_employeeManager	= null;
		private Utils.ReportDataSet		m_reportDataSet		= null;

		private IContainer components;
		private Stimulsoft.Report.StiReport m_AntipanicReport;
		private DrasaNix.LiteGroup m_grbAntipanicReport;
		private DrasaNix.LiteComboBox m_cmbTerminal;
		internal DrasaNix.LiteComboBox m_cmbCenter;
		internal System.Windows.Forms.Label m_lblCenter;
		internal DrasaNix.LiteComboBox m_cmbDepartment;
		internal System.Windows.Forms.Label m_lblDepartment;
		internal System.Windows.Forms.Label m_lblTerminal;

		#endregion

		#region Properties

		/// <summary>
		/// Get de number of columns.
		/// </summary>
		public override int ColumnCount
		{
			// Must equal the length of the array built in ColumnNames, which fills indexes 0 to 2.
			get { return 3; }
		}

		/// <summary>
		/// Get the column names.
		/// </summary>
		public override string[] ColumnNames
		{
			get 
			{
				string[] names = new string[ColumnCount];
				// The names are read from the localized resources on every get, so each call
				// builds a new array in the current language.
				names[0] = TelneBex.Idioma.Reporte.Date;
				names[1] = TelneBex.Idioma.Reporte.Time;
				names[2] = TelneBex.Idioma.Reporte.Notes;
				
				return names;
			}
		}

		/// <summary>
		/// Get the report tag.
		/// </summary>
		public override EnumReports ReportTag
		{
			get { return EnumReports.Antipanic; }
		}

		/// <summary>
		/// Get the report title.
		/// </summary>
		public override string Title
		{
			get { return TelneBex.Idioma.Reporte.AntipanicReport; }
		}
		#endregion

		#region Constructor

		public CtrlAntiPanic() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// With no company id the employee manager stays null, so anything using it must check
			// for that.
			if (!String.IsNullOrEmpty(companyId))
			{
				m_employeeManager = new Utils.EmployeeManager(companyId);
			}
			// Unlike the employee manager, the report data set is created whatever the company id
			// is.
			m_reportDataSet		= new Utils.ReportDataSet();

			// The center and department labels take the template text plus a colon, while the
			// terminal label keeps the text applied from resources in InitializeComponent.
			this.m_lblCenter.Text = Template.centerLabel + ":";
			this.m_lblDepartment.Text = Template.departmentLabel + ":";
		}
				#endregion
		
		#region Methods

		/// <summary>
		/// Build the report and preview it.
		/// </summary>
		public void ShowAntipanicReport()
		{
			// The base ShowReport builds the report and reports success. On true, m_currentReport
			// holds the result that is checked below.
			if (ShowReport())
			{
				// A report with no rows opens nothing and shows no message.
				if (m_currentReport.HasRows)
				{
                    // Without a shared data set the report opens in the dialog instead and the
                    // method returns before the viewer is used.
                    if (CommonData.ThreadSafeVariables.dataSetForReport == null)
                    {
                        Formularios.AnviseHabilitacyDBForStimulsoft dlg = new Formularios.AnviseHabilitacyDBForStimulsoft();
                        dlg.RedrawReport = new Formularios.RedrawReport_DS(this.RedrawReport);
                        dlg.Report = base.Report;
                        dlg.DataSet = base.DataSet;
                        dlg.Text = this.Title;
                        // The dialog is modal and owned by the parent form's parent form, so both
                        // levels must exist when this runs.
                        dlg.ShowDialog(this.ParentForm.ParentForm);
                        return;
                    }
				
					// The viewer is one shared instance. Report, title and delegates are set
					// before RenderReport so the render uses this control's values.
					frmAntiPanicReportViewer.GetInstance().Report = Report;
					frmAntiPanicReportViewer.GetInstance().Text = Title;
					frmAntiPanicReportViewer.GetInstance().SetOrientationMethod = new SetPageOrientation(SetOrientation);
					frmAntiPanicReportViewer.GetInstance().RedrawMethod = new RedrawReport(RedrawReport);
					// RenderReport is called only after the report, title and both callbacks are
					// set, and receives the base class data set.
					frmAntiPanicReportViewer.GetInstance().RenderReport(DataSet);
					frmAntiPanicReportViewer.Open(this.ParentForm.ParentForm);
				}
			}
			else
			{
				// Shows the last database error because ShowReport returned false.
				MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// This reset runs after a shown report, an empty report or an error, but not after the
			// dialog path, which returns early.
			totalEmployees = 0;
		}

		public void SetDepartmentItems(ImageComboItem[] items)
		{
			// The "All" entry goes first so index 0 means all departments. Each call appends
			// another "All" because the list is not cleared here.
			this.m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
			this.m_cmbDepartment.AddRange(items);
		}

		public void SetCenterItems(ImageComboItem[] items)
		{
			// This follows the same pattern as the department combo: a new "All" entry heads the
			// list, then the given items are appended.
			this.m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
			this.m_cmbCenter.AddRange(items);
		}

		public void SetTerminalItems(ImageComboItem[] items)
		{
			this.m_cmbTerminal.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
			this.m_cmbTerminal.AddRange(items);
		}

		public override void ClearScreen()
		{
			// Index 0 is the "All" entry, so the Set*Items methods must have filled the combos
			// before this runs.
			m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);

			this.m_cmbCenter.SelectedIndex = 0;
			this.m_cmbDepartment.SelectedIndex = 0;
			this.m_cmbTerminal.SelectedIndex = 0;
		}

		public override void AddSettings()
		{
			// When "All" is selected the stored key is the literal "All".
			AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
			// The setting names are fixed Spanish literals and do not follow the localized label
			// text.
			AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
			AddSettingToReport("Terminal", this.m_cmbTerminal.SelectedKey);
		}

		/// <summary>
		/// The empty override leaves the orientation button as it is, whatever value enable has.
		/// </summary>
		protected override void EnableOrientationBtn(bool enable)
		{
		}

		#endregion
		
		#region Miembros de IDisposable

		/// <summary>
		/// The designer components are disposed only when disposing is true; the base class
		/// disposal then runs in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
				
		#region Código generado por el Diseñador de componentes

		/// <summary>
		/// The report layout is loaded from a resource string. Because the minimum and maximum size
		/// are equal, the control stays at 378 by 118.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAntiPanic));
			this.m_AntipanicReport = new Stimulsoft.Report.StiReport();
            this.m_grbAntipanicReport = new DrasaNix.LiteGroup();
            this.m_lblTerminal = new System.Windows.Forms.Label();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_cmbTerminal = new DrasaNix.LiteComboBox();
            this.m_grbAntipanicReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AntipanicReport
            // 
            this.m_AntipanicReport.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
            this.m_AntipanicReport.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
            this.m_AntipanicReport.ReportAlias = "Report";
            this.m_AntipanicReport.ReportGuid = "3ef579cbecf4481bb02f3dd55462c846";
            this.m_AntipanicReport.ReportName = "Report";
            this.m_AntipanicReport.ReportSource = resources.GetString("m_AntipanicReport.ReportSource");
            this.m_AntipanicReport.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
            this.m_AntipanicReport.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
            // 
            // m_grbAntipanicReport
            // 
            resources.ApplyResources(this.m_grbAntipanicReport, "m_grbAntipanicReport");
            this.m_grbAntipanicReport.BackColor = System.Drawing.Color.Transparent;
            this.m_grbAntipanicReport.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_grbAntipanicReport.Controls.Add(this.m_lblTerminal);
            this.m_grbAntipanicReport.Controls.Add(this.m_cmbCenter);
            this.m_grbAntipanicReport.Controls.Add(this.m_lblCenter);
            this.m_grbAntipanicReport.Controls.Add(this.m_cmbDepartment);
            this.m_grbAntipanicReport.Controls.Add(this.m_lblDepartment);
            this.m_grbAntipanicReport.Controls.Add(this.m_cmbTerminal);
            this.m_grbAntipanicReport.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_grbAntipanicReport.HeaderSize = 16;
            this.m_grbAntipanicReport.Icon = null;
            this.m_grbAntipanicReport.InvalidateStyles = false;
            this.m_grbAntipanicReport.Name = "m_grbAntipanicReport";
            this.m_grbAntipanicReport.StyleDisabled.Body.Angle = 90;
            this.m_grbAntipanicReport.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_grbAntipanicReport.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_grbAntipanicReport.StyleDisabled.Body.Style = DrasaNix.GradientStyle.VerticalReflection;
            this.m_grbAntipanicReport.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_grbAntipanicReport.StyleDisabled.BorderWidth = 1;
            this.m_grbAntipanicReport.StyleDisabled.Header.Angle = 90;
            this.m_grbAntipanicReport.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_grbAntipanicReport.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_grbAntipanicReport.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_grbAntipanicReport.StyleDisabled.ShowSeparator = true;
            this.m_grbAntipanicReport.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_grbAntipanicReport.StyleNormal.Body.Angle = 90;
            this.m_grbAntipanicReport.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_grbAntipanicReport.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_grbAntipanicReport.StyleNormal.Body.Style = DrasaNix.GradientStyle.VerticalReflection;
            this.m_grbAntipanicReport.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_grbAntipanicReport.StyleNormal.BorderWidth = 1;
            this.m_grbAntipanicReport.StyleNormal.Header.Angle = 90;
            this.m_grbAntipanicReport.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_grbAntipanicReport.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_grbAntipanicReport.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_grbAntipanicReport.StyleNormal.ShowSeparator = true;
            this.m_grbAntipanicReport.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_grbAntipanicReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTerminal
            // 
            resources.ApplyResources(this.m_lblTerminal, "m_lblTerminal");
            this.m_lblTerminal.Name = "m_lblTerminal";
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.Corners.BottomLeft = 3;
            this.m_cmbCenter.Corners.BottomRight = 3;
            this.m_cmbCenter.Corners.TopLeft = 3;
            this.m_cmbCenter.Corners.TopRight = 3;
            this.m_cmbCenter.DbField = null;
            this.m_cmbCenter.DroppedDown = false;
            this.m_cmbCenter.InvalidateStyles = false;
            this.m_cmbCenter.IsDbNullable = false;
            this.m_cmbCenter.MaxDropDownItems = 8;
            this.m_cmbCenter.Name = "m_cmbCenter";
            this.m_cmbCenter.SelectedIndex = -1;
            this.m_cmbCenter.SelectedItem = null;
            this.m_cmbCenter.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleDisabled")));
            this.m_cmbCenter.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleError")));
            this.m_cmbCenter.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleFocused")));
            this.m_cmbCenter.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleNormal")));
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
            this.m_cmbDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleDisabled")));
            this.m_cmbDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleError")));
            this.m_cmbDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleFocused")));
            this.m_cmbDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleNormal")));
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_cmbTerminal
            // 
            resources.ApplyResources(this.m_cmbTerminal, "m_cmbTerminal");
            this.m_cmbTerminal.DbField = null;
            this.m_cmbTerminal.DroppedDown = false;
            this.m_cmbTerminal.InvalidateStyles = false;
            this.m_cmbTerminal.IsDbNullable = false;
            this.m_cmbTerminal.MaxDropDownItems = 8;
            this.m_cmbTerminal.Name = "m_cmbTerminal";
            this.m_cmbTerminal.SelectedIndex = -1;
            this.m_cmbTerminal.SelectedItem = null;
            this.m_cmbTerminal.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbTerminal.StyleDisabled")));
            this.m_cmbTerminal.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbTerminal.StyleError")));
            this.m_cmbTerminal.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbTerminal.StyleFocused")));
            this.m_cmbTerminal.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbTerminal.StyleNormal")));
            // 
            // CtrlAntiPanic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grbAntipanicReport);
            this.MaximumSize = new System.Drawing.Size(378, 118);
            this.MinimumSize = new System.Drawing.Size(378, 118);
            this.Name = "CtrlAntiPanic";
            this.m_grbAntipanicReport.ResumeLayout(false);
            this.m_grbAntipanicReport.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
