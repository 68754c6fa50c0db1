#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Components;
using Utils;
using TelneBex.Idioma;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Reports;
using BD;
#endregion

namespace TelneBex.Reports
{
    public class TimeCheck2 : GeneralReport
    {
        private const int TotalCustomColumns = 18;
        /// <summary>
        /// Define el número de columnas del informe
        /// </summary>
        public int ColumnCount { get { return 21; } }

        #region Members
        private string[] m_columnas; //Column name
        private string[] m_columnKeys; //Column key (A-B-C...)
        private List<CustomColumn> m_customColumns; //Column configuration for distribution between dayily incidents
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();
        #endregion

        #region Constructor
        /// <summary>
        /// Report parametrized constructor. It is just constructing de parent class and adding some specific
        /// variable declarations
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="reportId">Report identifier</param>
        /// <param name="ownerId">Report owner. Because it has a filter that is saved, we also save the filter belonger</param>
        public TimeCheck2(string companyId, string reportId, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            //As we have 18 fixed columns, reserve the space
            m_columnas = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];
            ViewCols = new bool[ColumnCount];

            //Reserve space for columns
            m_customColumns = new List<CustomColumn>();
            for (int i = 0; i < TotalCustomColumns; i++)
                m_customColumns.Add(new CustomColumn() { Data = string.Empty, DbField = "Parametro" + (i + 5) });

            //Create column model with Croatian template
            m_columns = new CroatianColumnModel(companyId, m_ownerId);
            //Load user configuration and saved parameters
            m_columns.LoadColumnsFromReport(reportId);

            //Set report type (needed for database connection)
            m_reportType = EnumReports.rptTimeCheck;

            //load an empty skeleton, which is a main part of the report
            m_report.Load(Properties.Resources.timeCheckReport1);
        }
        #endregion

        #region Public methods

        public override bool SaveReport()
        {
            bool saveSuccessful;
            BD.IDB db = BD.IDB.Create();
            bool isNew = string.IsNullOrEmpty(m_reportId);
            if (isNew)
                m_reportId = DateTime.Now.Ticks.ToString();

            saveSuccessful = SaveGeneralReportData(db, isNew);
            if (saveSuccessful)
                saveSuccessful = SaveFilters(db, isNew);
            if (saveSuccessful)
                saveSuccessful = SaveColumns(db, isNew);

            if (saveSuccessful)
                db.CommitTransaction();
            else
                db.RollbackTransaction();
            if (!saveSuccessful && isNew)
                m_reportId = null;

            return saveSuccessful;
        }
        #endregion 

        #region Db query synthesis
        protected override string GetQueryEmployeesFromClosure()
        {
            string employeeSelection = GetEmployeeSelection();

            string query = string.Format(
                        "SELECT DISTINCT c.IdEmpleado, e.Nombre, e.Apellidos, e.NIF " + 
                        "FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo " +
                        "WHERE c.TipoDia <> 'D' AND c.Mes = '{1}' AND c.Anho = '{2}' {3} " +
                        "ORDER BY c.IdEmpleado ASC",
                        m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), employeeSelection);

            return query;
        }

        protected override string GetEmployeeSelection()
        {
             List<string> wheres = new List<string>();
            string employeeFrom = m_settings.GetSetting("Desde").Value, employeeTo = m_settings.GetSetting("Hasta").Value,
                department = m_settings.GetSetting("Departamento").Value, center = m_settings.GetSetting("Centro").Value;

            if (!string.IsNullOrEmpty(employeeFrom) && employeeFrom != "All")
            {
                if (string.IsNullOrEmpty(employeeTo) || employeeTo == "None")
                    wheres.Add("e.Codigo = '" + EscapeSql(employeeFrom) + "'");
                else
                    wheres.Add("e.Codigo >= '" + EscapeSql(employeeFrom) + "' AND e.Codigo <= '" + EscapeSql(employeeTo) + "'");
            }

            if (!string.IsNullOrEmpty(department) && department != "All")
                wheres.Add("e.IdUbicacion = '" + EscapeSql(department) + "'");

            if (!string.IsNullOrEmpty(center) && center != "All")
                wheres.Add("e.IdCentro = '" + EscapeSql(center) + "'");

            if (wheres.Count > 0)
                return "AND " + string.Join(" AND ", wheres.ToArray());
            else
                return string.Empty;
        }

        /// <summary>
        /// Doubles the single quotes of a value pasted into a SQL literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override string GetWhereClauseEmployeeId(List<ReportEmployee> employees)
        {
            string whereClause = string.Empty;
            foreach (ReportEmployee i in employees)
                whereClause += string.Format("'{0}',", i.EmployeeId);

            if (!string.IsNullOrEmpty(whereClause))
                whereClause = whereClause.Substring(0, whereClause.Length - 1);

            return whereClause;
        }

        /// <summary>
        /// Defines the where clause of a query. A where clause is created with EmployeeId codes by filters and employee selection.
        /// </summary>
        /// <param name="columns">All custom columns for a report.</param>
        /// <returns>A string of EmployeeId codes to filter query.</returns>
        protected override string GetWhereClauseColumnId(List<ReportColumnInfo> columns)
        {
            string whereClause = "";

            foreach (ReportColumnInfo i in columns)
                whereClause += string.Format("'{0}',", i.Type == ReportColumnType.Balance ? i.Value.Split(';')[0] : i.Value);
            
            whereClause = whereClause.Substring(0, whereClause.Length - 1);


            return whereClause;
        }
        /// <summary>
        /// Creates the query associated with accruals.
        /// </summary>
        /// <param name="columns">All custom columns from a report.</param>
        /// <param name="employees">Selected employees from a report.</param>
        /// <returns>A string with a query related to all columns, employee selection and running filters.</returns>
        protected override string GetQueryAccrualSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string query, selectionString, specificSelection;
            //gets columns that have separated with a comma
            string perfilClauses = GetWhereClauseColumnId(columns);

            //gets employee Id from selected employees
           selectionString = GetWhereClauseEmployeeId(employees);

            string firstChargeSelection = string.Empty;

            //Adds to specific selection empty string if we are adding a empty selection
            specificSelection = String.IsNullOrEmpty(selectionString) ? string.Empty : String.Format(" AND IdEmpleado IN ({0})", selectionString);

            //Query with WhereClauseColumns IdAcumulador IN (WhereClauseColumns)                     
            query = string.Format(
                    "SELECT DISTINCT IdEmpleado, TotalTiempo AS Tiempo, Semana, Mes, Anho, IdAcumulador, Fecha " +
                    "FROM CIERRE_ACUMULADORES{0} " + 
                    "WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdAcumulador IN ({4}){5} " + 
                    "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdAcumulador, TotalTiempo " +
                    "ORDER BY IdEmpleado, Fecha ASC",
                    m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), specificSelection, perfilClauses, firstChargeSelection);

            return query;
        }

        protected override string GetQueryPayrollSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string whereClause = GetWhereClauseColumnId(columns);
            string selectionString = GetWhereClauseEmployeeId(employees), query, firstChargeSelection = string.Empty, specificSelection;

            specificSelection = String.IsNullOrEmpty(selectionString) ? string.Empty : String.Format(" AND IdEmpleado IN ({0})", selectionString);                     

            query = string.Format(
                      "SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho FROM CIERRE_COSTES{0} " +
                      "WHERE Mes = '{1}' AND Anho = '{2}' {3} AND IdCosteConcepto IN ({4}){5} " +
                      "GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdCosteConcepto, Tiempo " +
                      "ORDER BY IdEmpleado, Fecha ASC",
                      m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), specificSelection, whereClause, firstChargeSelection);

            return query;
        }
        protected override string GetQueryClosure(List<ReportEmployee> employees)
        {
            string query, selectionString, employeesClause;

            selectionString = GetWhereClauseEmployeeId(employees);
            employeesClause = String.IsNullOrEmpty(selectionString) ? string.Empty : String.Format(" AND IdEmpleado IN ({0})", selectionString);

            
            query = string.Format(
                "SELECT IdEmpleado, Fecha, Semana, Mes, Anho, Total, HorasEstandar AS Tiempo FROM CIERRE{0} " +
                "WHERE Mes = '{1}' AND Anho = '{2}' AND TipoDia <> 'D'{3}{4} " +
                "ORDER BY IdEmpleado, Fecha",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), EscapeSql(m_settings.GetSetting("Anho").Value), employeesClause, string.Empty);

            return query;
        }
        protected override string GetQueryPayrollValues(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string whereClause = GetWhereClauseColumnId(columns);
            string employeesClause, query, firstChargeSelection = string.Empty, selectionString;

            selectionString = GetWhereClauseEmployeeId(employees);
            employeesClause = String.IsNullOrEmpty(selectionString) ? string.Empty : String.Format(" AND IdEmpleado IN ({0})", selectionString);

            query = string.Format(
                "SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho, SUM(Precio) Total " +
                "FROM CIERRE_COSTES{0} " +
                "WHERE Mes = '{1}' {2} AND IdCosteConcepto IN ({3}) " +
                "GROUP BY IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho " +
                "ORDER BY IdEmpleado",
                m_companyId, EscapeSql(m_settings.GetSetting("Mes").Value), employeesClause, whereClause, firstChargeSelection);

            return query;
        }

        /// <summary>
        /// Creates the database query with employees closure that satisfies employee selection sentence.
        /// </summary>
        /// <returns>A list of employees with a profile in the Enterprise application.</returns>
        protected override List<ReportEmployee> GetInitialEmployeeSelection()
        {
            string employeeSelection;
            List<ReportEmployee> employees;
            ReportEmployee auxEmployee = new ReportEmployee();

            BD.IDB db = BD.IDB.Create();
            employees = new List<ReportEmployee>();


            employeeSelection = GetQueryEmployeesFromClosure();           

            db.Query(employeeSelection);

            while (db.Read())
            {
                auxEmployee = new ReportEmployee();
                auxEmployee.Surname = db.GetString("Apellidos");
                auxEmployee.Name = db.GetString("Nombre");
                auxEmployee.EmployeeId = db.GetString("IdEmpleado");
                auxEmployee.NIF = db.GetString("NIF");

                auxEmployee.EmployeeBreakDown = new List<ReportEmployeeBreakDown>();
                employees.Add(auxEmployee);
            }

            db.CloseReader();

            if (db.HasErrors)
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);

            return employees;
        }
        #endregion

        #region Automatic load columns
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> customColumns;
            List<ReportColumnInfo> columns = new List<ReportColumnInfo>();

            customColumns = m_columns.GetColumns();
            
            //load basic columns
            if (customColumns != null)
                foreach (ReportColumn column in customColumns)
                {
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        List<ReportColumnInfo> colsFromFormula = GetColumnsFromFormula(column.Formula);
                        if (colsFromFormula != null)
                            foreach (ReportColumnInfo info in colsFromFormula)
                            {
                                if (!columns.Contains(info))
                                    columns.Add(info);
                            }
                    }
                    else
                        if (column.Info.Type != ReportColumnType.Basic)
                        {
                            //Add only if it does not exist
                            if (!columns.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                            {
                                ReportColumnInfo auxInfo = new ReportColumnInfo();
                                auxInfo.Value = column.Info.Value;
                                auxInfo.Type = column.Info.Type;
                                columns.Add(auxInfo);
                            }
                        }
                }

            return columns;
        }

        /// <summary>
        /// Gets all the columns associated with a custom formula. 
        /// </summary>
        /// <param name="formula">The formula that we want to know which are the columns it refers to.</param>
        /// <returns>A list of the different columns, or <value>null</value> if they are not found.</returns>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            ReportFormula auxFormula;
            List<ReportColumnInfo> columns = new List<ReportColumnInfo>();
            try
            {
                //ej. (ABC-ABD/2)*60
                foreach (ReportFormulaColumn col in formula.FormulaColumns)
                {
                    //It the column itself is a formula
                    if (col.type == ReportColumnType.Formula)
                    {
                        //Loads the given formula column from the database
                        auxFormula = LoadFormulaFromDatabase(col.value);

                        //Recursively find all columns from that formula
                        List<ReportColumnInfo> auxCols = GetColumnsFromFormula(auxFormula);
                        if (auxCols == null)
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);

                        //Concatenates recursive results with already detected columns
                        //Adding only if it does not exist
                        foreach (ReportColumnInfo info in auxCols)
                        {
                            if (!columns.Contains(info))
                                columns.Add(info);
                        }
                    }
                    //If it is a normal column
                    else
                    {
                        ReportColumnInfo columnInfo = new ReportColumnInfo(col.type, col.value);
                        //Add only if it does not exist
                        if (!columns.Contains(columnInfo))
                            columns.Add(columnInfo);
                    }
                }
            }
            catch (FormulaNotFoundException)
            {
                columns.Clear();
                columns = null;
            }

            return columns;
        }

        /// <summary>
        /// Loads the initial employee selection with data from automatic columns.
        /// </summary>
        /// <param name="selection">The initial employee selection with just the employee data.</param>
        /// <param name="columns">The columns to be added to the final report.</param>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<ReportColumnInfo> columnList;

            //Load columns that are accruals
            columnList = (from column in columns where column.Type == ReportColumnType.Accruals select column).ToList();
            if (columnList != null && columnList.Count > 0)
                LoadAccrualsIntoSelection(ref selection, columnList);

            //Load columns that are balances
            columnList = (from column in columns where column.Type == ReportColumnType.Balance select column).ToList();
            if (columnList != null && columnList.Count > 0)
                LoadBalancesIntoSelection(ref selection, columnList);


            //Load columns that are payroll
            columnList = (from column in columns where column.Type == ReportColumnType.Payroll select column).ToList();
            if (columnList != null && columnList.Count > 0)
                LoadPayRollIntoSelection(ref selection, columnList);

            columnList = (from column in columns where column.Type == ReportColumnType.StandardHours select column).ToList();
            bool addStdHours = columnList != null && columnList.Count > 0;

            columnList = (from column in columns where column.Type == ReportColumnType.TotalAttendance select column).ToList();
            bool addTotalSchedule = columnList != null && columnList.Count > 0;

            //The 3 basic columns are loaded from the closure. This line of code loads the information associated with them.
            LoadClosureInfo(ref selection, addTotalSchedule, addStdHours);

            //Add formula columns
            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// Adds all custom columns that are formulas. This is done after calculating all the other types of columns
        /// </summary>
        /// <param name="employeeSelection">Complete employee selection with all columns added in the process</param>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            ReportEmployeeValue auxValue;
            ReportEmployeeBreakDown auxBreakDown;

            List<ReportColumn> formulaColumns = m_columns.GetColumnsByType(ReportColumnType.Formula);

            foreach (ReportColumn formulaColumn in formulaColumns)
                foreach (ReportEmployee employee in employeeSelection)
                {
                    //In each break down
                    foreach (ReportEmployeeBreakDown breakDown in employee.EmployeeBreakDown)
                    {
                        auxBreakDown = breakDown;
                        auxValue = new ReportEmployeeValue();

                        auxValue.Type = ReportColumnType.Formula;
                        auxValue.Code = formulaColumn.Order.ToString();
                        auxValue.Value = CalculateFormulaWithValues(auxBreakDown.Values, formulaColumn.Formula).ToString();

                        auxBreakDown.Add(auxValue);
                    }
                }
        }

        /// <summary>
        /// Calculates a custom formula replacing its columns with data found in values argument.
        /// </summary>
        /// <param name="values">Information gathered for a specific employee.</param>
        /// <param name="formula">The formula we want to be evaluated.</param>
        /// <returns></returns>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string replacedFormula = ReplaceFormulaColumnsWithValues(values, formula);

            try
            {
                return (int)FormulaParser.EvaluateExpression(replacedFormula);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Loads accruals received as parameter and adds them to an earlier list by employee.
        /// </summary>
        /// <param name="selection">The initial employee selection with just the employee data.</param>
        /// <param name="columns">The columns to be added to the final report.</param>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {

            BD.IDB db = BD.IDB.Create();
            string query;
            ReportEmployee auxEmployee = new ReportEmployee();

            //Accruals for specific dates and 
            query = GetQueryAccrualSelection(columns, selection);

            db.Query(query);
            while (db.Read())
            {
                try
                {
                    //Locate for the current employee
                    auxEmployee = selection.Find(x => x.EmployeeId == db.GetString("IdEmpleado"));
                    if (auxEmployee.EmployeeId == null)
                        continue;

                    //Adds accrual to the employee break down list
                    auxEmployee.Add(
                        db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                        db.GetInt("Anho").ToString(), ReportColumnType.Accruals, db.GetString("IdAcumulador"),
                        db.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException) //ignore errors where the employee can not be found
                {
                }
            }
            db.CloseReader();
        }

        /// <summary>
        /// Load balances
        /// </summary>
        /// <param name="selection">Employee selection with time related to the employee.</param>
        /// <param name="columns">The columns to be added to the final report.</param>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {

            BD.IDB db = BD.IDB.Create();
            string query;
            int auxAllowedTime = 0, auxPeriod = 0;
            List<AccrualBalance> allowedTimes, auxAllowedTimes;

            //gets from database the allowed time for this query (only once).
            if (GetAllAllowedAccrualBalance(out allowedTimes, columns))
            {
                AccrualBalance auxAccrual;
                ReportEmployee auxEmployee;

                //copies all representatives from the allowed time list
                auxAllowedTimes = new List<AccrualBalance>(allowedTimes);
                Dictionary<string, int> periodMarkers = new Dictionary<string, int>();

                //Here we are going to add to query a filter for accruals defined in columns 
                query = GetQueryAccrualSelection(columns, selection);

                db.Query(query);

                while (db.Read())
                {
                    try
                    {
                        auxEmployee = selection.Find(x => x.EmployeeId == db.GetString("IdEmpleado"));
                        if (auxEmployee.EmployeeId == null)
                            continue;

                        //find the respective employee/accrual and asign it to a variable
                        auxAccrual = auxAllowedTimes.Find(x => x.AccrualId == db.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);

                        /*
                         * According to the accrual type, we obtain a total times according to period in next line.
                         * Por ejemplo, si el semanal es de 30, caen 10 el día 5 y 6, los días posteriores se tendrá
                         *  20 la semana que viene
                         */
                        switch (auxAccrual.Period)
                        {
                            case Period.Weekly:
                                auxPeriod = db.GetInt("Semana");
                                break;
                            case Period.Monthly:
                                auxPeriod = db.GetInt("Mes");
                                break;
                            case Period.Yearly:
                                auxPeriod = db.GetInt("Anho");
                                break;
                            default:
                                auxPeriod = 0;
                                break;
                        }

                        //acumple con lo de arriba
                        string markerKey = auxEmployee.EmployeeId + ";" + db.GetString("IdAcumulador");
                        periodMarkers.TryGetValue(markerKey, out auxAllowedTime);
                        if (auxPeriod != auxAllowedTime)
                        {
                            auxAccrual = allowedTimes.Find(x => x.AccrualId == db.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                            auxAllowedTime = auxPeriod;
                            periodMarkers[markerKey] = auxPeriod;
                        }

                        auxAccrual.AllowedTime -= db.GetInt("Tiempo");
                        auxAccrual.EmployeeId = db.GetString("IdEmpleado");
                        auxAccrual.AccrualId = db.GetString("IdAcumulador");

                        //because the second list is a copy and with some updated data, we have to remove the initial version and add a new one
                        auxPeriod = auxAllowedTimes.FindIndex(x => x.AccrualId == db.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                        if (auxPeriod != -1)
                        {
                            auxAllowedTimes[auxPeriod] = auxAccrual;
                        }
                        else
                            auxAllowedTimes.Add(auxAccrual);

                        auxEmployee.Add(
                            db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                            db.GetInt("Anho").ToString(), ReportColumnType.Balance, db.GetString("IdAcumulador"),
                            auxAccrual.AllowedTime.ToString());
                    }
                    catch (ArgumentNullException) //if the employee can not be find, ignore
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Database query to get all allowed accrual balance depending on each columns.
        /// </summary>
        /// <param name="allowedTimes">All allowed times from a profile per employee defined in the query</param>
        /// <param name="columns">Columns that have been selected by the user</param>
        /// <returns>True if it was successful, otherwise returns false.</returns>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Period auxPeriod = Period.No;
            bool successful = true;
            allowedTimes = new List<AccrualBalance>();

            for (int i = 0; successful && i < columns.Count; i++)
            {
                string[] values = columns[i].Value.Split(';');
                auxPeriod = (Period)Conversor.StringToInt(values[1].Substring(0, 1));

                successful = GetAllowedAccrualBalance(columns[i].Value, auxPeriod, ref allowedTimes);
            }

            return successful;
        }

        /// <summary>
        /// Database query to get all allowed accrual balance depending on each columns.
        /// </summary>
        /// <param name="definition">Accrual columns</param>
        /// <param name="period">Period type: weekly, monthly, or yearly.</param>
        /// <param name="allowedTimes">Result with all allowed times values for that accrual and period.</param>
        /// <returns>True if it was successfull, otherwise returns false.</returns>
        private bool GetAllowedAccrualBalance(string definition, Period period, ref List<AccrualBalance> allowedTimes)
        {
            bool successfull;
            BD.IDB db = BD.IDB.Create();
            string employeesClause = GetEmployeeSelection();
            string query, accrualId;

            string[] values = definition.Split(';');
            accrualId = values[0].Replace("BALA.", string.Empty);

            query = string.Format(
                "SELECT p.IdPerfil, p.TiempoPermitido FROM PERFILES_SALDOS{0} p " +
                "INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil AND p.Publico = 0 " +
                "WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}",
                m_companyId, accrualId, (int)period, employeesClause);

            db.Query(query);
            while (db.Read())
            {
                AccrualBalance auxBalance = new AccrualBalance()
                {
                    EmployeeId = db.GetString("IdPerfil"),
                    AllowedTime = db.GetInt("TiempoPermitido") - Compensation(db.GetString("IdPerfil"), accrualId, period),
                    AllowedOccurences = 0,
                    Period = period,
                    AccrualId = accrualId
                };
                allowedTimes.Add(auxBalance);
            }
            
            db.CloseReader();
            successfull = !db.HasErrors;
            return successfull;
        }

        /// <summary>
        /// Gets compensation required to calculate balances
        /// </summary>
        /// <param name="employeeId">Employee ID</param>
        /// <param name="accrualId">Accrual ID</param>
        /// <param name="period">Type period: weekly, mothly or yearly</param>
        /// <returns>Total consummated before dateFrom</returns>
        private int Compensation(string employeeId, string accrualId, Period period)
        {
            string periodClause = String.Empty;
            int timeConsumed;
            BD.IDB db = BD.IDB.Create();
            DateTime dateFrom;
            string query, month, year;

            month = m_settings.GetSetting("Mes").Value;
            year = m_settings.GetSetting("Anho").Value;
            dateFrom = new DateTime(Conversor.StringToInt(year), 1, 1).AddMonths(Conversor.StringToInt(month) - 1);

            switch (period)
            {
                case Period.Yearly:
                    periodClause = "Anho = '" + EscapeSql(year) + "'";
                    break;
                case Period.Monthly:
                    periodClause = "Mes = '" + EscapeSql(month) + "' AND Anho = '" + EscapeSql(year) + "'";
                    break;
                case Period.Weekly:
                    periodClause = "Semana = " + CalendarFunctions.GetYearWeek(dateFrom);
                    break;
                default:
                    break;
            }

            query = string.Format(
                  "SELECT SUM(TotalTiempo) TotalTiempo FROM CIERRE_ACUMULADORES{0} " +
                  "WHERE IdEmpleado = '{1}' AND Fecha < '{2}' " +
                  "AND IdAcumulador = '{3}' AND {4}",
                  m_companyId, employeeId, Conversor.DateToString(dateFrom), accrualId, periodClause);

            db.Query(query);
            if (db.Read())
                timeConsumed = db.GetInt("TotalTiempo");
            else
                timeConsumed = 0;

            db.CloseReader();
            return timeConsumed;
        }

        /// <summary>
        /// Gets the column type and all the operators which are defined for a collection of columns.
        /// </summary>
        /// <param name="szDef">A string defining a report column</param>
        /// <param name="columnCodes">Codes defining the columns</param>
        /// <param name="columnTypes">Kind of column</param>
        /// <returns>Array of <value>Pair</value> containing the operators of a string with the character which they are found at.</returns>
        private Pair[] ParseColumnDefinition(string szDef, List<string> columnCodes, List<string> columnTypes)
        {
            Pair[] operators = FindOperators(szDef);
            char[] columnTypeChars ={ 'A', 'C', 'T', 'S', 'B' };

            int nIndex = 0;
            while ((nIndex = szDef.IndexOfAny(columnTypeChars, nIndex)) != -1)
            {

                columnTypes.Add(szDef.Substring(nIndex, 1));

                if (columnTypes[columnTypes.Count - 1].Equals(columnTypeChars[2].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    nIndex += 15;
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(columnTypeChars[3].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    nIndex += 8;
                }
                else
                {
                    columnCodes.Add(szDef.Substring(nIndex + 5, 2));
                    nIndex += 7;
                }
            }

            return operators;

        }

        /// <summary>
        /// Search for all operators that are defined as characters (+, -, *, /) in a string
        /// </summary>
        /// <param name="szName">A string which is given to this function to obtain all operators</param>
        /// <returns>Array of <value>Pair</value> containing the operators of a string with the character which they are found at.</returns>
        private Pair[] FindOperators(string szName)
        {
            char[] operatorChars = { '+', '-', '*', '/' };
            int nIndex = 0;
            List<Pair> columnOperators = new List<Pair>();

            foreach (char cOp in szName.ToCharArray())
            {
                //Searches for the character in the operator list
                if (Array.IndexOf(operatorChars, cOp) != -1)
                    columnOperators.Add(new Pair(cOp, nIndex));

                nIndex++;
            }

            return columnOperators.ToArray();
        }

        /// <summary>
        /// Replaces a custom column with its actual value
        /// </summary>
        /// <param name="type">The type of the column (accrual, payroll, etc)</param>
        /// <param name="code">The id of the column</param>
        /// <param name="nVal">A numirical value associated with a column</param>
        /// <param name="formula">Formula the user has defined</param>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {

            switch (type)
            {
                case "A":
                    formula = formula.Replace(type + "CUM." + code, nVal.ToString());
                    break;

                case "C":
                    formula = formula.Replace(type + "ONC." + code, nVal.ToString());
                    break;

                case "B":
                    formula = formula.Replace(type + "ALA." + code, nVal.ToString());
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    break;

                case "T": //Total attendance (no code)
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    break;

                case "S":  //Standard hours (no code)
                    formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                    break;

                default:
                    formula = string.Empty;
                    break;
            }

        }

        /// <summary>
        /// Loads payroll received as parameter and adds them to an earlier list by employee.
        /// </summary>
        /// <param name="selection">The initial employee selection with just the employee data.</param>
        /// <param name="columns">The columns to be added to the final report.</param>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            BD.IDB db = BD.IDB.Create();
            string query;
            ReportEmployee auxEmployee = new ReportEmployee();

            query = GetQueryPayrollSelection(columns, selection);

            db.Query(query);
            while (db.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == db.GetString("IdEmpleado"));
                    if (auxEmployee.EmployeeId == null)
                        continue;
                    //Agrega el concepto salarial al breakdown del trabajador
                    auxEmployee.Add(
                        db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                        db.GetInt("Anho").ToString(), ReportColumnType.Payroll, db.GetString("IdCosteConcepto"), db.GetInt("Tiempo").ToString());
                }
                catch (ArgumentNullException) { }
            }
            db.CloseReader();
        }
        /// <summary>
        /// Loads from the closure the 3 basic values: working day length, holiday and night load.
        /// </summary>
        /// <param name="selection">The information of the employees to be filled in.</param>
        /// <param name="includeAttendance">Must the total attendance be loaded</param>
        /// <param name="includeStandardHours">Must the standard hours be loaded</param>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours)
        {
            CalendarManager calendarManager = new CalendarManager(m_companyId);
            BD.IDB db = BD.IDB.Create();
            string query = GetQueryClosure(selection);
            ReportEmployee auxEmployee;
            string[] breaks = new string[2];
            int cols;
            //Obtiene toda la info del cierre
            db.Query(query);
            //Recorre toda la lista del query
            while (db.Read())
            {
                try
                {

                    //Localiza si el empleado de la línea actual forma parte del dataset del reporte
                    auxEmployee = selection.Find(x => x.EmployeeId == db.GetString("IdEmpleado"));
                    if (auxEmployee.EmployeeId == null)
                        continue;

                    if (!includeStandardHours && !includeAttendance)
                        //Adds the record summary to the detail
                        auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                                db.GetInt("Anho").ToString());

                    breaks = new string[2];
                    cols = 0;
                    GetDayPunches(db.GetString("IdEmpleado"), db.GetString("Fecha"), ref breaks, ref cols);
                    if (breaks[0] != null)
                    {
                        auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                          db.GetInt("Anho").ToString(), ReportColumnType.Accruals, "TOTAL", "480");

                        //Add an extra record if the day is a holiday
                        if (calendarManager.IsWorkingDay(db.GetString("IdEmpleado"), db.GetString("Fecha")) == DayType.Holiday)
                            auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                              db.GetInt("Anho").ToString(), ReportColumnType.Accruals, "HOLIDAY", "480");

                        TimeSpan start = breaks[0].ToTimeSpan(false, StringTimeStampFormat.DbTimeFormat),
                        end = breaks[1].ToTimeSpan(false, StringTimeStampFormat.DbTimeFormat);

                        if (end < start)
                            end = end.Add(new TimeSpan(1, 0, 0, 0));

                        // A day that starts before 06:00 starts in the night window opened at 22:00
                        // the day before, so it is moved a day on into the window below.
                        if (start < new TimeSpan(6, 0, 0))
                        {
                            start = start.Add(new TimeSpan(1, 0, 0, 0));
                            end = end.Add(new TimeSpan(1, 0, 0, 0));
                        }

                        if (start < new TimeSpan(22, 0, 0))
                            start = new TimeSpan(22, 0, 0);

                        if (end > new TimeSpan(1, 6, 0, 0))
                            end = new TimeSpan(1, 6, 0, 0);

                        if (end > new TimeSpan(22, 0, 0))
                        {
                            //Add an extra record with the night time
                            auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                              db.GetInt("Anho").ToString(), ReportColumnType.Accruals, "NIGHT", ((end - start).TotalMinutes).ToString());
                        }
                    }
                    if (includeStandardHours)
                        auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                                db.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", db.GetInt("Tiempo").ToString());

                    if (includeAttendance)
                        auxEmployee.Add(db.GetString("Fecha"), db.GetInt("Semana").ToString(), db.GetInt("Mes").ToString().PadLeft(2, '0'),
                                db.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", db.GetInt("Total").ToString());

                }
                catch (ArgumentNullException) { }//If the employee cannot be found, error. Ignore.
            }

            db.CloseReader();

            if (db.HasErrors)
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
        }
        /// <summary>
        /// Loads a formula saved in the database into a ReportFormula object.
        /// </summary>
        /// <param name="formulaId">The Id of the saved formula.</param>
        /// <returns>A formula object containing the custom formula.</returns>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula;
            ReportFormulaColumn formulaColumn;
            BD.IDB db = BD.IDB.Create();

            formula = new ReportFormula();            
            formula.FormulaColumns = new List<ReportFormulaColumn>();

            //Gets the columns to calculate the final formula column
            string query = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, formulaId);
            db.Query(query);

            //flag to control correct formula getter and save the value of the formula
            bool formulaNotFound = !db.HasRows;

            while (db.Read())
            {
                formulaColumn = new ReportFormulaColumn();
                formulaColumn.Alias = db.GetString("Alias");
                formulaColumn.Name = db.GetString("Nombre");
                formulaColumn.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), db.GetString("Tipo"));
                formulaColumn.value = db.GetString("Valor");

                formula.FormulaColumns.Add(formulaColumn);
            }

            db.CloseReader();

            //Gets the information saved for the formula.
            query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, formulaId);
            db.Query(query);

            if (db.Read())
            {
                formula.FormulaId = formulaId.ToLong();
                formula.Value = db.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), db.GetString("Tipo"));
            }
            else
                formulaNotFound = true;

            db.CloseReader();

            if (formulaNotFound)
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);


            return formula;
        }

        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            List<PayrollValue> payrollValues;
            PayrollValue auxValue;

            BD.IDB db = BD.IDB.Create();

            string query = GetQueryPayrollValues(columns, employees);

            payrollValues = new List<PayrollValue>();

            db.Query(query);
            while (db.Read())
            {
                auxValue = new PayrollValue();
                auxValue.Type = ReportColumnType.Payroll;
                auxValue.Value = db.GetDecimal("Total");
                auxValue.EmployeeId = db.GetString("IdEmpleado");

                payrollValues.Add(auxValue);
            }

            return payrollValues;
        }
        #endregion

        #region Abstract methods overrides
        /// <summary>
        /// Loads the report into memory
        /// </summary>
        public override void InitializeReport()
        {
            m_report.Load(Properties.Resources.timeCheckReport);
        }

        /// <summary>
        /// Prepares the data for a specific report.
        /// </summary>
        /// <returns><value>True</value> if the report has been successfully prepared. 
        /// <value>False</value> if the final calculation failed.</returns>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> employeeSelection;
            List<ReportColumnInfo> customColumns;
            bool successful = true;



            employeeSelection = GetInitialEmployeeSelection();

            if (employeeSelection != null && employeeSelection.Count != 0)
            {
                customColumns = GetBasicColumns();

                if (customColumns.Count >= 0)
                {
                    LoadDataInBasicColumns(ref employeeSelection, customColumns);

                    //Aplica la condición (filtro) introducida por el trabajador
                    ApplyConditionToSelection(ref employeeSelection, customColumns);

                    //Realiza el cálculo del reporte solamente con la selección de trabajadores válidos
                    try
                    {
                        CalculateFinalReport(employeeSelection);
                    }
                    catch (ArgumentNullException)
                    {
                        successful = false;
                    }
                }
                else
                    throw new Exception(Texts.NoColumnsAdded);
            }


            return successful;
        }

        /// <summary>
        /// Applies the filter introduce by the user to the employee selection
        /// </summary>
        /// <param name="selection">All the employees that can be used in a report</param>
        /// <param name="columns">All the columns included in the final report</param>
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            ReportCondition condition = m_columns.GetCondition();

            //Si no hay ni condicion que aplicar no hay que proceder.
            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty && columns != null)
            {
                ReportEmployee auxEmployee;

                for (int i = 0; i < selection.Count; )
                {
                    auxEmployee = selection[i];
                    bool success = false;

                    switch (condition.Range)
                    {
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            for (int j = 0; j < auxEmployee.EmployeeBreakDown.Count && !success; j++)
                            {
                                success = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.EveryRecord:
                            success = true;
                            for (int j = 0; j < auxEmployee.EmployeeBreakDown.Count && success != false; j++)
                            {
                                success = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.Total:
                            List<ReportEmployeeValue> totals = new List<ReportEmployeeValue>();
                            ReportEmployeeValue auxValue;
                            int index;

                            for (int j = 0; j < auxEmployee.EmployeeBreakDown.Count; j++)
                            {
                                foreach (ReportEmployeeValue value in auxEmployee.EmployeeBreakDown[j].Values)
                                {
                                    try
                                    {
                                        index = totals.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                        if (i != -1)
                                        {
                                            auxValue = totals[index];
                                            auxValue.Value = (value.Value.ToLong() + auxValue.Value.ToLong()).ToString();
                                            totals[index] = auxValue;
                                        }
                                        else
                                            throw new Exception();
                                    }
                                    catch (Exception)
                                    {
                                        auxValue = new ReportEmployeeValue();
                                        auxValue.Type = value.Type;
                                        auxValue.Code = value.Code;
                                        auxValue.Value = value.Value;
                                        totals.Add(auxValue);
                                    }

                                }
                            }
                            success = ParseFormulaWithValues(totals, condition.Formula);
                            break;
                        default:
                            success = false;
                            break;
                    }

                    if (!success)
                        selection.Remove(auxEmployee);
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// Parses the formula received as parameter, by replacing each of the formula column with the actual values received as parameter.
        /// The final result is evaluated with the FormulaParser class.
        /// </summary>
        /// <param name="values">Employees data received in order to replace formula columns.</param>
        /// <param name="formula">The custom formula we want to evaluate.</param>
        /// <returns></returns>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string replacedFormula = ReplaceFormulaColumnsWithValues(values, formula);

            try
            {
                return FormulaParser.EvaluateExpression(replacedFormula) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the formula columns with the values associated.
        /// </summary>
        /// <param name="values">Employees data received in order to replace formula columns.</param>
        /// <param name="formula">The custom formula to parse.</param>
        /// <returns></returns>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue auxValue;
            string replacedFormula = formula.Value, inner;

            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        inner = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));
                        if (inner == string.Empty)
                            throw new ArgumentNullException();

                        replacedFormula = replacedFormula.Replace(column.Alias, inner);
                    }
                    else
                    {
                        auxValue = values.Find(x => x.Type == column.type && x.Code == column.value);

                        if (auxValue.Value == null)
                            inner = "0";
                        else
                            inner = auxValue.Value;

                        replacedFormula = replacedFormula.Replace(column.Alias, inner);
                    }
                }

            }
            catch (Exception)
            {
                replacedFormula = string.Empty;
            }

            return replacedFormula;
        }

        /// <summary>
        /// Final method (after retrieving all essential information about a report) that calculates 
        /// what is going to be printed ans saves it in the Dataset.
        /// </summary>
        /// <param name="employeeSelection">Contains all essential information: columns, employees and their corresponding information</param>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {

            int nCol, columnIndex;
            string nSum, currentDate, calculatedName;
            string[] fields, columnValues, totalValues, breakValues;
            int[] colToSum;
            List<string> values = new List<string>();

            fields = new string[ColumnCount + 4];//+4 to have id, company code, employee Id and its name
            breakValues = new string[TotalCustomColumns];
            columnValues = new string[TotalCustomColumns];
            colToSum = new int[TotalCustomColumns];
            totalValues = new string[40];//For total punches hard restriction. 20 punches

            m_reportDataSet.Start();

            fields[0] = "Id";
            fields[1] = "Codigo";
            for (int i = 1; i <= 23; i++)
                fields[i + 1] = i.ToString();

            try
            {

                foreach (ReportEmployee employee in employeeSelection)
                {
                    //reset values
                    values.Clear();
                    currentDate = string.Empty;
                    calculatedName = String.Format("{0} - {1} {2}",
                        employee.EmployeeId, employee.Name, employee.Surname);

                    Array.Clear(colToSum, 0, colToSum.Length);
                    ClearArray(ref columnValues);

                    foreach (ReportEmployeeBreakDown subselection in employee.EmployeeBreakDown)
                    {
                        //reset values
                        values.Clear();
                        nCol = 0;
                        Array.Clear(totalValues, 0, totalValues.Length);

                        currentDate = String.Format("{0} - {1}",
                            CalendarFunctions.GetWeekStart(subselection.Week.ToInt(), subselection.Year.ToInt()),
                            CalendarFunctions.GetWeekEnding(subselection.Week.ToInt(), subselection.Year.ToInt()));


                        GetDayPunches(employee.EmployeeId, subselection.Date, ref totalValues, ref nCol);

                        foreach (ReportColumn column in m_columns.GetColumns())
                        {
                            string secondVal;

                            try
                            {
                                string columnId;

                                if (column.Info.Type != ReportColumnType.Formula)
                                    columnId = column.Info.Value.Split(';')[0];
                               else
                                    columnId = column.Order.ToString();

                               switch(column.Name){
                                case "3":
                                        secondVal = subselection.Values.First(x => x.Code == "TOTAL" && x.Type == ReportColumnType.Accruals).Value;
                                        break;
                                case "3a":
                                        secondVal = subselection.Values.First(x => x.Code == "NIGHT" && x.Type == ReportColumnType.Accruals).Value;
                                        
                                        break;
                               case "3b":
                                        secondVal = subselection.Values.First(x => x.Code == "HOLIDAY" && x.Type == ReportColumnType.Accruals).Value;
                                        break;
                               default:
                                        secondVal = subselection.Values.First(x => x.Code == columnId && x.Type == column.Info.Type).Value;
                                        break;
                               }

                            }
                            catch (Exception)
                            {
                                secondVal = "0";
                            }

                            columnIndex = column.Order - 1;
                            breakValues[columnIndex] = Conversor.MinutesToTimeString(long.Parse(secondVal));

                            if (column.Info.Type == ReportColumnType.Balance)
                                colToSum[columnIndex] = secondVal.ToInt();
                            else
                                colToSum[columnIndex] += secondVal.ToInt();

                            columnValues[columnIndex] = Conversor.MinutesToTimeString(colToSum[columnIndex]);

                            if (breakValues[columnIndex] == "00:00")
                                breakValues[columnIndex] = string.Empty;
                        }

                        var columnas = m_columns.GetColumns();
                        columnas.OrderBy(x => x.Order);
                        values.Add("0");
                        values.Add(employee.EmployeeId);
                        values.Add(Conversor.ToPrettyDateFormat(subselection.Date, true).Replace("/", "."));
                        values.Add(string.Empty);
                        values.Add(string.Empty);
                        if (nCol > 0)
                        {
                            values[3] = totalValues[0];
                            if (nCol > 1)
                                values[4] = totalValues[nCol - 1];
                        }
                        for (columnIndex = 0; columnIndex < TotalCustomColumns; columnIndex++)
                            values.Add(breakValues[columnIndex]);

                        currentDate = subselection.Date;
                        values.Add(currentDate);
                        values.Add(calculatedName);
                        m_reportDataSet.Write(fields, values.ToArray());
                    }
                    InsertTotals(employee.EmployeeId, currentDate, calculatedName, values, colToSum, fields);
                }
            }
            catch (Exception ex)
            {
                throw;
            }


        }

        private void ClearArray(ref string[] array)
        {
            for (int i = 0; i < array.Length; i++)
                array[i] = "0";
        }

        /// <summary>
        /// Retrieves punches for date and employee
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="date"></param>
        /// <param name="punches"></param>
        /// <param name="colsDisplayed"></param>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int colsDisplayed)
        {

            BD.IDB db = BD.IDB.Create();
            string accruals, accrualType, query, punch;
            int col = 0;


            query = string.Format(
                "SELECT Hora, IdIncidencia, IdTerminal " +
                "FROM FICHAJES{0} WHERE FechaValor = '{1}' AND IdEmpleado = '{2}' " +
                "ORDER BY Fecha, Hora ASC", m_companyId, date, employeeId);

            db.Query(query);
            if (db.Read())
            {
                accruals = string.Empty;
                accrualType = string.Empty;

                punches[0] = Conversor.ToDBTimeFormat(db.GetString("Hora"), false) + accruals + accrualType;

                punch = db.GetString("Hora").ToTimeSpan().Add(new TimeSpan(8, 0, 0)).ToShowString();

                col++;
                punches[1] = punch;
            }

            db.CloseReader();
            col++;
            if (col > colsDisplayed)
                colsDisplayed = col;

            return !db.HasErrors;
        }

        private void InsertTotals(string employeeId, string currentDate, string employeeName, List<string> values, int[] customColumnTotal, string[] fields)
        {

            values.Clear();
            values.Add("0");
            values.Add(employeeId);
            values.Add("UKUPNO:");
            values.Add(string.Empty);
            values.Add(string.Empty);

            for (int i = 0; i < TotalCustomColumns; i++)
                values.Add(Conversor.MinutesToTimeString(customColumnTotal[i]));

            values.Add("99999999");//Value to move total rows to the end
            values.Add(employeeName);

            m_reportDataSet.Write(fields, values.ToArray());

            for (int i = 0; i < TotalCustomColumns; i++)
                customColumnTotal[i] = 0;
        }
        #endregion

        #region Virtual method overrides 
        /// <summary>
        /// Method prepared to translate static visual controls of a report (titles or labels).  Data fields are added later.
        /// </summary>
        protected override void SetLocalizedText()
        {
            //Set company name
            GetCompanyDescriptionFromDatabase();


            base.SetLocalizedText();

            //Add specific controls and descriptive data fields
            m_report["valYear"] = m_settings.GetSetting("Anho").Value;
            m_report["valMonth"] = m_settings.GetSetting("Mes").Value;
            m_report["valCompany"] = m_companyDescription;
            m_report["lblCenter"] = m_centreLabel;
            m_report["lblDepartment"] = m_departmentLabel;
            m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
        }

        /// <summary>
        /// Resize para que lineas y datos cuadren correctamente con los titulos con orientacion. 
        /// Method to relocate custom controls.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            //Resize for labels and lines to fit correctly in with the data fields, if there was an orientation change
            ((StiText)m_report.CompiledReport.GetComponentByName("TextToday")).Left = PageWidth - ((StiText)m_report.CompiledReport.GetComponentByName("TextToday")).Width;
            ((StiText)m_report.CompiledReport.GetComponentByName("TextPrintDate")).Left = ((StiText)m_report.CompiledReport.GetComponentByName("TextToday")).Left
                                                                                            - ((StiText)m_report.CompiledReport.GetComponentByName("TextPrintDate")).Width;
            ((StiText)m_report.CompiledReport.GetComponentByName("TextTime")).Left
                = ((StiText)m_report.CompiledReport.GetComponentByName("TextToday")).Left;
            ((StiText)m_report.CompiledReport.GetComponentByName("TextPrintTime")).Left
                = ((StiText)m_report.CompiledReport.GetComponentByName("TextPrintDate")).Left;

            ((StiText)m_report.CompiledReport.GetComponentByName("TextPageNumber")).Left = PageWidth - ((StiText)m_report.CompiledReport.GetComponentByName("TextPageNumber")).Width;
        }

        /// <summary>
        /// Virtual method which sets orientaition portrait, and renders the content
        /// </summary>
        /// <returns>Page width for this report. 27.7 cm in portrait, 38.5 in landscape. </returns>
        public override double RedrawReport()
        {
            /*
             * Width you get when changing report orientation (A4)
             */
            double width = 0.0;
            width = 27.7;
            SetOrientation(StiPageOrientation.Portrait);
            m_report.Render();

            return width;
        }
        #endregion
    }
}
