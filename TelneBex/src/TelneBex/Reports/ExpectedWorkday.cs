/*
 * InitializeReport loads the layout. For each visible employee and each calendar day in the range,
 * PrepareReportData lists the workday code and description, ordered by employee and date. It
 * returns the result of Read.
 */
namespace TelneBex.Reports
{
    using BD;
    using Utils;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Expected workday report: for each selected employee and each day between FechaDesde and FechaHasta, the workday (HORARIOS) that the employee's calendar (CALENDARIO, EMPLEADOS.IdCalendario) gives.
    /// </summary>
    public class ExpectedWorkday : GeneralReport
    {
        public ExpectedWorkday(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.ExpectedWorkday;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.expectedWorkdayReport);
        }

        protected override bool PrepareReportData()
        {
            // The inner join drops employees with no calendar days in the range. The left join
            // keeps days whose IdHorario matches no HORARIOS row, with Descripcion null. {0} is
            // the company id, {1} the employee selection, and @p0/@p1 are the inclusive dates.
            string query = string.Format("SELECT e.Codigo IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, c.Fecha, c.IdHorario, h.Descripcion FROM EMPLEADOS{0} e INNER JOIN CALENDARIO{0} c ON c.IdCalendario = e.IdCalendario LEFT JOIN HORARIOS{0} h ON h.Codigo = c.IdHorario WHERE c.Fecha >= @p0 AND c.Fecha <= @p1 {1} ORDER BY e.Codigo, c.Fecha",
                m_companyId, GetEmployeeSelection());
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Columns 1 to 4 hold the full name, the short date, the workday id and its
                    // description.
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3", "4" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), Conversor.StringToDate(db.GetString("Fecha"), true).ToShortDateString(), db.GetString("IdHorario"), db.GetString("Descripcion") });
                }
            }, m_settings.GetSetting("FechaDesde").Value, m_settings.GetSetting("FechaHasta").Value);
        }
    }
}
