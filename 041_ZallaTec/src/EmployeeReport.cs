using System;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using NorreTra.Reports;
using TelneBex;
using TelneBex.Reports;

namespace ZallaTec
{
    /// <summary>
    /// Employee report settings screen held by frmMasterReportSettings: employee range,
    /// department, centre, hired/dismissed situation and order, read by TelneBex.Reports.Employee.
    /// </summary>
    public class EmployeeReport : ReportSelectionControl
    {
        private LiteTextBox m_txtTitle;
        internal LiteComboBox m_cmbEmpFrom;
        internal LiteComboBox m_cmbEmpTo;
        internal LiteComboBox m_cmbDepartment;
        internal LiteComboBox m_cmbCenter;
        internal LiteComboBox m_cmbSituation;
        internal LiteComboBox m_cmbOrderBy;
        private int m_top = 10;

        public EmployeeReport()
        {
            m_txtTitle = new LiteTextBox();
            AddRow(TelneBex.Idioma.Reporte.Name, m_txtTitle);
            m_cmbEmpFrom = AddCombo(TelneBex.Idioma.Reporte.From);
            m_cmbEmpTo = AddCombo(TelneBex.Idioma.Reporte.To);
            m_cmbDepartment = AddCombo(Template.departmentLabel + ":");
            m_cmbCenter = AddCombo(Template.centerLabel + ":");
            m_cmbSituation = AddCombo(TelneBex.Idioma.Reporte.EmployeeStatus);
            m_cmbOrderBy = AddCombo(TelneBex.Idioma.Reporte.OrderBy);
            Size = new Size(539, m_top + 10);
            m_cmbEmpFrom.SelectedIndexChanged += (s, e) => m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;

            m_cmbSituation.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbSituation.AddItem(Idioma.Miscelanea.Hired, "Hired");
            m_cmbSituation.AddItem(Idioma.Miscelanea.Dismissed, "Dismissed");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Code, "Code");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Name, "Name");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Surname, "Surname");
        }

        private LiteComboBox AddCombo(string label)
        {
            var combo = new LiteComboBox();
            AddRow(label, combo);
            return combo;
        }

        private void AddRow(string label, Control control)
        {
            Controls.Add(new Label { Text = label, Location = new Point(10, m_top + 3), Size = new Size(150, 20), BackColor = Color.Transparent });
            control.Location = new Point(165, m_top);
            control.Size = new Size(360, 21);
            Controls.Add(control);
            m_top += 26;
        }

        public override int ColumnCount
        {
            get { return 10; }
        }

        public override string[] ColumnNames
        {
            get
            {
                // Code and name, then the report's own columns in their slots.
                var names = new string[ColumnCount];
                names[0] = TelneBex.Idioma.Reporte.Code;
                names[1] = TelneBex.Idioma.Reporte.Name;
                var cols = m_currentReport.GetColumnModel().GetColumns();
                for (int i = 0; i < cols.Count && i + 2 < names.Length; i++)
                    names[i + 2] = cols[i].Name;
                return names;
            }
        }

        public override EnumReports ReportTag
        {
            get { return EnumReports.Employee; }
        }

        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        public override bool Save()
        {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;
            AddSettings();
            return m_currentReport.SaveReport();
        }

        public override void AddSettings()
        {
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("SituacionEmpleado", m_cmbSituation.SelectedKey);
            AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
        }

        public override void LoadReport(string reportId)
        {
            try
            {
                m_currentReport = m_reportManager.LoadReport(reportId);
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde": m_cmbEmpFrom.SelectItem(setting.Value); break;
                case "Hasta": m_cmbEmpTo.SelectItem(setting.Value); break;
                case "Departamento": m_cmbDepartment.SelectItem(setting.Value); break;
                case "Centro": m_cmbCenter.SelectItem(setting.Value); break;
                case "SituacionEmpleado": m_cmbSituation.SelectItem(setting.Value); break;
                case "OrdenarPor": m_cmbOrderBy.SelectItem(setting.Value); break;
            }
        }

        public override void ClearScreen()
        {
            m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            newRecord = true;
            m_txtTitle.Text = TelneBex.Idioma.Reporte.EmployeeReport;
            m_cmbEmpFrom.SelectedIndex = 0;
            m_cmbEmpTo.SelectedIndex = 0;
            m_cmbDepartment.SelectedIndex = 0;
            m_cmbCenter.SelectedIndex = 0;
            m_cmbSituation.SelectedIndex = 0;
            m_cmbOrderBy.SelectedIndex = 0;
        }

        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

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

        protected override void EnableOrientationBtn(bool enable)
        {
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }
    }
}
