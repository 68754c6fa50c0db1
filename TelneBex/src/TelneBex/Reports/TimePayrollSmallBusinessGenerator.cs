/*
 * Turns closure, accrual, balance and payroll data into the rows of a per-employee report rendered
 * by a Stimulsoft template. PrepareReportData drives the run. It sets the view flags and takes the
 * employee selection. It then reduces the configured columns and their formulas to base columns
 * and loads values per breakdown period into each ReportEmployee. After adding formula results it
 * drops employees that fail the condition, and CalculateFinalReport writes one data set row per
 * period with running week, month and employee sums. m_viewCols, m_reportTotals and the two
 * description caches are shared across these steps, and SetLocalizedText reads the totals
 * CalculateFinalReport leaves behind.
 */
using System;
using Utils;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using BD;

using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Reports
{
    /// <summary>
    /// Every setting is read from m_settings by key. The "Desglose" value, read as an int and cast
    /// to Breakdown, decides how each loader keys its period entries and how CalculateFinalReport
    /// labels and sums its rows.
    /// </summary>
    public class TimePayrollSmallBusinessGenerator : GeneralReport
    {
        /// <summary>
        /// Size of m_viewCols. ActivateGroupColumns uses flags 0 to 3 for the period columns and
        /// one flag per report column from index 4, so twelve flags leave room for eight report
        /// columns, the same eight slots the working arrays in CalculateFinalReport have.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return 12;
            }
        }

        #region Private variables
        /// <summary>
        /// Diccionario Id incidencia => Descripcion de la incidencia
        /// </summary>
        private Dictionary<string, string> m_indicents;

        /// <summary>
        /// Diccionario Id horario => Descripcion de la horario
        /// </summary>
        private Dictionary<string, string> m_schedules;

        /// <summary>
        /// Per-column totals in minutes, eight slots, rebuilt by every CalculateFinalReport run. A
        /// balance column's slot is forced back to 0, which SetLocalizedText prints as an empty
        /// total.
        /// </summary>
        protected long[] m_reportTotals;
        #endregion

        /// <summary>
        /// Convenience constructor that also loads the report's condition and columns.
        /// </summary>
        public TimePayrollSmallBusinessGenerator(string companyId, string reportId, string ownerId)
            : this(companyId, reportId, false, ownerId)
        {
        }

        /// <summary>
        /// With onlyDescription true the column model is created, but the condition and columns of
        /// reportId are not loaded into it.
        /// </summary>
        public TimePayrollSmallBusinessGenerator(string companyId, string reportId, bool onlyDescription, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_schedules = new Dictionary<string, string>();
            m_indicents = new Dictionary<string, string>();

            // One visibility flag per template column group; PrepareReportData and
            // ActivateGroupColumns fill it before the data is written.
            m_viewCols = new bool[ColumnCount];

            // GetColumnModel is virtual and is called here, so an override in a derived class runs
            // before that class's own constructor body.
            m_columns = GetColumnModel(companyId, ownerId);
            m_reportType = NorreTra.Reports.EnumReports.ReportTimeAttendanceOneColumn;

            if (!onlyDescription)
            {
                m_columns.LoadConditionFromReport(reportId);
                m_columns.LoadColumnsFromReport(reportId);
            }
        }

        /// <summary>
        /// Hook for derived generators to supply another column model; it runs during construction,
        /// see the note in the constructor.
        /// </summary>
        protected virtual IGeneralColumnModel GetColumnModel(string companyId, string ownerId)
        {
            return new SmallBusinessColumModel(companyId, ownerId);
        }

        /// <summary>
        /// Inicializador del objeto Fast Report
        /// </summary>
        public override void InitializeReport()
        {
            // The alternate template is loaded whenever the "VerFichajes" value contains "12"; the
            // same test in PrepareReportData and ActivateGroupColumns switches on the matching
            // template columns.
            if (m_settings.GetSetting("VerFichajes").Value.Contains("12"))
            {
                m_report.Load(TelneBex.Properties.Resources.eventPayrollReportOnlyTwoPunches);
                return;
            }
            m_report.Load(TelneBex.Properties.Resources.eventPayrollReport);
        }

        /// <summary>
        /// Runs the loaders over the reduced base columns in a fixed order: accruals, balances,
        /// payroll, then closure rows, and formulas last. The order matters because
        /// AddFormulasToSelection evaluates every formula from the values the earlier loaders
        /// stored in each breakdown entry.
        /// </summary>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            #region Carga el resto de valores que tienen formulas
            // A Where/ToList result is never null, so the Count test is what decides whether a
            // loader runs; a loader only runs when at least one column of its type exists.
            List<ReportColumnInfo> aux = columns.Where(column => column.Type == ReportColumnType.Accruals).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadAccrualsIntoSelection(ref selection, aux);
            }

            aux = columns.Where(column => column.Type == ReportColumnType.Balance ||
                                          column.Type == ReportColumnType.InitialBalance).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadBalancesIntoSelection(ref selection, aux);
            }

            aux = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            if (aux != null && aux.Count > 0)
            {
                LoadPayRollIntoSelection(ref selection, aux);
            }
            #endregion

            #region Items cierre
            aux = columns.Where(column => column.Type == ReportColumnType.StandardHours).ToList();
            bool includeStandardHours = aux != null && aux.Count > 0;

            aux = columns.Where(column => column.Type == ReportColumnType.TotalAttendance).ToList();
            bool includeAttendance = aux != null && aux.Count > 0;

            // Closure info is loaded even when none of the three flags is set, because it also
            // adds the plain period entries that give each employee its rows. The average is
            // requested only for WorkedDays columns whose value is "AVGDAYS".
            bool includeAverage = columns.Any(x => x.Type == ReportColumnType.WorkedDays && x.Value == "AVGDAYS");
            LoadClosureInfo(ref selection, includeAttendance, includeStandardHours, includeAverage);
            #endregion

            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// Adds a date entry for every closure day of type 'D' between "FechaDesde" and
        /// "FechaHasta" for the selected employees. It does so only for the daily breakdown; for
        /// any other breakdown it does nothing.
        /// </summary>
        private void LoadNonWorkingDays(ref List<ReportEmployee> selection)
        {
            string employeesClause;
            string query;
            BD.IDB dr;
            ReportEmployee aux;
            
            SingleReportSetting setting = m_settings.GetSetting("Desglose");

            Breakdown breakdown = (Breakdown)Conversor.StringToInt(setting.Value);
            if (breakdown == Breakdown.Daily)
            {
                employeesClause = GetWhereClauseEmployeeId(selection);

                query = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho FROM " +
                                      "CIERRE{0} WHERE TipoDia = 'D' AND Fecha >= '{1}' AND Fecha <= '{2}' AND " +
                                      "IdEmpleado IN ({3})", m_companyId,
                                       m_settings.GetSetting("FechaDesde").Value,
                                        m_settings.GetSetting("FechaHasta").Value,
                                         employeesClause);

                dr = BD.IDB.Create(query);
                while (dr.Read())
                {
                    // A failure on one row, for example an id that Find doesn't locate in the
                    // selection, is swallowed so the remaining rows still load.
                    try
                    {
                        aux = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                        aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                 dr.GetInt("Mes").ToString(), dr.GetInt("Anho").ToString());
                    }
                    catch (Exception)
                    {

                    }
                }
                // The reader is closed only after every row has been consumed.
                dr.CloseReader();
            }
        }

        /// <summary>
        /// Stores each row of the accrual query as an Accruals value on the matching employee,
        /// coded by IdAcumulador with the row's Tiempo. The breakdown picks the Add overload. None
        /// files everything under "0" keys, and Daily passes date, week, month and year. Weekly
        /// drops the date, and Monthly also drops the week. Months are padded to two digits, so
        /// month 3 becomes "03".
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string query;
            ReportEmployee aux;

            Breakdown breakdown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            BD.IDB dr = BD.IDB.Create();
            // The loop below expects IdEmpleado, IdAcumulador and Tiempo in every row, plus Fecha,
            // Semana, Mes and Anho for the breakdowns that read them.
            query = GetQueryAccrualSelection(columns, selection);
            dr.Query(query);
            while (dr.Read())
            {
                try
                {
                    aux = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    switch (breakdown)
                    {
                        case Breakdown.None:
                            aux.Add("0", "0", "0", "0", ReportColumnType.Accruals,
                                     dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Daily:
                            aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                    dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Accruals, dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Weekly:
                            int weekNumber = dr.GetInt("Semana");
                            aux.Add(weekNumber.ToString(),
                                    dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Accruals,
                                    dr.GetString("IdAcumulador"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Monthly:
                            int month = dr.GetInt("Mes");
                            aux.Add(month.ToString().PadLeft(2, '0'),
                                    dr.GetInt("Anho").ToString(), ReportColumnType.Accruals, dr.GetString("IdAcumulador"),
                                    dr.GetInt("Tiempo").ToString());
                            break;
                    }
                }
                catch (ArgumentNullException)
                {
                }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Agrega saldos inciales y utilizados para el informe
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<AccrualBalance> allowedBalances;

            // The allowed time for every Balance and InitialBalance column is fetched first, and
            // if any of those queries fails nothing is loaded. The list is then split: non-initial
            // entries feed the running balances, initial ones the per-year opening values.
            if (GetAllAllowedAccrualBalance(out allowedBalances, columns))
            {
                GetUsedAccrualBalance(selection, columns, allowedBalances.FindAll(x => !x.IsInitialBalance));
                GetInitialAccrualBalance(selection, columns, allowedBalances.FindAll(x => x.IsInitialBalance));
            }
        }
        /// <summary>
        /// Adds one "ALL" entry per matching year and accrual that carries the allowed time as an
        /// InitialBalance value. CalculateFinalReport finds these entries by Date "ALL" and the
        /// row's year, falling back to Year "None". An empty list returns before any query is run.
        /// </summary>
        private void GetInitialAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> list)
        {
            ReportEmployee aux;
            int j;

            if (list.Count == 0)
            {
                return;
            }

            BD.IDB dr = BD.IDB.Create();
            // Every non-public profile row is read here; the comparison against list by employee
            // id and year below decides which rows produce entries.
            dr.Query(string.Format(
                "SELECT IdPerfil, Anho FROM PERFILES_SALDOS{0} WHERE Publico = 0",
                m_companyId, GetWhereClauseColumnId(columns.FindAll(x => x.Type == ReportColumnType.InitialBalance))));
            while (dr.Read())
            {
                aux = selection.Find(x => x.EmployeeId == dr.GetString("IdPerfil"));
                if (!string.IsNullOrEmpty(aux.EmployeeId))
                {
                    for (j = 0; j < list.Count; j++)
                    {
                        // An employee with several initial balances for the same year gets one
                        // entry per accrual.
                        if (list[j].EmployeeId == aux.EmployeeId && list[j].Year == dr.GetString("Anho"))
                        {
                            aux.Add(
                                "ALL",
                                "ALL",
                                "ALL",
                                dr.GetString("Anho"),
                                ReportColumnType.InitialBalance,
                                list[j].AccrualId,
                                list[j].AllowedTime.ToString()
                            );
                        }
                    }
                }
            }
            dr.CloseReader();
            // Errors are checked only after the reader is closed; they surface as
            // DatabaseConnectionErrorException carrying the shared error description.
            if (dr.HasErrors)
            {
                throw new DB.Exceptions.DatabaseConnectionErrorException(IDB.Err.Description);
            }
        }
        /// <summary>
        /// Builds running balances. For each employee and allowed balance it first adds a "FIRST"
        /// entry with the starting allowed time, keyed by the breakdown's period fields, so
        /// CalculateFinalReport has a value before the first movement. It then walks the accrual
        /// rows, subtracts each row's Tiempo from the matching balance and stores the remainder as
        /// a Balance value. For example, an allowed 1800 followed by rows of 120 and 60 in one
        /// period shows 1680 and then 1620.
        /// </summary>
        private void GetUsedAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> allowedTimes)
        {
            string query;
            List<AccrualBalance> aux;
            int j;
            int breakdown;
            Breakdown breakdownIdentifier;
            AccrualBalance row;

            // Without a Balance column there is nothing to compute; opening values are handled by
            // GetInitialAccrualBalance.
            if (!columns.Any(x => x.Type == ReportColumnType.Balance))
            {
                return;
            }

            int weekOrMonth;
            breakdownIdentifier = (Breakdown)m_settings.GetSetting("Desglose").Value.ToInt();

            // weekOrMonth holds the period bucket of the previous accrual row. It starts at 0 and
            // is not reset between employees or accruals.
            weekOrMonth = 0;
            //Buscamos todos los perfiles seleccionados         
            aux = new List<AccrualBalance>(allowedTimes);

            // aux is its own list of the allowed balances, updated with the running remainders
            // below; allowedTimes is looked up again whenever a new bucket starts.
            foreach (ReportEmployee employee in selection)
            {
                //Buscamos si el empleado tiene ja un saldo inicial para el acumulador
                foreach (AccrualBalance z in allowedTimes.FindAll(x => x.EmployeeId == employee.EmployeeId))
                {
                    switch (breakdownIdentifier)
                    {
                        case Breakdown.Daily:
                            employee.Add("FIRST", "FIRST", "FIRST", z.Year, ReportColumnType.Balance, z.AccrualId, z.AllowedTime.ToString());
                            break;
                        case Breakdown.Weekly:
                            employee.Add("FIRST", "FIRST", z.Year, ReportColumnType.Balance, z.AccrualId, z.AllowedTime.ToString());
                            break;
                        case Breakdown.Monthly:
                            employee.Add("FIRST", z.Year, ReportColumnType.Balance, z.AccrualId, z.AllowedTime.ToString());
                            break;
                        case Breakdown.None:
                            employee.Add("0", "FIRST", z.Year, ReportColumnType.Balance, z.AccrualId, z.AllowedTime.ToString());
                            break;
                    }
                    
                }
            }

            BD.IDB dr = BD.IDB.Create();
            // Only the Balance columns drive this query, so InitialBalance columns add no
            // movements here.
            query = GetQueryAccrualSelection(columns.FindAll(x => x.Type == ReportColumnType.Balance), selection);
            dr.Query(query);
            ReportEmployee auxEmployee;
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    // Prefers the balance for the row's own year. Failing that, it takes one for
                    // the same employee and accrual whose Year is "None" or whose period is not
                    // annual.
                    if (aux.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                             x.EmployeeId == auxEmployee.EmployeeId && x.Year == dr.GetInt("Anho").ToString()))
                    {
                        row = aux.Find(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                             x.EmployeeId == auxEmployee.EmployeeId && x.Year == dr.GetInt("Anho").ToString());
                    }
                    else
                    {
                        row = aux.Find(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                             x.EmployeeId == auxEmployee.EmployeeId && (x.Year == "None" || x.Period != Period.Anual));
                    }
                    // A row without AccrualId means no allowed balance matched, and this movement
                    // is skipped.
                    if (row.AccrualId != null)
                    {
                        // The bucket is the week number for weekly balances, the month for monthly
                        // ones and 0 otherwise. Because weekOrMonth starts at 0, an annual balance
                        // never triggers a new lookup.
                        switch (row.Period)
                        {
                            case Period.Semanal:
                                breakdown = dr.GetInt("Semana");
                                break;
                            case Period.Mensual:
                                breakdown = dr.GetInt("Mes");
                                break;
                            case Period.Anual:
                                breakdown = 0;
                                break;
                            default:
                                breakdown = 0;
                                break;
                        }

                        // When the bucket differs from the previous row's, row is looked up again
                        // in allowedTimes instead of aux. With rows in months 3, 3 and 4, this
                        // happens on the first and the third row.
                        if (breakdown != weekOrMonth)
                        {
                            if (allowedTimes.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                                   x.EmployeeId == auxEmployee.EmployeeId && (x.Period != Period.Anual || x.Year == dr.GetInt("Anho").ToString())))
                            {
                                row = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                                   x.EmployeeId == auxEmployee.EmployeeId && (x.Period != Period.Anual || x.Year == dr.GetInt("Anho").ToString()));
                            }
                            else
                            {
                                row = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                                                   x.EmployeeId == auxEmployee.EmployeeId && x.Year == "None");
                            }
                            weekOrMonth = breakdown;
                        }
                        // Writing the current row's ids back keeps the entry matchable by the
                        // FindIndex below.
                        row.AllowedTime -= dr.GetInt("Tiempo");
                        row.EmployeeId = dr.GetString("IdEmpleado");
                        row.AccrualId = dr.GetString("IdAcumulador");

                        // FindIndex matches accrual and employee only, not year, so the first such
                        // entry in aux is replaced; when none exists the row is appended.
                        j =
                            aux.FindIndex(
                                x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);

                        if (j != -1)
                        {
                            aux[j] = row;
                        }
                        else
                        {
                            aux.Add(row);
                        }

                        // The remainder is filed under the same period keys the accrual loader
                        // uses for this breakdown, with months padded to two digits.
                        switch (breakdownIdentifier)
                        {
                            case Breakdown.Daily:
                                auxEmployee.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                                dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), ReportColumnType.Balance, dr.GetString("IdAcumulador"), row.AllowedTime.ToString());
                                break;
                            case Breakdown.Weekly:
                                auxEmployee.Add(dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), 
                                                dr.GetInt("Anho").ToString(), ReportColumnType.Balance, 
                                                dr.GetString("IdAcumulador"), row.AllowedTime.ToString());
                                break;
                            case Breakdown.Monthly:
                                auxEmployee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), 
                                                ReportColumnType.Balance, dr.GetString("IdAcumulador"), 
                                                row.AllowedTime.ToString());
                                break;
                            case Breakdown.None:
                                auxEmployee.Add("0", "0", "0", ReportColumnType.Balance, 
                                                dr.GetString("IdAcumulador"), row.AllowedTime.ToString());
                                break;
                        }
                    }
                }
                catch (ArgumentNullException)
                {

                }
            }
        }

        /// <summary>
        /// Reads the allowed balances of every column into one list. Each Value must contain ';',
        /// and the first character after it is the period number, so "BALA.07;2" gives (Period)2.
        /// The loop stops at the first failed query and returns false.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Period period = Period.Last;
            bool result = true;
            allowedTimes = new List<AccrualBalance>();
            for (int i = 0; result && i < columns.Count; i++)
            {
                bool initialBalance;
                string[] splittedDef = columns[i].Value.Split(';');
                initialBalance = columns[i].Type == ReportColumnType.InitialBalance;
                period = (Period)splittedDef[1].Substring(0, 1).ToInt();
                result = GetAllowedAccrualBalance(initialBalance, columns[i].Value, period, ref allowedTimes);
            }
            return result;
        }

        /// <summary>
        /// Queries the allowed time of each selected employee's non-public profile for one accrual
        /// and period, adding one AccrualBalance per row with the row's year. For running balances,
        /// the time already used before "FechaDesde" in the start date's period is subtracted
        /// through Compensation, so an allowed 2400 with 600 used earlier starts at 1800. Initial
        /// balances keep the full allowed time. Returns false when the reader reports errors.
        /// </summary>
        private bool GetAllowedAccrualBalance(bool isInitialBalance, string definition, Period period, ref List<AccrualBalance> allowedTimes)
        {
            bool result;
            IDB dr = IDB.Create();
            string employeeSelectionClause = GetEmployeeSelection();
            string query, accrualId;

            string[] splittedDef = definition.Split(';');

            // The accrual id is the part before ';' with the "BALA." prefix removed, so
            // "BALA.07;2" yields "07".
            accrualId = splittedDef[0].Replace("BALA.", string.Empty);
            query = string.Format("SELECT p.IdPerfil, p.TiempoPermitido, Anho FROM PERFILES_SALDOS{0} " +
                    "p INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil AND p.Publico = 0 " +
                    "WHERE p.IdAcumulador = '{1}' AND p.Periodo = {2} {3}",
                 m_companyId,
                  accrualId,
                   (int)period,
                   employeeSelectionClause);
            dr.Query(query);

            while (dr.Read())
            {
                AccrualBalance balance = new AccrualBalance
                {
                    EmployeeId = dr.GetString("IdPerfil"),
                    AllowedTime = dr.GetInt("TiempoPermitido"),
                    AllowedOccurences = 0,
                    IsInitialBalance = isInitialBalance,
                    Period = period,
                    AccrualId = accrualId,
                    Year = dr.GetString("Anho")
                };
                if (!isInitialBalance)
                {
                    balance.AllowedTime -= this.Compensation(dr.GetString("IdPerfil"), accrualId, dr.GetString("Anho"), period);
                }
                allowedTimes.Add(balance);
            }
            dr.CloseReader();
            result = !dr.HasErrors;
            return result;
        }

        /// <summary>
        /// Adjusts an annual allowed time by a formula definition when "FechaDesde" is not the
        /// first day of its year. Each magnitude token is replaced by the negated total of that
        /// magnitude for the employee in the same year before the start, and the calendar token by
        /// allowedTIme itself. The expression is then evaluated into allowedTIme. A start on the
        /// first day of the year returns at once with allowedTIme unchanged, and a definition
        /// without + - * / is not evaluated at all.
        /// </summary>
        private bool ApplyFormulaToInitialAccrualBalance(string employeeId, string definition, string accrualId, Period period, ref int allowedTIme)
        {
            List<string> columnCodes = new List<string>(),
                         columnTypes = new List<string>();
            bool result = true;
            string andClause = string.Empty;
            Pair[] parsed;
            string localFormula;
            int replaceValue;
            DateTime aux;
            string query;
            IDB dr;
            SingleReportSetting mostrarportodo = this.m_settings.GetSetting("MostrarTodosLosDias");
            // When "MostrarTodosLosDias" has any value, days of type 'D' are left out of the
            // attendance and standard-hour sums. The clause ends in AND so it can stand before
            // another condition.
            if (!string.IsNullOrEmpty(mostrarportodo.Value))
            {
                andClause = " TipoDia <> 'D' AND";
            }
            parsed = ParseColumnDefinition(definition, columnCodes, columnTypes);
            if (parsed.Length > 0)
            {
                localFormula = definition;
                // For non-annual periods no token is replaced, so the definition is evaluated as
                // given.
                for (int i = 0; result && i < columnCodes.Count; i++)
                {
                    query = string.Empty;
                    if (period == Period.Anual)
                    {
                        aux = this.m_settings.GetSetting("FechaDesde").Value.ToDate();
                        if (aux != new DateTime(aux.Year, 1, 1))
                        {
                            const string PRESENCES = "A";
                            const string COSTS = "C";
                            const string CALENDAR = "B";
                            const string ATTENDANCE_TOTAL = "T";
                            const string STANDARD_HOURS = "S";
                            // The type letters match those ParseColumnDefinition stored in
                            // columnTypes; an unknown letter is skipped and leaves its token in
                            // the formula.
                            switch (columnTypes[i])
                            {
                                case CALENDAR:
                                    this.ReplaceColumnWithValue(columnTypes[i], accrualId, allowedTIme, ref localFormula);
                                    continue;
                                case PRESENCES:
                                    query = string.Format(
                                    "SELECT SUM(a.TotalTiempo) As Dato FROM " +
                                    "CIERRE_ACUMULADORES{0} a WHERE a.IdEmpleado='{1}' " +
                                    "AND a.IdAcumulador='{2}' AND a.Fecha < '{3}' AND Anho = '{4}'",
                                     this.m_companyId, employeeId,
                                      columnCodes[i], this.m_settings.GetSetting("FechaDesde"), aux.Year);
                                    break;
                                case COSTS:
                                    query = string.Format(
                                    "SELECT Sum(Tiempo) As Dato, Sum(Precio) As Precio FROM " +
                                    "CIERRE_COSTES{0} WHERE IdEmpleado='{1}' AND IdCosteConcepto='{2}' " +
                                    "AND Fecha < '{3}' AND Anho = '{4}'",
                                     this.m_companyId, employeeId, columnCodes[i], this.m_settings.GetSetting("FechaDesde"), aux.Year);
                                    break;
                                case ATTENDANCE_TOTAL:
                                    {
                                        query = string.Format(
                                            "SELECT Sum(Total) As Dato FROM " +
                                            "CIERRE{0} WHERE {4} IdEmpleado='{1}' " +
                                            "AND Fecha < '{2}' AND Anho = '{3}'",
                                             this.m_companyId, employeeId, this.m_settings.GetSetting("FechaDesde"), aux.Year, andClause);
                                        break;
                                    }
                                case STANDARD_HOURS:
                                    {
                                        query = string.Format(
                                            "SELECT Sum(HorasEstandar) AS Dato FROM CIERRE{0} WHERE " +
                                            "IdEmpleado = '{1}' AND {4} Fecha < '{2}' AND Anho = '{3}'",
                                             this.m_companyId, employeeId, this.m_settings.GetSetting("FechaDesde"), aux.Year, andClause);
                                        break;
                                    }
                                default:
                                    continue;
                            }
                        }
                        else
                        {
                            return result;
                        }
                        dr = IDB.Create();
                        dr.Query(query);
                        if (dr.Read())
                        {
                            // Totals are negated before substitution, so time already used reduces
                            // the result where the definition adds the token; a query without a
                            // row counts as 0.
                            replaceValue = -dr.GetInt("Dato");
                        }
                        else
                        {
                            replaceValue = 0;
                        }
                        dr.CloseReader();
                        // A failed query sets result to false, which ends the loop, but the
                        // expression below is still evaluated.
                        result = !dr.HasErrors;                   

                        this.ReplaceColumnWithValue(columnTypes[i], columnCodes[i], replaceValue, ref localFormula);
                    }
                }                
                try
                {
                    // The evaluated value is truncated to int. An evaluation error is written to
                    // the shared error description and reported as false, leaving allowedTIme as
                    // it was.
                    allowedTIme = (int)FormulaParser.EvaluateExpression(localFormula);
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
        /// Sums the accrual time an employee used before "FechaDesde", limited to the start date's
        /// year, month or week depending on period. The sum is also limited to the balance's own
        /// year unless that year is "None". For a monthly balance whose start falls in month 3, the
        /// clause is Mes = '3'. A query without a row counts as 0.
        /// </summary>
        private int Compensation(string employeeId, string accrualId, string year, Period period)
        {
            string query;
            string periodClause = string.Empty;
            int totalTime;
            IDB dr = IDB.Create();
            SingleReportSetting setting = this.m_settings.GetSetting("FechaDesde");
            DateTime startDate = Conversor.StringToDate(setting.Value);
            switch (period)
            {
                case Period.Anual:
                    periodClause = "Anho = '" + startDate.Year + "'";
                    break;
                case Period.Mensual:
                    periodClause = "Mes = '" + startDate.Month + "'";
                    break;
                case Period.Semanal:
                    periodClause = "Semana = " + CalendarFunctions.GetYearWeek(startDate);
                    break;
            }

            if (year != "None")
            {
                periodClause += string.Format(" AND Anho = '{0}'", year);
            }            

            query = string.Format("SELECT SUM(TotalTiempo) TotalTiempo FROM " +
                    "CIERRE_ACUMULADORES{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' " +
                       "AND IdAcumulador = '{3}' AND {4}",
                    this.m_companyId, employeeId,
                     m_settings.GetSetting("FechaDesde").Value, accrualId, periodClause);
            dr.Query(query);
            if (dr.Read())
            {
                totalTime = dr.GetInt("TotalTiempo");
            }
            else
            {
                totalTime = 0;
            }
            dr.CloseReader();
            return totalTime;
        }

        /// <summary>
        /// Scans a formula definition for magnitude tokens, recording each token's type letter in
        /// columnTypes and its code in columnCodes, and returns the operator positions from
        /// FindOperators. Whole tokens have to be stepped over because tokens contain identifier
        /// letters themselves, like the C in "ACUM". A generic token is letter, four characters,
        /// then a two-character code, so "ACUM.01" gives type "A", code "01" and a step of 7. A 'T'
        /// token moves the index 15 characters and an 'S' token 8, both with an empty code.
        /// </summary>
        private Pair[] ParseColumnDefinition(string definition, List<string> columnCodes, List<string> columnTypes)
        {
            const string PRESENCES = "A";
            const string COSTS = "C";
            const string CALENDAR = "B";
            const string ATTENDANCE_TOTAL = "T", STANDARD_HOURS = "S";
            char[] typeIndentifiers = new char[] { PRESENCES[0], COSTS[0], ATTENDANCE_TOTAL[0], STANDARD_HOURS[0], CALENDAR[0] };

            Pair[] operators = FindOperators(definition);

            int index = 0;
            while ((index = definition.IndexOfAny(typeIndentifiers, index)) != -1)
            {
                // Magnitude numerica
                if (definition.Substring(index + 1, 1).IsNumeric())
                {
                    // A type letter followed directly by a digit is not taken as a token, and the
                    // scan moves four characters on.
                    index += 4;
                    continue;
                }

                columnTypes.Add(definition.Substring(index, 1));
                if (columnTypes[columnTypes.Count - 1].Equals(ATTENDANCE_TOTAL))
                {
                    columnCodes.Add(string.Empty);
                    index += 15;
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(STANDARD_HOURS))
                {
                    columnCodes.Add(string.Empty);
                    index += 8;
                }
                else
                {
                    columnCodes.Add(definition.Substring(index + 5, 2));
                    index += 7;
                }
            }
            return operators;
        }

        /// <summary>
        /// Lists each +, -, * or / with its character position as a Pair of operator and index, so
        /// "ACUM.01+CONC.02" gives one Pair of '+' and 7.
        /// </summary>
        private Pair[] FindOperators(string szName)
        {
            char[] operators = { '+', '-', '*', '/' };

            int index = 0;
            var parentheses = new List<Pair>();

            foreach (char c in szName.ToCharArray())
            {
                if (Array.IndexOf(operators, c) != -1)
                    parentheses.Add(new Pair(c, index));

                index++;
            }
            return parentheses.ToArray();
        }

        /// <summary>
        /// Substitutes nVal for every occurrence of the token of the given type and code,
        /// rebuilding the token text from type, suffix and code: type "A" with code "01" replaces
        /// "ACUM.01". The calendar case also removes the first ';' and the character after it, the
        /// period digit in a "BALA.07;2" style definition. An unknown type empties the whole
        /// formula.
        /// </summary>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            const string PRESENCES = "A";
            const string COSTS = "C";
            const string CALENDAR = "B";
            const string ATTENDANCE_TOTAL = "T";
            const string STANDARD_HOURS = "S";
            switch (type)
            {
                case PRESENCES:
                    formula = formula.Replace(type + "CUM." + code, nVal.ToString());
                    break;
                case COSTS:
                    formula = formula.Replace(type + "ONC." + code, nVal.ToString());
                    break;
                case CALENDAR:
                    formula = formula.Replace(type + "ALA." + code, nVal.ToString());
                    formula = formula.Remove(formula.IndexOf(';'), 2);
                    break;
                case ATTENDANCE_TOTAL:
                    formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                    break;
                case STANDARD_HOURS:
                    formula = formula.Replace("STDHOURS", nVal.ToString());
                    break;
                default:
                    formula = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Loads payrolls into selected columns for the selection
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string query;
            ReportEmployee aux;

            // Same period keying as LoadAccrualsIntoSelection, but values are stored as Payroll,
            // coded by IdCosteConcepto, with the row's Tiempo.
            Breakdown breakdown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            BD.IDB dr = BD.IDB.Create();
            query = GetQueryPayrollSelection(columns, selection);
            dr.Query(query);
            while (dr.Read())
            {
                try
                {
                    aux = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                    switch (breakdown)
                    {
                        case Breakdown.None:
                            aux.Add("0", "0", "0", "0", ReportColumnType.Payroll,
                                     dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Daily:
                            aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                     dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                      ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                                       dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Weekly:
                            int weekNumber = dr.GetInt("Semana");
                            aux.Add(weekNumber.ToString(),
                                    dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                     ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                                      dr.GetInt("Tiempo").ToString());
                            break;
                        case Breakdown.Monthly:
                            int month = dr.GetInt("Mes");
                            aux.Add(month.ToString().PadLeft(2, '0'),
                                    dr.GetInt("Anho").ToString(), ReportColumnType.Payroll,
                                     dr.GetString("IdCosteConcepto"), dr.GetInt("Tiempo").ToString());
                            break;
                    }
                }
                catch (ArgumentNullException)
                {
                }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Adds one entry per closure row from GetQueryClosure. With no extra column requested, it
        /// adds only the period keys, which still create the employee's rows. Otherwise it adds
        /// StandardHours from Tiempo and TotalAttendance from Total. In the daily breakdown it can
        /// also add an AVGDAYS WorkedDays value from Total, each with holiday and sunday flags.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours, bool includeAverage)
        {
            string query;
            ReportEmployee aux;
            Breakdown breakdown;
            bool holiday, sunday;
            IDB dr1;
            SingleReportSetting setting = m_settings.GetSetting("Desglose");
            breakdown = (Breakdown)Conversor.StringToInt(setting.Value);

            BD.IDB dr = BD.IDB.Create();
            query = GetQueryClosure(selection);
            dr.Query(query);
            while (dr.Read())
            {
                try
                {
                    aux = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                    switch (breakdown)
                    {
                        case Breakdown.None:
                            // In the non-daily cases the average flag is not consulted, so AVGDAYS
                            // values exist only for daily entries.
                            if (!includeStandardHours && !includeAttendance)
                            {
                                aux.Add("0", "0", "0", "0");
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    aux.Add("0", "0", "0", ReportColumnType.StandardHours, "STDHOURS",
                                             dr.GetInt("Tiempo").ToString());
                                }
                                if (includeAttendance)
                                {
                                    aux.Add("0", "0", "0", ReportColumnType.TotalAttendance, "TATTENDANCETOTAL",
                                            dr.GetInt("Total").ToString());
                                }
                            }
                            break;
                        case Breakdown.Daily:
                            // holiday is set for any day type starting with "H", sunday only for
                            // the exact type "D"; both travel with every daily entry.
                            holiday = dr.GetString("TipoDia").StartsWith("H");
                            sunday = dr.GetString("TipoDia") == "D";
                            if (!includeStandardHours && !includeAttendance && !includeAverage)
                            {
                                aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                     dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(), 
                                     holiday, sunday);
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                            ReportColumnType.StandardHours,
                                            "STDHOURS", dr.GetInt("Tiempo").ToString(), 
                                            holiday, sunday);
                                }
                                if (includeAttendance)
                                {
                                    aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                            ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString(),
                                             holiday, sunday);
                                }
                                if (includeAverage)
                                {
                                    aux.Add(dr.GetString("Fecha"), dr.GetInt("Semana").ToString(),
                                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                            ReportColumnType.WorkedDays, "AVGDAYS", dr.GetInt("Total").ToString(),
                                             holiday, sunday);
                                }
                            }
                            break;
                        case Breakdown.Weekly:
                            if (!includeStandardHours && !includeAttendance)
                            {
                                aux.Add(string.Empty, dr.GetInt("Semana").ToString(),
                                     dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString());
                            }
                            else
                            {
                                int week;
                                if (includeStandardHours)
                                {
                                    week = dr.GetInt("Semana");
                                    aux.Add(week.ToString(),
                                             dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                             ReportColumnType.StandardHours, "STDHOURS",
                                              dr.GetInt("Tiempo").ToString());
                                }
                                if (includeAttendance)
                                {
                                    week = dr.GetInt("Semana");
                                    aux.Add(week.ToString(),
                                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                            ReportColumnType.TotalAttendance, "TATTENDANCETOTAL", dr.GetInt("Total").ToString());
                                }
                            }
                            break;
                        case Breakdown.Monthly:
                            if (!includeStandardHours && !includeAttendance)
                            {
                                aux.Add(string.Empty, string.Empty, dr.GetInt("Mes").ToString().PadLeft(2, '0'),
                                         dr.GetInt("Anho").ToString());
                            }
                            else
                            {
                                if (includeStandardHours)
                                {
                                    // With "HorasEstandarMantenimiento" on, monthly standard hours
                                    // come from EMPLEADOS_HORAS_ESTANDAR for the employee, month
                                    // and year, and a month without such a row gets no
                                    // StandardHours entry. Otherwise the closure row's Tiempo is
                                    // used.
                                    if (m_settings.GetSetting("HorasEstandarMantenimiento").Value.ToBool())
                                    {
                                        dr1 = IDB.Create(string.Format("SELECT Total FROM EMPLEADOS_HORAS_ESTANDAR{0} " +
                                                          "WHERE IdEmpleado = '{1}' AND Mes = {2} AND Anho = {3}",
                                            m_companyId, aux.EmployeeId, dr.GetInt("Mes"), dr.GetInt("Anho")));
                                        if (dr1.Read())
                                        {
                                            int month = dr.GetInt("Mes");
                                            aux.Add(month.ToString().PadLeft(2, '0'),
                                                     dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours, "STDHOURS",
                                                      dr1.GetInt("Total").ToString());
                                        }
                                        dr1.CloseReader();
                                        // On error the outer reader is closed before throwing,
                                        // since the exception skips the CloseReader after the
                                        // loop.
                                        if (dr1.HasErrors)
                                        {
                                            dr.CloseReader();
                                            throw new DB.Exceptions.DatabaseConnectionErrorException(IDB.Err.Description);
                                        }
                                    }
                                    else
                                    {
                                        int month = dr.GetInt("Mes");
                                        aux.Add(month.ToString().PadLeft(2, '0'),
                                                 dr.GetInt("Anho").ToString(), ReportColumnType.StandardHours,
                                                  "STDHOURS", dr.GetInt("Tiempo").ToString());
                                    }
                                }
                                if (includeAttendance)
                                {
                                    int month = dr.GetInt("Mes");
                                    aux.Add(month.ToString().PadLeft(2, '0'),
                                            dr.GetInt("Anho").ToString(), ReportColumnType.TotalAttendance,
                                             "TATTENDANCETOTAL", dr.GetInt("Total").ToString());
                                }
                            }
                            break;
                    }
                }
                catch (ArgumentNullException)
                {

                }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Builds a ReportFormula from two queries. LISTADOS_FOR_COL gives its columns with alias,
        /// name, type and value, and LISTADOS_FOR gives its expression and type.
        /// FormulaNotFoundException is thrown when either query finds nothing. Enum.Parse throws
        /// when a Tipo text is not a member of the enum.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula = new ReportFormula();
            ReportFormulaColumn col;
            IDB dr = IDB.Create();
            formula.FormulaColumns = new List<ReportFormulaColumn>();
            string query = string.Format(
                "SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, formulaId);
            dr.Query(query);

            // Checked before the rows are read, so a formula without any column rows also counts
            // as not found.
            bool error = !dr.HasRows;

            while (dr.Read())
            {
                col = new ReportFormulaColumn
                {
                    Alias = dr.GetString("Alias"), 
                    Name = dr.GetString("Nombre"),
                    type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), dr.GetString("Tipo")),
                    value = dr.GetString("Valor")
                };
                formula.FormulaColumns.Add(col);
            }
            dr.CloseReader();

            query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, formulaId);
            dr.Query(query);
            if (dr.Read())
            {
                formula.FormulaId = formulaId.ToLong();
                formula.Value = dr.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), dr.GetString("Tipo"));
            }
            else
            {
                error = true;
            }
            dr.CloseReader();

            if (error)
            {
                throw new FormulaNotFoundException(TelneBex.Idioma.Texts.FormulaNotFoundInDatabase);
            }

            return formula;
        }

        /// <summary>
        /// Fills punches with formatted punch times for one employee and date, and sets count to
        /// the number read. Each entry is the time, the incidence in brackets unless it is "0000",
        /// and the manual-check marker when the terminal is the manual one. No more than
        /// punches.Length rows are read. Returns false when the reader reports errors.
        /// </summary>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int columnsDisplayed, ref int count)
        {
            IDB dr = IDB.Create();
            string hora, incidencia, terminal, query, timeField, orderClausule;
            int i = 0;
            List<string> firstPunches = new List<string>();

            SingleReportSetting settingVerFichajes = m_settings.GetSetting("VerFichajes");

            // A "RoundedChecks" value selects the rounded time and ordering fields; otherwise the
            // original ones are used.
            if (settingVerFichajes.Value.Contains("RoundedChecks"))
            {
                timeField = "Hora";
                orderClausule = "Fecha";
            }
            else
            {
                timeField = "HoraOriginal";
                orderClausule = "FechaOriginal";
            }

            query = string.Format("SELECT {3} as Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} " +
                                   "WHERE FechaValor = '{1}' AND IdEmpleado = '{2}' ORDER BY {4}, Hora ASC",
                                    m_companyId, date, employeeId, timeField, orderClausule);

            dr.Query(query);
            while (dr.Read() && punches.Length > i)
            {
                hora = dr.GetString("Hora");
                incidencia = dr.GetString("IdIncidencia") == "0000" ? string.Empty : "[" + dr.GetString("IdIncidencia") + "]";
                terminal = dr.GetString("IdTerminal") == CommonData.Constants.Constants.DefaultValues.ManualCheck ? CommonData.Constants.Constants.DefaultValues.ManualCheck : string.Empty;

                SingleReportSetting setting = m_settings.GetSetting("VerFichajes");

                // In this mode every punch is gathered, and only the first and the last end up in
                // slots 0 and 1.
                if (setting.Value.StartsWith("12"))
                {
                    firstPunches.Add(Conversor.ToDBTimeFormat(hora, false) + incidencia + terminal);
                }
                else if(i < punches.Length)
                {
                    punches[i] = Conversor.ToDBTimeFormat(hora, false) + incidencia + terminal;
                }
                i++;
            }
            dr.CloseReader();

            // count is the number of punches read, before any missing-exit marker;
            // CalculateFinalReport tests its parity.
            count = i;

            if (firstPunches.Count > 0)
            {
                punches[0] = firstPunches[0];
            }

            // An odd count leaves an entry without an exit, so the missing-exit text fills the
            // next slot. With three punches in normal mode, slots 0 to 2 hold times, slot 3 the
            // marker, and i becomes 4. With the 40-slot array CalculateFinalReport passes, that
            // slot always exists, because the read loop stops at 40 and an odd count is at most
            // 39. In first-and-last mode, five punches put the marker in slot 1 and four put the
            // fourth punch there.
            if (i % 2 == 1)
            {
                if (m_settings.GetSetting("VerFichajes").Value.StartsWith("12"))
                {
                    punches[1] = ZallaTec.Idioma.Miscelanea.MissingExit;
                }
                else
                {
                    punches[i] = ZallaTec.Idioma.Miscelanea.MissingExit;
                }
                i++;
            }
            else if (firstPunches.Count > 0)
            {
                punches[1] = firstPunches[i - 1];
            }

            // columnsDisplayed keeps the largest slot count seen so far, marker included.
            if (i > columnsDisplayed)
            {
                columnsDisplayed = i;
            }
            return !dr.HasErrors;
        }

        /// <summary>
        /// Reads the payroll totals for the selected employees and payroll columns as decimals, one
        /// PayrollValue per row; CalculateFinalReport matches them by employee, item and type.
        /// </summary>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            List<PayrollValue> list;
            PayrollValue val;
            string query;
            IDB dr = IDB.Create();
            query = this.GetQueryPayrollValues(columns, employees);
            list = new List<PayrollValue>();
            dr.Query(query);
            while (dr.Read())
            {
                val = new PayrollValue
                {
                    Type = ReportColumnType.Payroll,
                    ItemId = dr.GetString("IdCosteConcepto"),
                    Value = dr.GetDecimal("Total"),
                    EmployeeId = dr.GetString("IdEmpleado")
                };
                list.Add(val);
            }
            return list;
        }

        /// <summary>
        /// Adds the base columns used by the report condition, so their values are loaded even when
        /// no displayed column needs them; columns already present are not added twice.
        /// </summary>
        private List<ReportColumnInfo> GetBasicConditionColumns(List<ReportColumnInfo> distinctColumns)
        {
            List<ReportColumnInfo> items;
            ReportFormula condition = this.m_columns.GetCondition().Formula;
            if (condition.FormulaColumns != null)
            {
                items = this.GetColumnsFromFormula(this.m_columns.GetCondition().Formula);
                if (items != null)
                {
                    foreach (ReportColumnInfo item in items)
                    {
                        if (!distinctColumns.Contains(item))
                        {
                            distinctColumns.Add(item);
                        }
                    }
                }
            }
            return distinctColumns;
        }

        /// <summary>
        /// Reduces the configured columns to the distinct base columns whose data must be loaded. A
        /// Formula column contributes the columns of its formula, nested formulas included, and
        /// other columns are kept once per Type and Value. A formula that can't be loaded
        /// contributes nothing. The condition's columns are appended last.
        /// </summary>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> columns;
            List<ReportColumnInfo> distinctColumns = new List<ReportColumnInfo>();
            columns = m_columns.GetColumns();
            if (columns != null)
            {
                List<ReportColumnInfo> items;
                ReportColumnInfo colInfo;
                foreach (ReportColumn column in columns)
                {
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        items = GetColumnsFromFormula(column.Formula);
                        if (items != null)
                        {
                            foreach (ReportColumnInfo colAux in items)
                            {
                                if (!distinctColumns.Contains(colAux))
                                {
                                    distinctColumns.Add(colAux);
                                }
                            }
                        }
                    }
                    else if (!distinctColumns.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                    {
                        colInfo = new ReportColumnInfo();
                        colInfo.Value = column.Info.Value;
                        colInfo.Type = column.Info.Type;
                        distinctColumns.Add(colInfo);
                    }
                }
            }
            return GetBasicConditionColumns(distinctColumns);
        }

        /// <summary>
        /// Recursively collects the non-formula columns a formula depends on, loading nested
        /// formulas from the database. A missing formula anywhere in the tree makes the whole
        /// result null rather than a partial list.
        /// </summary>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            ReportFormula formulaSubFormula;
            List<ReportColumnInfo> formulaColumns = new List<ReportColumnInfo>();
            try
            {
                List<ReportColumnInfo> columns;
                ReportColumnInfo newCol;
                foreach (ReportFormulaColumn col in formula.FormulaColumns)
                {
                    if (col.type == ReportColumnType.Formula)
                    {
                        formulaSubFormula = LoadFormulaFromDatabase(col.value);
                        columns = this.GetColumnsFromFormula(formulaSubFormula);
                        if (columns == null)
                        {
                            // This throw lands in the method's own catch, so a missing nested
                            // formula also nulls the caller's result.
                            throw new FormulaNotFoundException(Idioma.Texts.FormulaNotFoundInDatabase);
                        }
                        foreach (ReportColumnInfo column in columns)
                        {
                            if (!formulaColumns.Contains(column))
                            {
                                formulaColumns.Add(column);
                            }
                        }
                    }
                    else
                    {
                        newCol = new ReportColumnInfo(col.type, col.value);

                        if (!formulaColumns.Contains(newCol))
                        {
                            formulaColumns.Add(newCol);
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
        /// Realiza el Salva plantilla
        /// </summary>
        public override bool SaveReport()
        {
            bool result;
            IDB dr;
            // A new report takes its id from the current tick count. If saving fails, that id is
            // cleared again so the object still counts as unsaved.
            bool isNew = string.IsNullOrEmpty(m_reportId);
            if (isNew)
            {
                m_reportId = DateTime.Now.Ticks.ToString();
            }
            dr = IDB.Create();
            // General data, filters and columns are saved in that order through the same dr, each
            // step only after the previous one succeeded; then all of them are committed together
            // or rolled back.
            result = SaveGeneralReportData(dr, isNew);
            if (result)
            {
                result = SaveFilters(dr, isNew);
            }
            if (result)
            {
                result = SaveColumns(dr, isNew);
            }
            if (result)
            {
                dr.CommitTransaction();
            }
            else
            {
                dr.RollbackTransaction();
                if (isNew)
                {
                    m_reportId = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the whole data phase. An empty or null selection leaves the data set started but
        /// empty and returns true, while a selection with no base columns throws. Only an
        /// ArgumentNullException from CalculateFinalReport turns into false; other exceptions
        /// propagate.
        /// </summary>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> selection;
            List<ReportColumnInfo> basicColumns;
            bool result = true;
            // report with 12 punches always shows the checks
            // normal report only shows checks, departments, name && code of employee
            for (int i = 0; i < m_viewCols.Length; i++)
            {
                // With "12" in "VerFichajes" every flag is on, otherwise only the first five;
                // ActivateGroupColumns later overwrites flags 0 to 3 and one flag per report
                // column from index 4.
                m_viewCols[i] = m_settings.GetSetting("VerFichajes").Value.Contains("12") || i < 5;
            }

            // Create new list containing the ok employees
            selection = GetInitialEmployeeSelection();
            m_reportDataSet.Start();
            if (selection != null && selection.Count != 0)
            {
                basicColumns = GetBasicColumns();

                if (basicColumns.Count > 0)
                {
                    LoadDataInBasicColumns(ref selection, basicColumns);

                    // The condition runs after the loaders and the formulas, so it can also test
                    // formula values.
                    ApplyConditionToSelection(ref selection, basicColumns);

                    ActivateGroupColumns();

                    try
                    {
                        CalculateFinalReport(selection);
                    }
                    catch (ArgumentNullException)
                    {                        
                        result = false;    
                    }
                }
                else
                {
                    throw new Exception(Idioma.Texts.NoColumnsAdded);
                }  
            }
            return result;
        }

        //// Conditions are only applied to fields with values different to formulas
        //// to avoid heavy point conversions every time
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            // Filters the selection in place by the report condition and does nothing when the
            // condition expression is empty. AtLeastOneRecord keeps an employee if any breakdown
            // entry satisfies it, and EveryRecord only if all do, so an employee without entries
            // passes. Total evaluates it once over the sums of all entries. Any other range drops
            // the employee.
            ReportCondition condition = m_columns.GetCondition();
            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty
                && columns != null)
            {
                ReportEmployee employee;
                bool apply;
                // i advances only when the employee is kept, because Remove shifts the next
                // employee into the current index.
                for (int i = 0; i < selection.Count; )
                {
                    employee = selection[i];
                    switch (condition.Range)
                    {
                        case ReportConditionApplyRange.AtLeastOneRecord:
                            apply = false;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && !apply; j++)
                            {
                                apply = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.EveryRecord:
                            apply = true;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count && apply != false; j++)
                            {
                                apply = ParseFormulaWithValues(employee.EmployeeBreakDown[j].Values, condition.Formula);
                            }
                            break;
                        case ReportConditionApplyRange.Total:
                            List<ReportEmployeeValue> values = new List<ReportEmployeeValue>();
                            ReportEmployeeValue row;
                            int index;
                            for (int j = 0; j < employee.EmployeeBreakDown.Count; j++)
                            {
                                foreach (ReportEmployeeValue value in employee.EmployeeBreakDown[j].Values)
                                {
                                    try
                                    {
                                        // Values are summed per Code and Type, and a first
                                        // occurrence goes through the catch to create its entry.
                                        // So 60 and 30 for the same accrual become "90".
                                        index = values.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                        if (index != -1)
                                        {
                                            row = values[index];
                                            row.Value = (value.Value.ToLong() + row.Value.ToLong()).ToString();
                                            values[index] = row;
                                        }
                                        else
                                        {
                                            throw new Exception();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        row = new ReportEmployeeValue();
                                        row.Type = value.Type;
                                        row.Code = value.Code;
                                        row.Value = value.Value;
                                        values.Add(row);
                                    }
                                }
                            }
                            apply = ParseFormulaWithValues(values, condition.Formula);
                            break;
                        default:
                            apply = false;
                            break;
                    }
                    if (!apply)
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
        /// Evaluates the condition for one set of values. A positive result keeps the employee;
        /// zero, a negative result or any evaluation error rejects it.
        /// </summary>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string formulaString = ReplaceFormulaColumnsWithValues(values,
                                    formula);
            try
            {
                return FormulaParser.EvaluateExpression(formulaString) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a formula column to an int, truncating the result; any evaluation error gives
        /// 0.
        /// </summary>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string formulaString = ReplaceFormulaColumnsWithValues(values, formula);
            try
            {
                return (int)FormulaParser.EvaluateExpression(formulaString);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces each alias in the formula text with the employee's value for that column's type
        /// and code, using "0" when the value is null or empty. Balance codes are matched on the
        /// part before ';'. A nested formula is loaded and its own substituted text is put in place
        /// of its alias. Any failure, including a nested formula that comes back empty, yields an
        /// empty string.
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue employeeValue;
            string formulaString = formula.Value;

            try
            {
                string auxFormula;
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        auxFormula = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));
                        if (auxFormula == string.Empty)
                        {
                            throw new ArgumentNullException();
                        }
                        formulaString = formulaString.Replace(column.Alias, auxFormula);
                    }
                    else
                    {
                        if (column.type == ReportColumnType.Balance)
                        {
                            employeeValue = values.Find(x => x.Type == column.type &&
                                                             x.Code == column.value.Split(';')[0]);
                        }
                        else
                        {
                            employeeValue = values.Find(x => x.Type == column.type && x.Code == column.value);
                        }
                        formulaString = formulaString.Replace(column.Alias,
                                                               !string.IsNullOrEmpty(employeeValue.Value) ? employeeValue.Value : "0");
                    }
                }
            }
            catch (Exception)
            {
                formulaString = string.Empty;
            }

            return formulaString;
        }

        /// <summary>
        /// Crear zona datos para el informe de Cuadrante Horario por Empleado no necesita ser
        /// ordenado por los campos dev codigo empleado.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            // Writes the report data set, one row per breakdown entry of each employee, skipping
            // the "ALL" opening entries and the "FIRST" starting balances. For each report column
            // it resolves the entry's value in minutes and keeps running sums for the week, month
            // and employee. It also adds the value to m_reportTotals, then appends the payroll
            // values and row keys. Report columns fill eight slots in list order, so at most eight
            // columns fit.
            string employee;
            string description = string.Empty;
            string label = string.Empty;
            string dayLabel = string.Empty;
            string weekLabel = string.Empty;
            string prevWeekLabel = string.Empty;
            string monthLabel = string.Empty;
            string accumValue = "0";
            string year = string.Empty;
            string prevYear = string.Empty;
            string hide = "";

            // One slot per report column position; SetLocalizedText prints them as Total1 to
            // Total8.
            m_reportTotals = new long[8]; 

            int numOfColumnas;

            int numOfRows;
            string[] columnTexts;
            string[] environmentRow;
            string[] valueRow;
            string[] dayRow;
            string[] weekRow;
            string[] monthRow;
            string[] dayPrevRow;
            string[] weekPrevRow;
            string[] monthPrevRow;
            decimal[] payrollTotals;
            int n;
            string aux;
            List<string> rowData;
            int indice;
            int punchCount;
            Breakdown breakdownIdentifier;
            List<ReportColumnInfo> columns;

            List<PayrollValue> payrolls;

            m_reportDataSet.Start();
            rowData = new List<string>();

            punchCount = 0;
            #region Variables
            // 97 header names: "Clave", "Codigo" and "1" to "95".
            numOfColumnas = 97;
            // Forty punch slots per row, filled by GetDayPunches in the daily breakdown.
            numOfRows = 40;
            
            // Primera fila cabecera
            columnTexts = m_columns.GetColumns().OrderBy(x => x.Order).Cast<ReportColumn>()
                    .Select(column => column.Name)
                    .ToArray();

            // Segunda fila para la incidencia y trabajada o no.
            environmentRow = new string[numOfRows];
            columnTexts = new string[numOfColumnas];

            // Eight-slot working rows. valueRow holds the entry's formatted value, and
            // dayRow/dayPrevRow the sum since the week label last changed. weekRow/weekPrevRow
            // hold the sum since the month label last changed, and monthPrevRow/monthRow the sum
            // for the whole employee. The raw sums are minute strings, so ClearArray sets them to
            // "0" for long.Parse.
            valueRow = new string[8];
            dayRow = new string[8];
            weekRow = new string[8];
            monthRow = new string[8];
            dayPrevRow = new string[8];
            weekPrevRow = new string[8];
            monthPrevRow = new string[8];
            payrollTotals = new decimal[8];
           
            #region Cabecera
            columnTexts[0] = "Clave";
            columnTexts[1] = "Codigo";
            for (int i = 1; i <= 95; i++)
            {
                columnTexts[i + 1] = i.ToString();
            }
            #endregion
            #endregion
            #region Pagamento
            // Payroll columns are taken from the reduced base columns, so cost concepts used only
            // inside formulas are fetched as well.
            columns = GetBasicColumns();
            columns = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            breakdownIdentifier = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            // Buscamos los conceptos del informe para cada empleado
            if (columns != null && columns.Count > 0)
            {
                payrolls = GetPayrollValues(employeeSelection, columns);
            }
            else
            {
                payrolls = new List<PayrollValue>();
            }   
            #endregion

            // Cargamos fila por fila
            if (employeeSelection == null)
            {
               // The selection is checked only here, after payrolls were already fetched for it;
               // the resulting ArgumentNullException is what PrepareReportData turns into false.
               throw new ArgumentNullException("Selection cannot be null");
            }

            foreach (ReportEmployee row in employeeSelection)
            {
                #region Nombre Empleado #1 | Codigo empleado #2
                employee = string.Format("{0} {1}", row.Name, row.Surname); // #1
                
                // When IxdeTra is activated and "OrdenarPor" is "DEPARTMENT", the department is
                // appended to the name.
                if (NorreTra.Plugins.Plugin.IxdeTra.Activated)
                {
                    if (m_settings.GetSetting("OrdenarPor").Value == "DEPARTMENT")
                    {
                        employee = employee + " - [" + row.Department + "]";
                    }
                }

                // Running sums restart for each employee. The week-level and month-level arrays
                // restart for the breakdowns that use them, and the employee sums and current
                // values always do. accumValue starts again at "0".
                if (breakdownIdentifier == Breakdown.Daily)
                {
                    ClearArray(ref dayRow);
                }

                if (breakdownIdentifier == Breakdown.Daily || breakdownIdentifier == Breakdown.Weekly)
                {
                    ClearArray(ref weekRow);
                }

                ClearArray(ref monthPrevRow);
                ClearArray(ref valueRow);
                accumValue = "0";

                n = 0;
                #region FILAS
                while (n < row.EmployeeBreakDown.Count)
                {
                    ReportEmployeeBreakDown employeeRow = row.EmployeeBreakDown[n];
                    label = employeeRow.Month;
                    // Entries with Date "ALL" or Month "FIRST" only feed the InitialBalance and
                    // Balance lookups and never become rows.
                    if (employeeRow.Date != "ALL" && employeeRow.Month != "FIRST")
                    {
                        year = employeeRow.Year;
                        rowData.Clear();
                        
                        // hide marks every row except the last of a run of equal Week values; the
                        // employee's final row is never hidden. The value goes to index 88.
                        if (n == row.EmployeeBreakDown.Count - 1 || employeeRow.Week != row.EmployeeBreakDown[n + 1].Week)
                        {
                            hide = string.Empty;
                        }
                        else
                        {
                            hide = "hide";
                        }


                        if (breakdownIdentifier == Breakdown.Daily)
                        {
                            //La incidencia y la fecha
                            Array.Clear(environmentRow, 0, environmentRow.Length);

                            dayLabel = ReportUtil.DateStringFormat(employeeRow.Date, false, true);
                            weekLabel = string.Format("{0} - {1}",
                                        CalendarFunctions.GetWeekStart(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()), 
                                        CalendarFunctions.GetWeekEnding(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()));

                            // The day's description is fetched only when the punch read reported
                            // no errors.
                            if (GetDayPunches(row.EmployeeId, employeeRow.Date, ref environmentRow, ref nPunchesDisplayed, ref punchCount))
                            {
                                // Reason for absence
                                description = GetDescription(row.EmployeeId, employeeRow.Date);
                            }

                            // A new week restarts the day-level running sums.
                            if (weekLabel != prevWeekLabel)
                            {
                                ClearArray(ref dayRow);
                                prevWeekLabel = weekLabel;
                            }

                        }

                        // Verificamos que el numero de entradas y salidas concano como trabajadas
                        if (NorreTra.Plugins.Plugin.IxdeTra.Activated)
                        {
                            // With IxdeTra activated, an odd punch count marks the entry as not
                            // worked, which lowers the WKDDAYS counts and AVGDAYS averages below.
                            // punchCount is refreshed only in the daily breakdown.
                            if (punchCount % 2 != 0)
                            {
                                employeeRow.DidWork = false;
                                row.EmployeeBreakDown[n] = employeeRow;
                            }
                        }

                        if (breakdownIdentifier == Breakdown.Weekly)
                        {
                            // The weekly label shows the week number with an ordinal mark and the
                            // first and last day of that week.
                            DateTime[] datePeriod = ReportUtil.SetWeekLimits(int.Parse(employeeRow.Week), int.Parse(employeeRow.Month), int.Parse(employeeRow.Year));
                            dayLabel = string.Format("[{0}ª] {1}-{2}", employeeRow.Week, datePeriod[0].ToString("dd MMM"), datePeriod[1].ToString("dd MMM"));
                        }

                        if (breakdownIdentifier == Breakdown.Monthly)
                        {
                            dayLabel = CalendarFunctions.GetMonthName(employeeRow.Month.ToInt());
                        }

                        if (breakdownIdentifier == Breakdown.Daily || breakdownIdentifier == Breakdown.Weekly)
                        {
                            // A new month label restarts the week-level running sums.
                            if (label != monthLabel)
                            {
                                ClearArray(ref weekRow);
                                monthLabel = label;
                            }
                        }

                        indice = 0;
                        foreach (ReportColumn col in m_columns.GetColumns())
                        {
                            try
                            {
                                string code;
                                if (col.Info.Type != ReportColumnType.Formula)
                                {
                                    // Non-formula values are matched by the part of Value before
                                    // ';', and formula values by the column's Order, the code
                                    // AddFormulasToSelection gave them.
                                    code = col.Info.Value.Split(new char[] { ';' })[0];
                                }
                                else
                                {
                                    code = col.Order.ToString();
                                }
                                // Initial balances come from the "ALL" entry for the row's year,
                                // else from the one with Year "None", else 0.
                                if (col.Info.Type == ReportColumnType.InitialBalance)
                                {
                                    ReportEmployeeBreakDown balance = row.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == year);
                                    if (balance.Date == null)
                                    {
                                        balance = row.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == "None");
                                    }
                                    if (balance.Date != null)
                                    {
                                         accumValue = balance.Values.First(z => z.Code == code && z.Type == col.Info.Type).Value;
                                    }
                                    else
                                    {
                                        accumValue = "0";
                                    }
                                }
                                else if (employeeRow.Values.Exists(x => x.Code == code && x.Type == col.Info.Type))
                                {
                                    ReportEmployeeValue employeeValue = employeeRow.Values.First(x => x.Code == code && x.Type == col.Info.Type);
                                    accumValue = employeeValue.Value;
                                }
                                else if (col.Info.Type == ReportColumnType.Balance)
                                {
                                    // A Balance with no value in this entry first falls back to
                                    // the year's "FIRST" starting value. Next comes the value the
                                    // previous row left in valueRow, stored as a time string and
                                    // turned back into minutes. Otherwise it is 0.
                                    ReportEmployeeBreakDown firstBalance = row.EmployeeBreakDown.FirstOrDefault(x => (x.Year == year) && (x.Month == "FIRST") && x.Values.Any(y => (y.Code == code) && (y.Type == col.Info.Type)));
                                    if (firstBalance.Month == "FIRST")
                                    {
                                        ReportEmployeeValue firstValue = firstBalance.Values.Find(y => y.Code == code && y.Type == col.Info.Type);
                                        accumValue = firstValue.Value;
                                    }
                                    else if (valueRow[indice] != "0")
                                    {
                                        accumValue = valueRow[indice].ToTimeSpan(false).TotalMinutes.ToString();
                                    }
                                    else
                                    {
                                        accumValue = "0";
                                    }
                                }
                                else
                                {
                                    accumValue = "0";
                                }
                            }
                            catch (Exception)
                            {
                                // After an error a Balance column keeps the accumValue left by the
                                // previous column or row; other types get 0.
                                if (col.Info.Type != ReportColumnType.Balance)
                                {
                                    accumValue = "0";
                                }
                            }

                            // Ponemos el valor en el día
                            valueRow[indice] = Conversor.MinutesToTimeString(long.Parse(accumValue));

                            #region Accumulate daily value
                            // Day-level sums: balances replace the value instead of adding to it.
                            // WorkedDays counts or averages the worked entries of the same week,
                            // and other types add minutes, so 480 and then 30 in one week give
                            // 510. WKDDAYS counts are shown as plain numbers; every other sum is
                            // formatted as a time.
                            if (breakdownIdentifier == Breakdown.Daily)
                            {
                                bool standard = true;
                                switch (col.Info.Type)
                                {
                                    case ReportColumnType.Balance:
                                    case ReportColumnType.InitialBalance:
                                        dayRow[indice] = accumValue;
                                        break;
                                    case ReportColumnType.WorkedDays:
                                        if (col.Info.Value == "WKDDAYS")
                                        {
                                            aux = Enumerable.Where(row.EmployeeBreakDown, 
                                                    x => x.DidWork && x.Week == employeeRow.Week).Count().ToString();
                                            standard = false;
                                        }
                                        else
                                        {
                                            IEnumerable<ReportEmployeeBreakDown> worksInWeek = from x in row.EmployeeBreakDown
                                                                                               where x.DidWork && x.Week == employeeRow.Week
                                                                                               select x;
                                            if (worksInWeek.Count() > 0)
                                            {
                                                // AVGDAYS is the mean of the worked entries' AVGDAYS
                                                // values, rounded to a whole number by
                                                // Convert.ToInt64.
                                                aux = Convert.ToInt64(worksInWeek.Average(
                                                                    x => x.Values.Find(
                                                                        y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays)
                                                                        .Value.ToInt())).ToString();
                                            }
                                            else
                                            {
                                                aux = "0";
                                            }
                                        }
                                        dayRow[indice] = aux;
                                        break;
                                    default:
                                        dayRow[indice] = (long.Parse(dayRow[indice]) + long.Parse(accumValue)).ToString();
                                        break;
                                }

                                if (standard)
                                {
                                    dayPrevRow[indice] = Conversor.MinutesToTimeString(long.Parse(dayRow[indice]));
                                }
                                else
                                {
                                    dayPrevRow[indice] = dayRow[indice];
                                }                             
                            }
                            #endregion

                            #region Accumulate weekly value
                            // Week-level sums follow the same rules, with WorkedDays grouped by
                            // month, and only run in the daily and weekly breakdowns.
                            if (breakdownIdentifier == Breakdown.Daily || breakdownIdentifier == Breakdown.Weekly)
                            {
                                bool standard = true;
                                switch (col.Info.Type)
                                {
                                    case ReportColumnType.Balance:
                                    case ReportColumnType.InitialBalance:
                                        weekRow[indice] = accumValue;
                                        break;
                                    case ReportColumnType.WorkedDays:
                                        if (col.Info.Value == "WKDDAYS")
                                        {
                                            aux = Enumerable.Where(row.EmployeeBreakDown, x => x.DidWork && x.Month == employeeRow.Month).Count().ToString();
                                            standard = false;
                                        }
                                        else
                                        {
                                            IEnumerable<ReportEmployeeBreakDown> worksInMonth = from x in row.EmployeeBreakDown
                                                                                                where x.DidWork && x.Month == employeeRow.Month
                                                                                                select x;
                                            if (worksInMonth.Count() > 0)
                                            {
                                                aux = Convert.ToInt64(worksInMonth.Average(
                                                                        x => x.Values.Find(
                                                                            y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays)
                                                                            .Value.ToInt())).ToString();
                                            }
                                            else
                                            {
                                                aux = "0";
                                            }
                                        }
                                        weekRow[indice] = aux;
                                        break;
                                    default:
                                        weekRow[indice] = (long.Parse(weekRow[indice]) + long.Parse(accumValue)).ToString();
                                        break;
                                }
                                if (standard)
                                {
                                    weekPrevRow[indice] = Conversor.MinutesToTimeString(long.Parse(weekRow[indice]));
                                }
                                else
                                {
                                    weekPrevRow[indice] = weekRow[indice];
                                }
                               
                            }

                            #endregion
                            #region Accumulate month value
                            // Employee-level sums follow the same rules over all of the employee's
                            // entries and run for every breakdown.
                            bool standard2 = true;
                            switch (col.Info.Type)
                            {
                                case ReportColumnType.Balance:
                                case ReportColumnType.InitialBalance:
                                    monthPrevRow[indice] = accumValue;
                                    break;
                                case ReportColumnType.WorkedDays:
                                    if (col.Info.Value == "WKDDAYS")
                                    {
                                        aux = Enumerable.Where(row.EmployeeBreakDown, x => x.DidWork).Count().ToString();
                                        standard2 = false;
                                    }
                                    else
                                    {
                                        IEnumerable<ReportEmployeeBreakDown> worksInMonth = from x in row.EmployeeBreakDown
                                                                                            where x.DidWork
                                                                                            select x;
                                        if (worksInMonth.Count() > 0)
                                        {
                                            aux = Convert.ToInt64(worksInMonth.Average(
                                                                       x => x.Values.Find(
                                                                           y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays)
                                                                           .Value.ToInt())).ToString();
                                        }
                                        else
                                        {
                                            aux = "0";
                                        }
                                    }
                                    monthPrevRow[indice] = aux;
                                    break;
                                default:   
                                    monthPrevRow[indice] = (long.Parse(monthPrevRow[indice]) + long.Parse(accumValue)).ToString();
                                    break;
                            }

                            if (standard2)
                            {
                                monthRow[indice] = Conversor.MinutesToTimeString(long.Parse(monthPrevRow[indice]));
                            }
                            else
                            {
                                monthRow[indice] = monthPrevRow[indice];
                            }
                            #endregion
                            // Column totals add every non-balance value, while a balance column's
                            // total is reset to 0 each time.
                            if (col.Info.Type != ReportColumnType.Balance && col.Info.Type != ReportColumnType.InitialBalance)
                            {
                                m_reportTotals[indice] += long.Parse(accumValue);
                            }
                            else
                            {
                                m_reportTotals[indice] = 0;
                            }

                            // Eliminamos los 00:00 para que no se muestren
                            if (valueRow[indice] == "00:00")
                            {
                                valueRow[indice] = string.Empty;
                            }

                            if (dayRow[indice] == "00:00")
                            {
                                dayRow[indice] = string.Empty;
                            }

                            if (weekRow[indice] == "00:00")
                            {
                                weekRow[indice] = string.Empty;
                            }

                            indice++;
                        }

                        // Adicionamos el Coste
                        List<ReportColumn> reportColumns = this.m_columns.GetColumns();
                        // Payroll slot k follows the report column order. A column's Value is
                        // matched as the cost concept id against the fetched totals, and a column
                        // with no match gives 0. payrollTotals has eight slots, so a ninth column
                        // would not fit.
                        for (int k = 0; k < reportColumns.Count; k++)
                        {
                            ReportColumn payrollColumn = reportColumns[k];
                            int item = payrolls.FindIndex(p => p.EmployeeId == row.EmployeeId &&
                                                               p.ItemId == payrollColumn.Info.Value &&
                                                               p.Type == payrollColumn.Info.Type);
                            if (item != -1)
                            {
                                payrollTotals[k] = payrolls[item].Value;
                            }
                            else
                            {
                                payrollTotals[k] = 0;
                            }
                        }

                        // Tiempo total
                        
                        string[] timeValues = new string[8];
                        for (int k = 0; k < timeValues.Length; k++)
                        {
                            // Non-zero amounts get two decimals, so 12.5 becomes "12.50"; zero is
                            // written as "0".
                            if (payrollTotals[k] != 0M)
                            {
                                timeValues[k] = payrollTotals[k].ToString("##0.00");
                            }
                            else
                            {
                                timeValues[k] = "0";
                            }
                        }
                        #region Guardar valores en el informe
                        prevYear = employeeRow.Year;
                        // Row layout is NIF, id, name, label and description (5), valueRow (8),
                        // punches (40), the three running-sum rows (24), payroll (8) and 20 blank
                        // slots, 105 values in all. Indices 85 to 88 are the first blank slots,
                        // reused for grouping keys and the hide mark.
                        rowData.Add(row.NIF);
                        rowData.Add(row.EmployeeId);
                        rowData.Add(employee);
                        rowData.Add(dayLabel);
                        rowData.Add(description);
                        rowData.AddRange(valueRow);
                        rowData.AddRange(environmentRow);
                        rowData.AddRange(dayPrevRow);
                        rowData.AddRange(weekPrevRow);
                        rowData.AddRange(monthRow);
                        rowData.AddRange(timeValues);
                        rowData.AddRange(new string[20]);

                        // Year followed by the two-digit month, so month "3" gives the year then
                        // "03"; the next key is year and month followed by the two-digit week.
                        rowData[85] = prevYear + label.PadLeft(2, '0');
                        rowData[86] = prevYear + label + employeeRow.Week.PadLeft(2, '0');
                        rowData[87] = employeeRow.Date;

                        rowData[88] = hide;

                        m_reportDataSet.Write(columnTexts, rowData.ToArray());
                        #endregion
                    }
                    n++;
                }
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Returns the day's description from its closure row. Day types starting with "H" give the
        /// schedule text and "I" the incident text. "D" gives the literal "FESTIVO", and other
        /// types or a missing row give an empty string.
        /// </summary>
        private string GetDescription(string employeeId, string date)
        {
            string query;
            string incidence = string.Empty;
            string description = string.Empty;
            string auxDayType = string.Empty;

            IDB dr = IDB.Create();
            query = string.Format("SELECT Incidencia, TipoDia FROM CIERRE{0} " +
                                  "WHERE IdEmpleado='{1}' AND Fecha='{2}'", m_companyId, employeeId, date);
            dr.Query(query);
            if (dr.Read())
            {
                incidence = dr.GetString("Incidencia");
                auxDayType = dr.GetString("TipoDia").Substring(0, 1);
            }
            dr.CloseReader();

            switch (auxDayType)
            {
                case "H":
                    GetWorkdayDescription(incidence, out description);
                    break;
                case "I":
                    GetIncidentDescription(incidence, out description);
                    break;
                case "D":
                    description = "FESTIVO";
                    break;
                default:
                    description = string.Empty;
                    break;

            }

            return description;
        }

        /// <summary>
        /// Evaluates every Formula column for each breakdown entry of each employee and stores the
        /// result as a Formula value coded by the column's Order, the code CalculateFinalReport
        /// looks for. A formula that fails to evaluate stores 0.
        /// </summary>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            foreach (ReportColumn column in m_columns.GetColumnsByType(ReportColumnType.Formula))
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown breakDown in employee.EmployeeBreakDown)
                    {
                        ReportEmployeeBreakDown breakd = breakDown;
                        ReportEmployeeValue column1 = new ReportEmployeeValue
                                                           {
                                                               Type = ReportColumnType.Formula, 
                                                               Code = column.Order.ToString(), 
                                                               Value = CalculateFormulaWithValues(breakd.Values, column.Formula).ToString()
                                                           };

                        breakd.Add(column1);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every slot to "0" rather than empty, so the running sums can be read with
        /// long.Parse.
        /// </summary>
        private void ClearArray(ref string[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = "0";
            }
        }

        /// <summary>
        /// Looks up an incident description once per generator and caches it as "id - description",
        /// with the unknown-event text when no row exists. A cache hit runs no query and returns
        /// true.
        /// </summary>
        private bool GetIncidentDescription(string incidentId, out string incidentDescription)
        {
            IDB dr = IDB.Create();
            if (!m_indicents.TryGetValue(incidentId, out incidentDescription))
            {
                dr.Query("SELECT Descripcion FROM INCIDENCIAS" + m_companyId + " WHERE Codigo = '" + incidentId + "'");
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
        /// Same caching as GetIncidentDescription, for schedules, with the unknown-workday text
        /// when no row exists.
        /// </summary>
        private bool GetWorkdayDescription(string workdayId, out string workdayDescription)
        {
            IDB dr = IDB.Create();
            if (!m_schedules.TryGetValue(workdayId, out workdayDescription))
            {
                dr.Query("SELECT Descripcion FROM HORARIOS"+ m_companyId +" WHERE Codigo = '" + workdayId + "'");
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
        /// Sets the visibility flags from the breakdown. Flags 0 and 1 follow the "12" test in the
        /// daily breakdown and are on only with no breakdown otherwise. Flag 2 is on for every
        /// breakdown except None, and flag 3 only for daily. One flag per report column from index
        /// 4 is then switched on; twelve flags allow eight columns.
        /// </summary>
        public void ActivateGroupColumns()
        {
            Breakdown breakdown;
            int i;

            SingleReportSetting breakdownSetting = m_settings.GetSetting("Desglose");
            breakdown = (Breakdown)Conversor.StringToInt(breakdownSetting.Value);

            SingleReportSetting monthlyTotalSetting = m_settings.GetSetting("TotalizarMensualmente");
            bool isMonthlyTotal = monthlyTotalSetting.Value.ToBool();

            SingleReportSetting weeklyTotalSetting = m_settings.GetSetting("TotalizarSemanalmente");
            bool isWeeklyTotal = weeklyTotalSetting.Value.ToBool();

            SingleReportSetting wholeEmployeeSetting = m_settings.GetSetting("TotalEmpleado");
            bool isWholeEmployee = wholeEmployeeSetting.Value.ToBool();

            SingleReportSetting maintenanceSetting = m_settings.GetSetting("HorasEstandarMantenimiento");
            bool isMaintenance = maintenanceSetting.Value.ToBool();

            // Daily report
            switch (breakdown)
            {
                case Breakdown.None:
                    m_viewCols[0] = true;
                    m_viewCols[1] = true;
                    m_viewCols[2] = false;
                    m_viewCols[3] = false;
                    break;
                case Breakdown.Daily:
                    m_viewCols[0] = m_settings.GetSetting("VerFichajes").Value.Contains("12");
                    m_viewCols[1] = m_settings.GetSetting("VerFichajes").Value.Contains("12");
                    m_viewCols[2] = true;
                    m_viewCols[3] = true;                   
                    break;
                case Breakdown.Weekly:
                    m_viewCols[0] = false;
                    m_viewCols[1] = false;
                    m_viewCols[2] = true;
                    m_viewCols[3] = false;
                    break;
                case Breakdown.Monthly:                    
                    m_viewCols[0] = false;
                    m_viewCols[1] = false;
                    m_viewCols[2] = true;
                    m_viewCols[3] = false;
                    break;
            }

            for (i = 4; i < m_columns.GetColumns().Count + 4; i++)
            {
                m_viewCols[i] = true;
            }
        }

        /// <summary>
        /// Enables or disables the four template boxes of column group i+1 from flag i, so i = 0
        /// toggles m_txtCol1a to m_txtCol1d.
        /// </summary>
        private void SwitchColumns(int i)
        {
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = this.m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = this.m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = this.m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = this.m_viewCols[i];
        }

        /// <summary>
        /// Moves the date and time labels and values 8.8 units left in portrait and right in
        /// landscape, where it also sets the first page's orientation.
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            if (m_orientation == Stimulsoft.Report.Components.StiPageOrientation.Portrait)
            {
                m_report.CompiledReport.GetComponentByName("m_lblDate").Left -= 8.8;
                m_report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 8.8;

                m_report.CompiledReport.GetComponentByName("m_lblTime").Left -= 8.8;
                m_report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 8.8;
            }
            else if (m_orientation == Stimulsoft.Report.Components.StiPageOrientation.Landscape)
            {
                m_report.CompiledReport.Pages[0].Orientation = Stimulsoft.Report.Components.StiPageOrientation.Landscape;

                m_report.CompiledReport.GetComponentByName("m_lblDate").Left += 8.8;
                m_report.CompiledReport.GetComponentByName("m_dateTxt").Left += 8.8;

                m_report.CompiledReport.GetComponentByName("m_lblTime").Left += 8.8;
                m_report.CompiledReport.GetComponentByName("m_timeTxt").Left += 8.8;
            }
        }

        /// <summary>
        /// Fills the template variables. Total1 to Total8 come from m_reportTotals, so
        /// CalculateFinalReport must have run first, and a zero total is shown empty. The period
        /// caption follows the breakdown and is empty for None.
        /// </summary>
        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();

            int j;

            for (j = 0; j < m_reportTotals.Length; j++)
            {
                if (m_reportTotals[j] == 0)
                {
                    m_report["Total" + (j + 1)] = string.Empty;
                }
                else
                {
                    m_report["Total" + (j + 1)] = Conversor.MinutesToTimeString(m_reportTotals[j]);
                }
            }

            Breakdown breakdown;

            string center;
            string department;

            SingleReportSetting setting = m_settings.GetSetting("Desglose");
            breakdown = (Breakdown)setting.Value.ToInt();

            // Centre, department and the employee range bounds are turned into display labels by
            // looking them up before they are shown.
            center = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            department = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);

            m_report["lblFrom"] = TelneBex.Idioma.Reporte.From;
            m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
            m_report["lblTo"] = TelneBex.Idioma.Reporte.To;
            m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
            m_report["lblDateFrom"] = TelneBex.Idioma.Reporte.FromDay;
            m_report["valDateFrom"] = GetPrettyDateFormat(m_settings.GetSetting("FechaDesde").Value);
            m_report["lblDateTo"] = TelneBex.Idioma.Reporte.ToDay;
            m_report["valDateTo"] = GetPrettyDateFormat(m_settings.GetSetting("FechaHasta").Value);
            m_report["lblCompany"] = TelneBex.Idioma.Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["lblDepartment"] = m_departmentLabel;
            m_report["valDepartment"] = department;
            m_report["lblCenter"] = m_centreLabel;
            m_report["valCenter"] = center;
            m_report["lblWorkdayInc"] = TelneBex.Idioma.Reporte.WorkdayOrIncident;
            m_report["Entry"] = TelneBex.Idioma.Reporte.Entry;
            m_report["Exit"] = TelneBex.Idioma.Reporte.Exit;
            m_report["lblCode"] = TelneBex.Idioma.Reporte.Code;
            m_report["lblName"] = TelneBex.Idioma.Reporte.Name;
            m_report["Punches"] = TelneBex.Idioma.Reporte.Punches;

            switch (breakdown)
            {
                case Breakdown.Daily:
                    m_report["lblPeriod"] = TelneBex.Idioma.Reporte.Date;
                    break;
                case Breakdown.Weekly:
                    m_report["lblPeriod"] = TelneBex.Idioma.Reporte.Week;
                    break;
                case Breakdown.Monthly:
                    m_report["lblPeriod"] = TelneBex.Idioma.Reporte.Month;
                    break;

                default:
                    m_report["lblPeriod"] = string.Empty;
                    break;
            }

            m_report["lblTotalWeekly"] = TelneBex.Idioma.Reporte.TotalWeekly;
            m_report["lblTotalMonthly"] = TelneBex.Idioma.Reporte.TotalMonthly;
            m_report["lblTotal"] = TelneBex.Idioma.Reporte.Total;
            m_report["lblValuation"] = TelneBex.Idioma.Reporte.Valuation;
            m_report["ReportTotal"] = TelneBex.Idioma.Reporte.Total;
        }

        /// <summary>
        /// Parses the stored date text and formats it as day/month/year.
        /// </summary>
        protected string GetPrettyDateFormat(string date)
        {
            return Conversor.StringToDate(date).ToString("dd/MM/yyyy");
        }
    }
}
