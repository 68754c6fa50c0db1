/*
 * Builds a monthly report from the closure tables. It first picks the employees whose closure rows
 * match the month and year in the settings, narrowed by the employee, department and centre
 * settings. It then reduces the configured columns and their formulas to a distinct set of source
 * columns. Accrual, balance, payroll, closure, punch and break values are loaded into each
 * employee's per-day breakdown, and formulas are evaluated after that. Employees that fail the
 * condition formula are dropped. Ten parallel rows (A to J) with day cells and month totals are
 * then written into the report dataset. Every table name gets m_companyId appended, and m_settings
 * and m_columns are shared by all steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Utils;
using TelneBex.Reports;
using BD;
using DB.Exceptions;
using TelneBex.Idioma;
using TelneBex.Properties;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Reports;

namespace TelneBex.Reports
{
    /// <summary>
    /// Croatian Report #4 (Do not delete this line, used for Find Usages).
    /// </summary>
    public class TimeCheck4 : GeneralReport
    {
        #region Constants

        /// <summary>
        /// Sizes m_columnas, m_columnKeys and m_customColumns in the constructor. It also sets the
        /// numeric field names "1" to "68" in CalculateFinalReport and the number of totals written
        /// by InsertTotals.
        /// </summary>
        private const int TotalCustomColumns = 68;
       
        #endregion

        #region Public Properties

        /// <summary>
        /// The fixed value 7 is used only to size ViewCols in the constructor.
        /// </summary>
        public int ColumnCount
        {
            get { return 7; }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Both arrays get TotalCustomColumns empty slots in the constructor.
        /// </summary>
        private string[] m_columnas;
        private string[] m_columnKeys;
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();
        /// <summary>
        /// Holds one entry per custom column, each paired with its Parametro database field name.
        /// </summary>
        private List<CustomColumn> m_customColumns;
       
        #endregion

        #region Constructors

        /// <summary>
        /// The arrays and the custom column list are set up before the column model, so they exist
        /// even if loading the columns from the report fails.
        /// </summary>
        public TimeCheck4(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_columnas = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];
            ViewCols = new bool[ColumnCount];
            m_customColumns = new List<CustomColumn>();

            // With TotalCustomColumns at 68, the last entry, index 67, maps to Parametro72.
            for(int i = 0; i < TotalCustomColumns; i++)
            {
                // The custom columns map to database fields Parametro5 and upward. For example,
                // index 0 maps to Parametro5.
                m_customColumns.Add(new CustomColumn{ Data = string.Empty, DbField = "Parametro" + (i + 5)});
            } 
            
            // m_columns is the column model that every later step reads, through GetColumns,
            // GetColumnsByType and GetCondition. The column configuration is therefore fixed by
            // reportId when the object is built.
            m_columns = new CroatianColumnModel4(companyId, m_ownerId);
            m_columns.LoadColumnsFromReport(reportId);
            // The report type tag is set last, after the base constructor and the column model
            // have run.
            m_reportType = EnumReports.TIME_CHECK_4;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true only when all three save steps succeed. Each step runs only when the one
        /// before it returned true, so the first failure skips the rest.
        /// </summary>
        public override bool SaveReport()
        {
            bool result;
            // A report without an id is new. It gets an id made from the current ticks.
            bool isNewReport = string.IsNullOrEmpty(m_reportId);

            if (isNewReport)
            {
                // The tick count is a long, so the id is a string of digits. Two new reports saved
                // in the same tick would get the same id.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            // The same database object is passed to every save step, so the commit or rollback
            // below applies to all of their writes together.
            IDB bd = IDB.Create();
            result = SaveGeneralReportData(bd, isNewReport);

            if (result)
            {
                result = SaveFilters(bd, isNewReport);
            }
            if (result)
            {
                result = SaveColumns(bd, isNewReport);
            }

            // The save commits only if the general data, the filters and the columns all saved.
            // Otherwise everything is rolled back.
            if (result)
            {
                bd.CommitTransaction();
            }
            else
            {
                bd.RollbackTransaction();
                if (isNewReport)
                {
                    // The id is cleared so that the next save attempt still sees a new report and
                    // creates a fresh id.
                    m_reportId = null;
                }
            }
            
            return result;
        }

        #endregion

        #region QUERIES

        /// <summary>
        /// Lists each employee with closure rows in the selected month and year. DISTINCT collapses
        /// the many per-day CIERRE rows into one row per employee. With m_companyId "01", the
        /// tables read are CIERRE01 and EMPLEADOS01.
        /// </summary>
        protected override string GetQueryEmployeesFromClosure()
        {
            string employeeSelection = GetEmployeeSelection();
            // The employee fragment is placed straight after the year test. It must be empty or
            // start with "AND", which GetEmployeeSelection guarantees.
            string query = string.Format(@"SELECT DISTINCT c.IdEmpleado, e.Nombre, e.Apellidos, e.NIF FROM CIERRE{0} c " +
                                  "INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo " +
                                  "WHERE c.Mes = '{1}' AND c.Anho = '{2}' {3} " +
                                  "ORDER BY c.IdEmpleado ASC", m_companyId, EscapeSqlValue(m_settings.GetSetting("Mes").Value), EscapeSqlValue(m_settings.GetSetting("Anho").Value), employeeSelection);
            return query;
        }

        /// <summary>
        /// Builds a SQL fragment from the Desde, Hasta, Departamento and Centro settings. The
        /// fragment refers to the alias "e", so it only works in queries that join EMPLEADOS as e,
        /// as GetQueryEmployeesFromClosure and GetAllowedAccrualBalance do.
        /// </summary>
        protected override string GetEmployeeSelection()
        {
            List<string> selection = new List<string>();
            string startKey = m_settings.GetSetting("Desde").Value;
            string endKey = m_settings.GetSetting("Hasta").Value;
            string department = m_settings.GetSetting("Departamento").Value;
            string center = m_settings.GetSetting("Centro").Value;

            // A start key of "All" or an empty start key means no employee filter. A start key
            // without an end key, or with an end key of "None", selects exactly one employee.
            if (!string.IsNullOrEmpty(startKey) && startKey != "All")
            {
                if (string.IsNullOrEmpty(endKey) || endKey == "None")
                {
                    selection.Add("e.Codigo = '" + EscapeSqlValue(startKey) + "'");
                }
                else
                {
                    // The range is inclusive at both ends. For example, Desde "100" and Hasta
                    // "200" gives e.Codigo >= '100' AND e.Codigo <= '200'.
                    selection.Add("e.Codigo >= '" + EscapeSqlValue(startKey) + "' AND e.Codigo <= '" + EscapeSqlValue(endKey) + "'");
                }
            }

            if (!string.IsNullOrEmpty(department) && department != "All")
            {
                // The Departamento setting is matched against the employee's IdUbicacion column.
                selection.Add("e.IdUbicacion = '" + EscapeSqlValue(department) + "'");
            }

            if (!string.IsNullOrEmpty(center) && center != "All")
            {
                selection.Add("e.IdCentro = '" + EscapeSqlValue(center) + "'");
            }

            // The result starts with "AND" so that it can be appended after an existing WHERE
            // clause.
            if (selection.Count > 0)
            {
                // For example, Desde "A1" with Hasta "None" and Departamento "D2" gives "AND
                // e.Codigo = 'A1' AND e.IdUbicacion = 'D2'".
                return "AND " + string.Join(" AND ", selection.ToArray());
            }

            return string.Empty;
        }

        /// <summary>
        /// Turns the employee ids into a quoted, comma-separated list for an IN clause. For
        /// example, employees "7" and "9" give "'7','9'".
        /// </summary>
        protected override string GetWhereClauseEmployeeId(List<ReportEmployee> employees)
        {
            string whereSelection = string.Empty;

            foreach(ReportEmployee e in employees)
            {
                // Each id is escaped before quoting, so an id that holds a quote cannot end the
                // literal early.
                whereSelection += string.Format("'{0}',", EscapeSqlValue(e.EmployeeId));
            }

            if (!string.IsNullOrEmpty(whereSelection))
            {
                // The trailing comma is removed. An empty employee list gives an empty string, and
                // then the IN clause is left out.
                whereSelection = whereSelection.Substring(0, whereSelection.Length - 1);
            }

            return whereSelection;
        }

        /// <summary>
        /// Builds the IN list of source ids for the given columns. For example, a Balance column
        /// with value "X;2" and an Accruals column with value "Y" give "'X','Y'".
        /// </summary>
        protected override string GetWhereClauseColumnId(List<ReportColumnInfo> columns)
        {
            string whereSelection = string.Empty;

            foreach(ReportColumnInfo info in columns)
            {
                if (info.Type == ReportColumnType.Balance)
                {
                    // For balance columns only the accrual id before the ';' goes into the IN
                    // list.
                    whereSelection += string.Format("'{0}',", EscapeSqlValue(info.Value.Split(';')[0]));
                }
                else
                {
                    whereSelection += string.Format("'{0}',", EscapeSqlValue(info.Value));
                }
            }

            // The caller must pass at least one column, because the trailing comma is cut without
            // an emptiness check. LoadDataInBasicColumns only calls the loaders when the filtered
            // list for a type is not empty.
            whereSelection = whereSelection.Substring(0, whereSelection.Length - 1);
            return whereSelection;
        }

        /// <summary>
        /// Reads accrual minutes from CIERRE_ACUMULADORES for the selected month and year, limited
        /// to the columns' accrual ids and the given employees. LoadAccrualsIntoSelection and
        /// LoadBalancesIntoSelection both use it.
        /// </summary>
        protected override string GetQueryAccrualSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string queryAccruals;
            string employeeSelection;
            string	whereColumnId = GetWhereClauseColumnId(columns);

            employeeSelection = GetWhereClauseEmployeeId(employees);
            
            // This stays empty. It fills the {5} slot after the IN list.
            string additionalConditions = string.Empty;

            string employeeClause;
            if (string.IsNullOrEmpty(employeeSelection))
            {
                employeeClause = string.Empty;
            }
            else
            {
                employeeClause = string.Format(" AND IdEmpleado IN ({0})", employeeSelection);
            }

                // TotalTiempo is aliased as Tiempo, the name the loaders read. The order by
                // employee and then date lets LoadBalancesIntoSelection run each balance forward
                // one day at a time.
                queryAccruals = string.Format(
                "SELECT DISTINCT IdEmpleado, TotalTiempo AS Tiempo, Semana, Mes, Anho, IdAcumulador, Fecha " +
                "FROM CIERRE_ACUMULADORES{0} " +
                "WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdAcumulador IN ({4}){5} " +
                "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdAcumulador, TotalTiempo " +
                "ORDER BY IdEmpleado, Fecha ASC",
                 m_companyId, EscapeSqlValue(m_settings.GetSetting("Mes").Value), EscapeSqlValue(m_settings.GetSetting("Anho").Value), employeeClause, whereColumnId, additionalConditions);
           
            return queryAccruals;
        }

        /// <summary>
        /// Reads payroll concept time from CIERRE_COSTES for the selected month and year. The rows
        /// are keyed by IdCosteConcepto, which LoadPayRollIntoSelection stores as the value code.
        /// </summary>
        protected override string GetQueryPayrollSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string	whereColumnId = GetWhereClauseColumnId(columns);
            string	employeeSelection;
            string queryAccruals;
            string extraConditions = string.Empty;

            employeeSelection = GetWhereClauseEmployeeId(employees);
            string employeeClause;
            if (string.IsNullOrEmpty(employeeSelection))
            {
                employeeClause = string.Empty;
            }
            else
            {
                employeeClause = string.Format(" AND IdEmpleado IN ({0})", employeeSelection);
            }

            // The IN list holds the payroll column values exactly as configured, because only
            // Balance values are split at ';'.
            queryAccruals = string.Format(
            "SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho " +
            "FROM CIERRE_COSTES{0} " +
            "WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdCosteConcepto IN ({4}){5} " +
            "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdCosteConcepto, Tiempo " +
            "ORDER BY IdEmpleado, Fecha ASC",
             m_companyId, EscapeSqlValue(m_settings.GetSetting("Mes").Value), EscapeSqlValue(m_settings.GetSetting("Anho").Value), employeeClause, whereColumnId, extraConditions);

            return queryAccruals;
        }

        /// <summary>
        /// Returns one CIERRE row per employee day, ordered by employee and date, for
        /// LoadClosureInfo. HorasEstandar is aliased as Tiempo, and Total is kept, for the
        /// standard-hours and attendance values.
        /// </summary>
        protected override string GetQueryClosure(List<ReportEmployee> employees)
        {
            string queryClosure;
            string employeeWhereClause = GetWhereClauseEmployeeId(employees);
            string selection = string.Empty;
            string employeeClause;

            if (string.IsNullOrEmpty(employeeWhereClause))
            {
                employeeClause = string.Empty;
            }
            else
            {
                employeeClause = string.Format(" AND IdEmpleado IN ({0})", employeeWhereClause);
            }
                 
            // The {4} slot is filled with the local selection string, which stays empty.
            queryClosure = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho, Total, HorasEstandar AS Tiempo " +
                                                            "FROM CIERRE{0} " +
                                                            "WHERE Mes = '{1}' AND Anho = '{2}' {3}{4} " +
                                                            "ORDER BY IdEmpleado, Fecha",
                                                m_companyId, EscapeSqlValue(m_settings.GetSetting("Mes").Value), EscapeSqlValue(m_settings.GetSetting("Anho").Value), employeeClause, selection);
           
            return queryClosure;
        }

        /// <summary>
        /// Sums Precio into Total for each employee, date, concept and time group in CIERRE_COSTES.
        /// GetPayrollValues reads that Total as a decimal.
        /// </summary>
        protected override string GetQueryPayrollValues(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string accrualSelection = GetWhereClauseColumnId(columns);
            string employeeSelection = GetWhereClauseEmployeeId(employees);
            string query;
             
            string employeeClause;
            if (string.IsNullOrEmpty(employeeSelection))
            {
                employeeClause = string.Empty;
            }
            else
            {
                employeeClause = string.Format(" AND IdEmpleado IN ({0})", employeeSelection);
            }

            string extraConditions = string.Empty;
            // This query's WHERE clause has a month test but no year test, unlike the other
            // closure queries in this class.
            query = string.Format(
            "SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho, SUM(Precio) Total " +
            "FROM CIERRE_COSTES{0} " +
            "WHERE Mes = '{1}' {2} AND IdCosteConcepto IN ({3}) {4}" +
            "GROUP BY IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho " +
            "ORDER BY IdEmpleado", m_companyId, EscapeSqlValue(m_settings.GetSetting("Mes").Value), employeeClause, accrualSelection, extraConditions);
            return query;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Single quotes are doubled so that values can sit inside SQL string literals. Null stays
        /// null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // For example, it's becomes it''s, which SQL reads back as the original text inside
            // quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the closure employee query and builds one ReportEmployee per row, with an empty
        /// breakdown list. The loaders then add days to that list. An empty result gives an empty
        /// list, not null.
        /// </summary>
        protected override List<ReportEmployee> GetInitialEmployeeSelection()
        {
            string employeeSelectionQuery;
            List<ReportEmployee> employeeSelectionFinal;
            ReportEmployee reportEmployee;
            IDB employeeSelection;

            employeeSelection = IDB.Create();
            employeeSelectionFinal = new List<ReportEmployee>();

            employeeSelectionQuery = GetQueryEmployeesFromClosure();
            employeeSelection.Query(employeeSelectionQuery);
            while (employeeSelection.Read())
            {
                reportEmployee = new ReportEmployee();
                reportEmployee.Surname = employeeSelection.GetString("Apellidos");
                reportEmployee.Name = employeeSelection.GetString("Nombre");
                reportEmployee.EmployeeId = employeeSelection.GetString("IdEmpleado");
                reportEmployee.NIF = employeeSelection.GetString("NIF");
                // The breakdown list must exist here, because every loader calls Add on the
                // employee, and the break loaders iterate EmployeeBreakDown directly.
                reportEmployee.EmployeeBreakDown = new List<ReportEmployeeBreakDown>();
                employeeSelectionFinal.Add(reportEmployee);
            }

            employeeSelection.CloseReader();
            // The reader is closed before the error check, so a failed query still releases the
            // reader before the exception is thrown.
            if (employeeSelection.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return employeeSelectionFinal;
        }

        /// <summary>
        /// Reduces the configured columns to the distinct source columns that have to be loaded.
        /// Formula columns give their inputs, columns of type None are skipped, and other columns
        /// are added once for each type and value. The result can be empty but is never null.
        /// </summary>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> columns;
            List<ReportColumnInfo> aux = new List<ReportColumnInfo>();

            // A null column list from the model leaves the result empty.
            columns = m_columns.GetColumns();
            if (columns != null)
            {
                foreach (ReportColumn column in columns)
                {
                    // Formula columns add the basic columns they depend on instead of adding
                    // themselves, so their inputs get loaded.
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        // Nested formulas are resolved here too, so a formula built from other
                        // formulas still adds its leaf columns.
                        List<ReportColumnInfo> formulaColumns = GetColumnsFromFormula(column.Formula);
                        // A null result means a formula in the chain was not found in the
                        // database. That formula then adds no inputs, and its values fall back to
                        // "0" or an empty result later.
                        if(formulaColumns != null)
                        {
                            foreach (ReportColumnInfo info in formulaColumns)
                            {
                                // Duplicates are skipped so that each basic column is queried only
                                // once.
                                if (!aux.Contains(info))
                                {
                                    // Formula inputs are deduplicated with Contains, which depends
                                    // on how ReportColumnInfo defines equality. The plain-column
                                    // branch below compares Type and Value directly.
                                    aux.Add(info);
                                }
                            }
                        }
                    }
                    else if (column.Info.Type != ReportColumnType.None && !aux.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                    {
                        ReportColumnInfo auxInfo;

                        // A new info object is built from the column's Type and Value, so the list
                        // does not hold the column's own Info instance.
                        auxInfo = new ReportColumnInfo();
                        auxInfo.Value = column.Info.Value;
                        auxInfo.Type = column.Info.Type;
                        aux.Add(auxInfo);
                    }
                }
            }
            return aux;
        }

        /// <summary>
        /// Walks a formula's columns and returns the distinct non-formula columns it depends on,
        /// expanding formula columns by loading them from the database and recursing. If any
        /// formula in the chain is missing, the whole result is null.
        /// </summary>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            ReportFormula formulaColumn;
            List<ReportColumnInfo> columnIds = new List<ReportColumnInfo>();

            try
            {
                List<ReportColumnInfo> recursiveColumnIds;
                ReportColumnInfo reportInfo;

                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        // Formula columns inside a formula are resolved recursively. A missing
                        // formula makes the whole result null.
                        formulaColumn = LoadFormulaFromDatabase(column.value);

                        // LoadFormulaFromDatabase throws FormulaNotFoundException for a missing
                        // formula. The catch below turns that into a null result at every level of
                        // the recursion.
                        recursiveColumnIds = GetColumnsFromFormula(formulaColumn);
                        if (recursiveColumnIds == null)
                        {
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
                        }

                        foreach (ReportColumnInfo info in recursiveColumnIds)
                        {
                            if (!columnIds.Contains(info))
                            {
                                columnIds.Add(info);
                            }
                        }
                    }
                    else
                    {
                        // Plain columns are built from the formula column's type and value, so
                        // they compare in the same way as the entries GetBasicColumns collects.
                        reportInfo = new ReportColumnInfo(column.type, column.value);

                        if (!columnIds.Contains(reportInfo))
                        {
                            columnIds.Add(reportInfo);
                        }
                    }
                }
            }
            catch (FormulaNotFoundException)
            {
                // The partial list is dropped, so callers never get some of the inputs of a
                // formula whose nested part failed.
                columnIds.Clear();
                columnIds = null;
            }

            return columnIds;
        }

        /// <summary>
        /// Loads the data into the basic columns as in the cierre table
        /// </summary>
        /// <param name="selection"></param>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            // Splits the basic columns by type and runs one loader per type. Each loader appends
            // values to the employees' per-day breakdowns. The order matters: the break loaders
            // only visit days that already exist, and formulas read values that were loaded before
            // them.
            List<ReportColumnInfo> aux = columns.Where(column => column.Type == ReportColumnType.Accruals).ToList();
            
            // The Count check skips the loader when no columns of this type exist, which also
            // keeps an empty IN list out of the queries.
            if (aux != null && aux.Count > 0)
            {
                LoadAccrualsIntoSelection(ref selection, aux);
            }

            aux = columns.Where(column => column.Type == ReportColumnType.Balance).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadBalancesIntoSelection(ref selection, aux);
            }

            aux = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadPayRollIntoSelection(ref selection, aux);
            }
    
            aux = columns.Where(column => column.Type == ReportColumnType.StandardHours).ToList();
            // Standard hours have no loader of their own. The flag only tells LoadClosureInfo to
            // add STDHOURS values.
            bool hasStandardHoursColumn = aux != null && aux.Count > 0;

            aux = columns.Where(column => column.Type == ReportColumnType.TotalAttendance).ToList();
            // The attendance flag likewise makes LoadClosureInfo add TATTENDANCETOTAL values from
            // the closure Total.
            bool hasAttendanceTotalColumn = aux != null && aux.Count > 0;

            // Closure data is always loaded, because it also adds the TOTAL, HOLIDAY and NIGHT
            // values.
            LoadClosureInfo(ref selection, hasAttendanceTotalColumn, hasStandardHoursColumn);
            
            // The weekly and daily break loaders run after LoadClosureInfo because they only walk
            // the breakdown days already added, and they add nothing for days with no row.
            aux = columns.Where(column => column.Type == ReportColumnType.WeeklyBreak).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadWeeklyBreakIntoSelection(ref selection, aux);
            }

            aux = columns.Where(column => column.Type == ReportColumnType.DailyBreak).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadDailyBreakIntoSelection(ref selection, aux);
            }
         
            // Formulas are evaluated last, because they read the values that the steps above have
            // loaded.
            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// Adds one DAYBREAK value per day for each DailyBreak column. All such columns on a day
        /// get the same minute count from GetBreak.
        /// </summary>
        private void LoadDailyBreakIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> aux)
        {
            string expBreak;

            foreach (ReportEmployee employee in selection)
            {
                foreach (ReportEmployeeBreakDown helper in employee.EmployeeBreakDown)
                {
                    // GetBreak runs several queries for every employee day, so the cost grows with
                    // employees times days in the month.
                    expBreak = GetBreak(employee, helper.Date);
                    foreach (ReportColumnInfo columnInfo in aux)
                    {                        
                        // The value code is the fixed "DAYBREAK", not the column's own value.
                        // Every DailyBreak column therefore shares the same code.
                        helper.Add(new ReportEmployeeValue(columnInfo.Type, "DAYBREAK", expBreak));
                    }
                }
            }
        }

        /// <summary>
        /// Compares the left from todays 24 hour day and the punch from tommorow
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private string GetBreak(ReportEmployee employee, string date)
        {
            // Returns the break in whole minutes as a string, or "0" on non-working days, on days
            // with fewer than two punches, or when no time for the next day can be found.
            IEnumerable<string> punches;
            string breakTime = "0";
            if(!IsNonWorkingDay(employee.EmployeeId, date))
            {
                punches = GetAllDayPunches(employee.EmployeeId, date);
                // A break is computed only on working days with at least two punches. Otherwise it
                // stays at "0".
                if (punches.Count() > 1)
                {
                    string aux;
                    DateTime todayLast;
                    // This starts at midnight of the next day. The next day's time is added to it
                    // below.
                    DateTime tomorrowFirst = date.ToDate().AddDays(1);
            
                    // The next day's time is either its first punch or the scheduled entry from
                    // GetTomorrowPunch. An empty string leaves the break at "0".
                    aux = GetTomorrowPunch(employee.EmployeeId, tomorrowFirst.ToDatabaseString());
            
                    TimeSpan breakInMins;
                    if (!string.IsNullOrEmpty(aux))
                    {
                        // todayLast starts at midnight of the given date, so adding the last punch
                        // time gives the full date and time of that punch.
                        todayLast = date.ToDate();
            
                        // The last punch of today is added to the date. The first punch of
                        // tomorrow, or the scheduled entry when there is none, is added to
                        // tomorrow's date. The gap between them is the daily break.
                        todayLast = todayLast.Add(punches.ElementAt(punches.Count() - 1).ToTimeSpan());
                        // For example, a last punch at 22:00 today and a first punch at 06:00
                        // tomorrow give a span of 8 hours, so 480 is returned.
                        tomorrowFirst = tomorrowFirst.Add(aux.ToTimeSpan());
            
                        breakInMins = tomorrowFirst.Subtract(todayLast);
                        // If the span is negative it is negated, so the break is never negative.
                        // For example, today 22:00 and tomorrow 06:00 gives 480 minutes.
                        if (breakInMins.Ticks < 0)
                        {
                            breakInMins = breakInMins.Negate();
                        }
                        // The cast drops any seconds, so a span of 479 minutes 30 seconds gives
                        // "479".
                        breakTime = ((int)breakInMins.TotalMinutes).ToString();
                    }
                }
            }

            return breakTime;
        }

        /// <summary>
        /// Gets the first punch of tomorrow. If there are no punches tomorrow, gets the workdays left limit. 
        /// If its a non working day gets the workday left limit.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private string GetTomorrowPunch(string employeeId, string date)
        {
            // Returns the first punch on the given date. If the day is non-working, or a working
            // day with no punches, it returns the scheduled EntradaTeorica1 instead, which can be
            // an empty string when no schedule row matches.
            IEnumerable<string> punches;
            string punch;

            // On a non-working day, or on a working day with no punches, the scheduled first entry
            // (EntradaTeorica1) is used. It is looked up on the day before the given date.
            if (!IsNonWorkingDay(employeeId, date))
            {
                punches = GetAllDayPunches(employeeId, date);

                if (punches.Count() == 0)
                {
                    punch = GetWorkdayEarlyLimit(employeeId,date.ToDate().AddDays(-1).ToDatabaseString());
                }
                else
                {
                    // GetAllDayPunches orders by Hora, so element 0 is the earliest punch of the
                    // day.
                    punch = punches.ElementAt(0);
                }
            }
            else
            {
                punch = GetWorkdayEarlyLimit(employeeId, date.ToDate().AddDays(-1).ToDatabaseString());
            }

            return punch;
        }

        /// <summary>
        /// Reads EntradaTeorica1 from the schedule linked to the employee's closure row for the
        /// date. Only the first matching row is used, and an empty string is returned when there is
        /// none.
        /// </summary>
        private string GetWorkdayEarlyLimit(string employeeId, string date)
        {
            // The schedule is found by joining the closure row's Incidencia to the HORARIOS code.
            // If no row is found, an empty string is returned.
            string query = string.Format("SELECT a.EntradaTeorica1 FROM HORARIOS{0} a INNER JOIN CIERRE{0} b ON a.Codigo=b.Incidencia WHERE IdEmpleado='{1}' AND Fecha='{2}'", m_companyId, EscapeSqlValue(employeeId), EscapeSqlValue(date));
            IDB db;
            string workdayExitLimit;

            // The empty default is what GetBreak checks to decide that no next-day time exists.
            workdayExitLimit = string.Empty;
            db = IDB.Create();
            db.Query(query);
            if (db.Read())
            {
                workdayExitLimit = db.GetString("EntradaTeorica1");
            }

            db.CloseReader();
            if (db.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return workdayExitLimit;
        }

        /// <summary>
        /// Treats a day as non-working when the closure row has TipoDia "D", or, failing that, when
        /// the calendar gives Holiday or Paid for the employee and date. A date with no closure row
        /// is decided by the calendar alone.
        /// </summary>
        private bool IsNonWorkingDay(string employeeID, string date)
        {
            string query;
            IDB db;
            bool isNonWorkingDay = false;

            query = string.Format("SELECT TipoDia FROM CIERRE{0} WHERE Fecha='{1}' AND IdEmpleado='{2}'", m_companyId, EscapeSqlValue(date), EscapeSqlValue(employeeID));
            // This overload of IDB.Create takes the query and runs it directly, so Read can be
            // called right away.
            db = IDB.Create(query);
            if (db.Read())
            {
                // TipoDia "D" marks a rest day. Otherwise the calendar decides, and both Holiday
                // and Paid days count as non-working.
                isNonWorkingDay = db.GetString("TipoDia") == "D";
            }

            db.CloseReader();
            if (db.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            if (!isNonWorkingDay)
            {
                CalendarManager calendar = new CalendarManager(m_companyId);
                // IsWorkingDay returns a DayType, so its result is compared against the two
                // non-working kinds. The call is made twice, once for each comparison.
                isNonWorkingDay = calendar.IsWorkingDay(employeeID, date) == DayType.Holiday || calendar.IsWorkingDay(employeeID, date) == DayType.Paid;
            }
            
            return isNonWorkingDay;
        }
       
        /// <summary>
        /// Returns all punch times, as Hora strings, for the employee on the given Fecha, in
        /// ascending order. This query filters on Fecha, while GetDayPunches filters on FechaValor.
        /// </summary>
        private IEnumerable<string> GetAllDayPunches(string employeeID, string date)
        {
            string query;
            IDB db;
            List<string> punches = new List<string>();

            query = string.Format("SELECT * FROM FICHAJES{0} WHERE Fecha='{1}' AND IdEmpleado='{2}' ORDER BY Hora", m_companyId, EscapeSqlValue(date), EscapeSqlValue(employeeID));
            db = IDB.Create(query);
            while (db.Read())
            {
                punches.Add(db.GetString("Hora"));
            }

            db.CloseReader();
            if (db.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return punches;
        }

        /// <summary>
        /// Adds a WEEKBREAK value to each breakdown day for every WeeklyBreak column. A rest day
        /// gets 1440. A calendar holiday or paid day gets 1440 minus the day's closure Total, or
        /// 1440 when no total row exists. Other days get no value, so formulas and the grid treat
        /// them as 0.
        /// </summary>
        private void LoadWeeklyBreakIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> aux)
        {
            string query;
            int rowCount;
            IDB db;

            foreach (ReportEmployee employee in selection)
            {
                foreach (ReportEmployeeBreakDown helper in employee.EmployeeBreakDown)
                {
                    // A day with a "D" closure row gets a full 1440-minute weekly break.
                    query = string.Format("SELECT COUNT(*) as Cuenta FROM CIERRE{0} WHERE Tipodia='D' AND Fecha='{1}' AND IdEmpleado='{2}'", m_companyId, EscapeSqlValue(helper.Date), EscapeSqlValue(employee.EmployeeId));
                    db = IDB.Create(query);
                    if (db.Read())
                    {
                        // The Cuenta count is greater than zero when the employee has at least one
                        // closure row with Tipodia 'D' on that date.
                        rowCount = db.GetInt("Cuenta");
                        if (rowCount > 0)
                        {
                            foreach (ReportColumnInfo columnInfo in aux)
                            {
                                helper.Add(new ReportEmployeeValue(columnInfo.Type, "WEEKBREAK", "1440"));
                            }
                        }
                        else
                        {
                            // The calendar is only consulted when the day has no 'D' closure row.
                            CalendarManager calendar = new CalendarManager(m_companyId);
                            Utils.DayType dayType = calendar.IsWorkingDay(employee.EmployeeId, helper.Date);
                            // On calendar holidays or paid days, the break is 1440 minus the day's
                            // closure Total. For example, a Total of 480 gives 960. Other working
                            // days get no WEEKBREAK value.
                            if (dayType == DayType.Holiday || dayType == DayType.Paid)
                            {
                                query =
                                    string.Format("SELECT SUM(Total)as Total FROM CIERRE{0} WHERE Fecha='{1}' AND IdEmpleado='{2}' GROUP BY Fecha, IdEmpleado", m_companyId, EscapeSqlValue(helper.Date), EscapeSqlValue(employee.EmployeeId));
                                IDB db2 = IDB.Create(query);
                                if (db2.Read())
                                {
                                    foreach (ReportColumnInfo columnInfo in aux)
                                    {
                                        // The summed Total is taken from 1440 as it stands, so a
                                        // Total above 1440 gives a negative weekly break.
                                        helper.Add(new ReportEmployeeValue(columnInfo.Type, "WEEKBREAK", (1440 - db2.GetInt("total")).ToString()));
                                    }
                                }
                                else
                                {
                                    foreach (ReportColumnInfo columnInfo in aux)
                                    {
                                        helper.Add(new ReportEmployeeValue(columnInfo.Type, "WEEKBREAK", "1440"));
                                    }
                                }

                                // The inner reader is closed and checked for errors before the
                                // outer reader, which is still open at this point.
                                db2.CloseReader();
                                if (db2.HasErrors)
                                {
                                    throw new DatabaseConnectionErrorException(IDB.Err.Description);
                                }
                            }
                        }
                    }

                    db.CloseReader();
                    if (db.HasErrors)
                    {
                        throw new DatabaseConnectionErrorException(IDB.Err.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates every formula column for each employee day and stores the result as a Formula
        /// value. The value code is the column's Order, which is how CalculateFinalReport finds the
        /// result for its grid row.
        /// </summary>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            ReportEmployeeValue auxValue;
            ReportEmployeeBreakDown aux;

            List<ReportColumn> formulasInfo = m_columns.GetColumnsByType(ReportColumnType.Formula);

            foreach (ReportColumn column in formulasInfo)
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown helper in employee.EmployeeBreakDown)
                    {
                        // aux refers to the same breakdown day, so the Add below changes the day
                        // held by the employee.
                        aux = helper;
                        
                        auxValue = new ReportEmployeeValue();
                        auxValue.Type = ReportColumnType.Formula;
                        auxValue.Code = column.Order.ToString();
                        // The day's value list is passed in as it is, so a formula column
                        // processed later also sees the Formula values already added for earlier
                        // ones.
                        auxValue.Value = CalculateFormulaWithValues(aux.Values, column.Formula).ToString();
                        aux.Add(auxValue);
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the day's values into the formula text and evaluates the expression,
        /// returning whole minutes.
        /// </summary>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string formulaParsed = ReplaceFormulaColumnsWithValues(values, formula);
                       
            try
            {
                // Formula results are cast to whole minutes. Any evaluation error gives 0.
                return (int) FormulaParser.EvaluateExpression(formulaParsed);
            }
            catch (Exception)
            {
                // Any failure in evaluation, including an empty string from a failed substitution,
                // gives 0 instead of an exception.
                return 0;
            }
        }

        /// <summary>
        /// Runs the accrual query and adds one Accruals value per row to the matching employee's
        /// day, coded by IdAcumulador and holding the row's minutes.
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string queryAccruals;
            IDB accrualData;
            ReportEmployee auxEmployee;

            accrualData = IDB.Create();
            queryAccruals = GetQueryAccrualSelection(columns, selection);
            accrualData.Query(queryAccruals);
            while (accrualData.Read())
            {
                try
                {
                    // Rows are matched to employees by IdEmpleado. The employee list passed to the
                    // query limits the rows to employees in the selection.
                    auxEmployee = selection.Find(x => x.EmployeeId == accrualData.GetString("IdEmpleado"));

                    // The month is padded to two digits, so month 3 is stored as "03". The week
                    // and year are stored as plain numbers.
                    auxEmployee.Add(accrualData.GetString("Fecha"), accrualData.GetInt("Semana").ToString(), accrualData.GetInt("Mes").ToString().PadLeft(2, '0'),
                    accrualData.GetInt("Anho").ToString(), ReportColumnType.Accruals, accrualData.GetString("IdAcumulador"), accrualData.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException)
                {
                }
            }

            // Unlike the closure and punch readers, this reader is not checked for errors after
            // closing.
            accrualData.CloseReader();
        }

        /// <summary>
        /// Computes a running remaining-time balance per employee and accrual across the month's
        /// accrual rows. Each day's Balance value holds what is left after that day's minutes.
        /// Nothing is loaded when any starting balance query fails.
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string queryAccruals;
            ReportEmployee auxEmployee;
            List<AccrualBalance> allAllowedTimes;
            List<AccrualBalance> allAllowedTimesModified;
            AccrualBalance auxBalance;
            int auxInt;
            int index;

            if (GetAllAllowedAccrualBalance(out allAllowedTimes, columns))
            {
                // year holds the period value last seen for the current employee and accrual key.
                // TryGetValue sets it to 0 when the key is new.
                int year = 0;

                // The running balances live in this list, while allAllowedTimes keeps the starting
                // entries that a new period resets from.
                allAllowedTimesModified = new List<AccrualBalance>(allAllowedTimes);
                Dictionary<string, int> periodMarkers = new Dictionary<string, int>();

                IDB accrualData = IDB.Create();
                queryAccruals = GetQueryAccrualSelection(columns, selection);
                accrualData.Query(queryAccruals);
                
                while (accrualData.Read())
                {
                    try
                    {
                        auxEmployee = selection.Find(x => x.EmployeeId == accrualData.GetString("IdEmpleado"));
                        auxBalance = allAllowedTimesModified.Find(x => x.AccrualId == accrualData.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);


                        // The period of the balance decides which closure field marks a new
                        // period: week, month or year.
                        switch (auxBalance.Period)
                        {
                            case Period.PayrollWeek:
                                auxInt = accrualData.GetInt("Semana");
                                break;
                            case Period.Month:
                                auxInt = accrualData.GetInt("Mes");
                                break;
                            case Period.Year:
                                auxInt = accrualData.GetInt("Anho");
                                break;
                            default:
                                auxInt = 0;
                                break;
                        }

                        // When the period value changes, the balance is taken again from the
                        // original allowed-time list, so the running subtraction restarts for the
                        // new period.
                        string markerKey = auxEmployee.EmployeeId + ";" + accrualData.GetString("IdAcumulador");
                        // For example, with a Month period, a starting balance of 600 and rows of
                        // 120 and 90 in month 3: the first row finds no marker, resets to 600 and
                        // stores 480. The second row sees marker 3 unchanged and stores 390.
                        periodMarkers.TryGetValue(markerKey, out year);
                        // Periods not listed in the switch give 0. That matches the default
                        // marker, so those balances are never reset and run down across the whole
                        // result.
                        if (auxInt != year)
                        {
                            auxBalance = allAllowedTimes.Find(x => x.AccrualId == accrualData.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                            year = auxInt;
                            periodMarkers[markerKey] = auxInt;
                        }

                        // Each accrual row reduces the remaining allowed time. The remaining value
                        // is what gets stored as the daily Balance.
                        auxBalance.AllowedTime -= accrualData.GetInt("Tiempo");
                        // The entry keeps the employee and accrual ids from the row, so the
                        // FindIndex below can still find it.
                        auxBalance.EmployeeId = accrualData.GetString("IdEmpleado");
                        auxBalance.AccrualId = accrualData.GetString("IdAcumulador");

                        // A running entry that is not already in the list is appended, so later
                        // rows for the same key find it.
                        index = allAllowedTimesModified.FindIndex(x => x.AccrualId == accrualData.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);

                        if (index != -1)
                        {
                            allAllowedTimesModified[index] = auxBalance;
                        }
                        else
                        {
                            allAllowedTimesModified.Add(auxBalance);
                        }

                        // The stored Balance is the remaining time after this row.
                        // CalculateFinalReport keeps only the last day's value as the month total
                        // for balance columns.
                        auxEmployee.Add(accrualData.GetString("Fecha"), accrualData.GetInt("Semana").ToString(), accrualData.GetInt("Mes").ToString().PadLeft(2, '0'),
                        accrualData.GetInt("Anho").ToString(), ReportColumnType.Balance, accrualData.GetString("IdAcumulador"), 
                       (auxBalance.AllowedTime).ToString());
                    }
                    catch (ArgumentNullException)
                    {
                    }
                }
                accrualData.CloseReader();
            }
        }

        /// <summary>
        /// Loads the starting allowed time for every balance column into allowedTimes. It returns
        /// false as soon as one column's query reports an error, and the remaining columns are then
        /// not queried.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            // The initial value is always replaced by the period parsed from each column before it
            // is used.
            Period period = Period.Day;
            bool allAllowedDataLoaded = true;

            allowedTimes = new List<AccrualBalance>();

            // The loop condition checks the previous result, so it ends right after the first
            // failed load.
            for (int i = 0; i < columns.Count && allAllowedDataLoaded; i++)
            {
                // The value must contain a ';' followed by at least one character, or indexing
                // aux[1] and taking its first character throws.
                string[] aux = columns[i].Value.Split(';');

                // A balance column value looks like "id;period…". The first character after the
                // ';' is the period number.
                period = (Period)Conversor.StringToInt(aux[1].Substring(0, 1));

                // Loading stops at the first column whose query reports errors, and false is
                // returned.
                allAllowedDataLoaded = GetAllowedAccrualBalance(columns[i].Value, period, ref allowedTimes);
            }

            return allAllowedDataLoaded;
        }

        /// <summary>
        /// Adds one starting balance per employee profile for the accrual and period. Each balance
        /// is the profile's TiempoPermitido minus the minutes the employee already accrued earlier
        /// in the period. Returns false when the profile query reports errors.
        /// </summary>
        private bool GetAllowedAccrualBalance(string definition, Period period, ref List<AccrualBalance> allowedTimes)
        {
            bool allOK;
            IDB allowedTimeData = IDB.Create();
            // The employee filter from the settings is applied here too, so balances are only
            // loaded for employees the report can select.
            string employeeSelection = GetEmployeeSelection();
            string query;
            string accrualId;
            string[] aux = definition.Split(';');

            // The "BALA." prefix is removed to get the accrual id that is stored in the database.
            accrualId = aux[0].Replace("BALA.", string.Empty);

            // The join on e.Codigo = p.IdPerfil with Publico = 0 keeps only profiles tied to a
            // single employee. The period is compared as its integer enum value.
            query = string.Format("SELECT p.IdPerfil, p.TiempoPermitido FROM PERFILES_SALDOS{0} p " +
                                    "INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil AND p.Publico = 0 " +
                                        "WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}",
                                    m_companyId, EscapeSqlValue(accrualId), (int) period, employeeSelection);

            allowedTimeData.Query(query);
            while (allowedTimeData.Read())
            {
                // The starting allowed time is TiempoPermitido minus the minutes already accrued
                // earlier in the same period.
                AccrualBalance balance = new AccrualBalance{ EmployeeId = allowedTimeData.GetString("IdPerfil"), 
                    AllowedTime = allowedTimeData.GetInt("TiempoPermitido") - Compensation(allowedTimeData.GetString("IdPerfil"), accrualId, period), 
                    AllowedOccurences = 0, Period = period, AccrualId = accrualId};

                // Compensation runs one more query for each profile row, so the cost grows with
                // the number of matching employees. For example, TiempoPermitido 600 with 150
                // minutes already accrued gives a starting balance of 450.
                allowedTimes.Add(balance);
            }

            allowedTimeData.CloseReader();
            // Errors are read after closing the reader. Rows added before an error stay in
            // allowedTimes.
            allOK = !allowedTimeData.HasErrors;

            return allOK;
        }

        /// <summary>
        /// Gets the compensated minutes depending on the accrual period
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="accrualId"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        private int Compensation(string employeeId, string accrualId, Period period)
        {
            // Sums the accrual minutes with Fecha before the first day of the selected month,
            // limited to the current period by year, by month and year, or by week number.
            string periodClause = string.Empty;
            int compensation;
            IDB accrualClosure = IDB.Create();
            DateTime date;

            string startDate;
            string startDate2;

            // Both settings are strings and are used as they are in the period clause, but they
            // are converted to integers to build the date.
            startDate = m_settings.GetSetting("Mes").Value;
            startDate2 = m_settings.GetSetting("Anho").Value;
            
            // The date is the first day of the selected month. For example, Mes 3 gives March 1.
            // Rows with Fecha before this date are summed.
            date = new DateTime(Conversor.StringToInt(startDate2), 1, 1).AddMonths(Conversor.StringToInt(startDate) - 1);

            // For periods other than the three cases, periodClause stays empty.
            switch (period)
            {
                case Period.Year:
                    periodClause = "Anho = '" + EscapeSqlValue(startDate2) + "'";
                    break;
                case Period.Month:
                    periodClause = "Mes = '" + EscapeSqlValue(startDate) + "' AND Anho = '" + EscapeSqlValue(startDate2) + "'";
                    break;
                case Period.PayrollWeek:
                    // The week number is computed from the first day of the selected month, not
                    // from each row's date.
                    periodClause = "Semana = " + CalendarFunctions.GetYearWeek(date);
                    break;
            }

            string query =
                string.Format(
                    "SELECT SUM(TotalTiempo) TotalTiempo FROM CIERRE_ACUMULADORES{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND IdAcumulador = '{3}' AND {4}", m_companyId, EscapeSqlValue(employeeId), Conversor.DateToString(date), EscapeSqlValue(accrualId), periodClause);
            accrualClosure.Query(query);
            if (accrualClosure.Read())
            {
                // The first row of the SUM result is read. When the query returns no row,
                // compensation falls back to 0 below.
                compensation = accrualClosure.GetInt("TotalTiempo");
            }
            else
            {
                compensation = 0;
            }

            accrualClosure.CloseReader();
            // This reader is not checked for errors, so a failed query leads to the value read
            // above or 0.
            return compensation;
        }

        /// <summary>
        /// Scans a column definition string for the type letters A, C, T, S and B. It adds each
        /// letter to columnTypes with a matching code to columnCodes, and returns the operator
        /// positions found by FindOperators. columnTypes and columnCodes are filled by the method
        /// and must be created by the caller.
        /// </summary>
        private Pair[] ParseColumnDefinition(string szDef, List<string> columnCodes, List<string> columnTypes)
        {
            Pair[] FormulaOperators = FindOperators(szDef);

            char[] cColTypes = new char[] { 'A', 'C', 'T', 'S', 'B' };
            int nIdx = 0;
            // IndexOfAny finds these letters anywhere, so the scan relies on the fixed steps below
            // to jump over the rest of each token.
            while ((nIdx = szDef.IndexOfAny(cColTypes, nIdx)) != -1)
            {
                columnTypes.Add(szDef.Substring(nIdx, 1));
                // cColTypes[2] is 'T' and cColTypes[3] is 'S'. Both add an empty code because
                // their tokens carry no code.
                if (columnTypes[columnTypes.Count - 1].Equals(cColTypes[2].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    // After 'T' or 'S' the index moves past the rest of the token. For the other
                    // types, the two characters at offset 5 are read as the code.
                    nIdx += 15;
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(cColTypes[3].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    nIdx += 8;
                }
                else
                {
                     // For example, in "ACUM.12+CONC.07" the first match at index 0 gives type "A"
                     // and code "12". The index then moves to 7, the '+', and the next match is
                     // the "C" at 8 with code "07".
                     columnCodes.Add(szDef.Substring(nIdx + 5, 2));
                    nIdx += 7;
                }
               
          
            }

            return FormulaOperators;
        }

        /// <summary>
        /// Records each arithmetic operator with its character position. For example, "A+B*C" gives
        /// ('+', 1) and ('*', 3).
        /// </summary>
        private Pair[] FindOperators(string szName)
        {
            char[] cOperators = new char[] { '+', '-', '*', '/' };
            int nIdx = 0;
            List<Pair> result = new List<Pair>();
            foreach (char c in szName.ToCharArray())
            {
                if (Array.IndexOf(cOperators, c) != -1)
                {
                    result.Add(new Pair(c, nIdx));
                }
                nIdx++;
            }

            return result.ToArray();
        }

        /// <summary>
        /// Replaces a column token in the formula text with a minute value. The token is rebuilt
        /// from the type letter and code, for example type "A" and code "12" give "ACUM.12", and
        /// every occurrence is replaced.
        /// </summary>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            switch (type)
            {
                case "A":
                    type = type + "CUM." + code;
                    formula = formula.Replace(type, nVal.ToString());
                    break;
                case "C":
                    type = type + "ONC." + code;
                    formula = formula.Replace(type, nVal.ToString());
                    break;
                case "B":
                    type =  type + "ALA." + code;
                    formula = formula.Replace(type, nVal.ToString());
                    // Balance tokens also carry ";x". After the value is substituted, the ';' and
                    // the character after it are removed.
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    break;
                case "T":
                    // T and S use fixed token names, so every occurrence of that token is replaced
                    // whatever code is passed.
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    break;
                case "S":
                    // "StdHours".ToUpper() is "STDHOURS", the same code LoadClosureInfo uses for
                    // standard-hours values.
                    formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                    break;
                default:
                    // An unknown type clears the whole formula, and the ref parameter passes that
                    // empty string back to the caller.
                    formula = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Runs the payroll query and adds one Payroll value per row to the matching employee's
        /// day, coded by IdCosteConcepto and holding the row's Tiempo minutes.
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string queryPayroll;
            IDB payrollData;
            ReportEmployee auxEmployee;

            payrollData = IDB.Create();
            queryPayroll = GetQueryPayrollSelection(columns, selection);
            payrollData.Query(queryPayroll);
            while (payrollData.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == payrollData.GetString("IdEmpleado"));

                        // Month padding matches the other loaders, so the same date resolves to
                        // the same breakdown day.
                        auxEmployee.Add(payrollData.GetString("Fecha"), payrollData.GetInt("Semana").ToString(), payrollData.GetInt("Mes").ToString().PadLeft(2, '0'),
                        payrollData.GetInt("Anho").ToString(), ReportColumnType.Payroll, payrollData.GetString("IdCosteConcepto"), payrollData.GetInt("Tiempo").ToString());
                    
                }
                catch (ArgumentNullException)
                {
                }
            }

            // This reader is closed without an error check.
            payrollData.CloseReader();
        }

        /// <summary>
        /// Walks every closure row once. For each day it loads the punches and adds TOTAL, HOLIDAY
        /// and NIGHT accrual values when a punch exists, and adds STDHOURS and TATTENDANCETOTAL
        /// when those columns are requested. Each row also causes a punch query and a calendar
        /// check.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours)
        {
            CalendarManager calendar;
           
            // A single calendar instance is reused for every row instead of being created per day.
            calendar = new CalendarManager(m_companyId);
            IDB monthStatusData = IDB.Create();

            string queryClosure;
            ReportEmployee auxEmployee;
            // The query is limited to the selected employees, so every row should match an
            // employee in the list.
            queryClosure = GetQueryClosure(selection);
            monthStatusData.Query(queryClosure);
            while (monthStatusData.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == monthStatusData.GetString("IdEmpleado"));

                    // A bare date row is added only when neither standard hours nor attendance is
                    // requested. Otherwise the typed adds below create the breakdown row.
                    if (!includeStandardHours && !includeAttendance)
                    {
                        // This call creates the breakdown day with no value, so days without
                        // punches and without typed values still appear in the grid and in the
                        // break loaders.
                        auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                        monthStatusData.GetInt("Anho").ToString());
                    }

                    // The array has three slots, so GetDayPunches fills at most the first two
                    // punches. An odd count then blanks the next slot.
                    string[] punches = new string[3];
                    // The count is passed to GetDayPunches by reference, but its value is not read
                    // again in this method.
                    int nPunches = 0;
                    // This day's first punches are loaded. A "TOTAL" value of 480 is added only
                    // when at least one punch exists.
                    GetDayPunches(monthStatusData.GetString("IdEmpleado"), monthStatusData.GetString("Fecha"), ref punches, ref nPunches);
                    // A day with no punch rows leaves punches[0] null, so no TOTAL, HOLIDAY or
                    // NIGHT values are added for it.
                    if (punches[0] != null)
                    {
                        auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                            monthStatusData.GetInt("Anho").ToString(), ReportColumnType.Accruals,
                            "TOTAL", "480");

                        // Holidays also receive a "HOLIDAY" accrual of 480 minutes.
                        if(calendar.IsWorkingDay(monthStatusData.GetString("IdEmpleado"),monthStatusData.GetString("Fecha")) == Utils.DayType.Holiday)
                        {
                            // Only DayType.Holiday adds this value. Paid days do not, unlike the
                            // break logic elsewhere.
                            auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                                monthStatusData.GetInt("Anho").ToString(), ReportColumnType.Accruals,
                                "HOLIDAY", "480");
                        }
                        // Punch times are read as "HH:MM". If the second punch is earlier than the
                        // first, the shift crossed midnight, so one day is added to the end. For
                        // example, 23:00 to 02:00 becomes 23:00 to 1.02:00.
                        TimeSpan start = punches[0].ToTimeSpan(false, StringTimeStampFormat.FourDigitsWithColon);
                        // With a single punch, GetDayPunches leaves an empty string in punches[1],
                        // and that is what gets parsed as the end time here.
                        TimeSpan end = punches[1].ToTimeSpan(false, StringTimeStampFormat.FourDigitsWithColon);
                        if (end < start)
                        {
                            // For example, 23:00 to 02:00 becomes 23:00 to 1.02:00, a span of 3
                            // hours before clamping.
                            end = end.Add(new TimeSpan(1, 0, 0, 0));
                        }

                        // A day that starts before 06:00 starts in the night window opened at 22:00
                        // the day before, so it is moved a day on: 00:00 to 05:00 becomes 1.00:00
                        // to 1.05:00, which is 300 minutes.
                        if (start < new TimeSpan(6, 0, 0))
                        {
                            // Both ends move together, so the length of the span is unchanged by
                            // this shift.
                            start = start.Add(new TimeSpan(1, 0, 0, 0));
                            end = end.Add(new TimeSpan(1, 0, 0, 0));
                        }

                        // The night window runs from 22:00 on this day to 06:00 on the next
                        // (1.06:00). The start is raised to 22:00 and the end is capped at 06:00
                        // the next day.
                        if (start < new TimeSpan(22, 0, 0))
                        {
                            // For example, a day shift 08:00 to 16:00 starts at 22:00 after this
                            // step, and its end stays at 16:00.
                            start = new TimeSpan(22, 0, 0);
                        }

                        // Ends after 06:00 on the next day are capped there, so a 21:00 to 08:00
                        // shift counts 22:00 to 1.06:00, which is 480 minutes.
                        if (end > new TimeSpan(1, 6, 0, 0))
                        {
                            end = new TimeSpan(1, 6, 0, 0);
                        }

                        // Night minutes are recorded only when the clamped end is past 22:00. For
                        // example, 21:00 to 03:00 clamps to 22:00 to 1.03:00, which gives 300
                        // minutes.
                        if(end > new TimeSpan(22,0,0))
                        {
                            // The 08:00 to 16:00 example ends at 16:00, which is not past 22:00,
                            // so no NIGHT value is added. Punch times are whole minutes, so
                            // TotalMinutes has no fraction.
                            auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                                monthStatusData.GetInt("Anho").ToString(), ReportColumnType.Accruals,
                                "NIGHT", (end - start).TotalMinutes.ToString());
                        }
                        
                    }
                   

                    // Standard hours are taken from HorasEstandar, which the closure query aliases
                    // as Tiempo.
                    if (includeStandardHours)
                    {
                        // The STDHOURS code matches the token that ReplaceColumnWithValue uses for
                        // "S" columns.
                        auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                            monthStatusData.GetInt("Anho").ToString(), ReportColumnType.StandardHours,
                            "STDHOURS", monthStatusData.GetInt("Tiempo").ToString());
                    }
                    
                    // Attendance is the closure row's Total column, stored under the
                    // TATTENDANCETOTAL code.
                    if (includeAttendance)
                    {
                        auxEmployee.Add(monthStatusData.GetString("Fecha"), monthStatusData.GetInt("Semana").ToString(), monthStatusData.GetInt("Mes").ToString().PadLeft(2, '0'),
                        monthStatusData.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance,
                        "TATTENDANCETOTAL", monthStatusData.GetInt("Total").ToString());
                    }
                }
                catch (ArgumentNullException)
                {
                }
            }

            // The error check comes after the whole loop, so rows read before a failure have
            // already been added.
            monthStatusData.CloseReader();
            if (monthStatusData.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }
        }

        /// <summary>
        /// Builds a formula from two queries: its column rows from LISTADOS_FOR_COL and its
        /// expression and type from LISTADOS_FOR. It throws FormulaNotFoundException when either
        /// part is missing.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula;
            ReportFormulaColumn column;
            IDB db = IDB.Create();

            formula = new ReportFormula();
            formula.FormulaColumns = new List<ReportFormulaColumn>();

            string formulaIdParameter = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'",
                                                            m_companyId, EscapeSqlValue(formulaId));

            // HasRows is read right after the query and before the Read loop, so it reflects
            // whether any column row exists.
            db.Query(formulaIdParameter);
            // A formula with no column rows, or with no LISTADOS_FOR row, throws
            // FormulaNotFoundException.
            bool shouldThrow = !db.HasRows;
            while (db.Read())
            {
                column = new ReportFormulaColumn();

                column.Alias = db.GetString("Alias");
                column.Name = db.GetString("Nombre");
                // Tipo is stored as the name of the enum member and is parsed back to the enum.
                column.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), db.GetString("Tipo"));
                column.value = db.GetString("Valor");
            
                formula.FormulaColumns.Add(column);
            }

            db.CloseReader();

            // The same db object is reused for the header query once the column reader is closed.
            formulaIdParameter = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, EscapeSqlValue(formulaId));
            db.Query(formulaIdParameter);
            if (db.Read())
            {
                // The id string must parse as a number through ToLong. Value holds the expression
                // text with aliases that ReplaceFormulaColumnsWithValues substitutes.
                formula.FormulaId = formulaId.ToLong();
                formula.Value = db.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), db.GetString("Tipo"));
            }
            else
            {
                shouldThrow = true;
            }

            db.CloseReader();

            if (shouldThrow)
            {
                // The throw happens only after both readers are closed, so the connection is not
                // left with an open reader.
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
            }

            return formula;
        }

        /// <summary>
        /// Returns one PayrollValue per grouped payroll row, holding the summed Precio as a decimal
        /// and the employee id.
        /// </summary>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            List<PayrollValue> values;
            PayrollValue value;
            string queryPayrollValues;
            IDB db = IDB.Create();
            queryPayrollValues = GetQueryPayrollValues(columns, employees);
            values = new List<PayrollValue>();
            db.Query(queryPayrollValues);
            while (db.Read())
            {
                value = new PayrollValue();
                value.Type = ReportColumnType.Payroll;
                // Total is the SUM(Precio) alias from GetQueryPayrollValues and is read as a
                // decimal rather than as minutes.
                value.Value = db.GetDecimal("Total");
                value.EmployeeId = db.GetString("IdEmpleado");
                values.Add(value);
            }
            db.CloseReader();
            return values;
        }

        public override void InitializeReport()
        {
            // Loads the report layout from the timeCheckReport42 resource. The field names that
            // CalculateFinalReport writes must match the fields in that layout.
            m_report.Load(Resources.timeCheckReport42);
        }

        /// <summary>
        /// Runs the data pipeline in order: employee selection, basic columns, data loading with
        /// formulas, condition filtering, then writing the grid. It returns true when there are no
        /// employees. It returns false only when writing the grid throws ArgumentNullException, and
        /// other exceptions propagate.
        /// </summary>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> selection;
            List<ReportColumnInfo> columns;
            bool ok = true;

            // An empty selection skips every later step, so no rows are written for the month.
            selection = GetInitialEmployeeSelection();

            if (selection != null && selection.Count != 0)
            {
                columns = GetBasicColumns();
                if (columns.Count >= 0)
                {
                    // The selection is passed by ref, but the loaders change the employees inside
                    // it rather than replacing the list.
                    LoadDataInBasicColumns(ref selection, columns);
                    // Filtering comes after loading because the condition formula reads the loaded
                    // and formula values.
                    ApplyConditionToSelection(ref selection, columns);

                    try
                    {
                        CalculateFinalReport(selection);
                    }
                    catch (ArgumentNullException)
                    {
                        ok = false;
                    }
                }
                else
                {
                    throw new Exception(Texts.NoColumnsAdded);
                }
            }

            return ok;
        }

        /// <summary>
        /// Removes from the selection every employee whose values do not satisfy the report
        /// condition formula, applied according to the condition's range. A range not handled by
        /// the switch removes the employee.
        /// </summary>
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            ReportCondition condition;
            ReportEmployee auxEmployee;
            bool result;

            condition = m_columns.GetCondition();

            // No filtering happens when there is no condition formula.
            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty && columns != null)
            {
                // The index moves forward only for kept employees, and the loop ends when it
                // reaches the shrinking count.
                int iteratorSelection = 0;

                while (iteratorSelection < selection.Count)
                {
                    auxEmployee = selection[iteratorSelection];

                    /* Chekc every break down result */
                    switch (condition.Range)
                    {
                        // AtLeastOneRecord keeps the employee if any day's formula is positive.
                        // EveryRecord requires every day to be positive. Total evaluates the
                        // formula once on the summed monthly values.
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            result = false;
                            // The loop condition stops at the first day whose formula is positive.
                            // An employee with no breakdown days stays at false and is removed.
                            for (int iteratorBreakDown = 0; iteratorBreakDown < auxEmployee.EmployeeBreakDown.Count && result == false; iteratorBreakDown++)
                            {
                                result = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[iteratorBreakDown].Values, condition.Formula);
                            }
                            break;

                        case ReportConditionApplyRange.EveryRecord:
                            result = true;
                            // The loop stops at the first day that is not positive. An employee
                            // with no breakdown days keeps true and is kept.
                            for (int iteratorBreakDown = 0; iteratorBreakDown < auxEmployee.EmployeeBreakDown.Count && result != false; iteratorBreakDown++)
                            {
                                result = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[iteratorBreakDown].Values, condition.Formula);
                            }
                            break;

                        case ReportConditionApplyRange.Total:
                            List<ReportEmployeeValue> totalValues = new List<ReportEmployeeValue>();

                            ReportEmployeeValue auxValue;
                            int auxInt;

                            /* Create list of values */
                            for (int iteratorBreakDown = 0; iteratorBreakDown < auxEmployee.EmployeeBreakDown.Count; iteratorBreakDown++)
                            {
                                foreach(ReportEmployeeValue value in auxEmployee.EmployeeBreakDown[iteratorBreakDown].Values)
                                {
                                    try
                                    {                                      
                                        auxInt = totalValues.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                        
                                        if(iteratorSelection != -1)                            
                                        {
                                            
                                            auxValue = totalValues[auxInt];
                                            // Values are summed as whole numbers, so "90" and "30"
                                            // give "120".
                                            auxValue.Value = (value.Value.ToLong() + auxValue.Value.ToLong()).ToString();
                                            totalValues[auxInt] = auxValue;
                                        }
                                        else
                                        {
                                            throw new Exception();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // When a code/type pair is not yet in the total list, it
                                        // is added with its first value.
                                        auxValue = new ReportEmployeeValue();
                                        auxValue.Type = value.Type;
                                        auxValue.Code = value.Code;
                                        auxValue.Value = value.Value;
                                        totalValues.Add(auxValue);
                                        continue;
                                    }
                                }
                            }

                            // The formula sees one summed value per code and type, so a column
                            // with 60 minutes on each of 20 days counts as 1200.
                            result = ParseFormulaWithValues(totalValues, condition.Formula);
                            break;

                        default:
                            result = false;
                            break;
                    }

                    // The index advances only when the employee is kept, because removal shifts
                    // the next employee into the same slot.
                    if (!result)
                    {
                        // Removal is by reference, and the index stays the same, so the employee
                        // that moved into this slot is checked next.
                        selection.Remove(auxEmployee);
                    }
                    else
                    {
                        iteratorSelection++;
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the values into the formula and reports whether the result is greater than
        /// zero, as used by ApplyConditionToSelection.
        /// </summary>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string formulaParsed = ReplaceFormulaColumnsWithValues(values, formula);
            try
            {
                // A condition passes only when the evaluated expression is greater than zero. An
                // expression that cannot be parsed counts as false.
                return FormulaParser.EvaluateExpression(formulaParsed) > 0;
            }
            catch (Exception)
            {
                // An empty string from a failed substitution also ends here, so such employees
                // fail the condition.
                return false;
            }
        }

        /// <summary>
        /// Replaces each column alias in the formula text with its value from the list, expanding
        /// nested formulas from the database. For example, "X1-X2" with 480 for X1 and 60 for X2
        /// becomes "480-60".
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue auxValue;
            string result = formula.Value;
            try
            {
                string formulaAux;
                string auxString;

                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        // Nested formulas are loaded and expanded recursively, and each one
                        // replaces its alias.
                        formulaAux = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));
                        // An empty nested expansion is turned into an exception, so the catch
                        // below empties the whole outer result.
                        if (formulaAux == string.Empty)
                        {
                            throw new ArgumentNullException();
                        }
                        // Replace changes every occurrence of the alias in the text, so an alias
                        // used twice gets the same value twice.
                        result = result.Replace(column.Alias, formulaAux);
                    }
                    else
                    {
                        // A column that has no value for this day is replaced by "0".
                        auxValue = values.Find(x => x.Type == column.type && x.Code == column.value);

                        // The values are matched by both type and code, so the same code under a
                        // different type does not match.
                        if (auxValue.Value == null)
                        {
                            auxString = "0";
                        }
                        else
                        {
                            auxString = auxValue.Value;
                        }
                        result = result.Replace(column.Alias, auxString);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty string, and the caller then treats it as false or
                // 0.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Turns each employee's breakdown into ten parallel dataset rows, A to J, one per column
        /// Order. Each row holds the employee, the month, 31 day labels, 31 day cells and a month
        /// total. It writes as many rows as there are configured columns.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            List<string> values1 = new List<string>();
            List<string> values2 = new List<string>();
            List<string> values3 = new List<string>();
            List<string> values4 = new List<string>();
            List<string> values5 = new List<string>();
            List<string> values6 = new List<string>();
            List<string> values7 = new List<string>();
            List<string> values8 = new List<string>();
            List<string> values9 = new List<string>();
            List<string> values10 = new List<string>();
            int columnIndx;
            string month;
            string employeeName;

            // There are 70 field names: "Id", "Codigo" and then "1" to "68". Each row list has
            // 2+2+31+3+31+1 = 70 values.
            string[] fieldNames = new string[70];
            // The field names do not depend on the employee, so they are built once for all
            // writes.
            fieldNames[0] = "Id";
            fieldNames[1] = "Codigo";
            for (int i = 1; i <= TotalCustomColumns; i++)
            {
                fieldNames[i + 1] = i.ToString();
            }


            // The grid is indexed as [column Order - 1, day of month - 1], so each row holds one
            // column's 31 daily cells.
            string[,] punches = new string[10, 31];
            string[] totals = new string[10];
            // The totals are whole minutes per grid row. They are formatted into totals after each
            // cell.
            int[] customColumnTotal = new int[10];
            string[] days = new string[31];

            // The dataset is started once before the employee loop, so all employees' rows go into
            // the same dataset.
            m_reportDataSet.Start();

            DateTime date;
            foreach (ReportEmployee employee in employeeSelection)
            {
                values1.Clear();
                values2.Clear();
                values3.Clear();
                values4.Clear();
                values5.Clear();
                values6.Clear();
                values7.Clear();
                values8.Clear();
                values9.Clear();
                values10.Clear();
               
                month = string.Empty;
                employeeName = employee.Name + " " + employee.Surname;

                // All per-employee arrays are reset so that values from the previous employee do
                // not appear in this one's rows.
                Array.Clear(customColumnTotal, 0, customColumnTotal.Length);
                ClearArray(ref days, string.Empty);
                ClearArray(ref totals, "0");
                ClearArray(ref punches, string.Empty);

                foreach (ReportEmployeeBreakDown breakDown in employee.EmployeeBreakDown)
                {
                    // The month shown is the one from the last breakdown day processed for the
                    // employee.
                    month = breakDown.Month;
                    nPunchesDisplayed = 0;

                    // The day of the month selects the grid column, from 0 to 30.
                    columnIndx = Conversor.StringToDate(breakDown.Date).Day - 1;
                    // The date is parsed again here. The same day index is used for the label and
                    // the cell.
                    date = Conversor.StringToDate(breakDown.Date);
                    // For example, a Monday the 5th gets the label "05 po".
                    days[columnIndx] = date.Day.ToString().PadLeft(2, '0') + " " + GetCroatianDayOfWeek(date.DayOfWeek);

                    string value;

                    int index;
                    // Every configured column is visited on every day, so a day missing a column
                    // still gets a "0" entry in the totals.
                    foreach (ReportColumn column in m_columns.GetColumns())
                    {
                        try
                        {
                            string columnId;

                            if (column.Info.Type != ReportColumnType.Formula)
                            {
                                // Balance values carry ";period", so only the id before the ';' is
                                // matched. Formula values are matched by the column order.
                                columnId = column.Info.Value.Split(';')[0];
                            }
                            else
                            {
                                // The order number is the code AddFormulasToSelection gives to
                                // formula results, so this is how they are found again.
                                columnId = column.Order.ToString();
                            }

                            // First throws when no value matches, and the catch then uses "0".
                            value = breakDown.Values.First(x => x.Code == columnId && x.Type == column.Info.Type).Value;
                        }
                        catch (Exception)
                        {
                            // A day without a value for the column counts as "0".
                            value = "0";
                        }

                        // Column.Order is 1-based and is assumed to be between 1 and 10 to index
                        // the 10-row grid.
                        index = column.Order - 1;

                        try
                        {
                            // A value that does not parse as a long leaves the cell as the empty
                            // string set by ClearArray.
                            punches[index, columnIndx] = Conversor.MinutesToTimeString(long.Parse(value));
                        }
                        catch (Exception)
                        {
                        }

                        // Balances keep only the latest day's value, because they are running
                        // remainders. Other column types are summed over the month.
                        if (column.Info.Type == ReportColumnType.Balance || column.Info.Type == ReportColumnType.InitialBalance)
                        {
                            customColumnTotal[index] = value.ToInt();
                        }
                        else
                        {
                            customColumnTotal[index] += value.ToInt();
                        }

                        // The total string is rebuilt after every cell, so it always matches the
                        // latest running sum.
                        totals[index] = Conversor.MinutesToTimeString(customColumnTotal[index]);

                        // Zero minutes are shown as an empty cell, not as "00:00".
                        if (punches[index, columnIndx] == "00:00")
                        {
                            // An empty cell here also keeps empty days blank in the printed grid.
                            punches[index, columnIndx] = string.Empty;
                        }
                    }
                }

                for (int i = 0; i < totals.Length; i++)
                {
                    if (totals[i] == "00:00")
                    {
                        totals[i] = string.Empty;
                    }
                }

                // First Columns
                values1.Add("0");
                // Every row starts with the same "0" in the Id field.
                values2.Add("0");
                values3.Add("0");
                values4.Add("0");
                values5.Add("0");
                values6.Add("0");
                values7.Add("0");
                values8.Add("0");
                values9.Add("0");
                values10.Add("0");

                // Add employee data
                values1.Add(employee.EmployeeId);
                // Only row A carries the employee id in the Codigo field, and the other rows leave
                // it blank.
                values2.Add(String.Empty);
                values3.Add(String.Empty);
                values4.Add(String.Empty);
                values5.Add(String.Empty);
                values6.Add(String.Empty);
                values7.Add(String.Empty);
                values8.Add(String.Empty);
                values9.Add(String.Empty);
                values10.Add(String.Empty);

                // Add month name
                values1.Add(month);
                // The month string fills field positions two and three of every row.
                values2.Add(month);
                values3.Add(month);
                values4.Add(month);
                values5.Add(month);
                values6.Add(month);
                values7.Add(month);
                values8.Add(month);
                values9.Add(month);
                values10.Add(month);

                // Repeat month name
                values1.Add(month);
                values2.Add(month);
                values3.Add(month);
                values4.Add(month);
                values5.Add(month);
                values6.Add(month);
                values7.Add(month);
                values8.Add(month);
                values9.Add(month);
                values10.Add(month);

                // Add Days names
                for (int i = 0; i < 31; i++)
                {
                    // The same 31 day labels go into every row, so each row can be printed with
                    // its own header.
                    values1.Add(days[i]);
                    values2.Add(days[i]);
                    values3.Add(days[i]);
                    values4.Add(days[i]);
                    values5.Add(days[i]);
                    values6.Add(days[i]);
                    values7.Add(days[i]);
                    values8.Add(days[i]);
                    values9.Add(days[i]);
                    values10.Add(days[i]);
                }

                // Add employee data
                values1.Add(employee.EmployeeId);
                // The employee id is written again after the day labels, in every row.
                values2.Add(employee.EmployeeId);
                values3.Add(employee.EmployeeId);
                values4.Add(employee.EmployeeId);
                values5.Add(employee.EmployeeId);
                values6.Add(employee.EmployeeId);
                values7.Add(employee.EmployeeId);
                values8.Add(employee.EmployeeId);
                values9.Add(employee.EmployeeId);
                values10.Add(employee.EmployeeId);

                // Add employee name
                values1.Add(employeeName);
                // Only row A gets the employee name, and the other rows get an empty cell.
                values2.Add(String.Empty);
                values3.Add(String.Empty);
                values4.Add(String.Empty);
                values5.Add(String.Empty);
                values6.Add(String.Empty);
                values7.Add(String.Empty);
                values8.Add(String.Empty);
                values9.Add(String.Empty);
                values10.Add(String.Empty);

                // Add column letter to each row
                values1.Add("A");
                // Each row's letter matches the legend names that SetLocalizedText sets from the
                // column list.
                values2.Add("B");
                values3.Add("C");
                values4.Add("D");
                values5.Add("E");
                values6.Add("F");
                values7.Add("G");
                values8.Add("H");
                values9.Add("I");
                values10.Add("J");

                // Add daily values
                for (int i = 0; i < 31; i++)
                {
                    // Row n takes grid row n - 1, which holds the values of the column with Order
                    // n.
                    values1.Add(punches[0, i]);
                    values2.Add(punches[1, i]);
                    values3.Add(punches[2, i]);
                    values4.Add(punches[3, i]);
                    values5.Add(punches[4, i]);
                    values6.Add(punches[5, i]);
                    values7.Add(punches[6, i]);
                    values8.Add(punches[7, i]);
                    values9.Add(punches[8, i]);
                    values10.Add(punches[9, i]);
                }

                // Add totals
                values1.Add(totals[0]);
                // The totals at index 0 to 9 go into rows A to J, in the same Order mapping as the
                // cells.
                values2.Add(totals[1]);
                values3.Add(totals[2]);
                values4.Add(totals[3]);
                values5.Add(totals[4]);
                values6.Add(totals[5]);
                values7.Add(totals[6]);
                values8.Add(totals[7]);
                values9.Add(totals[8]);
                values10.Add(totals[9]);

                // One dataset row is written per configured column, from row A up to row J.
                int cantColumns = m_columns.GetColumns().Count;
                // Write
                if (cantColumns >= 1)
                {
                    // Each write passes the same 70 field names with a row's 70 values.
                    m_reportDataSet.Write(fieldNames, values1.ToArray());
                }
                if (cantColumns >= 2)
                {
                    // Row B is written only when at least two columns are configured. The checks
                    // below follow the same pattern up to ten.
                    m_reportDataSet.Write(fieldNames, values2.ToArray());
                }
                if (cantColumns >= 3)
                {
                    m_reportDataSet.Write(fieldNames, values3.ToArray());
                }
                if (cantColumns >= 4)
                {
                    m_reportDataSet.Write(fieldNames, values4.ToArray());
                }
                if (cantColumns >= 5)
                {
                    m_reportDataSet.Write(fieldNames, values5.ToArray());
                }
                if (cantColumns >= 6)
                {
                    m_reportDataSet.Write(fieldNames, values6.ToArray());
                }
                if (cantColumns >= 7)
                {
                    m_reportDataSet.Write(fieldNames, values7.ToArray());
                }
                if (cantColumns >= 8)
                {
                    m_reportDataSet.Write(fieldNames, values8.ToArray());
                }
                if (cantColumns >= 9)
                {
                    m_reportDataSet.Write(fieldNames, values9.ToArray());
                }
                if (cantColumns >= 10)
                {
                    m_reportDataSet.Write(fieldNames, values10.ToArray());
                }
            }
        }

        /// <summary>
        /// Returns a two-letter day label for the day-label cells. Every DayOfWeek value has a
        /// case, so the default is not reached by valid input.
        /// </summary>
        private string GetCroatianDayOfWeek(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "po";
                case DayOfWeek.Tuesday:
                    return "ut";
                case DayOfWeek.Wednesday:
                    return "sr";
                case DayOfWeek.Thursday:
                    return "če";
                case DayOfWeek.Friday:
                    return "pe";
                case DayOfWeek.Saturday:
                    return "su";
                case DayOfWeek.Sunday:
                    return "ne";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the employee's IdUbicacion, or an empty string when no EMPLEADOS row has that
        /// code. A query error throws DatabaseConnectionErrorException.
        /// </summary>
        private string GetDepartmentCodeFromEmployee(string employeeId)
        {
            string departamentQuery;
            IDB db;
            string departmentCode = string.Empty;

            departamentQuery = string.Format("SELECT IdUbicacion FROM EMPLEADOS{0} WHERE Codigo='{1}'", m_companyId, EscapeSqlValue(employeeId));
            db = IDB.Create(departamentQuery);

            if (db.Read())
            {
                departmentCode = db.GetString("IdUbicacion");
            }

            db.CloseReader();
            if (db.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return departmentCode;
        }
        
        /// <summary>
        /// Sets every element of the array to the given value. CalculateFinalReport uses it to
        /// reset the day labels to empty and the totals to "0".
        /// </summary>
        private void ClearArray(ref string[] array, string value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }

        /// <summary>
        /// Fills both dimensions of the grid, so all 10 by 31 cells start empty for each employee.
        /// </summary>
        private void ClearArray(ref string[,] array, string value)
        {
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    array[i, j] = value;
                }
            }
        }

        /// <summary>
        /// Reads the employee's punches for the date from FICHAJES by FechaValor, ordered by Fecha
        /// and Hora. It fills at most punches.Length - 1 slots and raises colsDisplayed to the
        /// count when the count is larger. It returns true when the query had no errors.
        /// </summary>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int colsDisplayed)
        {
            IDB reader = IDB.Create();
            string query;
            int nPunches = 0;

            // Filtering on FechaValor rather than Fecha means punches are grouped by the day they
            // count for.
            query = string.Format("SELECT Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} WHERE FechaValor = '{1}' AND IdEmpleado = '{2}' ORDER BY Fecha, Hora ASC", m_companyId, EscapeSqlValue(date), EscapeSqlValue(employeeId));
            reader.Query(query);
            // The loop stops at punches.Length - 1, so one slot is always left free for the blank
            // that pads an odd count.
            for (; reader.Read() && nPunches < punches.Length - 1; nPunches++)
            {
                // With three slots the loop stops after two punches, so a day with four punches
                // only shows the first pair.
                punches[nPunches] = Conversor.ToDBTimeFormat(reader.GetString("Hora"), false);
            }
            reader.CloseReader();

            // An odd number of punches leaves an unpaired entry. An empty string is appended so
            // that later code sees an in/out pair.
            if (nPunches % 2 == 1)
            {
                punches[nPunches] = string.Empty;
                nPunches++;
            }

            // colsDisplayed keeps the highest count seen across calls, because it is only ever
            // raised.
            if (nPunches > colsDisplayed)
            {
                colsDisplayed = nPunches;
            }
            // Errors are checked after the reader is closed, and the punches already read stay in
            // the array.
            return !reader.HasErrors;
        }

        /// <summary>
        /// Writes one "UKUPNO:" totals row with the employee id, 68 formatted column totals, the
        /// "99999999" value and the employee name. It then zeroes the totals. customColumnTotal
        /// needs at least TotalCustomColumns entries, and fields must match the 76 values written.
        /// </summary>
        private void InsertTotals(string employeeId, string currentDate, string employeeName, List<string> values, int[] customColumnTotal, string[] fields)
        {
            values.Clear();

            values.Add("0");
            values.Add(employeeId);
            values.Add("UKUPNO:");

            values.Add(string.Empty);

            values.Add(string.Empty);

            // One total is written for each of the 68 custom columns, and the totals are then
            // reset for the next employee.
            for (int i = 0; i < TotalCustomColumns; i++)
            {
                    // Each total is formatted from minutes in the same way as the day cells.
                    values.Add(Conversor.MinutesToTimeString(customColumnTotal[i]));
            }

            values.Add("99999999");
            values.Add(employeeName);

            values.Add(string.Empty);


            // The row is written before the totals are reset, so the values written are the ones
            // accumulated so far.
            m_reportDataSet.Write(fields, values.ToArray());
            for (int i = 0; i < TotalCustomColumns; i++)
            {
                customColumnTotal[i] = 0;
            }
        }

        /// <summary>
        /// Sets the header texts in order: the company description first, then the base texts, then
        /// legends A to J from the column names, then the month range. The legends follow each
        /// column's position in GetColumns(), while grid rows follow each column's Order.
        /// </summary>
        protected override void SetLocalizedText()
        {
            GetCompanyDescriptionFromDatabase();

            base.SetLocalizedText();

            List<ReportColumn> columns;
            int columnQuantity;

            columns = m_columns.GetColumns();
            // A null column list counts as zero columns, so no legend is set.
            columnQuantity = columns != null ? columns.Count : 0;

            if (columnQuantity >= 1)
            {
                m_report["LegendA"] = columns[0].Name;
            }
            if (columnQuantity >= 2)
            {
                m_report["LegendB"] = columns[1].Name;
            }
            if (columnQuantity >= 3)
            {
                m_report["LegendC"] = columns[2].Name;
            }
            if (columnQuantity >= 4)
            {
                m_report["LegendD"] = columns[3].Name;
            }
            if (columnQuantity >= 5)
            {
                m_report["LegendE"] = columns[4].Name;
            }
            if (columnQuantity >= 6)
            {
                m_report["LegendF"] = columns[5].Name;
            }
            if (columnQuantity >= 7)
            {
                m_report["LegendG"] = columns[6].Name;
            }
            if (columnQuantity >= 8)
            {
                m_report["LegendH"] = columns[7].Name;
            }
            if (columnQuantity >= 9)
            {
                m_report["LegendI"] = columns[8].Name;
            }
            if (columnQuantity >= 10)
            {
                m_report["LegendJ"] = columns[9].Name;
            }
            // Date range

            DateTime start, end;
            int year, month;
            SingleReportSetting yearSetting;

            yearSetting = m_settings.GetSetting("Anho");
            // ToInt on the settings feeds the DateTime constructor below. A month outside 1 to 12
            // makes that constructor throw ArgumentOutOfRangeException.
            year = yearSetting.Value.ToInt();
            month = m_settings.GetSetting("Mes").Value.ToInt();

            // The legend shows the full selected month as "dd.MM.yyyy - dd.MM.yyyy".
            start = new DateTime(year, month, 1);
            // DaysInMonth gives the last day, for example 30 for month 4.
            end = new DateTime(year, month, DateTime.DaysInMonth(year, month));

            // For month 4 the legend reads "01.04.yyyy - 30.04.yyyy", with the selected year.
            m_report["Month"] = string.Format("{0} - {1}", start.ToString("dd.MM.yyyy"), end.ToString("dd.MM.yyyy"));

        }

        protected override void RelocateControlsWithOrientation()
        {
            // The date, time and page number labels are aligned to the right edge of the page.
            this.m_report.CompiledReport.GetComponentByName("TextToday").Left = this.PageWidth - this.m_report.CompiledReport.GetComponentByName("TextToday").Width;
            // This line uses TextToday's new Left, so TextToday must move first. TextPrintDate
            // ends where TextToday starts.
            this.m_report.CompiledReport.GetComponentByName("TextPrintDate").Left = m_report.CompiledReport.GetComponentByName("TextToday").Left - this.m_report.CompiledReport.GetComponentByName("TextPrintDate").Width;
            // TextTime takes TextToday's Left, so the two labels share a left edge.
            this.m_report.CompiledReport.GetComponentByName("TextTime").Left = m_report.CompiledReport.GetComponentByName("TextToday").Left;
            // TextPrintTime takes TextPrintDate's new Left, so TextPrintDate must be placed before
            // it.
            this.m_report.CompiledReport.GetComponentByName("TextPrintTime").Left = this.m_report.CompiledReport.GetComponentByName("TextPrintDate").Left;
            // The page number is aligned to the right edge on its own, not relative to the other
            // labels.
            this.m_report.CompiledReport.GetComponentByName("TextPageNumber").Left = this.PageWidth - this.m_report.CompiledReport.GetComponentByName("TextPageNumber").Width;
        }

        /// <summary>
        /// Sets portrait orientation, renders the report and returns the fixed width 27.7.
        /// </summary>
        public override double RedrawReport()
        {
            double width = 0;
            width = 27.7;
            
            // The orientation is set before Render, so the rendered pages use portrait layout.
            SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
            this.m_report.Render();

            return width;
        }

        #endregion
    }
}
