/*
 * Lists absence periods per employee: each run of consecutive days that shares one event code in a
 * calendar becomes one dataset row. PrepareReportData walks the filtered employees, reads each
 * person's event days in date order (private entries override the shared calendar), and groups
 * them into runs. NewCalendarIncident turns each finished run into a row, applying the event
 * filter and looking up the event and schedule descriptions. RedrawReport then lays out only the
 * visible columns and picks the page orientation from the total width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utils;
using BD;
using NorreTra;
using TelneBex.Properties;
using TelneBex.Idioma;

namespace TelneBex.Reports
{
    /// <summary>
    /// Clase que proporciona métodos para la creación de informes de incidencias del calendario.
    /// </summary>
    public class CalendarEvents : GeneralReport
    {
        /// <summary>
        /// Columnas del informe.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Constructor de la clase Informe de Incidencias del Calendario.
        /// </summary>
        /// <param name="m_companyId">Cadena que contiene el código de la empresa a la cual pertenecen los informes.</param>
        /// <param name="reportId">Identificador del informe.</param>
        /// <param name="ownerId">Identificador del propietario (normalmente usuario).</param>
        public CalendarEvents(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_reportType = NorreTra.Reports.EnumReports.CALENDAR_EVENT;
            // One visibility flag per report column, which RedrawReport reads through ViewCols.
            m_viewCols = new bool[ColumnCount];
        }

        #region Métodos públicos
        /// <summary>
        /// Graba un informe de incidencias del calendario.
        /// </summary>
        /// <returns>Devuelve <c>true</c> si la operación ha tenido éxito, o <c>false</c> si ha habido errores.</returns>
        public override bool SaveReport()
        {
            bool success;
            IDB connection;
            // An empty id marks a report that has never been stored. The same save, commit and
            // rollback order as the calendar report follows.
            bool isNew = string.IsNullOrEmpty(m_reportId);

            if (isNew)
            {
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            connection = IDB.Create();
            success = SaveGeneralReportData(connection, isNew);
            if (success)
            {
                success = SaveFilters(connection, isNew);
            }
            if (success)
            {
                connection.CommitTransaction();
            }
            else
            {
                connection.RollbackTransaction();
                if (isNew)
                {
                    m_reportId = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Carga la definición del informe.
        /// </summary>
        public override void InitializeReport()
        {
            // This report has a single layout, so no setting is consulted.
            m_report.Load(Resources.calendarEventsReport);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Duplica las comillas simples de un valor para insertarlo en una sentencia SQL.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Single quotes are doubled and null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Combines the employee range, department and center filters with AND. Any of them that is
        /// empty or "All" is left out, and an empty result means no filter.
        /// </summary>
        protected override string GetEmployeeSelection()
        {
            List<string> conditions = new List<string>();
            SingleReportSetting setting;

            string from;
            string to;
            string department;
            string center;

            setting = m_settings.GetSetting("Desde");
            from = setting.Value;
            setting = m_settings.GetSetting("Hasta");
            to = setting.Value;
            setting = m_settings.GetSetting("Departamento");
            department = setting.Value;
            center = m_settings.GetSetting("Centro").Value;

            if (!string.IsNullOrEmpty(from) && from != "All")
            {
                // With Hasta "None", only the employee in Desde is selected. Otherwise the codes
                // between the two values are selected, compared as strings.
                if (!string.IsNullOrEmpty(to) && to == "None")
                {
                    conditions.Add("e.Codigo = '" + EscapeSqlValue(from) + "'");
                }
                else
                {
                    conditions.Add("e.Codigo >= '" + EscapeSqlValue(from) + "' AND e.Codigo <= '" + EscapeSqlValue(to) + "'");
                }
            }

            if (!string.IsNullOrEmpty(department) && department != "All")
            {
                conditions.Add("e.IdUbicacion = '" + EscapeSqlValue(department) + "'");
            }

            if (!string.IsNullOrEmpty(center) && center != "All")
            {
                conditions.Add("e.IdCentro = '" + EscapeSqlValue(center) + "'");
            }

            // For example, a range plus a department gives "range AND e.IdUbicacion = '...'".
            return string.Join(" AND ", conditions.ToArray());
        }

        /// <summary>
        /// Returns false as soon as any query or row write fails. Employees outside the user's
        /// access are skipped without affecting the result.
        /// </summary>
        protected override bool PrepareReportData()
        {
            string currentEmployee = null;
            string name = null;
            string calendarId = null;

            string sql;
            string dateFrom;
            string dateTo;

            DateTime currentDate = DateTime.MinValue;
            string lastDate = null;

            string lastIncident = null;
            string everyDate = null;

            int days = 0;
            string workdayId = null;

            IDB connection = IDB.Create();

            DateTime lastFixDate = DateTime.MinValue;

            // Built once, because the employee filter does not change from one employee to the
            // next.
            string empSelection = GetEmployeeSelection();

            bool success;
            IDB connectionEmployees = IDB.Create();
            m_reportDataSet.Start();

            if (empSelection != string.Empty)
            {
                sql = string.Format
                    ("SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdCalendario FROM EMPLEADOS{0} e WHERE {1} ORDER BY e.Codigo ASC"
                    , m_companyId, empSelection);
            }
            else
            {
                sql = string.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdCalendario FROM EMPLEADOS{0} e ORDER BY e.Codigo ASC"
                    , m_companyId);
            }

            SingleReportSetting setting;

            // The date bounds are passed as strings to the day query, so they must use the format
            // stored in Fecha.
            setting = m_settings.GetSetting("FechaDesde");
            dateFrom = setting.Value;
            dateTo = m_settings.GetSetting("FechaHasta").Value;

            connectionEmployees.Query(sql);
            success = !connectionEmployees.HasErrors;
            // Employees come in ascending code order, and their runs are written in that order.
            while (success && connectionEmployees.Read())
            {
                if (!ZallaTec.Privileges.IsInEmployees(connectionEmployees.GetString("Codigo")))
                {
                    continue;
                }

                currentEmployee = connectionEmployees.GetString("Codigo");
                name = IEmployeeManager.ParseEmployeeName(connectionEmployees.GetString("Nombre"), connectionEmployees.GetString("Apellidos"));
                calendarId = connectionEmployees.GetString("IdCalendario");

                // Takes days with a non-empty event in the date range, either from the employee's
                // private entries or from their shared calendar on dates without a private entry.
                // Sorting by Fecha is what lets the loop below detect runs.
                sql = string.Format
    (@"SELECT IdHorario, IdIncidencia, Fecha FROM CALENDARIO{0} WHERE 
(Fecha >= '{1}' AND Fecha <= '{2}') AND IdIncidencia <> '' AND ((IdCalendario = '{3}' AND Publico = 0) OR 
(IdCalendario = '{4}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}' AND IdCalendario = '{3}' AND Publico = 0)))) 
ORDER BY Fecha", m_companyId, EscapeSqlValue(dateFrom), EscapeSqlValue(dateTo), EscapeSqlValue(currentEmployee), EscapeSqlValue(calendarId));

                connection.Query(sql);

                // All run state is reset for each employee, so a run never spans two people.
                lastIncident = string.Empty;
                workdayId = string.Empty;
                days = 0;
                success = !connection.HasErrors;
                lastDate = string.Empty;
                everyDate = string.Empty;
                lastFixDate = DateTime.MinValue;
                string val = null;

                while (success && connection.Read())
                {
                    val = connection.GetString("IdIncidencia");
                    // A new absence code closes the previous run using the schedule of its last
                    // row. The schedule is then read from the first row of the new run, so a run
                    // of a single day keeps its own schedule.
                    if (val != lastIncident)
                    {
                        // An empty lastIncident marks the first row, and there is no run yet to
                        // close. The query excludes empty event codes, so a real code never looks
                        // like this marker.
                        if (lastIncident != string.Empty)
                        {
                            // Nueva incidencia para un mismo empleado
                            success = NewCalendarIncident(currentEmployee, name, everyDate, lastDate, lastIncident, days, workdayId);
                        }

                        // Start of a new run, whose start date is stored as the raw Fecha string.
                        everyDate = connection.GetString("Fecha");
                        lastFixDate = Conversor.StringToDate(connection.GetString("Fecha"));
                        currentDate = Conversor.StringToDate(connection.GetString("Fecha"));
                        days = 1;
                        workdayId = connection.GetString("IdHorario");
                    }
                    else
                    {
                        // Misma incidencia y mismo empleado
                        currentDate = Conversor.StringToDate(connection.GetString("Fecha"));
                        if (lastFixDate != DateTime.MinValue)
                        {
                            // The same code with a gap closes the run. For example, code V on days
                            // 3, 4 and 6 gives V from 3 to 4 (2 days) and V on day 6 (1 day).
                            if ((currentDate - lastFixDate).Days > 1)
                            {
                                // Hay más de un día con diferencia de la incidencia anterior; ponemos como fecha de fin la fecha de la incidencia anterior

                                success = NewCalendarIncident(currentEmployee, name, everyDate, lastDate, val, days, workdayId);
                                // The new run starts at the current date, converted back to string
                                // form.
                                everyDate = Conversor.DateToString(currentDate);
                                days = 1;

                            }
                            else
                            {
                                // Incidencia consecutiva, no ha cambiado el día incial
                                days++;
                            }
                        }
                        else
                        {
                            // Incidencia consecutiva, no ha cambiado el día incial
                            days++;
                        }

                        // Guardamos el horario y el último día de la incidencia para el próximo registro
                        workdayId = connection.GetString("IdHorario");
                        lastFixDate = Conversor.StringToDate(connection.GetString("Fecha"));
                    }
                    // Ends each step with lastDate at this row, so the next closing call uses the
                    // previous row as its end.
                    lastDate = Conversor.DateToString(currentDate);
                    lastIncident = val;

                }

                // HasRows ensures the final open run is written only if the employee had event
                // days at all.
                if (connection.HasRows)
                {
                    success = NewCalendarIncident(currentEmployee, name, everyDate, Conversor.DateToString(currentDate), lastIncident, days, workdayId);
                }

                connection.CloseReader();
            }

            connectionEmployees.CloseReader();
            return success;
        }

        /// <summary>
        /// Crea un nuevo registro de duración de incidencia para un empleado en el conjunto de datos.
        /// </summary>
        /// <param name="employeeId">Ficha del empleado.</param>
        /// <param name="name">Nombre del empleado.</param>
        /// <param name="startDate">Fecha de inicio.</param>
        /// <param name="endDate">Fecha de fin.</param>
        /// <param name="eventId">Código de la incidencia.</param>
        /// <param name="eventDays">Días de la incidencia.</param>
        /// <returns>Devuelve <c>true</c> si la operación ha tenido éxito, o <c>false</c> si ha habido errores.</returns>
        private bool NewCalendarIncident(string employeeId, string name, string startDate, string endDate, string eventId, int eventDays, string workdayId)
        {
            IDB connection;

            bool success = true;
            string orderBy;
            string filteredEvent;

            string id;

            SingleReportSetting setting;
            setting = m_settings.GetSetting("OrdenarPor");
            orderBy = setting.Value;
            filteredEvent = m_settings.GetSetting("Incidencia").Value;

            connection = IDB.Create();

            // Runs whose code does not match the Incidencia filter produce no row but still count
            // as success.
            if (filteredEvent == "All" || filteredEvent == eventId)
            {
                connection.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + m_companyId +
                    " WHERE Codigo='" + EscapeSqlValue(eventId) + "'");
                if (connection.Read())
                {
                    // The event id becomes "code - description". If the code has no event row,
                    // both the event and workday stay raw codes.
                    eventId = connection.GetString("Codigo") + " - " +
                        connection.GetString("Descripcion");
                    connection.CloseReader();
                    connection.Query("SELECT Codigo, Descripcion FROM HORARIOS" + m_companyId +
                        " WHERE Codigo='" + EscapeSqlValue(workdayId) + "'");
                    if (connection.Read())
                    {
                        workdayId = connection.GetString("Codigo") + " - " +
                            connection.GetString("Descripcion");
                    }
                    else
                    {
                        // An empty schedule id stays empty. An id that is not found shows the
                        // localized unknown-workday text.
                        if (string.IsNullOrEmpty(workdayId))
                        {
                            workdayId = string.Empty;
                        }
                        else
                        {
                            workdayId = NorreTra.Idioma.GeneralTexts.UnknownWorkday;
                        }
                    }
                }
                connection.CloseReader();

                success = !connection.HasErrors;

                if (success)
                {
                    // The last column is a sort key. With "Code" it is employee code plus start
                    // date, so each employee's runs stay together. Otherwise the start date alone
                    // orders all runs.
                    if (orderBy == "Code")
                    {
                        id = employeeId + startDate;
                    }
                    else
                    {
                        id = startDate;
                    }
                    // A run with no recorded end is shown as a single day.
                    if (endDate == string.Empty)
                    {
                        endDate = startDate;
                    }

                    // Columns "1" to "7" hold name, start, end, event, days, workday and sort key,
                    // in the same order as the values.
                    string[] columns = new string[] { "Id", "Codigo", "1", "2", "3", "4", "5", "6", "7" };
                    string[] values = new string[] { "0", employeeId, name, Conversor.ToPrettyDateFormat(startDate, true), Conversor.ToPrettyDateFormat(endDate, true), eventId, eventDays.ToString(), workdayId, id };

                    // Runs of zero days are not written.
                    if (eventDays != 0)
                    {
                        m_reportDataSet.Write(columns, values);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Moves every visible title and cell to the right of the previous one, starting where the
        /// first title sits. Hidden columns are disabled and take no space.
        /// </summary>
        public override double RedrawReport()
        {
            double left = m_report.CompiledReport.GetComponentByName("m_titleLbl1").Left;

            for (int i = 0; i < ColumnCount; i++)
            {
                // Hidden columns also get the current left, but because they are disabled, the
                // position has no effect.
                m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1).ToString()).Left = left;
                m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString()).Left = left;

                m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1).ToString()).Enabled = ViewCols[i];
                m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString()).Enabled = ViewCols[i];

                if (ViewCols[i])
                {
                    // For example, a first left of 1 and widths 3, 4, 2, 5 and 3 with column 3
                    // hidden give 1 + 3 + 4 + 5 + 3 = 16.
                    left += m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1).ToString()).Width;
                }
            }

            //Auto orientación
            if (left <= 19d && left >= 0d)
            {
                // Portrait is used when the right edge lies from 0 to 19, and landscape otherwise.
                // The width of 16 above gives portrait.
                SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
                m_enableOrientation = true;
            }
            else
            {
                SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
                m_enableOrientation = false;
            }

            m_report.Render(false);
            // Returns the right edge of the last visible column, not the page width.
            return left;
        }

        /// <summary>
        /// Stretches the header to the page width and moves the date and time blocks by 8.5 units.
        /// The moves are relative to the current position, so portrait and landscape shift in
        /// opposite directions.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            (m_report.CompiledReport.Pages[0] as Stimulsoft.Report.Components.StiPage).Components["HeaderBand"].Width = PageWidth;

            switch (m_orientation)
            {
                case Stimulsoft.Report.Components.StiPageOrientation.Portrait:
                    m_report.CompiledReport.GetComponentByName("m_lblDate").Left -= 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_lblTime").Left -= 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 8.5d;
                    break;

                case Stimulsoft.Report.Components.StiPageOrientation.Landscape:
                    m_report.CompiledReport.GetComponentByName("m_lblDate").Left += 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_dateTxt").Left += 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_lblTime").Left += 8.5d;
                    m_report.CompiledReport.GetComponentByName("m_timeTxt").Left += 8.5d;
                    break;
            }
        }

        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();

            GetCompanyDescriptionFromDatabase();

            m_report["lblFrom"] = Reporte.From;
            m_report["lblTo"] = Reporte.To;
            // Shows the localized "All" text only when the name lookup itself returns "All".
            if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value) != "All")
            {
                m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
            }
            else
            {
                m_report["From"] = Reporte.All;
            }
            if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value) != "None")
            {
                m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
            }
            else
            {
                m_report["To"] = Reporte.None;
            }

            m_report["CodeTitle"] = Reporte.Code;
            m_report["NameTitle"] = Reporte.Name;
            m_report["lblDepartment"] = m_departmentLabel;
            // Department and center values are set only when a specific one was chosen. With
            // "All", those cells are left as the layout has them.
            if (m_settings.GetSetting("Departamento").Value != "All")
            {
                m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
            }
            m_report["lblCenter"] = m_centreLabel;
            if (m_settings.GetSetting("Centro").Value != "All")
            {
                m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            }
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;

            m_report["StartDateTitle"] = Reporte.StartDate;
            m_report["EndDateTitle"] = Reporte.EndDate;
            m_report["IncidentTitle"] = Reporte.Incident;
            m_report["DaysTitle"] = Reporte.Days;
            m_report["WorkdayTitle"] = Reporte.Workday;

            m_report["lblDateFrom"] = Reporte.FromDay;
            // The stored date strings are parsed and shown in short date form.
            m_report["valDateFrom"] = Conversor.StringToDate(m_settings.GetSetting("FechaDesde").Value).ToShortDateString();
            m_report["lblDateTo"] = Reporte.ToDay;
            m_report["valDateTo"] = Conversor.StringToDate(m_settings.GetSetting("FechaHasta").Value).ToShortDateString();

            m_report["lblIncident"] = Reporte.Incident;
            m_report["valIncident"] = GetIncidentDescriptionFromDatabase(m_settings.GetSetting("Incidencia").Value);
        }
        #endregion
    }
}
