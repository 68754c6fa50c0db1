/*
 * Builds the data set behind an attendance report. It loads the selected employees' accrual,
 * balance, payroll and closure figures into per-period rows, drops employees that fail the report
 * condition, and writes one data-set line per employee and period with punches, column values and
 * running totals. PrepareReportData drives the flow: it fixes the visible columns, gets the flat
 * list of basic columns with formula columns expanded, fills every ReportEmployee through the Load
 * methods, filters with ApplyConditionToSelection and then calls CalculateFinalReport. Settings
 * such as Desglose, FechaDesde, FechaHasta and VerFichajes steer almost every query and branch,
 * and m_reportTotals, filled while lines are written, is read afterwards by SetLocalizedText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using BD;
using DB.Exceptions;
using Stimulsoft.Report.Components;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Plugins;
using TelneBex.Idioma;
using TelneBex.Properties;
using NorreTra.Reports;

using Utils;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
{
    /// <summary>
    /// Call order matters. The constructor loads the column model, InitializeReport loads the
    /// template, and PrepareReportData fills m_reportDataSet. m_reportTotals is allocated only
    /// inside CalculateFinalReport, so SetLocalizedText relies on that step having run first.
    /// </summary>
    public class PresenceReportGenerator : GeneralReport
    {
        // Variables de la clase
        private Dictionary<string, string> m_indicents;
        /// <summary>
        /// This field and m_indicents above are per-instance caches of formatted "code -
        /// description" texts, keyed by workday code and incident code. GetWorkdayDescription and
        /// GetIncidentDescription fill them, so each code is queried at most once per generator.
        /// </summary>
        private Dictionary<string, string> m_schedules;

        // Variable que contiene los totales del informe
        protected long[] m_reportTotals;

        /// <summary>
        /// Fixed size of m_viewCols. ActivateGroupColumns uses slots 0 to 3 for the leading fixed
        /// columns and slots 4 onward for report columns, so 12 slots leave room for at most eight
        /// report columns. That matches the eight-entry arrays in CalculateFinalReport.
        /// </summary>
        public int ColumnCount { get { return 12; } }

        /// <summary>
        /// Constructor de la clase GenerarPresencia.
        /// </summary>
        /// <param name="companyId">Código de la empresa.</param>
        /// <param name="reportId">Código del informe.</param>
        /// <param name="ownerId">Identificador del dueño del informe</param>
        public PresenceReportGenerator(string companyId, string reportId, string ownerId)
            : this(companyId, reportId, false, ownerId)
        {
        }

        /// <summary>
        /// Constructor de la clase GenerarPresencia
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="reportId"></param>
        /// <param name="onlyDescription"></param>
        public PresenceReportGenerator(string companyId, string reportId, bool onlyDescription, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            //Inicializar variables internas
            m_schedules = new Dictionary<string, string>();
            // Both description caches start empty for every generator, so cached descriptions
            // never carry over from one instance to another.
            m_indicents = new Dictionary<string, string>();
            // One visibility flag per slot. PrepareReportData and ActivateGroupColumns overwrite
            // these flags before any data is written.
            m_viewCols = new bool[ColumnCount];
            // The model comes from the virtual GetColumnModel, so a derived generator can supply a
            // different model before anything is loaded into it.
            m_columns = this.GetColumnModel(companyId, ownerId);
            m_reportType = EnumReports.Parts;

            // With onlyDescription set, the saved condition and columns are not loaded, and the
            // model stays without the report's stored definition.
            if (!onlyDescription)
            {
                // The condition loaded here is what ApplyConditionToSelection and
                // GetBasicConditionColumns later read through m_columns.GetCondition().
                m_columns.LoadConditionFromReport(reportId);
                m_columns.LoadColumnsFromReport(reportId);
            }
        }

        /// <summary>
        /// Factory hook used by the constructor. The default builds a GeneralColumnModel for the
        /// same company and owner.
        /// </summary>
        protected virtual IGeneralColumnModel GetColumnModel(string companyId, string ownerId)
        {
            return new GeneralColumnModel(companyId, ownerId);
        }

        /// <summary>
        /// Inicializa los recursos necesarios para el informe.
        /// </summary>
        public override void InitializeReport()
        {
            // The template choice depends only on whether VerFichajes contains "12". Similar tests
            // elsewhere change the data layout: Contains in PrepareReportData and
            // ActivateGroupColumns, StartsWith in GetDayPunches. A change to this setting's format
            // therefore affects all of them.
            if (m_settings.GetSetting("VerFichajes").Value.Contains("12"))
            {
                m_report.Load(Resources.eventPayrollReportOnlyTwoPunches);
            }
            else
            {
                m_report.Load(Resources.partesPresencia);
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. Null passes
        /// through as null, which string.Format then renders as an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills each selected employee with data for the kinds of column present: accruals,
        /// balances and payroll first, then closure data, then formula values. Closure data is
        /// always loaded; standard hours, attendance and the AVGDAYS average are added only on
        /// request. Formulas must come last because AddFormulasToSelection evaluates them against
        /// the values the earlier loads placed in each breakdown row.
        /// </summary>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<ReportColumnInfo> selectedColumns;

            // Cargar acumulado
            selectedColumns = columns.Where(column => column.Type == ReportColumnType.Accruals).ToList();
            if (selectedColumns != null && selectedColumns.Count > 0)
            {
                LoadAccrualsIntoSelection(ref selection, selectedColumns);
            }

            // Cargar saldos
            selectedColumns = columns.Where(column => (column.Type == ReportColumnType.Balance) || (column.Type == ReportColumnType.InitialBalance)).ToList();
            if (selectedColumns != null && selectedColumns.Count > 0)
            {
                // Running-balance and initial-balance columns share one loader, because both start
                // from the allowances read from PERFILES_SALDOS.
                LoadBalancesIntoSelection(ref selection, selectedColumns);
            }

            // Cargar costes
            selectedColumns = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            if (selectedColumns != null && selectedColumns.Count > 0)
            {
                this.LoadPayRollIntoSelection(ref selection, selectedColumns);
            }

            // Cargar cierre
            selectedColumns = columns.Where(column => column.Type == ReportColumnType.StandardHours).ToList();
            bool includeStandardHours = selectedColumns != null && selectedColumns.Count > 0;
            selectedColumns = columns.Where(column => column.Type == ReportColumnType.TotalAttendance).ToList();
            bool includeAttendance = selectedColumns != null && selectedColumns.Count > 0;
            // The average is requested only by a WorkedDays column whose value is AVGDAYS.
            // LoadClosureInfo fills it only for the daily breakdown.
            bool includeAverage = columns.Any(x => x.Type == ReportColumnType.WorkedDays && x.Value == "AVGDAYS");
            // Closure info is loaded even when all three flags are false. In that case
            // LoadClosureInfo still adds a keys-only entry per closure row, so each period an
            // employee has closure data for still gets a breakdown row.
            LoadClosureInfo(ref selection, includeAttendance, includeStandardHours, includeAverage);

            // Añadir las columnas de las fórmulas a la selección
            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// Only acts for the daily breakdown. It adds a keys-only row for each closure day with
        /// TipoDia 'D' between FechaDesde and FechaHasta, for the employees in the selection. Any
        /// exception while handling one result row is swallowed and the next row is read.
        /// </summary>
        private void LoadNonWorkingDays(ref List<ReportEmployee> selection)
        {
            // Si está seleccionado información desglosada
            if (Conversor.StringToInt(m_settings.GetSetting("Desglose").Value) == (int)Breakdown.Daily)
            {
                // Preparar los datos para saber para que empleados debo de coger la información del cierre
                string employees = GetWhereClauseEmployeeId(selection);
                // The company id is appended to the table name, so the query reads the CIERRE
                // table of this company. The IN list comes ready-made from
                // GetWhereClauseEmployeeId.
                string sqlQuery = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho FROM CIERRE{0} WHERE TipoDia = 'D' AND Fecha >= '{1}' AND Fecha <= '{2}' AND IdEmpleado IN ({3})",
                    m_companyId, EscapeSqlValue(m_settings.GetSetting("FechaDesde").Value), EscapeSqlValue(m_settings.GetSetting("FechaHasta").Value), employees);

                IDB dr = IDB.Create(sqlQuery);
                ReportEmployee emp;

                while (dr.Read())
                {
                    try
                    {
                        emp = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                        emp.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString(), dr.GetInt("Anho").ToString());
                    }
                    catch (Exception) { }
                }
                dr.CloseReader();
            }
        }

        /// <summary>
        /// Adds one Accruals value per row of GetQueryAccrualSelection, keyed by IdAcumulador and
        /// holding the row's Tiempo. The number of key parts passed to Add shrinks with the
        /// breakdown: Daily passes date, week, month and year; Weekly passes week, month and year;
        /// Monthly passes month and year. With no breakdown, four "0" placeholders put all of an
        /// employee's rows into one bucket.
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string sqlQuery;
            ReportEmployee auxEmployee;
            // Desglose is stored as text. A number that matches no Breakdown member makes the
            // switch below add nothing for every row.
            Breakdown breakdown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            IDB dr = IDB.Create();
            sqlQuery = GetQueryAccrualSelection(columns, selection);

            // Calcular acumulados de horas
            dr.Query(sqlQuery);
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    switch (breakdown)
                    {
                        case Breakdown.None:
                            auxEmployee.Add("0", "0", "0", "0", ReportColumnType.Accruals, dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Daily:
                            // Months are padded to two digits, so month 3 is stored as "03".
                            // CalculateFinalReport concatenates Year and Month for its control
                            // columns, so year Y and month 3 give "Y03" there.
                            auxEmployee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Accruals, dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Weekly:
                            auxEmployee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Accruals, dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Monthly:
                            auxEmployee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Accruals, dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// If any column's allowance query reports an error, nothing is loaded. Running balances
        /// are computed before initial ones, and both lists are split from the same allowance list
        /// by IsInitialBalance.
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<AccrualBalance> accruals;
            if (GetAllAllowedAccrualBalance(out accruals, columns))
            {
                // Obtener dotación de los acumuladores
                GetUsedAccrualBalance(selection, columns, accruals.FindAll(x => !x.IsInitialBalance));

                // Calcular saldo de los acumuladores seleccionados
                GetInitialAccrualBalance(selection, columns, accruals.FindAll(x => x.IsInitialBalance));
            }
        }

        private void GetInitialAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> list)
        {
            // Returns at once when no initial-balance allowances were found, skipping the profile
            // query.
            if (list.Count == 0)
            {
                return;
            }

            IDB dr = IDB.Create();
            ReportEmployee employee;
            string year;
            Breakdown breakdown = (Breakdown)this.m_settings.GetSetting("Desglose").Value.ToInt();

            // Reads every non-public profile and year. Each row whose IdPerfil is a selected
            // employee gets its matching allowances added under the "ALL" date.
            // ReplaceFormulaColumnsWithValues and CalculateFinalReport look up initial balances in
            // those "ALL" rows, and CalculateFinalReport skips them when writing lines.
            dr.Query(string.Format("SELECT IdPerfil, Anho FROM PERFILES_SALDOS{0} WHERE Publico = 0", m_companyId, GetWhereClauseColumnId(columns.FindAll(x => x.Type == ReportColumnType.InitialBalance))));
            while (dr.Read())
            {
                employee = selection.Find(x => x.EmployeeId == dr.GetString("IdPerfil"));

                if (!string.IsNullOrEmpty(employee.EmployeeId))
                {
                    // 2. Añadir el saldo inicial
                    for (int col = 0; col < list.Count; col++)
                    {
                        // Without a breakdown the year key is "0", matching the "0" year of the
                        // other rows. Otherwise it is the profile's year, so CalculateFinalReport
                        // can pick the initial balance for the year of the line being written.
                        if (breakdown == Breakdown.None)
                        {
                            year = "0";
                        }
                        else
                        {
                            year = dr.GetString("Anho");
                        }

                        // An allowance is added only when both its employee and its year equal
                        // this profile row's. An employee with several profile years therefore
                        // gets one set of initial values per year.
                        if (list[col].EmployeeId == employee.EmployeeId && list[col].Year == dr.GetString("Anho"))
                        {
                            employee.Add("ALL", "ALL", "ALL", year, ReportColumnType.InitialBalance, list[col].AccrualId, list[col].AllowedTime.ToString());
                        }
                    }
                }
            }
            dr.CloseReader();

            // Errors are checked only after the reader is closed. Any error aborts the report with
            // DatabaseConnectionErrorException carrying the shared IDB.Err description.
            if (dr.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }
        }

        private void GetUsedAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> allowedTimes)
        {
            // Si no hay ninguna columna de este tipo salimos.
            if (!columns.Any(x => x.Type == ReportColumnType.Balance))
            {
                // Returns early when only initial balances were requested, since no running
                // balance needs computing.
                return;
            }

            IDB dr;
            string sqlQuery;
            List<AccrualBalance> usedTimes;
            int ctWeek, lastWeek;
            Breakdown breakdown = (Breakdown)m_settings.GetSetting("Desglose").Value.ToInt();

            // lastWeek is a single value for the whole result set. The balance is taken again from
            // allowedTimes only when a row's period number differs from the previous row's,
            // whatever the employee or accrual. A yearly allowance always has period number 0, so
            // it restarts only if the previous row left a nonzero number.
            lastWeek = 0;
            // usedTimes is a separate list, initialised with the allowance entries, that holds the
            // running remaining time per employee and accrual. Replacing or appending entries in
            // it leaves the allowedTimes list unchanged, and allowedTimes is what a period change
            // reads from.
            usedTimes = new List<AccrualBalance>(allowedTimes);

            // Seeds every employee with a row per allowance holding the full allowed time.
            // Whatever the breakdown, the Month key of these seed rows is "FIRST", so
            // CalculateFinalReport can find the starting balance for a balance column with no
            // movement yet. The same marker makes it skip these rows when writing lines.
            foreach (var employee in selection)
            {
                foreach (var occurence in allowedTimes.FindAll(x => x.EmployeeId == employee.EmployeeId))
                {
                    switch (breakdown)
                    {
                        case Breakdown.Daily:
                            employee.Add("FIRST", "FIRST", "FIRST", occurence.Year, ReportColumnType.Balance, occurence.AccrualId, occurence.AllowedTime.ToString());
                            break;

                        case Breakdown.Weekly:
                            employee.Add("FIRST", "FIRST", occurence.Year, ReportColumnType.Balance, occurence.AccrualId, occurence.AllowedTime.ToString());
                            break;

                        case Breakdown.Monthly:
                            employee.Add("FIRST", occurence.Year, ReportColumnType.Balance, occurence.AccrualId, occurence.AllowedTime.ToString());
                            break;

                        case Breakdown.None:
                            employee.Add("0", "FIRST", occurence.Year, ReportColumnType.Balance, occurence.AccrualId, occurence.AllowedTime.ToString());
                            break;
                    }
                }
            }

            dr = IDB.Create();
            sqlQuery = GetQueryAccrualSelection(columns.FindAll(x => x.Type == ReportColumnType.Balance), selection);

            // Calcular acumulados de horas
            dr.Query(sqlQuery);
            while (dr.Read())
            {
                try
                {
                    var auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    AccrualBalance occurrences;

                    //Buscar por anho y acumulador
                    if (usedTimes.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == dr.GetInt("Anho").ToString()))
                    {
                        // An entry for the row's exact year is preferred. Otherwise the entry used
                        // is one whose year is "None" or whose period is not yearly.
                        occurrences = usedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == dr.GetInt("Anho").ToString());
                    }

                    //Buscar por anho null y acumulador ó por anho != null y periodo != anual y acumulador
                    else
                    {
                        occurrences = usedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && (x.Year == "None" || x.Period != Utils.Period.Year));
                    }

                    // No usable allowance exists for this accrual and employee, so the row adds no
                    // balance.
                    if (occurrences.AccrualId == null) { continue; }

                    // The period number that decides a restart is the week for weekly allowances,
                    // the month for monthly ones, and 0 for yearly or any other period.
                    switch (occurrences.Period)
                    {
                        //Semanal
                        case Utils.Period.Week:
                            ctWeek = dr.GetInt("Semana");
                            break;

                        //Mensual
                        case Utils.Period.Month:
                            ctWeek = dr.GetInt("Mes");
                            break;

                        //Anual
                        case Utils.Period.Year:
                            ctWeek = 0;
                            break;
                        default:
                            ctWeek = 0;
                            break;
                    }

                    // On a period change, for example a weekly allowance's row in week 5 following
                    // one in week 4, the balance is looked up again in allowedTimes. A yearly
                    // allowance must also match the row's year; otherwise any period is accepted,
                    // with the "None" year as the fallback. lastWeek then remembers the new
                    // number.
                    if (ctWeek != lastWeek)
                    {
                        if (allowedTimes.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId &&
                                            (x.Period == Utils.Period.Year ? x.Year == dr.GetInt("Anho").ToString() : true)))
                        {
                            occurrences = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId &&
                            (x.Period == Utils.Period.Year ? x.Year == dr.GetInt("Anho").ToString() : true));
                        }
                        else
                        {
                            occurrences = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == "None");
                        }
                        lastWeek = ctWeek;
                    }

                    // The row's Tiempo is subtracted from the balance found above. The employee
                    // and accrual ids are set from the row before the entry is stored back.
                    occurrences.AllowedTime = occurrences.AllowedTime - dr.GetInt("Tiempo");
                    occurrences.EmployeeId = dr.GetString("IdEmpleado");
                    occurrences.AccrualId = dr.GetString("IdAcumulador");

                    // The stored entry is matched on accrual and employee only, not on year, so
                    // the first such entry in usedTimes receives the new balance. A new entry is
                    // appended only when none exists.
                    int index = usedTimes.FindIndex(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                    if (index != -1)
                    {
                        usedTimes[index] = occurrences;
                    }
                    else
                    {
                        usedTimes.Add(occurrences);
                    }

                    // The remaining balance is added with the same key layouts as
                    // LoadAccrualsIntoSelection, except that with no breakdown this overload takes
                    // three "0" keys.
                    switch (breakdown)
                    {
                        case Breakdown.Daily:
                            auxEmployee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Balance, dr.GetString("IdAcumulador"), occurrences.AllowedTime.ToString());
                            break;
                        case Breakdown.Weekly:
                            auxEmployee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Balance, dr.GetString("IdAcumulador"), occurrences.AllowedTime.ToString());
                            break;
                        case Breakdown.Monthly:
                            auxEmployee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Balance, dr.GetString("IdAcumulador"), occurrences.AllowedTime.ToString());
                            break;
                        case Breakdown.None:
                            auxEmployee.Add("0", "0", "0", ReportColumnType.Balance, dr.GetString("IdAcumulador"), occurrences.AllowedTime.ToString());
                            break;
                    }
                }
                catch (ArgumentNullException) { }
            }
        }

        /// <summary>
        /// Collects allowances for every balance column. Each column Value is split on ';' and the
        /// first character of the second part is read as the Utils.Period number, so every Value
        /// needs a ';' followed by a digit. The loop stops after the first column whose query
        /// reports an error and returns false with the allowances gathered so far.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Utils.Period period;
            bool result = true;

            allowedTimes = new List<AccrualBalance>();

            for (int col = 0; result && col < columns.Count; col++)
            {
                string[] aux = columns[col].Value.Split(';');
                // The column type decides whether GetAllowedAccrualBalance deducts compensation.
                // Initial balances keep the full allowed time.
                bool isInitialBalance = columns[col].Type == ReportColumnType.InitialBalance;

                period = (Utils.Period)aux[1].Substring(0, 1).ToInt();
                result = GetAllowedAccrualBalance(isInitialBalance, columns[col].Value, period, ref allowedTimes);
            }

            return result;
        }

        private bool GetAllowedAccrualBalance(bool isInitialBalance, string definition, Utils.Period period, ref List<AccrualBalance> allowedTimes)
        {
            IDB dr = IDB.Create();
            // The text from GetEmployeeSelection is appended verbatim after the period condition,
            // so it must be empty or start with its own SQL connector.
            string employees = GetEmployeeSelection();
            string sqlQuery;

            // The accrual id is the part before the first ';' with the "BALA." prefix removed. For
            // example, "BALA.07;1" gives accrual "07" here and period number 1 in
            // GetAllAllowedAccrualBalance.
            string accrualId = definition.Split(';')[0].Replace("BALA.", string.Empty);

            // Reads only non-public profiles (Publico = 0) whose IdPerfil is an employee code in
            // the company's EMPLEADOS table, producing one AccrualBalance per row.
            sqlQuery = string.Format("SELECT p.IdPerfil, p.TiempoPermitido, Anho FROM PERFILES_SALDOS{0} p " +
                                            "INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil AND p.Publico = 0 " +
                                            "WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}",
                                             m_companyId, EscapeSqlValue(accrualId), (int)period, employees);

            dr.Query(sqlQuery);
            while (dr.Read())
            {
                AccrualBalance t = new AccrualBalance
                {
                    EmployeeId = dr.GetString("IdPerfil"),
                    AllowedTime = dr.GetInt("TiempoPermitido"),
                    AllowedOccurences = 0,
                    IsInitialBalance = isInitialBalance,
                    Period = period,
                    AccrualId = accrualId,
                    Year = dr.GetString("Anho")
                };

                // A running balance starts from the allowance minus what Compensation sums before
                // FechaDesde in the same period. For example, 2400 allowed with 600 used gives
                // 1800.
                if (!isInitialBalance)
                {
                    t.AllowedTime -= Compensation(dr.GetString("IdPerfil"), accrualId, dr.GetString("Anho"), period);
                }
                allowedTimes.Add(t);
            }
            dr.CloseReader();

            // Success is read from the reader's HasErrors flag after it has been closed.
            return !dr.HasErrors;
        }

        /// <summary>
        /// Aplica la definición de la formula a los acumuladores/centro de coste hasta la fecha (epoca) que selecciona el usuario
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="definition">Formula que se aplicara a los datos</param>
        /// <param name="accrualId"></param>
        /// <param name="period"></param>
        /// <param name="allowedTIme"></param>
        /// <returns></returns>
        private bool ApplyFormulaToInitialAccrualBalance(string employeeId, string definition, string accrualId, Utils.Period period, ref int allowedTIme)
        {
            // Evaluates a balance definition for one employee and writes the result into
            // allowedTIme. Each data token is replaced by the negated sum of its closure data in
            // FechaDesde's year before FechaDesde. The balance token is replaced by the current
            // allowedTIme.
            List<string> columnCodes = new List<string>();
            List<string> columnTypes = new List<string>();
            bool result = true;
            string whereTotal = string.Empty;

            // Si esta activa esta opcion los fichajes de traslado se incluiran en el calculo del acumulado de asistencia y horas estándar
            if (!string.IsNullOrEmpty(m_settings.GetSetting("MostrarTodosLosDias").Value))
            {
                // When MostrarTodosLosDias has any value, the total-attendance and standard-hours
                // sums below exclude closure days of type 'D'.
                whereTotal = " TipoDia <> 'D' AND";
            }

            // Inicializar la formula
            if (ParseColumnDefinition(definition, columnCodes, columnTypes).Length != 0)
            {
                string strParsedFormula = definition;

                for (int col = 0; result && col < columnCodes.Count; col++)
                {
                    int value;
                    string sqlQuery = string.Empty;

                    // Only yearly definitions query the closure tables. For any other period no
                    // token is replaced, and the definition is evaluated as it stands.
                    if (period == Utils.Period.Year)
                    {
                        IDB dr;
                        DateTime periodDate;

                        periodDate = m_settings.GetSetting("FechaDesde").Value.ToDate();
                        string fromDate = EscapeSqlValue(m_settings.GetSetting("FechaDesde").ToString());

                        // When FechaDesde is the first day of its year, no earlier day in that
                        // year exists. The method returns at once, leaving allowedTIme unchanged.
                        if (periodDate == new DateTime(periodDate.Year, 1, 1))
                        {
                            return result;
                        }

                        switch (columnTypes[col])
                        {
                            // The balance token takes the current allowedTIme without a query, so
                            // the loop moves straight to the next token.
                            case "B":
                                ReplaceColumnWithValue(columnTypes[col], accrualId, allowedTIme, ref strParsedFormula);
                                continue;
                            case "A":
                                sqlQuery = string.Format("SELECT SUM(a.TotalTiempo) As Dato FROM CIERRE_ACUMULADORES{0} a " +
                                                                      "WHERE a.IdEmpleado='{1}' AND a.IdAcumulador='{2}' AND a.Fecha < '{3}' AND Anho = '{4}'", m_companyId, EscapeSqlValue(employeeId), EscapeSqlValue(columnCodes[col]), fromDate, periodDate.Year);
                                break;
                            case "C":
                                sqlQuery = string.Format("SELECT Sum(Tiempo) As Dato, Sum(Precio) As Precio FROM CIERRE_COSTES{0} WHERE IdEmpleado='{1}' AND IdCosteConcepto='{2}' " +
                                                                      "AND Fecha < '{3}' AND Anho = '{4}'", m_companyId, EscapeSqlValue(employeeId), EscapeSqlValue(columnCodes[col]), fromDate, periodDate.Year);
                                break;
                            case "T":
                                sqlQuery = string.Format("SELECT Sum(Total) As Dato FROM CIERRE{0} WHERE {4} IdEmpleado='{1}' AND Fecha < '{2}' AND Anho = '{3}'", m_companyId, EscapeSqlValue(employeeId), fromDate, periodDate.Year, whereTotal);
                                break;
                            case "S":
                                sqlQuery = string.Format("SELECT Sum(HorasEstandar) AS Dato FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND {4} Fecha < '{2}' AND Anho = '{3}'", m_companyId, EscapeSqlValue(employeeId), fromDate, periodDate.Year, whereTotal);
                                break;
                            default:
                                continue;
                        }

                        dr = IDB.Create();
                        dr.Query(sqlQuery);
                        if (dr.Read())
                        {
                            // Sums are negated so that time already used lowers the result when
                            // the formula adds the tokens. A query that reads no row counts as 0.
                            value = -dr.GetInt("Dato");
                        }
                        else
                        {
                            value = 0;
                        }
                        dr.CloseReader();

                        // A database error ends the loop at its next check. The formula is still
                        // evaluated with the tokens replaced so far.
                        result = !dr.HasErrors;
                        ReplaceColumnWithValue(columnTypes[col], columnCodes[col], value, ref strParsedFormula);
                    }
                }
                try
                {
                    // The result is truncated to int. A parse or evaluation failure stores its
                    // message in IDB.Err.Description, returns false and leaves allowedTIme
                    // unchanged.
                    allowedTIme = (int)FormulaParser.EvaluateExpression(strParsedFormula);
                }
                catch (Exception e)
                {
                    IDB.Err.Description = e.Message;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Acumulado del tiempo que ya se ha usado del tiempo total permitido
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="accrualId"></param>
        /// <param name="year"></param>
        /// <param name="period"></param>
        /// <returns>Retorna el cumulado del tiempo que se ha compensado</returns>
        private int Compensation(string employeeId, string accrualId, string year, Utils.Period period)
        {
            string otherCondition = string.Empty;
            int value;
            string sqlQuery;
            IDB dr = IDB.Create();
            DateTime date = Conversor.StringToDate(m_settings.GetSetting("FechaDesde").Value);

            // Builds the period filter from FechaDesde: its year for yearly allowances, its month
            // number for monthly ones, or its week of the year for weekly ones. For example, a
            // FechaDesde in month 3 gives Mes = '3'.
            switch (period)
            {
                case Utils.Period.Year:
                    otherCondition = "Anho = '" + date.Year.ToString() + "'";
                    break;
                case Utils.Period.Month:
                    otherCondition = "Mes = '" + date.Month.ToString() + "'";
                    break;
                case Utils.Period.Week:
                    otherCondition = "Semana = " + CalendarFunctions.GetYearWeek(date).ToString();
                    break;
            }

            // A concrete year also restricts the sum to that year. The literal "None" marks
            // allowances stored without a year.
            if (year != "None")
            {
                otherCondition += string.Format(" AND Anho = '{0}'", EscapeSqlValue(year));
            }

            // Sums the accrual's closure time strictly before FechaDesde. When no row can be read,
            // the result is 0.
            sqlQuery = string.Format("SELECT SUM(TotalTiempo) TotalTiempo FROM CIERRE_ACUMULADORES{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND IdAcumulador = '{3}' AND {4}",
                                        m_companyId, EscapeSqlValue(employeeId), EscapeSqlValue(m_settings.GetSetting("FechaDesde").Value), EscapeSqlValue(accrualId), otherCondition);

            dr.Query(sqlQuery);
            if (dr.Read())
            {
                value = dr.GetInt("TotalTiempo");
            }
            else
            {
                value = 0;
            }
            dr.CloseReader();

            return value;
        }

        /// <summary>
        /// Interpreta la definición de una columna para sacar los acumuladores que contiene y los operadores con la posición que ocupan.
        /// </summary>
        /// <param name="definition">Definición de la columna.</param>
        /// <param name="columnCodes">Array de acumuladores de la columna.</param>
        /// <param name="columnTypes">Array de tipos de la columna.</param>
        /// <returns>Devuelve un array de los operadores con la posición.</returns>
        private Pair[] ParseColumnDefinition(string definition, List<string> columnCodes, List<string> columnTypes)
        {
            // Operator positions are collected first and returned unchanged. The loop below only
            // fills columnCodes and columnTypes, in token order.
            Pair[] columnOperatorArray = FindOperators(definition);
            // Index 2 is 'T' and index 3 is 'S'; the branches below compare the recorded type
            // letter against these two.
            char[] charArray = new char[5] { 'A', 'C', 'T', 'S', 'B' };
            int startIndex = 0;

            // Walks the definition token by token, jumping past each recognised token so letters
            // inside it are not taken as new tokens. A type letter followed by a digit is skipped
            // with four characters and records nothing. A type letter must not be the definition's
            // last character, or the one-character Substring after it throws.
            while ((startIndex = definition.IndexOfAny(charArray, startIndex)) != -1)
            {
                if (definition.Substring(startIndex + 1, 1).IsNumeric())
                {
                    startIndex += 4;
                }
                else
                {
                    columnTypes.Add(((string)definition.Substring(startIndex, 1)));

                    // 'T' matches the TATTENDANCETOTAL token that ReplaceColumnWithValue replaces.
                    // A jump of 15 lands on its final 'L', which is not a token letter, so the
                    // search continues past it.
                    if (columnTypes[columnTypes.Count - 1].Equals(charArray[2].ToString()))
                    {
                        columnCodes.Add(string.Empty);
                        startIndex += 15;
                    }
                    else
                    {
                        // 'S' matches the eight letters of STDHOURS and carries no code.
                        if (columnTypes[columnTypes.Count - 1].Equals(charArray[3].ToString()))
                        {
                            columnCodes.Add(string.Empty);
                            startIndex += 8;
                        }
                        else
                        {
                            // Other letters are read as a five-character prefix ending in a dot,
                            // followed by a two-character code. For example, "ACUM.07" takes seven
                            // characters and gives code "07", the same text ReplaceColumnWithValue
                            // rebuilds from "A" and "07".
                            columnCodes.Add(((string)definition.Substring(startIndex + 5, 2)));
                            startIndex += 7;
                        }
                    }
                }
            }
            return columnOperatorArray;
        }

        /// <summary>
        /// Función que coge los operadores de la definición de la columna
        /// </summary>
        /// <param name="szName"></param>
        /// <returns></returns>
        private Pair[] FindOperators(string szName)
        {
            // Records each arithmetic operator with its zero-based position. For example, "A+B*C"
            // gives ('+', 1) and ('*', 3).
            char[] charList = new char[4] { '+', '-', '*', '/' };
            int startIndex = 0;
            List<Pair> pairList = new List<Pair>();

            foreach (char c in szName.ToCharArray())
            {
                if (Array.IndexOf(charList, c) != -1)
                {
                    pairList.Add(new Pair(c, startIndex));
                }
                ++startIndex;
            }
            return pairList.ToArray();
        }

        /// <summary>
        /// Cambia el identificador de la columna
        /// </summary>
        /// <param name="type"></param>
        /// <param name="code"></param>
        /// <param name="nVal"></param>
        /// <param name="formula"></param>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            // Rebuilds each token from its type letter and substitutes the number. Type "A" with
            // code 07 replaces "ACUM.07", "C" replaces "CONC." plus the code, and "B" replaces
            // "BALA." plus the code. An unknown type empties the whole formula.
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
                    // For balances, the two characters starting at the first ';' are also removed,
                    // dropping the period suffix; "BALA.07;1" with value 480 becomes "480". The
                    // formula must contain a ';', because otherwise IndexOf returns -1 and Remove
                    // throws.
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    return;
                case "T":
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    return;
                case "S":
                    // The uppercased text is "STDHOURS", the code LoadClosureInfo uses for
                    // standard hours.
                    formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                    return;
                default:
                    formula = string.Empty;
                    return;
            }
        }

        /// <summary>
        /// Same pattern as LoadAccrualsIntoSelection, applied to payroll concepts. Each row of
        /// GetQueryPayrollSelection adds its Tiempo under IdCosteConcepto with the breakdown's key
        /// layout. Money amounts are read separately by GetPayrollValues.
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string query;
            ReportEmployee employee;
            Breakdown breakDown = (Breakdown)Conversor.StringToInt(this.m_settings.GetSetting("Desglose").Value);

            // Calcular los costos reales
            IDB dr = IDB.Create();
            query = GetQueryPayrollSelection(columns, selection);

            dr.Query(query);
            while (dr.Read())
            {
                try
                {
                    employee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    switch (breakDown)
                    {
                        case Breakdown.None:
                            employee.Add("0", "0", "0", "0", ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;

                        case Breakdown.Daily:
                            employee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;

                        case Breakdown.Weekly:
                            employee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;

                        case Breakdown.Monthly:
                            employee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Turns each closure row from GetQueryClosure into breakdown entries. When no value is
        /// requested, a keys-only entry is still added, so the employee gets a row for that period.
        /// Standard hours come from the row's Tiempo and attendance from its Total, under the codes
        /// STDHOURS and TATTENDANCETOTAL that formulas and the fixed TotalAttendance column refer
        /// to.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours, bool includeAverage)
        {
            string sqlQuery;
            ReportEmployee employee;
            Breakdown breakDown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            //!(0) 2. Cálculo de la presencia real
            // Crear query que me recupere toda la información del cierre filtrando por:
            // Rango de empleados
            // Periodos superiores a nivel de fecha
            // Fechas desde y hasta
            IDB dr = IDB.Create();
            sqlQuery = GetQueryClosure(selection);

            dr.Query(sqlQuery);

            while (dr.Read())
            {
                try
                {
                    employee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    switch (breakDown)
                    {
                        case Breakdown.None:
                            if (!includeStandardHours && !includeAttendance)
                            {
                                employee.Add("0", "0", "0", "0");
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    employee.Add("0", "0", "0", ReportColumnType.StandardHours, "STDHOURS", dr.GetInt("Tiempo").ToString());
                                }
                                if (includeAttendance)
                                {
                                    employee.Add("0", "0", "0", ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString());
                                }
                            }
                            break;

                        case Breakdown.Daily:
                            // isWorkday is set when TipoDia starts with "H" and isHoliday when it
                            // equals "D". Both flags are passed with every daily entry below.
                            bool isWorkday = dr.GetString("TipoDia").StartsWith("H");
                            bool isHoliday = dr.GetString("TipoDia") == "D";
                            if (!includeStandardHours && !includeAttendance && !includeAverage)
                            {
                                employee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), isWorkday, isHoliday);
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    employee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", dr.GetInt("Tiempo").ToString(), isWorkday, isHoliday);
                                }
                                if (includeAttendance)
                                {
                                    employee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString(), isWorkday, isHoliday);
                                }
                                // The daily average entry reuses the row's Total. Weekly and
                                // monthly breakdowns never add AVGDAYS, and their keys-only tests
                                // ignore includeAverage.
                                if (includeAverage)
                                {
                                    employee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.WorkedDays, "AVGDAYS", dr.GetInt("Total").ToString(), isWorkday, isHoliday);
                                }
                            }
                            break;

                        case Breakdown.Weekly:
                            if (!includeStandardHours && !includeAttendance)
                            {
                                // A weekly keys-only entry passes an empty date; the monthly one
                                // also passes an empty week.
                                employee.Add(string.Empty, dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString());
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    employee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", dr.GetInt("Tiempo").ToString());
                                }
                                if (includeAttendance)
                                {
                                    employee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString());
                                }
                            }
                            break;

                        case Breakdown.Monthly:
                            if (!includeStandardHours && !includeAttendance)
                            {
                                employee.Add(string.Empty, string.Empty, dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString());
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    // With HorasEstandarMantenimiento on, monthly standard hours
                                    // come from EMPLEADOS_HORAS_ESTANDAR for that employee, month
                                    // and year instead of the closure's Tiempo. When no stored row
                                    // exists, the month gets no STDHOURS value.
                                    if (this.m_settings.GetSetting("HorasEstandarMantenimiento").Value.ToBool())
                                    {
                                        IDB standardHours = IDB.Create(string.Format("SELECT Total FROM EMPLEADOS_HORAS_ESTANDAR{0} WHERE IdEmpleado = '{1}' AND Mes = {2} AND Anho = {3}", m_companyId, EscapeSqlValue(employee.EmployeeId), dr.GetInt("Mes"), dr.GetInt("Anho")));
                                        if (standardHours.Read())
                                        {
                                            employee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", standardHours.GetInt("Total").ToString());
                                        }
                                        standardHours.CloseReader();
                                        if (standardHours.HasErrors)
                                        {
                                            // The main reader is closed before throwing, so the
                                            // error does not leave it open.
                                            dr.CloseReader();
                                            throw new DatabaseConnectionErrorException(IDB.Err.Description);
                                        }
                                    }
                                    else
                                    {
                                        employee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS", dr.GetInt("Tiempo").ToString());
                                    }
                                }
                                if (includeAttendance)
                                {
                                    employee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString());
                                }
                            }
                            break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Loads a stored formula by id: its columns from LISTADOS_FOR_COL, then its expression and
        /// type from LISTADOS_FOR. A formula with no column rows, or with no header row, raises
        /// FormulaNotFoundException. GetColumnsFromFormula turns that into a null result, and
        /// ReplaceFormulaColumnsWithValues into an empty string.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula;
            ReportFormulaColumn column;

            // Obtener datos de la base de datos
            IDB dr = IDB.Create();

            // Coger las columnas de la fórmula
            formula = new ReportFormula();
            formula.FormulaColumns = new List<ReportFormulaColumn>();
            string sqlQuery = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, EscapeSqlValue(formulaId));

            dr.Query(sqlQuery);
            // HasRows is captured before Read consumes any rows, so a formula id without column
            // rows is reported as missing even if its header row exists.
            bool notFoundFormula = !dr.HasRows;
            while (dr.Read())
            {
                column = new ReportFormulaColumn();
                column.Alias = dr.GetString("Alias");
                column.Name = dr.GetString("Nombre");
                // Tipo is parsed with Enum.Parse, which accepts a member name or its numeric text
                // and throws on anything else.
                column.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), dr.GetString("Tipo"));
                column.value = dr.GetString("Valor");
                formula.FormulaColumns.Add(column);
            }
            dr.CloseReader();

            // Coger la formula a aplicar
            sqlQuery = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, EscapeSqlValue(formulaId));

            dr.Query(sqlQuery);
            if (dr.Read())
            {
                // The id must be numeric text, because ToLong converts it for FormulaId.
                formula.FormulaId = formulaId.ToLong();
                formula.Value = dr.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), dr.GetString("Tipo"));
            }
            else
            {
                notFoundFormula = true;
            }
            dr.CloseReader();

            if (notFoundFormula)
            {
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
            }

            return formula;
        }

        /// <summary>
        /// Función que devuelve los fichajes sucedidos en un día concreto del trabajador.
        /// </summary>
        /// <param name="employeeId">Código del empleado.</param>
        /// <param name="date">Fecha solicitada.</param>
        /// <param name="punches">Devuelve los primeros marcajes.</param>
        /// <param name="columnsDisplayed">Variable que indica cuantas columnas se han de mostrar.</param>
        /// <param name="count">Devuelve cuantos fichajes contiene el día.</param>
        /// <returns>Devuelve <b>true</b> en caso de éxito o <b>false</b> en caso contrario.</returns>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int columnsDisplayed, ref int count)
        {
            IDB dr = IDB.Create();
            string incident;
            string manualCheck;
            string timeColumn, dayColumn;
            string sqlQuery;
            int i = 0;
            List<string> nightEvent = new List<string>();

            // RoundedChecks in VerFichajes selects the rounded time and date columns; otherwise
            // the original ones are used. The chosen date column also orders the punches, ahead of
            // the time.
            if (m_settings.GetSetting("VerFichajes").Value.Contains("RoundedChecks"))
            {
                timeColumn = "Hora";
                dayColumn = "Fecha";
            }
            else
            {
                timeColumn = "HoraOriginal";
                dayColumn = "FechaOriginal";
            }

            sqlQuery = string.Format("SELECT {3} as Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} WHERE FechaValor = '{1}' AND IdEmpleado = '{2}' ORDER BY {4}, Hora ASC", m_companyId, EscapeSqlValue(date), EscapeSqlValue(employeeId), timeColumn, dayColumn);

            dr.Query(sqlQuery);
            // Reading stops once every slot of punches has been used, so at most punches.Length
            // times are taken, and i ends as the number read.
            for (; dr.Read() && punches.Length > i; i++)
            {
                // Each time is followed by "[incident]" unless the incident id is "0000", and by
                // the ManualCheck marker when the punch's terminal id equals that same constant.
                incident = dr.GetString("IdIncidencia") == "0000" ? string.Empty : "[" + dr.GetString("IdIncidencia") + "]";
                manualCheck = dr.GetString("IdTerminal") == CommonData.Constants.Constants.DefaultValues.ManualCheck ? CommonData.Constants.Constants.DefaultValues.ManualCheck : string.Empty;

                // When VerFichajes starts with "12", the times are gathered in nightEvent instead,
                // and only the first and last end up in slots 0 and 1.
                if (m_settings.GetSetting("VerFichajes").Value.StartsWith("12"))
                {
                    nightEvent.Add(Conversor.ToDBTimeFormat(dr.GetString("Hora"), false) + incident + manualCheck);
                }
                else
                {
                    if (i < punches.Length)
                    {
                        punches[i] = Conversor.ToDBTimeFormat(dr.GetString("Hora"), false) + incident + manualCheck;
                    }
                }
            }
            dr.CloseReader();
            // count gets the number of punches read, before any missing-exit slot is added.
            // CalculateFinalReport uses it to detect an odd count.
            count = i;

            if (nightEvent.Count > 0)
            {
                punches[0] = nightEvent[0];
            }

            // An odd count leaves an entry without exit. The missing-exit text goes in slot 1 in
            // the two-slot layout, or right after the last time otherwise, and i grows by one. For
            // example, three punches fill slots 0 to 2, slot 3 gets MissingExit, i becomes 4 and
            // count stays 3.
            if ((i % 2) == 1)
            {
                if (m_settings.GetSetting("VerFichajes").Value.StartsWith("12"))
                {
                    punches[1] = Miscelanea.MissingExit;
                }
                else
                {
                    punches[i] = Miscelanea.MissingExit;
                }
                i++;
            }
            else
            {
                // With an even count in the two-slot layout, slot 1 shows the last time; four
                // punches show the first and the fourth.
                if (nightEvent.Count > 0)
                {
                    punches[1] = nightEvent[i - 1];
                }
            }

            // columnsDisplayed only grows, so it keeps the widest row seen across all calls.
            if (i > columnsDisplayed)
                columnsDisplayed = i;

            return !dr.HasErrors;
        }

        /// <summary>
        /// Método para cargarse el valor de los costes concepto de los empleados.
        /// </summary>
        /// <param name="employees">Empleados.</param>
        /// <param name="columns">Columnas de coste.</param>
        /// <returns>Valores del coste de los empleados.</returns>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            // Produces one PayrollValue per row of GetQueryPayrollValues, carrying the decimal
            // Total for an employee and cost concept. CalculateFinalReport matches these to report
            // columns by concept id.
            List<PayrollValue> values;
            PayrollValue value;
            string selectQuery;
            IDB dr = IDB.Create();

            selectQuery = GetQueryPayrollValues(columns, employees);
            values = new List<PayrollValue>();

            dr.Query(selectQuery);
            while (dr.Read())
            {
                value = new PayrollValue();
                value.Type = ReportColumnType.Payroll;
                value.ItemId = dr.GetString("IdCosteConcepto");
                value.Value = dr.GetDecimal("Total");
                value.EmployeeId = dr.GetString("IdEmpleado");

                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Adds the basic columns the report condition needs to the list it receives and returns
        /// that same list. Only columns not already present are added, and a condition formula that
        /// resolves to null adds nothing.
        /// </summary>
        private List<ReportColumnInfo> GetBasicConditionColumns(List<ReportColumnInfo> distinctColumns)
        {
            // Si hay condición añadir más columnas
            if (this.m_columns.GetCondition().Formula.FormulaColumns != null)
            {
                List<ReportColumnInfo> formulaColumns = GetColumnsFromFormula(m_columns.GetCondition().Formula);
                if (formulaColumns != null)
                {
                    foreach (ReportColumnInfo column in formulaColumns)
                    {
                        if (!distinctColumns.Contains(column))
                        {
                            distinctColumns.Add(column);
                        }
                    }
                }
            }

            return distinctColumns;
        }

        /// <summary>
        /// Produces the distinct basic columns the loaders must fetch. Formula columns are replaced
        /// by the basic columns they use, at any depth, and other columns are added once per type
        /// and value. The condition's columns are merged in last, so data the condition needs is
        /// loaded even when no report column shows it.
        /// </summary>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> columns;
            List<ReportColumnInfo> distinctColumns = new List<ReportColumnInfo>();

            // Sacar las columnas de la fórmula y pedirlas una sola vez
            columns = m_columns.GetColumns();
            if (columns != null)
            {
                List<ReportColumnInfo> formulaColumns;
                ReportColumnInfo columnInfo;

                foreach (ReportColumn column in columns)
                {
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        formulaColumns = GetColumnsFromFormula(column.Formula);
                        if (formulaColumns != null)
                        {
                            foreach (ReportColumnInfo formulaColumn in formulaColumns)
                            {
                                if (!distinctColumns.Contains(formulaColumn))
                                {
                                    distinctColumns.Add(formulaColumn);
                                }
                            }
                        }
                    }
                    else if (!distinctColumns.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                    {
                        columnInfo = new ReportColumnInfo();
                        columnInfo.Value = column.Info.Value;
                        columnInfo.Type = column.Info.Type;
                        distinctColumns.Add(columnInfo);
                    }
                }
            }

            return GetBasicConditionColumns(distinctColumns);
        }

        /// <summary>
        /// Obtener las columnas básicas de una fórmula
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            // Flattens a formula into its basic columns, recursing into nested formulas loaded
            // from the database and merging their columns without duplicates. A
            // FormulaNotFoundException anywhere in the recursion makes the whole result null, and
            // callers then add no columns for that formula.
            ReportFormula formulaInDatabase;
            List<ReportColumnInfo> formulaColumns = new List<ReportColumnInfo>();

            try
            {
                ReportColumnInfo tempInfo;
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        formulaInDatabase = LoadFormulaFromDatabase(column.value);
                        List<ReportColumnInfo> tempFormula = GetColumnsFromFormula(formulaInDatabase);
                        if (tempFormula == null)
                        {
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
                        }

                        foreach (ReportColumnInfo info in tempFormula)
                        {
                            if (!formulaColumns.Contains(info))
                            {
                                formulaColumns.Add(info);
                            }
                        }
                    }
                    else
                    {
                        tempInfo = new ReportColumnInfo(column.type, column.value);
                        if (!formulaColumns.Contains(tempInfo))
                        {
                            formulaColumns.Add(tempInfo);
                        }
                    }
                }
            }
            catch (FormulaNotFoundException)
            {
                formulaColumns.Clear();
                formulaColumns = null;
            }

            return formulaColumns;
        }

        /// <summary>
        /// Guarda los datos del informe de presencia en base de datos.
        /// </summary>
        /// <returns>Devuelve <b>true</b> en caso de éxito o <b>false</b> en caso contrario.</returns>
        public override bool SaveReport()
        {
            bool result;
            IDB dr;
            // A report without an id is new. It gets an id from the current time's ticks before
            // anything is saved, so the filters and columns saved next carry it.
            bool newReport = string.IsNullOrEmpty(m_reportId);

            if (newReport)
            {
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            // Crear la transacción para la inserción de datos
            dr = IDB.Create();

            // Crear el nuevo registro y guardar las columnas
            result = SaveGeneralReportData(dr, newReport);
            // The three saves run on one IDB instance, and each runs only if the previous one
            // succeeded. Their combined result decides between CommitTransaction and
            // RollbackTransaction.
            if (result)
            {
                result = SaveFilters(dr, newReport);
            }
            if (result)
            {
                result = SaveColumns(dr, newReport);
            }

            if (result)
            {
                dr.CommitTransaction();
            }
            else
            {
                dr.RollbackTransaction();
            }

            return result;
        }

        /// <summary>
        /// Prepara los datos para generar el informe.
        /// </summary>
        /// <returns>Devuelve <b>true</b> en caso de éxito o <b>false</b> en caso contrario.</returns>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> employeeSelection;
            List<ReportColumnInfo> indexedColumns;
            bool result = true;

            // Every slot is visible when VerFichajes contains "12"; otherwise only the first five
            // are. ActivateGroupColumns later overrides the first four slots and the report-column
            // slots.
            for (int i = 0; i < m_viewCols.Length; i++)
            {
                m_viewCols[i] = m_settings.GetSetting("VerFichajes").Value.Contains("12") || i < 5;
            }

            // After ClearAllData, a single TotalAttendance column with code TATTENDANCETOTAL is
            // added. LoadClosureInfo fills that code and CalculateFinalReport reads it back
            // through the column.
            m_columns.ClearAllData();
            m_columns.AddColumn(new ReportColumn()
            {
                Name = ColumnTypeTexts.TotalPresence,
                Info = new ReportColumnInfo()
                {
                    Type = ReportColumnType.TotalAttendance,
                    Value = "TATTENDANCETOTAL"
                },
                Order = 1
            });

            // Cargar los empleados seleccionados anteriormente
            employeeSelection = GetInitialEmployeeSelection();

            // Crear el dataset
            m_reportDataSet.Start();

            // With no employees selected, the data set stays empty and the method still returns
            // true.
            if (employeeSelection != null && employeeSelection.Count > 0)
            {
                indexedColumns = GetBasicColumns();

                // Throws when there is nothing to load, since no column or condition asks for any
                // data.
                if (indexedColumns.Count > 0)
                {
                    LoadDataInBasicColumns(ref employeeSelection, indexedColumns);
                    // The condition is applied after every value, formulas included, has been
                    // loaded, because it evaluates those values. ActivateGroupColumns then sets
                    // the final visibility.
                    ApplyConditionToSelection(ref employeeSelection, indexedColumns);
                    ActivateGroupColumns();

                    // Only an ArgumentNullException from CalculateFinalReport becomes a false
                    // result; other exceptions propagate to the caller.
                    try
                    {
                        CalculateFinalReport(employeeSelection);
                    }
                    catch (ArgumentNullException)
                    {
                        result = false;
                    }
                }
                else
                {
                    throw new Exception(Texts.NoColumnsAdded);
                }
            }

            return result;
        }

        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            ReportCondition condition = m_columns.GetCondition();
            // Nothing is filtered unless there is a selection, a non-empty condition expression
            // and a column list.
            if ((selection != null) && (condition.Formula.Value != null) && (condition.Formula.Value != string.Empty) && (columns != null))
            {
                ReportEmployee eRow;
                bool result;
                int i = 0;

                // When an employee is removed, i is not advanced, because the next employee moves
                // into slot i.
                while (i < selection.Count)
                {
                    int index;
                    eRow = selection[i];

                    switch (condition.Range)
                    {
                        // Keeps the employee if at least one breakdown row evaluates above zero;
                        // evaluation stops at the first such row. An employee with no rows is
                        // removed.
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            result = false;
                            for (int row = 0; row < eRow.EmployeeBreakDown.Count && !result; row++)
                            {
                                result = ParseFormulaWithValues(eRow, eRow.EmployeeBreakDown[row].Values, condition.Formula);
                            }
                            break;
                        // Every row must evaluate above zero. The non-short-circuit & still ends
                        // the loop once result is false, because the condition is tested on each
                        // pass. An employee with no rows is kept.
                        case ReportConditionApplyRange.EveryRecord:
                            result = true;
                            for (int row = 0; row < eRow.EmployeeBreakDown.Count & result; row++)
                            {
                                result = ParseFormulaWithValues(eRow, eRow.EmployeeBreakDown[row].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.Total:
                            // Values are summed per code and type across all rows, then the
                            // condition is evaluated once on the totals. For example, accrual
                            // values "60" and "30" on two rows become "90".
                            List<ReportEmployeeValue> values = new List<ReportEmployeeValue>();
                            ReportEmployeeValue tempValue;

                            for (int row = 0; row < eRow.EmployeeBreakDown.Count; row++)
                            {
                                foreach (ReportEmployeeValue value in eRow.EmployeeBreakDown[row].Values)
                                {
                                    try
                                    {
                                        // The first time a code and type pair appears, index is
                                        // -1, values[index] throws, and the catch adds a new entry
                                        // with the row's value. Later occurrences add into that
                                        // entry.
                                        index = values.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                        if (i != -1)
                                        {
                                            tempValue = values[index];
                                            tempValue.Value = (value.Value.ToLong() + tempValue.Value.ToLong()).ToString();
                                            values[index] = tempValue;
                                        }
                                        else
                                        {
                                            throw new Exception();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        tempValue = new ReportEmployeeValue();
                                        tempValue.Type = value.Type;
                                        tempValue.Code = value.Code;
                                        tempValue.Value = value.Value;

                                        values.Add(tempValue);
                                    }
                                }
                            }

                            result = this.ParseFormulaWithValues(eRow, values, condition.Formula);
                            break;
                        // Any other range removes the employee.
                        default:
                            result = false;
                            break;
                    }

                    if (!result)
                    {
                        selection.Remove(eRow);
                        continue;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// A condition holds only when the substituted formula evaluates to a number above zero.
        /// Any exception during evaluation counts as false.
        /// </summary>
        private bool ParseFormulaWithValues(ReportEmployee employee, List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string parsedFormula = ReplaceFormulaColumnsWithValues(employee, values, formula);

            try
            {
                double number = FormulaParser.EvaluateExpression(parsedFormula);
                return number > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a formula column for one row and truncates the result to int. An evaluation
        /// error gives 0.
        /// </summary>
        private int CalculateFormulaWithValues(ReportEmployee employee, List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string parsedFormula = ReplaceFormulaColumnsWithValues(employee, values, formula);

            try
            {
                return (int)FormulaParser.EvaluateExpression(parsedFormula);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces each column alias in the formula text with a value. Nested formulas are
        /// substituted recursively and inserted as text, not as a computed number. Initial balances
        /// are read from the employee's "ALL" row, and both balance kinds match on the code before
        /// ';'. A missing or empty value becomes "0". Any exception, including a failed nested
        /// formula, makes the result an empty string.
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(ReportEmployee employee, List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue value;
            string parsedFormula = formula.Value;
            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        string replacement = ReplaceFormulaColumnsWithValues(employee, values, LoadFormulaFromDatabase(column.value));

                        if (replacement == string.Empty)
                        {
                            throw new ArgumentNullException();
                        }

                        parsedFormula = parsedFormula.Replace(column.Alias, replacement);
                    }
                    else
                    {
                        if (column.type == ReportColumnType.InitialBalance)
                        {
                            values = employee.EmployeeBreakDown.Find(x => x.Date == "ALL").Values;
                            value = values.Find(x => x.Type == column.type && x.Code == column.value.Split(';')[0]);
                        }
                        else if (column.type == ReportColumnType.Balance)
                        {
                            value = values.Find(x => x.Type == column.type && x.Code == column.value.Split(';')[0]);
                        }
                        else
                        {
                            value = values.Find(x => x.Type == column.type && x.Code == column.value);
                        }

                        parsedFormula = parsedFormula.Replace(column.Alias, !string.IsNullOrEmpty(value.Value) ? value.Value : "0");
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return parsedFormula;
        }

        /// <summary>
        /// Writes one data-set line per employee and breakdown row. For each row it resolves every
        /// report column's value in minutes and keeps per-column running totals for the week (daily
        /// breakdown), the month (daily or weekly) and the employee. It then adds payroll amounts
        /// and appends control columns that group the lines.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            string emp_name;
            string emp_date = string.Empty;
            string week_text = string.Empty;
            string year = string.Empty;
            string week = string.Empty;
            string month = string.Empty;
            string lastWeek;
            string description;
            string value;
            int punchesColSpan = 0;
            int ctCol = 0;

            // Añadir siempre la columna Clave y Codigo
            emp_name = string.Empty;
            emp_date = string.Empty;
            week_text = string.Empty;
            lastWeek = string.Empty;
            description = string.Empty;
            year = string.Empty;
            month = string.Empty;
            week = string.Empty;
            value = "0";
            m_reportDataSet.Start();
            List<string> csvLine;

            // The header has 97 names: "Clave", "Codigo", and "1" to "95". Each line has room for
            // 40 punch times.
            int NUM_COLUMNS_BEFORE_TIMES = 97;
            int NUM_ENTRANCE_TIMES = 40;
            string[] columnNames = (from ReportColumn x in m_columns.GetColumns().OrderBy(x => x.Order) select x.Name).ToArray();
            string[] workingTimesValues = new string[NUM_ENTRANCE_TIMES];
            string[] header = new string[NUM_COLUMNS_BEFORE_TIMES];
            // The per-column arrays hold eight slots, indexed by a column's position, so together
            // with ColumnCount at most eight report columns fit.
            string[] worked = new string[8];
            string[] accrualDay = new string[8];
            string[] totalDay = new string[8];
            string[] weeklyTotal = new string[8];
            string[] totalWeeks = new string[8];
            string[] monthlyTotal = new string[8];
            string[] totalMonth = new string[8];
            decimal[] totalPay = new decimal[8];

            // Grand totals are reset once per call, then summed across every employee and row
            // below.
            this.m_reportTotals = new long[8];

            header[0] = "Clave";
            header[1] = "Codigo";
            for (int i = 1; i <= NUM_COLUMNS_BEFORE_TIMES - 2; i++)
            {
                header[i + 1] = i.ToString();
            }

            // Extraer los costes de los empleados no dejándolos como null, sino creando una lista vacia
            List<ReportColumnInfo> payrollColumns = GetBasicColumns();
            // Only payroll columns are kept from the flat basic-column list. When there are none,
            // an empty list avoids the payroll query.
            payrollColumns = payrollColumns.Where(column => column.Type == ReportColumnType.Payroll).Cast<ReportColumnInfo>().ToList();
            Breakdown breakdown = (Breakdown)Conversor.StringToInt(this.m_settings.GetSetting("Desglose").Value);
            List<PayrollValue> payrolls;
            if (payrollColumns != null && payrollColumns.Count > 0)
            {
                payrolls = GetPayrollValues(employeeSelection, payrollColumns);
            }
            else
            {
                payrolls = new List<PayrollValue>();
            }

            if (employeeSelection == null)
            {
                throw new ArgumentNullException("Selection cannot be null");
            }

            foreach (ReportEmployee employee in employeeSelection)
            {
                //!(1) Nombre Apellido
                emp_name = string.Format("{0} {1}", employee.Name, employee.Surname);
                // With Plugin.IxdeTra.Activated and OrdenarPor set to DEPARTMENT, the department
                // is appended to the name in brackets.
                if (Plugin.IxdeTra.Activated)
                {
                    if (m_settings.GetSetting("OrdenarPor").Value == "DEPARTMENT")
                    {
                        emp_name = emp_name + " - [" + employee.Department + "]";
                    }
                }

                //!(1) Reinicializar las variables acumuladoras
                if (breakdown == Breakdown.Daily)
                {
                    // Running totals restart for each employee: the weekly ones only for the daily
                    // breakdown, the monthly ones for daily or weekly, and the employee ones
                    // always.
                    ClearArray(ref totalDay);
                }

                //!(1) Reinicializar las variables acumuladoras
                if ((breakdown == Breakdown.Daily) || (breakdown == Breakdown.Weekly))
                {
                    ClearArray(ref weeklyTotal);
                }
                ClearArray(ref accrualDay);

                //!(1) Reinicializar las variables acumuladoras
                ClearArray(ref worked);
                value = "0";

                //!(2) Pintar los acumuladores del empleado en base a las semanas que tiena fichaje
                for (int row = 0; row < employee.EmployeeBreakDown.Count; row++)
                {
                    var employeeRow = employee.EmployeeBreakDown[row];
                    month = employeeRow.Month;

                    // Evitamos que se coja el saldo en las filas correctas o de las cabeceras de mes
                    if (employeeRow.Date == "ALL" || employeeRow.Month == "FIRST")
                    {
                        // The "ALL" rows of initial balances and the "FIRST" seed rows of running
                        // balances only hold reference values and are never written as lines.
                        continue;
                    }

                    year = employeeRow.Year;

                    #region Mostrar u ocultar filas SUMA HORAS DE LA SEMANA
                    csvLine = new List<string>();
                    string includeRow;
                    // A row is marked "hide" when the next row has the same Week. Only the last
                    // row of each run of equal weeks gets an empty marker in control column 88.
                    if (row != employee.EmployeeBreakDown.Count - 1 && employee.EmployeeBreakDown[row].Week == employee.EmployeeBreakDown[row + 1].Week)
                    {
                        includeRow = "hide";
                    }
                    else
                    {
                        includeRow = string.Empty;
                    }
                    #endregion

                    if (breakdown == Breakdown.Daily)
                    {
                        // Punch slots are cleared for each daily row, so times from the previous
                        // day cannot appear on this line.
                        Array.Clear(workingTimesValues, 0, workingTimesValues.Length);

                        //!(2) Pintar la fecha del registro
                        week_text = ReportUtil.DateStringFormat(employeeRow.Date, false, true);

                        //! (2) Calcular el lunes y el domingo de la semana
                        emp_date = string.Format("{0} - {1}",
                                CalendarFunctions.GetWeekStart(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()),
                                CalendarFunctions.GetWeekEnding(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()));

                        //! (2) Obtener los fichajes del día y mostrarlos por pantalla
                        if (GetDayPunches(employee.EmployeeId, employeeRow.Date, ref workingTimesValues, ref this.nPunchesDisplayed, ref punchesColSpan))
                        {
                            //!Pintar la descripción del registro
                            description = GetDescription(employee.EmployeeId, employeeRow.Date);
                        }

                        // The weekly running totals restart whenever the week range text changes;
                        // week holds the previous range.
                        if (emp_date != week)
                        {
                            //! (2)Reinicializar las variables acumuladoras
                            ClearArray(ref totalDay);
                            week = emp_date;
                        }
                    }

                    if (Plugin.IxdeTra.Activated)
                    {
                        // When Plugin.IxdeTra.Activated, an odd punch count from the last
                        // GetDayPunches call marks the row as not worked. The row is written back
                        // into the list, so the worked-day counts below see the change.
                        if (punchesColSpan % 2 != 0)
                        {
                            employeeRow.DidWork = false;
                            employee.EmployeeBreakDown[row] = employeeRow;
                        }
                    }

                    //!(2) Pintar el numero de semana
                    if (breakdown == Breakdown.Weekly)
                    {
                        DateTime fromDate = Conversor.StringToDate(this.m_settings.GetSetting("FechaDesde").Value);
                        DateTime toDate = Conversor.StringToDate(this.m_settings.GetSetting("FechaHasta").Value);
                        week_text = employeeRow.GetDisplayWeek(fromDate, toDate);
                    }


                    //!(2) Pintar el nombre del mes
                    if (breakdown == Breakdown.Monthly)
                    {
                        week_text = CalendarFunctions.GetMonthName(employeeRow.Month.ToInt());
                    }

                    if (breakdown == Breakdown.Daily || breakdown == Breakdown.Weekly)
                    {
                        // lastWeek holds the previous row's month here, so the monthly running
                        // totals restart when the month changes.
                        if (month != lastWeek)
                        {
                            ClearArray(ref weeklyTotal);
                            lastWeek = month;
                        }
                    }


                    //!(3) Pintamos las celdas la informacion del fichaje 
                    ctCol = 0;
                    // ctCol counts columns in GetColumns order, the same order the payroll loop
                    // uses, so slot n of every array belongs to the same column.
                    foreach (ReportColumn column in m_columns.GetColumns())
                    {
                        try
                        {
                            string code;

                            // Guardar el valor en cada columna
                            if (column.Info.Type != ReportColumnType.Formula)
                            {
                                // Basic columns are matched by the code before ';'. Formula
                                // columns are matched by their Order, which AddFormulasToSelection
                                // used as the code.
                                code = column.Info.Value.Split(';')[0];
                            }
                            else
                            {
                                code = column.Order.ToString();
                            }

                            if (column.Info.Type == ReportColumnType.InitialBalance)
                            {
                                // Initial balances come from the "ALL" row for the line's year,
                                // falling back to the "None" year; with neither, the value is 0.
                                // First throws when that row lacks the code, and the catch below
                                // then gives 0.
                                ReportEmployeeBreakDown breakdowns = employee.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == year);
                                if (breakdowns.Date == null)
                                {
                                    breakdowns = employee.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == "None");
                                }

                                if (breakdowns.Date != null)
                                {
                                    value = breakdowns.Values.First(z => z.Code == code && z.Type == column.Info.Type).Value;
                                }
                                else
                                {
                                    value = "0";
                                }
                            }
                            else if (employeeRow.Values.Exists(x => x.Code == code && x.Type == column.Info.Type))
                            {
                                value = employeeRow.Values.First(x => x.Code == code && x.Type == column.Info.Type).Value;
                            }
                            else if (column.Info.Type == ReportColumnType.Balance)
                            {
                                // Handles a balance column with no movement in this row. On the
                                // first row its value comes from the "FIRST" seed. On later rows
                                // the previous balance is repeated by converting the last shown
                                // time text back to minutes.
                                var currentMonth = row == 0 ? "FIRST" : employeeRow.Month;

                                ReportEmployeeBreakDown previousBreakdown = employee.EmployeeBreakDown.FirstOrDefault(x => x.Year == year && x.Month == currentMonth &&
                                                                                                                            x.Values.Any(y => y.Code == code && y.Type == column.Info.Type));
                                if (previousBreakdown.Month == "FIRST")
                                {
                                    value = previousBreakdown.Values.Find(x => x.Code == code && x.Type == column.Info.Type).Value;
                                }
                                else
                                {
                                    if (worked[ctCol] != "0")
                                    {
                                        value = worked[ctCol].ToTimeSpan(false, StringTimeStampFormat.NearestSeconds).TotalMinutes.ToString();
                                    }
                                    else
                                    {
                                        value = "0";
                                    }
                                }
                            }
                            else
                            {
                                value = "0";
                            }
                        }
                        catch (Exception)
                        {
                            // For balance columns, an exception leaves value as it was. Every
                            // other type falls back to 0.
                            if (column.Info.Type != ReportColumnType.Balance)
                            {
                                value = "0";
                            }
                        }

                        // value is always minutes as text, and worked holds the formatted time
                        // shown on this line. Stored values must be whole numbers, since this
                        // long.Parse is outside the try.
                        worked[ctCol] = Conversor.MinutesToTimeString(long.Parse(value));

                        //!(3) Pintar los totales de cada acumulador diario
                        if (breakdown == Breakdown.Daily)
                        {
                            // Weekly totals for the daily breakdown. Balances show the latest
                            // value rather than a sum, worked-day columns count or average the
                            // worked rows of the same Week, and everything else is summed.
                            bool formatDay = true;
                            switch (column.Info.Type)
                            {
                                case ReportColumnType.Balance:
                                case ReportColumnType.InitialBalance:
                                    totalDay[ctCol] = value;
                                    break;

                                case ReportColumnType.WorkedDays:
                                    if (column.Info.Value == "WKDDAYS")
                                    {
                                        // WKDDAYS counts rows marked DidWork and is shown as a
                                        // plain number, not as a time.
                                        totalDay[ctCol] = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Week == employeeRow.Week).Count().ToString();
                                        formatDay = false;
                                    }
                                    else
                                    {
                                        var wds = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Week == employeeRow.Week);
                                        // AVGDAYS averages the AVGDAYS values of worked rows.
                                        // Convert.ToInt64 rounds the mean to the nearest whole
                                        // number, with halves going to even, so 480 and 481 give
                                        // 480. With no worked rows the result is 0.
                                        totalDay[ctCol] = wds.Count() > 0 ? Convert.ToInt64(wds.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString() : "0";
                                    }
                                    break;

                                default:
                                    totalDay[ctCol] = (long.Parse(totalDay[ctCol]) + long.Parse(value)).ToString();
                                    break;
                            }

                            if (formatDay)
                            {
                                totalWeeks[ctCol] = Conversor.MinutesToTimeString(long.Parse(totalDay[ctCol]));
                            }
                            else
                            {
                                totalWeeks[ctCol] = totalDay[ctCol];
                            }
                        }

                        //!(3) Pintar los totales de cada acumulador mensuales dentro del desglose
                        if (breakdown == Breakdown.Daily || breakdown == Breakdown.Weekly)
                        {
                            // The same rules at month level, for daily and weekly breakdowns,
                            // using the rows with the same Month.
                            bool formatMonth = true;
                            switch (column.Info.Type)
                            {
                                case ReportColumnType.Balance:
                                case ReportColumnType.InitialBalance:
                                    weeklyTotal[ctCol] = value;
                                    break;

                                case ReportColumnType.WorkedDays:
                                    if (column.Info.Value == "WKDDAYS")
                                    {
                                        weeklyTotal[ctCol] = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Month == employeeRow.Month).Count().ToString();
                                        formatMonth = false;
                                    }
                                    else
                                    {
                                        var wds = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Month == employeeRow.Month);
                                        weeklyTotal[ctCol] = wds.Count() > 0 ? Convert.ToInt64(wds.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString() : "0";
                                    }
                                    break;

                                default:
                                    weeklyTotal[ctCol] = (long.Parse(weeklyTotal[ctCol]) + long.Parse(value)).ToString();
                                    break;
                            }

                            if (formatMonth)
                            {
                                monthlyTotal[ctCol] = Conversor.MinutesToTimeString(long.Parse(weeklyTotal[ctCol]));
                            }
                            else
                            {
                                monthlyTotal[ctCol] = weeklyTotal[ctCol];
                            }
                        }

                        #region Pintar los totales de cada acumulador del empleado
                        // Employee totals over all rows follow the same rules, without a period
                        // filter.
                        bool formatTotal = true;
                        switch (column.Info.Type)
                        {
                            case ReportColumnType.Balance:
                            case ReportColumnType.InitialBalance:
                                accrualDay[ctCol] = value;
                                break;

                            case ReportColumnType.WorkedDays:
                                if (column.Info.Value == "WKDDAYS")
                                {
                                    accrualDay[ctCol] = employee.EmployeeBreakDown.Where(x => x.DidWork).Count().ToString();
                                    formatTotal = false;
                                }
                                else
                                {
                                    var wds = employee.EmployeeBreakDown.Where(x => x.DidWork);
                                    accrualDay[ctCol] = wds.Count() > 0 ? Convert.ToInt64(wds.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString() : "0";
                                }
                                break;

                            default:
                                accrualDay[ctCol] = (long.Parse(accrualDay[ctCol]) + long.Parse(value)).ToString();
                                break;
                        }

                        if (formatTotal)
                        {
                            totalMonth[ctCol] = Conversor.MinutesToTimeString(long.Parse(accrualDay[ctCol]));
                        }
                        else
                        {
                            totalMonth[ctCol] = accrualDay[ctCol];
                        }
                        #endregion

                        // Grand totals sum every non-balance value across all employees. Balance
                        // columns are forced to 0, so SetLocalizedText leaves their total blank.
                        if (column.Info.Type != ReportColumnType.Balance && column.Info.Type != ReportColumnType.InitialBalance)
                        {
                            m_reportTotals[ctCol] += long.Parse(value);
                        }
                        else
                        {
                            m_reportTotals[ctCol] = 0;
                        }

                        // Values that format as "00:00" are shown as empty cells.
                        if (worked[ctCol] == "00:00")
                        {
                            worked[ctCol] = string.Empty;
                        }
                        if (totalDay[ctCol] == "00:00")
                        {
                            totalDay[ctCol] = string.Empty;
                        }
                        if (weeklyTotal[ctCol] == "00:00")
                        {
                            weeklyTotal[ctCol] = string.Empty;
                        }

                        ctCol++;
                    }

                    //!(3) Pintar los costes
                    List<ReportColumn> reportColumns = m_columns.GetColumns();
                    for (int i = 0; i < reportColumns.Count; i++)
                    {
                        // Amounts are matched by employee, by the column Value as the cost
                        // concept, and by column type, so only Payroll columns can find one; all
                        // others get 0.
                        int index = payrolls.FindIndex(x => x.EmployeeId == employee.EmployeeId && x.ItemId == reportColumns[i].Info.Value && x.Type == reportColumns[i].Info.Type);
                        if (index != -1)
                        {
                            totalPay[i] = payrolls[index].Value;
                        }
                        else
                        {
                            totalPay[i] = 0;
                        }
                    }
                    string[] moneyTimes = new string[8];
                    for (int i = 0; i < moneyTimes.Length; i++)
                    {
                        if (totalPay[i] != 0)
                        {
                            // Non-zero amounts get two decimals, so 12.5 becomes "12.50"; zero is
                            // written as "0".
                            moneyTimes[i] = totalPay[i].ToString("##0.00");
                        }
                        else
                        {
                            moneyTimes[i] = "0";
                        }
                    }

                    // Añadir los valores en la siguiente fila
                    csvLine.Add(employee.NIF);
                    // Line layout: five identifying fields (NIF, id, name, period label,
                    // description), then worked (8), punch slots (40), and four more blocks of
                    // eight. That gives 5 + 8 + 40 + 8 × 4 = 85 entries, so the 20 empty slots
                    // added last start at index 85, where the control columns go.
                    csvLine.Add(employee.EmployeeId);
                    csvLine.Add(emp_name);
                    csvLine.Add(week_text);
                    csvLine.Add(description);
                    csvLine.AddRange(worked);
                    csvLine.AddRange(workingTimesValues);
                    // totalWeeks carries the formatted weekly totals from totalDay, monthlyTotal
                    // the monthly ones from weeklyTotal, and totalMonth the employee totals from
                    // accrualDay.
                    csvLine.AddRange(totalWeeks);
                    csvLine.AddRange(monthlyTotal);
                    csvLine.AddRange(totalMonth);
                    csvLine.AddRange(moneyTimes);
                    csvLine.AddRange(new string[20]);

                    // Añadir las columnas de control para calcular los acumulados
                    csvLine[85] = string.IsNullOrEmpty(employeeRow.Date) || employeeRow.Date == "0" ? string.Format("{0}{1}", employeeRow.Year, employeeRow.Month) : employeeRow.Date.Substring(0, 6);
                    // Control column 85 holds year and month, or the first six characters of Date;
                    // 86 adds the two-digit week; 87 holds the raw date; 88 holds the hide marker.
                    // For example, year Y, month "03" and week "5" with no date give "Y03" and
                    // "Y0305".
                    csvLine[86] = string.IsNullOrEmpty(employeeRow.Date) || employeeRow.Date == "0" ? string.Format("{0}{1}{2}", employeeRow.Year, employeeRow.Month, employeeRow.Week.PadLeft(2, '0')) : employeeRow.Date.Substring(0, 6) + employeeRow.Week.PadLeft(2, '0');
                    csvLine[87] = employeeRow.Date;
                    csvLine[88] = includeRow;

                    // Every line is written against the same 97-name header.
                    m_reportDataSet.Write(header, csvLine.ToArray());
                }
            }
        }

        /// <summary>
        /// Describes a day from its closure row, using the first letter of TipoDia. "H" looks up
        /// the workday in HORARIOS and "I" the incident in INCIDENCIAS, both by the closure's
        /// Incidencia code; "D" gives the fixed holiday text. No closure row, or any other letter,
        /// gives an empty description.
        /// </summary>
        private string GetDescription(string employeeId, string date)
        {
            string sqlQuery, description;
            string incidentId = string.Empty;
            string den = string.Empty;

            IDB dr = IDB.Create();
            sqlQuery = string.Format("SELECT Incidencia, TipoDia FROM CIERRE{0} WHERE IdEmpleado='{1}' AND Fecha='{2}'", m_companyId, EscapeSqlValue(employeeId), EscapeSqlValue(date));
            dr.Query(sqlQuery);
            if (dr.Read())
            {
                incidentId = dr.GetString("Incidencia");
                den = dr.GetString("TipoDia").Substring(0, 1);
            }
            dr.CloseReader();

            switch (den)
            {
                case "H":
                    GetWorkdayDescription(incidentId, out description);
                    break;

                case "I":
                    GetIncidentDescription(incidentId, out description);
                    break;

                case "D":
                    description = Miscelanea.Holiday;
                    break;

                default:
                    description = string.Empty;
                    break;
            }

            return description;
        }

        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            List<ReportColumn> formulaColumns;
            ReportEmployeeValue value;

            // Adds one Formula value per formula column to every breakdown row of every employee,
            // including the "ALL" and "FIRST" rows, coded by the column's Order. Each evaluation
            // uses only that row's values: a formula adding two aliases that hold 60 and 30 in a
            // row stores "90" there.
            formulaColumns = m_columns.GetColumnsByType(ReportColumnType.Formula);
            foreach (ReportColumn column in formulaColumns)
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown row in employee.EmployeeBreakDown)
                    {
                        value = new ReportEmployeeValue();
                        value.Type = ReportColumnType.Formula;
                        value.Code = column.Order.ToString();
                        value.Value = CalculateFormulaWithValues(employee, row.Values, column.Formula).ToString();

                        row.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Every slot is reset to "0" rather than null, so the long.Parse sums in
        /// CalculateFinalReport can start from it.
        /// </summary>
        private void ClearArray(ref string[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = "0";
            }
        }

        /// <summary>
        /// Obtiene la descripción de la incidencia y la devuelve en el parámetro pasado por referencia.
        /// </summary>
        /// <param name="incidentId">Código de la incidencia.</param>
        /// <param name="incidentDescription">Variable donde se devolverá la descripción.</param>
        /// <returns></returns>
        private bool GetIncidentDescription(string incidentId, out string incidentDescription)
        {
            IDB dr = IDB.Create();

            // The cached text is "code - description". An unknown code caches the generic
            // unknown-event text the same way, so it is not queried again. On a cache hit the IDB
            // instance created above runs no query, and its HasErrors is what is returned.
            if (!m_indicents.TryGetValue(incidentId, out incidentDescription))
            {
                dr.Query("SELECT Descripcion FROM INCIDENCIAS" + m_companyId + " WHERE Codigo = '" + EscapeSqlValue(incidentId) + "'");
                if (dr.Read())
                {
                    incidentDescription = dr.GetString("Descripcion");
                }
                else
                {
                    incidentDescription = NorreTra.Idioma.GeneralTexts.UnknownEvent;
                }
                dr.CloseReader();

                incidentDescription = string.Format("{0} - {1}", incidentId, incidentDescription);
                m_indicents.Add(incidentId, incidentDescription);
            }
            return !dr.HasErrors;
        }

        /// <summary>
        /// Obtiene la descripción del horario y la devuelve en el parámetro pasado por referencia.
        /// </summary>
        /// <param name="workdayId">Código del horario.</param>
        /// <param name="workdayDescription">Variable donde se devolverá la descripción.</param>
        /// <returns></returns>
        private bool GetWorkdayDescription(string workdayId, out string workdayDescription)
        {
            IDB dr = IDB.Create();

            // Same caching as GetIncidentDescription, applied to HORARIOS with the generic
            // unknown-workday text.
            if (!m_schedules.TryGetValue(workdayId, out workdayDescription))
            {
                dr.Query("SELECT Descripcion FROM HORARIOS" + m_companyId + " WHERE Codigo = '" + EscapeSqlValue(workdayId) + "'");
                if (dr.Read())
                {
                    workdayDescription = dr.GetString("Descripcion");
                }
                else
                {
                    workdayDescription = NorreTra.Idioma.GeneralTexts.UnknownWorkday;
                }
                dr.CloseReader();

                workdayDescription = string.Format("{0} - {1}", workdayId, workdayDescription);
                m_schedules.Add(workdayId, workdayDescription);
            }
            return !dr.HasErrors;
        }

        /// <summary>
        /// Sets visibility from the breakdown. Without a breakdown only slots 0 and 1 show. The
        /// daily breakdown shows slots 0 and 1 only when VerFichajes contains "12", and always slot
        /// 2. Weekly and monthly show only slot 2, and slot 3 is always hidden.
        /// </summary>
        public void ActivateGroupColumns()
        {
            // Calcular si se ha de totalizar a nivel de fila
            Breakdown breakdown = (Breakdown)Conversor.StringToInt(this.m_settings.GetSetting("Desglose").Value);
            bool monthlyTotal = this.m_settings.GetSetting("TotalizarMensualmente").Value.ToBool();
            bool weeklyTotal = this.m_settings.GetSetting("TotalizarSemanalmente").Value.ToBool();
            bool employeeTotal = this.m_settings.GetSetting("TotalEmpleado").Value.ToBool();
            bool standardHoursMaintenance = this.m_settings.GetSetting("HorasEstandarMantenimiento").Value.ToBool();

            switch (breakdown)
            {
                case Breakdown.None:
                    this.m_viewCols[0] = true;
                    this.m_viewCols[1] = true;
                    this.m_viewCols[2] = false;
                    this.m_viewCols[3] = false;
                    break;

                case Breakdown.Daily:
                    this.m_viewCols[0] = this.m_settings.GetSetting("VerFichajes").Value.Contains("12") ? true : false;
                    this.m_viewCols[1] = this.m_settings.GetSetting("VerFichajes").Value.Contains("12") ? true : false;
                    this.m_viewCols[2] = true;
                    this.m_viewCols[3] = false;
                    break;

                case Breakdown.Weekly:
                    this.m_viewCols[0] = false;
                    this.m_viewCols[1] = false;
                    this.m_viewCols[2] = true;
                    this.m_viewCols[3] = false;
                    break;

                case Breakdown.Monthly:
                    this.m_viewCols[0] = false;
                    this.m_viewCols[1] = false;
                    this.m_viewCols[2] = true;
                    this.m_viewCols[3] = false;
                    break;
            }

            // Report column i sits at flag i + 4, so with eight columns the last slot set is 11,
            // the end of m_viewCols.
            for (int i = 4; i < m_columns.GetColumns().Count + 4; i++)
            {
                this.m_viewCols[i] = true;
            }
        }

        /// <summary>
        /// Applies flag i to the four components named m_txtCol(i+1) with suffixes a to d; i = 0
        /// toggles m_txtCol1a to m_txtCol1d. The compiled report must already exist.
        /// </summary>
        private void SwitchColumns(int i)
        {
            this.m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = m_viewCols[i];
            this.m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = m_viewCols[i];
            this.m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = m_viewCols[i];
            this.m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = m_viewCols[i];
        }

        /// <summary>
        /// Reubica los controles pertienentes de la hoja tomando como referencia la orientación del informe.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            // Portrait shifts the date and time labels and values left by 8.8, and landscape
            // shifts them right by the same amount. Only landscape also sets the page orientation.
            if (m_orientation == StiPageOrientation.Portrait)
            {
                m_report.CompiledReport.GetComponentByName("m_lblDate").Left -= 8.8;
                m_report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 8.8;
                m_report.CompiledReport.GetComponentByName("m_lblTime").Left -= 8.8;
                m_report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 8.8;
            }
            else if (m_orientation == StiPageOrientation.Landscape)
            {
                m_report.CompiledReport.Pages[0].Orientation = StiPageOrientation.Landscape;
                m_report.CompiledReport.GetComponentByName("m_lblDate").Left += 8.8;
                m_report.CompiledReport.GetComponentByName("m_dateTxt").Left += 8.8;
                m_report.CompiledReport.GetComponentByName("m_lblTime").Left += 8.8;
                m_report.CompiledReport.GetComponentByName("m_timeTxt").Left += 8.8;
            }
        }

        /// <summary>
        /// Rellena el informe con las cadenas de texto encontradas en los archivos de Idioma según la opción del Menú elegida por el usuario.
        /// </summary>
        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();

            // Ajustar el valor de los totales
            for (int i = 0; i < this.m_reportTotals.Length; i++)
            {
                // Totals map to report variables Total1 to Total8. Zero totals are shown empty,
                // which also blanks the balance columns forced to 0 in CalculateFinalReport; the
                // others are formatted from minutes.
                if (this.m_reportTotals[i] == 0)
                {
                    this.m_report["Total" + (i + 1).ToString()] = string.Empty;
                }
                else
                {
                    this.m_report["Total" + (i + 1).ToString()] = Conversor.MinutesToTimeString(this.m_reportTotals[i]);
                }
            }

            // Recuperar parámetros
            Breakdown breakdown = (Breakdown)m_settings.GetSetting("Desglose").Value.ToInt();
            string centerDescription = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            string departmentDescription = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);

            // Mostrar textos
            this.m_report["TheCompany"] = Reporte.TheCompany;
            this.m_report["TheEmployee"] = Reporte.TheEmployee;

            this.m_report["lblFrom"] = Reporte.From;
            // The From and To values show employee names looked up from the Desde and Hasta codes.
            this.m_report["From"] = GetEmployeeNameFromDatabase(this.m_settings.GetSetting("Desde").Value);

            this.m_report["lblTo"] = Reporte.To;
            this.m_report["To"] = GetEmployeeNameFromDatabase(this.m_settings.GetSetting("Hasta").Value);

            this.m_report["lblDateFrom"] = Reporte.FromDay;
            this.m_report["valDateFrom"] = GetPrettyDateFormat(this.m_settings.GetSetting("FechaDesde").Value);

            this.m_report["lblDateTo"] = Reporte.ToDay;
            this.m_report["valDateTo"] = GetPrettyDateFormat(this.m_settings.GetSetting("FechaHasta").Value);

            this.m_report["lblCompany"] = Reporte.Company;
            this.m_report["valCompany"] = this.m_companyId + " - " + m_companyDescription;

            this.m_report["lblDepartment"] = this.m_departmentLabel;
            this.m_report["valDepartment"] = departmentDescription;

            this.m_report["lblCenter"] = this.m_centreLabel;
            this.m_report["valCenter"] = centerDescription;

            this.m_report["lblWorkdayInc"] = Reporte.WorkdayOrIncident;

            this.m_report["Entry"] = Reporte.Entry;
            this.m_report["Exit"] = Reporte.Exit;

            this.m_report["lblCode"] = Reporte.Code;
            this.m_report["lblName"] = Reporte.Name;

            this.m_report["Punches"] = Reporte.Punches;
            // The period caption follows the breakdown; with no breakdown it is empty.
            switch (breakdown)
            {
                case Breakdown.Daily:
                    this.m_report["lblPeriod"] = Reporte.Date;
                    break;
                case Breakdown.Weekly:
                    this.m_report["lblPeriod"] = Reporte.Week;
                    break;
                case Breakdown.Monthly:
                    this.m_report["lblPeriod"] = Reporte.Month;
                    break;
                default:
                    this.m_report["lblPeriod"] = string.Empty;
                    break;
            }

            this.m_report["lblTotalWeekly"] = Reporte.TotalWeekly;
            this.m_report["lblTotalMonthly"] = Reporte.TotalMonthly;
            this.m_report["lblTotal"] = Reporte.Total;

            this.m_report["lblValuation"] = Reporte.Valuation;
            this.m_report["ReportTotal"] = Reporte.Total;
        }

        protected string GetPrettyDateFormat(string date)
        {
            // The '/' in the pattern is replaced by the current culture's date separator, with
            // two-digit day and month and a four-digit year.
            return Conversor.StringToDate(date).ToString("dd/MM/yyyy");
        }
    }
}
