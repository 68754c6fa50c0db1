/*
 * Builds a report of employees whose latest clock-in activity leaves them counted as inside the
 * building, and shows how many there are. PrepareReportData reads per-day clock-in counts from
 * yesterday onward and keeps each employee whose most recent value date has an odd count. For each
 * such employee, GetDateTimeTerminal picks the newest punch from the clock-in and access tables,
 * and GetIdWorkDay finds the workday id. The terminal setting and the workday time window can then
 * drop the employee. WriteReportData applies the department and centre filters, writes the row and
 * counts it in totalEmployees, which SetLocalizedText later shows as the total.
 */
using System;
using TelneBex.Idioma;
using Stimulsoft.Report.Components;
using TelneBex.Properties;
using NorreTra.Workday;
using BD;
using NorreTra;
using Utils;
using NorreTra.Reports;

namespace TelneBex.Reports
{
    /// <summary>
    /// Class that generates the antipanic report.
    /// </summary>
    public class Antipanic : GeneralReport
    {
        /// <summary>
        /// Total number of employees inside the building.
        /// </summary>
        private int totalEmployees = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="m_companyId">Company id.</param>
        /// <param name="reportId">Report id.</param>
        /// <param name="ownerId">User id of report owner.</param>
        public Antipanic(string companyId, string reportId, string ownerId) : base(companyId,reportId,ownerId)
        {
            m_reportType = EnumReports.Antipanic;
            m_title = Reporte.AntipanicReport;
        }

        /// <summary>
        /// Save report.
        /// </summary>
        /// <returns>True if success.</returns>
        public override bool SaveReport()
        {
            // Nothing is persisted; the report always reports success.
            return true;
        }

        /// <summary>
        /// Inits the report.
        /// </summary>
        public override void InitializeReport()
        {
            m_report.Load(Resources.antipanicReport);
        }

        /// <summary>
        /// Prepares the report data.
        /// </summary>
        /// <returns></returns>
        protected override bool PrepareReportData()
        {
            // dateTerminal, timeTerminal and lastTerminalId are ref outputs that persist across
            // loop iterations; GetDateTimeTerminal overwrites them only when the employee has a
            // clock-in row.
            string lastEmployeeId = string.Empty;
            string lastTerminalId = string.Empty;
            string lastIdWorkday = string.Empty;
            string dateTerminal = string.Empty;
            string timeTerminal = string.Empty;
            string terminalId = string.Empty;
            bool correct = true;
            IDB db = IDB.Create();
            terminalId = m_settings.GetSetting("Terminal").Value;
            // Rows come sorted by employee ascending and value date descending, so the first row
            // seen for each employee is their most recent value date; the cut-off is the start of
            // yesterday, formatted as yyyyMMdd.
            string query = string.Format(
                "SELECT IdEmpleado, COUNT(*) AS Fichajes, FechaValor FROM FICHAJES{0} WHERE FechaValor >= '{1}' AND [Virtual] = 0 GROUP BY IdEmpleado, FechaValor ORDER BY IdEmpleado ASC, FechaValor DESC",
                m_companyId,
                DateTime.Now.AddDays(-1).ToString("yyyyMMdd")
                );

            db.Query(query);
            m_reportDataSet.Start();
            // A failed query leaves correct false, so the loop below never runs and the method
            // returns false after closing the reader.
            correct = !db.HasErrors;
            totalEmployees = 0;
            WorkdayData data = default(WorkdayData);

            while (correct && db.Read())
            {
                // Only the first row per employee, the latest value date, is processed; later rows
                // for the same employee fail this test and are skipped.
                if (lastEmployeeId != db.GetString("IdEmpleado"))
                {
                    lastEmployeeId = db.GetString("IdEmpleado");

                    // An odd count keeps the employee: for example 3 clock-ins gives 3 % 2 == 1
                    // and is processed, while 2 gives 0 and is skipped. Empty ids are skipped too.
                    if (!string.IsNullOrEmpty(lastEmployeeId) && db.GetInt("Fichajes") % 2 == 1)
                    {
                        // Reset before the lookup because GetIdWorkDay leaves the id untouched
                        // when no matching closing row exists.
                        lastIdWorkday = string.Empty;
                        correct = GetDateTimeTerminal(
                            lastEmployeeId,
                            db.GetString("FechaValor"),
                            ref dateTerminal,
                            ref timeTerminal,
                            ref lastTerminalId,
                            ref lastIdWorkday);

                        if (correct)
                        {
                            // The terminal filter compares the raw terminal code, so it must run
                            // before GetTerminalDescription appends the description. An empty
                            // setting or "All" disables the filter.
                            if (string.IsNullOrEmpty(terminalId) == false && terminalId != "All" &&
                                lastTerminalId != terminalId)
                            {
                                continue;
                            }

                            // A new manager is created and started for each kept employee before
                            // the workday is fetched.
                            WorkdayManager manager = new WorkdayManager(m_companyId);
                            manager.StartManager();
                            manager.GetWorkday(lastIdWorkday, out data);

                            // The workday limits are set around the date and time of the latest
                            // punch; an employee is dropped when the current time falls before the
                            // lower bound or after the upper bound.
                            data.SetLimits(Conversor.StringToDateTime(dateTerminal, timeTerminal));

                            if (DateTime.Now < data.LowerBound || DateTime.Now > data.UpperBound)
                            {
                                continue;
                            }

                            // A terminal id of "###" is written as it is, without a description
                            // lookup.
                            if (lastTerminalId != "###")
                            {
                                correct = GetTerminalDescription(ref lastTerminalId);
                            }

                            if (correct && !string.IsNullOrEmpty(lastEmployeeId))
                            {
                                // totalEmployees is incremented by WriteReportData only for the
                                // employees that pass the department and centre filters.
                                correct = WriteReportData(lastEmployeeId, Conversor.StringToDate(dateTerminal).ToShortDateString(), Conversor.StringToTime(timeTerminal).ToString(), lastTerminalId);
                            }

                        }

                    }
                }
            }
            // Reached on normal end of the rows or after any step set correct to false, so the
            // reader is closed on both paths.
            db.CloseReader();
            return correct;
        }

        /// <summary>
        /// Escapes a value to be used inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">Value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside one quoted literal: O'Neil
            // becomes O''Neil. Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the date time and terminal from the last checking of the employee
        /// </summary>
        /// <param name="employeeId">Employee id</param>
        /// <param name="valueDate">Value date</param>
        /// <param name="date">Parameter for the date of the import</param>
        /// <param name="time">Parameter for the time of the import</param>
        /// <param name="terminalId">Parameter for the terminal</param>
        /// <param name="workdayId">Parameter for the workday id</param>
        /// <returns>True if success</returns>
        private bool GetDateTimeTerminal(string employeeId, string valueDate, ref string date, ref string time, ref string terminalId, ref string workdayId)
        {
            bool isCorrect = true;
            string query = string.Empty;
            IDB db;

            // The same "latest row" query is phrased per server: LIMIT for MySQL, TOP 1 for SQL
            // Server and a ROWNUM wrapper for Oracle. Any other server type leaves the query
            // empty.
            switch (IDB.CurrentServer)
            {
                case ServerType.MySql:
                    query = "SELECT IdTerminal, IdIncidencia, Fecha, Hora " + 
                    "FROM FICHAJES" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                    "' AND Fecha >= '" + EscapeSql(valueDate) + "' AND [Virtual] = 0 " +
                    "ORDER BY Fecha DESC, Hora DESC limit 0, 1";
                    break;
                case ServerType.SqlServer:
                    query = "SELECT TOP 1 IdTerminal, IdIncidencia, Fecha, Hora " +
                    "FROM FICHAJES" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                    "' AND Fecha >= '" + EscapeSql(valueDate) + "' AND [Virtual] = 0 ORDER BY Fecha DESC, Hora DESC";
                    break;
                case ServerType.Oracle:
                    query = "SELECT * FROM (SELECT IdTerminal, IdIncidencia, Fecha, Hora " +
                    "FROM FICHAJES" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                    "' AND Fecha >= '" + EscapeSql(valueDate) + "' AND [Virtual] = 0 " +
                    "ORDER BY Fecha DESC, Hora DESC) WHERE ROWNUM = 1";
                    break;
            }
            // Latest non-virtual clock-in for the employee on or after the value date, ordered by
            // Fecha then Hora descending.
            db = IDB.Create(query);

            isCorrect = !db.HasErrors;

            // Without a clock-in row the ref outputs keep the values the caller passed in, and
            // only the workday lookup still runs.
            if (db.Read())
            {

                switch (IDB.CurrentServer)
                {
                    case ServerType.MySql:
                        query = "SELECT IdTerminal, IdIncidencia, Fecha, Hora " + 
                            "FROM FICHAJES_ACCESO" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                            "' AND Fecha >= '" + EscapeSql(valueDate) + "' " +
                            "ORDER BY Fecha DESC, Hora DESC limit 0, 1";
                        break;
                    case ServerType.SqlServer:
                        query = "SELECT TOP 1 IdTerminal, IdIncidencia, Fecha, Hora " +
                            "FROM FICHAJES_ACCESO" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                            "' AND Fecha >= '" + EscapeSql(valueDate) + "' ORDER BY Fecha DESC, Hora DESC";
                        break;
                    case ServerType.Oracle:
                        query = "SELECT * FROM (SELECT IdTerminal, IdIncidencia, Fecha, Hora " +
                            "FROM FICHAJES_ACCESO" + m_companyId + " WHERE IdEmpleado = '" + EscapeSql(employeeId) +
                            "' AND Fecha >= '" + EscapeSql(valueDate) + "' " +
                            "ORDER BY Fecha DESC, Hora DESC) WHERE ROWNUM = 1";
                        break;
                }
                // Same ordering against the access-log table, which is read without the Virtual
                // filter.
                IDB db2 = IDB.Create(query);

                // The access-log row replaces the clock-in row only when it is newer: a later
                // Fecha, or the same Fecha with a numerically greater Hora. When the access table
                // has no row, the clock-in row from FICHAJES is used.
                if (db2.Read() && (string.CompareOrdinal(db2.GetString("Fecha"), db.GetString("Fecha")) > 0 ||
                    (db2.GetString("Fecha") == db.GetString("Fecha") && Convert.ToInt32(db2.GetString("Hora")) > db.GetInt("Hora"))))
                {
                    // For example, with both rows on the same Fecha, an access Hora of "0915"
                    // becomes 915, which beats a clock-in Hora of 830, so the access row wins.
                    date = db2.GetString("Fecha");
                    time = db2.GetString("Hora");
                    terminalId = db2.GetString("IdTerminal");
                }
                else
                {
                    date = db.GetString("Fecha");
                    time = db.GetString("Hora");
                    terminalId = db.GetString("IdTerminal");
                }

                db2.CloseReader();
                // The access query's error state replaces the earlier one, so only its errors
                // decide the result from here on.
                isCorrect = !db2.HasErrors;
            }

            db.CloseReader();

            if (isCorrect)
            {
                // The workday id is looked up only when the punch lookups succeeded; its success
                // then becomes the method's result.
                isCorrect = GetIdWorkDay(employeeId, valueDate, ref workdayId);
            }

            return isCorrect;
        }

        /// <summary>
        /// Gets the id of the work day.
        /// </summary>
        /// <param name="employeeId">Employee id.</param>
        /// <param name="dateValue">Date value.</param>
        /// <param name="idWorkDay">Parameter for the id of the work day.</param>
        /// <returns>True if success.</returns>
        private bool GetIdWorkDay(string employeeId, string dateValue, ref string idWorkDay)
        {
            // Takes the first returned closing row on or after the date whose TipoDia starts with
            // H; no ordering is applied, so with several matches the row chosen depends on the
            // database.
            IDB db = IDB.Create("SELECT Incidencia FROM CIERRE[c] WHERE IdEmpleado = '" + EscapeSql(employeeId) + "' AND  Fecha >= '" + EscapeSql(dateValue) + "' AND TipoDia LIKE 'H%'");

            if (db.Read())
            {
                idWorkDay = db.GetString("Incidencia");
            }

            db.CloseReader();

            // A missing row is not an error: idWorkDay is left unchanged and the method still
            // returns true.
            return !db.HasErrors;
        }

        /// <summary>
        /// Gets the terminal description.
        /// </summary>
        /// <param name="terminalId">the terminal id.</param>
        /// <returns>True if success.</returns>
        private bool GetTerminalDescription(ref string terminalId)
        {
            IDB db = IDB.Create();
            db.Query(string.Format("SELECT Descripcion FROM TERMINALES{0} WHERE Codigo = '{1}'", m_companyId, EscapeSql(terminalId)));
            if (db.Read())
            {
                // The code is kept and the description appended, giving "code - description"; an
                // unknown code keeps only the code.
                terminalId = terminalId + " - " + db.GetString("Descripcion");
            }
            db.CloseReader();
            return !db.HasErrors;
        }

        /// <summary>
        /// Writes the report data.
        /// </summary>
        /// <param name="employeeId">Employee id.</param>
        /// <param name="date">Import date.</param>
        /// <param name="time">Import date.</param>
        /// <param name="idTerminal">Terminal id.</param>
        /// <returns>True if success.</returns>
        private bool WriteReportData(string employeeId, string date, string time, string idTerminal)
        {
            const string TITLE = "Id";
            const string CODE = "Codigo";
            // Dataset columns written for each employee row, paired by position with the items
            // array below.
            const string DESCRIPTION = "1";
            const string NAME1 = "2";
            const string NAME2 = "3";

            string[] fields = new string[] { TITLE, CODE, DESCRIPTION, NAME1, NAME2 };
            string[] items;

            IDB db = IDB.Create("SELECT Nombre, Apellidos, IdUbicacion, IdCentro FROM EMPLEADOS[c] WHERE Codigo = '" + EscapeSql(employeeId) + "'");
            string employeeName;
            bool write;

            SingleReportSetting setting = m_settings.GetSetting("Departamento");
            string temporal, temporal2;

            // Department setting, compared with the employee's IdUbicacion; "All" disables the
            // check.
            temporal =  setting.Value;
            temporal2 = m_settings.GetSetting("Centro").Value;
            
            // An employee code not found in the table writes nothing and still counts as success
            // when no database error occurred.
            if (db.Read())
            {
                employeeName = employeeId + " - " + IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos")); ;
                write = true;

                // Both filters must pass; either mismatch alone prevents the row from being
                // written and counted.
                if (temporal != "All" && db.GetString("IdUbicacion") != temporal)
                {
                    write = false;
                }

                if (temporal2 != "All" && db.GetString("IdCentro") != temporal2)
                {
                    write = false;
                }

                if (write)
                {
                    // The first value is always "0", followed by "code - name", date, time and
                    // terminal text, in the order of fields.
                    items = new string[] { "0", employeeName, date, time, idTerminal };
                    m_reportDataSet.Write(fields, items);
                    totalEmployees++;
                }

            }
            db.CloseReader();
            return !db.HasErrors;
        }

        /// <summary>
        /// Redraw report.
        /// </summary>
        /// <returns>Page width.</returns>
        public override double RedrawReport()
        {
            // The report is forced to landscape, and turning orientation off keeps it from being
            // changed later.
            SetOrientation(StiPageOrientation.Landscape);
            m_enableOrientation = false;
            m_report.Render(false);
            // The page width is read after rendering, so it reflects the landscape layout.
            return this.PageWidth;
            
        }

        /// <summary>
        /// Relocates the controls according to the orientation.
        /// </summary>
        /// <remarks>This method checks the current orientation and repositions the controls accordingly.</remarks>
        protected override void RelocateControlsWithOrientation()
        {
            ((StiContainer)(m_report.CompiledReport.Pages[0])).Components["Header1"].Width = PageWidth;
            // The shifts are relative, so each call moves the date and time label and value
            // controls a further 7.5, left in portrait and right in landscape. Repeated calls for
            // the same orientation add up.
            switch (m_orientation)
            {
                case StiPageOrientation.Portrait:
                    m_report.CompiledReport.GetComponentByName("m_lblDate").Left -= 7.5;
                    m_report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 7.5;
                    m_report.CompiledReport.GetComponentByName("m_lblTime").Left -= 7.5;
                    m_report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 7.5;

                    break;
                case StiPageOrientation.Landscape:
                    m_report.CompiledReport.GetComponentByName("m_lblDate").Left += 7.5;
                    m_report.CompiledReport.GetComponentByName("m_dateTxt").Left += 7.5;
                    m_report.CompiledReport.GetComponentByName("m_lblTime").Left += 7.5;
                    m_report.CompiledReport.GetComponentByName("m_timeTxt").Left += 7.5;
                    break;
            }
        }

        /// <summary>
        /// Sets the localized text.
        /// </summary>
        protected override void SetLocalizedText()
        {
            // Base captions are set first, then this report's captions are added on top.
            base.SetLocalizedText();

            // Called before valCompany is built below from m_companyDescription.
            GetCompanyDescriptionFromDatabase();

            m_report["Title"] = Title;
            m_report["DateCaption"] = Reporte.Date;
            m_report["TimeCaption"] = Reporte.Time;
            m_report["NoteCaption"] = Reporte.Notes;
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["lblEmployee"] = Reporte.Employee;
            m_report["lblDate"] = Reporte.Date;
            m_report["lblTime"] = Reporte.Time;
            m_report["lblTerminal"] = Reporte.Terminal;
            m_report["lblTotal"] = Reporte.EmployeesInsideTheBuilding;
            // Shows whatever totalEmployees holds at this point: zero before PrepareReportData has
            // run, otherwise the rows written by its latest run.
            m_report["total"] = totalEmployees.ToString();
        }
    }
}
