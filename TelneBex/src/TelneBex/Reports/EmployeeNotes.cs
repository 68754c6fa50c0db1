/*
 * InitializeReport loads the layout. PrepareReportData reads every note of the chosen employees in
 * the date range, ordered by employee, date and time, and writes the visible ones to the report
 * data set. It returns the result of Read.
 */
namespace TelneBex.Reports
{
    using BD;
    using Utils;
    using ZallaTec;
    using NorreTra;
    using NorreTra.Reports;

    /// <summary>
    /// Employee notes report: one row per note (OBSERVACIONES) of the selected employees between FechaDesde and FechaHasta.
    /// </summary>
    public class EmployeeNotes : GeneralReport
    {
        public EmployeeNotes(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {
            m_reportType = EnumReports.EmployeeNotes;
        }

        public override void InitializeReport()
        {
            m_report.Load(TelneBex.Properties.Resources.employeeNotes);
        }

        protected override bool PrepareReportData()
        {
            // {0} is the company id in both table names and {1} is the employee selection. @p0 and
            // @p1 get FechaDesde and FechaHasta, with both ends inclusive.
            string query = string.Format("SELECT o.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, o.Fecha, o.Hora, o.Texto FROM OBSERVACIONES{0} o INNER JOIN EMPLEADOS{0} e ON o.IdEmpleado = e.Codigo WHERE o.Fecha >= @p0 AND o.Fecha <= @p1 {1} ORDER BY o.IdEmpleado, o.Fecha, o.Hora",
                m_companyId, GetEmployeeSelection());
            m_reportDataSet.Start();
            return ParameterizedCommand.Read(query, db =>
            {
                // Employees hidden by the user's privileges are left out.
                if (Privileges.CanSeeEmployee(db.GetString("IdEmpleado"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
                {
                    // Columns 1 to 4 hold the full name, the note date as a short date, the time
                    // as stored and the note text.
                    m_reportDataSet.Write(new string[] { "Codigo", "1", "2", "3", "4" },
                        new string[] { db.GetString("IdEmpleado"), IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")), Conversor.StringToDate(db.GetString("Fecha"), true).ToShortDateString(), db.GetString("Hora"), db.GetString("Texto") });
                }
            }, m_settings.GetSetting("FechaDesde").Value, m_settings.GetSetting("FechaHasta").Value);
        }
    }
}
