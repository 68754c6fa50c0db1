/*
 * InitializeReport loads the report layout from resources. PrepareReportData fills the report data
 * set with one row per visible employee and accrual, holding the minutes summed over the date
 * range, and returns the result of Read.
 */
namespace TelneBex.Reports
{
    using BD;
    using Utils;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Accruals report: the total time of each accrual (CIERRE_ACUMULADORES) of each selected employee between FechaDesde and FechaHasta.
    /// </summary>
    public class AccrualsGenerator : GeneralReport
    {
        public AccrualsGenerator(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.Accruals;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.accrualsReport);
        }

        protected override bool PrepareReportData()
        {
            // {0} puts the company id into both table names, and {1} appends the employee
            // selection after the date condition. Both dates are inclusive and are bound as @p0 =
            // FechaDesde and @p1 = FechaHasta.
            string query = string.Format("SELECT a.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, a.IdAcumulador, SUM(a.TotalTiempo) AS Tiempo FROM CIERRE_ACUMULADORES{0} a INNER JOIN EMPLEADOS{0} e ON a.IdEmpleado = e.Codigo WHERE a.Fecha >= @p0 AND a.Fecha <= @p1 {1} GROUP BY a.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, a.IdAcumulador ORDER BY a.IdEmpleado, a.IdAcumulador",
                m_companyId, GetEmployeeSelection());
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Codigo holds the employee id; columns 1 to 3 hold the full name, the accrual
                    // id and the summed minutes as time text.
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), db.GetString("IdAcumulador"), Conversor.MinutesToTimeString(db.GetInt("Tiempo")) });
                }
            }, m_settings.GetSetting("FechaDesde").Value, m_settings.GetSetting("FechaHasta").Value);
        }
    }
}
