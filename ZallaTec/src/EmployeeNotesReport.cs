/*
 * Lets the user choose an employee range, department, center and date range for an employee notes
 * report, and stores those choices as named settings on the current report object. The host fills
 * the combos through the Set*Items methods, each of which puts an "All" or "None" entry first, and
 * ClearScreen then relies on index 0 being that entry. ClearScreen starts a new empty report with
 * defaults. LoadReport swaps in a stored report and pushes each of its settings through
 * FillDataInView. Privilege flags can lock the center, department and employee combos to the
 * user's own values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BD;
using DrasaNix;
using TelneBex;
using TelneBex.Reports;
using NorreTra.Reports;
using Shared.Common;
using ExtensionMethods;

namespace ZallaTec
{
    public partial class EmployeeNotesReport : ReportSelectionControl
    {
        /// <summary>
        /// The readonly dr and drAux fields can only be assigned here. The labels take their
        /// wording from Template.
        /// </summary>
        public EmployeeNotesReport()
        {
            InitializeComponent();
            companyId = Template.companyId;
            drAux = IDB.Create();

            dr = IDB.Create();
            m_lblCenter.Text = Template.centerLabel + ":";
            m_lblDepartment.Text = Template.departmentLabel + ":";
        }

        /// <summary>
        /// Fixed at firstCustomColumn (3), so the report has only the date, time and notes columns.
        /// </summary>
        public override int ColumnCount
        {
            get { return firstCustomColumn; }
        }

        public override string[] ColumnNames
        {
            get
            {
                var labels = new string[ColumnCount];
                labels[0] = TelneBex.Idioma.Reporte.Date;
                labels[1] = TelneBex.Idioma.Reporte.Time;
                labels[2] = TelneBex.Idioma.Reporte.Notes;
                return labels;
            }
        }

        public override EnumReports ReportTag
        {
            get { return EnumReports.EmployeeNotesReport; }
        }

        public override string Title
        {
            get { return m_txtTitle.Text; }
        }


        /// <summary>
        /// AddSettings must run before SaveReport, or the saved report would carry stale or missing
        /// settings.
        /// </summary>
        public override bool Save()
        {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;
            AddSettings();
            return m_currentReport.SaveReport();
        }

        /// <summary>
        /// These keys are the ones FillDataInView switches on, so renaming one stops saved reports
        /// from restoring it. Dates are written with ToDatabaseString and read back with ToDate.
        /// </summary>
        public override void AddSettings()
        {
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("FechaDesde", m_cmdDateFrom.Value.ToDatabaseString());
            AddSettingToReport("FechaHasta", m_cmdDateTo.Value.ToDatabaseString());
        }

        /// <summary>
        /// Sets newRecord to false so the report is treated as an existing one. Any failure is
        /// shown in a message box captioned with the parent form's title.
        /// </summary>
        public override void LoadReport(string reportId)
        {
            try
            {
                m_currentReport = m_reportManager.LoadReport(reportId);
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;
                foreach (var setting in m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }

            }
            catch (Exception e)
            {

                MessageBox.Show(e.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A center or department value is applied only when the matching flag is clear or the
        /// value equals the user's own one, so a restricted user keeps the locked value from
        /// ClearScreen. Employee bounds are skipped for users who may only see themselves. Unknown
        /// fields are ignored.
        /// </summary>
        protected void FillDataInView(SingleReportSetting setting)
        {
            var field = setting.Field;
            switch (field)
            {
                case "Centro":
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter || setting.Value == Privileges.ActivePrivileges.EmployeeCenter)
                    {
                        m_cmbCenter.SelectItem(setting.Value);
                    }
                    break;
                case "Departamento":
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesDepartment || setting.Value == Privileges.ActivePrivileges.EmployeeDepartment)
                    {
                        m_cmbDepartment.SelectItem(setting.Value);
                    }
                    break;
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "FechaDesde":
                    m_cmdDateFrom.Value = setting.Value.ToDate();
                    break;
                case "FechaHasta":
                    m_cmdDateTo.Value = setting.Value.ToDate();
                    break;
            }
        }

        /// <summary>
        /// Marks every column as visible.
        /// </summary>
        private void InitializeToViewArray()
        {
            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = true;
            }
        }

        public override void ClearScreen()
        {

            m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            newRecord = true;

            m_txtTitle.Text = TelneBex.Idioma.Reporte.EmployeeNotesReport;


            ViewCols = new bool[ColumnCount];
            // Defaults to the current month. From is the 1st, and To is the 1st of next month
            // minus one day, so it is the 30th in a 30-day month.
            m_cmdDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_cmdDateTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);

            // Because ViewCols has exactly firstCustomColumn entries, every column ends up
            // visible.
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = i < firstCustomColumn;
            }

            // Fixes From to the user's own code and To to its first entry ("None"), then disables
            // both.
            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;

            }
            else
            {
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }

            // When this flag is set, the combo is pinned to the user's department and disabled;
            // otherwise it falls back to "All".
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }

            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else
            {
                m_cmbCenter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Adds the "All" entry before the items. Each call adds another leading entry, so call it
        /// once per fill.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        /// <summary>
        /// Unlike the other combos, the first entry here is "None", which ClearScreen selects by
        /// default.
        /// </summary>
        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);
        }



        /// <summary>
        /// Forwards the request to the shared report view instance.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        /// <summary>
        /// An empty id from the search dialog leaves the selection unchanged. Activate returns
        /// focus to the host form after the dialog closes.
        /// </summary>
        private void m_searchEmpFrom_Click(object sender, EventArgs e)
        {
            var empId = TelneBex.Forms.frmEmployeeSearch.Open();
            if (empId != string.Empty)
            {
                m_cmbEmpFrom.SelectItem(empId);
            }
            ParentForm.Activate();
        }

        private void m_searchEmpTo_Click(object sender, EventArgs e)
        {
            var empId = TelneBex.Forms.frmEmployeeSearch.Open();
            if (empId != string.Empty)
            {
                m_cmbEmpTo.SelectItem(empId);
            }
            ParentForm.Activate();
        }

        /// <summary>
        /// Snaps to 539x188 only when the width and height are both below those values.
        /// </summary>
        private void EmployeeNotesReport_Resize(object sender, EventArgs e)
        {
            if (Size.Width < 539)
            {
                if (Size.Height < 188)
                {
                    Size = new System.Drawing.Size(539, 188);
                }
            }
        }
        #region Minimo y Maximo

        /// <summary>
        /// To is usable only when From names a specific employee, not "All" at index 0.
        /// </summary>
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        #endregion


    }
}
