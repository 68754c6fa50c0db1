/*
 * Builds a monthly time and attendance report from a company's closure tables for the month and
 * year held in the report settings. PrepareReportData drives the run. It picks the employees who
 * have closure rows in that month, flattens the configured columns into basic data sources, and
 * fills each employee's per-day breakdown with values. It then adds formula results, drops
 * employees that fail the optional condition, and writes one dataset row per day plus a totals row
 * per employee. Every query is built as text against tables whose names end in the company id,
 * with setting and key values passed through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DB.Exceptions;
using Utils;
using TelneBex.Idioma;
using System.Web.UI;
using NorreTra.Reports;
using NorreTra;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Reports
{
    /// <summary>
    /// Each employee's breakdown holds one record per day. Values in it are keyed by column type
    /// plus a code, which CalculateFinalReport later matches against the column model.
    /// </summary>
    public class TimeCheck3 : TelneBex.Reports.GeneralReport
    {
        /// <summary>
        /// Columnas que se pueden añadir manualmente, existentes en la tabla asistencias
        /// </summary>
        private const int TotalCustomColumns = 23;

        /// <summary>
        /// Declared with new, so it hides the base member rather than overriding it. Inside this
        /// class, including the constructor that sizes ViewCols, it resolves to 25. Code holding a
        /// GeneralReport reference gets the base member instead.
        /// </summary>
        new public int ColumnCount
        {
            get { return 25; }
        }

        private string[] m_columnas;
        private string[] m_columnKeys;
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();
        private List<CustomColumn> m_customColumns;

        /// <summary>
        /// Sets up the 23 manual column slots and loads the column model for reportId. The model
        /// must be loaded before any calculation, because GetBasicColumns, AddFormulasToSelection,
        /// CalculateFinalReport and SetLocalizedText all read m_columns.
        /// </summary>
        public TimeCheck3(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_columnas = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];
            ViewCols = new bool[ColumnCount];
            m_customColumns = new List<CustomColumn>();

            // The slot index is offset by five when naming the database field, so i = 0 maps to
            // Parametro5 and i = 22 maps to Parametro27.
            for (int i = 0; i < TotalCustomColumns; i++)
            {
                m_customColumns.Add(new CustomColumn()
                {
                    Data = "",
                    DbField = "Parametro" + (i + 5).ToString()
                });
            }

            m_columns = new CroatianColumnModel3(companyId, m_ownerId);
            m_columns.LoadColumnsFromReport(reportId);

            m_reportType = NorreTra.Reports.EnumReports.TimeCheck3;
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se inserta en una consulta.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value stays inside its quoted SQL literal; for
            // example O'Neil becomes O''Neil. A null value comes back as null, and string.Format
            // renders a null argument as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Saves the general data, then the filters, then the columns. Each step runs only if the
        /// previous ones succeeded. A single commit or rollback on the shared database object ends
        /// the sequence.
        /// </summary>
        public override bool SaveReport()
        {
            bool bSuccess;

            // An empty or null id means the report has never been stored, so this save is an
            // insert.
            bool bAdd = string.IsNullOrEmpty(m_reportId);

            if (bAdd)
            {
                // The new id is the decimal text of the current DateTime tick count.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            BD.IDB database = BD.IDB.Create();
            bSuccess = SaveGeneralReportData(database, bAdd);

            if (bSuccess)
            {
                bSuccess = SaveFilters(database, bAdd);
            }

            if (bSuccess)
            {
                bSuccess = SaveColumns(database, bAdd);
            }

            if (bSuccess)
            {
                database.CommitTransaction();
            }
            else
            {
                // After a failed insert the generated id is cleared. A later save then takes the
                // insert path again instead of treating an unsaved id as existing.
                database.RollbackTransaction();
                if (bAdd)
                {
                    m_reportId = null;
                }
            }

            return bSuccess;
        }

        #region Seleccion de empleados asociados al periodo

        /// <summary>
        /// Lists the employees that have closure rows in the configured month and year, joined to
        /// their name and NIF. DISTINCT collapses an employee's several closure rows into one. The
        /// appended selection clause starts with AND and uses the alias e, which matches this join.
        /// </summary>
        protected override string GetQueryEmployeesFromClosure()
        {
            string szEmployeeSelection;
            szEmployeeSelection = GetEmployeeSelection();
            string szQuery = string.Format("SELECT DISTINCT c.IdEmpleado, e.Nombre, e.Apellidos, e.NIF " +
                "FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo " +
                "WHERE c.Mes = '{1}' " +
                "AND c.Anho = '{2}' " +
                "{3} " +
                "ORDER BY c.IdEmpleado ASC", m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value),
                EscapeSql(m_settings.GetSetting("Anho").Value), szEmployeeSelection);

            return szQuery;
        }

        /// <summary>
        /// Returns either an empty string or a clause starting with AND, ready to append to a query
        /// that aliases EMPLEADOS as e. "All" or empty means no filter for that setting. For
        /// example, Desde = 0005 with Hasta = None gives AND e.Codigo = '0005'. Desde = 0001, Hasta
        /// = 0010 and Centro = C1 gives AND e.Codigo &gt;= '0001' AND e.Codigo &lt;= '0010' AND
        /// e.IdCentro = 'C1'.
        /// </summary>
        protected override string GetEmployeeSelection()
        {
            List<string> clauses = new List<string>();
            string szDesde, szHasta, szDepartamento, szCentro;

            szDesde = m_settings.GetSetting("Desde").Value;
            szHasta = m_settings.GetSetting("Hasta").Value;
            szDepartamento = m_settings.GetSetting("Departamento").Value;
            szCentro = m_settings.GetSetting("Centro").Value;

            if (!string.IsNullOrEmpty(szDesde) && szDesde != "All")
            {
                // Without a usable upper bound, Desde selects a single employee code instead of a
                // range.
                if (string.IsNullOrEmpty(szHasta) || szHasta == "None")
                {
                    clauses.Add("e.Codigo = '" + EscapeSql(szDesde) + "'");
                }
                else
                {
                    clauses.Add("e.Codigo >= '" + EscapeSql(szDesde) + "' AND e.Codigo <= '" + EscapeSql(szHasta) + "'");
                }
            }

            if (!string.IsNullOrEmpty(szDepartamento) && szDepartamento != "All")
            {
                clauses.Add("e.IdUbicacion = '" + EscapeSql(szDepartamento) + "'");
            }

            if (!string.IsNullOrEmpty(szCentro) && szCentro != "All")
            {
                clauses.Add("e.IdCentro = '" + EscapeSql(szCentro) + "'");
            }

            if (clauses.Count > 0)
            {
                // Clauses are joined with AND, so every given filter must hold at once.
                return "AND " + string.Join(" AND ", clauses.ToArray());
            }

            return string.Empty;
        }

        #endregion Seleccion de empleados

        #region Seleccion de datos que pertenecen a columnas introducidas manualmente asociadas a acumuladores, costes o saldos.

        /// <summary>
        /// Constructs the where clause of the query with the employee id's.
        /// </summary>
        /// <param name="employees"></param>
        /// <returns></returns>
        protected override string GetWhereClauseEmployeeId(List<ReportEmployee> employees)
        {
            // Builds a comma-separated list of quoted ids for an IN clause; employees 01 and 02
            // give '01','02'. An empty list yields an empty string, and the query builders then
            // leave out the IdEmpleado filter entirely.
            string szEmployeeCodes = string.Empty;

            foreach (ReportEmployee employee in employees)
            {
                szEmployeeCodes += string.Format("'{0}',", EscapeSql(employee.EmployeeId));
            }

            if (!string.IsNullOrEmpty(szEmployeeCodes))
            {
                szEmployeeCodes = szEmployeeCodes.Substring(0, szEmployeeCodes.Length - 1); //Elimina la última ','
            }

            return szEmployeeCodes;
        }

        /// <summary>
        /// Constructs the where clause of the query with the column id's
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        protected override string GetWhereClauseColumnId(List<ReportColumnInfo> columns)
        {
            // Builds the quoted id list for an IN clause from the columns. The list must not be
            // empty, because the trailing comma is cut by keeping Length - 1 characters.
            string accrualIds = string.Empty;

            foreach (ReportColumnInfo columnInfo in columns)
            {
                // Balance values carry extra parts after a semicolon, so only the text before the
                // first ';' is used as the id; X;1 contributes 'X'.
                if (columnInfo.Type == ReportColumnType.Balance)
                {
                    accrualIds += string.Format("'{0}',", EscapeSql(columnInfo.Value.Split(';')[0]));
                }
                else
                {
                    accrualIds += string.Format("'{0}',", EscapeSql(columnInfo.Value));
                }
            }

            accrualIds = accrualIds.Substring(0, accrualIds.Length - 1);

            return accrualIds;
        }

        /// <summary>
        /// Reads the accrual closure rows for the configured month and year, limited to the given
        /// employees and accrual ids. Both LoadAccrualsIntoSelection and LoadBalancesIntoSelection
        /// use it. The ordering by employee and then date is what lets the balance load keep a
        /// running remainder row by row.
        /// </summary>
        protected override string GetQueryAccrualSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string szQuery, szEmployeeIds;

            string szAccrualIds = GetWhereClauseColumnId(columns);
            szEmployeeIds = GetWhereClauseEmployeeId(employees);

            string szTypeAcum = string.Empty;

            string szAditionals = string.IsNullOrEmpty(szEmployeeIds) ? string.Empty : string.Format(" AND IdEmpleado IN ({0})", szEmployeeIds);

            szQuery = string.Format("SELECT DISTINCT IdEmpleado, TotalTiempo AS Tiempo, Semana, Mes, Anho, IdAcumulador, Fecha FROM CIERRE_ACUMULADORES{0} WHERE " +
                "Mes = '{1}' AND Anho = '{2}' {3} AND IdAcumulador IN ({4}){5} " +
                "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdAcumulador, TotalTiempo ORDER BY IdEmpleado, Fecha ASC",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), szAditionals,
                szAccrualIds, szTypeAcum);

            return szQuery;
        }

        /// <summary>
        /// Same shape as the accrual query, but on CIERRE_COSTES with cost concept ids. Its rows
        /// feed LoadPayRollIntoSelection as Payroll values.
        /// </summary>
        protected override string GetQueryPayrollSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string szQuery, szEmployeeIds;

            string szAccrualIds = GetWhereClauseColumnId(columns);
            szEmployeeIds = GetWhereClauseEmployeeId(employees);

            string szJustification = string.Empty;

            string szAditionals = string.IsNullOrEmpty(szEmployeeIds) ? string.Empty : string.Format(" AND IdEmpleado IN ({0})", szEmployeeIds);

            szQuery = string.Format("SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, " +
                "Semana, Mes, Anho FROM CIERRE_COSTES{0} WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdCosteConcepto IN" +
                " ({4}){5} GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdCosteConcepto, " +
                "Tiempo ORDER BY IdEmpleado, Fecha ASC", m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value),
                EscapeSql(m_settings.GetSetting("Anho").Value), szAditionals, szAccrualIds, szJustification);

            return szQuery;
        }

        /// <summary>
        /// Return the query string for the closure table (CIERRE+company)
        /// </summary>
        /// <param name="employees"></param>
        /// <returns></returns>
        protected override string GetQueryClosure(List<ReportEmployee> employees)
        {
            // Returns one closure row per employee and date in the configured period.
            // HorasEstandar is aliased as Tiempo, which LoadClosureInfo reads as standard hours,
            // while Total feeds attendance.
            string szQuery;

            string szEmployeeIds = GetWhereClauseEmployeeId(employees);

            string szRegalame = string.Empty;

            string szAditionals = string.IsNullOrEmpty(szEmployeeIds) ? string.Empty : string.Format(" AND IdEmpleado IN ({0})", szEmployeeIds);

            szQuery = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho, Total, HorasEstandar AS Tiempo FROM CIERRE{0} WHERE Mes = '{1}' AND Anho = '{2}' " +
                "{3}{4} ORDER BY IdEmpleado, Fecha", m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), szAditionals, szRegalame);

            return szQuery;
        }

        /// <summary>
        /// Return the query used to retrieve total payroll sums.
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="employees"></param>
        /// <returns></returns>
        protected override string GetQueryPayrollValues(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            // Sums Precio per employee, date, concept and the other grouped fields, filtered by
            // the Mes setting, the employee list and the concept ids. GetPayrollValues reads the
            // sum as Total.
            string szQuery;

            string szAccrualIds = GetWhereClauseColumnId(columns);
            string szEmployeeIds = GetWhereClauseEmployeeId(employees);

            string szAditionals = string.IsNullOrEmpty(szEmployeeIds) ? string.Empty : string.Format(" AND IdEmpleado IN ({0})", szEmployeeIds);

            string szJustification = string.Empty;

            szQuery = string.Format("SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho, SUM(Precio) Total " +
                "FROM CIERRE_COSTES{0} WHERE Mes = '{1}' {2} AND IdCosteConcepto IN ({3}) " +
                "GROUP BY IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho " +
                "ORDER BY IdEmpleado", m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), szAditionals,
                szAccrualIds, szJustification);

            return szQuery;
        }

        #endregion

        #region Método principal de cálculo

        /// <summary>
        /// Runs the closure employee query and gives each employee an empty breakdown list, which
        /// the load methods later fill. A database error after reading raises
        /// DatabaseConnectionErrorException rather than returning a partial list.
        /// </summary>
        protected override List<ReportEmployee> GetInitialEmployeeSelection()
        {
            BD.IDB database = BD.IDB.Create();

            List<ReportEmployee> tempEmployeeSelection = new List<ReportEmployee>();

            string szQuery = GetQueryEmployeesFromClosure();
            database.Query(szQuery);

            while (database.Read())
            {
                ReportEmployee employee = new ReportEmployee();
                employee.Surname = database.GetString("Apellidos");
                employee.Name = database.GetString("Nombre");
                employee.EmployeeId = database.GetString("IdEmpleado");
                employee.NIF = database.GetString("NIF");
                employee.EmployeeBreakDown = new List<ReportEmployeeBreakDown>();

                tempEmployeeSelection.Add(employee);
            }

            database.CloseReader();

            if (database.HasErrors)
            {
                throw new DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

            return tempEmployeeSelection;

        }

        /// <summary>
        /// Get all the columns and clean-up the repeated ones
        /// </summary>
        /// <returns></returns>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            // Flattens the column model into the distinct basic data sources to load. Formula
            // columns are replaced by the columns their formulas use, nested formulas included.
            // Columns of type None are skipped. A formula that cannot be resolved contributes
            // nothing.
            List<ReportColumn> auxColumnList = m_columns.GetColumns();
            List<ReportColumnInfo> resultColumnList = new List<ReportColumnInfo>();

            if (auxColumnList != null)
            {
                foreach (ReportColumn column in auxColumnList)
                {
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        List<ReportColumnInfo> auxFormula = GetColumnsFromFormula(column.Formula);
                        if (auxFormula != null)
                        {
                            foreach (ReportColumnInfo info in auxFormula)
                            {
                                if (!resultColumnList.Contains(info))
                                {
                                    resultColumnList.Add(info);
                                }
                            }
                        }
                    }
                    else if (column.Info.Type != ReportColumnType.None)
                    {
                        // Duplicates are found by comparing type and value. Only a fresh
                        // ReportColumnInfo carrying those two fields is added.
                        if (!resultColumnList.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                        {
                            ReportColumnInfo temp = new ReportColumnInfo();
                            temp.Value = column.Info.Value;
                            temp.Type = column.Info.Type;
                            resultColumnList.Add(temp);
                        }
                    }
                }
            }

            return resultColumnList;
        }

        /// <summary>
        /// Returns a list of ReportColumnInfo for a given formula, or null when a nested formula is not found
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            // Walks the formula's columns and recurses into nested formulas loaded from the
            // database. It returns the distinct basic columns found, or null as soon as any nested
            // formula is missing at any depth.
            ReportFormula auxFormula;
            List<ReportColumnInfo> result = new List<ReportColumnInfo>();

            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        // LoadFormulaFromDatabase throws FormulaNotFoundException when the formula
                        // has no columns or no header row. The catch below turns that into a null
                        // result.
                        auxFormula = LoadFormulaFromDatabase(column.value);
                        List<ReportColumnInfo> aux = GetColumnsFromFormula(auxFormula);

                        if (aux == null)
                        {
                            // Thrown inside the same try, so it also lands in the catch below and
                            // turns this whole level's result into null.
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
                        }

                        foreach (ReportColumnInfo info in aux)
                        {
                            if (!result.Contains(info))
                            {
                                result.Add(info);
                            }
                        }
                        // A nested formula contributes only the basic columns it resolves to,
                        // never an entry of type Formula.
                        continue;
                    }

                    ReportColumnInfo newInfo = new ReportColumnInfo(column.type, column.value);

                    if (!result.Contains(newInfo))
                    {
                        result.Add(newInfo);
                    }

                }
            }
            catch (FormulaNotFoundException)
            {
                // Clears the partial list and discards it, so callers see null and not a
                // half-built set.
                result.Clear();
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Completes the information in the selection with the accrual and close information.
        /// </summary>
        /// <param name="selection"></param>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<ReportColumnInfo> aux;

            // Loads each column kind with its own query, and only when at least one column of that
            // kind exists. Closure data is always loaded. Standard hours and attendance only
            // decide what LoadClosureInfo adds.
            aux = (from column in columns
                   where column.Type == ReportColumnType.Accruals
                   select column).ToList();

            if (aux != null && aux.Count > 0)
            {
                LoadAccrualsIntoSelection(ref selection, aux);
            }

            aux = (from column in columns
                   where column.Type == ReportColumnType.Balance
                   select column).ToList();

            if (aux != null && aux.Count > 0)
            {
                LoadBalancesIntoSelection(ref selection, aux);
            }

            aux = (from column in columns
                   where column.Type == ReportColumnType.Payroll
                   select column).ToList();

            if (aux != null && aux.Count > 0)
            {
                LoadPayRollIntoSelection(ref selection, aux);
            }

            aux = (from column in columns
                   where column.Type == ReportColumnType.StandardHours
                   select column).ToList();

            bool includeStandardHours = (aux != null && aux.Count > 0);


            aux = (from column in columns
                   where column.Type == ReportColumnType.TotalAttendance
                   select column).ToList();

            bool includeAttendance = (aux != null && aux.Count > 0);

            // LoadClosureInfo runs before the break loaders because those iterate the day records
            // already present in each breakdown. Days with no earlier values are added here.
            LoadClosureInfo(ref selection, includeAttendance, includeStandardHours);

            aux = (from column in columns
                   where column.Type == ReportColumnType.WeeklyBreak
                   select column).ToList();

            if (aux != null && aux.Count > 0)
            {
                LoadWeeklyBreakIntoSelection(ref selection, aux);
            }

            aux = (from column in columns
                   where column.Type == ReportColumnType.DailyBreak
                   select column).ToList();

            if (aux != null && aux.Count > 0)
            {
                LoadDailyBreakIntoSelection(ref selection, aux);
            }

            // Formulas run last because they evaluate against the values already stored in each
            // day record.
            AddFormulasToSelection(ref selection);
        }

        private void LoadDailyBreakIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> aux)
        {
            // For each day record, it adds the rest minutes under code DAYBREAK once per
            // daily-break column.
            foreach (ReportEmployee employee in selection)
            {
                foreach (ReportEmployeeBreakDown record in employee.EmployeeBreakDown)
                {
                    string szBreak = GetBreak(employee, record.Date);


                    foreach (ReportColumnInfo columnAux in aux)
                    {
                        record.Add(new ReportEmployeeValue(columnAux.Type, "DAYBREAK", szBreak));
                    }
                }
            }
        }


        /// <summary>
        /// Returns the minutes between the day's last punch and the next day's first punch, or its
        /// scheduled start when there is none. It returns "0" for a non-working day or one with
        /// fewer than two punches. For example, a last punch at 22:00 and a next punch at 06:00
        /// give 480.
        /// </summary>
        private string GetBreak(ReportEmployee employee, string date)
        {
            IEnumerable<DateTime> punches;
            string result = "0";

            punches = GetAllDayPunches(employee.EmployeeId, date);

            if (!IsNonWorkingDay(employee.EmployeeId, date) && punches.Count() > 1)
            {
                DateTime tomorrow = date.ToDate().AddDays(1);
                DateTime tomorrowPunch = GetTomorrowPunch(employee.EmployeeId, tomorrow.ToDatabaseString()) ;
                // The punches come back sorted by date and time, so the last element is the latest
                // punch assigned to this day.
                DateTime todayPunch = punches.ElementAt(punches.Count() - 1);

                TimeSpan breakBetweenShift = tomorrowPunch - todayPunch;

                // A negative span is flipped, so the result is always the absolute gap.
                if (breakBetweenShift.Ticks < 0)
                {
                    breakBetweenShift = breakBetweenShift.Negate();
                }

                // The cast truncates: a gap of 90.7 minutes is reported as "90".
                result = ((int)breakBetweenShift.TotalMinutes).ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns the first punch on the given date. On a non-working date, or one with no
        /// punches, it returns that date at the scheduled start taken from the previous day's
        /// schedule, which is midnight when no schedule row exists.
        /// </summary>
        private DateTime GetTomorrowPunch(string employeeId, string date)
        {
            IEnumerable<DateTime> dayPunches;
            DateTime result = date.ToDate();

            if (!IsNonWorkingDay(employeeId, date))
            {
                dayPunches = GetAllDayPunches(employeeId, date);

                if (dayPunches.Count() == 0)
                {
                    // The date passed in is the following day, so subtracting one day looks up the
                    // schedule of the day whose break is being measured.
                    result = result.Add(GetWorkdayEarlyLimit(employeeId, date.ToDate().AddDays(-1).ToDatabaseString()));
                }
                else
                {
                    result = dayPunches.ElementAt(0);
                }
            }
            else
            {
                result = result.Add(GetWorkdayEarlyLimit(employeeId, date.ToDate().AddDays(-1).ToDatabaseString()));
            }

            return result;
        }

        /// <summary>
        /// Finds the schedule linked to the employee's closure row for the date, where
        /// HORARIOS.Codigo matches CIERRE.Incidencia, and returns its EntradaTeorica1. It returns a
        /// zero TimeSpan when no row matches.
        /// </summary>
        private TimeSpan GetWorkdayEarlyLimit(string employeeId, string date)
        {
            string query;
            TimeSpan result;

            result = new TimeSpan();

            query = string.Format("SELECT a.EntradaTeorica1 FROM HORARIOS{0} a " +
                "INNER JOIN CIERRE{0} b ON a.Codigo=b.Incidencia " +
                "WHERE IdEmpleado='{1}' AND Fecha='{2}'", m_companyId, EscapeSql(employeeId), EscapeSql(date));

            BD.IDB database = BD.IDB.Create();
            database.Query(query);

            if (database.Read())
            {
                result = database.GetString("EntradaTeorica1").ToTimeSpan();
            }

            database.CloseReader();

            if (database.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

            return result;
        }

        /// <summary>
        /// A day counts as non-working when its closure row has TipoDia D. Failing that, it counts
        /// when the company calendar reports NonWorking or NonWorkingWeek for the employee.
        /// </summary>
        private bool IsNonWorkingDay(string employeeID, string date)
        {
            string query;
            bool result = false;

            query = string.Format("SELECT TipoDia FROM CIERRE{0} WHERE Fecha='{1}' AND IdEmpleado='{2}'", m_companyId, EscapeSql(date), EscapeSql(employeeID));

            // Create is given the query text and Read follows directly, with no separate Query
            // call.
            BD.IDB database = BD.IDB.Create(query);
            if (database.Read())
            {
                result = database.GetString("TipoDia") == "D";
            }

            database.CloseReader();

            if (database.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

            if (!result)
            {
                Utils.CalendarManager manager = new CalendarManager(m_companyId);
                // The calendar is only consulted when the closure row did not already mark the
                // day, and it is asked once per day type compared.
                result = manager.IsWorkingDay(employeeID, date) == Utils.DayType.NonWorking || manager.IsWorkingDay(employeeID, date) == Utils.DayType.NonWorkingWeek;
            }

            return result;
        }

        /// <summary>
        /// Returns every punch whose FechaValor is the given date, sorted. Each punch is built from
        /// its own Fecha plus Hora, so a punch on the next calendar day but assigned to this day
        /// keeps its real date and time.
        /// </summary>
        private IEnumerable<DateTime> GetAllDayPunches(string employeeID, string date)
        {
            string query;
            BD.IDB database;
            List<DateTime> result = new List<DateTime>();

            query = string.Format("SELECT * FROM FICHAJES{0} WHERE FechaValor='{1}' AND IdEmpleado='{2}' ORDER BY Fecha, Hora", m_companyId, EscapeSql(date), EscapeSql(employeeID));
            database = BD.IDB.Create(query);

            while (database.Read())
            {
                DateTime punchTime = database.GetString("Fecha").ToDate();
                punchTime = punchTime.Add(database.GetString("Hora").ToTimeSpan());

                result.Add(punchTime);
            }

            database.CloseReader();

            if (database.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

            return result;
        }

        /// <summary>
        /// Adds WEEKBREAK minutes per day record. A closure row marked D gives a full 1440. A
        /// calendar non-working day gives 1440 minus the summed closure Total, or 1440 when no
        /// closure row exists. A working day gets no WEEKBREAK value at all.
        /// </summary>
        private void LoadWeeklyBreakIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> aux)
        {
            string query;

            foreach (ReportEmployee employee in selection)
            {
                foreach (ReportEmployeeBreakDown record in employee.EmployeeBreakDown)
                {
                    // COUNT always returns one row, so Read succeeds and count decides the branch.
                    query = string.Format("SELECT COUNT(*) as Cuenta FROM CIERRE{0} WHERE Tipodia='D' AND Fecha='{1}' AND IdEmpleado='{2}'",
                        m_companyId, EscapeSql(record.Date), EscapeSql(employee.EmployeeId));

                    BD.IDB database = BD.IDB.Create(query);
                    if (database.Read())
                    {
                        int count = database.GetInt("Cuenta");

                        if (count > 0)
                        {
                            foreach (ReportColumnInfo columnAux in aux)
                            {
                                record.Add(new ReportEmployeeValue(columnAux.Type, "WEEKBREAK", (24 * 60).ToString()));
                            }
                        }
                        else
                        {
                            CalendarManager manager = new CalendarManager(m_companyId);
                            DayType type = manager.IsWorkingDay(employee.EmployeeId, record.Date);
                            // NonWorking and NonWorkingWeek are treated alike here, unlike
                            // LoadClosureInfo's HOLIDAY, which checks only NonWorking.
                            if (type == Utils.DayType.NonWorking || type == Utils.DayType.NonWorkingWeek)
                            {
                                query = string.Format("SELECT SUM(Total)as Total FROM CIERRE{0} WHERE Fecha='{1}' AND IdEmpleado='{2}' GROUP BY Fecha, IdEmpleado", m_companyId, EscapeSql(record.Date), EscapeSql(employee.EmployeeId));
                                BD.IDB totalDatabase = BD.IDB.Create(query);

                                if (totalDatabase.Read())
                                {
                                    foreach (ReportColumnInfo columnAux in aux)
                                    {
                                        // Total is subtracted from a day of minutes; a Total of
                                        // 300 gives 1140.
                                        record.Add(new ReportEmployeeValue(columnAux.Type, "WEEKBREAK", ((24 * 60) - totalDatabase.GetInt("total")).ToString()));
                                    }

                                }
                                else
                                {
                                    foreach (ReportColumnInfo columnAux in aux)
                                    {
                                        record.Add(new ReportEmployeeValue(columnAux.Type, "WEEKBREAK", (24 * 60).ToString()));
                                    }

                                }

                                totalDatabase.CloseReader();

                                if (totalDatabase.HasErrors)
                                {
                                    throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
                                }
                            }
                        }
                    }

                    database.CloseReader();

                    if (database.HasErrors)
                    {
                        throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
                    }
                }
            }
        }

        /// <summary>
        /// For each formula column and each day record, it stores the evaluated result as a Formula
        /// value whose code is the column's Order. CalculateFinalReport looks formula values up by
        /// that same Order. Formula columns run in model order, so a formula can see results added
        /// earlier in the loop.
        /// </summary>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            foreach (ReportColumn formulaColumn in m_columns.GetColumnsByType(ReportColumnType.Formula))
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown record in employee.EmployeeBreakDown)
                    {
                        ReportEmployeeBreakDown breakdown = record;
                        ReportEmployeeValue value;

                        value = new ReportEmployeeValue();

                        value.Type = ReportColumnType.Formula;
                        value.Code = formulaColumn.Order.ToString();
                        value.Value = CalculateFormulaWithValues(breakdown.Values, formulaColumn.Formula).ToString();

                        breakdown.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the day's values into the formula text and evaluates it. Any failure,
        /// including an empty substituted text, yields 0. The cast to int truncates, so 7.9 becomes
        /// 7.
        /// </summary>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string formulaParsed = ReplaceFormulaColumnsWithValues(values, formula);
            int resultado;
            try
            {
                resultado = (int)FormulaParser.EvaluateExpression(formulaParsed);
            }
            catch (Exception)
            {
                resultado = 0;
            }

            return resultado;
        }

        /// <summary>
        /// Adds each accrual closure row to its employee as an Accruals value, coded by
        /// IdAcumulador with Tiempo as the value. An ArgumentNullException for a row is swallowed,
        /// and that row is skipped.
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            BD.IDB database = BD.IDB.Create();

            string szQuery;
            ReportEmployee auxEmployee;

            szQuery = GetQueryAccrualSelection(columns, selection);
            database.Query(szQuery);

            while (database.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == database.GetString("IdEmpleado"));
                    // The month is padded to two digits, so 3 is stored as 03, while week and year
                    // keep their plain integer text.
                    auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                        database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                        ReportColumnType.Accruals, database.GetString("IdAcumulador"), database.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException)
                {

                }
            }

            database.CloseReader();
        }

        /// <summary>
        /// Turns accrual rows into running remainders. Each employee and accrual starts from its
        /// allowance, which is reduced by every row's Tiempo in date order. The remainder after
        /// each row is stored as that day's Balance value. Nothing is loaded when any allowance
        /// query fails.
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            BD.IDB database = BD.IDB.Create();
            string szQuery;
            List<AccrualBalance> allowedBalance, allowedCopy;
            AccrualBalance auxBalance;
            int auxIndex, auxVal;
            ReportEmployee auxEmployee;

            if (GetAllAllowedAccrualBalance(out allowedBalance, columns))
            {
                // The period number is kept per employee and accrual, so a restart happens when
                // it differs from that pair's previous row.
                Dictionary<string, int> periodMarkers = new Dictionary<string, int>();

                // allowedBalance keeps the starting allowances and allowedCopy the running ones,
                // so a new period can restart from the start.
                allowedCopy = new List<AccrualBalance>(allowedBalance);

                szQuery = GetQueryAccrualSelection(columns, selection);
                database.Query(szQuery);

                while (database.Read())
                {
                    try
                    {
                        auxEmployee = selection.Find(x => x.EmployeeId == database.GetString("IdEmpleado"));

                        auxBalance = allowedCopy.Find(x => x.AccrualId == database.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);

                        // The period type picks which row field identifies the current period: the
                        // week number, the month or the year. Any other period uses 0.
                        switch (auxBalance.Period)
                        {
                            case Period.Week:
                                auxIndex = database.GetInt("Semana");
                                break;
                            case Period.Month:
                                auxIndex = database.GetInt("Mes");
                                break;
                            case Period.Year:
                                auxIndex = database.GetInt("Anho");
                                break;
                            default:
                                auxIndex = 0;
                                break;
                        }

                        string markerKey = auxEmployee.EmployeeId + ";" + database.GetString("IdAcumulador");
                        // TryGetValue leaves auxVal at 0 for a pair seen for the first time, so
                        // its first row with a nonzero period takes the starting allowance.
                        periodMarkers.TryGetValue(markerKey, out auxVal);
                        if (auxIndex != auxVal)
                        {
                            auxBalance = allowedBalance.Find(x => x.AccrualId == database.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                            auxVal = auxIndex;
                            periodMarkers[markerKey] = auxIndex;
                        }

                        // Example within one period: an allowance of 600 and rows of 120 and then
                        // 200 store 480 and then 280.
                        auxBalance.AllowedTime -= database.GetInt("Tiempo");

                        auxBalance.EmployeeId = database.GetString("IdEmpleado");
                        auxBalance.AccrualId = database.GetString("IdAcumulador");

                        // The updated balance is written back into allowedCopy by index, or
                        // appended when no entry matches, so the next row continues from it.
                        auxIndex = allowedCopy.FindIndex(x => x.AccrualId == database.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);

                        if (auxIndex != -1)
                        {
                            allowedCopy[auxIndex] = auxBalance;
                        }
                        else
                        {
                            allowedCopy.Add(auxBalance);
                        }

                        auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                        database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.Balance, database.GetString("IdAcumulador"), auxBalance.AllowedTime.ToString());

                    }

                    catch (ArgumentNullException)
                    {

                    }
                }

                database.CloseReader();

            }
        }

        /// <summary>
        /// Loads the allowances for every balance column in turn and stops at the first one whose
        /// query reports errors. Each column value is expected as accrual;period, where the first
        /// character after the semicolon is parsed as the Period number.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Period auxPeriod = Period.None;
            bool result = true;

            allowedTimes = new List<AccrualBalance>();

            for (int i = 0; result && i < columns.Count; i++)
            {
                string[] parts = columns[i].Value.Split(';');
                auxPeriod = (Period)Utils.Conversor.StringToInt(parts[1].Substring(0, 1));
                result = GetAllowedAccrualBalance(columns[i].Value, auxPeriod, ref allowedTimes);
            }

            return result;
        }

        /// <summary>
        /// Reads the allowance for one accrual and period for every employee matched by the
        /// report's employee filter. It subtracts what was already consumed before the report
        /// month, and returns false when the query reports database errors.
        /// </summary>
        private bool GetAllowedAccrualBalance(string definition, Period period, ref List<AccrualBalance> allowedTimes)
        {
            bool bSuccess;
            BD.IDB objDb = BD.IDB.Create();

            // The selection clause uses alias e, which this query's EMPLEADOS join provides.
            string szEmployeeId = GetEmployeeSelection();
            string szQuery, szAccrual;

            string[] parts = definition.Split(';');

            // The BALA. prefix is stripped from the id before it is matched against
            // PERFILES_SALDOS and CIERRE_ACUMULADORES.
            szAccrual = parts[0].Replace("BALA.", string.Empty);

            // Only profiles with Publico = 0 whose IdPerfil equals an employee code are read, so
            // each row is one employee's allowance.
            szQuery = string.Format("SELECT p.IdPerfil, p.TiempoPermitido FROM PERFILES_SALDOS{0} p INNER JOIN EMPLEADOS{0} e " +
                "ON e.Codigo = p.IdPerfil AND p.Publico = 0 WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}", m_companyId, EscapeSql(szAccrual),
                (int)period, szEmployeeId);

            objDb.Query(szQuery);

            while (objDb.Read())
            {
                // The allowance left at the start of the month is TiempoPermitido minus
                // Compensation; 600 allowed with 150 already used gives 450.
                AccrualBalance value = new AccrualBalance()
                {
                    EmployeeId = objDb.GetString("IdPerfil"),
                    AllowedTime = objDb.GetInt("TiempoPermitido") - Compensation(objDb.GetString("IdPerfil"), szAccrual, period),
                    AllowedOccurences = 0,
                    Period = period,
                    AccrualId = szAccrual
                };

                int valInt = value.AllowedTime;

                value.AllowedTime = valInt;

                allowedTimes.Add(value);
            }

            objDb.CloseReader();

            bSuccess = !objDb.HasErrors;

            return bSuccess;
        }

        /// <summary>
        /// Sums the accrual time an employee used before the first day of the report month, within
        /// the same year, month or week as the period asks. It returns 0 when the read finds no
        /// row.
        /// </summary>
        private int Compensation(string employeeId, string accrualId, Utils.Period period)
        {
            string aux = string.Empty;
            int res;
            BD.IDB objDb = BD.IDB.Create();

            DateTime date;
            string szMonth, szYear, szSql;

            szMonth = m_settings.GetSetting("Mes").Value;
            szYear = m_settings.GetSetting("Anho").Value;
            // Month and year come from the settings as text and are converted here to build the
            // cut-off date.
            int nYear = Utils.Conversor.StringToInt(szYear);
            int nMonth = Utils.Conversor.StringToInt(szMonth);
            // The cut-off is the first day of the report month, whose own rows are subtracted
            // when they are read. Only rows dated before it count.
            date = new DateTime(nYear, nMonth, 1);

            switch (period)
            {
                case Period.Year:
                    aux = "Anho = '" + EscapeSql(szYear) + "'";
                    break;
                case Period.Month:
                    aux = "Mes = '" + EscapeSql(szMonth) + "' AND Anho = '" + EscapeSql(szYear) + "'";
                    break;
                case Period.Week:
                    // Week periods use the year week of that cut-off date.
                    aux = "Semana = " + CalendarFunctions.GetYearWeek(date);
                    break;
            }

            szSql = string.Format("SELECT SUM(TotalTiempo) TotalTiempo FROM CIERRE_ACUMULADORES{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' " +
                "AND IdAcumulador = '{3}' AND {4}", m_companyId, EscapeSql(employeeId), Utils.Conversor.DateToString(date), EscapeSql(accrualId), aux);

            objDb.Query(szSql);

            if (objDb.Read())
            {
                res = objDb.GetInt("TotalTiempo");
            }
            else
            {
                res = 0;
            }

            objDb.CloseReader();

            return res;
        }

        /// <summary>
        /// Scans a column definition for the mnemonic letters A, C, T, S and B, recording each type
        /// letter and its two-character code in the given lists, and returns the operator
        /// positions. For ACUM.07 the type is A and the code is 07, taken five characters after the
        /// letter, and the scan moves on seven.
        /// </summary>
        private Pair[] ParseColumnDefinition(string szDef, List<string> columnCodes, List<string> columnTypes)
        {
            Pair[] ops = FindOperators(szDef);
            char[] columnMnemonics = { 'A', 'C', 'T', 'S', 'B' };
            int nPosition = 0;

            while ((nPosition = szDef.IndexOfAny(columnMnemonics, nPosition)) != -1)
            {
                columnTypes.Add(szDef.Substring(nPosition, 1));

                // T and S entries have no code, so an empty code is stored and the scan jumps past
                // the keyword.
                if (columnTypes[columnTypes.Count - 1].Equals(columnMnemonics[2].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    nPosition += 15; // TATTENDANCETOTAL
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(columnMnemonics[3].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    nPosition += 8; // StdHours
                }
                else
                {
                    columnCodes.Add(szDef.Substring(nPosition + 5, 2));
                    nPosition += 7;
                }
            }

            return ops;
        }

        //Finds the operator positions in the string using the Pair class (Pair(char, int))  
        private Pair[] FindOperators(string szName)
        {
            // Returns each arithmetic operator with its index in the string; ACUM.01+CONC.02 gives
            // one pair, + at 7.
            char[] operands = { '+', '-', '*', '/' };
            int index = 0;
            List<Pair> Operators = new List<Pair>();

            foreach (char temp in szName.ToCharArray())
            {
                if (Array.IndexOf(operands, temp) != -1)
                {
                    Operators.Add(new Pair(temp, index));
                }

                index++;
            }

            return Operators.ToArray();
        }

        //Replaces Column for its value
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            // Replaces one column token in the formula text with a number, chosen by the type
            // letter. Every occurrence of the token is replaced. Any type letter outside the five
            // handled leaves the formula empty.
            switch (type)
            {
                case "A":
                    formula = formula.Replace(type + "CUM." + code, nVal.ToString());
                    return;
                case "C":
                    formula = formula.Replace(type + "ONC." + code, nVal.ToString());
                    return;
                case "B":
                    formula = formula.Replace(type + "ALA." + code, nVal.ToString());
                    // Balance tokens carry ;period after the code. Removing two characters at the
                    // first semicolon drops it, so BALA.07;2+5 with value 30 becomes 30+5.
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    return;
                case "T":
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    return;
                case "S":
                    formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                    return;
            }
            formula = string.Empty;
        }

        /// <summary>
        /// Adds each cost closure row to its employee as a Payroll value, coded by IdCosteConcepto
        /// with Tiempo as the value. Rows raising ArgumentNullException are skipped.
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            BD.IDB database = BD.IDB.Create();

            string szQuery;
            ReportEmployee auxEmployee;

            szQuery = GetQueryPayrollSelection(columns, selection);
            database.Query(szQuery);

            while (database.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == database.GetString("IdEmpleado"));
                    auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                        database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(), ReportColumnType.Payroll,
                        database.GetString("IdCosteConcepto"), database.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException)
                {

                }
            }

            database.CloseReader();
        }

        /// <summary>
        /// Reads every closure row of the period for the selected employees. From each row's
        /// punches it derives the fixed TOTAL, HOLIDAY and NIGHT accrual values, and it adds
        /// standard hours and attendance when those columns exist. Database errors are raised only
        /// after all rows are read.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours)
        {
            CalendarManager manager = new CalendarManager(m_companyId);

            BD.IDB database = BD.IDB.Create();
            string szQuery;
            ReportEmployee auxEmployee;
            string[] punches;
            int totalAttendance;
            TimeSpan startNight, endNight;

            szQuery = GetQueryClosure(selection);
            database.Query(szQuery);

            while (database.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == database.GetString("IdEmpleado"));

                    // When neither optional value is wanted, this bare add still gives the day a
                    // record, so later steps and the final report see every closure day.
                    if (!includeStandardHours && !includeAttendance)
                    {
                        auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString());
                    }


                    // With three slots GetDayPunches reads at most the first two punches, because
                    // it keeps the last slot free. An odd count then blanks the next slot.
                    punches = new string[3];
                    totalAttendance = 0;
                    GetDayPunches(database.GetString("IdEmpleado"), database.GetString("Fecha"), ref punches, ref totalAttendance);

                    // The derived values exist only for days with at least one punch. Every such
                    // day gets a fixed 480 minutes under TOTAL.
                    if (punches[0] != null)
                    {
                        auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, "TOTAL", (8 * 60).ToString());

                        // HOLIDAY is added only for NonWorking calendar days, not for
                        // NonWorkingWeek.
                        if (manager.IsWorkingDay(database.GetString("IdEmpleado"), database.GetString("Fecha")) == Utils.DayType.NonWorking)
                        {

                            auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, "HOLIDAY", (8 * 60).ToString());
                        }

                        startNight = punches[0].ToTimeSpan(false, StringTimeStampFormat.TRFIBCR);
                        endNight = punches[1].ToTimeSpan(false, StringTimeStampFormat.TRFIBCR);

                        // An end earlier than the start means the shift crosses midnight, so the
                        // end moves to the next day: 20:00 to 02:00 becomes 20:00 to 1.02:00.
                        if (endNight < startNight)
                        {
                            endNight = endNight.Add(new TimeSpan(1, 0, 0, 0));
                        }

                        // A day that starts before 06:00 starts in the night window opened at 22:00
                        // the day before, so it is moved a day on: 00:00 to 05:00 becomes 1.00:00
                        // to 1.05:00, which is 300 minutes of NIGHT.
                        if (startNight < new TimeSpan(6, 00, 00))
                        {
                            startNight = startNight.Add(new TimeSpan(1, 0, 0, 0));
                            endNight = endNight.Add(new TimeSpan(1, 0, 0, 0));
                        }

                        // The night window opens at 22:00. Continuing the example, a 20:00 start
                        // is raised to 22:00, leaving 22:00 to 1.02:00, or 240 minutes.
                        if (startNight < new TimeSpan(22, 00, 00))
                        {
                            startNight = new TimeSpan(22, 00, 00);
                        }

                        // The window closes at 06:00 the next day. A shift from 05:00 to 07:00,
                        // shifted to 1.05:00 to 1.07:00, is cut to 1.06:00 and gives 60 minutes.
                        if (endNight > new TimeSpan(1, 6, 00, 00))
                        {
                            endNight = new TimeSpan(1, 6, 00, 00);
                        }

                        // A shift ending by 22:00, such as 08:00 to 16:00, gets no NIGHT value at
                        // all.
                        if (endNight > new TimeSpan(22, 00, 00))
                        {
                            auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, "NIGHT", ((endNight - startNight).TotalMinutes).ToString());
                        }


                    }

                    // Tiempo is the aliased HorasEstandar column from GetQueryClosure.
                    if (includeStandardHours)
                    {
                        auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.StandardHours, "STDHOURS", database.GetInt("Tiempo").ToString());
                    }

                    if (includeAttendance)
                    {
                        auxEmployee.Add(database.GetString("Fecha"), database.GetInt("Semana").ToString(),
                            database.GetInt("Mes").ToString().PadLeft(2, '0'), database.GetInt("Anho").ToString(),
                            ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", database.GetInt("Total").ToString());
                    }
                }
                catch (ArgumentNullException)
                {
                }
            }

            database.CloseReader();

            if (database.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

        }

        /// <summary>
        /// Builds a formula from its column rows in LISTADOS_FOR_COL and its header row in
        /// LISTADOS_FOR. It throws FormulaNotFoundException when either is missing. Callers rely on
        /// that exception to detect unknown nested formulas.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula result = new ReportFormula();
            ReportFormulaColumn formulaCol;

            BD.IDB databaseConection = BD.IDB.Create();
            result.FormulaColumns = new List<ReportFormulaColumn>();

            string query = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, EscapeSql(formulaId));
            databaseConection.Query(query);

            // HasRows is checked before the loop, because once the rows are read there is no other
            // record of whether any existed.
            bool error = !databaseConection.HasRows;

            while (databaseConection.Read())
            {
                formulaCol = new ReportFormulaColumn();

                formulaCol.Alias = databaseConection.GetString("Alias");
                formulaCol.Name = databaseConection.GetString("Nombre");
                // Tipo must hold a member name or number of ReportColumnType, since Enum.Parse
                // throws ArgumentException otherwise.
                formulaCol.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), databaseConection.GetString("Tipo"));
                formulaCol.value = databaseConection.GetString("Valor");

                result.FormulaColumns.Add(formulaCol);
            }

            databaseConection.CloseReader();

            query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, EscapeSql(formulaId));
            databaseConection.Query(query);

            if (databaseConection.Read())
            {
                // The formula id must be numeric text, as it is converted with ToLong.
                result.FormulaId = formulaId.ToLong();
                result.Value = databaseConection.GetString("Valor");
                result.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), databaseConection.GetString("Tipo"));
            }
            else
            {
                error = true;
            }

            databaseConection.CloseReader();

            if (error)
            {
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
            }

            return result;
        }

        /// <summary>
        /// Returns one PayrollValue per grouped cost row, carrying the employee id and the decimal
        /// summed Precio.
        /// </summary>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            string szQuery;
            List<PayrollValue> result;
            PayrollValue value;
            BD.IDB database = BD.IDB.Create();

            szQuery = GetQueryPayrollValues(columns, employees);
            result = new List<PayrollValue>();

            database.Query(szQuery);
            while (database.Read())
            {
                value = new PayrollValue();
                value.Type = ReportColumnType.Payroll;
                value.Value = database.GetDecimal("Total");
                value.EmployeeId = database.GetString("IdEmpleado");

                result.Add(value);
            }
            database.CloseReader();

            return result;

        }

        /// <summary>
        /// Carga el informe desde los recursos
        /// </summary>
        public override void InitializeReport()
        {
            // Loads the report layout from the embedded resource, which must happen before
            // SetLocalizedText or RelocateControlsWithOrientation touch m_report.
            m_report.Load(TelneBex.Properties.Resources.timeCheckReport3);
        }

        /// <summary>
        /// Método para calcular las columnas que aparecerán en el informe, los datos de estas columnas quedan guardados en la DataTable del informe
        /// </summary>
        protected override bool PrepareReportData()
        {
            // Runs the whole calculation in order: employee selection, basic columns, loading
            // values, the condition filter, then writing the dataset. With no employees it writes
            // nothing and still returns true.
            List<ReportEmployee> employeeSelection;
            List<ReportColumnInfo> columnList;
            bool bSal = true;


            employeeSelection = GetInitialEmployeeSelection();

            if (employeeSelection != null && employeeSelection.Count != 0)
            {
                columnList = GetBasicColumns();

                if (columnList.Count >= 0)
                {
                    LoadDataInBasicColumns(ref employeeSelection, columnList);
                    // The filter runs after every value and formula has been loaded, because the
                    // condition formula reads those values.
                    ApplyConditionToSelection(ref employeeSelection, columnList);

                    try
                    {
                        CalculateFinalReport(employeeSelection);
                    }
                    catch (ArgumentNullException)
                    {
                        bSal = false;
                    }
                }
                else
                {
                    throw new Exception(Texts.NoColumnsAdded);
                }
            }

            return bSal;
        }

        /// <summary>
        /// Applies a condition to a selection of employees and their columns
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="columns"></param>
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            // Removes employees that fail the model's condition formula. The condition range
            // decides whether any day, every day or the summed days must pass. No filtering
            // happens when the condition formula text is null or empty.
            ReportCondition condition = m_columns.GetCondition();

            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty && columns != null)
            {
                ReportEmployee employee;
                bool cumple;
                int i = 0;

                // i advances only when an employee is kept. A removal shifts the next employee
                // into the same index.
                while (i < selection.Count)
                {
                    employee = selection[i];

                    switch (condition.Range)
                    {
                        // An employee with no day records fails here, while EveryRecord below
                        // keeps such an employee because its flag starts true.
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            cumple = false;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && !cumple; j++)
                            {
                                cumple = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.EveryRecord:
                            cumple = true;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && cumple != false; j++)
                            {
                                cumple = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        // Values are summed across all days per code and type before a single
                        // evaluation.
                        case ReportConditionApplyRange.Total:
                            List<ReportEmployeeValue> aux = new List<ReportEmployeeValue>();

                            foreach (ReportEmployeeBreakDown breakdown in employee.EmployeeBreakDown)
                            {
                                foreach (ReportEmployeeValue value in breakdown.Values)
                                {
                                    try
                                    {
                                        // A value whose code and type are not yet in aux reaches
                                        // the catch block, which adds it as a new entry. A later
                                        // match is summed into the existing entry as a long.
                                        int cual = aux.FindIndex(x => x.Code == value.Code && x.Type == value.Type);

                                        if (i != -1)
                                        {
                                            ReportEmployeeValue temp2;
                                            temp2 = aux[cual];
                                            temp2.Value = (value.Value.ToLong() + temp2.Value.ToLong()).ToString();
                                            aux[cual] = temp2;
                                        }
                                        else
                                        {
							                throw new Exception();
                                        }


                                    }
                                    catch (Exception)
                                    {
                                        ReportEmployeeValue temp;
                                        temp = new ReportEmployeeValue();
                                        temp.Type = value.Type;
                                        temp.Code = value.Code;
                                        temp.Value = value.Value;

                                        aux.Add(temp);
                                    }
                                }
                            }

                            cumple = ParseFormulaWithValues(aux, condition.Formula);
                            break;
                        default:
                            cumple = false;
                            break;
                    }

                    if (!cumple)
                    {
                        selection.Remove(employee);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the formula with the given values and treats any result above zero as true.
        /// Zero, negative results, empty text and evaluation errors all give false.
        /// </summary>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            bool result;
            double length;
            string formulaParsed = ReplaceFormulaColumnsWithValues(values, formula);

            try
            {
                length = FormulaParser.EvaluateExpression(formulaParsed);
                result = length > 0;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the formula text with every column alias replaced by its value as plain text.
        /// Nested formulas are loaded and expanded recursively. Any failure, such as a missing
        /// nested formula, makes the result an empty string.
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue auxValue;
            string resultado;
            string auxResult, aux;

            resultado = formula.Value;

            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        auxResult = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));

                        // An empty nested expansion signals failure, so it is raised and turned
                        // into an empty result for the whole formula.
                        if (auxResult == string.Empty)
                        {
                            throw new ArgumentNullException();
                        }

                        resultado = resultado.Replace(column.Alias, auxResult);
                    }
                    else
                    {
                        // Values are matched by the column's type and code. A found value whose
                        // Value is null is written as 0.
                        auxValue = values.Find(x => x.Type == column.type && x.Code == column.value);

                        if (auxValue.Value == null)
                        {
                            aux = "0";
                        }
                        else
                        {
                            aux = auxValue.Value;
                        }

                        resultado = resultado.Replace(column.Alias, aux);
                    }
                }
            }
            catch (Exception)
            {
                resultado = string.Empty;
            }

            return resultado;
        }

        /// <summary>
        /// Writes the dataset for the report. Each employee gets one row per day record and then a
        /// totals row from InsertTotals. Every row has 31 fields: five fixed fields, the 23 manual
        /// column slots, then the date, the employee label and the department.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            int i;
            string szAuxID, szAuxName;
            string[] punches, sFields, customColumns, customColumnsTotal;
            int[] customColumnTotal;
            List<string> sData = new List<string>();

            // The field names are Id, Codigo and 1 to 29: two plus 29 gives the 31 columns that
            // each data row must match.
            sFields = new string[31];
            customColumns = new string[TotalCustomColumns];
            customColumnsTotal = new string[TotalCustomColumns];
            customColumnTotal = new int[TotalCustomColumns];
            // Forty slots let GetDayPunches read up to 39 punches a day and keep one slot for
            // padding.
            punches = new string[8 * 5];

            m_reportDataSet.Start();

            sFields[0] = "Id";
            sFields[1] = "Codigo";

            for (i = 1; i <= 29; i++)
            {
                sFields[i + 1] = i.ToString();
            }

            foreach (ReportEmployee employee in employeeSelection)
            {
                sData.Clear();

                szAuxID = string.Empty;
                szAuxName = string.Format("{0} - {1} {2}", employee.EmployeeId, employee.Name, employee.Surname);
                // The totals are reset per employee, so each totals row covers only that
                // employee's days.
                Array.Clear(customColumnTotal, 0, customColumnTotal.Length);
                ClearArray(ref customColumnsTotal);

                foreach (ReportEmployeeBreakDown record in employee.EmployeeBreakDown)
                {
                    sData.Clear();

                    i = 0;

	        		Array.Clear(punches, 0, punches.Length);

                    string szDate = string.Format("{0} - {1}", Utils.CalendarFunctions.GetWeekStart(record.Week.ToInt(), record.Year.ToInt()),
                        Utils.CalendarFunctions.GetWeekEnding(record.Week.ToInt(), record.Year.ToInt()));

                    // After the call, i holds the punch count, rounded up to even by the padding
                    // step.
                    GetDayPunches(employee.EmployeeId, record.Date, ref punches, ref i);

                    string value;
                    int nPosition;

                    foreach (ReportColumn column in m_columns.GetColumns())
                    {
                        try
                        {
                            string columnId;

                            if (column.Info.Type != ReportColumnType.Formula)
                            {
                                // Non-formula values are coded by the id before any ';', matching
                                // how the loaders stored them. Formula values are coded by the
                                // column's Order.
                                columnId = column.Info.Value.Split(';')[0];
                            }
                            else
                            {
                                columnId = column.Order.ToString();
                            }
  						    // A column with no matching value for the day falls into the catch and
  						    // counts as "0".
  						    value = record.Values.First(x => x.Code == columnId && x.Type == column.Info.Type).Value;
                        }
                        catch (Exception)
                        {
                            value = "0";
                        }

                        // Order is one-based, so a column with Order 1 fills slot 0 of the 23
                        // manual slots.
                        nPosition = column.Order - 1;

                        try
                        {
                            customColumns[nPosition] = Conversor.MinutesToTimeString(long.Parse(value));
                        }
                        catch (Exception)
                        { }

						// Balance and initial balance already hold a running remainder, so the
						// total keeps the latest day's value. Every other type adds up, so 60 and
						// 90 on two days give a total of 150.
						if (column.Info.Type == ReportColumnType.Balance ||
                                        column.Info.Type == ReportColumnType.InitialBalance) 
						{
							customColumnTotal[nPosition] = value.ToInt();
						}
						else 
						{
							customColumnTotal[nPosition] = customColumnTotal[nPosition] + value.ToInt();
						}
                        
                        customColumnsTotal[nPosition] = Conversor.MinutesToTimeString(customColumnTotal[nPosition]);

                        // A zero duration is shown as a blank cell rather than 00:00.
                        if (customColumns[nPosition] == "00:00")
                        {
                            customColumns[nPosition] = string.Empty;
                        }
                    }

                    List<ReportColumn> order = m_columns.GetColumns();
                    order.OrderBy(x => x.Order);

                    sData.Add("0");
                    sData.Add(employee.EmployeeId);
                    sData.Add(Conversor.ToPrettyDateFormat(record.Date, true).Replace("/", "."));
                    sData.Add(string.Empty);
                    sData.Add(string.Empty);

                    // The first punch goes in field 3 and the last slot read goes in field 4. With
                    // three punches the padded fourth slot is empty, so field 4 stays blank.
                    if (i > 0)
                    {
                        sData[3] = punches[0];
                        if (i > 1)
                        {
                            sData[4] = punches[i - 1];
                        }
                    }

                    for (int j = 0; j < TotalCustomColumns; j++)
                    {
                        sData.Add(customColumns[j]);
                    }

                    szAuxID = record.Date;

                    // The day rows carry the record date here. InsertTotals writes a fixed value
                    // in the same field.
                    sData.Add(szAuxID);
                    sData.Add(szAuxName);
                    sData.Add(GetDepartmentLabelFromDatabase(GetDepartmentCodeFromEmployee(employee.EmployeeId)));

                    m_reportDataSet.Write(sFields, sData.ToArray());
                }

                // szAuxID holds the last day's date and sData is passed in only to be cleared and
                // reused.
                InsertTotals(employee.EmployeeId, szAuxID, szAuxName, sData, customColumnTotal, sFields);
            }
        }

        /// <summary>
        /// Returns the employee's IdUbicacion, or an empty string when no employee row matches. It
        /// throws when the query reports database errors.
        /// </summary>
        private string GetDepartmentCodeFromEmployee(string employeeId)
        {
            BD.IDB theDB;
            string query;
            string result = string.Empty;

            query = string.Format("SELECT IdUbicacion FROM EMPLEADOS{0} WHERE Codigo='{1}'", m_companyId, EscapeSql(employeeId));
            theDB = BD.IDB.Create(query);

            if (theDB.Read())
            {
                result = theDB.GetString("IdUbicacion");
            }

            theDB.CloseReader();

            if (theDB.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }

            return result;
        }

        /// <summary>
        /// Borra totales de Columnas de las fichas
        /// </summary>
        /// <param name="array"></param>
        private void ClearArray(ref string[] array)
        {
            // Fills every slot with the text "0" rather than null.
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = "0";
            }
        }

        /// <summary>
        /// Se obtienen las horas de los fichajes de un día específico.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="date"></param>
        /// <param name="punches"></param>
        /// <param name="colsDisplayed"></param>
        /// <returns></returns>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int colsDisplayed)
        {
            // Writes the employee's formatted punch times for the date into punches. It reads at
            // most one fewer than the array length, and returns false when the reader reports
            // errors.
            BD.IDB objDb = BD.IDB.Create();

            string aux, retard, szSql;
            int i = 0;

            szSql = string.Format("SELECT Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} WHERE " +
                "FechaValor = '{1}' AND IdEmpleado = '{2}' ORDER BY Fecha, Hora ASC", m_companyId, EscapeSql(date), EscapeSql(employeeId));

            objDb.Query(szSql);

            // The loop stops one slot short of the array end, so the padding below always has
            // room.
            while (objDb.Read() && i < punches.Length - 1)
            {
                aux = string.Empty;
                retard = string.Empty;

                punches[i] = (Conversor.ToDBTimeFormat(objDb.GetString("Hora"), false) + aux +
                    retard);

                i++;
            }

            objDb.CloseReader();

            // An odd count gets an empty slot, so punches always come in start and end pairs; five
            // punches become six slots.
            if (i % 2 == 1)
            {
                punches[i] = string.Empty;
                i++;
            }

            // colsDisplayed only grows, keeping the largest count seen across calls that share it.
            if (i > colsDisplayed)
            {
                colsDisplayed = i;
            }

            return !objDb.HasErrors;
        }

        /// <summary>
        /// Este método se utiliza para guardar los totales de los empleados en el conjunto de datos del informe.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="currentDate"></param>
        /// <param name="employeeName"></param>
        /// <param name="values"></param>
        /// <param name="customColumnTotal"></param>
        /// <param name="fields"></param>
        private void InsertTotals(string employeeId, string currentDate, string employeeName,
                                  List<string> values, int[] customColumnTotal, string[] fields)
        {

            // Reuses the caller's list for a totals row with the same 31-field layout as the day
            // rows, with a fixed label in place of the date. Afterwards the integer totals are
            // zeroed for the next employee.
            values.Clear();
            values.Add("0");
            values.Add(employeeId);
            values.Add("UKUPNO:");
            values.Add(string.Empty);
            values.Add(string.Empty);

            for (int i = 0; i < TotalCustomColumns; i++)
            {
                // Each slot total is in minutes and is formatted as a time string, including
                // zeros, unlike the blanked day cells.
                values.Add(Utils.Conversor.MinutesToTimeString(customColumnTotal[i]));
            }

            values.Add("99999999");
            values.Add(employeeName);
            values.Add(string.Empty);

            m_reportDataSet.Write(fields, values.ToArray());

            for (int i = 0; i < TotalCustomColumns; i++)
            {
                customColumnTotal[i] = 0;
            }
        }

        #endregion

        #region Métodos relacionados con la localización y la orientación del informe

        /// <summary>
        /// Método que carga en las variables de los controles los textos en el idioma seleccionado
        /// </summary>
        protected override void SetLocalizedText()
        {
            // Fills the header fields with the year, the month name, the company and the
            // department. It also builds a legend that numbers each column. The company
            // description is loaded before the base class sets its own texts.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            GetCompanyDescriptionFromDatabase();
            base.SetLocalizedText();

            m_report["valYear"] = m_settings.GetSetting("Anho").Value; //Año
            m_report["valMonth"] = CalendarFunctions.GetMonthName((m_settings.GetSetting("Mes").Value).ToInt()); //Mes
            m_report["valCompany"] = m_companyDescription;

            // The two fixed entries number the punch fields, so the configured columns continue
            // from 3.
            builder.Append("1.Početak rada 2.Kraj rada ");

            foreach (ReportColumn column in m_columns.GetColumns())
            {
                if (column.Info.Type != ReportColumnType.None)
                {
                    // A column with Order 1 appears as 3 followed by its name, in model order.
                    // Columns of type None are left out.
                    builder.Append(string.Format("{0}.{1} ", column.Order + 2, column.Name));
                }
            }

            m_report["lblCenter"] = builder.ToString();
            m_report["lblDepartment"] = m_departmentLabel;
            // The department shown comes from the Departamento setting, which may be All or empty
            // when no department filter is set.
            m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
        }

        /// <summary>
        /// Cambia la posición vertical u horizontal dependiendo de sí el informe está con o sin descripción del Diseño.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            // Aligns the header texts to the right page edge. The today text and page number sit
            // flush right, the print-date text sits to their left, and the time and print-time
            // texts line up under them. The Left values are changed on the compiled report, so it
            // must be compiled first.
            Stimulsoft.Report.Components.StiText aux1, aux2, aux3, aux4, aux5;

            aux1 = ((Stimulsoft.Report.Components.StiText)m_report.CompiledReport.GetComponentByName("TextToday"));
            aux1.Left = this.PageWidth - aux1.Width;

            aux2 = ((Stimulsoft.Report.Components.StiText)m_report.CompiledReport.GetComponentByName("TextPrintDate"));
            aux2.Left = aux1.Left - aux2.Width;

            aux3 = ((Stimulsoft.Report.Components.StiText)m_report.CompiledReport.GetComponentByName("TextTime"));
            aux3.Left = aux1.Left;

            aux4 = ((Stimulsoft.Report.Components.StiText)m_report.CompiledReport.GetComponentByName("TextPrintTime"));
            aux4.Left = aux2.Left;

            aux5 = ((Stimulsoft.Report.Components.StiText)m_report.CompiledReport.GetComponentByName("TextPageNumber"));
            aux5.Left = this.PageWidth - aux5.Width;
        }

        /// <summary>
        /// Fuerza a mostrar el informe como apaisado y devuelve la altura del informe (Se utiliza al exportar a excel).
        /// </summary>
        /// <returns>Altura del informe</returns>
        public override double RedrawReport()
        {
            // Forces landscape, renders the report and returns a fixed height of 27.7.
            double Sal = 0;
            Sal = 27.7;
            this.SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
            m_report.Render();
            return Sal;
        }
        #endregion
    }
}
