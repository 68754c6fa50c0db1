/*
 * A WinForms panel that gathers the filters for the general log report and stores them on a report
 * object as string key and value pairs. These filters are an employee range, center, department,
 * date range, incident, sort order, concept and two check boxes. The constructor builds the
 * controls and fills the order and concept combos, while the Set*Items methods fill the others.
 * ClearScreen then sets the defaults and applies the privilege locks, so it needs those combos
 * filled first. LoadReport replays each stored setting through FillDataInView, and Save copies the
 * title and owner, runs AddSettings and then calls SaveReport. The current report, newRecord,
 * ViewCols and m_orientation are inherited state that these methods share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Stimulsoft.Report.Components;
using NorreTra.Reports;
using TelneBex;
using static ZallaTec.Privileges;

namespace ZallaTec
{
     /// <summary>
     /// The fields below are created in InitializeComponent. m_currentReport, m_reportManager,
     /// newRecord, ViewCols, m_orientation, ComboManager and AddSettingToReport are not declared in
     /// this class, so they come from ReportSelectionControl.
     /// </summary>
     public class GeneralLogSettings : ReportSelectionControl
     {
          /// <summary>
          /// Its checked state is written under "VerFichajes" as a BoolToString value and read back
          /// with StringToBool.
          /// </summary>
          private System.Windows.Forms.CheckBox m_chckBoxChecks;
          /// <summary>
          /// Its checked state is stored under "PaginaPorEmpleado". ClearScreen turns it on by
          /// default.
          /// </summary>
          private System.Windows.Forms.CheckBox m_chckBoxEmp;
          internal DrasaNix.LiteComboBox m_cmbIncident;
          internal DrasaNix.LiteDateTimePicker m_timePickerTo;
          internal System.Windows.Forms.Label m_lblDateTo;
          internal DrasaNix.LiteDateTimePicker m_timePickerFrom;
          internal System.Windows.Forms.Label m_lblDateFrom;
          internal DrasaNix.LiteComboBox m_cmbCenter;
          internal System.Windows.Forms.Label m_lblCenter;
          internal DrasaNix.LiteComboBox m_cmbDepartment;
          internal System.Windows.Forms.Label m_lblDepartment;
          internal System.Windows.Forms.Label m_lblIncident;
          /// <summary>
          /// This combo is enabled only while the From combo is on something other than index 0, as
          /// m_cmbEmpFrom_SelectedIndexChanged decides.
          /// </summary>
          internal TelneBex.Forms.ComboPlusSearchButton m_cmbEmpTo;
          private Label m_lblEmpTo;
          internal TelneBex.Forms.ComboPlusSearchButton m_cmbEmpFrom;
          private Label m_lblEmpFrom;
          /// <summary>
          /// Dispose disposes this container only when it is non-null.
          /// </summary>
          private IContainer components;
          private DrasaNix.LiteGroup m_group;
          private DrasaNix.LiteTextBox m_txtTitle;
          private Label label1;
          private Label m_lblOrder;
          internal DrasaNix.LiteComboBox m_cmbOrder;
          internal Label m_lblConcept;
          internal DrasaNix.LiteComboBox m_cmbConcept;

          /// <summary>
          /// InitializeComponent must run first, because the labels and combos are created there.
          /// The order and concept combos are filled here because, unlike the employee, center and
          /// department lists, they do not depend on data passed in.
          /// </summary>
          public GeneralLogSettings()
          {
               InitializeComponent();
               // This runs after InitializeComponent, so the template captions with a colon added
               // replace any label text that ApplyResources set.
               m_lblCenter.Text = DrasaNix.Template.centerLabel + ":";
               m_lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
               // The order and concept lists are filled here, before any ClearScreen call, because
               // ClearScreen sets SelectedIndex = 0 on both combos.
               LoadOrderByCombo();
               LoadConceptoCombo();
          }

          #region Public Properties
          /// <summary>
          /// This must stay equal to the number of entries in ColumnNames and to the length of
          /// ViewCols; both are sized from it.
          /// </summary>
          public override Int32 ColumnCount
          { get { return 6; } }

          public override string[] ColumnNames
          {
               get
               {
                    // Slot i of this array names report column i, and ViewCols uses the same
                    // index. Adding a column means raising ColumnCount first, or the next
                    // assignment runs past the array.
                    String[] columnNames = new String[this.ColumnCount];

                    columnNames[0] = TelneBex.Idioma.Reporte.Date;
                    columnNames[1] = TelneBex.Idioma.Reporte.From;
                    columnNames[2] = TelneBex.Idioma.Reporte.To;
                    columnNames[3] = TelneBex.Idioma.Reporte.Duration;
                    columnNames[4] = TelneBex.Idioma.Reporte.Incident;
                    columnNames[5] = TelneBex.Idioma.Reporte.Workday;

                    return columnNames;
               }
          }

          public override NorreTra.Reports.EnumReports ReportTag
          { get { return NorreTra.Reports.EnumReports.GeneralLog; } }

          public override string Title
          {
               get
               {
                    // This reads the live text box, so it returns edits that have not been saved
                    // yet.
                    return this.m_txtTitle.Text;
               }
          }

          #endregion
          #region Public Methods

          /// <summary>
          /// Whoever saves becomes the owner, even when they save a report that someone else
          /// loaded. The settings are re-collected from the current view before the report is
          /// persisted.
          /// </summary>
          public override bool Save()
          {
               // The title is copied from the box onto the report here, so a renamed report is
               // stored under its new title.
               this.m_currentReport.Title = this.m_txtTitle.Text;
               this.m_currentReport.OwnerId = UserInfo.Id;

               // Settings are gathered after the title and owner are set and before SaveReport.
               // This ensures that what is persisted matches the screen at the moment of saving.
               this.AddSettings();
               return this.m_currentReport.SaveReport();
          }

          /// <summary>
          /// Each key written here must match a case in FillDataInView, or it will not be restored
          /// on load. "OrientacionPapel" has no case there, so the orientation is saved but not
          /// read back by this control.
          /// </summary>
          public override void AddSettings()
          {
               // The orientation enum is stored as its integer value in decimal text.
               this.AddSettingToReport("OrientacionPapel", ((Int32)this.m_orientation).ToString());
               // The employee combos store the "All" or "None" key when no specific employee is
               // picked.
               this.AddSettingToReport("Desde", this.m_cmbEmpFrom.SelectedKey);
               this.AddSettingToReport("Hasta", this.m_cmbEmpTo.SelectedKey);
               this.AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
               this.AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
               // DateToString here and StringToDate in FillDataInView must stay a matching pair,
               // or saved dates will not read back.
               this.AddSettingToReport("FechaDesde", Utils.Conversor.DateToString(this.m_timePickerFrom.Value));
               this.AddSettingToReport("FechaHasta", Utils.Conversor.DateToString(this.m_timePickerTo.Value));
               // The stored value is the combo key, such as "EmployeesSurname", not the translated
               // text shown to the user.
               this.AddSettingToReport("OrdenarPor", this.m_cmbOrder.SelectedKey);
               this.AddSettingToReport("PaginaPorEmpleado", Utils.Conversor.BoolToString(this.m_chckBoxEmp.Checked));
               this.AddSettingToReport("Incidencia", this.m_cmbIncident.SelectedKey);
               this.AddSettingToReport("VerFichajes", Utils.Conversor.BoolToString(this.m_chckBoxChecks.Checked));
               this.AddSettingToReport("Concepto", this.m_cmbConcept.SelectedKey);
          }

          public override void LoadReport(string reportId)
          {

               try
               {
                    // If this call throws, the catch below runs before m_currentReport or
                    // newRecord change, so the previous report stays current.
                    this.m_currentReport = this.m_reportManager.LoadReport(reportId);
                    // The report now counts as an existing one, so the next Save writes over it
                    // instead of creating a new record.
                    this.newRecord = false;
                    this.m_txtTitle.Text = this.m_currentReport.Title;
                    // Settings are applied in stored order. Fields with no matching case are
                    // ignored, so older or extra keys do no harm.
                    foreach (TelneBex.Reports.SingleReportSetting setting in this.m_currentReport.Settings.Settings)
                    {
                         // An exception thrown here, after newRecord has already been cleared,
                         // leaves the view partly filled.
                         this.FillDataInView(setting);
                    }
               }
               catch (Exception e)
               {
                    // The caption comes from ParentForm, so this handler expects the control to
                    // sit on a form.
                    MessageBox.Show(e.Message,
                                  this.ParentForm.Text,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
               }

          }

          /// <summary>
          /// This maps one stored setting back onto its control. Values that no combo item matches
          /// are handed straight to SelectItem.
          /// </summary>
          protected void FillDataInView(TelneBex.Reports.SingleReportSetting setting)
          {
               // The switch compares strings exactly and is case-sensitive, so a stored "desde"
               // would not match "Desde" and would be skipped.
               switch (setting.Field)
               {
                    case "Desde":
                         // A user who can only see themselves keeps the bounds set by ClearScreen.
                         if (!this.ComboManager.CanOnlySeeMyself)
                              this.m_cmbEmpFrom.SelectItem(setting.Value);
                         break;
                    case "Hasta":
                         if (!this.ComboManager.CanOnlySeeMyself)
                              this.m_cmbEmpTo.SelectItem(setting.Value);
                         break;
                    case "Centro":
                         // Restricted users keep the center that ClearScreen locked to their own;
                         // a saved center is applied only if it equals that center, so a report
                         // saved by a broader user cannot widen the view.
                         if (!ActivePrivileges.CanSeeEmployeesCenter
                              || setting.Value == ActivePrivileges.EmployeeCenter)
                              this.m_cmbCenter.SelectItem(setting.Value);
                         break;
                    case "Departamento":
                         // Same rule as the center: a restricted user only accepts a saved
                         // department that matches their own.
                         if (!ActivePrivileges.CanSeeEmployeesDepartment
                              || setting.Value == ActivePrivileges.EmployeeDepartment)
                              this.m_cmbDepartment.SelectItem(setting.Value);
                         break;
                    case "FechaDesde":
                         // This restores the text that DateToString wrote in AddSettings.
                         this.m_timePickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
                         break;
                    case "FechaHasta":
                         this.m_timePickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
                         break;
                    case "OrdenarPor":
                         this.m_cmbOrder.SelectItem(setting.Value);
                         break;
                    case "Incidencia":
                         this.m_cmbIncident.SelectItem(setting.Value);
                         break;
                    case "PaginaPorEmpleado":
                         // The stored "PaginaPorEmpleado" text is turned back into a bool with the
                         // same converter pair used for "VerFichajes".
                         m_chckBoxEmp.Checked = Utils.Conversor.StringToBool(setting.Value);
                         break;
                    case "VerFichajes":
                         this.m_chckBoxChecks.Checked = Utils.Conversor.StringToBool(setting.Value);
                         break;
                    case "Concepto":
                         this.m_cmbConcept.SelectItem(setting.Value);
                         break;
               }
          }

          private void InitializeToViewArray()
          {
               // This sets every column visible with one flag per ColumnNames entry, the same as
               // the loop at the end of ClearScreen.
               this.ViewCols = new Boolean[this.ColumnCount];
               for (int i = 0; i < ViewCols.Length; i++)
               {
                    ViewCols[i] = true;
               }
          }

          public override void ClearScreen()
          {
               // The screen is marked as a new report, the reverse of what LoadReport does, so the
               // next save is not treated as an update.
               this.newRecord = true;
               // A reset always restores the translated default title, replacing any name the user
               // typed.
               this.m_txtTitle.Text = TelneBex.Idioma.Reporte.GeneralLogReport;
               // SelectedIndex = 0 assumes the Set*Items methods have already run; index 0 is
               // always the "All" or "None" entry they add first.
               this.m_cmbEmpFrom.SelectedIndex = 0;
               this.m_cmbEmpTo.SelectedIndex = 0;
               this.m_cmbOrder.SelectedIndex = 0;
               this.m_cmbCenter.SelectedIndex = 0;
               this.m_cmbIncident.SelectedIndex = 0;
               this.m_cmbDepartment.SelectedIndex = 0;
               // This is the first day of the current month, so the default range covers the whole
               // month.
               this.m_timePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Now.Month, 1);
               // This is the last day of the current month, worked out with DaysInMonth. For
               // example, February 2024 gives the 29th and April gives the 30th.
               this.m_timePickerTo.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
               // Both check boxes start ticked after a reset.
               this.m_chckBoxEmp.Checked = true;
               this.m_chckBoxChecks.Checked = true;

               // A fresh, unsaved report is owned by the current user, and Save later fills it in.
               this.m_currentReport = this.m_reportManager.CreateEmptyReport(EnumReports.GeneralLog,UserInfo.Id);

               // The employee bounds are locked to the current user. SelectItem on the From combo
               // raises SelectedIndexChanged, which re-enables the To combo, so both are disabled
               // afterwards, not before.
               if (this.ComboManager.CanOnlySeeMyself)
               {
                    m_cmbEmpFrom.SelectItem(ActivePrivileges.EmployeeCode);
                    // Index 0 of the To combo is "None", so the range holds just the user's own
                    // code.
                    m_cmbEmpTo.SelectedIndex = 0;
                    this.m_cmbEmpFrom.Enabled = false;
                    this.m_cmbEmpTo.Enabled = false;
               }
               else
               {
                    this.m_cmbEmpFrom.SelectedIndex = 0;
                    this.m_cmbEmpTo.SelectedIndex = 0;
               }

               // When this flag is set, the department is fixed to the user's own and disabled.
               // SelectItem runs before Enabled is set to false, matching the order used for the
               // employee combos.
               if (ActivePrivileges.CanSeeEmployeesDepartment)
               {
                    m_cmbDepartment.SelectItem(ActivePrivileges.EmployeeDepartment);
                    this.m_cmbDepartment.Enabled = false;
               }
               else
               {
                    this.m_cmbDepartment.SelectedIndex = 0;
               }

               // This applies the center lock in the same way, and FillDataInView checks against
               // the same ActivePrivileges.EmployeeCenter value.
               if (ActivePrivileges.CanSeeEmployeesCenter)
               {
                    m_cmbCenter.SelectItem(ActivePrivileges.EmployeeCenter);
                    this.m_cmbCenter.Enabled = false;
               }
               else
               {
                    this.m_cmbCenter.SelectedIndex = 0;
               }

               // Index 0 is "workday" as added by LoadConceptoCombo, so every reset goes back to
               // the workday concept.
               m_cmbConcept.SelectedIndex = 0;
               
               // Every report column starts visible after a reset.
               this.ViewCols = new Boolean[this.ColumnCount];
               for (int i = 0; i < ViewCols.Length; i++)
               {
                    ViewCols[i] = true; 
               }
               // The page orientation goes back to the Stimulsoft enum default whenever the screen
               // is cleared.
               this.m_orientation = default(StiPageOrientation);
          }

          /// <summary>
          /// Call this once per load. The "All" entry is added each time, so repeated calls
          /// duplicate it.
          /// </summary>
          public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items)
          {
               // The "All" entry must stay first. m_cmbEmpFrom_SelectedIndexChanged treats index 0
               // as no chosen start employee, and ClearScreen selects index 0 as the default.
               m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
               this.m_cmbEmpFrom.AddRange(items);
          }

          /// <summary>
          /// The To list starts with "None" rather than "All", meaning there is no upper bound.
          /// </summary>
          public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items)
          {
               // When "None" is selected, AddSettings stores the key "None" under "Hasta".
               m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
               this.m_cmbEmpTo.AddRange(items);
          }

          public void SetDepartmentItems(DrasaNix.ImageComboItem[] items)
          {
               // The "All" key is what gets saved under "Departamento" when no single department
               // is picked.
               m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
               this.m_cmbDepartment.AddRange(items);
          }

          public void SetCenterItems(DrasaNix.ImageComboItem[] items)
          {
               // Take a report saved with center "All", loaded by a user with
               // CanSeeEmployeesCenter set. FillDataInView ignores the value because "All" differs
               // from that user's center, so the locked center stays.
               m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
               this.m_cmbCenter.AddRange(items);
          }

          public void SetIncidentItems(DrasaNix.ImageComboItem[] items)
          {
               // The incident filter has no privilege check, so any saved incident key is
               // reselected on load.
               m_cmbIncident.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
               this.m_cmbIncident.AddRange(items);
          }

          /// <summary>
          /// This is public and clears the combo before adding items, so it can be called again
          /// after construction without leaving two copies of each entry.
          /// </summary>
          public void LoadOrderByCombo()
          {
               // Clearing first lets the combo be reloaded without duplicate entries.
               this.m_cmbOrder.Clear();
               // The keys "EmployeesCode", "EmployeesName" and "EmployeesSurname" are stored under
               // "OrdenarPor", so renaming one stops older saved reports from selecting their
               // order.
               this.m_cmbOrder.AddItem(TelneBex.Idioma.Reporte.EmployeesCode, "EmployeesCode");
               this.m_cmbOrder.AddItem(TelneBex.Idioma.Reporte.EmployeesName, "EmployeesName");
               this.m_cmbOrder.AddItem(TelneBex.Idioma.Reporte.EmployeesSurname, "EmployeesSurname");
              
               // Index 0 is the employee code order, and it is the default.
               m_cmbOrder.SelectedIndex = 0;
          }
          public void LoadConceptoCombo()
          {
               this.m_cmbConcept.Clear();
               // The lowercase keys "workday" and "payroll" are what get stored under "Concepto",
               // so renaming them breaks saved reports.
               this.m_cmbConcept.AddItem(TelneBex.Idioma.ColumnTypeTexts.Workday, "workday");
               this.m_cmbConcept.AddItem(TelneBex.Idioma.ColumnTypeTexts.Payroll, "payroll");

               // This makes "workday" the concept from construction onward, before any ClearScreen
               // or LoadReport call.
               m_cmbConcept.SelectedIndex = 0;
          }
          #endregion


          /// <summary>
          /// This forwards to the report view's single shared instance, so it affects whichever
          /// view is currently open.
          /// </summary>
          protected override void EnableOrientationBtn(bool enable)
          {
               frmCheckReportView.GetInstance().EnableOrientationBtn(enable);
          }

          /// <summary>
          /// For example, choosing the fourth employee (index 3) enables the To combo. Going back
          /// to "All" at index 0 disables it again, though its current selection is not cleared.
          /// </summary>
          private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
          {
               // Index 0 of the From combo is the "All" entry added by SetFromEmployeeItems, so an
               // upper bound only makes sense once a specific start employee is chosen.
               m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
          }

          /// <summary>
          /// The components container is disposed only on an explicit dispose, and base.Dispose
          /// runs last in both cases.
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
          /// Layout, captions and several styles come from the resource file through
          /// ApplyResources. The only event wired is the From combo's SelectedIndexChanged.
          /// SuspendLayout and ResumeLayout bracket the setup so layout runs once at the end, and
          /// the picker values set here are replaced by ClearScreen.
          /// </summary>
          private void InitializeComponent()
          {
               System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralLogSettings));
               this.m_group = new DrasaNix.LiteGroup();
               this.m_cmbConcept = new DrasaNix.LiteComboBox();
               this.m_lblConcept = new System.Windows.Forms.Label();
               this.m_chckBoxChecks = new System.Windows.Forms.CheckBox();
               this.m_chckBoxEmp = new System.Windows.Forms.CheckBox();
               this.m_cmbIncident = new DrasaNix.LiteComboBox();
               this.m_timePickerTo = new DrasaNix.LiteDateTimePicker();
               this.m_lblDateTo = new System.Windows.Forms.Label();
               this.m_timePickerFrom = new DrasaNix.LiteDateTimePicker();
               this.m_lblDateFrom = new System.Windows.Forms.Label();
               this.m_cmbCenter = new DrasaNix.LiteComboBox();
               this.m_lblCenter = new System.Windows.Forms.Label();
               this.m_cmbDepartment = new DrasaNix.LiteComboBox();
               this.m_lblDepartment = new System.Windows.Forms.Label();
               this.m_lblIncident = new System.Windows.Forms.Label();
               this.m_cmbEmpTo = new TelneBex.Forms.ComboPlusSearchButton();
               this.m_lblEmpTo = new System.Windows.Forms.Label();
               this.m_cmbEmpFrom = new TelneBex.Forms.ComboPlusSearchButton();
               this.m_lblEmpFrom = new System.Windows.Forms.Label();
               this.m_txtTitle = new DrasaNix.LiteTextBox();
               this.label1 = new System.Windows.Forms.Label();
               this.m_lblOrder = new System.Windows.Forms.Label();
               this.m_cmbOrder = new DrasaNix.LiteComboBox();
               this.m_group.SuspendLayout();
               this.SuspendLayout();
               // 
               // m_group
               // 
               resources.ApplyResources(this.m_group, "m_group");
               this.m_group.BackColor = System.Drawing.Color.Transparent;
               this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
               this.m_group.Controls.Add(this.m_cmbConcept);
               this.m_group.Controls.Add(this.m_lblConcept);
               this.m_group.Controls.Add(this.m_chckBoxChecks);
               this.m_group.Controls.Add(this.m_chckBoxEmp);
               this.m_group.Controls.Add(this.m_cmbIncident);
               this.m_group.Controls.Add(this.m_timePickerTo);
               this.m_group.Controls.Add(this.m_lblDateTo);
               this.m_group.Controls.Add(this.m_timePickerFrom);
               this.m_group.Controls.Add(this.m_lblDateFrom);
               this.m_group.Controls.Add(this.m_cmbCenter);
               this.m_group.Controls.Add(this.m_lblCenter);
               this.m_group.Controls.Add(this.m_cmbDepartment);
               this.m_group.Controls.Add(this.m_lblDepartment);
               this.m_group.Controls.Add(this.m_lblIncident);
               this.m_group.Controls.Add(this.m_cmbEmpTo);
               this.m_group.Controls.Add(this.m_lblEmpTo);
               this.m_group.Controls.Add(this.m_cmbEmpFrom);
               this.m_group.Controls.Add(this.m_lblEmpFrom);
               this.m_group.Controls.Add(this.m_txtTitle);
               this.m_group.Controls.Add(this.label1);
               this.m_group.Controls.Add(this.m_lblOrder);
               this.m_group.Controls.Add(this.m_cmbOrder);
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
               this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.DiagonalForward;
               this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
               this.m_group.StyleDisabled.BorderWidth = 1;
               this.m_group.StyleDisabled.Header.Angle = 90;
               this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
               this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
               this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
               this.m_group.StyleDisabled.ShowSeparator = true;
               this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
               this.m_group.StyleNormal.Body.Angle = 90;
               this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
               this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
               this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.DiagonalForward;
               this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
               this.m_group.StyleNormal.BorderWidth = 1;
               this.m_group.StyleNormal.Header.Angle = 90;
               this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
               this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
               this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
               this.m_group.StyleNormal.ShowSeparator = true;
               this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
               this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
               // 
               // m_cmbConcept
               // 
               resources.ApplyResources(this.m_cmbConcept, "m_cmbConcept");
               this.m_cmbConcept.Corners.BottomLeft = 3;
               this.m_cmbConcept.Corners.BottomRight = 3;
               this.m_cmbConcept.Corners.TopLeft = 3;
               this.m_cmbConcept.Corners.TopRight = 3;
               this.m_cmbConcept.DbField = null;
               this.m_cmbConcept.DroppedDown = false;
               this.m_cmbConcept.InvalidateStyles = false;
               this.m_cmbConcept.IsDbNullable = false;
               this.m_cmbConcept.MaxDropDownItems = 8;
               this.m_cmbConcept.Name = "m_cmbConcept";
               this.m_cmbConcept.SelectedIndex = -1;
               this.m_cmbConcept.SelectedItem = null;
               this.m_cmbConcept.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbConcept.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbConcept.StyleDisabled.BorderWidth = 1;
               this.m_cmbConcept.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbConcept.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbConcept.StyleDisabled.TextColor = System.Drawing.Color.Black;
               this.m_cmbConcept.StyleError.BackColor = System.Drawing.Color.White;
               this.m_cmbConcept.StyleError.BorderColor = System.Drawing.Color.Black;
               this.m_cmbConcept.StyleError.BorderWidth = 1;
               this.m_cmbConcept.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbConcept.StyleError.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbConcept.StyleError.TextColor = System.Drawing.Color.Black;
               this.m_cmbConcept.StyleFocused.BackColor = System.Drawing.Color.White;
               this.m_cmbConcept.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbConcept.StyleFocused.BorderWidth = 1;
               this.m_cmbConcept.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbConcept.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbConcept.StyleFocused.TextColor = System.Drawing.Color.Black;
               this.m_cmbConcept.StyleNormal.BackColor = System.Drawing.Color.White;
               this.m_cmbConcept.StyleNormal.BorderColor = System.Drawing.Color.Black;
               this.m_cmbConcept.StyleNormal.BorderWidth = 1;
               this.m_cmbConcept.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbConcept.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbConcept.StyleNormal.TextColor = System.Drawing.Color.Black;
               // 
               // m_lblConcept
               // 
               resources.ApplyResources(this.m_lblConcept, "m_lblConcept");
               this.m_lblConcept.Name = "m_lblConcept";
               // 
               // m_chckBoxChecks
               // 
               resources.ApplyResources(this.m_chckBoxChecks, "m_chckBoxChecks");
               this.m_chckBoxChecks.Name = "m_chckBoxChecks";
               this.m_chckBoxChecks.UseVisualStyleBackColor = true;
               // 
               // m_chckBoxEmp
               // 
               resources.ApplyResources(this.m_chckBoxEmp, "m_chckBoxEmp");
               this.m_chckBoxEmp.Name = "m_chckBoxEmp";
               this.m_chckBoxEmp.UseVisualStyleBackColor = true;
               // 
               // m_cmbIncident
               // 
               resources.ApplyResources(this.m_cmbIncident, "m_cmbIncident");
               this.m_cmbIncident.DbField = null;
               this.m_cmbIncident.DroppedDown = false;
               this.m_cmbIncident.InvalidateStyles = false;
               this.m_cmbIncident.IsDbNullable = false;
               this.m_cmbIncident.MaxDropDownItems = 8;
               this.m_cmbIncident.Name = "m_cmbIncident";
               this.m_cmbIncident.SelectedIndex = -1;
               this.m_cmbIncident.SelectedItem = null;
               this.m_cmbIncident.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbIncident.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbIncident.StyleDisabled.BorderWidth = 1;
               this.m_cmbIncident.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbIncident.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbIncident.StyleDisabled.TextColor = System.Drawing.Color.Black;
               this.m_cmbIncident.StyleError.BackColor = System.Drawing.Color.White;
               this.m_cmbIncident.StyleError.BorderColor = System.Drawing.Color.Black;
               this.m_cmbIncident.StyleError.BorderWidth = 1;
               this.m_cmbIncident.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbIncident.StyleError.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbIncident.StyleError.TextColor = System.Drawing.Color.Black;
               this.m_cmbIncident.StyleFocused.BackColor = System.Drawing.Color.White;
               this.m_cmbIncident.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbIncident.StyleFocused.BorderWidth = 1;
               this.m_cmbIncident.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbIncident.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbIncident.StyleFocused.TextColor = System.Drawing.Color.Black;
               this.m_cmbIncident.StyleNormal.BackColor = System.Drawing.Color.White;
               this.m_cmbIncident.StyleNormal.BorderColor = System.Drawing.Color.Black;
               this.m_cmbIncident.StyleNormal.BorderWidth = 1;
               this.m_cmbIncident.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbIncident.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbIncident.StyleNormal.TextColor = System.Drawing.Color.Black;
               // 
               // m_timePickerTo
               // 
               resources.ApplyResources(this.m_timePickerTo, "m_timePickerTo");
               this.m_timePickerTo.ApplyEnterpriseStyle = true;
               this.m_timePickerTo.DbField = null;
               this.m_timePickerTo.DroppedDown = false;
               this.m_timePickerTo.InvalidateStyles = false;
               this.m_timePickerTo.IsDbNullable = false;
               this.m_timePickerTo.IsNull = false;
               this.m_timePickerTo.IsNullable = false;
               this.m_timePickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
               this.m_timePickerTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
               this.m_timePickerTo.Name = "m_timePickerTo";
               this.m_timePickerTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleDisabled")));
               this.m_timePickerTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleFocused")));
               this.m_timePickerTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleNormal")));
               this.m_timePickerTo.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
               // 
               // m_lblDateTo
               // 
               resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
               this.m_lblDateTo.Name = "m_lblDateTo";
               // 
               // m_timePickerFrom
               // 
               resources.ApplyResources(this.m_timePickerFrom, "m_timePickerFrom");
               this.m_timePickerFrom.ApplyEnterpriseStyle = true;
               this.m_timePickerFrom.DbField = null;
               this.m_timePickerFrom.DroppedDown = false;
               this.m_timePickerFrom.InvalidateStyles = false;
               this.m_timePickerFrom.IsDbNullable = false;
               this.m_timePickerFrom.IsNull = false;
               this.m_timePickerFrom.IsNullable = false;
               this.m_timePickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
               this.m_timePickerFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
               this.m_timePickerFrom.Name = "m_timePickerFrom";
               this.m_timePickerFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleDisabled")));
               this.m_timePickerFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleFocused")));
               this.m_timePickerFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleNormal")));
               this.m_timePickerFrom.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
               // 
               // m_lblDateFrom
               // 
               resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
               this.m_lblDateFrom.Name = "m_lblDateFrom";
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
               this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
               this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
               this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
               this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
               this.m_cmbCenter.StyleError.BorderWidth = 1;
               this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
               this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
               this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbCenter.StyleFocused.BorderWidth = 1;
               this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
               this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
               this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
               this.m_cmbCenter.StyleNormal.BorderWidth = 1;
               this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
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
               this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
               this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
               this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
               this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
               this.m_cmbDepartment.StyleError.BorderWidth = 1;
               this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
               this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
               this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
               this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
               this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
               this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
               this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
               this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
               // 
               // m_lblDepartment
               // 
               resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
               this.m_lblDepartment.Name = "m_lblDepartment";
               // 
               // m_lblIncident
               // 
               resources.ApplyResources(this.m_lblIncident, "m_lblIncident");
               this.m_lblIncident.Name = "m_lblIncident";
               // 
               // m_cmbEmpTo
               // 
               resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
               this.m_cmbEmpTo.DbField = null;
               this.m_cmbEmpTo.IsDbNullable = false;
               this.m_cmbEmpTo.Name = "m_cmbEmpTo";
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
               this.m_cmbEmpFrom.IsDbNullable = false;
               this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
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
               this.m_txtTitle.DataType = DrasaNix.TypeAllowed.FirstUpperCase;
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
               // label1
               // 
               resources.ApplyResources(this.label1, "label1");
               this.label1.Name = "label1";
               // 
               // m_lblOrder
               // 
               resources.ApplyResources(this.m_lblOrder, "m_lblOrder");
               this.m_lblOrder.Name = "m_lblOrder";
               // 
               // m_cmbOrder
               // 
               resources.ApplyResources(this.m_cmbOrder, "m_cmbOrder");
               this.m_cmbOrder.DbField = null;
               this.m_cmbOrder.DroppedDown = false;
               this.m_cmbOrder.InvalidateStyles = false;
               this.m_cmbOrder.IsDbNullable = false;
               this.m_cmbOrder.MaxDropDownItems = 8;
               this.m_cmbOrder.Name = "m_cmbOrder";
               this.m_cmbOrder.SelectedIndex = -1;
               this.m_cmbOrder.SelectedItem = null;
               this.m_cmbOrder.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbOrder.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbOrder.StyleDisabled.BorderWidth = 1;
               this.m_cmbOrder.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbOrder.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbOrder.StyleDisabled.TextColor = System.Drawing.Color.Black;
               this.m_cmbOrder.StyleError.BackColor = System.Drawing.Color.White;
               this.m_cmbOrder.StyleError.BorderColor = System.Drawing.Color.Black;
               this.m_cmbOrder.StyleError.BorderWidth = 1;
               this.m_cmbOrder.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbOrder.StyleError.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbOrder.StyleError.TextColor = System.Drawing.Color.Black;
               this.m_cmbOrder.StyleFocused.BackColor = System.Drawing.Color.White;
               this.m_cmbOrder.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
               this.m_cmbOrder.StyleFocused.BorderWidth = 1;
               this.m_cmbOrder.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbOrder.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbOrder.StyleFocused.TextColor = System.Drawing.Color.Black;
               this.m_cmbOrder.StyleNormal.BackColor = System.Drawing.Color.White;
               this.m_cmbOrder.StyleNormal.BorderColor = System.Drawing.Color.Black;
               this.m_cmbOrder.StyleNormal.BorderWidth = 1;
               this.m_cmbOrder.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.m_cmbOrder.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NormalRepeating;
               this.m_cmbOrder.StyleNormal.TextColor = System.Drawing.Color.Black;
               // 
               // GeneralLogSettings
               // 
               resources.ApplyResources(this, "$this");
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.Controls.Add(this.m_group);
               this.Name = "GeneralLogSettings";
               this.m_group.ResumeLayout(false);
               this.m_group.PerformLayout();
               this.ResumeLayout(false);

          }

     }
}
