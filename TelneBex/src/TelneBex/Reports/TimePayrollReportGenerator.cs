/*
 * Builds a time and payroll report: for each selected employee it gathers accrual, balance, cost
 * and closure figures into one breakdown row per period, then writes those rows, with punches and
 * running totals, into the data set behind a Stimulsoft report. PrepareReportData drives the flow.
 * It collects the distinct columns the report and its condition need, loads each column type into
 * the employees' breakdown rows, adds the formula values, and removes employees that fail the
 * condition. CalculateFinalReport then turns every row into output cells. The Desglose setting,
 * read as a Breakdown, decides at each stage which period keys a value is filed under. m_viewCols,
 * m_reportTotals and the two description caches are filled while the data is prepared and read
 * afterwards, when report components and texts are set.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Stimulsoft.Report.Components;

using System.Collections.Generic;

using System.Web.UI;

using System.Linq;


using NorreTra.Punches;

using Utils;
using BD;
using DB.Exceptions;
using NorreTra;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Plugins;
using NorreTra.Reports;
using TelneBex.Idioma;
using TelneBex.Properties;
using NorreTra.Idioma;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
{
    /// <summary>
    /// Report generator for time and payroll listings. It relies on the base class for the
    /// settings, the column model, the data set and the Stimulsoft report objects, and overrides
    /// template loading, data preparation, saving and text setup.
    /// </summary>
    public class TimePayrollReportGenerator : GeneralReport
    {

        #region ivars

        /// <summary>
        /// Caches of workday and incident descriptions keyed by their code, each holding "code -
        /// description". GetWorkdayDescription and GetIncidentDescription fill them on a cache
        /// miss, so each code is read from the database at most once per generator instance.
        /// </summary>
        private Dictionary<string, string> m_indicents, m_schedules;

        /// <summary>
        /// Grand totals in minutes, one per report column position (eight slots), summed over all
        /// employees and rows. CalculateFinalReport recreates the array. SetLocalizedText writes
        /// the slots to Total1..Total8 and leaves zero slots blank, which is why balance slots are
        /// forced to 0.
        /// </summary>
        protected long[] m_reportTotals;

        #endregion

        #region Properties

        /// <summary>
        /// Size of m_viewCols. Slots 0 to 3 are the group columns set by ActivateGroupColumns. Data
        /// columns start at slot 4, one per report column.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return 12;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Full constructor path: the stored condition and columns of reportId are loaded into the
        /// column model.
        /// </summary>
        public TimePayrollReportGenerator(string companyId, string reportId, string ownerId)
            : this(companyId, reportId, false, ownerId)
        {
        }

        /// <summary>
        /// With onlyDescription true the column model is created but no condition or columns are
        /// loaded from the stored report. That is enough for reading the report's description, but
        /// not for generating data.
        /// </summary>
        public TimePayrollReportGenerator(string companyId, string reportId, bool onlyDescription, string ownerId)
            : base(companyId, reportId, ownerId)
        {
            m_schedules = new Dictionary<string, string>();
            m_indicents = new Dictionary<string, string>();

            m_viewCols = new bool[ColumnCount];
            // GetColumnModel is virtual and runs here, inside the constructor. An override
            // therefore runs before any derived constructor body and must not depend on fields
            // that body sets.
            m_columns = GetColumnModel(companyId, ownerId);

            m_reportType = EnumReports.Time_Payroll;

            if (!onlyDescription)
            {
                // The condition is loaded before the columns. GetBasicColumns later merges the
                // columns of both, so a report needs both loaded before PrepareReportData runs.
                m_columns.LoadConditionFromReport(reportId);
                m_columns.LoadColumnsFromReport(reportId);
            }
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Factory hook so a subclass can supply another IGeneralColumnModel implementation without
        /// changing the constructor.
        /// </summary>
        protected virtual IGeneralColumnModel GetColumnModel(string companyId, string ownerId)
        {
            return new GeneralColumnModel(companyId, ownerId);
        }

        #endregion

        #region Public

        /// <summary>
        /// Picks the layout template. A VerFichajes value containing "12" selects the two-punch
        /// layout. PrepareReportData and ActivateGroupColumns use the same Contains test for column
        /// visibility, while GetDayPunches tests StartsWith("12").
        /// </summary>
        public override void InitializeReport()
        {
            if (m_settings.GetSetting("VerFichajes").Value.Contains("12"))
                m_report.Load(Resources.eventPayrollReportOnlyTwoPunches);
            else
                m_report.Load(Resources.eventPayrollReport);
        }

        
        #region ReportCreation

        /// <summary>
        /// Loads every basic column type into the employees' breakdown rows in a fixed order:
        /// accruals, balances, payroll, closure data, then formulas. Formulas must come last
        /// because AddFormulasToSelection evaluates them against the values the earlier loaders
        /// stored in each row. The closure load runs even when no standard-hours, attendance or
        /// average column exists, so every closure record still adds its period keys to the
        /// employee.
        /// </summary>
        private void LoadDataInBasicColumns(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            //Accrual
            var auxColumn = columns.Where(column => column.Type == ReportColumnType.Accruals).ToList();
            if (auxColumn != null && auxColumn.Count > 0)
            {
                LoadAccrualsIntoSelection(ref selection, auxColumn);
            }

            // Balance and InitialBalance columns are loaded together because both start from the
            // same allowed-time records returned by GetAllAllowedAccrualBalance.
            auxColumn = columns.Where(column => column.Type == ReportColumnType.Balance || column.Type == ReportColumnType.InitialBalance).ToList();
            if (auxColumn != null && auxColumn.Count > 0)
            {
                LoadBalancesIntoSelection(ref selection, auxColumn);
            }

            //Payroll
            auxColumn = columns.Where(column => column.Type == ReportColumnType.Payroll).ToList();
            if (auxColumn != null && auxColumn.Count > 0)
            {
                LoadPayRollIntoSelection(ref selection, auxColumn);
            }
            //Closure
            auxColumn = columns.Where(column => column.Type == ReportColumnType.StandardHours).ToList();
            bool standardHoursColumn = auxColumn != null && auxColumn.Count > 0;

            auxColumn = columns.Where(column => column.Type == ReportColumnType.TotalAttendance).ToList();
            bool attendanceColumn = auxColumn != null && auxColumn.Count > 0;

            // The average-worked-days value is loaded from closure data only for a WorkedDays
            // column with value "AVGDAYS". A "WKDDAYS" column needs no load, because
            // CalculateFinalReport counts rows whose DidWork is set.
            bool averageColumn = columns.Any(x => x.Type == ReportColumnType.WorkedDays && x.Value == "AVGDAYS");

            LoadClosureInfo(ref selection, attendanceColumn, standardHoursColumn, averageColumn);

            AddFormulasToSelection(ref selection);
        }

        /// <summary>
        /// For the daily breakdown only, adds a date, week, month and year key for each closure day
        /// of type 'D' between FechaDesde and FechaHasta, both inclusive, for the selected
        /// employees. Any exception while filing a row skips that row.
        /// </summary>
        private void LoadNonWorkingDays(ref List<ReportEmployee> selection)
        {
            // Desglose holds the integer value of a Breakdown. The same cast is repeated in every
            // loader, so they all agree on the breakdown within one run.
            Breakdown breakDownSetting = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            if (breakDownSetting == Breakdown.Daily)
            {
                string whereClauseEmployeeId = GetWhereClauseEmployeeId(selection), sql;

                sql = "SELECT IdEmpleado, Fecha, Semana, Mes, Anho " +
                    "FROM CIERRE" + m_companyId +
                    " WHERE TipoDia = 'D' " +
                        "AND Fecha >= '" + m_settings.GetSetting("FechaDesde").Value + "' " +
                        "AND Fecha <= '" + m_settings.GetSetting("FechaHasta").Value + "' " +
                        "AND IdEmpleado IN (" + whereClauseEmployeeId + ")";

                IDB dr = IDB.Create(sql);
                while (dr.Read())
                {
                    try
                    {
                        ReportEmployee employee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));
                        employee.Add(
                            dr.GetString("Fecha"),
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString(),
                            dr.GetInt("Anho").ToString());
                    }
                    catch (Exception) { }
                }
                dr.CloseReader();
            }
        }

        /// <summary>
        /// Files each accrual result row under the code IdAcumulador with its Tiempo value. The
        /// number of period keys depends on the breakdown. None uses four "0" keys; Daily uses
        /// date, week, month and year; Weekly uses week, month and year; Monthly uses month and
        /// year. Months are left-padded, so month 3 becomes "03" and matches the keys from the
        /// other loaders. An ArgumentNullException skips the row; other exceptions propagate.
        /// </summary>
        private void LoadAccrualsIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string sql;
            ReportEmployee auxEmployee;
            Breakdown breakDownSetting;
            breakDownSetting = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            IDB dr = IDB.Create();
            // The accrual query is built from the accrual columns and the employee selection. Each
            // result row must supply IdEmpleado, IdAcumulador, Tiempo and the period fields the
            // breakdown needs.
            sql = GetQueryAccrualSelection(columns, selection);
            dr.Query(sql);
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                    switch (breakDownSetting)
                    {
                    case Breakdown.None:
                        auxEmployee.Add(
                            "0", "0",
                            "0", "0",
                            ReportColumnType.Accruals,
                            dr.GetString("IdAcumulador"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Daily:
                        auxEmployee.Add(
                            dr.GetString("Fecha"),
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), 
                            dr.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, dr.GetString("IdAcumulador"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Weekly:
                        auxEmployee.Add(
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, dr.GetString("IdAcumulador"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Monthly:
                        auxEmployee.Add(
                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Accruals, dr.GetString("IdAcumulador"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }

        /// <summary>
        /// Loads allowed times for all balance columns and, only if that succeeds, files the
        /// running used balances and then the initial balances. Each of the two receives only its
        /// own kind of entry, split on IsInitialBalance.
        /// </summary>
        private void LoadBalancesIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            List<AccrualBalance> allowedTimes;

            if (GetAllAllowedAccrualBalance(out allowedTimes, columns))
            {
                GetUsedAccrualBalance(selection, columns, allowedTimes.FindAll(x => x.IsInitialBalance == false));
                GetInitialAccrualBalance(selection, columns, allowedTimes.FindAll(x => x.IsInitialBalance));
            }
        }

        /// <summary>
        /// Adds initial balances as rows keyed "ALL" for date, week and month, plus a year.
        /// CalculateFinalReport never prints "ALL" rows; it looks them up by year for
        /// InitialBalance cells. With an empty list nothing is queried.
        /// </summary>
        private void GetInitialAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> list)
        {
            if (list.Count == 0)
            {
                return;
            }
            
            IDB dr = IDB.Create();
            ReportEmployee auxEmployee;
            Breakdown breakDownSetting = (Breakdown)(m_settings.GetSetting("Desglose").Value).ToInt();

            string year;
            // Reads every non-public profile row with its year. A profile stored for several years
            // gives several result rows, each matched against the allowed times of that year.
            dr.Query(string.Format("SELECT IdPerfil, Anho FROM PERFILES_SALDOS{0} WHERE Publico = 0", 
                m_companyId, GetWhereClauseColumnId(columns.FindAll(x => x.Type == ReportColumnType.InitialBalance))));

            while (dr.Read())
            {
                auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdPerfil"));

                // Only rows whose matched employee has a non-empty EmployeeId are filed.
                if (!string.IsNullOrEmpty(auxEmployee.EmployeeId))
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The year key is "0" without a breakdown and the row's Anho otherwise.
                        // The match below compares list entries against Anho in both cases.
                        if (breakDownSetting == Breakdown.None)
                        {
                            year = "0";
                        }
                        else
                        {
                            year = dr.GetString("Anho");
                        }

                        if (list[i].EmployeeId == auxEmployee.EmployeeId && list[i].Year == dr.GetString("Anho"))
                        {
                            auxEmployee.Add(
                                "ALL", "ALL", "ALL", year,
                                ReportColumnType.InitialBalance,
                                list[i].AccrualId, list[i].AllowedTime.ToString());
                        }
                    }
                }
            }
            dr.CloseReader();


            // Read errors are checked after the reader is closed and are raised as
            // DatabaseConnectionErrorException carrying IDB.Err.Description.
            if (dr.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }
        }

        /// <summary>
        /// Files balances that shrink as time is consumed. The first pass adds, for every employee
        /// and allowed entry, a starting row whose Month key is "FIRST" and which holds the full
        /// allowed time. CalculateFinalReport skips these rows and uses them as the opening
        /// balance. The second pass walks the consumption rows, subtracts each Tiempo from a
        /// running balance, and files what remains. Example: with 2400 allowed and two rows in the
        /// same month consuming 480 and 120, the filed balances are 1920, then 1800.
        /// </summary>
        private void GetUsedAccrualBalance(List<ReportEmployee> selection, List<ReportColumnInfo> columns, List<AccrualBalance> allowedTimes)
        {
            string sql;
            List<AccrualBalance> list;
            int index, currentPosition = 0;
            Breakdown breakDownSetting;
            AccrualBalance auxBalance;
            ReportEmployee auxEmployee;

            // Returns before any work when only InitialBalance columns were requested, since those
            // are handled by GetInitialAccrualBalance.
            if (!columns.Any(x => x.Type == ReportColumnType.Balance))
            {
                return;
            }


            breakDownSetting = (Breakdown)(m_settings.GetSetting("Desglose").Value).ToInt();
            currentPosition = 0;
            // list holds the running balance per accrual and employee. allowedTimes is the source
            // the running value is taken from again whenever the period index changes.
            list = new List<AccrualBalance>(allowedTimes);

            foreach (ReportEmployee employee in selection)
            {
                var balances = allowedTimes.FindAll(x => x.EmployeeId == employee.EmployeeId);
                foreach (AccrualBalance accrual in balances)
                {
                    switch (breakDownSetting)
                    {
                    // Every breakdown shape puts "FIRST" in the Month key, and that is the marker
                    // CalculateFinalReport tests. For None the three keys are "0" for the week,
                    // "FIRST" for the month and the accrual year.
                    case Breakdown.Daily:
                        employee.Add(
                            "FIRST", "FIRST", 
                            "FIRST", accrual.Year,
                            ReportColumnType.Balance, accrual.AccrualId, 
                            accrual.AllowedTime.ToString());
                        break;
                    case Breakdown.Weekly:
                        employee.Add(
                            "FIRST", "FIRST", accrual.Year,
                            ReportColumnType.Balance, accrual.AccrualId, 
                            accrual.AllowedTime.ToString());
                        break;
                    case Breakdown.Monthly:
                        employee.Add(
                            "FIRST", accrual.Year,
                            ReportColumnType.Balance, accrual.AccrualId, 
                            accrual.AllowedTime.ToString());
                        break;
                    case Breakdown.None:
                        employee.Add(
                            "0", "FIRST", accrual.Year, 
                            ReportColumnType.Balance, 
                            accrual.AccrualId, accrual.AllowedTime.ToString());
                        break;
                    }
                }
            }


            IDB dr = IDB.Create();
            sql = GetQueryAccrualSelection(
                columns.FindAll(x => x.Type == ReportColumnType.Balance), selection);
            dr.Query(sql);
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                    // Prefers a running entry for the exact year of the row. Otherwise it takes
                    // one marked "None" for the year, or any entry whose period is not yearly.
                    if (list.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") &&
                        x.EmployeeId == auxEmployee.EmployeeId &&
                        x.Year == dr.GetInt("Anho").ToString()))
                    {
                        auxBalance = list.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == dr.GetInt("Anho").ToString());
                    }
                    else
                    {
                        auxBalance = list.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && 
                                               (x.Year == "None" || x.Period != Period.Year));
                    }

                    // A found entry with no AccrualId means no allowance matched, and the
                    // consumption row is ignored.
                    if (auxBalance.AccrualId == null)
                    {
                        continue;
                    }

                    // The period index decides when a new allowance period starts: the week number
                    // for weekly allowances, the month number for monthly ones, and 0 for yearly
                    // ones and anything else.
                    switch (auxBalance.Period)
                    {
                    case Period.Week:
                        index = dr.GetInt("Semana");
                        break;
                    case Period.Month:
                        index = dr.GetInt("Mes");
                        break;
                    case Period.Year:
                        index = 0;
                        break;
                    default:
                        index = 0;
                        break;
                    }

                    // currentPosition is a single value shared by all employees and accruals. The
                    // running value is taken from allowedTimes whenever two consecutive rows
                    // differ in period index, for example when a row in month 4 follows one in
                    // month 3.
                    if (index != currentPosition)
                    {
                        if (allowedTimes.Exists(x => x.AccrualId == dr.GetString("IdAcumulador") && 
                                                x.EmployeeId == auxEmployee.EmployeeId && 
                                                (x.Period != Period.Year || x.Year == dr.GetInt("Anho").ToString())))
                        {
                            auxBalance = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && (x.Period != Period.Year || x.Year == dr.GetInt("Anho").ToString()));
                        }
                        else
                        {
                            auxBalance = allowedTimes.Find(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId && x.Year == "None");
                        }

                        currentPosition = index;
                    }

                    // The identity fields are written again from the row, so the entry stored back
                    // below carries the row's employee and accrual.
                    auxBalance.AllowedTime -= dr.GetInt("Tiempo");
                    auxBalance.EmployeeId = dr.GetString("IdEmpleado");
                    auxBalance.AccrualId = dr.GetString("IdAcumulador");

                    // The stored entry is located by accrual and employee only, not by year. The
                    // first match is replaced, and a new entry is appended when none exists.
                    index = list.FindIndex(x => x.AccrualId == dr.GetString("IdAcumulador") && x.EmployeeId == auxEmployee.EmployeeId);
                    if (index != -1)
                    {
                        list[index] = auxBalance;
                    }
                    else
                    {
                        list.Add(auxBalance);
                    }


                    // Files the remaining balance under the same key shapes used for accruals.
                    // Weekly and Monthly carry the padded month, and None uses three "0" keys.
                    switch (breakDownSetting)
                    {
                    case Breakdown.Daily:
                        auxEmployee.Add(
                            dr.GetString("Fecha"), dr.GetInt("Semana").ToString(), 
                            dr.GetInt("Mes").ToString().PadLeft(2, '0'),
                            dr.GetInt("Anho").ToString(),
                            ReportColumnType.Balance, dr.GetString("IdAcumulador"), auxBalance.AllowedTime.ToString());
                        break;
                    case Breakdown.Weekly:
                        auxEmployee.Add(
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), 
                            dr.GetInt("Anho").ToString(),
                            ReportColumnType.Balance, dr.GetString("IdAcumulador"), auxBalance.AllowedTime.ToString());
                        break;
                    case Breakdown.Monthly:
                        auxEmployee.Add(dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Balance, dr.GetString("IdAcumulador"), auxBalance.AllowedTime.ToString());
                        break;
                    case Breakdown.None:
                        auxEmployee.Add(
                            "0", "0", "0",
                            ReportColumnType.Balance,
                            dr.GetString("IdAcumulador"), auxBalance.AllowedTime.ToString());
                        break;
                    }
                }
                catch (ArgumentNullException) { }
            }
        }

        /// <summary>
        /// Collects allowed times for every balance column in order and stops at the first one that
        /// fails. allowedTimes keeps whatever was added before the failure. A column value is split
        /// on ';', and the first character of its second field, read as an integer, is cast to
        /// Period.
        /// </summary>
        private bool GetAllAllowedAccrualBalance(out List<AccrualBalance> allowedTimes, List<ReportColumnInfo> columns)
        {
            Period period = Period.None;
            bool bSuccess = true;
            allowedTimes = new List<AccrualBalance>();

            for (int i = 0; bSuccess && i < columns.Count; i++)
            {
                bool isInitialBalance;

                string[] balSettings = columns[i].Value.Split(';');

                isInitialBalance = (columns[i].Type == ReportColumnType.InitialBalance);
                period = (Period)balSettings[1].Substring(0, 1).ToInt();

                bSuccess = GetAllowedAccrualBalance(isInitialBalance, columns[i].Value, period, ref allowedTimes);
            }


            return bSuccess;
        }

        /// <summary>
        /// Reads the allowed time of one accrual for each selected employee and year from
        /// non-public profiles, joined to the employees table and filtered by accrual and period.
        /// The employee filter from GetEmployeeSelection is appended as is. The accrual code is the
        /// first ';' field with the "BALA." prefix removed.
        /// </summary>
        private bool GetAllowedAccrualBalance(bool isInitialBalance, string definition, Period period, ref List<AccrualBalance> allowedTimes)
        {
            bool bSuccess;
            IDB dr = IDB.Create();
            string whereClauseEmployee = GetEmployeeSelection();
            string sql, accrualId;

            string[] balSettings = definition.Split(';');
            accrualId = balSettings[0].Replace("BALA.", string.Empty);


            sql = String.Format("SELECT p.IdPerfil, p.TiempoPermitido, Anho " +
                "FROM PERFILES_SALDOS{0} p " +
                "INNER JOIN EMPLEADOS{0} e " +
                "ON e.Codigo = p.IdPerfil " +
                "AND p.Publico = 0 " +
                "WHERE p.IdAcumulador = '{1}' " +
                "AND p.Periodo = {2} {3}",
                m_companyId, accrualId, (int)period, whereClauseEmployee);

            dr.Query(sql);
            while (dr.Read())
            {
                AccrualBalance balance = new AccrualBalance()
                {
                    EmployeeId = dr.GetString("IdPerfil"),
                    AllowedTime = dr.GetInt("TiempoPermitido"),
                    AllowedOccurences = 0,
                    IsInitialBalance = isInitialBalance,
                    Period = period,
                    AccrualId = accrualId,
                    Year = dr.GetString("Anho")
                };

           
                // Used balances start from what remained at FechaDesde. Time consumed earlier in
                // the same period is taken off, so 4800 allowed with 1200 already consumed starts
                // at 3600. Initial balances keep the full allowance.
                if (!isInitialBalance)
                {
                    balance.AllowedTime -= Compensation(dr.GetString("IdPerfil"), accrualId, dr.GetString("Anho"), period);
                }

                allowedTimes.Add(balance);
            }
            dr.CloseReader();

            // Reports success when the read had no errors. Balances added before an error stay in
            // the list.
            bSuccess = !dr.HasErrors;
            return bSuccess;
        }

        /// <summary>
        /// Evaluates a balance formula with every referenced column replaced by its negated total
        /// before FechaDesde, and writes the result to allowedTIme. Only yearly periods substitute
        /// values. For other periods the definition is evaluated unchanged once it contains an
        /// operator, and a definition with no operator leaves allowedTIme untouched. A failed
        /// evaluation stores the exception message in IDB.Err.Description and returns false.
        /// </summary>
        private bool ApplyFormulaToInitialAccrualBalance(string employeeId, string definition, string accrualId, Period period, ref int allowedTIme)
        {
            List<string> columnCodes = new List<string>();
            List<string> columnTypes = new List<string>();
            bool bSuccess = true;
            string addHidden = string.Empty;

            // When MostrarTodosLosDias has any value, the attendance and standard-hours queries
            // exclude days of type 'D' through this WHERE fragment.
            SingleReportSetting visibleDays = m_settings.GetSetting("MostrarTodosLosDias");
            if(!string.IsNullOrEmpty(visibleDays.Value))
            {
                addHidden = " TipoDia <> 'D' AND";
            }

            Pair[] operators = ParseColumnDefinition(definition, columnCodes, columnTypes);
            if (operators.Length > 0)
            {
                string replacedForm = definition;
                for (int i = 0; bSuccess && i < columnCodes.Count; i++)
                {
                    string query = string.Empty;
                    int value;
                    Period property = period;
                    if (property == Period.Year)
                    {
                        DateTime dtDesde = m_settings.GetSetting("FechaDesde").Value.ToDate();
                        // When FechaDesde is the first day of its year nothing precedes it within
                        // that year, so allowedTIme is returned unchanged with success.
                        if (dtDesde == new DateTime(dtDesde.Year, 1, 1))
                        {
                            return bSuccess;
                        }

                        switch(columnTypes[i])
                        {
                        // A balance token is replaced by the current allowedTIme and needs no
                        // query. Unknown types are skipped by the continue.
                        case "B":
                            ReplaceColumnWithValue(columnTypes[i], accrualId, allowedTIme, ref replacedForm);
                            continue;
                        case "A":
                            query =  string.Format("SELECT SUM(a.TotalTiempo) As Dato " +
                                                   "FROM CIERRE_ACUMULADORES{0} a " +
                                                   "WHERE a.IdEmpleado='{1}' AND a.IdAcumulador='{2}' AND a.Fecha < '{3}' AND Anho = '{4}'", 
                                                   m_companyId, employeeId, columnCodes[i], m_settings.GetSetting("FechaDesde"), dtDesde.Year);
                            break;
                        case "C":
                            query =  string.Format("SELECT Sum(Tiempo) As Dato, Sum(Precio) As Precio " + 
                                                   "FROM CIERRE_COSTES{0} " +
                                                   "WHERE IdEmpleado='{1}' AND IdCosteConcepto='{2}' AND Fecha < '{3}' AND Anho = '{4}'", 
                                                   m_companyId, employeeId, columnCodes[i], m_settings.GetSetting("FechaDesde"), dtDesde.Year);
                            break;
                        case "T":
                            query =  string.Format("SELECT Sum(Total) As Dato " +
                                                   "FROM CIERRE{0} " +
                                                   "WHERE {4} IdEmpleado='{1}' AND Fecha < '{2}' AND Anho = '{3}'", 
                                                   m_companyId, employeeId, m_settings.GetSetting("FechaDesde"), dtDesde.Year, addHidden);
                            break;
                        case "S":
                            query =  string.Format("SELECT Sum(HorasEstandar) AS Dato " +
                                                   "FROM CIERRE{0} " + 
                                                   "WHERE IdEmpleado = '{1}' AND {4} Fecha < '{2}' AND Anho = '{3}'",
                                                   m_companyId, employeeId, m_settings.GetSetting("FechaDesde"), dtDesde.Year, addHidden);
                            break;
                        default:
                            continue;
                        }//case

                        IDB dr = IDB.Create();
                        dr.Query(query);
                        if (dr.Read())
                        {
                            // The sum is negated so the formula subtracts what was consumed before
                            // the report start. A query that returns no row counts as 0.
                            value = -dr.GetInt("Dato");
                        }
                        else
                        {
                            value = 0;
                        }
                        dr.CloseReader();

                        bSuccess = !dr.HasErrors;
                        // Substitution uses the same token shapes ParseColumnDefinition detected,
                        // so the two methods must agree on the token layout.
                        ReplaceColumnWithValue(columnTypes[i], columnCodes[i], value, ref replacedForm);
                    }  
                }

                try
                {
                    // The integer cast drops any fraction, so 90.7 becomes 90.
                    allowedTIme = (int)FormulaParser.EvaluateExpression(replacedForm);
                }
                catch (Exception exc)
                {
                    IDB.Err.Description = exc.Message;
                    bSuccess = false;
                }
            }

            return bSuccess;
        }


        /// <summary>
        /// Sums the time consumed by one employee on one accrual before FechaDesde within the
        /// period that contains FechaDesde. That period is the same year, the same month number, or
        /// the same week number from CalendarFunctions.GetYearWeek. A specific year other than
        /// "None" also restricts Anho. The result is what GetAllowedAccrualBalance takes off the
        /// allowance.
        /// </summary>
        private int Compensation(string employeeId, string accrualId, string year, Period period)
        {
            string aux = string.Empty;
            int compensation;
            IDB dr = IDB.Create();
            DateTime beginDate;
            string sql;

            SingleReportSetting setting = m_settings.GetSetting("FechaDesde");
            beginDate = Utils.Conversor.StringToDate(setting.Value);

            switch(period)
            {
                case Period.Year :
                    aux = "Anho = '" + beginDate.Year + "'";
                    break;
                case Period.Month :
                    // The month number is not padded here, so a start in month 3 filters on Mes =
                    // '3'.
                    aux = "Mes = '" + beginDate.Month + "'";
                    break;
                case Period.Week :
                    aux = "Semana = " + CalendarFunctions.GetYearWeek(beginDate);
                    break;
            }

            if (year != "None")
            {
                aux += " AND Anho = '" + year + "'";
            }


            sql = string.Format("SELECT SUM(TotalTiempo) TotalTiempo " +
                "FROM CIERRE_ACUMULADORES{0} " +
                "WHERE IdEmpleado = '{1}' " +
                "AND Fecha < '{2}' " +
                "AND IdAcumulador = '{3}' " +
                "AND {4}",
                m_companyId, employeeId, m_settings.GetSetting("FechaDesde").Value, accrualId, aux);

            dr.Query(sql);
            // No row read gives a compensation of 0.
            if (dr.Read())
            {
                compensation = dr.GetInt("TotalTiempo");
            }
            else
            {
                compensation = 0;
            }

            dr.CloseReader();
            return compensation;
        }

        /// <summary>
        /// Splits a balance formula definition into parallel lists of column types and codes, and
        /// returns the operator positions. The scan looks for the letters A, C, T, S and B; a
        /// letter followed by a digit is passed over by four characters. T and S record an empty
        /// code. Any other letter takes two characters starting five after it, so "ACUM.07" gives
        /// type "A" and code "07", and the scan moves seven characters on, past that token.
        /// </summary>
        private Pair[] ParseColumnDefinition(string definition, List<string> columnCodes, List<string> columnTypes)
        {
            Pair[] operators = FindOperators(definition);
            char[] columnDelimiter = { 'A', 'C', 'T', 'S', 'B' };
            int index = 0;

            while ((index = definition.IndexOfAny(columnDelimiter, index)) != -1)
            {
                if (definition.Substring(index + 1, 1).IsNumeric())
                {
                    index += 4;
                    continue;
                }

                columnTypes.Add(definition.Substring(index, 1));
                if (columnTypes[columnTypes.Count - 1].Equals(columnDelimiter[2].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    index += 15;
                }
                else if (columnTypes[columnTypes.Count - 1].Equals(columnDelimiter[3].ToString()))
                {
                    columnCodes.Add(string.Empty);
                    // The eight-character step passes the "STDHOURS" token that
                    // ReplaceColumnWithValue substitutes for type S.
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
        /// Lists every '+', '-', '*' and '/' as a Pair of the character and its position, so
        /// "A+B*C" gives ('+', 1) and ('*', 3). Callers only test whether the result is empty.
        /// </summary>
        private Pair[] FindOperators(string szName)
        {
            char[] cCharSet = { '+', '-', '*', '/' };

            int array_index = 0;
            List<Pair> list = new List<Pair>();
            foreach (char c in szName.ToCharArray())
            {
                if (Array.IndexOf(cCharSet, c) != -1)
                {
                    list.Add(new Pair(c, array_index));
                }
                array_index++;
            }
            return list.ToArray();
        }


        /// <summary>
        /// Replaces one column token in the formula text with an integer. The tokens are the type
        /// letter plus "CUM.", "ONC." or "ALA." and the code, or the fixed words "TATTENDANCETOTAL"
        /// and "STDHOURS". For B it also removes the first ';' and the character after it:
        /// "BALA.05;3+100" with 600 becomes "600;3+100", then "600+100". With no ';' the Remove
        /// call throws ArgumentOutOfRangeException. An unknown type empties the formula.
        /// </summary>
        private void ReplaceColumnWithValue(string type, string code, int nVal, ref string formula)
        {
            switch (type)
            {
            case "A" :
                formula = formula.Replace(type + "CUM." + code, nVal.ToString());
                break;
            case "C" :
                formula = formula.Replace(type + "ONC." + code, nVal.ToString());
                break;
            case "B" :
                formula = formula.Replace(type + "ALA." + code, nVal.ToString());
                formula = formula.Remove(formula.IndexOf(';'), 2);
                break;
            case "T":
                formula = formula.Replace("TATTENDANCETOTAL", nVal.ToString());
                break;
            case "S":
                formula = formula.Replace("StdHours".ToUpper(), nVal.ToString());
                break;
            default:
                formula = string.Empty;
                break;
            }//Switch
        }


        /// <summary>
        /// Files payroll results under the cost concept code IdCosteConcepto with their Tiempo. The
        /// period keys follow the same breakdown shapes as accruals, so payroll values land in the
        /// same breakdown rows.
        /// </summary>
        private void LoadPayRollIntoSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            string sql;
            ReportEmployee auxEmployee;
            Breakdown breakDownSetting;
            breakDownSetting = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            IDB dr = IDB.Create();
            sql = GetQueryPayrollSelection(columns, selection);
            dr.Query(sql);
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                    switch (breakDownSetting)
                    {
                    case Breakdown.None:
                        auxEmployee.Add(
                            "0", "0", "0", "0",
                            ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Daily:
                        auxEmployee.Add(
                            dr.GetString("Fecha"),
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Weekly:
                        auxEmployee.Add(
                            dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    case Breakdown.Monthly:
                        auxEmployee.Add(
                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                            ReportColumnType.Payroll, dr.GetString("IdCosteConcepto"),
                            dr.GetInt("Tiempo").ToString());
                        break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }


        /// <summary>
        /// Files closure data, one record per employee and period. Standard hours come from Tiempo
        /// under "STDHOURS", attendance from Total under "TATTENDANCETOTAL", and, for the daily
        /// breakdown only, average days from Total under "AVGDAYS". When no such column is
        /// requested only the period keys are added, so the rows still exist for accruals, payroll
        /// and punches.
        /// </summary>
        private void LoadClosureInfo(ref List<ReportEmployee> selection, bool includeAttendance, bool includeStandardHours, bool includeAverage)
        {
            string sql;
            ReportEmployee auxEmployee;
            Breakdown breakDownSetting;

            SingleReportSetting detailSetting = m_settings.GetSetting("Desglose");
            breakDownSetting = (Breakdown)Conversor.StringToInt(detailSetting.Value);
            IDB dr = IDB.Create();

            // The closure query must supply IdEmpleado, the period fields of the breakdown, Tiempo
            // and Total, and TipoDia for daily rows.
            sql = GetQueryClosure(selection);

            dr.Query(sql);
            while (dr.Read())
            {
                try
                {
                    auxEmployee = selection.Find(x => x.EmployeeId == dr.GetString("IdEmpleado"));

                    switch (breakDownSetting)
                    {
                    case Breakdown.None:
                        if (!includeStandardHours && !includeAttendance)
                        {
                            auxEmployee.Add(
                                "0", "0", "0", "0");
                        }
                        else
                        {
                            if (includeStandardHours)
                            {
                                auxEmployee.Add(
                                  "0", "0", "0",
                                  ReportColumnType.StandardHours, "STDHOURS",
                                  dr.GetInt("Tiempo").ToString());
                            }
                            if (includeAttendance)
                            {
                                auxEmployee.Add(
                                   "0", "0", "0",
                                   ReportColumnType.TotalAttendance, "TATTENDANCETOTAL",
                                   dr.GetInt("Total").ToString());
                            }
                        }
                        break;
                    case Breakdown.Daily:
                        // Daily rows carry two day-type flags: TipoDia starting with "H" sets the
                        // first, and TipoDia equal to "D" sets the second.
                        var isWorkday = dr.GetString("TipoDia").StartsWith("H");
                        var isHoliday = dr.GetString("TipoDia") == "D";
                        // The daily test also checks includeAverage, because only the daily
                        // breakdown files an AVGDAYS value. The other breakdowns ignore that flag.
                        if (!includeStandardHours && !includeAttendance && !includeAverage)
                        {
                            auxEmployee.Add(
                                dr.GetString("Fecha"),
                                dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                isWorkday, isHoliday);
                        }
                        else
                        {
                            if (includeStandardHours)
                            {
                                auxEmployee.Add(
                                    dr.GetString("Fecha"),
                                    dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.StandardHours, "STDHOURS",
                                    dr.GetInt("Tiempo").ToString(), isWorkday, isHoliday);
                            }
                            if (includeAttendance)
                            {
                                auxEmployee.Add(
                                    dr.GetString("Fecha"),
                                    dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.TotalAttendance, "TATTENDANCETOTAL",
                                    dr.GetInt("Total").ToString(), isWorkday, isHoliday);
                            }
                            if (includeAverage)
                            {
                                auxEmployee.Add(
                                    dr.GetString("Fecha"),
                                    dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.WorkedDays, "AVGDAYS",
                                    dr.GetInt("Total").ToString(), isWorkday, isHoliday);
                            }
                        }
                        break;
                    case Breakdown.Weekly:
                        if (!includeStandardHours && !includeAttendance)
                        {
                            // Weekly key-only rows pass an empty date first, and monthly key-only
                            // rows pass empty date and week, so each call has the four-key shape.
                            auxEmployee.Add("",
                                dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString());
                        }
                        else
                        {
                            if (includeStandardHours)
                            {
                                auxEmployee.Add(
                                    dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.StandardHours, "STDHOURS",
                                    dr.GetInt("Tiempo").ToString());
                            }
                            if (includeAttendance)
                            {
                                auxEmployee.Add(
                                    dr.GetInt("Semana").ToString(), dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.TotalAttendance, "TATTENDANCETOTAL",
                                    dr.GetInt("Total").ToString());
                            }
                        }
                        break;
                    case Breakdown.Monthly:
                        if (!includeStandardHours && !includeAttendance)
                        {
                            auxEmployee.Add(
                                "", string.Empty, dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString());
                        }
                        else
                        {
                            if (includeStandardHours)
                            {
                                // When HorasEstandarMantenimiento is set, monthly standard hours
                                // come from the per-employee monthly table rather than the closure
                                // Tiempo. A month with no stored row adds no standard-hours value.
                                if (m_settings.GetSetting("HorasEstandarMantenimiento").Value.ToBool())
                                {
                                    IDB extraDr = IDB.Create(string.Format("SELECT Total FROM EMPLEADOS_HORAS_ESTANDAR{0} WHERE IdEmpleado = '{1}' AND Mes = {2} AND Anho = {3}", m_companyId, auxEmployee.EmployeeId, dr.GetInt("Mes"), dr.GetInt("Anho")));
                                    if (extraDr.Read())
                                    {
                                        auxEmployee.Add(
                                            dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                            ReportColumnType.StandardHours, "STDHOURS", extraDr.GetInt("Total").ToString());
                                    }
                                    extraDr.CloseReader();
                                    if (extraDr.HasErrors)
                                    {
                                        // The main reader is closed before throwing, so the error
                                        // does not leave it open.
                                        dr.CloseReader();
                                        throw new DatabaseConnectionErrorException(IDB.Err.Description);
                                    }
                                }
                                else
                                {
                                    auxEmployee.Add(
                                    dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.StandardHours, "STDHOURS",
                                    dr.GetInt("Tiempo").ToString());
                                }
                                
                            }
                            if (includeAttendance)
                            {
                                auxEmployee.Add(
                                    dr.GetInt("Mes").ToString().PadLeft(2, '0'), dr.GetInt("Anho").ToString(),
                                    ReportColumnType.TotalAttendance, "TATTENDANCETOTAL",
                                    dr.GetInt("Total").ToString());
                            }
                        }
                        break;
                    }
                }
                catch (ArgumentNullException) { }
            }
            dr.CloseReader();
        }



        #endregion

        #region Formula and condition

        /// <summary>
        /// Builds a stored formula from two reads: its column rows (alias, name, type and value)
        /// from LISTADOS_FOR_COL, then its header (value and type) from LISTADOS_FOR. A formula
        /// with no column rows or no header raises FormulaNotFoundException. Type texts go through
        /// Enum.Parse, which throws ArgumentException for a name that is not in the enum.
        /// </summary>
        private ReportFormula LoadFormulaFromDatabase(string formulaId)
        {
            ReportFormula formula;
            ReportFormulaColumn formulaColumn;
            IDB dr = IDB.Create();
            bool formulaNotFound;
            formula = new ReportFormula();
            formula.FormulaColumns = new List<ReportFormulaColumn>();

            string sql = string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, formulaId);
            dr.Query(sql);
            // HasRows is read before the loop, because after Read has consumed the rows it no
            // longer tells whether any existed.
            formulaNotFound = !dr.HasRows;
            while (dr.Read())
            {
                formulaColumn = new ReportFormulaColumn();
                formulaColumn.Alias = dr.GetString("Alias");
                formulaColumn.Name = dr.GetString("Nombre");
                formulaColumn.type = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), dr.GetString("Tipo"));
                formulaColumn.value = dr.GetString("Valor");
                formula.FormulaColumns.Add(formulaColumn);
            }
            dr.CloseReader();

            sql = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Id = '{1}'", m_companyId, formulaId);
            dr.Query(sql);
            if (dr.Read())
            {
                formula.FormulaId = formulaId.ToLong();
                formula.Value = dr.GetString("Valor");
                formula.FormulaType = (ReportFormulaType)Enum.Parse(typeof(ReportFormulaType), dr.GetString("Tipo"));
            }
            else
            {
                formulaNotFound = true;
            }
            dr.CloseReader();

            if (formulaNotFound)
            {
                throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
            }

            return formula;
        }

        #endregion

        #region punches

        /// <summary>
        /// Fills punches with the punch times of one employee on one date. Each entry is the time,
        /// plus "[incident]" when the incident code is not "0000", plus the manual-check marker
        /// when the terminal is the manual one. When VerFichajes contains "RoundedChecks" the times
        /// and ordering use Hora and Fecha; otherwise they use HoraOriginal and FechaOriginal.
        /// count receives the number of punches read, and columnsDisplayed only ever rises. The
        /// result is true when no read error occurred.
        /// </summary>
        private bool GetDayPunches(string employeeId, string date, ref string[] punches, ref int columnsDisplayed, ref int count)
        {
            IDB dr = IDB.Create();
            string sql, subSign, terminal, tachoDayIn, tachoDayOut;
            int index = 0;
            List<string> tachoDay = new List<string>();
            SingleReportSetting punchesFormat;

            punchesFormat = m_settings.GetSetting("VerFichajes");
            if (punchesFormat.Value.Contains("RoundedChecks"))
            {
                tachoDayIn = "Hora";
                tachoDayOut = "Fecha";
            }
            else
            {
                tachoDayIn = "HoraOriginal";
                tachoDayOut = "FechaOriginal";
            }

            sql = string.Format("SELECT {3} as Hora, IdIncidencia, IdTerminal FROM FICHAJES{0} " +
                "WHERE FechaValor = '{1}' " +
                "AND IdEmpleado = '{2}' " +
                "ORDER BY {4}, Hora ASC",
                m_companyId, date, employeeId, tachoDayIn, tachoDayOut);

            dr.Query(sql);
            // Reading stops when the rows run out or the array is full, so extra punches beyond 40
            // are dropped.
            for (; dr.Read() && punches.Length > index; index++)
            {
                subSign = dr.GetString("IdIncidencia") == "0000" ? string.Empty : "[" + dr.GetString("IdIncidencia") + "]";

                terminal = dr.GetString("IdTerminal") == CommonData.Constants.Constants.DefaultValues.ManualCheck ? CommonData.Constants.Constants.DefaultValues.ManualCheck : string.Empty;

                punchesFormat = m_settings.GetSetting("VerFichajes");
                // In the "12" mode every punch is collected and only the first and last are kept,
                // in slots 0 and 1. Otherwise punches fill the slots in order.
                if (punchesFormat.Value.StartsWith("12"))
                {
                    //Add sub sign
                    tachoDay.Add(Conversor.ToDBTimeFormat(dr.GetString("Hora"), false) + subSign + terminal);
                }
                else if (index < punches.Length)
                {
                    punches[index] = Conversor.ToDBTimeFormat(dr.GetString("Hora"), false) + subSign + terminal;
                }

            }
            dr.CloseReader();
            count = index;

            if (tachoDay.Count > 0)
            {
                punches[0] = tachoDay[0];
            }

            //Set missing exit
            if (index % 2 == 1)
            {
                if (m_settings.GetSetting("VerFichajes").Value.StartsWith("12"))
                {
                    punches[1] = Miscelanea.MissingExit;
                }
                else
                {
                    punches[index] = Miscelanea.MissingExit;
                }
                index++;
            }
            else if (tachoDay.Count > 0)
            {
                // With an even count in the "12" mode the last collected punch goes to slot 1.
                // With four punches that is tachoDay[3].
                punches[1] = tachoDay[index - 1];
            }

            // columnsDisplayed keeps the largest index seen over all days, missing-exit slots
            // included, so the layout reserves that many punch columns.
            if (index > columnsDisplayed)
            {
                columnsDisplayed = index;
            }

            return !dr.HasErrors;
        }

        #endregion

        #region Payroll

        /// <summary>
        /// Reads the payroll amount of each employee and cost concept as a decimal Total.
        /// CalculateFinalReport matches these by employee, concept and type to fill the valuation
        /// cells.
        /// </summary>
        private List<PayrollValue> GetPayrollValues(List<ReportEmployee> employees, List<ReportColumnInfo> columns)
        {
            List<PayrollValue> list;
            PayrollValue value;
            string sql;
            IDB dr = IDB.Create();
            sql = GetQueryPayrollValues(columns, employees);
            list = new List<PayrollValue>();
            dr.Query(sql);
            while (dr.Read())
            {
                value = new PayrollValue();
                value.Type = ReportColumnType.Payroll;
                value.ItemId = dr.GetString("IdCosteConcepto");
                value.Value = dr.GetDecimal("Total");
                value.EmployeeId = dr.GetString("IdEmpleado");
                list.Add(value);
            }

            return list;
        }

        #endregion

        #region Conditions

        /// <summary>
        /// Adds the columns used by the report condition to distinctColumns, skipping ones already
        /// present, so the condition can be evaluated on loaded values. A condition referring to a
        /// missing stored formula adds nothing.
        /// </summary>
        private List<ReportColumnInfo> GetBasicConditionColumns(List<ReportColumnInfo> distinctColumns)
        {
            List<ReportColumnInfo> conditionColumns;
            ReportFormula formula = m_columns.GetCondition().Formula;
            if (formula.FormulaColumns != null)
            {
                conditionColumns = GetColumnsFromFormula(m_columns.GetCondition().Formula);
                if (conditionColumns != null)
                {
                    foreach (ReportColumnInfo column in conditionColumns)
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
        /// Returns the distinct data columns the report needs. Formula columns are expanded,
        /// recursively, into the columns they read. Other columns are added once per type and value
        /// pair, and the condition's columns are appended. PrepareReportData loads data for exactly
        /// this list, and CalculateFinalReport reuses it to find payroll columns.
        /// </summary>
        private List<ReportColumnInfo> GetBasicColumns()
        {
            List<ReportColumn> columns;
            List<ReportColumnInfo> distinctColumns = new List<ReportColumnInfo>();
            columns = m_columns.GetColumns();
            if (columns != null)
            {

                List<ReportColumnInfo> formulaColumns;
                foreach (ReportColumn column in columns)
                {
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        formulaColumns = GetColumnsFromFormula(column.Formula);
                        if (formulaColumns != null)
                        {
                            foreach (ReportColumnInfo info in formulaColumns)
                            {
                                if (!distinctColumns.Contains(info))
                                {
                                    distinctColumns.Add(info);
                                }
                            }
                        }
                    }
                    else if (!distinctColumns.Exists(x => column.Info.Type == x.Type && column.Info.Value == x.Value))
                    {
                        ReportColumnInfo info = new ReportColumnInfo();
                        info.Value = column.Info.Value;
                        info.Type = column.Info.Type;
                        distinctColumns.Add(info);
                    }
                }

            }

            return GetBasicConditionColumns(distinctColumns);
        }

        /// <summary>
        /// Expands a formula into its leaf columns, loading nested formulas from the database and
        /// recursing into them, and drops duplicates. If any nested formula is missing at any
        /// depth, the whole result is null, not a partial list.
        /// </summary>
        private List<ReportColumnInfo> GetColumnsFromFormula(ReportFormula formula)
        {
            ReportFormula auxFormula;
            List<ReportColumnInfo> auxColumns = new List<ReportColumnInfo>();

            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        auxFormula = LoadFormulaFromDatabase(column.value);
                        List<ReportColumnInfo> innerColumns = GetColumnsFromFormula(auxFormula);
                        if (innerColumns == null)
                        {
                            throw new FormulaNotFoundException(Texts.FormulaNotFoundInDatabase);
                        }
                        foreach (ReportColumnInfo info in innerColumns)
                        {
                            if (!auxColumns.Contains(info))
                            {
                                auxColumns.Add(info);
                            }
                        }
                        continue;
                    }
                    ReportColumnInfo auxInfo = new ReportColumnInfo(column.type, column.value);
                    if (!auxColumns.Contains(auxInfo))
                    {
                        auxColumns.Add(auxInfo);
                    }
                }
            }
            catch (FormulaNotFoundException)
            {
                auxColumns.Clear();
                auxColumns = null;
            }

            return auxColumns;
        }

        #endregion

        #region Save

        /// <summary>
        /// Saves the report definition: general data, then filters, then columns, on one IDB
        /// instance. Each step runs only if the previous one succeeded, and the instance is then
        /// committed or rolled back as a whole.
        /// </summary>
        public override bool SaveReport()
        {

            bool bSuccess;
            IDB dr;
            bool bSave = String.IsNullOrEmpty(m_reportId);
            if (bSave)
            {
                // A new report takes the current tick count as its id.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            dr = IDB.Create();
            bSuccess = SaveGeneralReportData(dr, bSave);

            if (bSuccess)
            {
                bSuccess = SaveFilters(dr, bSave);
            }

            if (bSuccess)
            {
                bSuccess = SaveColumns(dr, bSave);
            }

            if (bSuccess)
            {
                dr.CommitTransaction();
            }
            else
            {
                dr.RollbackTransaction();
                if (bSave)
                {
                    // After a rolled-back first save the id is cleared again, so the report still
                    // counts as new and the next save generates a fresh id.
                    m_reportId = null;
                }
            }

            return bSuccess;
        }

        #endregion


        /// <summary>
        /// Entry point for building data. Visibility flags start as all true in the "12" mode,
        /// otherwise only the first five. An empty selection returns true with an empty data set.
        /// No columns at all throws. An ArgumentNullException from the final calculation returns
        /// false.
        /// </summary>
        protected override bool PrepareReportData()
        {
            List<ReportEmployee> employeeSelection;
            List<ReportColumnInfo> columns;
            bool dataPreparedSuccesfully = true;
            for (int i = 0; i < m_viewCols.Length; i++)
            {
                // ActivateGroupColumns later overwrites slots 0 to 3 and the slots of the report
                // columns, so this only settles the remaining slots.
                m_viewCols[i] = m_settings.GetSetting("VerFichajes").Value.Contains("12") || i < 5;
            }

            employeeSelection = GetInitialEmployeeSelection();
            m_reportDataSet.Start();

            if (employeeSelection == null || employeeSelection.Count == 0)
            {
                return true;
            }

            columns = GetBasicColumns();
            if (columns.Count > 0)
            {
                // The order matters. Values must be loaded, formulas included, before the
                // condition is evaluated on them, and the condition must remove employees before
                // rows are written.
                LoadDataInBasicColumns(ref employeeSelection, columns);

                ApplyConditionToSelection(ref employeeSelection, columns);

                ActivateGroupColumns();
                try
                {
                   CalculateFinalReport(employeeSelection);
                }
                catch (ArgumentNullException)
                {
                    dataPreparedSuccesfully = false;
                }
            }
            else
            {
                throw new Exception(Texts.NoColumnsAdded);
            }

            return dataPreparedSuccesfully;
        }

        /// <summary>
        /// Removes employees whose values fail the condition. A formula result greater than 0
        /// counts as passing. With AtLeastOneRecord any passing breakdown row keeps the employee;
        /// with EveryRecord all rows must pass; with Total the values are summed per code and type
        /// over all rows and tested once. An employee with no rows is removed under
        /// AtLeastOneRecord and kept under EveryRecord. Any other range removes the employee.
        /// Nothing happens when the condition formula is empty.
        /// </summary>
        private void ApplyConditionToSelection(ref List<ReportEmployee> selection, List<ReportColumnInfo> columns)
        {
            ReportCondition condition = m_columns.GetCondition();
            if (selection != null && condition.Formula.Value != null && condition.Formula.Value != string.Empty && columns != null)
            {
                ReportEmployee auxEmployee;
                bool validRecordExists;
                int pos = 0;
                // pos advances only when the employee is kept, because Remove shifts the next
                // employee into the current position.
                while (pos < selection.Count)
                {
                    auxEmployee = selection[pos];
                    switch (condition.Range)
                    {
                    case ReportConditionApplyRange.AtLeastOneRecord:
                        validRecordExists = false;
                        for (int i = 0; i < auxEmployee.EmployeeBreakDown.Count && !validRecordExists; i++)
                        {
                            validRecordExists = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[i].Values, condition.Formula);
                        }
                        break;
                    case ReportConditionApplyRange.EveryRecord:
                        validRecordExists = true;
                        for (int i = 0; i < auxEmployee.EmployeeBreakDown.Count && validRecordExists != false; i++)
                        {
                            validRecordExists = ParseFormulaWithValues(auxEmployee.EmployeeBreakDown[i].Values, condition.Formula);
                        }
                        break;
                    case ReportConditionApplyRange.Total:
                        List<ReportEmployeeValue> sumValues = new List<ReportEmployeeValue>();
                        {
                            int index;
                            ReportEmployeeValue tempValue;
                            for (int i = 0; i < auxEmployee.EmployeeBreakDown.Count; i++)
                            {

                                foreach (ReportEmployeeValue value in auxEmployee.EmployeeBreakDown[i].Values)
                                {
                                    try
                                    {
                                        // The first occurrence of a code and type reaches the
                                        // catch through the thrown exception and is added there.
                                        // Later occurrences are summed as longs, so 60 and 30
                                        // become "90".
                                        index = sumValues.FindIndex(x => x.Code == value.Code && x.Type == value.Type);
                                        if (index != -1)
                                        {
                                            tempValue = sumValues[index];
                                            tempValue.Value = (value.Value.ToLong() + tempValue.Value.ToLong()).ToString();
                                            sumValues[index] = tempValue;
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
                                        sumValues.Add(tempValue);
                                    }
                                }
                            }
                        }
                        validRecordExists = ParseFormulaWithValues(sumValues, condition.Formula);
                        break;
                    default:
                        validRecordExists = false;
                        break;
                    }

                    if (!validRecordExists)
                    {
                        selection.Remove(auxEmployee);
                    }
                    else
                    {
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Tests a formula for one set of values. A substitution failure yields an empty string,
        /// whose evaluation fails, so any failure counts as not passing.
        /// </summary>
        private bool ParseFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string replacedForm = ReplaceFormulaColumnsWithValues(values, formula);

            try
            {
                return FormulaParser.EvaluateExpression(replacedForm) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a formula to a whole number; the cast drops the fraction. Any failure,
        /// including an empty substituted formula, gives 0.
        /// </summary>
        private int CalculateFormulaWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            string replacedForm = ReplaceFormulaColumnsWithValues(values, formula);

            try
            {
                return (int)FormulaParser.EvaluateExpression(replacedForm);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Produces the formula text with every column alias replaced by the matching value text.
        /// Nested formulas are loaded and substituted as text, not evaluated first. Balance columns
        /// match on the first ';' field of their value. A matched value that is null or empty
        /// becomes "0", so "A1+A2" with A1 = 120 and A2 empty gives "120+0". Any exception,
        /// including a nested formula that substitutes to empty, returns an empty string.
        /// </summary>
        private string ReplaceFormulaColumnsWithValues(List<ReportEmployeeValue> values, ReportFormula formula)
        {
            ReportEmployeeValue employeeValue;
            string replacedForm;
            string aux;

            replacedForm = formula.Value;
            try
            {
                foreach (ReportFormulaColumn column in formula.FormulaColumns)
                {
                    if (column.type == ReportColumnType.Formula)
                    {
                        aux = ReplaceFormulaColumnsWithValues(values, LoadFormulaFromDatabase(column.value));
                        if (aux == string.Empty)
                        {
                            throw new ArgumentNullException();
                        }
                        replacedForm = replacedForm.Replace(column.Alias, aux);
                    }
                    else
                    {

                        if (column.type == ReportColumnType.Balance)
                        {
                            employeeValue = values.Find(x => x.Type == column.type && x.Code == column.value.Split(';')[0]);
                        }
                        else
                        {
                            employeeValue = values.Find(x => x.Type == column.type && x.Code == column.value);
                        }
                        replacedForm = replacedForm.Replace(column.Alias, !string.IsNullOrEmpty(employeeValue.Value) ? employeeValue.Value : "0");
                    }
                }
            }
            catch (Exception)
            {
                replacedForm = string.Empty;
            }

            return replacedForm;
        }

        /// <summary>
        /// Writes one data-set row for every printable breakdown row of every employee. For each
        /// report column it works out the cell in minutes, then updates the week totals (daily
        /// breakdown), the month totals (daily and weekly), the employee totals and the grand
        /// totals. The row holds identity cells, the period and day description, the column values,
        /// the punches, the three total groups, the valuation and four trailing key cells.
        /// </summary>
        private void CalculateFinalReport(List<ReportEmployee> employeeSelection)
        {
            string line = string.Empty,
                description = string.Empty,
                weekRange = string.Empty,
                previousWeekRange = string.Empty,
                monthDescription = string.Empty,
                previousMonthDescription = string.Empty,
                periodDescription = string.Empty,
                year = string.Empty,
                cellValue = "0",
                hideRow;

            int punchCount = 0, columnIndex, payrollIndex;
            bool isTimeValue;

            string[] fields, punches, values, weekTotals, weekTexts, periodTotals, periodTexts, employeeTotals, employeeTexts, valuationTexts;
            decimal[] valuation;
            List<string> dataRow;
            List<ReportColumnInfo> payrollColumns;
            List<PayrollValue> payrollValues;
            List<ReportColumn> reportColumns;
            Breakdown breakDown;
            DateTime dateFrom, dateTo;
            DateTime[] weekLimits;
            ReportEmployeeBreakDown employeeRow, auxRow;
            IEnumerable<ReportEmployeeBreakDown> workedRows;

            m_reportDataSet.Start();

            dataRow = new List<string>();
            // The field names are "Clave", "Codigo" and then "1" to "95".
            fields = new string[97];
            punches = new string[40];
            values = new string[8];
            weekTotals = new string[8];
            weekTexts = new string[8];
            periodTotals = new string[8];
            periodTexts = new string[8];
            employeeTotals = new string[8];
            employeeTexts = new string[8];
            valuation = new decimal[8];

            // Calcular totales
            m_reportTotals = new long[8];

            // Inicializar la lista de columnas
            fields[0] = "Clave";
            fields[1] = "Codigo";
            for (int i = 1; i <= 95; i++)
            {
                fields[i + 1] = i.ToString();
            }

            payrollColumns = GetBasicColumns().Where(column => column.Type == ReportColumnType.Payroll).ToList();
            breakDown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);
            // Payroll amounts are fetched once for the whole selection, not once per row.
            payrollValues = payrollColumns != null && payrollColumns.Count > 0 ? GetPayrollValues(employeeSelection, payrollColumns) : new List<PayrollValue>();

            // Capturar la selección
            if (employeeSelection == null)
            {
                throw new ArgumentNullException("Selection cannot be null");
            }

            foreach (ReportEmployee employee in employeeSelection)
            {
                line = string.Format("{0} {1}", employee.Name, employee.Surname);
                // With the IxdeTra plugin active and the list ordered by department, the
                // department is appended to the display name in brackets.
                if (Plugin.IxdeTra.Activated)
                {
                    if (m_settings.GetSetting("OrdenarPor").Value == "DEPARTMENT")
                    {
                        line += " - [" + employee.Department + "]";
                    }
                }

                // Totals restart for each employee. Week totals are used only by the daily
                // breakdown, and month totals only by the daily and weekly ones. ClearArray sets
                // "0" so that the long.Parse additions start from zero.
                if (breakDown == Breakdown.Daily)
                {
                    ClearArray(ref weekTotals);
                }

                if (breakDown == Breakdown.Daily || breakDown == Breakdown.Weekly)
                {
                    ClearArray(ref periodTotals);
                }

                ClearArray(ref employeeTotals);
                ClearArray(ref values);

                cellValue = "0";

                for (int row = 0; row < employee.EmployeeBreakDown.Count; row++)
                {
                    employeeRow = employee.EmployeeBreakDown[row];
                    monthDescription = employeeRow.Month;
                    // "ALL" rows (initial balances) and "FIRST" rows (opening balances) are lookup
                    // data and produce no output row.
                    if (employeeRow.Date == "ALL" || employeeRow.Month == "FIRST")
                    {
                        continue;
                    }

                    year = employeeRow.Year;
                    dataRow.Clear();
                    // Every row whose next row has the same Week value is marked "hide". For weeks
                    // 10, 10, 11 the flags are "hide", empty, empty.
                    if (row != employee.EmployeeBreakDown.Count - 1 && employee.EmployeeBreakDown[row].Week == employee.EmployeeBreakDown[row + 1].Week)
                    {
                        hideRow = "hide";
                    }
                    else
                    {
                        hideRow = string.Empty;
                    }

                    if (breakDown == Breakdown.Daily)
                    {
                        Array.Clear(punches, 0, punches.Length);
                        periodDescription = ReportUtil.DateStringFormat(employeeRow.Date, false, true);
                        weekRange = string.Format("{0} - {1}",
                            CalendarFunctions.GetWeekStart(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()),
                            CalendarFunctions.GetWeekEnding(employeeRow.Week.ToInt(), employeeRow.Year.ToInt()));

                        // If GetDayPunches reports an error, description keeps the text it had
                        // from the previous row.
                        if (GetDayPunches(employee.EmployeeId, employeeRow.Date, ref punches, ref nPunchesDisplayed, ref punchCount))
                        {
                            description = GetDescription(employee.EmployeeId, employeeRow.Date);
                        }

                        // Week totals restart whenever the formatted week range changes from the
                        // previous row.
                        if (weekRange != previousWeekRange)
                        {
                            ClearArray(ref weekTotals);
                            previousWeekRange = weekRange;
                        }
                    }

                    // punchCount is set only by GetDayPunches, so outside the daily breakdown it
                    // stays 0. An odd punch count clears DidWork, which then removes the row from
                    // the WKDDAYS counts and the AVGDAYS averages below; the changed row is
                    // written back to the list.
                    if (Plugin.IxdeTra.Activated && punchCount % 2 != 0)
                    {
                        employeeRow.DidWork = false;
                        employee.EmployeeBreakDown[row] = employeeRow;
                    }

                    if (breakDown == Breakdown.Weekly)
                    {
                        dateFrom = Conversor.StringToDate(m_settings.GetSetting("FechaDesde").Value);
                        dateTo = Conversor.StringToDate(m_settings.GetSetting("FechaHasta").Value);
                        weekLimits = ReportUtil.SetWeekLimits(int.Parse(employeeRow.Week), int.Parse(employeeRow.Month), int.Parse(employeeRow.Year), dateFrom, dateTo);
                        periodDescription = string.Format("[{0}ª] {1}-{2}",
                                                          employeeRow.Week,
                                                          weekLimits[0].ToString("dd MMM"),
                                                          weekLimits[1].ToString("dd MMM"));
                    }

                    if (breakDown == Breakdown.Monthly)
                    {
                        periodDescription = CalendarFunctions.GetMonthName(employeeRow.Month.ToInt());
                    }

                    if (breakDown == Breakdown.Daily || breakDown == Breakdown.Weekly)
                    {
                        // Month totals restart when the row's Month key changes.
                        if (monthDescription != previousMonthDescription)
                        {
                            ClearArray(ref periodTotals);
                            previousMonthDescription = monthDescription;
                        }
                    }

                    columnIndex = 0;
                    foreach (ReportColumn column in m_columns.GetColumns())
                    {
                        ReportColumnType columnType = column.Info.Type;
                        try
                        {
                            // The value code is the first ';' field of the column value. For
                            // formula columns it is the column Order, the code
                            // AddFormulasToSelection used when storing the result.
                            string code = columnType != ReportColumnType.Formula ? column.Info.Value.Split(';')[0] : column.Order.ToString();

                            // Initial balances come from the "ALL" row for the row's year, or else
                            // from the one marked "None". With neither the cell is "0".
                            if (columnType == ReportColumnType.InitialBalance)
                            {
                                auxRow = employee.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == year);
                                if (auxRow.Date == null)
                                {
                                    auxRow = employee.EmployeeBreakDown.Find(x => x.Date == "ALL" && x.Year == "None");
                                }

                                if (auxRow.Date != null)
                                {
                                    cellValue = auxRow.Values.First(x => x.Code == code && x.Type == columnType).Value;
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                            }
                            else if (employeeRow.Values.Exists(x => x.Code == code && x.Type == columnType))
                            {
                                cellValue = employeeRow.Values.First(x => x.Code == code && x.Type == columnType).Value;
                            }
                            else if (columnType == ReportColumnType.Balance)
                            {
                                auxRow = employee.EmployeeBreakDown.FirstOrDefault(x => x.Year == year && x.Month == "FIRST" &&
                                                                                     x.Values.Any(y => y.Code == code && y.Type == columnType));
                                if (auxRow.Month == "FIRST")
                                {
                                    cellValue = auxRow.Values.Find(x => x.Code == code && x.Type == columnType).Value;
                                }
                                else if (values[columnIndex] != "0")
                                {
                                    cellValue = values[columnIndex].ToTimeSpan(false, StringTimeStampFormat.HoursMinutes).TotalMinutes.ToString();
                                }
                                else
                                {
                                    cellValue = "0";
                                }
                            }
                            else
                            {
                                cellValue = "0";
                            }
                        }
                        catch (Exception)
                        {
                            // A failing Balance lookup leaves cellValue as it was from the
                            // previous column; every other type falls back to "0".
                            if (columnType != ReportColumnType.Balance)
                            {
                                cellValue = "0";
                            }
                        }

                        // values holds display text, while the totals below work in minutes from
                        // cellValue.
                        values[columnIndex] = Conversor.MinutesToTimeString(long.Parse(cellValue));

                        // Totales semanales
                        if (breakDown == Breakdown.Daily)
                        {
                            isTimeValue = true;
                            switch (columnType)
                            {
                            // Balances are levels, not amounts, so every total slot takes the
                            // latest balance instead of adding it.
                            case ReportColumnType.Balance:
                            case ReportColumnType.InitialBalance:
                                weekTotals[columnIndex] = cellValue;
                                break;
                            case ReportColumnType.WorkedDays:
                                if (column.Info.Value == "WKDDAYS")
                                {
                                    // WKDDAYS is a count of rows with DidWork set in the same week
                                    // and is shown as a plain number, not as time.
                                    weekTotals[columnIndex] = employee.EmployeeBreakDown.Count(x => x.DidWork && x.Week == employeeRow.Week).ToString();
                                    isTimeValue = false;
                                }
                                else
                                {
                                    workedRows = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Week == employeeRow.Week);
                                    if (workedRows.Count() > 0)
                                    {
                                        // AVGDAYS averages the stored AVGDAYS values of the worked
                                        // rows in the week. Convert.ToInt64 rounds half to even,
                                        // so 480 and 495 average 487.5 and give 488.
                                        weekTotals[columnIndex] = Convert.ToInt64(workedRows.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString();
                                    }
                                    else
                                    {
                                        weekTotals[columnIndex] = "0";
                                    }
                                }
                                break;
                            default:
                                // Other types add their minutes, so 480 and 450 give a week total
                                // of 930.
                                weekTotals[columnIndex] = (long.Parse(weekTotals[columnIndex]) + long.Parse(cellValue)).ToString();
                                break;
                            }

                            weekTexts[columnIndex] = isTimeValue ? Conversor.MinutesToTimeString(long.Parse(weekTotals[columnIndex])) : weekTotals[columnIndex];
                        }

                        // Totales mensuales
                        if (breakDown == Breakdown.Daily || breakDown == Breakdown.Weekly)
                        {
                            isTimeValue = true;
                            switch (columnType)
                            {
                            case ReportColumnType.Balance:
                            case ReportColumnType.InitialBalance:
                                periodTotals[columnIndex] = cellValue;
                                break;
                            case ReportColumnType.WorkedDays:
                                if (column.Info.Value == "WKDDAYS")
                                {
                                    periodTotals[columnIndex] = employee.EmployeeBreakDown.Count(x => x.DidWork && x.Month == employeeRow.Month).ToString();
                                    isTimeValue = false;
                                }
                                else
                                {
                                    workedRows = employee.EmployeeBreakDown.Where(x => x.DidWork && x.Month == employeeRow.Month);
                                    if (workedRows.Count() > 0)
                                    {
                                        periodTotals[columnIndex] = Convert.ToInt64(workedRows.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString();
                                    }
                                    else
                                    {
                                        periodTotals[columnIndex] = "0";
                                    }
                                }
                                break;
                            default:
                                periodTotals[columnIndex] = (long.Parse(periodTotals[columnIndex]) + long.Parse(cellValue)).ToString();
                                break;
                            }

                            periodTexts[columnIndex] = isTimeValue ? Conversor.MinutesToTimeString(long.Parse(periodTotals[columnIndex])) : periodTotals[columnIndex];
                        }

                        // Totales del empleado
                        isTimeValue = true;
                        switch (columnType)
                        {
                        case ReportColumnType.Balance:
                        case ReportColumnType.InitialBalance:
                            employeeTotals[columnIndex] = cellValue;
                            break;
                        case ReportColumnType.WorkedDays:
                            if (column.Info.Value == "WKDDAYS")
                            {
                                employeeTotals[columnIndex] = employee.EmployeeBreakDown.Count(x => x.DidWork).ToString();
                                isTimeValue = false;
                            }
                            else
                            {
                                workedRows = employee.EmployeeBreakDown.Where(x => x.DidWork);
                                if (workedRows.Count() > 0)
                                {
                                    employeeTotals[columnIndex] = Convert.ToInt64(workedRows.Average(x => x.Values.Find(y => y.Code == "AVGDAYS" && y.Type == ReportColumnType.WorkedDays).Value.ToInt())).ToString();
                                }
                                else
                                {
                                    employeeTotals[columnIndex] = "0";
                                }
                            }
                            break;
                        default:
                            employeeTotals[columnIndex] = (long.Parse(employeeTotals[columnIndex]) + long.Parse(cellValue)).ToString();
                            break;
                        }

                        employeeTexts[columnIndex] = isTimeValue ? Conversor.MinutesToTimeString(long.Parse(employeeTotals[columnIndex])) : employeeTotals[columnIndex];

                        // Grand totals add every non-balance cell and keep balance slots at 0, so
                        // SetLocalizedText leaves those totals blank.
                        if (columnType != ReportColumnType.Balance && columnType != ReportColumnType.InitialBalance)
                        {
                            m_reportTotals[columnIndex] += long.Parse(cellValue);
                        }
                        else
                        {
                            m_reportTotals[columnIndex] = 0;
                        }

                        // Cells that read "00:00" are blanked so zero amounts print empty.
                        if (values[columnIndex] == "00:00") { values[columnIndex] = string.Empty; }
                        if (weekTotals[columnIndex] == "00:00") { weekTotals[columnIndex] = string.Empty; }
                        if (periodTotals[columnIndex] == "00:00") { periodTotals[columnIndex] = string.Empty; }

                        columnIndex++;
                    }

                    //Valoracion
                    reportColumns = m_columns.GetColumns();
                    for (int i = 0; i < reportColumns.Count; i++)
                    {
                        // Valuation matches payroll amounts on employee, column value and column
                        // type. The amounts are per employee, so every row of an employee shows
                        // the same valuation.
                        payrollIndex = payrollValues.FindIndex(x => x.EmployeeId == employee.EmployeeId &&
                                                               x.ItemId == reportColumns[i].Info.Value &&
                                                               x.Type == reportColumns[i].Info.Type);
                        if (payrollIndex != -1)
                        {
                            valuation[i] = payrollValues[payrollIndex].Value;
                        }
                        else
                        {
                            valuation[i] = new decimal(0);
                        }
                    }

                    // Formatear Valoración
                    valuationTexts = new string[8];
                    for (int j = 0; j < valuationTexts.Length; j++)
                    {
                        // Non-zero amounts show two decimals, so 12.5 becomes "12.50". Zero shows
                        // as "0".
                        if (valuation[j] != new decimal(0))
                        {
                            valuationTexts[j] = valuation[j].ToString("##0.00");
                        }
                        else
                        {
                            valuationTexts[j] = "0";
                        }
                    }

                    // Añadir datos generales a lista de resultados
                    dataRow.Add(employee.NIF);
                    dataRow.Add(employee.EmployeeId);
                    dataRow.Add(line);
                    dataRow.Add(periodDescription);
                    dataRow.Add(description);
                    dataRow.AddRange(values);
                    dataRow.AddRange(punches);
                    dataRow.AddRange(weekTexts);
                    dataRow.AddRange(periodTexts);
                    dataRow.AddRange(employeeTexts);
                    dataRow.AddRange(valuationTexts);
                    dataRow.AddRange(new string[20]);

                    // Slot 85 is a year-and-month key. Rows without a date build it from Year and
                    // Month; dated rows take the first six characters of Date.
                    dataRow[85] = string.IsNullOrEmpty(employeeRow.Date) || employeeRow.Date == "0" ?
                        string.Format("{0}{1}", employeeRow.Year, employeeRow.Month) :
                        employeeRow.Date.Substring(0, 6);
                    // Slot 86 adds the week, padded to two digits, to the same year-and-month key.
                    // Slot 87 is the raw date and slot 88 the hide flag.
                    dataRow[86] = string.IsNullOrEmpty(employeeRow.Date) || employeeRow.Date == "0" ?
                        string.Format("{0}{1}{2}", employeeRow.Year, employeeRow.Month, employeeRow.Week.PadLeft(2, '0')) :
                        employeeRow.Date.Substring(0, 6) + employeeRow.Week.PadLeft(2, '0');
                    dataRow[87] = employeeRow.Date;
                    dataRow[88] = hideRow;
                    m_reportDataSet.Write(fields, dataRow.ToArray());
                }
            }
        }

        #region ReportCreation
        /// <summary>
        /// Returns the description of one employee's day from its closure record, based on the
        /// first letter of TipoDia. "H" gives the cached workday description, "I" the cached
        /// incident description and "D" the holiday text. Any other letter, or a missing record,
        /// gives an empty string.
        /// </summary>
        private string GetDescription(string employeeId, string date)
        {
            string sql, incident = string.Empty, description;
            string mors = string.Empty;

            ////
            // Leer descripcion
            IDB dr = IDB.Create();
            sql = String.Format("SELECT Incidencia, TipoDia FROM CIERRE{0} WHERE IdEmpleado='{1}' AND Fecha='{2}'", m_companyId, employeeId, date);
            dr.Query(sql);
            if (dr.Read())
            {
                incident = dr.GetString("Incidencia");
                mors = dr.GetString("TipoDia").Substring(0, 1);
            }
            dr.CloseReader();

            switch (mors)
            {
            case "H" :
                GetWorkdayDescription(incident, out description);
                break;
            case "I" :
                GetIncidentDescription(incident, out description);
                break;
            case "D" :
                description = Miscelanea.Holiday;
                break;
            default :
                description = string.Empty;
                break;
            }

            return description;
        }

        /// <summary>
        /// Stores, in every breakdown row of every employee, the result of each formula column
        /// under the code of the column's Order. A formula therefore only sees the values of its
        /// own row, and an evaluation failure stores "0".
        /// </summary>
        private void AddFormulasToSelection(ref List<ReportEmployee> employeeSelection)
        {
            ReportEmployeeBreakDown row;
            ReportEmployeeValue auxValue;
            foreach (ReportColumn column in m_columns.GetColumnsByType(ReportColumnType.Formula))
            {
                foreach (ReportEmployee employee in employeeSelection)
                {
                    foreach (ReportEmployeeBreakDown rowDate in employee.EmployeeBreakDown)
                    {
                        row = rowDate;
                        auxValue = new ReportEmployeeValue();
                        auxValue.Type = ReportColumnType.Formula;
                        auxValue.Code = column.Order.ToString();
                        auxValue.Value = CalculateFormulaWithValues(row.Values, column.Formula).ToString();
                        row.Add(auxValue);
                    }
                }
            }
        }

        /// <summary>
        /// Vacía los valores de un array
        /// </summary>
        /// <param name="array">Cada elemento queda a "0"</param>
        private void ClearArray(ref string[] array)
        {
            // Resets every slot to "0".
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = "0";
            }
        }

        /// <summary>
        /// Returns the cached "code - description" for an incident, reading INCIDENCIAS once on a
        /// cache miss. An unknown code is cached with the UnknownEvent text. On a cache hit no
        /// query runs and the result is true.
        /// </summary>
        private bool GetIncidentDescription(string incidentId, out string incidentDescription)
        {
            IDB dr = IDB.Create();

            // Consultar las posibles opciones en el diccionario
            if (!m_indicents.TryGetValue(incidentId, out incidentDescription))
            {
                // Si no se encuentra la descripción, consultarla en la base de datos
                dr.Query("SELECT Descripcion FROM INCIDENCIAS" + m_companyId + " WHERE Codigo = '" + incidentId + "'");
                if (dr.Read())
                {
                    incidentDescription = dr.GetString("Descripcion");
                }
                else
                {
                    incidentDescription = GeneralTexts.UnknownEvent;
                }

                dr.CloseReader();
                incidentDescription = String.Format("{0} - {1}", incidentId, incidentDescription);
                m_indicents.Add(incidentId, incidentDescription);
            }

            return !dr.HasErrors;
        }

        /// <summary>
        /// Same lookup as GetIncidentDescription, for workday codes in HORARIOS. An unknown code is
        /// cached with the UnknownWorkday text.
        /// </summary>
        private bool GetWorkdayDescription(string workdayId, out string workdayDescription)
        {
            IDB dr = IDB.Create();

            // Consultar las posibles opciones en el diccionario
            if (!m_schedules.TryGetValue(workdayId, out workdayDescription))
            {
                // Si no se encuentra la descripción, consultarla en la base de datos
                dr.Query("SELECT Descripcion FROM HORARIOS" + m_companyId + " WHERE Codigo = '" + workdayId + "'");
                if (dr.Read())
                {
                    workdayDescription = dr.GetString("Descripcion");
                }
                else
                {
                    workdayDescription = GeneralTexts.UnknownWorkday;
                }

                dr.CloseReader();
                workdayDescription = String.Format("{0} - {1}", workdayId, workdayDescription);
                m_schedules.Add(workdayId, workdayDescription);
            }

            return !dr.HasErrors;
        }


        /// <summary>
        /// Sets which group columns show for the breakdown. None shows slots 0 and 1. Daily shows
        /// slots 2 and 3, plus 0 and 1 in the "12" mode. Weekly and Monthly show slot 2 only. Every
        /// report column then switches on its own slot from 4, so three columns set slots 4, 5 and
        /// 6.
        /// </summary>
        public void ActivateGroupColumns()
        {
            Breakdown breakDown;
            breakDown = (Breakdown)Conversor.StringToInt(m_settings.GetSetting("Desglose").Value);

            switch (breakDown)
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

            for (int i = 4; i < m_columns.GetColumns().Count + 4; i++)
            {
                m_viewCols[i] = true;
            }
        }


        /// <summary>
        /// Enables or disables the four components of visibility slot i, named m_txtCol with the
        /// 1-based slot number and a suffix a to d, so slot 0 controls m_txtCol1a to m_txtCol1d.
        /// The report must already be compiled.
        /// </summary>
        private void SwitchColumns(int i)
        {
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = m_viewCols[i];
            m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = m_viewCols[i];
        }

        /// <summary>
        /// Vuelve a posicionar los datos anteriormente situados en la parte 
        /// derecha hacia la izquierda (los válidos para horarios)
        /// </summary>
        protected override void RelocateControlsWithOrientation()
        {
            // Portrait moves the date and time labels and values left by 8.8. Landscape sets the
            // first page to landscape and moves the same four components right by the same amount.
            StiComponent component;

            //mueve los controles a la izquierda
            if (m_orientation == StiPageOrientation.Portrait)
            {
                component = m_report.CompiledReport.GetComponentByName("m_lblDate");
                component.Left -= 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_dateTxt");
                component.Left -= 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_lblTime");
                component.Left -= 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_timeTxt");
                component.Left -= 8.8;
            }
            else if (m_orientation == StiPageOrientation.Landscape)
            {
                m_report.CompiledReport.Pages[0].Orientation = StiPageOrientation.Landscape;

                component = m_report.CompiledReport.GetComponentByName("m_lblDate");
                component.Left += 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_dateTxt");
                component.Left += 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_lblTime");
                component.Left += 8.8;

                component = m_report.CompiledReport.GetComponentByName("m_timeTxt");
                component.Left += 8.8;
            }
        }

        /// <summary>
        /// Fills report variables after the base texts: the eight grand totals as time text, blank
        /// when zero, then the filter labels and values and the column labels. The period label
        /// follows the breakdown and is empty when there is none.
        /// </summary>
        protected override void SetLocalizedText()
        {
            base.SetLocalizedText();

            string centerDescription, departmentDescription;
            Breakdown breakDownSetting;

            //m_reportTotals
            for (int i = 0; i < m_reportTotals.Length; i++)
            {
                if (m_reportTotals[i] == 0)
                {
                    m_report["Total" + (i + 1)] = string.Empty;
                    continue;
                }

                m_report["Total" + (i + 1)] = Conversor.MinutesToTimeString(m_reportTotals[i]);
            }

            SingleReportSetting breakDownSettingFirstValue = m_settings.GetSetting("Desglose");
            breakDownSetting = (Breakdown)breakDownSettingFirstValue.Value.ToInt();

            centerDescription = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            departmentDescription = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);


            m_report["lblFrom"] = Reporte.From;
            // The Desde and Hasta settings hold employee codes and are shown as names.
            m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);

            m_report["lblTo"] = Reporte.To;
            m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);


            m_report["lblDateFrom"] = Reporte.FromDay;
            m_report["valDateFrom"] = GetPrettyDateFormat(m_settings.GetSetting("FechaDesde").Value);

            m_report["lblDateTo"] = Reporte.ToDay;
            m_report["valDateTo"] = GetPrettyDateFormat(m_settings.GetSetting("FechaHasta").Value);

            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;

            m_report["lblDepartment"] = m_departmentLabel;
            m_report["valDepartment"] = departmentDescription;

            m_report["lblCenter"] = m_centreLabel;
            m_report["valCenter"] = centerDescription;

            m_report["lblWorkdayInc"] = Reporte.WorkdayOrIncident;
            m_report["Entry"] = Reporte.Entry;
            m_report["Exit"] = Reporte.Exit;
            m_report["lblCode"] = Reporte.Code;
            m_report["lblName"] = Reporte.Name;
            m_report["Punches"] = Reporte.Punches;


            switch (breakDownSetting)
            {
            case Breakdown.Daily:
                m_report["lblPeriod"] = Reporte.Date;
                break;
            case Breakdown.Weekly:
                m_report["lblPeriod"] = Reporte.Week;
                break;
            case Breakdown.Monthly:
                m_report["lblPeriod"] = Reporte.Month;
                break;
            default:
                m_report["lblPeriod"] = string.Empty;
                break;
            }
            m_report["lblTotalWeekly"] = Reporte.TotalWeekly;
            m_report["lblTotalMonthly"] = Reporte.TotalMonthly;
            m_report["lblTotal"] = Reporte.Total;
            m_report["lblValuation"] = Reporte.Valuation;

            m_report["ReportTotal"] = Reporte.Total;
        }

        /// <summary>
        /// Shows a stored date setting as day, month and four-digit year separated by slashes.
        /// </summary>
        protected string GetPrettyDateFormat(string date)
        {
            return Conversor.StringToDate(date).ToString("dd/MM/yyyy");
        }

        #endregion ReportCreation

        #endregion
    }
}
