/*
 * InitializeReport loads the layout. For the year in Anho, PrepareReportData writes one row per
 * visible employee, accrual, period and number, in that order, and returns the result of Read.
 */
namespace TelneBex.Reports.Report_management.Reports.Listings
{
    using BD;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Accruals balance report: the times and occurrences each selected employee has used of each
    /// accrual (EMPLEADOS_ACUMULADORES) in the chosen year (Anho), by period.
    /// </summary>
    public class AccrualsBalance : GeneralReport
    {
        public AccrualsBalance(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.AccrualsBalance;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.accrualBalanceReport);
        }

        protected override bool PrepareReportData()
        {
            // Only one parameter is bound: @p0 gets Anho. {0} is the company id and {1} is the
            // employee selection, appended after the year condition.
            string query = string.Format("SELECT a.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, a.IdAcumulador, a.Periodo, a.Numero, a.TotalTiempo, a.TotalVeces FROM EMPLEADOS_ACUMULADORES{0} a INNER JOIN EMPLEADOS{0} e ON a.IdEmpleado = e.Codigo WHERE a.Anho = @p0 {1} ORDER BY a.IdEmpleado, a.IdAcumulador, a.Periodo, a.Numero",
                m_companyId, GetEmployeeSelection());
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Columns 1 to 6 hold the full name, accrual id, period, number, TotalTiempo
                    // minutes as time text, and TotalVeces as read. The time is the only converted
                    // value.
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3", "4", "5", "6" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), db.GetString("IdAcumulador"), db.GetString("Periodo"), db.GetString("Numero"), Utils.Conversor.MinutesToTimeString(db.GetInt("TotalTiempo")), db.GetString("TotalVeces") });
                }
            }, m_settings.GetSetting("Anho").Value);
        }
    }
}
