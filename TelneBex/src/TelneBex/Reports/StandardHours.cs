/*
 * Builds the standard hours report: it loads the report layout from an embedded resource, then
 * reads each employee's monthly standard hours for one year from the company's tables. The
 * employee selection and the optional hired-only filter are added to the query, and rows the user
 * may not see are dropped before each one is written to the report data set.
 */
namespace TelneBex.Reports
{
    using BD;
    using Utils;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Standard hours report: the agreed hours (EMPLEADOS_HORAS_ESTANDAR) of each selected employee for each month of the chosen year (Anho); SoloAltas keeps the hired employees only.
    /// </summary>
    public class StandardHours : GeneralReport
    {
        public StandardHours(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.StandardHours;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.stdHoursReport);
        }

        protected override bool PrepareReportData()
        {
            string onlyHired = Conversor.StringToBool(m_settings.GetSetting("SoloAltas").Value) ? " AND e.Activo = 1" : string.Empty;
            // The company id is appended to each table name, and the year goes in as parameter
            // @p0. Ordering by employee and then month keeps each employee's months together and
            // in order.
            string query = string.Format("SELECT h.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, h.Mes, h.Total FROM EMPLEADOS_HORAS_ESTANDAR{0} h INNER JOIN EMPLEADOS{0} e ON h.IdEmpleado = e.Codigo WHERE h.Anho = @p0 {1}{2} ORDER BY h.IdEmpleado, h.Mes",
                m_companyId, GetEmployeeSelection(), onlyHired);
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Total is held in minutes and is written as a time string.
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), db.GetString("Mes"), Conversor.MinutesToTimeString(db.GetInt("Total")) });
                }
            }, m_settings.GetSetting("Anho").Value);
        }
    }
}
