/*
 * Builds one variant of the time-payroll report. It loads its own report layout, supplies its own
 * column model and picks employees from a closure query, keeping only those the current user's
 * privileges allow. Each selected employee starts with an empty breakdown list. The localized-text
 * step then blanks every numbered total caption after the base generator has set its texts.
 */
using System.Collections.Generic;
using System.Text;
using Stimulsoft.Report.Components;
using TelneBex.Reports.Report_management.Report_column;
using TelneBex.Reports.Report_management.Report_column.Implementations;
using TelneBex.Reports.Report_management.Reports.Timepayroll;
using BD;
using System.Windows.Forms;
using ZallaTec;

namespace TelneBex.Reports.Report_management.Reports.Timepayroll
{
    class TimePayrollIxdeTraReport : TimePayrollReportGenerator
    {
        public TimePayrollIxdeTraReport(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
        }
        public TimePayrollIxdeTraReport(string companyId, string reportId, bool onlyDescription, string ownerId)
            : base(companyId, reportId, onlyDescription, ownerId)
        {
        }
        protected override List<ReportEmployee> GetInitialEmployeeSelection()
        {
            string strQuery;
            IDB db = IDB.Create();
            List<ReportEmployee> retVal = new List<ReportEmployee>();
            strQuery = GetQueryEmployeesFromClosure();

            db.Query(strQuery);
            while (db.Read())
            {
                // Rows failing the privilege check on employee, location and centre ids are
                // skipped and never reach the report.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    ReportEmployee reportEmployee = new ReportEmployee();
                    reportEmployee.Surname = db.GetString("Apellidos");
                    reportEmployee.Name = db.GetString("Nombre");
                    reportEmployee.EmployeeId = db.GetString("IdEmpleado");
                    reportEmployee.Department = db.GetString("IdUbicacion") + " - " + db.GetString("Ubicacion");
                    // NIF holds a composite string here. With the OrdenarPor setting equal to
                    // "SURNAME", surname "Garcia" and employee id "042" give "Garcia042". Any
                    // other value gives location id plus employee id instead.
                    if (m_settings.GetSetting("OrdenarPor").Value == "SURNAME")
                    {
                        reportEmployee.NIF = db.GetString("Apellidos") + db.GetString("IdEmpleado");
                    }
                    else
                    {
                        reportEmployee.NIF = db.GetString("IdUbicacion") + db.GetString("IdEmpleado");
                    }
                    // The breakdown list starts empty rather than null.
                    reportEmployee.EmployeeBreakDown = new List<ReportEmployeeBreakDown>();
                    retVal.Add(reportEmployee);
                }
            }
            // The reader is closed only after the whole result set has been read.
            db.CloseReader();
            return retVal;
        }

        protected override IGeneralColumnModel GetColumnModel(string companyId, string ownerId)
        {
            return new IxdeTraColumnModel(companyId, ownerId);
        }

        public override void InitializeReport()
        {
            m_report.Load(global::TelneBex.Properties.Resources.eventPayrollReportIxdeTra);
        }

        protected override void SetLocalizedText()
        {
            // The base call must run first so that the blanking below overwrites whatever it set.
            base.SetLocalizedText();
            // Field names are 1-based. With three totals, Total1 to Total3 become empty strings.
            for (int i = 0; i < m_reportTotals.Length; ++i)
            {
                m_report["Total" + (i + 1)] = string.Empty;
            }
        }
    }
}
