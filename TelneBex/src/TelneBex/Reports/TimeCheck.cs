/*
 * Produces a monthly time-check report per employee from closure data. Employees with closure days
 * in the selected month and year are loaded first. Accrual, balance, payroll, standard-hour and
 * attendance values are then attached to each employee's per-day breakdowns, formula columns are
 * computed from those values, and an optional condition removes employees. PrepareReportData
 * drives this order, and CalculateFinalReport writes one dataset row per breakdown plus a totals
 * row per employee. Filter values come from m_settings and are spliced into SQL text through
 * EscapeSql, and each column's Order fixes its output slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorreTra.Reports;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using System.Web.UI;
using BD;
using DB.Exceptions;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using Utils;
using ZallaTec;
using TelneBex.Properties;
using TelneBex.Idioma;

namespace TelneBex.Reports
{
    public class TimeCheck : GeneralReport
    {
        /// <summary>
        /// Number of configurable report columns. It sizes the per-column buffers and fixes the 18
        /// value slots between the punch cells and the trailing date and name cells of every
        /// dataset row.
        /// </summary>
        private const int TotalCustomColumns = 18;
        private string[] m_columnas;
        private string[] m_columnKeys;
        /// <summary>
        /// One entry per configurable column, built in the constructor with an empty Data and a
        /// DbField name.
        /// </summary>
        private List<CustomColumn> m_customColumns;
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();

        /// <summary>
        /// Fixed length used by the constructor to allocate ViewCols.
        /// </summary>
        public int ColumnCount
        {
            get { return 21; }
        }

        #region Constructor
        /// <summary>
        /// Allocates the per-column buffers before the saved column layout and the report template
        /// are loaded, so every array exists before any column data is read.
        /// </summary>
        public TimeCheck(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
        {

            m_columnas = new string[TimeCheck.TotalCustomColumns];
            m_columnKeys = new string[TimeCheck.TotalCustomColumns];
            ViewCols = new bool[ColumnCount];
            m_customColumns = new List<CustomColumn>();
            // DbField names run from Parametro5 to Parametro22: counter 0 gives 0 + 5 = 5, and
            // counter 17 gives 22.
            for (int counter = 0; counter < TotalCustomColumns; counter++)
                m_customColumns.Add(new CustomColumn { Data = string.Empty, DbField = "Parametro" + (counter + 5).ToString() });

            // The column model is built for this company and owner and then filled from the saved
            // layout of reportId, which GetBasicColumns and CalculateFinalReport read later.
            m_columns = new CroatianColumnModel(companyId, m_ownerId);
            m_columns.LoadColumnsFromReport(reportId);
            m_reportType = EnumReports.TimeCheck;
            m_report.Load(Resources.timeCheckReport);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Saves header data, filters and columns in that order. Each step runs only if the
        /// previous one succeeded, and the outcome decides a single commit or rollback at the end.
        /// </summary>
        public override bool SaveReport()
        {
            bool success;
            IDB instance;

            // A new report gets its id from the current tick count, so the id is a numeric string
            // generated here rather than read back from the database.
            bool isNew = string.IsNullOrEmpty(m_reportId);
            if (isNew)
                m_reportId = DateTime.Now.Ticks.ToString();

            // All three save steps work through this one instance, which is committed or rolled
            // back once below.
            instance = IDB.Create();

            success = SaveGeneralReportData(instance, isNew);

            if (success)
                success = SaveFilters(instance, isNew);

            if (success)
                success = SaveColumns(instance, isNew);

            if (success)
                instance.CommitTransaction();
            else
                instance.RollbackTransaction();
            // On failure the generated id is dropped again, so a later attempt is still treated as
            // a new report.
            if (!success && isNew)
                m_reportId = null;

            return success;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example it's
        /// becomes it''s. Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists each employee that has at least one closure row in the selected month and year
        /// whose TipoDia is not 'D', joined to EMPLEADOS for name, location, centre and NIF. The
        /// filter text from GetEmployeeSelection starts with AND and uses the alias e, which this
        /// query provides.
        /// </summary>
        protected override string GetQueryEmployeesFromClosure()
        {
            string condicion = GetEmployeeSelection();
            string query = string.Format("SELECT DISTINCT c.IdEmpleado, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, e.NIF " +
                "FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo " +
                "WHERE c.TipoDia <> 'D' AND c.Mes = '{1}' AND c.Anho = '{2}' {3} ORDER BY c.IdEmpleado ASC",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), condicion);
            return query;
        }

        /// <summary>
        /// Builds the extra WHERE text for the employee range, department and centre settings, and
        /// a setting that is empty or All adds nothing. For example, Desde 100 with Hasta None
        /// gives AND e.Codigo = '100', while Desde 100 with Hasta 200 gives AND e.Codigo &gt;=
        /// '100' AND e.Codigo &lt;= '200'. Codes are compared as quoted strings.
        /// </summary>
        protected override string GetEmployeeSelection()
        {
            List<string> elementos = new List<string>();
            string desde, hasta, departamento, centro;

            desde = m_settings.GetSetting("Desde").Value;
            hasta = m_settings.GetSetting("Hasta").Value;
            departamento = m_settings.GetSetting("Departamento").Value;
            centro = m_settings.GetSetting("Centro").Value;

            if (!string.IsNullOrEmpty(desde) && desde != "All")
            {
                // A Hasta that is empty or None means a single employee rather than a range.
                if (string.IsNullOrEmpty(hasta) || hasta == "None")
                    elementos.Add("e.Codigo = '" + EscapeSql(desde) + "'");
                else
                    elementos.Add("e.Codigo >= '" + EscapeSql(desde) + "' AND e.Codigo <= '" + EscapeSql(hasta) + "'");
            }

            if (!string.IsNullOrEmpty(departamento) && departamento != "All")
            {
                elementos.Add("e.IdUbicacion = '" + EscapeSql(departamento) + "'");
            }

            if (!string.IsNullOrEmpty(centro) && centro != "All")
            {
                elementos.Add("e.IdCentro = '" + EscapeSql(centro) + "'");
            }

            // With no filters an empty string is returned, so callers can append the result after
            // their own conditions without checking it.
            if (elementos.Count > 0)
            {
                return "AND " + string.Join(" AND ", elementos.ToArray());
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Turns the employees into a comma-separated list of quoted ids for an IN clause; for A1
        /// and B2 the loop builds 'A1','B2', and the trailing comma is cut. An empty list yields an
        /// empty string, which the query builders check before adding IN.
        /// </summary>
        protected override string GetWhereClauseEmployeeId(List<ReportEmployee> employees)
        {
            string condicion = string.Empty;
            foreach (ReportEmployee x in employees)
                condicion += string.Format("'{0}',", EscapeSql(x.EmployeeId));
            if (!string.IsNullOrEmpty(condicion))
                condicion = condicion.Substring(0, condicion.Length - 1);
            return condicion;
        }

        /// <summary>
        /// Builds the quoted id list for IdAcumulador or IdCosteConcepto filters. Balance column
        /// values carry extra data after a semicolon, so only the part before the first ';' is used
        /// for them; other types use the whole value.
        /// </summary>
        protected override string GetWhereClauseColumnId(List<ReportColumnInfo> columns)
        {
            string condicion = string.Empty;
            foreach (ReportColumnInfo x in columns)
                if (x.Type == ReportColumnType.Balance)
                    condicion += string.Format("'{0}',", EscapeSql(x.Value.Split(new char[] { ';' })[0]));
                else
                    condicion += string.Format("'{0}',", EscapeSql(x.Value));

            condicion = condicion.Substring(0, condicion.Length - 1);
            return condicion;
        }

        /// <summary>
        /// Reads accrual totals per employee, day and accumulator for the selected month and year
        /// from CIERRE_ACUMULADORES, ordered by employee and then date. The employee IN clause is
        /// left out when the id list is empty, and plantilla is always empty, so {5} adds nothing.
        /// </summary>
        protected override string GetQueryAccrualSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string consulta, colCondicion, empCondicion, plantilla;
            colCondicion = GetWhereClauseColumnId(columns);
            empCondicion = GetWhereClauseEmployeeId(employees);
            plantilla             = string.Empty;

            string condicion;
            if (string.IsNullOrEmpty(empCondicion))
                condicion = string.Empty;
            else
                condicion = string.Format(" AND IdEmpleado IN ({0})", empCondicion);

            consulta = string.Format("SELECT DISTINCT IdEmpleado, TotalTiempo AS Tiempo, Semana, Mes, Anho, IdAcumulador, Fecha FROM " +
                "CIERRE_ACUMULADORES{0} WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdAcumulador IN ({4}){5} " +
                "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdAcumulador, TotalTiempo ORDER BY IdEmpleado, Fecha ASC",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), condicion, colCondicion, plantilla);
            return consulta;
        }

        /// <summary>
        /// Same shape as the accrual query, but reads time per payroll concept from CIERRE_COSTES,
        /// filtered by IdCosteConcepto.
        /// </summary>
        protected override string GetQueryPayrollSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string consulta, colCondicion, empCondicion, plantilla;
            colCondicion = GetWhereClauseColumnId(columns);
            empCondicion = GetWhereClauseEmployeeId(employees);

            plantilla = string.Empty;
            string condicion;
            if (string.IsNullOrEmpty(empCondicion))
                condicion = string.Empty;
            else
                condicion = string.Format(" AND IdEmpleado IN ({0})", empCondicion);

            consulta = string.Format("SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho FROM " +
                "CIERRE_COSTES{0} WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdCosteConcepto IN ({4}){5} " +
                "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdCosteConcepto, Tiempo ORDER BY IdEmpleado, Fecha ASC",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), condicion, colCondicion, plantilla);
            return consulta;
        }

        /// <summary>
        /// Returns one row per closure day of the month for the chosen employees and skips TipoDia
        /// 'D' in the same way as the employee query. Total and HorasEstandar (as Tiempo) feed the
        /// attendance and standard-hours values.
        /// </summary>
        protected override string GetQueryClosure(List<ReportEmployee> employees)
        {
            string consulta, empCondicion, plantilla;
            empCondicion = GetWhereClauseEmployeeId(employees);
            plantilla = string.Empty;

            string condicion;
            if (string.IsNullOrEmpty(empCondicion))
                condicion = string.Empty;
            else
                condicion = string.Format(" AND IdEmpleado IN ({0})", empCondicion);
            consulta = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho, Total, HorasEstandar AS Tiempo FROM CIERRE{0} " +
                "WHERE Mes = '{1}' AND Anho = '{2}' AND TipoDia <> 'D'{3}{4} ORDER BY IdEmpleado, Fecha",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), condicion, plantilla);
            return consulta;
        }

        /// <summary>
        /// Sums Precio per employee, date, concept and time from CIERRE_COSTES for the given Mes
        /// and concepts, ordered by employee.
        /// </summary>
        protected override string GetQueryPayrollValues(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string columnaCondicion, empCondicion, consulta, plantilla;

            empCondicion = GetWhereClauseEmployeeId(employees);
            columnaCondicion = GetWhereClauseColumnId(columns);

            string condicion;
            if (string.IsNullOrEmpty(empCondicion))
                condicion = string.Empty;
            else
                condicion = string.Format(" AND IdEmpleado IN ({0})", empCondicion);

            plantilla = string.Empty;
            consulta = string.Format("SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho, SUM(Precio) Total FROM CIERRE_COSTES{0} WHERE Mes = '{1}' {2} " +
                "AND IdCosteConcepto IN ({3}) GROUP BY IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho ORDER BY IdEmpleado",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), condicion, columnaCondicion, plantilla);
            return consulta;
        }

        /// <summary>
        /// Runs the employee query and keeps only employees that Privileges.CanSeeEmployee allows
        /// for their id, location and centre. Each kept employee starts with an empty breakdown
        /// list that the loaders fill later.
        /// </summary>
        protected override List<ReportEmployee> GetInitialEmployeeSelection()
        {
            string query;
            List<ReportEmployee> employeeSelection;
            IDB instance = IDB.Create();
            employeeSelection = new List<ReportEmployee>();

            query = GetQueryEmployeesFromClosure();

            instance.Query(query);
            while (instance.Read())
            {
                if (Privileges.CanSeeEmployee(instance.GetString("IdEmpleado"),
                    instance.GetString("IdUbicacion"), instance.GetString("IdCentro")))
                {
                    var employee = new ReportEmployee
                    {
                        Surname = instance.GetString("Apellidos"),
                        Name = instance.GetString("Nombre"),
                        EmployeeId = instance.GetString("IdEmpleado"),
                        NIF = instance.GetString("NIF"),
                        EmployeeBreakDown = new List<ReportEmployeeBreakDown>()
                    };

                    employeeSelection.Add(employee);
                }
            }
            instance.CloseReader();
            // Errors are checked after the reader is closed and raised as
            // DatabaseConnectionErrorException, so a failed query does not come back as an empty
            // selection.
            if (instance.HasErrors)
                throw new DatabaseConnectionErrorException(IDB.Err.Description);

            return employeeSelection;
        }

        /// <summary>
        /// Flattens the report's column layout into the distinct source columns that need data. A
        /// formula column contributes the columns it refers to, including those of nested formulas,
        /// and other columns are added once per Type and Value pair. Columns of type None are
        /// ignored.
        /// </summary>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> columns;
            List<ReportColumnInfo> columnInfo = new List<ReportColumnInfo>();

            //recogemos las columnas
            columns = m_columns.GetColumns();

            if (columns != null)
            {
                foreach (ReportColumn column in columns)
                {
                    //si la columna es de tipo formula, añadimos sus elementos a la lista
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        var localFormulaColumns = GetColumnsFromFormula(column.Formula);
                        // A formula whose nested formula cannot be loaded comes back as null and
                        // adds nothing here.
                        if (localFormulaColumns != null)
                        {
                            foreach (ReportColumnInfo information in localFormulaColumns)
                            {
                                if (!columnInfo.Contains(information))
                                    columnInfo.Add(information);
                            }
                        }
                    }
                    else if (column.Info.Type != ReportColumnType.None
                        && !(columnInfo.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value)))
                    {
                        //añadimos la columna normal
                        var localColumn = new ReportColumnInfo() { Value = column.Info.Value, Type = column.Info.Type };
                        columnInfo.Add(localColumn);
                    }
                }
            }
            return columnInfo;
        }

        /// <summary>
        /// Recupera las columnas usadas para configurar una formula
        /// </summary>
        /// <param name="formula">formula utilizado para extraer las columnas</param>
        /// <returns>retorna nulo si no se ha encontrado alguna formula o error, si no, retorna una lista con los elementos</returns>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            ReportFormula localFormula;//formula local en caso de que en esta formula se utilice otra formula
            List<ReportColumnInfo> localFormulaColumns;//columnas de alguna formula
            List<ReportColumnInfo> columnInfo = new List<ReportColumnInfo>();
            // Any FormulaNotFoundException ends in the catch below, whether it comes from
            // LoadFormulaFromDatabase or from a nested level that returned null. The caller then
            // gets null rather than a partial list.
            try
            {
                foreach (ReportFormulaColumn columnInfoFormula in formula.FormulaColumns)
                {
                    if (columnInfoFormula.type == ReportColumnType.Formula)
                    {
                        //si se encuentra una formula en la formula del listado
                        //se carga y se buscan las columnas de esta
                        localFormula = LoadFormulaFromDatabase(columnInfoFormula.value);
                        localFormulaColumns = GetColumnsFromFormula(localFormula);
                        if (localFormulaColumns == null)
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
                        else
                        {
                            foreach (ReportColumnInfo information in localFormulaColumns)
                            {
                                if (!columnInfo.Contains(information))
                                    columnInfo.Add(information);
                            }
                        }
                    }
                    else
                    {
                        //si no es ninguna formula, añadimos el elemento a la lista
                        var localColumn = new ReportColumnInfo(columnInfoFormula.type, columnInfoFormula.value);
                        if (!columnInfo.Contains(localColumn))
                            columnInfo.Add(localColumn);
                    }
                }
            }
            catch (FormulaNotFoundException)
            {
                columnInfo.Clear();
                columnInfo = null;
            }
            return columnInfo;
        }

        /// <summary>
        /// Fills the employees' breakdowns in a fixed order: accruals, balances, payroll, then
        /// closure days, and formulas last. Formulas must come last because their values are
        /// computed from the values already attached to each breakdown.
        /// </summary>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<ReportColumnInfo> specificColumns;
            //cargar los datos de las acumulaciones que incluimos en la inspección
            specificColumns = columns.Where(column => column.Type == ReportColumnType.Accruals).ToList();
            if (specificColumns != null && specificColumns.Count > 0)
                LoadAccrualsIntoSelection(ref selection, specificColumns);

            //cargar los datos de los saldos que incluimos en la insepección
            specificColumns = columns.Where(column => column.Type == ReportColumnType.Balance || column.Type == ReportColumnType.InitialBalance).ToList();
            if (specificColumns != null && specificColumns.Count > 0)
                LoadBalancesIntoSelection(ref selection, specificColumns);

            //cargar los datos de los salarios que incluimos en la insepección
            specificColumns = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            if (specificColumns != null && specificColumns.Count > 0)
                LoadPayRollIntoSelection(ref selection, specificColumns);

            //comprobamos si se incluye el campo 
            specificColumns = columns.Where(column => column.Type == ReportColumnType.StandardHours).ToList();
            // Standard hours and attendance are not loaded by code; these flags only decide which
            // closure fields LoadClosureInfo adds to each day.
            bool includeStandardHours = specificColumns != null && specificColumns.Count > 0;
            specificColumns = columns.Where(column => column.Type == ReportColumnType.TotalAttendance).ToList();
            bool includeAttendance = specificColumns != null && specificColumns.Count > 0;
            // This runs even when neither flag is set, so every closure day still gets a breakdown
            // entry and therefore a report row.
            LoadClosureInfo(ref selection, includeAttendance, includeStandardHours);

            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// Adds one Formula value per formula column to every breakdown of every employee. The
        /// value's Code is the column's Order as text, which is the key CalculateFinalReport uses
        /// to find formula results.
        /// </summary>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            ReportEmployeeValue value;

            List<ReportColumn> columns = m_columns.GetColumnsByType(ReportColumnType.Formula);

            foreach (ReportColumn column in columns)
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown breakDown in employee.EmployeeBreakDown)
                    {
                        value = new ReportEmployeeValue
                        {
                            Type = ReportColumnType.Formula,
                            Code = column.Order.ToString(),
                            Value = CalculateFormulaWithValues(breakDown.Values, column.Formula).ToString()
                        };
                        breakDown.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the breakdown values into the formula and evaluates it. The result is cast
        /// to int, so a result of 3.5 is stored as 3. Any exception during evaluation yields 0.
        /// </summary>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string newFormula = ReplaceFormulaColumnsWithValues(values, formula);
            try
            {
                return (int)FormulaParser.EvaluateExpression(newFormula);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Loads accrual rows for the selected employees and accrual columns and adds each row to
        /// its employee as an Accruals value keyed by IdAcumulador. The month is padded to two
        /// digits (3 becomes 03) to match the other loaders. Rows that raise ArgumentNullException
        /// are skipped.
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string query;
            ReportEmployee employee;
            IDB instance = IDB.Create();

            query = GetQueryAccrualSelection(columns, selection);

            instance.Query(query);
            while (instance.Read())
            {
                try
                {
                    employee = selection.Find(x => x.EmployeeId == instance.GetString("IdEmpleado"));
                    employee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                        instance.GetInt("Anho").ToString(), ReportColumnType.Accruals, instance.GetString("IdAcumulador"), instance.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException)
                {
                }
            }
            instance.CloseReader();
        }

        /// <summary>
        /// Balances need the allowed time per employee first. Only if every allowed-time query
        /// succeeds are the used balances (running remainders) and the initial balances added.
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<AccrualBalance> allowedTimes;
            //coger primero los saldos permitidos por el empleado
            if (GetAllAllowedAccrualBalance(out allowedTimes, columns))
            {
                GetUsedAccrualBalance(selection, columns, allowedTimes.FindAll(x => !x.IsInitialBalance));
                GetInitialAccrualBalance(selection, allowedTimes.FindAll(x => x.IsInitialBalance));
            }
        }

        /// <summary>
        /// Adds an InitialBalance value, with ALL in place of date, week and month, for each
        /// allowed-time entry of an employee that has a private balance profile row. A profile with
        /// several years adds the entries once per year row, each tagged with that row's Anho.
        /// </summary>
        private void GetInitialAccrualBalance(List<ReportEmployee> selection, List<AccrualBalance> list)
        {
            ReportEmployee employee;
            int i;
            IDB instance = IDB.Create();
            instance.Query(string.Format("SELECT DISTINCT IdPerfil, Anho FROM PERFILES_SALDOS{0} WHERE Publico = 0", m_companyId));

            while (instance.Read())
            {
                employee = selection.Find(x => x.EmployeeId == instance.GetString("IdPerfil"));
                if (employee.EmployeeId == null)
                    continue;
                for (i = 0; i < list.Count; i++)
                {
                    if (list[i].EmployeeId == employee.EmployeeId)
                        employee.Add("ALL", "ALL", "ALL", instance.GetString("Anho"), ReportColumnType.InitialBalance, list[i].AccrualId, list[i].AllowedTime.ToString());
                }
            }
            instance.CloseReader();

            if (instance.HasErrors)
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
        }

        /// <summary>
        /// Computes the remaining balance per row. Starting from the allowed time, each accrual
        /// row's Tiempo is subtracted, and the remainder is attached to the employee at the
        /// granularity chosen by Desglose. weekMarkers remembers the last period number seen for
        /// each employee and accumulator. When a row's period differs, the remainder restarts from
        /// allowedTimes; otherwise it continues from the running entry in timesLocal.
        /// </summary>
        private void GetUsedAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns,
            List<AccrualBalance> allowedTimes)
        {
            string query;
            List<AccrualBalance> timesLocal;
            AccrualBalance aux;
            int index, week, auxWeek;
            Breakdown listadoBreakdown;
            timesLocal = new List<AccrualBalance>(allowedTimes);

            ReportEmployee auxEmployee;
            auxWeek = 0;
            Dictionary<string, int> weekMarkers = new Dictionary<string, int>();
            IDB instance = IDB.Create();
            // Only Balance columns are queried, because InitialBalance columns have no used time
            // to subtract.
            query = GetQueryAccrualSelection(columns.FindAll(x => x.Type == ReportColumnType.Balance), selection);
            instance.Query(query);
            // Desglose is stored as a number and cast to Breakdown. It is read once and applies to
            // every row of the query.
            listadoBreakdown = (Breakdown)m_settings.GetSetting("Desglose").Value.ToInt();
            while (instance.Read())
            {
                try
                {
                    // For each row, the matching entry is taken from timesLocal. An entry whose
                    // Year equals the row's Anho is preferred over the generic entry with Year
                    // None.
                    auxEmployee = selection.Find(x => x.EmployeeId == instance.GetString("IdEmpleado"));

                    //si no existe como saldo individual ponemos el saldo por defecto
                    if (timesLocal.Exists(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == instance.GetInt("Anho").ToString()))
                    {
                        aux = timesLocal.Find(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == instance.GetInt("Anho").ToString());
                    }
                    else
                    {
                        aux = timesLocal.Find(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == "None");
                    }

                    // The period decides what counts as a new period: the week number for weekly
                    // balances, the month for monthly ones, and 0 for annual or other periods.
                    switch (aux.Period)
                    {
                        case Period.Weekly:
                            week = instance.GetInt("Semana");
                            break;
                        case Period.Monthly:
                            week = instance.GetInt("Mes");
                            break;
                        case Period.Anually:
                            week = 0;
                            break;
                        default:
                            week = 0;
                            break;
                    }

                    //si la semana es diferente habría que recoger la suma 
                    string markerKey = auxEmployee.EmployeeId + ";" + instance.GetString("IdAcumulador");
                    // Example for a weekly balance with rows in weeks 10, 10 and 11: the first row
                    // differs from the default 0 and restarts, the second matches 10 and keeps
                    // subtracting, and the third restarts at 11. For an annual balance the value
                    // is 0, equal to the default, so its rows never restart from allowedTimes.
                    if (!weekMarkers.TryGetValue(markerKey, out auxWeek))
                        auxWeek = 0;
                    if (week != auxWeek)
                    {
                        //si existe como saldo individual ponemos el saldo por defecto
                        if (allowedTimes.Exists(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == instance.GetInt("Anho").ToString()))
                        {
                            aux = allowedTimes.Find(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == instance.GetInt("Anho").ToString());
                        }
                        else
                        {
                            aux = allowedTimes.Find(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == "None");
                        }
                        auxWeek = week;
                        weekMarkers[markerKey] = week;
                    }

                    // Example: an allowed time of 480 minutes and rows of 60 and 90 in the same
                    // week give remainders of 420 and then 330.
                    aux.AllowedTime -= instance.GetInt("Tiempo");
                    aux.EmployeeId = instance.GetString("IdEmpleado");
                    aux.AccrualId = instance.GetString("IdAcumulador");

                    // The running entry is written back by accumulator and employee, so the next
                    // row of the same pair continues from this remainder.
                    index = timesLocal.FindIndex(x => x.AccrualId == instance.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                    if (index != -1)
                        timesLocal[index] = aux;
                    else
                        timesLocal.Add(aux);

                    // Desglose picks the Add overload: daily rows carry the date, weekly rows the
                    // week, monthly rows only month and year, and None puts 0 in all three slots.
                    switch (listadoBreakdown)
                    {
                        case Breakdown.Daily:
                            auxEmployee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                                instance.GetInt("Anho").ToString(), ReportColumnType.Balance, instance.GetString("IdAcumulador"), aux.AllowedTime.ToString());
                            break;
                        case Breakdown.Weekly:
                            auxEmployee.Add(instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                                instance.GetInt("Anho").ToString(), ReportColumnType.Balance, instance.GetString("IdAcumulador"), aux.AllowedTime.ToString());
                            break;
                        case Breakdown.Monthly:
                            auxEmployee.Add(instance.GetInt("Mes").ToString().PadLeft(2, '0'), instance.GetInt("Anho").ToString(),
                                ReportColumnType.Balance, instance.GetString("IdAcumulador"), aux.AllowedTime.ToString());
                            break;
                        case Breakdown.None:
                            auxEmployee.Add("0", "0", "0", ReportColumnType.Balance, instance.GetString("IdAcumulador"), aux.AllowedTime.ToString());
                            break;
                        default:
                            break;
                    }
                }
                catch (ArgumentNullException)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Collects allowed times for every balance column and stops at the first column whose
        /// query fails.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Period period = Period.None;
            bool success = true;

            allowedTimes = new List<AccrualBalance>();

            for (int i = 0; success && i < columns.Count; i++)
            {
                bool isInitialBalance;
                string[] columnvalue;
                // The period is the first character of the value's second ';' segment, converted
                // to an int and cast to Period.
                columnvalue = columns[i].Value.Split(new char[] { ';' });
                isInitialBalance = columns[i].Type == ReportColumnType.InitialBalance;
                period = (Period)columnvalue[1].Substring(0, 1).ToInt();
                success = GetAllowedAccrualBalance(isInitialBalance, columns[i].Value, period, ref allowedTimes);
            }
            return success;
        }

        /// <summary>
        /// Reads private balance profiles for one accumulator and period, restricted by the same
        /// employee filters as the main selection. The accumulator id is the first ';' segment with
        /// the BALA. prefix removed; for example, BALA.12;... gives 12.
        /// </summary>
        private bool GetAllowedAccrualBalance(bool isInitialBalance, string definition, Period period,
            ref List<AccrualBalance> allowedTimes)
        {
            bool success;
            IDB instance = IDB.Create();
            string condicion, query, acumuladorId;
            condicion = GetEmployeeSelection();

            #region Obtención del AcumuladorId
            string[] col = definition.Split(new char[] { ';' });
            acumuladorId = col[0].Replace("BALA.", string.Empty);
            #endregion

            query = string.Format("SELECT p.IdPerfil, p.TiempoPermitido FROM PERFILES_SALDOS{0} p INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil " +
                "AND p.Publico = 0 WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}", m_companyId, EscapeSql(acumuladorId), (int)period, condicion);

            instance.Query(query);
            while (instance.Read())
            {
                AccrualBalance ab = new AccrualBalance
                {
                    EmployeeId = instance.GetString("IdPerfil"),
                    AllowedTime = instance.GetInt("TiempoPermitido"),
                    AllowedOccurences = 0,
                    IsInitialBalance = isInitialBalance,
                    Period = period,
                    AccrualId = acumuladorId
                };
                // Used balances start reduced by time already consumed earlier in the period. For
                // example, TiempoPermitido 600 and a Compensation of 120 leave 480. Initial
                // balances keep the full allowed time.
                if (!isInitialBalance)
                    ab.AllowedTime -= Compensation(instance.GetString("IdPerfil"), acumuladorId, period);
                allowedTimes.Add(ab);
            }
            instance.CloseReader();

            // Returns false only on query errors. No rows still counts as success, with nothing
            // added.
            success = !instance.HasErrors;

            return success;
        }

        /// <summary>
        /// Sums accumulated time for one employee and accumulator dated before the report month.
        /// Depending on the period, the sum is limited to the same year, to the same month and
        /// year, or to the week number of the month's first day.
        /// </summary>
        private int Compensation(string employeeId, string accrualId, Period period)
        {
            string auxQuery = string.Empty;
            int result;
            IDB instance = IDB.Create();
            DateTime valor;
            string mes, anho;
            mes = m_settings.GetSetting("Mes").Value;
            anho = m_settings.GetSetting("Anho").Value;

            // valor is the first day of the report month. For example, Mes 3 and Anho 2024 give
            // 1 March 2024, so Fecha < valor covers everything up to the end of February.
            valor = new DateTime(anho.ToInt(), mes.ToInt(), 1);

            switch (period)
            {
                case Period.Anually:
                    auxQuery = "Anho = '" + EscapeSql(anho) + "'";
                    break;
                case Period.Monthly:
                    auxQuery = "Mes = '" + EscapeSql(mes) + "' AND Anho = '" + EscapeSql(anho) + "'";
                    break;
                case Period.Weekly:
                    // The week comes from the first day of the report month, not from each row's
                    // date.
                    auxQuery = "Semana = " + CalendarFunctions.GetYearWeek(valor);
                    break;
                case Period.None:
                default:
                    break;
            }

            string query = string.Format("SELECT SUM(TotalTiempo) TotalTiempo FROM CIERRE_ACUMULADORES{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND IdAcumulador = '{3}' AND {4}",
                m_companyId, EscapeSql(employeeId), valor.ToDatabaseString(), EscapeSql(accrualId), auxQuery);
            instance.Query(query);
            // With no row returned, the result is 0.
            if (instance.Read())
                result = instance.GetInt("TotalTiempo");
            else
                result = 0;

            instance.CloseReader();
            return result;
        }

        /// <summary>
        /// Splits a column definition into type letters and codes by scanning for A, C, T, S or B.
        /// T and S tokens carry no code and are skipped by 15 and 8 characters. Other tokens take
        /// the two characters at offset 5 as the code and skip 7. For example, ACUM.07+CONC.12
        /// gives types A and C, codes 07 and 12, and one operator pair (+, 7).
        /// </summary>
        private Pair[] ParseColumnDefinition(string szDef, List<string> columnCodes, List<string> columnTypes)
        {
            Pair[] operatorPositions = FindOperators(szDef);

            char[] columnTypeChars = { 'A', 'C', 'T', 'S', 'B' };
            int iColumnTypePosition = 0;
            while ((iColumnTypePosition = szDef.IndexOfAny(columnTypeChars, iColumnTypePosition)) != -1)
            {
                columnTypes.Add(szDef.Substring(iColumnTypePosition, 1));
                if (columnTypes[columnTypes.Count - 1].Equals(columnTypeChars[2].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    iColumnTypePosition += 15;
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(columnTypeChars[3].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    iColumnTypePosition += 8;
                }
                else
                {
                    columnCodes.Add(szDef.Substring(iColumnTypePosition + 5, 2));
                    iColumnTypePosition += 7;
                }
            }
            return operatorPositions;
        }

        /// <summary>
        /// Returns each arithmetic operator with its zero-based position; for a+b*c this is (+, 1)
        /// and (*, 3).
        /// </summary>
        private Pair[] FindOperators(string szName)
        {
            char[] operators = { '+', '-', '*', '/' };
            int position = 0;
            List<Pair> ps = new List<Pair>();
            foreach (char c in szName.ToCharArray())
            {
                if (Array.IndexOf(operators, c) != -1)
                    ps.Add(new Pair(c, position));
                position++;
            }
            return ps.ToArray();
        }

        /// <summary>
        /// Replaces one column token in formula with a number, where the type letter, the rest of
        /// its prefix and the code form the token. Type A with code 07 and value 90 turns
        /// ACUM.07+CONC.12 into 90+CONC.12. For B, the ';' after the token and one more character
        /// are removed too, so BALA.03;2 with 60 becomes 60. An unknown type empties the formula.
        /// </summary>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            switch (type)
            {
                case "A": // Sumas Reales Dia
                    formula = formula.Replace(type + "CUM." + code, nVal.ToString());
                    break;

                case "C": // Sumas Teoricas mes
                    formula = formula.Replace(type + "ONC." + code, nVal.ToString());
                    break;

                case "B": // Saldo
                    formula = formula.Replace(type + "ALA." + code, nVal.ToString());
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    break;

                case "T": // Attendance total
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    break;

                case "S": // Estandar hours
                    // StdHours upper-cased is STDHOURS, the same code LoadClosureInfo uses for
                    // standard-hours values.
                    formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                    break;

                default: // No existe
                    formula = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Same pattern as the accrual loader, but adds Payroll values keyed by IdCosteConcepto.
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string query;
            ReportEmployee employee;
            IDB instance = IDB.Create();

            query = GetQueryPayrollSelection(columns, selection);

            instance.Query(query);
            while (instance.Read())
            {
                try
                {
                    employee = selection.Find(x => x.EmployeeId == instance.GetString("IdEmpleado"));
                    employee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                        instance.GetInt("Anho").ToString(), ReportColumnType.Payroll, instance.GetString("IdCosteConcepto"), instance.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException)
                {
                }
            }
            instance.CloseReader();
        }

        /// <summary>
        /// Adds closure-day data to each employee. With neither flag set, a bare entry for the date
        /// is added so that every working day produces a report row. Otherwise standard hours (from
        /// HorasEstandar) and attendance (from Total) are added under STDHOURS and
        /// TATTENDANCETOTAL, the same tokens the formula replacement recognises.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours)
        {
            string query;
            ReportEmployee employee;
            IDB instance = IDB.Create();

            query = GetQueryClosure(selection);

            instance.Query(query);
            while (instance.Read())
            {
                try
                {
                    employee = selection.Find(x => x.EmployeeId == instance.GetString("IdEmpleado"));
                    if (!includeStandardHours && !includeAttendance)
                        employee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                            instance.GetInt("Anho").ToString());
                    if (includeStandardHours)
                        employee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                            instance.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", instance.GetInt("Tiempo").ToString());
                    if (includeAttendance)
                        employee.Add(instance.GetString("Fecha"), instance.GetInt("Semana").ToString(), instance.GetInt("Mes").ToString().PadLeft(2, '0'),
                            instance.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", instance.GetInt("Total").ToString());
                }
                catch (ArgumentNullException)
                {

                }
            }

            instance.CloseReader();
            if (instance.HasErrors)
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
        }

        /// <summary>
        /// Loads a formula's column list from LISTADOS_FOR_COL and its header from LISTADOS_FOR. If
        /// the column rows or the header are missing, FormulaNotFoundException is raised after both
        /// readers are closed. Tipo values must match the enum names, and formulaId must convert to
        /// a long.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula;
            ReportFormulaColumn column;
            string query;
            IDB instance = IDB.Create();

            formula = new ReportFormula();
            formula.FormulaColumns = new List<ReportFormulaColumn>();

            query = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, EscapeSql(formulaId));

            instance.Query(query);
            // HasRows is read before the loop, so a formula with no column rows counts as not
            // found even if its header exists.
            bool notFound = !instance.HasRows;
            while (instance.Read())
            {
                column = new ReportFormulaColumn();
                column.Alias = instance.GetString("Alias");
                column.Name = instance.GetString("Nombre");
                column.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), instance.GetString("Tipo"));
                column.value = instance.GetString("Valor");
                formula.FormulaColumns.Add(column);
            }
            instance.CloseReader();

            query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, EscapeSql(formulaId));
            instance.Query(query);

            if (instance.Read())
            {
                formula.FormulaId = formulaId.ToLong();
                formula.Value = instance.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), instance.GetString("Tipo"));
            }
            else
                notFound = true;

            instance.CloseReader();
            if (notFound)
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
            return formula;
        }

        /// <summary>
        /// Builds one Payroll entry per row of the payroll-values query, holding the summed Total
        /// as a decimal and the employee id.
        /// </summary>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            List<PayrollValue> values;
            PayrollValue value;
            IDB instance;
            string query;

            instance = IDB.Create();
            query = GetQueryPayrollValues(columns, employees);
            values = new List<PayrollValue>();

            instance.Query(query);
            //añadimos los nuevos elementos
            while (instance.Read())
            {
                value = new PayrollValue
                {
                    Type = ReportColumnType.Payroll,
                    Value = instance.GetDecimal("Total"),
                    EmployeeId = instance.GetString("IdEmpleado")
                };

                values.Add(value);
            }
            return values;
        }
        #endregion

        /// <summary>
        /// Reloads the report template from resources in the same way the constructor does.
        /// </summary>
        public override void InitializeReport()
        {
            m_report.Load(Resources.timeCheckReport);
        }

        /// <summary>
        /// Runs the whole data pipeline: initial employees, flattened source columns, loaded
        /// values, condition filtering, then the dataset write. No employees returns true with
        /// nothing written. A layout without source columns throws, and an ArgumentNullException
        /// while writing returns false.
        /// </summary>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> employeeSelection;
            List<ReportColumnInfo> selectedColumns;
            bool success = true;
            employeeSelection = GetInitialEmployeeSelection();
            if (employeeSelection != null && employeeSelection.Count != 0)
            {
                selectedColumns = GetBasicColumns();
                if (selectedColumns.Count > 0)
                {
                    LoadDataInBasicColumns(ref employeeSelection, selectedColumns);
                    ApplyConditionToSelection(ref employeeSelection, selectedColumns);
                    try
                    {
                        CalculateFinalReport(employeeSelection);
                    }
                    catch (ArgumentNullException)
                    {
                        success = false;
                    }
                }
                else
                    throw new Exception(Texts.NoColumnsAdded);
            }
            return success;
        }

        /// <summary>
        /// Removes employees that fail the report condition, in place. AtLeastOneRecord keeps an
        /// employee if any breakdown satisfies it, and EveryRecord only if all do (an employee
        /// without breakdowns passes). Total evaluates the condition once on the values summed
        /// across all breakdowns, and any other range removes the employee. An empty condition
        /// formula leaves the selection unchanged.
        /// </summary>
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            ReportCondition condition = m_columns.GetCondition();
            //si la selección es nula, no se mete en el bucle
            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty && columns != null)
            {
                ReportEmployee employee;
                bool meetsCondition;
                int i = 0;
                // The index only advances when an employee is kept, because Remove shifts the next
                // employee into the current slot.
                while (i < selection.Count)
                {
                    employee = selection[i];

                    switch (condition.Range)
                    {
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            meetsCondition = false;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && meetsCondition == false; j++)
                            {
                                //si cumple la condición, ponemos la condición para que se acabe el bucle
                                meetsCondition = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.EveryRecord:
                            meetsCondition = true;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && meetsCondition != false; j++)
                            {
                                meetsCondition = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.Total:
                            //recoger las columnas y sumarlas, luego pasarle el objeto
                            //creamos un nuevo diccionario auxiliar
                            List<ReportEmployeeValue> tempEmployeeValues = new List<ReportEmployeeValue>();
                            {
                                ReportEmployeeValue newValue;
                                int index;
                                for (int j = 0; j < employee.EmployeeBreakDown.Count; j++)
                                {
                                    foreach (ReportEmployeeValue value in employee.EmployeeBreakDown[j].Values)
                                    {
                                        try
                                        {
                                            // The first time a Code and Type pair appears, the
                                            // lookup inside the try fails and the catch adds it as
                                            // a new entry; later occurrences are parsed as long
                                            // and summed. For example, Accruals 07 values of 30
                                            // and 45 become one entry of 75.
                                            index = tempEmployeeValues.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                            if (i != -1)
                                            {
                                                newValue = tempEmployeeValues[index];
                                                newValue.Value = (value.Value.ToLong() + newValue.Value.ToLong()).ToString();
                                                tempEmployeeValues[index] = newValue;
                                            }
                                            else
                                                throw new Exception();
                                        }
                                        catch (Exception)
                                        {
                                            newValue = new ReportEmployeeValue
                                            {
                                                Type = value.Type,
                                                Code = value.Code,
                                                Value = value.Value
                                            };
                                            tempEmployeeValues.Add(newValue);
                                        }
                                    }
                                }
                            }
                            meetsCondition = ParseFormulaWithValues(tempEmployeeValues, condition.Formula);
                            break;
                        default:
                            meetsCondition = false;
                            break;
                    }

                    if (!meetsCondition)
                        selection.Remove(employee);
                    else
                    {
                        //eliminamos el elemento al array
                        //sino, sumamos el contador
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// A condition holds when the substituted formula evaluates to more than zero. Evaluation
        /// errors count as false.
        /// </summary>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string newFormula = ReplaceFormulaColumnsWithValues(values, formula);
            try
            {
                return FormulaParser.EvaluateExpression(newFormula) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces each column alias in the formula text with the employee's matching value, or
        /// with 0 when that value is null. Nested formulas are loaded and substituted recursively
        /// by alias. Any failure, including a nested formula that resolves to an empty string,
        /// makes the whole result empty. Example: a+b, with a bound to Accruals 07 = 30 and b to
        /// Payroll 12 = 15, becomes 30+15.
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue employeeValue;
            string formulaLocal = formula.Value;
            try
            {
                string localFormula, formulaValue;
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        //si es formula se busca la formula y se aplica el método de manera recursiva
                        localFormula = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));
                        //si la formula no es correcta, descartamos esta formula
                        if (localFormula == string.Empty)
                            throw new ArgumentNullException();
                        else
                            formulaLocal = formulaLocal.Replace(column.Alias, localFormula);
                    }
                    else
                    {
                        employeeValue = values.Find(x => x.Type == column.type && x.Code == column.value);
                        formulaValue = employeeValue.Value == null ? "0" : employeeValue.Value;
                        formulaLocal = formulaLocal.Replace(column.Alias, formulaValue);
                    }
                }
            }
            catch (Exception)
            {
                formulaLocal = string.Empty;
            }
            return formulaLocal;
        }

        /// <summary>
        /// Writes the dataset. For each employee there is one row per breakdown, holding the date,
        /// the first and last punch, the 18 column cells and the employee label, followed by a
        /// totals row. Each row has 25 values matching fields: five leading values, 18 columns,
        /// then date and name.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            string part1, part3, load;
            string[] fields, datos, columnas, horas;
            int[] datosSum;
            List<string> columnValues = new List<string>();

            fields = new string[25];
            columnas = new string[TimeCheck.TotalCustomColumns];
            datos = new string[TimeCheck.TotalCustomColumns];
            datosSum = new int[TimeCheck.TotalCustomColumns];

            horas = new string[40];

            m_reportDataSet.Start();

            // Field names are Id, Codigo and 1 to 23, giving 25 names for the 25 values each row
            // writes.
            fields[0] = "Id";
            fields[1] = "Codigo";
            for (int counter = 1; counter <= 23; counter++)
                fields[counter + 1] = counter.ToString();

            try
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    columnValues.Clear();
                    part1 = string.Empty;
                    part3 = string.Format("{0} - {1} {2}", employee.EmployeeId, employee.Name, employee.Surname);
                    // Totals are reset per employee, so each totals row covers only that
                    // employee's breakdowns.
                    Array.Clear(datosSum, 0, datosSum.Length);
                    ClearArray(ref datos);

                    int numeroColsDisplayed;
                    foreach (ReportEmployeeBreakDown breakDown in employee.EmployeeBreakDown)
                    {
                        columnValues.Clear();
                        numeroColsDisplayed = 0;
                        // Punch slots and the displayed count are reset per breakdown, so a day
                        // cannot show punches left over from the previous day.
                        Array.Clear(horas, 0, horas.Length);

                        part1 = string.Format("{0} - {1}", CalendarFunctions.GetWeekStart(breakDown.Week.ToInt(), breakDown.Year.ToInt()), CalendarFunctions.GetWeekEnding(breakDown.Week.ToInt(), breakDown.Year.ToInt()));
                        GetDayPunches(employee.EmployeeId, breakDown.Date, ref horas, ref numeroColsDisplayed);

                        #region TIMES
                        foreach (ReportColumn column in m_columns.GetColumns())
                        {
                            try
                            {
                                string columnId;
                                // Non-formula values are stored under the first ';' segment of the
                                // column value and formula values under the column's Order, so the
                                // lookup key depends on the type.
                                if (column.Info.Type != ReportColumnType.Formula)
                                    columnId = column.Info.Value.Split(new char[] { ';' })[0];
                                else
                                    columnId = column.Order.ToString();
                                // First throws when no value matches, and the catch turns that
                                // into 0 minutes.
                                load = breakDown.Values.First(x => x.Code == columnId && x.Type == column.Info.Type).Value;
                            }
                            catch (Exception)
                            {
                                //no se ha encontrado ningún valor
                                load = "0";
                            }

                            int index;
                            // Order is 1-based, so Order 1 fills slot 0, and each column's Order
                            // has to lie between 1 and 18 to fit the buffers.
                            index = column.Order - 1;

                            columnas[index] = Conversor.MinutesToTimeString(long.Parse(load));
                            // Balances are remainders, so the total keeps the latest value, while
                            // other types add up. Accrual rows of 30 and 45 total 75, but balance
                            // rows of 500 and 420 total 420.
                            if (column.Info.Type == ReportColumnType.Balance || column.Info.Type == ReportColumnType.InitialBalance)
                            {
                                //quiere decir que es un saldo, no una acumulación de tiempo
                                datosSum[index] = load.ToInt();
                            }
                            else
                            {
                                //sumamos al resultado el nuevo tiempo (en minutos)
                                datosSum[index] = datosSum[index] +
                                    load.ToInt();
                            }
                            datos[index] = Conversor.MinutesToTimeString(datosSum[index]);

                            // A zero cell is shown blank in the day row, while the totals row
                            // still prints the converted zero.
                            if (columnas[index].Equals("00:00"))
                                columnas[index] = string.Empty;
                        }
                        #endregion

                        List<ReportColumn> localColumn = m_columns.GetColumns();
                        localColumn.OrderBy(x => x.Order);

                        // Leading cells are the Id value 0, the employee id, the date with dots
                        // instead of slashes, and two punch cells that are filled below.
                        columnValues.Add("0");
                        columnValues.Add(employee.EmployeeId);
                        columnValues.Add(Conversor.ToPrettyDateFormat(breakDown.Date, true).Replace("/", "."));
                        columnValues.Add(string.Empty);
                        columnValues.Add(string.Empty);

                        // Cell 3 gets the first punch and cell 4 the last. Punches at 08:00, 12:00
                        // and 13:00 give a count of 3, padded to 4 by GetDayPunches, so cell 4
                        // takes the empty pad and stays blank.
                        if (numeroColsDisplayed > 0)
                        {
                            columnValues[3] = horas[0];
                            if (numeroColsDisplayed > 1)
                                columnValues[4] = horas[numeroColsDisplayed - 1];
                        }

                        for (int i = 0; i < TimeCheck.TotalCustomColumns; i++)
                            columnValues.Add(columnas[i]);

                        part1 = breakDown.Date;
                        // The breakdown date and the employee label close the row, filling the
                        // last two of the 25 fields.
                        columnValues.Add(part1);
                        columnValues.Add(part3);

                        m_reportDataSet.Write(fields, columnValues.ToArray());
                    }
                    // The totals row follows the employee's last breakdown row and reuses the last
                    // date seen.
                    InsertTotals(employee.EmployeeId, part1, part3, columnValues, datosSum, fields);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ClearArray(ref string[] array)
        {
            //ponemos a 0
            for (int i = 0; i < array.Length; i++)
                array[i] = "0";
        }

        /// <summary>
        /// Reads the day's punch times in order into punches and keeps at most punches.Length - 1,
        /// so one slot stays free for the pad. An odd count is padded with an empty entry to make
        /// pairs. colsDisplayed is raised to the padded count when that is larger. Returns false if
        /// the query reported errors.
        /// </summary>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int colsDisplayed)
        {
            IDB instance = IDB.Create();
            string in_out;
            string auxiliar, auxiliar2, query;
            int i = 0;
            query = string.Format("SELECT Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} WHERE FechaValor = '{1}' AND IdEmpleado = '{2}' ORDER BY Fecha, Hora ASC",
                m_companyId, EscapeSql(date), EscapeSql(employeeId));

            instance.Query(query);
            while (instance.Read() && i < punches.Length - 1)
            {
                // in_out and the two auxiliary strings are always empty, so each entry is just the
                // formatted time.
                in_out = string.Empty;
                auxiliar = string.Empty;
                auxiliar2 = string.Empty;
                punches[i] = Conversor.ToDBTimeFormat(instance.GetString("Hora"), false) + in_out + auxiliar + auxiliar2;
                i++;
            }

            instance.CloseReader();
            // Example: three punches leave i at 3, so slot 3 is set empty and i becomes 4.
            if (i % 2 == 1)
            {
                punches[i] = string.Empty;
                i++;
            }

            if (i > colsDisplayed)
                colsDisplayed = i;

            return !instance.HasErrors;
        }

        /// <summary>
        /// Writes the employee's totals row with the same 25-value layout, a fixed label in the
        /// date cell and each column's summed minutes as a time string. It then zeroes the totals
        /// so they cannot carry over to the next employee.
        /// </summary>
        private void InsertTotals(string employeeId, string currentDate, string employeeName, List<string> values, int[] customColumnTotal, string[] fields)
        {
            values.Clear();
            values.Add("0");
            values.Add(employeeId);
            values.Add("UKUPNO:");
            values.Add(string.Empty);
            values.Add(string.Empty);

            for (int counter = 0; counter < TotalCustomColumns; counter++)
                values.Add(Conversor.MinutesToTimeString(customColumnTotal[counter]));

            values.Add("99999999");
            values.Add(employeeName);

            m_reportDataSet.Write(fields, values.ToArray());

            for (int counter = 0; counter < TotalCustomColumns; counter++)
                customColumnTotal[counter] = 0;
        }

        /// <summary>
        /// The company description is fetched before anything else so that m_companyDescription is
        /// set when valCompany is assigned. Centre and department labels are looked up from the
        /// selected ids.
        /// </summary>
        protected override void SetLocalizedText()
        {
            GetCompanyDescriptionFromDatabase();
            base.SetLocalizedText();

            m_report["valYear"] = m_settings.GetSetting("Anho").Value;
            m_report["valMonth"] = m_settings.GetSetting("Mes").Value;
            m_report["valCompany"] = m_companyDescription;
            m_report["lblCenter"] = m_centreLabel;
            m_report["lblDepartment"] = m_departmentLabel;
            m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
        }

        /// <summary>
        /// Aligns the header texts to the right page edge. TextToday is placed first because
        /// TextPrintDate, TextTime and TextPrintTime are positioned from its Left.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            m_report.CompiledReport.GetComponentByName("TextToday").Left = PageWidth - m_report.CompiledReport.GetComponentByName("TextToday").Width;
            m_report.CompiledReport.GetComponentByName("TextPrintDate").Left = m_report.CompiledReport.GetComponentByName("TextToday").Left - m_report.CompiledReport.GetComponentByName("TextPrintDate").Width;
            m_report.CompiledReport.GetComponentByName("TextTime").Left = m_report.CompiledReport.GetComponentByName("TextToday").Left;
            m_report.CompiledReport.GetComponentByName("TextPrintTime").Left = m_report.CompiledReport.GetComponentByName("TextPrintDate").Left;
            m_report.CompiledReport.GetComponentByName("TextPageNumber").Left = PageWidth - m_report.CompiledReport.GetComponentByName("TextPageNumber").Width;
        }

        /// <summary>
        /// Switches to landscape before rendering so the layout is drawn on the wide page. The
        /// returned height is a constant, not measured from the render.
        /// </summary>
        public override double RedrawReport()
        {
            double newHeight = 27.7;
            SetOrientation(StiPageOrientation.Landscape);

            //volvemos a dibujar el informe
            m_report.Render();

            return newHeight;
        }
    }
}
