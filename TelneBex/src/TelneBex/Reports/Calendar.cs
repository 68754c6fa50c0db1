/*
 * Builds calendar reports as rows of text cells written to the report dataset, in either a monthly
 * layout (PrepareStandardCalendar) or a yearly layout with a legend (PrepareAnnualCalendar),
 * chosen by the VistaAnual setting. GetReportQuery decides the row source. The TipoListado value
 * "Private" reads employees through GetEmployeeSelection, and any other value reads calendar
 * profiles through GetCalendarSelection. It also returns an isPublic flag that every later step
 * uses to choose between public and per-employee day lookups. Before the row loop, LoadEventList
 * and LoadVariantList fill two lookup dictionaries that turn event and variant ids into
 * descriptions for each day cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BD;
using Utils;
using NorreTra;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using TelneBex.Properties;
using TelneBex.Idioma;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
{
    /// <summary>
    /// Clase que proporciona métodos para la creación de informes de calendario.
    /// </summary>
    public partial class Calendar : GeneralReport
    {
        //Estructura de clave para las variantes:
        //Código_Horario + ";" + Id_Variante
        private const string user_dateKey = "{0};{1}";
        private const int firstCustomColumn = 4;

        #region Atributos
        /// <summary>
        /// Diccionario que almacena las descripciones de las incidencias.
        /// </summary>
        Dictionary<string, string> m_eventList;
        /// <summary>
        /// Maps "schedule;variant" keys built with user_dateKey to descriptions. LoadVariantList
        /// refills it, and it stays empty for public listings, so day cells then fall back to
        /// "Var.&lt;id&gt;".
        /// </summary>
        Dictionary<string, string> m_variantList;
        #endregion

        /// <summary>
        /// Columnas del informe.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return 11;
            }
        }

        #region Métodos públicos
        /// <summary>
        /// Constructor de la clase Informe de Calendario.
        /// </summary>
        /// <param name="m_companyId">Cadena que contiene el código de la empresa a la cual pertenecen los informes.</param>
        /// <param name="reportId">Identificador del informe.</param>
        /// <param name="ownerId">Identificador del propietario (normalmente usuario).</param>
        public Calendar(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            // Tells the shared GeneralReport code which report kind this instance stores and
            // loads.
            m_reportType = NorreTra.Reports.EnumReports.CALENDAR;
        }

        /// <summary>
        /// Graba un informe de calendario.
        /// </summary>
        /// <returns>Devuelve <c>true</c> si la operación ha tenido éxito, o <c>false</c> si ha habido errores.</returns>
        public override bool SaveReport()
        {
            bool success;
            IDB connection;
            // A report with no id has never been stored, so both save steps insert rather than
            // update.
            bool isNew = string.IsNullOrEmpty(m_reportId);

            if (isNew)
            {
                // The current tick count becomes the new id, so two reports created in the same
                // tick would get the same id.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            connection = IDB.Create();
            // General data is saved before the filters, and filters are skipped when the first
            // step fails. Both steps share one connection, so the commit or rollback below covers
            // them together.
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
                // Discards whatever either step already wrote through this connection.
                connection.RollbackTransaction();
                if (isNew)
                {
                    // Clearing the generated id lets a later SaveReport call treat the report as
                    // new again, instead of updating a row that was rolled back.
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
            // Picks the report layout only. PrepareReportData reloads the same layout before
            // filling data.
            if (m_settings.GetSetting("VistaAnual").Value.ToBool())
            {
                m_report.Load(Resources.calendarYearlyView);
            }
            else
            {
                m_report.Load(Resources.calendarMonthlyView);
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Duplica las comillas simples de un valor para insertarlo en una sentencia SQL.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its SQL string literal, for
            // example O'Neil becomes O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the WHERE fragment for the employee range from the Desde and Hasta settings. An
        /// empty result means no filter, and callers then drop the WHERE keyword.
        /// </summary>
        protected override string GetEmployeeSelection()
        {
            List<string> conditions = new List<string>();

            SingleReportSetting reportSetting = m_settings.GetSetting("Desde");
            string from = reportSetting.Value;
            string to = m_settings.GetSetting("Hasta").Value;

            // An empty or "All" start code adds no condition, whatever Hasta holds.
            if (!string.IsNullOrEmpty(from) && from != "All")
            {
                // Hasta set to "None" selects a single employee, the one named in Desde.
                if (!string.IsNullOrEmpty(to) && to == "None")
                {
                    conditions.Add("e.Codigo = '" + EscapeSqlValue(from) + "'");
                }
                else
                {
                    // Codes are compared as strings, so Desde "0005" with Hasta "0010" keeps codes
                    // sorting between them in text order.
                    conditions.Add("e.Codigo >= '" + EscapeSqlValue(from) + "' AND e.Codigo <= '" + EscapeSqlValue(to) + "'");
                }
            }

            // With at most one condition the join returns that condition or an empty string.
            return string.Join(" AND ", conditions.ToArray());
        }

        /// <summary>
        /// Same pattern as GetEmployeeSelection, applied to calendar profile codes (alias c) from
        /// the DesdeCalendario and HastaCalendario settings.
        /// </summary>
        private string GetCalendarSelection()
        {
            List<string> conditions = new List<string>();

            SingleReportSetting reportSetting = m_settings.GetSetting("DesdeCalendario");
            string from = reportSetting.Value;
            string to = m_settings.GetSetting("HastaCalendario").Value;

            if (!string.IsNullOrEmpty(from) && from != "All")
            {
                // This branch runs when "HastaCalendario" is empty, "All" or "None": the filter is
                // on equality with "DesdeCalendario" only. When it holds a real code, the range
                // below is used with that value as its upper bound.
                if (string.IsNullOrEmpty(to) || to == "All" || to == "None")
                {
                    conditions.Add("c.Codigo = '" + EscapeSqlValue(from) + "'");
                }
                else
                {
                    conditions.Add("c.Codigo >= '" + EscapeSqlValue(from) + "' AND c.Codigo <= '" + EscapeSqlValue(to) + "'");
                }
            }

            return string.Join(" AND ", conditions.ToArray());
        }

        /// <summary>
        /// Always reports isPublic as true. The year setting is escaped and fills the LIKE prefix.
        /// </summary>
        private void GetAnnualReportQuery(out bool isPublic, out string query)
        {
            isPublic = true;
            // The join keeps each employee's private rows (IdCalendario equal to the employee
            // code, Publico 0). It also keeps rows of the employee's shared calendar (Publico 1),
            // but only on dates with no private row, so private entries override the shared
            // calendar day by day.
            query = string.Format
            (@"SELECT e.Codigo, e.IdCalendario, c.Fecha, c.IdTipoDia, c.IdIncidencia, c.IdVariante, c.IdHorario, c.TipoVariante, c.Observaciones, c.publico
FROM CALENDARIO{0} c 
INNER JOIN EMPLEADOS{0} e ON 
    (c.IdCalendario = e.Codigo AND c.Publico = 0) OR 
    (c.IdCalendario = e.IdCalendario AND c.Publico = 1 AND (c.Fecha NOT IN 
        (SELECT Fecha FROM CALENDARIO{0} WHERE IdCalendario = e.Codigo AND Publico = 0)))
WHERE c.Fecha LIKE '{1}%'"
            , m_companyId, EscapeSqlValue(m_settings.GetSetting("Anho").Value), GetEmployeeSelection());
        }

        /// <summary>
        /// Returns the row source for both layouts, along with the isPublic flag that decides how
        /// each row's days are looked up later.
        /// </summary>
        private void GetReportQuery(out bool isPublic, out string query)
        {
            string sql;
            string listingType = m_settings.GetSetting("TipoListado").Value;

            // Any value other than exactly "Private", including an empty one, lists calendar
            // profiles.
            if (listingType != "Private")
            {
                string calendarSelection = GetCalendarSelection();

                // An empty selection means no range was chosen, so the query drops the WHERE
                // clause and lists every profile.
                if (calendarSelection != string.Empty)
                {
                    query = string.Format
        (@"SELECT c.Codigo, c.Descripcion FROM CALENDARIO_PERFIL{0} c WHERE {1} 
ORDER BY c.Codigo ASC", m_companyId, calendarSelection);
                }
                else
                {
                    query = string.Format
        (@"SELECT c.Codigo, c.Descripcion FROM CALENDARIO_PERFIL{0} c
ORDER BY c.Codigo ASC", m_companyId);
                }

                isPublic = true;
            }
            else
            {
                // El informe estándar se genera por empleado
                sql = GetEmployeeSelection();
                // The employee query also returns IdCalendario, which the per-day lookup needs for
                // non-public rows.
                if (sql != string.Empty)
                {
                    query = string.Format
                    (@"SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdCalendario, e.IdHorario 
FROM EMPLEADOS{0} e WHERE {1} 
ORDER BY e.Codigo ASC", m_companyId, sql);
                }
                else
                {
                    query = string.Format
                    (@"SELECT e.Codigo, e.Nombre, e.Apellidos, e.IdCalendario, e.IdHorario 
FROM EMPLEADOS{0} e 
ORDER BY e.Codigo ASC", m_companyId, m_settings.GetSetting("Anho").Value);
                }

                isPublic = false;
            }
        }

        /// <summary>
        /// Loads the layout that matches the data shape before filling rows, because the two
        /// Prepare methods write different column sets.
        /// </summary>
        protected override bool PrepareReportData()
        {
            bool success;

            if (Conversor.StringToBool(m_settings.GetSetting("VistaAnual").Value))
            {
                m_report.Load(Resources.calendarYearlyView);
                success = PrepareAnnualCalendar();
            }
            else
            {
                m_report.Load(Resources.calendarMonthlyView);
                success = PrepareStandardCalendar();
            }

            return success;
        }

        /// <summary>
        /// The monthly view: 12 rows per employee or profile, one for each month of the year
        /// (Anho). Column layout: 0 Id, 1 code, 2 name, 3 year, 4 month name, 5 agreed hours for
        /// the month, 6..36 what each day holds (its event's description, its variant's workday or
        /// its workday), 38..68 day codes ("I", "Var", or "T" and the day type).
        /// </summary>
        private bool PrepareStandardCalendar()
        {
            // The day lookups below go through this manager, which is created for the current
            // company.
            CalendarManager manager = new Utils.CalendarManager(m_companyId);
            List<string> columns = new List<string>();
            columns.Add("Id");
            columns.Add("Codigo");
            // Column names are "Id", "Codigo" and "1" to "68", which gives 70 entries. Array index
            // i therefore holds the column named i - 1 from index 2 on.
            for (int i = 1; i <= 68; i++)
            {
                columns.Add(i.ToString());
            }
            // One buffer is reused for every row. Each month overwrites all cells it uses before
            // writing the row.
            string[] dayValues = new string[columns.Count];

            bool isPublic;
            string query;
            GetReportQuery(out isPublic, out query);
            m_reportDataSet.Start();
            IDB connection = IDB.Create();
            connection.Query(query);
            // The && order means the lists are not loaded if the query failed, and the variant
            // list is not loaded if the event list failed. A false result stops the row loop
            // before its first read.
            bool success = !connection.HasErrors && LoadEventList() && LoadVariantList(isPublic);
            int year = Conversor.StringToInt(m_settings.GetSetting("Anho").Value);

            // Once any lookup fails, no further rows are read and the method returns false.
            while (success && connection.Read())
            {
                string employeeId = connection.GetString("Codigo");
                string employeeName;
                string calendarId = string.Empty;

                if (isPublic)
                {
                    // Rows the current user may not see are skipped entirely and produce no
                    // months.
                    if (!ZallaTec.Privileges.CanSeeCalendar(employeeId))
                    {
                        continue;
                    }
                    employeeName = connection.GetString("Descripcion");
                }
                else
                {
                    if (!ZallaTec.Privileges.IsInEmployees(employeeId))
                    {
                        continue;
                    }
                    employeeName = IEmployeeManager.ParseEmployeeName(connection.GetString("Nombre"), connection.GetString("Apellidos"));
                    calendarId = connection.GetString("IdCalendario");
                }

                // Writes one row per month. A failure ends the loop after that month's row has
                // been written.
                for (int m = 1; success && m <= 12; m++)
                {
                    int totalTime;
                    // A missing hours row leaves totalTime at 0, which still counts as success.
                    success = GetStandardHours(employeeId, year, m, out totalTime);
                    dayValues[0] = "0";
                    dayValues[1] = employeeId;
                    dayValues[2] = employeeName;
                    dayValues[3] = year.ToString();
                    dayValues[4] = CalendarFunctions.GetMonthName(m);
                    // Column 5 holds the agreed minutes for this month, formatted as time.
                    dayValues[5] = Conversor.MinutesToTimeString(totalTime);

                    for (int d = 1; d <= 31; d++)
                    {
                        // Days past the month's end stay blank.
                        dayValues[d + 5] = string.Empty;
                        dayValues[d + 37] = string.Empty;
                        // Once success is false, the remaining days of the month only get blanked,
                        // with no further lookups.
                        if (!success || d > DateTime.DaysInMonth(year, m))
                        {
                            continue;
                        }

                        Utils.DayInfo dayInfo;
                        DateTime currentDate = new DateTime(year, m, d);
                        // Public rows are looked up by profile code alone. Employee rows also pass
                        // the employee's calendar id.
                        success = isPublic ? manager.GetPublicDayInfo(currentDate, employeeId, out dayInfo)
                            : manager.GetDayInfo(currentDate, employeeId, calendarId, out dayInfo);
                        string variant;

                        // An event wins over a variant, and a variant wins over a plain workday.
                        // Only one of the three fills the day.
                        if (dayInfo.EventId != string.Empty)
                        {
                            dayValues[d + 5] = m_eventList.ContainsKey(dayInfo.EventId) ? m_eventList[dayInfo.EventId] : "I." + dayInfo.EventId;
                            dayValues[d + 37] = "I";
                        }
                        else if (dayInfo.VariantId != string.Empty)
                        {
                            // The key joins the day's workday and variant ids, for example "H1"
                            // and "2" give "H1;2". With no entry, the cell shows "Var.2".
                            dayValues[d + 5] = m_variantList.TryGetValue(string.Format(user_dateKey, dayInfo.WorkdayId, dayInfo.VariantId), out variant)
                                ? variant : string.Format("Var.{0}", dayInfo.VariantId);
                            dayValues[d + 37] = "Var";
                        }
                        else
                        {
                            // A plain day shows its workday id, and its code cell holds "T"
                            // followed by the day type id.
                            dayValues[d + 5] = dayInfo.WorkdayId;
                            dayValues[d + 37] = "T" + dayInfo.DayTypeId;
                        }
                    }

                    // Passing column names on every write pairs each value with its column by
                    // position.
                    m_reportDataSet.Write(columns.ToArray(), dayValues);
                }
            }

            // Closes the outer reader, which stayed open across all the nested lookups.
            connection.CloseReader();
            return success;
        }

        /// <summary>
        /// Returns the agreed minutes for one employee and month through totalTime, and reports
        /// false only when the query raised an error.
        /// </summary>
        private bool GetStandardHours(string employeeId, int year, int month, out int totalTime)
        {
            IDB connection = IDB.Create();
            totalTime = 0;

            // The year is compared as a quoted value and the month as a number.
            connection.Query(string.Format
                                ("SELECT Total FROM EMPLEADOS_HORAS_ESTANDAR{0} WHERE IdEmpleado = '{1}' AND Anho = '{2}' AND Mes = {3}",
                                 m_companyId, EscapeSqlValue(employeeId), year, month));

            // Only the first row is read. If there is no row, totalTime stays 0.
            if (connection.Read())
            {
                totalTime = connection.GetInt("Total");
            }

            connection.CloseReader();

            // Reads HasErrors after CloseReader, so an error raised while closing also counts.
            return !connection.HasErrors;
        }

        /// <summary>
        /// Yearly layout: 12 rows per employee or profile, like the monthly one, plus a running
        /// year-to-date hours cell. The December row also carries a legend of the variants and day
        /// types that appeared in that year.
        /// </summary>
        private bool PrepareAnnualCalendar()
        {
            Utils.DayInfo dayInfo = default(Utils.DayInfo);
            CalendarManager manager = new Utils.CalendarManager(m_companyId);
            List<string> columns;
            IDB connection = IDB.Create();
            string employeeId;
            int year;
            DateTime currentDate = DateTime.MinValue;
            string[] dayValues;
            string employeeName;
            List<string> variants;
            List<string> dayTypes;
            string calendarId = string.Empty;
            string query;
            string yearSetting = m_settings.GetSetting("Anho").Value;

            m_reportDataSet.Start();

            // Creamos el array de columnas que se escribirán en el dataset
            columns = new List<string>();
            columns.Add("Id");
            columns.Add("Codigo"); // Contiene el código del empleado, para insertar enlaces en informes.
            // Column names skip "68", "69" and "80", so names and indices drift. For example,
            // index 69 is written under the name "70", and index 79 is written under the name
            // "81".
            for (int i = 1; i <= 67; i++)
            {
                columns.Add(i.ToString());
            }
            for (int i = 70; i <= 79; i++)
            {
                columns.Add(i.ToString());
            }
            for (int i = 81; i <= 90; i++)
            {
                columns.Add(i.ToString());
            }

            // El array de datos tiene el mismo número de columnas.
            dayValues = new string[columns.Count];

            bool success;
            bool isPublic;
            GetReportQuery(out isPublic, out query);
            connection.Query(query);
            // Each later step runs only while every earlier step has succeeded.
            success = !connection.HasErrors;

            if (success)
            {
                success = LoadEventList();
            }

            if (success)
            {
                success = LoadVariantList(isPublic);
            }

            year = Conversor.StringToInt(yearSetting);
            DateTime dateLimit = new DateTime(year, 12, 31);

            // Read() is called before the success check, so one more row is read after a failure
            // but is not processed.
            while (connection.Read() && success != false)
            {
                // Reset for each employee, so the yearly total never carries over between rows of
                // different people.
                int monthMinutes = 0;

                employeeId = connection.GetString("Codigo");

                if (isPublic)
                {
                    if (!ZallaTec.Privileges.CanSeeCalendar(connection.GetString("Codigo")))
                    {
                        continue;
                    }
                    employeeName = connection.GetString("Descripcion");
                }
                else
                {
                    if (!ZallaTec.Privileges.IsInEmployees(connection.GetString("Codigo")))
                    {
                        continue;
                    }
                    employeeName = IEmployeeManager.ParseEmployeeName(connection.GetString("Nombre"), connection.GetString("Apellidos"));
                    calendarId = connection.GetString("IdCalendario");
                }

                // These two lists collect, for the current employee only, which variant ids and
                // day type ids occurred. The December legend is built from them.
                variants = new List<string>();
                dayTypes = new List<string>();

                //// Bucle para cada mes
                for (int m = 1; success && m <= 12; m++)
                {
                    int totalTime;
                    success = GetStandardHours(employeeId, year, m, out totalTime);
                    // The running sum feeds index 69. For example, 9600 minutes in January and
                    // 9000 in February make the February row show 18600 minutes.
                    monthMinutes += totalTime;

                    dayValues[0] = "0";
                    dayValues[1] = employeeId;
                    dayValues[2] = employeeName;
                    dayValues[3] = year.ToString();
                    dayValues[4] = CalendarFunctions.GetMonthName(m);

                    //Columna de horas de convenio
                    dayValues[5] = Conversor.MinutesToTimeString(totalTime);
                    //Columna de horas de convenio anuales
                    dayValues[69] = Conversor.MinutesToTimeString(monthMinutes);

                    // Declared outside the loop so the blanking loop below can continue from the
                    // first day past the month's end up to day 31.
                    int d;

                    // Bucle para cada día 
                    for (d = 1; success && d <= DateTime.DaysInMonth(year, m); d++)
                    {
                        currentDate = new DateTime(year, m, d);

                        if (!isPublic)
                        {
                            success = manager.GetDayInfo(currentDate, employeeId, calendarId, out dayInfo);
                        }
                        else
                        {
                            success = manager.GetPublicDayInfo(currentDate, employeeId, out dayInfo);
                        }
                        // This combined "event;variant;day type" value is replaced in every branch
                        // below.
                        dayValues[d + 37] = dayInfo.EventId + ";" + dayInfo.VariantId + ";" + dayInfo.DayTypeId;

                        if (dayInfo.EventId != string.Empty)
                        {
                            // Día asociado a una incidencia
                            if (m_eventList.ContainsKey(dayInfo.EventId))
                            {
                                // Yearly cells are narrow, so a known event shows its description
                                // cut by Functions.Substring to start 0, length 4.
                                dayValues[d + 5] = Functions.Substring(m_eventList[dayInfo.EventId], 0, 4);
                            }
                            else
                            {
                                dayValues[d + 5] = "I." + dayInfo.EventId;
                            }
                            dayValues[d + 37] = "I";
                        }
                        else if (dayInfo.VariantId != string.Empty)
                        {
                            // Día asociado a una variante
                            dayValues[d + 5] = string.Format("Var.{0}", dayInfo.VariantId);
                            // Each variant id is recorded once, in order of first appearance, to
                            // decide which legend entries appear.
                            if (!variants.Contains(dayInfo.VariantId))
                            {
                                variants.Add(dayInfo.VariantId);
                            }
                            dayValues[d + 37] = "Var";
                        }
                        else
                        {
                            // Día normal
                            dayValues[d + 5] = string.Empty;
                            dayValues[d + 37] = "T" + dayInfo.DayTypeId;
                            // Plain days leave their text cell empty, and only the day type is
                            // recorded for the legend.
                            if (!dayTypes.Contains(dayInfo.DayTypeId))
                            {
                                dayTypes.Add(dayInfo.DayTypeId);
                            }
                        }
                    }

                    // Ponemos a blanco todos los días hasta completar el rectángulo del calendario mensual (31)
                    for (; d < 32; d++)
                    {
                        // Days past the month's end get empty cells in both halves, so every row
                        // has a full 31-day shape.
                        dayValues[d + 37] = string.Empty;
                        dayValues[d + 5] = string.Empty;
                    }

                    // Ponemos a blanco las columnas de la leyenda
                    for (int i = 70; i < dayValues.Length; i++)
                    {
                        // Legend cells are cleared for every month. Only the December row then
                        // refills them, so the legend appears once per employee.
                        dayValues[i] = string.Empty;
                    }

                    // The legend is built only in the December row and only while nothing has
                    // failed.
                    if (success && m == 12)
                    {
                        // Agregar variantes usadas en el año
                        IDB connectionVariants = IDB.Create();
                        query = string.Format
        (@"SELECT v.IdVariante, v.Descripcion FROM HORARIO_VARIANTES{0} v
INNER JOIN EMPLEADOS{0} e ON e.IdHorario = v.IdHorarioPadre 
WHERE e.Codigo = '{1}'",
            m_companyId, EscapeSqlValue(employeeId));

                        connectionVariants.Query(query);
                        success = !connectionVariants.HasErrors;
                        while (connectionVariants.Read())
                        {
                            if (variants.Contains(connectionVariants.GetString("IdVariante")))
                            {
                                // The variant id, read as a number, picks the cell, so variant 1
                                // lands at index 70. The id is checked as a string against the
                                // collected list.
                                dayValues[connectionVariants.GetInt("IdVariante") + 69] =
                                    string.Format("Var. {0}: {1}", connectionVariants.GetInt("IdVariante"), connectionVariants.GetString("Descripcion"));
                            }
                        }
                        connectionVariants.CloseReader();
                    }
                    // Agregar tipos de día usados en el año
                    if (success && m == 12)
                    {
                        IDB connectionDayTypes = IDB.Create();
                        query = string.Format("SELECT Codigo, Descripcion FROM TIPO_DIA{0}", m_companyId);

                        connectionDayTypes.Query(query);
                        success = !connectionDayTypes.HasErrors;
                        while (connectionDayTypes.Read())
                        {
                            if (dayTypes.Contains(connectionDayTypes.GetString("Codigo")))
                            {
                                // The day type code also sets the position, so code 1 lands at
                                // index 80.
                                dayValues[connectionDayTypes.GetInt("Codigo") + 79] =
                                    string.Format
                                    ("{0} - {1}", connectionDayTypes.GetInt("Codigo"), connectionDayTypes.GetString("Descripcion"));
                            }
                        }
                        connectionDayTypes.CloseReader();
                    }

                    // The December row is written after the legend has been filled.
                    m_reportDataSet.Write(columns.ToArray(), dayValues);
                }
            }

            connection.CloseReader();
            return success;
        }

        /// <summary>
        /// Fills m_variantList with every variant in the company, keyed by its parent schedule and
        /// variant id. The value is the description of the schedule that the variant points to.
        /// </summary>
        private bool LoadVariantList(bool isPublic)
        {
            m_variantList = new Dictionary<string, string>();

            if (isPublic)
            {
                // No hay empleados en el informe, no hay necesidad de cargar las variantes.
                return true;
            }

            IDB connection = IDB.Create();
            string sql = string.Format(
                @"SELECT v.IdHorarioPadre, v.IdVariante, h.Descripcion FROM HORARIO_VARIANTES{0} v
INNER JOIN HORARIOS{0} h ON h.Codigo = v.IdHorario"
                , m_companyId);

            connection.Query(sql);
            while (connection.Read())
            {
                // A missing IdVariante becomes "0". Dictionary.Add throws if the same parent and
                // variant pair comes back twice.
                m_variantList.Add(string.Format(user_dateKey, connection.GetString("IdHorarioPadre"), connection.GetString("IdVariante", "0")),
                    connection.GetString("Descripcion"));
            }
            connection.CloseReader();

            return !connection.HasErrors;
        }

        /// <summary>
        /// Fills m_eventList with every event code of the company and its description. A repeated
        /// code would make Add throw.
        /// </summary>
        private bool LoadEventList()
        {
            IDB connection = IDB.Create();

            m_eventList = new Dictionary<string, string>();

            connection.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + m_companyId);
            while (connection.Read())
            {
                m_eventList.Add(connection.GetString("Codigo"), connection.GetString("Descripcion"));
            }
            connection.CloseReader();

            return !connection.HasErrors;
        }

        /// <summary>
        /// Always renders in landscape and turns orientation switching off, then reports PageWidth
        /// as the drawn width.
        /// </summary>
        public override double RedrawReport()
        {
            // No importa la orientación que tenga el informe,
            // siempre lo mantenemos en horizontal.

            SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
            m_enableOrientation = false;
            m_report.Render(false);
            return PageWidth;
        }

        public override void SetOrientation(Stimulsoft.Report.Components.StiPageOrientation newOrientation)
        {
            // The header and title are resized to PageWidth right after the orientation is stored.
            m_orientation = newOrientation;
            ((Stimulsoft.Report.Components.StiComponent)m_report["HeaderBand"]).Width = PageWidth;
            ((Stimulsoft.Report.Components.StiComponent)m_report["TitlePanel"]).Width = PageWidth;
        }

        /// <summary>
        /// Fills the labels and captions of the loaded layout. It needs the layout to be loaded
        /// first, because it writes named elements of m_report.
        /// </summary>
        protected override void SetLocalizedText()
        {
            int i;

            base.SetLocalizedText();

            GetCompanyDescriptionFromDatabase();

            m_report["lblFrom"] = Reporte.From;
            m_report["lblTo"] = Reporte.To;

            m_report["CodeTitle"] = Reporte.Code;
            m_report["LblDescription"] = Reporte.Description;
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["LblType"] = Reporte.Type;

            SingleReportSetting type = m_settings.GetSetting("TipoListado");
            // Only the exact value "Public" shows the profile range. Every other value shows the
            // employee range.
            if (type.Value == "Public")
            {
                m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("DesdeCalendario").Value);
                m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("HastaCalendario").Value);
            }
            else
            {
                m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
                m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
            }

            m_report["Key"] = "Leyenda";
            m_report["Event"] = Reporte.Event;
            m_report["Variant"] = Miscelanea.Variant;
            // Builds legend labels named DayType plus the code for every day type, for example
            // "DayType3" holds "3-" followed by the description.
            IDB connection = IDB.Create
                (string.Format("SELECT * FROM TIPO_DIA{0}", m_companyId));
            while (connection.Read())
            {
                m_report["DayType" + connection.GetInt("Codigo")] = connection.GetString("Codigo") + "-" + connection.GetString("Descripcion");
            }
            connection.CloseReader();

            // The yearly layout needs month and hours captions, while the monthly one needs
            // weekday and month headers.
            if (Conversor.StringToBool(m_settings.GetSetting("VistaAnual").Value))
            {
                m_report["Month"] = Reporte.Month;
                m_report["StandardHours"] = NorreTra.Idioma.GeneralTexts.DutyTime;
            }
            else
            {
                m_report["LblMonday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Monday);
                m_report["LblTuesday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Tuesday);
                m_report["LblWednesday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Wednesday);
                m_report["LblThursday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Thursday);
                m_report["LblFriday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Friday);
                m_report["LblSaturday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Saturday);
                m_report["LblSunday"] = CalendarFunctions.GetShortDayName(DayOfWeek.Sunday);
                for (i = 1; i < 13; i++)
                {
                    m_report["LblMonth" + i] = CalendarFunctions.GetMonthName(i);
                }
            }
        }
        #endregion
    }
}
