using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Engine;
using DrasaNix;
using DrasaNix.Enums;
using TelneBex.Forms;

namespace CroatianTimeCheck
{
    public partial class TimeCheckReport3 : TelneBex.ReportSelectionControl
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TimeCheckReport3));
		this.m_gbReportSelection = new LiteGroup();
		this.m_cmdSelectCondition = new LiteButton();
		this.m_cmdCustomColumns = new LiteButton();
		this.m_cmbCenter = new LiteComboBox();
		this.m_cmbYear = new LiteComboBox();
		this.m_cmbMonth = new LiteComboBox();
		this.m_cmbDepartment = new LiteComboBox();
		this.m_lblYear = new Label();
		this.m_lblCenter = new Label();
		this.m_lblMonth = new Label();
		this.m_cmbEmployeeFrom = new ComboPlusSearchButton();
		this.m_lblDepartment = new Label();
		this.m_lblEmployeeTo = new Label();
		this.m_txtTitle = new LiteTextBox();
		this.m_lblEmployeeFrom = new Label();
		this.m_lblTitle = new Label();
		this.m_cmbEmployeeTo = new ComboPlusSearchButton();
		this.m_timeCheckReport = new StiReport();
		this.m_gbReportSelection.SuspendLayout();
		base.SuspendLayout();
		componentResourceManager.ApplyResources(this.m_gbReportSelection, "m_gbReportSelection");
		this.m_gbReportSelection.BackColor = Color.Transparent;
		this.m_gbReportSelection.BackgroundTexture = null;
		this.m_gbReportSelection.Controls.Add(this.m_cmdSelectCondition);
		this.m_gbReportSelection.Controls.Add(this.m_cmdCustomColumns);
		this.m_gbReportSelection.Controls.Add(this.m_cmbCenter);
		this.m_gbReportSelection.Controls.Add(this.m_cmbYear);
		this.m_gbReportSelection.Controls.Add(this.m_cmbMonth);
		this.m_gbReportSelection.Controls.Add(this.m_cmbDepartment);
		this.m_gbReportSelection.Controls.Add(this.m_lblYear);
		this.m_gbReportSelection.Controls.Add(this.m_lblCenter);
		this.m_gbReportSelection.Controls.Add(this.m_lblMonth);
		this.m_gbReportSelection.Controls.Add(this.m_cmbEmployeeFrom);
		this.m_gbReportSelection.Controls.Add(this.m_lblDepartment);
		this.m_gbReportSelection.Controls.Add(this.m_lblEmployeeTo);
		this.m_gbReportSelection.Controls.Add(this.m_txtTitle);
		this.m_gbReportSelection.Controls.Add(this.m_lblEmployeeFrom);
		this.m_gbReportSelection.Controls.Add(this.m_lblTitle);
		this.m_gbReportSelection.Controls.Add(this.m_cmbEmployeeTo);
		this.m_gbReportSelection.HeaderPosition = HeaderPosition.Top;
		this.m_gbReportSelection.HeaderSize = 16;
		this.m_gbReportSelection.Icon = null;
		this.m_gbReportSelection.InvalidateStyles = false;
		this.m_gbReportSelection.Name = "m_gbReportSelection";
		this.m_gbReportSelection.StyleDisabled.Body.Angle = 90;
		this.m_gbReportSelection.StyleDisabled.Body.Color1 = Color.WhiteSmoke;
		this.m_gbReportSelection.StyleDisabled.Body.Color2 = Color.Silver;
		this.m_gbReportSelection.StyleDisabled.Body.Style = GradientStyle.Linear;
		this.m_gbReportSelection.StyleDisabled.BorderColor = Color.Gray;
		this.m_gbReportSelection.StyleDisabled.BorderWidth = 1;
		this.m_gbReportSelection.StyleDisabled.Header.Angle = 90;
		this.m_gbReportSelection.StyleDisabled.Header.Color1 = Color.Silver;
		this.m_gbReportSelection.StyleDisabled.Header.Color2 = Color.White;
		this.m_gbReportSelection.StyleDisabled.Header.Style = GradientStyle.Solid;
		this.m_gbReportSelection.StyleDisabled.ShowSeparator = true;
		this.m_gbReportSelection.StyleDisabled.TextColor = Color.Gray;
		this.m_gbReportSelection.StyleNormal.Body.Angle = 90;
		this.m_gbReportSelection.StyleNormal.Body.Color1 = Color.FromArgb(216, 228, 242);
		this.m_gbReportSelection.StyleNormal.Body.Color2 = Color.FromArgb(186, 205, 230);
		this.m_gbReportSelection.StyleNormal.Body.Style = GradientStyle.Linear;
		this.m_gbReportSelection.StyleNormal.BorderColor = Color.FromArgb(62, 106, 170);
		this.m_gbReportSelection.StyleNormal.BorderWidth = 1;
		this.m_gbReportSelection.StyleNormal.Header.Angle = 90;
		this.m_gbReportSelection.StyleNormal.Header.Color1 = Color.FromArgb(157, 183, 209);
		this.m_gbReportSelection.StyleNormal.Header.Color2 = Color.White;
		this.m_gbReportSelection.StyleNormal.Header.Style = GradientStyle.Solid;
		this.m_gbReportSelection.StyleNormal.ShowSeparator = true;
		this.m_gbReportSelection.StyleNormal.TextColor = Color.FromArgb(35, 70, 125);
		this.m_gbReportSelection.TextAlign = ContentAlignment.MiddleCenter;
		componentResourceManager.ApplyResources(this.m_cmdSelectCondition, "m_cmdSelectCondition");
		this.m_cmdSelectCondition.BackgroundTexture = (Image)componentResourceManager.GetObject("m_cmdSelectCondition.BackgroundTexture");
		this.m_cmdSelectCondition.Corners.BottomLeft = 3;
		this.m_cmdSelectCondition.Corners.BottomRight = 3;
		this.m_cmdSelectCondition.Corners.TopLeft = 3;
		this.m_cmdSelectCondition.Corners.TopRight = 3;
		this.m_cmdSelectCondition.Cursor = Cursors.Hand;
		this.m_cmdSelectCondition.DialogResult = DialogResult.None;
		this.m_cmdSelectCondition.DropDownLocation = new Point(0, 0);
		this.m_cmdSelectCondition.DropDownVisible = false;
		this.m_cmdSelectCondition.Icon = null;
		this.m_cmdSelectCondition.InvalidateStyles = false;
		this.m_cmdSelectCondition.Name = "m_cmdSelectCondition";
		this.m_cmdSelectCondition.TextAlign = ContentAlignment.MiddleCenter;
		this.m_cmdSelectCondition.Click += this.m_cmdSelectCondition_Click;
		componentResourceManager.ApplyResources(this.m_cmdCustomColumns, "m_cmdCustomColumns");
		this.m_cmdCustomColumns.BackgroundTexture = (Image)componentResourceManager.GetObject("m_cmdCustomColumns.BackgroundTexture");
		this.m_cmdCustomColumns.Cursor = Cursors.Hand;
		this.m_cmdCustomColumns.DialogResult = DialogResult.None;
		this.m_cmdCustomColumns.DropDownLocation = new Point(0, 0);
		this.m_cmdCustomColumns.DropDownVisible = false;
		this.m_cmdCustomColumns.Icon = null;
		this.m_cmdCustomColumns.InvalidateStyles = false;
		this.m_cmdCustomColumns.Name = "m_cmdCustomColumns";
		this.m_cmdCustomColumns.TextAlign = ContentAlignment.MiddleCenter;
		this.m_cmdCustomColumns.Click += this.m_cmdCustomColumns_Click;
		componentResourceManager.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
		this.m_cmbCenter.DbField = "Parametro2";
		this.m_cmbCenter.DroppedDown = false;
		this.m_cmbCenter.InvalidateStyles = false;
		this.m_cmbCenter.IsDbNullable = false;
		this.m_cmbCenter.MaxDropDownItems = 8;
		this.m_cmbCenter.Name = "m_cmbCenter";
		this.m_cmbCenter.SelectedIndex = -1;
		this.m_cmbCenter.SelectedItem = null;
		this.m_cmbCenter.StyleDisabled = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbCenter.StyleDisabled");
		this.m_cmbCenter.StyleError = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbCenter.StyleError");
		this.m_cmbCenter.StyleFocused = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbCenter.StyleFocused");
		this.m_cmbCenter.StyleNormal = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbCenter.StyleNormal");
		componentResourceManager.ApplyResources(this.m_cmbYear, "m_cmbYear");
		this.m_cmbYear.DbField = "Parametro4";
		this.m_cmbYear.DroppedDown = false;
		this.m_cmbYear.InvalidateStyles = false;
		this.m_cmbYear.IsDbNullable = false;
		this.m_cmbYear.MaxDropDownItems = 8;
		this.m_cmbYear.Name = "m_cmbYear";
		this.m_cmbYear.SelectedIndex = -1;
		this.m_cmbYear.SelectedItem = null;
		this.m_cmbYear.StyleDisabled = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbYear.StyleDisabled");
		this.m_cmbYear.StyleError = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbYear.StyleError");
		this.m_cmbYear.StyleFocused = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbYear.StyleFocused");
		this.m_cmbYear.StyleNormal = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbYear.StyleNormal");
		componentResourceManager.ApplyResources(this.m_cmbMonth, "m_cmbMonth");
		this.m_cmbMonth.DbField = "Parametro3";
		this.m_cmbMonth.DroppedDown = false;
		this.m_cmbMonth.InvalidateStyles = false;
		this.m_cmbMonth.IsDbNullable = false;
		this.m_cmbMonth.MaxDropDownItems = 8;
		this.m_cmbMonth.Name = "m_cmbMonth";
		this.m_cmbMonth.SelectedIndex = -1;
		this.m_cmbMonth.SelectedItem = null;
		this.m_cmbMonth.StyleDisabled = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbMonth.StyleDisabled");
		this.m_cmbMonth.StyleError = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbMonth.StyleError");
		this.m_cmbMonth.StyleFocused = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbMonth.StyleFocused");
		this.m_cmbMonth.StyleNormal = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbMonth.StyleNormal");
		componentResourceManager.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
		this.m_cmbDepartment.DbField = "Parametro1";
		this.m_cmbDepartment.DroppedDown = false;
		this.m_cmbDepartment.InvalidateStyles = false;
		this.m_cmbDepartment.IsDbNullable = false;
		this.m_cmbDepartment.MaxDropDownItems = 8;
		this.m_cmbDepartment.Name = "m_cmbDepartment";
		this.m_cmbDepartment.SelectedIndex = -1;
		this.m_cmbDepartment.SelectedItem = null;
		this.m_cmbDepartment.StyleDisabled = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbDepartment.StyleDisabled");
		this.m_cmbDepartment.StyleError = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbDepartment.StyleError");
		this.m_cmbDepartment.StyleFocused = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbDepartment.StyleFocused");
		this.m_cmbDepartment.StyleNormal = (StyleDropDownProperty)componentResourceManager.GetObject("m_cmbDepartment.StyleNormal");
		componentResourceManager.ApplyResources(this.m_lblYear, "m_lblYear");
		this.m_lblYear.Name = "m_lblYear";
		componentResourceManager.ApplyResources(this.m_lblCenter, "m_lblCenter");
		this.m_lblCenter.Name = "m_lblCenter";
		componentResourceManager.ApplyResources(this.m_lblMonth, "m_lblMonth");
		this.m_lblMonth.Name = "m_lblMonth";
		componentResourceManager.ApplyResources(this.m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
		this.m_cmbEmployeeFrom.DbField = "Desde";
		this.m_cmbEmployeeFrom.IsDbNullable = false;
		this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
		this.m_cmbEmployeeFrom.SelectedIndexChanged += this.m_cmbEmployeeFrom_SelectedIndexChanged;
		componentResourceManager.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
		this.m_lblDepartment.Name = "m_lblDepartment";
		componentResourceManager.ApplyResources(this.m_lblEmployeeTo, "m_lblEmployeeTo");
		this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
		this.m_txtTitle.AcceptsReturn = false;
		this.m_txtTitle.AcceptsTab = false;
		componentResourceManager.ApplyResources(this.m_txtTitle, "m_txtTitle");
		this.m_txtTitle.DataType = TypeAllowed.Text;
		this.m_txtTitle.DbField = "Titulo";
		this.m_txtTitle.HideWhenDisabled = false;
		this.m_txtTitle.InvalidateStyles = false;
		this.m_txtTitle.IsDbNullable = false;
		this.m_txtTitle.MaxLength = 32767;
		this.m_txtTitle.MultiLine = false;
		this.m_txtTitle.Name = "m_txtTitle";
		this.m_txtTitle.PasswordChar = '\0';
		this.m_txtTitle.ReadOnly = false;
		this.m_txtTitle.ScapeChar = '\'';
		this.m_txtTitle.ScrollBar = ScrollBars.None;
		this.m_txtTitle.Separator = DecimalCharacter.Dot;
		this.m_txtTitle.StyleDisabled.BackColor = Color.White;
		this.m_txtTitle.StyleDisabled.BorderColor = Color.Black;
		this.m_txtTitle.StyleDisabled.BorderWidth = 1;
		this.m_txtTitle.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.m_txtTitle.StyleDisabled.GradientStyle = GradientStyle.Solid;
		this.m_txtTitle.StyleDisabled.TextColor = Color.Black;
		this.m_txtTitle.StyleError.BackColor = Color.White;
		this.m_txtTitle.StyleError.BorderColor = Color.Black;
		this.m_txtTitle.StyleError.BorderWidth = 1;
		this.m_txtTitle.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.m_txtTitle.StyleError.GradientStyle = GradientStyle.Solid;
		this.m_txtTitle.StyleError.TextColor = Color.Black;
		this.m_txtTitle.StyleFocused.BackColor = Color.White;
		this.m_txtTitle.StyleFocused.BorderColor = Color.Black;
		this.m_txtTitle.StyleFocused.BorderWidth = 1;
		this.m_txtTitle.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.m_txtTitle.StyleFocused.GradientStyle = GradientStyle.Solid;
		this.m_txtTitle.StyleFocused.TextColor = Color.Black;
		this.m_txtTitle.StyleNormal.BackColor = Color.White;
		this.m_txtTitle.StyleNormal.BorderColor = Color.Black;
		this.m_txtTitle.StyleNormal.BorderWidth = 1;
		this.m_txtTitle.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.m_txtTitle.StyleNormal.GradientStyle = GradientStyle.Solid;
		this.m_txtTitle.StyleNormal.TextColor = Color.Black;
		componentResourceManager.ApplyResources(this.m_lblEmployeeFrom, "m_lblEmployeeFrom");
		this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
		componentResourceManager.ApplyResources(this.m_lblTitle, "m_lblTitle");
		this.m_lblTitle.Name = "m_lblTitle";
		componentResourceManager.ApplyResources(this.m_cmbEmployeeTo, "m_cmbEmployeeTo");
		this.m_cmbEmployeeTo.DbField = "Hasta";
		this.m_cmbEmployeeTo.IsDbNullable = false;
		this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
		this.m_timeCheckReport.EngineVersion = StiEngineVersion.EngineV2;
		this.m_timeCheckReport.ReferencedAssemblies = new string[]
		{
			"System.Dll",
			"System.Drawing.Dll",
			"System.Windows.Forms.Dll",
			"System.Data.Dll",
			"System.Xml.Dll",
			"Stimulsoft.Controls.Dll",
			"Stimulsoft.Base.Dll",
			"Stimulsoft.Report.Dll"
		};
		this.m_timeCheckReport.ReportAlias = "Report";
		this.m_timeCheckReport.ReportGuid = "24adff09a683437fb7cdcd52d69418ed";
		this.m_timeCheckReport.ReportName = "Report";
		this.m_timeCheckReport.ReportSource = componentResourceManager.GetString("m_timeCheckReport.ReportSource");
		this.m_timeCheckReport.ReportUnit = StiReportUnitType.Centimeters;
		this.m_timeCheckReport.ScriptLanguage = StiReportLanguageType.CSharp;
		componentResourceManager.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.m_gbReportSelection);
		this.MaximumSize = new Size(623, 260);
		this.MinimumSize = new Size(623, 260);
		base.Name = "TimeCheckReport3";
		this.m_gbReportSelection.ResumeLayout(false);
		this.m_gbReportSelection.PerformLayout();
		base.ResumeLayout(false);
	}

	private IContainer components;

	private LiteGroup m_gbReportSelection;

	private LiteTextBox m_txtTitle;

	private Label m_lblTitle;

	private ComboPlusSearchButton m_cmbEmployeeTo;

	private ComboPlusSearchButton m_cmbEmployeeFrom;

	private Label m_lblEmployeeTo;

	private Label m_lblEmployeeFrom;

	private LiteComboBox m_cmbDepartment;

	private Label m_lblDepartment;

	private LiteComboBox m_cmbCenter;

	private Label m_lblCenter;

	private LiteButton m_cmdCustomColumns;

	private LiteComboBox m_cmbMonth;

	private Label m_lblMonth;

	private LiteComboBox m_cmbYear;

	private Label m_lblYear;

	private LiteButton m_cmdSelectCondition;

	private StiReport m_timeCheckReport;
}
}
