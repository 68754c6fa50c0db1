/*
 * Closes employees' punches day by day into closure records. Raw punches are loaded from FICHAJES,
 * each gets a value date and a workday or variant, entries are paired with exits, and every
 * stretch of time becomes an event piece in m_closureBreakdown; the day is then written to CIERRE,
 * CIERRE_ACUMULADORES and the cost and breakdown records inside one transaction. StartManagers
 * must run first: it opens the transaction, creates a punch manager when none was given and loads
 * the accrual list every day reuses. The range path is ProcessPunches(employeeId),
 * InitializeProcess, DayClosure for each day, ProcessDay, the no-punch, one-punch or many-punch
 * routine, EndDayPunchesClosure and SaveClosureResult. Per-day state (breakdown, accruals,
 * m_timeToDeduct, eventTimes, m_logDate) is reset at the start of each day and shared by all the
 * helpers, so they only give correct results in that order.
 */
using System;
using System.Collections.Generic;

using BD;
using TelneBex.Punches.Closure;

using Utils;

using NorreTra.Workday;

using TelneBex.Payroll;

using TelneBex.Punches.Terminals;
using NorreTra.Punches;
using NorreTra.Idioma;
using TelneBex;
using TelneBex.Employees;
using System.Linq;
using NorreTra;
using TelneBex.Exceptions;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using Database.Enterprise.Punches;
using CommonData.Punches;
using NorreTra.EmployeeSpace;
using InOutState = CommonData.Enterprise.InOutState;
using EventType = CommonData.Enterprise.EventType;

namespace TelneBex.Punches
{
    /// <summary>
    /// Clase para tratar el cierre de fichajes.
    /// </summary>
    public class PunchClosure : IPunchClosure
    {
        /// <summary>
        /// Seconds. CalculateWeight compares the signed gap between session start and punch with
        /// this value, so a punch up to 900 s before the start is scaled 70 to 80, and an earlier
        /// one 70 to 90.
        /// </summary>
        private const int m_nEarlyLimit = 15 * 60; // 15 minutos
        /// <summary>
        /// Seconds. A punch up to 1800 s after the session start is scaled 70 to 60 in
        /// CalculateWeight; a later one is scaled 100 to 80.
        /// </summary>
        private const int m_nLateLimit = 30 * 60; // 30 minutos

        /// <summary>
        /// Failure sentinel of the time helpers. Callers compare each returned value with it
        /// instead of receiving a bool, so no real time result may ever equal it.
        /// </summary>
        private const int ERROR = -1111111;

        /// <summary>
        /// Event pieces of the day being closed. Each CalculateEventTime call appends one, the
        /// overflow checks trim them, EndDayPunchesClosure sums the paid ones and
        /// SaveAccrualBreakdown stores them. CleanDayStatus empties the list before each day.
        /// </summary>
        private List<ClosureBreakdown> m_closureBreakdown;
        /// <summary>
        /// Every punch loaded for the current employee across the closure range, ordered by
        /// original date and time. SetValueDates stamps their value dates, and GetPunches takes one
        /// day's subset from here.
        /// </summary>
        private List<SimplePunch> m_punches;
        /// <summary>
        /// Period data of the day being closed: week, month, year and value date. GetLogDate sets
        /// it, and the day helpers read it for the value date and the period fields, so it must be
        /// set before ProcessDay runs.
        /// </summary>
        private ClosureDate m_logDate;

        private BreakFinder m_breakFinder;

        private TerminalEventManager m_terminalEventManager;

        /// <summary>
        /// Workday code chosen by SetValueDates for each day of the range. DayClosure reads it
        /// through the indexer, so a day that was never valued throws there.
        /// </summary>
        private Dictionary<DateTime, String> m_logWorkdays;
        /// <summary>
        /// One balance per row of the accrual table. LoadAccruals fills it once, CleanAccruals
        /// zeroes it before each day and CalculateAccruals changes it; SaveClosureResult writes
        /// only the entries marked Save.
        /// </summary>
        private List<AccrualsBalance> accruals;
        /// <summary>
        /// Allowed-time rules of the current workday, reloaded by ProcessDay. GetControlledEvents
        /// adds to each rule's Total, and ControlledEventsLog settles the rules and resets them.
        /// </summary>
        private List<EventAllowedTimes> eventTimes;
        private PayrollManager m_payrollManager;

        /// <summary>
        /// Set when StartManagers fails and exposed through MustStartManager.
        /// </summary>
        private bool m_mustStartManager;

        /// <summary>
        /// Minutes taken off the workday's expected time for the current day. ProcessDay resets it,
        /// CalculateEventTime raises it for events that deduct from duty time, and CheckOverflows
        /// recomputes it from the trimmed breakdown.
        /// </summary>
        private int m_timeToDeduct;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="companyId">Empresa con la que se trabajará.</param>
        public PunchClosure(string companyId, DbManagerBase dbManager)
            : this(companyId, null, new Utils.EmployeeManager(companyId), new Utils.CalendarManager(companyId), dbManager)
        { 
            
        }
        
        /// <summary>
        /// Constructor para aplicaciones que quieran reutilizar punchmanager ya cargados.
        /// </summary>
        /// <param name="companyId">Empresa con la que se trabajará.</param>
        /// <param name="punchManager">PunchManager a usar.</param>
        /// <param name="employeeManager">EmployeeManager a usar.</param>
        /// <param name="calendarManager">CalendarManager a usar.</param>
        public PunchClosure(string companyId, PunchManagerBase punchManager, IEmployeeManager employeeManager, Utils.ICalendarManager calendarManager, DbManagerBase dbManager)
            : base(companyId, punchManager, employeeManager, calendarManager, dbManager)
        {
            // Builds fresh per-instance state. With the short constructor the punch manager is
            // still null here, and StartManagers creates it later.
            InitializeStuff();
            // The terminal event manager is started per day in DayClosure and in the
            // ExtendedEmployee overload of ProcessPunches, not here.
            m_terminalEventManager = new TerminalEventManager(companyId);
        }
        /// <summary>
        /// Inicializamos todo, por si tenemos que usarlo de nuevo.
        /// </summary>
        private void InitializeStuff()
        {
            // Emptied again by each range load in GetAllPossiblePunches.
            m_punches = new List<SimplePunch>();

            m_breakFinder = new BreakFinder();
            m_logWorkdays = new Dictionary<DateTime, string>();
            accruals = new List<AccrualsBalance>();
            // Only created here; its StartManager is called later, by StartManagers or by
            // InitializeProcess.
            m_payrollManager = new PayrollManager(m_companyId);

            // Becomes true only after StartManagers has run and failed.
            m_mustStartManager = false;

            // Cache of period data keyed by the database form of a date. GetLogDate fills it, so
            // the calendar month-period lookup runs once per date for the life of this instance.
            m_closureDates = new Dictionary<string, ClosureDate>();
            m_workdayManager = new WorkdayManager(m_companyId);

            // Emptied before each day by CleanDayStatus.
            m_closureBreakdown = new List<ClosureBreakdown>();
        }
        /// <summary>
        /// Las clases de Punches tambien necesitan sus Managers, este metodo
        /// invoca a todos los necesarios para el cierre.
        /// </summary>
        /// <returns>Retorna <see langword="True"/> si todos los elementos de cierre se cargaron correctamente, 
        /// o <see langword="False"/> si hubo errores.</returns>
        public override bool StartManagers(bool startTransaction = true)
        {
            bool bRes = true;

            // The transaction opened here serves every closure query, deletion and save. Pass
            // false when the caller has already opened one.
            if (startTransaction) base.StartTransaction();

            // A punch manager given to the constructor is reused as it is. Only a missing one is
            // created, with this instance passed in, and started here.
            if (m_punchManager == null)
            {
                m_punchManager = new PunchManager(this, m_employeeManager, m_calendarManager, m_companyId, m_dbManager);
                bRes = m_punchManager.StartManager();
            }
            // Each manager starts only if every earlier step succeeded, so the first failure
            // leaves the later managers unstarted.
            if (bRes)
            {
                bRes = m_payrollManager.StartManager();
            }
            if (bRes)
            {
                bRes = m_workdayManager.StartManager();
            }
            if (bRes)
            {
                // The accrual list is loaded last, through its own connection rather than the
                // transaction.
                bRes = LoadAccruals();
            }

            // Kept so callers can tell, through MustStartManager, that the managers must be
            // started again.
            m_mustStartManager = !bRes;

            return bRes;
        }

        /// <summary>
        /// Cargamos los acumuladores existentes.
        /// </summary>
        /// <returns></returns>
        private bool LoadAccruals()
        {
            // Runs on its own connection, not m_transaction. The result only reports whether that
            // query had errors.
            IDB db = IDB.Create();
            // Cleared first so that calling StartManagers twice does not duplicate the balances.
            accruals.Clear();

            db.Query("SELECT * FROM ACUMULADORES" + m_companyId);

            while (db.Read())
            {
                // Every accrual starts at zero and unsaved. Only accruals later touched by
                // CalculateAccruals get Save set and are written for the day.
                accruals.Add(new AccrualsBalance
                {
                    AccrualId = db.GetString("Codigo"),
                    Occurrences = 0,
                    OccurrencesAllowed = 0,
                    Save = false,
                    Time = 0,
                    TimeAllowed = 0
                });
            }
            // Closing the reader before HasErrors is read leaves the error flag of the query
            // itself as the result.
            db.CloseReader();

            return !db.HasErrors;
        }
        /// <summary>
        /// Elimina el cierre de un empleado en un rango de fechas sobreescribiendo
        /// siempre o solo si se puede sobreescribir.
        /// </summary>
        /// <param name="forceOverwrite">Modo de sobreescribir.</param>
        /// <param name="employeeId">Id del empleado a eliminar.</param>
        /// <param name="startDate">Fecha de inicio a eliminar.</param>
        /// <param name="endDate">Fecha final para eliminar.</param>
        /// <param name="keepPunches">¿Debe mantener los fichajes virtuales?</param>
        /// <returns></returns>
        public override bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, Shared.Common.DateTimeRange deletionRange, VirtualPunches keepPunches)
        {
            bool bRes = true;
            DateTime startDate = deletionRange.StartDate;
            DateTime endDate = deletionRange.EndDate;

            // Nothing is deleted unless overwrite is forced, either by the argument or by the
            // punch settings. Otherwise the method returns true and the stored closure stays as it
            // is.
            if (forceOverwrite == ClosureOverwrite.ForceOverwrite ||
                m_punchManager.PunchesSettings.OverwriteClosure == ClosureOverwrite.ForceOverwrite)
            {
                // Dependent tables go first and the CIERRE day rows last. Each Delete runs only if
                // the previous one succeeded, so the first failure ends the chain with false. Both
                // range dates are inclusive.
                bRes = Delete("CIERRE_COSTES" + m_companyId,
                    string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'",
                    EscapeSql(employeeId),
                    Conversor.DateToString(startDate),
                    Conversor.DateToString(endDate)));
                if (bRes)
                {
                    bRes = Delete("CIERRE_ACUMULADORES" + m_companyId,
                        string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'",
                        EscapeSql(employeeId),
                        Conversor.DateToString(startDate),
                        Conversor.DateToString(endDate)));
                }
                if (bRes)
                {
                    bRes = Delete("CIERRE_COSTES_DIAS" + m_companyId,
                        string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'",
                        EscapeSql(employeeId),
                        Conversor.DateToString(startDate),
                        Conversor.DateToString(endDate)));
                }
                if (bRes)
                {
                    bRes = Delete("CIERRE_DESGLOSE_DIAS" + m_companyId,
                        string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'",
                        EscapeSql(employeeId),
                        Conversor.DateToString(startDate),
                        Conversor.DateToString(endDate)));
                }
                if (bRes)
                {
                    // The day rows are deleted after their dependents; ProcessPunches looks up the
                    // stored workday in these rows.
                    bRes = Delete("CIERRE" + m_companyId,
                        string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'",
                        EscapeSql(employeeId),
                        Conversor.DateToString(startDate),
                        Conversor.DateToString(endDate)));
                }
                // Virtual punch deletion also runs only if the previous steps succeeded.
                if (bRes && keepPunches == VirtualPunches.Delete)
                {
                    // Only virtual punches are removed here; the real punches are kept and
                    // reopened by the update below.
                    bRes = Delete("FICHAJES" + m_companyId,
                        string.Format("IdEmpleado = '{0}' AND FechaValor >= '{1}' AND FechaValor <= '{2}' AND [Virtual] = 1",
                            EscapeSql(employeeId),
                            Conversor.DateToString(startDate),
                            Conversor.DateToString(endDate)));
                }
                if (bRes)
                {
                    // Reopens every punch valued in the range: Cerrado is cleared, the value date
                    // emptied, and date, time and event restored from their original columns,
                    // undoing what closing changed. It runs after the virtual deletion, so with
                    // Delete only the real punches remain to reset.
                    bRes = NonQuery(string.Format("UPDATE FICHAJES{0} SET Cerrado = 0, FechaValor = '', Fecha = FechaOriginal, Hora = HoraOriginal, IdIncidencia = IdIncidenciaOriginal WHERE IdEmpleado = '{1}' AND FechaValor >= '{2}' AND FechaValor <= '{3}'",
                            m_companyId,
                            EscapeSql(employeeId),
                            Conversor.DateToString(startDate),
                            Conversor.DateToString(endDate)));
                }
            }
            // true also when no overwrite was forced and nothing was touched.
            return bRes;
        }
        /// <summary>
        /// Decide la variante para un empleado en el día concreto.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <param name="date">Día en el que buscar variante.</param>
        /// <param name="variant">Variante resultante. Vacia si no encuentra fichajes.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no.</returns>
        private bool DecideVariant(string employeeId, DateTime date, out string variant)
        {
            // Passing null makes the main overload score the punches held in m_punches, picked
            // separately for each candidate.
            return DecideVariant(employeeId, date, null, out variant);
        }
        /// <summary>
        /// Decide la variante para un empleado en el día concreto.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <param name="date">Día en el que buscar variante.</param>
        /// <param name="punches">Fichajes sobre los que decidir.</param>
        /// <param name="variant">Variante resultante. Vacia si no encuentra fichajes.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no.</returns>
        public bool DecideVariant(string employeeId, DateTime date, List<SimplePunch> punches, out string variant)
        {
            // The extended employee is cached in m_curEmployee and reloaded only when a different
            // employee is asked for.
            if (m_curEmployee == null || m_curEmployee.Code != employeeId)
            {
                ExtendedEmployee employee;
                ((Utils.EmployeeManager)m_employeeManager).GetExtendedEmployee(employeeId, out employee);
                m_curEmployee = employee;
            }

            // With no punches passed and none loaded, the employee's base schedule is used without
            // scoring any variant.
            if (punches == null && ((m_punches == null) || (m_punches.Count == 0)))
            {
                variant = m_curEmployee.WorkdayId;
                return true;
            }
            // With no list given, the punches are taken from m_punches for each candidate inside
            // that candidate's bounds. A given list is used for every candidate as it is.
            bool confirmVariant = punches == null;

            bool bHasPunches = false;
            bool bRes = true;
            List<string> workdays = null;
            // Best score so far. Scores are products of non-negative factors, so a candidate must
            // score above 0 to be chosen here.
            double maxPunch = 0d;

            WorkdayData workday;
            // The base workday's VariantControl flag chooses the candidate list: unset gives only
            // the variant workdays, set gives all of the employee's workdays.
            GetWorkday(m_curEmployee.WorkdayId, out workday);

            double[] weights = null;
            // Stays empty when punches exist but no candidate scores above zero, until the weight
            // fallback below.
            variant = string.Empty;
            
            if(bRes)
            {
                if (!workday.VariantControl)
                {
                    bRes = m_employeeManager.GetEmployeeWorkdays(employeeId, RelatedWorkdays.VariantWorkdays, out workdays);
                }
                else
                {
                    bRes = m_employeeManager.GetEmployeeWorkdays(employeeId, out workdays);
                }

                // One weight per candidate; blank entries keep a weight of 0.
                weights = new double[workdays.Count];
            }

            // Candidates are scored in list order and the loop stops at the first workday that
            // fails to load.
            for (int i = 0; bRes && i < workdays.Count; ++i)
            {
                if (workdays[i].Trim() != String.Empty)
                {
                    // Loaded with limits on this date, so its bounds and sessions are actual
                    // date-times of the day.
                    bRes = GetWorkday(workdays[i], date, out workday);
                    DateTime lowerBound, upperBound;

                    // Extending widens both bounds by a quarter of MaxTime in hours; for example
                    // MaxTime 16 gives four extra hours on each side.
                    if (workday.ExtendWorkday)
                    {
                        lowerBound = workday.LowerBound.AddHours(-(m_punchManager.PunchesSettings.MaxTime / 4));
                        upperBound = workday.UpperBound.AddHours((m_punchManager.PunchesSettings.MaxTime / 4));
                    }
                    else
                    {
                        lowerBound = workday.LowerBound;
                        upperBound = workday.UpperBound;
                    }

                    if (confirmVariant)
                    {
                        // Only punches not yet processed and inside this candidate's window
                        // compete for it.
                        punches = m_punches.Where(punch => punch.DateTime >= lowerBound &&
                                                           punch.DateTime <= upperBound &&
                                                           !punch.Processed).ToList();
                    }

                    // A leading exit cannot open a pair and is dropped. RemoveAt changes the list
                    // itself, so a list passed in by the caller loses that punch for every later
                    // candidate and for the caller.
                    if ((punches.Count > 0) && (punches[0].InOutState == InOutState.Out))
                    {
                        punches.RemoveAt(0);
                    }

                    // A candidate with no punches in its window keeps weight 0 and is never chosen
                    // by score.
                    if (punches.Count > 0)
                    {
                        bHasPunches = true;

                        // Seconds worked inside the candidate's sessions, see
                        // CalculateVariantTime.
                        double dTrabajado = CalculateVariantTime(workday, punches);
                        weights[i] = WeightScheduleVariant(workday, punches);

                        // WorkdayTotalTime is multiplied by 60 below to compare it with the
                        // seconds in dTrabajado.
                        double dHorario = workday.WorkdayTotalTime;
                        double dPrecision;

                        if (dHorario != 0)
                        {
                            // A perfect match of worked and scheduled time gives 1.0, and each
                            // punch adds 0.05. Example: 28800 s worked against a total of 480 with
                            // two punches gives 1.0 + 0.1 = 1.1.
                            dPrecision = dTrabajado / (dHorario * 60.0) + 0.05 * punches.Count;
                        }
                        else
                            dPrecision = 0;

                        // Worked time enters squared, so coverage dominates. Example: 28800 s,
                        // precision 1.1 and weight 1.35 give about 1.23e9.
                        double dPosible = dTrabajado * dTrabajado * dPrecision * weights[i];
                        
                        // El de mayor valor establecerá la variante.
                        if(dPosible > maxPunch)
                        {
                            maxPunch = dPosible;
                            // Only a strictly larger score replaces the choice, so on a tie the
                            // earlier candidate keeps it.
                            variant = workdays[i];
                        }
                    }
                }
            }

            // No candidate had punches. workday now holds the candidate examined last; if it is
            // merged the first candidate is used, otherwise the employee's own workday.
            if (!bHasPunches)
            {
                if (workday.WorkdayType == WorkdayType.Merged)
                {
                    variant = workdays[0];
                }
                else
                {
                    variant = m_curEmployee.WorkdayId;
                }
            }
            else if (maxPunch <= 0.0)
            {
                // Punches existed but every score was zero, for example when no punch falls inside
                // any session. The candidate whose first punch weighs most is used instead.
                variant = workdays[ChooseScheduleVariant(weights)];
            }

            return bRes;
        }

        /// <summary>
        /// Index of the largest weight, the first one on ties. Returns 0 when every weight is zero
        /// or negative.
        /// </summary>
        private int ChooseScheduleVariant(double[] dWeights)
        {
            double dMax = 0.0;
            int iRes = 0;
            
            for(int i = 0; i < dWeights.Length; ++i)
            {
                if(dWeights[i] > dMax)
                {
                    dMax = dWeights[i];
                    iRes = i;
                }
            }

            return iRes;
        }

        /// <summary>
        /// Weighs only the first punch against the session starts; the later punches do not change
        /// the weight.
        /// </summary>
        private double WeightScheduleVariant(WorkdayData workday, List<SimplePunch> punches)
        {
            DateTime dtPuncher;
            double dWeight = 0;

            dtPuncher = Conversor.MergeDateTime(punches[0].Date, punches[0].Time);

            // With two sessions, a first punch after the first session's end is weighed against
            // the second session and the weight is halved.
            if (workday.HasTwoSessions)
            {
                dWeight = CalculateWeight(workday.Session1.SessionStart, workday.Session1.SessionEnding,
                                          workday.Session2.SessionStart, workday.Session2.SessionEnding,
                                          punches[0].DateTime);
            }
            else
            {
                // One session: the first punch is weighed against its start only.
                dWeight = CalculateWeight(workday.Session1.SessionStart, workday.Session1.SessionEnding, punches[0].DateTime);
            }

            return dWeight;
        }

        private double CalculateWeight(DateTime firstSessStart, DateTime firtsSessEnd, DateTime secondSessStart, DateTime secondSessEnd, DateTime punch)
        {
            if (punch <= firtsSessEnd)
            {
                // The punch is at or before the end of session 1, so it is weighed against session
                // 1 at full weight.
                return CalculateWeight(firstSessStart, firtsSessEnd, punch);
            }
            else
            {
                return (CalculateWeight(secondSessStart, secondSessEnd, punch) / 2);
            }            
        }

        /// <summary>
        /// Turns the gap between session start and punch into a weight: 100 for an exact start,
        /// otherwise 100 divided by a scaled value. Example: 600 s early gives Scale(600, 70, 80) =
        /// 70 + 600/1440 × 10 ≈ 74.17, a weight of about 1.35; 600 s late gives Scale(-600, 70, 60)
        /// ≈ 74.17 as well.
        /// </summary>
        private double CalculateWeight(DateTime firstSessStart, DateTime firtsSessEnd, DateTime checkDT)
        {
            // Positive when the punch is before the session start, negative when it is after.
            TimeSpan dtsTime = firstSessStart - checkDT;
            double dRet = 0;
            // Truncated to whole seconds for the limit tests; the scaling below uses the exact
            // TotalSeconds.
            int diff = (int)dtsTime.TotalSeconds;

            if (diff > 0)
            {
                if (diff <= m_nEarlyLimit)
                {
                    dRet = 100 / Scale(Math.Abs(dtsTime.TotalSeconds), 70, 80);
                }
                else
                {
                    // More than 900 s early. Example: 3600 s gives 70 + 2.5 × 20 = 120, a weight
                    // of about 0.83.
                    dRet = 100 / Scale(dtsTime.TotalSeconds, 70, 90);
                }

            }
            else if (diff == 0)
            {
                // Only a punch on the exact second gets the full 100.
                dRet = 100;
            }
            else if (Math.Abs(diff) <= m_nLateLimit)
            {
                // Late by up to 1800 s. dtsTime is negative here, which with a falling scale makes
                // the divisor grow with lateness.
                dRet = 100 / Scale(dtsTime.TotalSeconds, 70, 60);
            }
            else
            {
                // More than 1800 s late. Example: 3600 s late gives Scale(-3600, 100, 80) = 100 +
                // 2.5 × 20 = 150, a weight of about 0.67.
                dRet = 100 / Scale(dtsTime.TotalSeconds, 100, 80);
            }
            return dRet;
        }

        /// <summary>
        /// Linear map: nStart at zero, moving by (nEnd − nStart) for every 1440 units of dVal, in
        /// the direction given by the sign of dVal.
        /// </summary>
        private double Scale(double dVal, int nStart, int nEnd)
        {
            return nStart + (dVal / 1440) * (nEnd - nStart);
        }

        /// <summary>
        /// Calcula el tiempo total trabajado aplicando la variante dada.
        /// Calcula el tiempo y la precisión de los fichajes
        /// </summary>
        /// <param name="workday">Horario a calcular.</param>
        /// <param name="punches">Fichajes.</param>
        /// <returns>Tiempo trabajado.</returns>
        private double CalculateVariantTime(WorkdayData workday, List<SimplePunch> punches)
        {
            // Se almacena en double para luego poder calcular la precisión de cada horario.
            double dTime = 0.0;

            // Both sessions are scored against the same punch list, so a pair that spans both
            // sessions counts its clipped part in each.
            dTime = CheckSessionAndPunches(workday.Session1, punches);
            if(workday.HasTwoSessions)
            {
                dTime += CheckSessionAndPunches(workday.Session2, punches);
            }
            
            return dTime;
        }

        private double CheckSessionAndPunches(Session session, List<SimplePunch> punches)
        {
            double dTime = 0.0;
            SimplePunch lastExitPunch = null;

            // Walks the punches as entry and exit pairs at even indexes; an unpaired last punch is
            // skipped.
            for (int i = 0; i < punches.Count; i += 2)
            {
                if (i + 1 < punches.Count)
                {
                    if (lastExitPunch != null)
                    {
                        // The gap from the previous exit to this entry counts too, but only when
                        // that exit carries an event other than 0000 that counts as work.
                        if(lastExitPunch.EventId != "0000")
                        {
                            if (GetEvent(lastExitPunch.EventId).CountAsWork)
                            {
                                dTime += SessionTime(lastExitPunch.DateTime, punches[i].DateTime,
                                                     session.SessionStart, session.SessionEnding);
                            }
                        }
                    }
                    // Each pair adds only its part inside the session, see SessionTime.
                    dTime += SessionTime(punches[i].DateTime, punches[i + 1].DateTime,
                                            session.SessionStart, session.SessionEnding);

                    // Remembered so the next pair can count the gap after this exit.
                    lastExitPunch = punches[i + 1];
                }
            }
            return dTime;
        }

        /// <summary>
        /// Seconds of the entry and exit interval that fall inside the session, 0 when they do not
        /// overlap. Example with a 09:00–13:00 session: 08:30–12:00 gives 3 h = 10800 s,
        /// 10:00–14:00 gives 3 h, and 08:00–14:00 gives the whole 4 h.
        /// </summary>
        private double SessionTime(DateTime Entry, DateTime Exit, DateTime SessionStart, DateTime SessionEnding)
        {
            double dTime = 0.0;

            // Interval inside the session: all of it counts.
            if (DateTime.Compare(Entry, SessionStart) >= 0 && DateTime.Compare(Exit, SessionEnding) <= 0)
            {
                TimeSpan timeWorked = Exit.Subtract(Entry);

                dTime = timeWorked.TotalSeconds;

            }

            // Interval covers the session: the session length counts.
            if (DateTime.Compare(Entry, SessionStart) < 0 && DateTime.Compare(Exit, SessionEnding) >= 0)
            {
                TimeSpan timeWorked = SessionEnding.Subtract(SessionStart);

                dTime = timeWorked.TotalSeconds;
            }

            // Starts before the session and ends inside it: clipped at the session start.
            if (DateTime.Compare(Entry, SessionStart) < 0 && (DateTime.Compare(Exit, SessionStart) >= 0 && DateTime.Compare(Exit, SessionEnding) < 0))
            {
                TimeSpan timeWorked = Exit.Subtract(SessionStart);
                dTime = timeWorked.TotalSeconds;
            }

            // Starts inside the session and ends after it: clipped at the session end. Intervals
            // wholly before or after the session match no case and give 0.
            if (DateTime.Compare(Entry, SessionStart) >= 0 && (DateTime.Compare(Entry, SessionEnding) < 0 && DateTime.Compare(Exit, SessionEnding) > 0))
            {
                TimeSpan timeWorked = SessionEnding.Subtract(Entry);

                dTime = timeWorked.TotalSeconds;
            }
            return dTime;
        }

        /// <summary>
        /// Busca la variante de horario asociada al horario dado.
        /// </summary>
        /// <param name="workdayId">Id del horario principal.</param>
        /// <param name="variantId">Id de la variante.</param>
        /// <param name="variant">Devuelve <see langword="variant"/>.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no. La variante por defecto es el horario principal.</returns>
        public bool SearchVariant(string workdayId, string variantId, ref string variant)
        {
            // The parent workday is the default. It stays when no variant is given, when the
            // variant id is "0", or when no row links the variant to this parent.
            variant = workdayId;
            IDB curIDB = IDB.Create();

            if (variantId != String.Empty && variantId != "0")
            {
                // A variant is looked up by its id together with the parent workday, so the same
                // variant id can map to different workdays under different parents.
                curIDB.Query("SELECT IdHorario FROM HORARIO_VARIANTES" +
                    m_companyId + " WHERE IdVariante = '" + EscapeSql(variantId) + "' AND IdHorarioPadre = '" + EscapeSql(workdayId) + "'");
                if (curIDB.Read())
                {
                    variant = curIDB.GetString("IdHorario");
                }
                curIDB.CloseReader();
            }

            return !curIDB.HasErrors;
        }

        /// <summary>
        /// Mira las fechas de cierre de cada horario del empleado para obtener los límites iniciales y finales.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <param name="lowerLimit">Fecha límite inferior.</param>
        /// <param name="upperLimit">Fecha límite superior.</param>
        /// <returns>Retorna <see langword="false"/> si no se pudieron obtener los horarios del empleado, 
        /// <see langword="true"/> si no.</returns>
        protected override bool GetClosureBounds(string employeeId, out Shared.Common.DateTimeRange range)
        {
            // The range object is built even when loading the workdays failed, from whatever
            // limits had been reached.
            bool bRes = GetClosureBounds(employeeId, out DateTime lowerLimit, out DateTime upperLimit);
            range = Shared.Common.DateTimeRange.Create(lowerLimit, upperLimit);
            return bRes;
        }

        protected bool GetClosureBounds(string employeeId, out DateTime lowerLimit, out DateTime upperLimit)
        {
            // Uses the closure range currently set in m_dateFrom and m_dateTo.
            return GetClosureBounds(employeeId, m_dateFrom, m_dateTo, out lowerLimit, out upperLimit);
        }

        protected bool GetClosureBounds(string employeeId, DateTime date, out DateTime lowerLimit, out DateTime upperLimit)
        {
            // A single day: the lower and upper bounds come from the same date.
            return GetClosureBounds(employeeId, date, date, out lowerLimit, out upperLimit);
        }

        /// <summary>
        /// Spans every workday the employee can use: the earliest lower bound on from_date and the
        /// latest upper bound on to_date, the latter widened by a quarter of MaxTime hours for
        /// extending workdays. Example: 07:00 on the first day and 16:00 on the last with MaxTime
        /// 16 give 07:00 to 20:00. With no usable workday the limits stay at MaxValue and MinValue.
        /// </summary>
        protected bool GetClosureBounds(string employeeId, DateTime from_date, DateTime to_date, out DateTime lowerLimit, out DateTime upperLimit)
        {
            bool bRes;
            List<string> workdays;

            bRes = m_employeeManager.GetEmployeeWorkdays(employeeId, out workdays);

            // Start values that any real bound replaces: the minimum search begins at MaxValue and
            // the maximum at MinValue.
            lowerLimit = DateTime.MaxValue;
            upperLimit = DateTime.MinValue;

            for (int i = 0; i < workdays.Count; ++i)
            {
                WorkdayData workday;
                // A workday that fails to load is skipped without failing the call.
                if (GetWorkday(workdays[i], out workday))
                {
                    // SetLimits moves the workday's bounds onto the given date, so the same object
                    // serves first the start date and then the end date.
                    workday.SetLimits(from_date);

                    if (lowerLimit > workday.LowerBound)
                    {
                        lowerLimit = workday.LowerBound;
                    }

                    workday.SetLimits(to_date);
                    DateTime currentUpperBound;

                    if (workday.ExtendWorkday)
                    {
                        currentUpperBound = workday.UpperBound.AddHours(m_punchManager.PunchesSettings.MaxTime / 4);
                    }
                    else
                    {
                        currentUpperBound = workday.UpperBound;
                    }
                    if (upperLimit < currentUpperBound)
                    {
                        upperLimit = currentUpperBound;
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Obtiene todos los fichajes que se pueden cerrar eliminando los que están fuera del rango.
        /// </summary>
        /// <returns>Retorna <see langword="false"/> si hay errores, <see langword="true"/> si no los hay.</returns>
        protected bool GetAllPossiblePunches()
        {
            DateTime lowerLimit, upperLimit;
            bool bRes;
            string strSQL;
            // Selects by employee only; the time window is appended below in the form each server
            // needs.
            string sqlSent = string.Format("SELECT Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, Cerrado, FechaValor, Estado "
                                            + "FROM FICHAJES{0} WHERE IdEmpleado = '{1}'", m_companyId, EscapeSql(m_curEmployee.Code));

            // The window covers every candidate workday over the whole range, so night-shift
            // punches beyond the calendar days are included.
            bRes = GetClosureBounds(m_curEmployee.Code, out lowerLimit, out upperLimit);

            // Cleared even when the bounds fail, so a failure leaves no punches from an earlier
            // employee.
            m_punches.Clear();

            if (bRes)
            {
                ServerType serverType = IDB.CurrentServer;

                switch (serverType)
                {
                    // En el caso de Firebird.
                    case ServerType.FireBird:
                        // Date and time are compared as the concatenated text of FechaOriginal and
                        // HoraOriginal against yyyyMMddHHmmss, which only orders correctly when
                        // the stored values join into that same form. Firebird joins with ||,
                        // Access with &, and every other server with the ODBC CONCAT escape.
                        strSQL = sqlSent + " AND FechaOriginal || HoraOriginal >= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' "
                            + "AND FechaOriginal || HoraOriginal <= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;

                    // En el caso de MS Access.
                    case ServerType.Access:
                        strSQL = sqlSent + " AND FechaOriginal & HoraOriginal "
                            + ">= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' AND FechaOriginal & HoraOriginal "
                            + "<= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;

                    // Para el MySQL.
                    default:
                        strSQL = sqlSent + " AND { fn CONCAT(FechaOriginal, HoraOriginal) } "
                            + ">= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' AND { fn CONCAT(FechaOriginal, HoraOriginal) } "
                            + "<= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;
                }
                // Ordered by original date and time, which the In/Out alternation below depends
                // on.
                m_transaction.Query(strSQL + " ORDER BY FechaOriginal, HoraOriginal", true);
                bRes = !m_transaction.HasErrors;
            }

            while (m_transaction.Read())
            {
                // The constructor takes the original date and time; Date and Time below then take
                // the current, possibly rounded, values.
                SimplePunch sp = new SimplePunch(m_curEmployee.Code, m_transaction.GetString("IdTerminal"),
                                                 Conversor.StringToDateTime(m_transaction.GetString("FechaOriginal"),
                                                 m_transaction.GetString("HoraOriginal")));

                sp.Date = Conversor.StringToDate(m_transaction.GetString("Fecha"));
                sp.Time = Conversor.StringToTime(m_transaction.GetString("Hora"));
                sp.EventId = m_transaction.GetString("IdIncidencia");
                // Already closed punches stay in the list with Processed set; DecideVariant skips
                // them when it scores candidates.
                sp.Processed = m_transaction.GetBool("Cerrado");
                    
                // The direction is inferred, not read: after an exit comes an entry, and after an
                // entry comes an exit only on the same day or, for night shifts, within MaxTime
                // hours.
                if (m_punches.Count > 0)
                {
                    switch (m_punches[m_punches.Count - 1].InOutState)
                    {
                        // Si el anterior es una entrada, tenemos que ver si esta se puede cerrar.
                        case InOutState.In:

                            // Si el fichaje de salida está en el mismo día que el de la entrada, no se cierra.
                            // Alternativa, que esté en el margen de salida máxima que el nocturno tiene.
                            if (sp.Date == m_punches[m_punches.Count - 1].Date ||
                                (m_curEmployee.HasNightShift && (sp.DateTime - m_punches[m_punches.Count - 1].DateTime).TotalHours < m_punchManager.PunchesSettings.MaxTime))
                            {
                                // Example: an entry at 22:00 and a punch at 06:00 the next day are
                                // 8 h apart; for a night-shift employee with MaxTime 12 the second
                                // punch becomes an exit, for a day-shift employee it opens a new
                                // entry.
                                sp.InOutState = InOutState.Out;
                            }
                            else
                            {
                                sp.InOutState = InOutState.In;
                            }
                            break;

                        // El anterior es una salida, podemos cerrárla.
                        case InOutState.Out:
                            sp.InOutState = InOutState.In;
                            break;
                    }
                }
                else
                {
                    if (sp.Processed)
                    {
                        // The first punch of the window keeps its stored state when it was already
                        // closed. Estado is cast straight to InOutState, so the stored numbers
                        // must match the enum values.
                        sp.InOutState = (InOutState)m_transaction.GetInt("Estado");
                    }
                    else
                    {
                        // An unclosed first punch always starts as an entry.
                        sp.InOutState = InOutState.In;
                    }
                }

                m_punches.Add(sp);
            }
            m_transaction.CloseReader();
            return bRes;
        }
        /// <summary>
        /// Loads the employee's stored punches around one day into the caller's list, each marked
        /// processed, valued to that day and carrying its Virtual flag; no In/Out state is derived
        /// here. It uses the open transaction, so StartManagers must have run.
        /// </summary>
        public bool GetAllPossiblePunches(string employeeId, DateTime day, List<SimplePunch> punches)
        {
            DateTime lowerLimit, upperLimit;
            bool bRes;
            string strSQL;
            string sqlSent = string.Format("SELECT FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, [Virtual] "
                                            + "FROM FICHAJES{0} WHERE IdEmpleado = '{1}'", m_companyId, EscapeSql(employeeId));

            // The window covers every workday the employee could have on that single day.
            bRes = GetClosureBounds(employeeId, day, out lowerLimit, out upperLimit);
            m_punches.Clear();

            if (bRes)
            {
                ServerType serverType = IDB.CurrentServer;

                switch (serverType)
                {
                    // En el caso de Firebird.
                    case ServerType.FireBird:
                        strSQL = sqlSent + " AND FechaOriginal || HoraOriginal >= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' "
                            + "AND FechaOriginal || HoraOriginal <= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;

                    // En el caso de MS Access.
                    case ServerType.Access:
                        strSQL = sqlSent + " AND FechaOriginal & HoraOriginal "
                            + ">= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' AND FechaOriginal & HoraOriginal "
                            + "<= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;

                    // Para el MySQL.
                    default:
                        strSQL = sqlSent + " AND { fn CONCAT(FechaOriginal, HoraOriginal) } "
                            + ">= '" + lowerLimit.ToString("yyyyMMddHHmmss") + "' AND { fn CONCAT(FechaOriginal, HoraOriginal) } "
                            + "<= '" + upperLimit.ToString("yyyyMMddHHmmss") + "'";
                        break;
                }
                m_transaction.Query(strSQL + " ORDER BY FechaOriginal, HoraOriginal", true);
                bRes = !m_transaction.HasErrors;
            }

            while (m_transaction.Read())
            {
                SimplePunch sp = new SimplePunch(employeeId, m_transaction.GetString("IdTerminal"),
                                                 Conversor.StringToDateTime(m_transaction.GetString("FechaOriginal"),
                                                 m_transaction.GetString("HoraOriginal")));

                // DateTime comes from the original columns only; the current Fecha and Hora values
                // are not read here.
                sp.DateTime = DateTime.MinValue;
                sp.DateTime = Conversor.StringToDateTime(m_transaction.GetString("FechaOriginal"),
                                                 m_transaction.GetString("HoraOriginal"));
                sp.EventId = m_transaction.GetString("IdIncidencia");
                // Marked processed so DecideVariant, given this list, treats them as the day's
                // punches without the range filter.
                sp.Processed = true;
                sp.ValueDate = day;
                sp.Virtual = m_transaction.GetBool("Virtual");
                        

                punches.Add(sp);
            }
            m_transaction.CloseReader();
            return bRes;
        }

        /// <summary>
        /// Establece las fechas de los fichajes relativas al cierre.
        /// </summary>
        private void SetValueDates()
        {
            // Holds the base workday first and then, in the loop, each day's resolved workday.
            WorkdayData workday;
            bool bRes = true;

            bRes = GetWorkday(m_curEmployee.WorkdayId, out workday);
            // Merged base workdays and those with VariantControl need a variant decided for each
            // day.
            bool decideVariants = workday.WorkdayType == WorkdayType.Merged || workday.VariantControl;

            m_logWorkdays.Clear();
            // One updater serves every day; StartFinders loads the employee's finders once before
            // the loop.
            PunchUpdater punchesUpdater = new PunchUpdater(m_companyId, m_punchManager.PunchesSettings.CloseWithEndOfSession,
                m_punchManager.PunchesSettings.MaxTime, (Utils.CalendarManager)m_calendarManager);
            
            if (bRes)
            {
                bRes = punchesUpdater.StartFinders(m_curEmployee.Code);
            }

            // Walks the range backwards, from the last day to the first, and stops at the first
            // day whose workday cannot be resolved.
            for(DateTime curDate = m_dateTo; bRes && curDate >= m_dateFrom; curDate = curDate.AddDays(-1))
            {
                bRes = SetDayVariant(decideVariants, curDate, out workday);

                if (bRes)
                {
                    // Add throws on a date already present; the Clear above gives every run an
                    // empty map.
                    m_logWorkdays.Add(curDate, workday.Code);
                    // Points the updater at this day and workday before the punch list is passed
                    // to it.
                    punchesUpdater.SetEmployeeAndDate(m_curEmployee.Code, curDate, workday);
                }
                else
                {
                    IDB.Err.Description = string.Format(WorkdayTexts.DayWorkdayNotExits, m_curEmployee.Code, workday.Code, m_logDate.ValueDateTime.ToShortDateString());
                }
                // Runs on every pass, including the one that failed, and always receives the full
                // punch list.
                punchesUpdater.UpdatePunches(m_punches);
            }

            // Runs once after every day has its value dates, since it counts punches per value
            // date.
            UpdateEventIdPunch();
        }

        /// <summary>
        /// Binds the day's punches to the given workday the way SetValueDates binds each closed day:
        /// the unprocessed punches inside the workday's bounds get the value date and the
        /// profile's roundings, automatic events and allowed slots.
        /// </summary>
        public bool SetWorkdayPunches(string employeeId, DateTime valueDate, List<SimplePunch> punches, string workdayId)
        {
            WorkdayData workday;
            PunchUpdater punchesUpdater = new PunchUpdater(m_companyId, m_punchManager.PunchesSettings.CloseWithEndOfSession,
                m_punchManager.PunchesSettings.MaxTime, (Utils.CalendarManager)m_calendarManager);

            // The finders and the workday for that date must both load; otherwise no punch is
            // updated and false is returned.
            if (punchesUpdater.StartFinders(employeeId) && GetWorkday(workdayId, valueDate, out workday))
            {
                punchesUpdater.SetEmployeeAndDate(employeeId, valueDate, workday);
                punchesUpdater.UpdatePunches(punches);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the day's workday in this order: a variant set in the calendar for the day, then a
        /// decided variant when the base workday asks for one, and otherwise the employee's base
        /// workday.
        /// </summary>
        private bool SetDayVariant(bool shouldDecideVariants, DateTime curDate, out WorkdayData curWorkday)
        {
            bool bRes = true;
            DayInfo dayInfo = new DayInfo();
            string strWorkId = m_curEmployee.WorkdayId;

            // The calendar entry for the day supplies any variant set by hand.
            bRes = m_calendarManager.GetDayInfo(curDate, m_curEmployee.Code, out dayInfo);

            // Comprobamos si hay que decidir variante.
            if (dayInfo.VariantId != string.Empty && dayInfo.VariantType == CommonData.EnterpriseRepository.VariantType.Variant)
            {
                // When no row links the variant to the base workday, strWorkId keeps the base
                // workday.
                SearchVariant(m_curEmployee.WorkdayId, dayInfo.VariantId, ref strWorkId);
            }
            else if (shouldDecideVariants)
            {
                bRes = DecideVariant(m_curEmployee.Code, curDate, out strWorkId);
            }
            // The returned status is that of loading the chosen workday for the date.
            bRes = GetWorkday(strWorkId, curDate, out curWorkday);
            
            return bRes;
        }

        /// <summary>
        /// Enforces each event's TimesAllowed per day: within each value date the first
        /// TimesAllowed punches carrying the event keep it and the rest are reset to 0000. Example:
        /// TimesAllowed 2 and three punches with the same event on one day leave the third without
        /// an event. Events with TimesAllowed of 0 or less are not limited.
        /// </summary>
        private void UpdateEventIdPunch()
        {
            // Plain punches with event 0000 are never limited.
            string[] eventIds = m_punches.Where(item => item.EventId != "0000").Select(item => item.EventId).Distinct().ToArray();

            foreach (string eventId in eventIds)
            {
                int timesAllowed = GetEvent(eventId).TimesAllowed;
                if (timesAllowed > 0)
                {
                    int totalTimesForEvent = 0;
                    var day = m_punches.GroupBy(item => item.ValueDate).Select(
                      v => new { key = v.Key, value = v.ToList().Where(x => x.EventId == eventId) });

                    foreach (var key in day)
                    {
                        // The count restarts for each value date.
                        totalTimesForEvent = 0;
                        foreach (var punch in key.value)
                        {
                            if (timesAllowed == totalTimesForEvent)
                            {
                                punch.EventId = "0000";
                            }
                            else
                            {
                                ++totalTimesForEvent;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Punches valued to this day, in load order; SetValueDates must have run first.
        /// </summary>
        protected override List<ISimplePunch> GetPunches(DateTime date)
        {
            return m_punches.Cast<ISimplePunch>().Where(punch => punch.ValueDate == date).ToList();
        }

        /// <summary>
        /// Procesa los fichajes de un empleado en una fecha.
        /// </summary>
        /// <param name="employeeId">Empleado.</param>
        /// <param name="date">Fecha a procesar.</param>
        /// <param name="applyCompensation">Si se debe aplicar la compensación horaria.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no.</returns>
        public bool ProcessPunches(string employeeId, string workdayId, DateTime date, bool applyCompensation)
        {
            // Guardamos los fichajes virtuales existentes.
            List<SimplePunch> punches = new List<SimplePunch>();

            ExtendedEmployee curEmployee;

            // Opens the transaction used by the query, the deletion and the saving below; the
            // inner overload commits or rolls it back.
            base.StartTransaction();

            bool bRes = ((Utils.EmployeeManager)m_employeeManager).GetExtendedEmployee(employeeId, out curEmployee);
            m_curEmployee = curEmployee;

            IDB db = m_transaction;

            if (bRes)
            {
                // Loads the punches already valued on this day before the closure deletion clears
                // their value dates, so they can be closed again as they were stored.
                db.Query(string.Format("SELECT * FROM FICHAJES{0} WHERE IdEmpleado = '{1}' AND FechaValor = '{2}'",
                                m_companyId, EscapeSql(curEmployee.Code), Conversor.DateToString(date)), true);

                bRes = !db.HasErrors;

                while (db.Read())
                {
                    SimplePunch sp = new SimplePunch(db.GetString("IdEmpleado"), db.GetString("IdTerminal"),
                                                        Conversor.StringToDateTime(db.GetString("FechaOriginal"), db.GetString("HoraOriginal")));
                    // Current date and time come from Fecha and Hora, keeping the roundings
                    // applied by the earlier closure.
                    sp.DateTime = Conversor.StringToDateTime(db.GetString("Fecha"), db.GetString("Hora"));
                    sp.EventId = db.GetString("IdIncidencia");
                    sp.ValueDate = Conversor.StringToDate(db.GetString("FechaValor"));

                    // Marked processed so the reclosure takes them as the day's punches.
                    sp.Processed = true;

                    punches.Add(sp);
                }
                db.CloseReader();
            }
            if (bRes)
            {
                // Deletes only this day and keeps virtual punches, so the virtual punches loaded
                // above stay in the database as well as in the list.
                bRes = DeleteClosure(ClosureOverwrite.ForceOverwrite, curEmployee.Code, Shared.Common.DateTimeRange.Create(date, date), VirtualPunches.KeepPunches);
            }

            if (bRes)
            {
                // Closes the day with the given workday and the punches loaded above.
                bRes = ProcessPunches(curEmployee, workdayId, date, applyCompensation, punches);
            }
            
            return bRes;
        }

        /// <summary>
        /// Recloses a day with the caller's punches, keeping the workday stored by an earlier
        /// closure of that day when one exists.
        /// </summary>
        public bool ProcessPunches(string employeeId, DateTime date, bool applyCompensation, List<SimplePunch> punches)
        {
            bool bRes;
            IDB db = m_transaction;

            ExtendedEmployee curEmployee;
            string strWorkId = string.Empty;

            bRes = ((Utils.EmployeeManager)m_employeeManager).GetExtendedEmployee(employeeId, out curEmployee);

            // Workday rows store TipoDia as H plus the day type and the workday code in
            // Incidencia, see SaveClosureResult, so this finds the workday used last time.
            db.Query(string.Format("SELECT Incidencia FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha = '{2}' AND TipoDia LIKE 'H%'",
                m_companyId, EscapeSql(employeeId), Conversor.DateToString(date)), true);
            if (db.Read())
            {
                strWorkId = db.GetString("Incidencia");
            } 
            else
            {
                // Only when no stored workday row exists is a variant decided from the given
                // punches.
                bRes = bRes && !db.HasErrors;
                if (bRes)
                {
                    bRes = DecideVariant(employeeId, date, punches, out strWorkId);
                } 
            }
            // The reader stays open while DecideVariant runs and is closed only here.
            db.CloseReader();

            if (bRes)
            {
                // Goes straight to the ExtendedEmployee overload; no closure rows are deleted in
                // this path.
                bRes = ProcessPunches(curEmployee, strWorkId, date, applyCompensation, punches);
            }

            return bRes;
        }

        /// <summary>
        /// Procesa los fichajes de un empleado en una fecha.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <param name="workdayId">Id del horario a aplicar.</param>
        /// <param name="date">Fecha a procesar.</param>
        /// <param name="applyCompensation">Si se debe aplicar la compensación horaria.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no.</returns>
        public bool ProcessPunches(string employeeId, string workdayId, DateTime date, bool applyCompensation, List<SimplePunch> punches)
        {
            bool bRes;

            ExtendedEmployee employee;

            bRes = ((Utils.EmployeeManager)m_employeeManager).GetExtendedEmployee(employeeId, out employee);

            // Narrows the closure range to this single day.
            m_dateFrom = date;
            m_dateTo = date;

            // A missing workday is decided from the given punches.
            if (string.IsNullOrEmpty(workdayId))
            {
                DecideVariant(employeeId, date, punches, out workdayId);
            }
            if (bRes)
            {
                // Forced deletion for the employee keeping virtual punches, then a fresh closure
                // of the day.
                bRes = DeleteClosure(ClosureOverwrite.ForceOverwrite, employeeId, VirtualPunches.KeepPunches);
            }

            if (bRes)
            {
                bRes = ProcessPunches(employee, workdayId, date, applyCompensation, punches);
            }
            
            return bRes;
        }

        /// <summary>
        /// Closes one day from the given punches inside the open transaction and commits it. On any
        /// failure the transaction is rolled back, and payroll compensation runs only after a
        /// successful commit.
        /// </summary>
        public bool ProcessPunches(ExtendedEmployee employee, string workdayId, DateTime date, bool applyCompensation, List<SimplePunch> punches)
        {
            new LastMovementsManager(m_companyId, (PunchManager)m_punchManager);
            bool bRes;
            string noPunchEvent = String.Empty;
            
            m_curEmployee = employee;
            // The profile's no-punch event is the starting point; the calendar or the last
            // movements may replace it below.
            noPunchEvent = employee.ProfileMiscellaneous.NoPunchEvent;
            // Resets the breakdown and the accruals so nothing carries over from a previous day.
            CleanDayStatus();

            // Must come before ProcessDay, which reads m_logDate for the value date and the period
            // fields.
            bRes = GetLogDate(date, out m_logDate);

            if (bRes)
            {
                WorkdayData workday;

                GetWorkday(workdayId, out workday);
                // Break rules and terminal events are loaded for this workday and date before any
                // punch is examined.
                bRes = m_breakFinder.StartBreakList(employee.Code, workday, date, m_companyId);
                if (bRes)
                {
                    bRes = m_terminalEventManager.StartManagers();
                }
            }
            if (bRes)
            {
                // The same punch objects seen through the interface, so changes ProcessDay makes
                // to value date and state reach the caller's list.
                var allPunches = punches.Select(item => item as ISimplePunch).ToList();
                
                m_dateFrom = date;
                DayInfo dayInfo = default(DayInfo);

                bRes = m_calendarManager.GetDayInfo(date, employee.Code, out dayInfo);

                // An event set in the calendar for the day wins; otherwise the last event from
                // earlier movements decides, see GetNoPunchEventId.
                if (bRes && dayInfo.EventId == string.Empty)
                {
                    bRes = GetNoPunchEventId(employee, date, ref noPunchEvent);
                }
                else
                {
                    noPunchEvent = dayInfo.EventId;
                }
                if (bRes)
                {
                    bRes = ProcessDay(date, workdayId, noPunchEvent, allPunches);
                }
            }
            if (bRes)
            {
                // Committed before compensation, so compensation runs outside this transaction and
                // its failure does not undo the saved closure.
                bRes = m_transaction.CommitTransaction();
            }
            
            if (!bRes)
            {
                // Any failure, from loading to saving, discards everything written in this
                // transaction.
                m_transaction.RollbackTransaction();
            }

            if (bRes)
            {
                if (applyCompensation)
                {
                    // Compensation covers this single day.
                    bRes = m_payrollManager.ApplyPayrollCompensation(employee.Code, date, date);
                }
            }

            return bRes;
        }

        /// <summary>
        /// Procesa los fichajes de un empleado en un rango de fechas.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <returns>Retorna <see langword="false"/> si se produjo un error, 
        /// o <see langword="true"/> si no.</returns>
        /// <summary>
        /// The employees one after another, each over the limits; the first failure stops.
        /// </summary>
        public override bool ProcessPunches(List<string> employeeIds, Shared.Common.DateTimeRange limits, ClosureOverwrite forceOverwrite = ClosureOverwrite.UseGeneralSetting)
        {
            bool bRes = true;
            // Stops at the first employee that fails; employees already processed keep their
            // committed closure.
            for (int i = 0; bRes && i < employeeIds.Count; i++)
            {
                bRes = ProcessPunches(forceOverwrite, employeeIds[i], limits);
            }
            return bRes;
        }

        /// <summary>
        /// Given punches are closed on the first day of the limits with the given (or decided)
        /// workday; a given workday alone recloses that day from the stored punches; otherwise the
        /// whole range is closed again. As before, the days closed here are always overwritten.
        /// </summary>
        public override bool ProcessPunches(ClosureOverwrite forceOverwrite, string employeeId, Shared.Common.DateTimeRange? limits, string workDayId = null,
                                            bool applyCompensation = true, List<SimplePunch> punches = null)
        {
            // Given limits replace m_dateFrom and m_dateTo for this and later calls; without them
            // the previous range is reused.
            if (limits.HasValue) SetClosureLimits(limits.Value, false);

            // Given punches, or a given workday alone, are closed on the first day of the range
            // only.
            if (punches != null) return ProcessPunches(employeeId, workDayId, m_dateFrom, applyCompensation, punches);
            if (!string.IsNullOrEmpty(workDayId)) return ProcessPunches(employeeId, workDayId, m_dateFrom, applyCompensation);
            // Otherwise the whole range is closed again from the stored punches.
            return ProcessPunches(employeeId);
        }

        /// <summary>
        /// Closes the range from m_dateFrom to m_dateTo for one employee in a single transaction:
        /// the old closure and virtual punches are deleted, punches are reloaded and valued, each
        /// day is closed in order, then everything is committed and payroll compensation applied
        /// over the range. A failing day rolls back every day of the run.
        /// </summary>
        public bool ProcessPunches(string employeeId)
        {
            DateTime curDate;
            bool bRes;
            string noPunchEvent = string.Empty;

            ExtendedEmployee curEmployee = null;
            // Tracks a run of consecutive working days on which an extensible no-punch event
            // carries over, with the number of days it is allowed.
            ExtensibleEvent extensibleEvent = new ExtensibleEvent();
            // These finders are created once and passed to DayClosure for every day.
            RoundingFinder roundingFinder = new RoundingFinder();
            TelneBex.Punches.AutomaticEvents.AutomaticEventFinder automaticEventFinder = 
                new TelneBex.Punches.AutomaticEvents.AutomaticEventFinder();
            TelneBex.Punches.EventsAllowedTimeSlots.EventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder = 
                new TelneBex.Punches.EventsAllowedTimeSlots.EventsAllowedTimeSlotFinder();

            // Counts of rows in the employee's EMPLEADOS_ALTABAJA table up to the first and up to
            // the last day; when they differ the count is read again for each day.
            long movementsBeforeClosureStart = 0;
            long movementsDuringClosure = 0;

            // Deletes the old closure, loads and values the punches and finds the first day's
            // no-punch event.
            bRes = InitializeProcess(employeeId, ref noPunchEvent, ref curEmployee);

            if (bRes)
            {
                bRes = GetEmployeeMovements(employeeId, ref movementsBeforeClosureStart, ref movementsDuringClosure);
            }

            // Vemos si estamos en un estado que se pueda actualizar.
            if (GetEvent(noPunchEvent).IsExtensible)
            {
                // An extensible event running before the range resumes its count from the days
                // since the last closure row with another event.
                extensibleEvent = new ExtensibleEvent()
                {
                    EventId = noPunchEvent,
                    AllowedTimes = GetEvent(noPunchEvent).ExtensionLimit,
                    TotalTimes = GetExtensiblePrevious(employeeId, m_dateFrom, noPunchEvent)
                };
            }
            // Example: ExtensionLimit 3 with three previous days already used means the profile's
            // no-punch event applies from the first day.
            if (extensibleEvent.AllowedTimes != 0 && extensibleEvent.AllowedTimes == extensibleEvent.TotalTimes)
            {
                noPunchEvent = curEmployee.ProfileMiscellaneous.NoPunchEvent;
                extensibleEvent = new ExtensibleEvent();
            }

            // Realizamos el cierre de todos los días del rango.
            for (curDate = m_dateFrom; bRes && curDate <= m_dateTo; )
            {
                // The first day uses the count read before the loop; later days read it again only
                // when a movement falls inside the range.
                if (movementsBeforeClosureStart != movementsDuringClosure && curDate != m_dateFrom)
                {
                    movementsBeforeClosureStart = m_transaction.TransactionScalar(string.Format("SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' AND Fecha <= '{2}'",
                        m_companyId, EscapeSql(employeeId), Conversor.DateToString(curDate)));
                }

                // Only days with an odd count of movements up to and including them are closed;
                // the others are skipped and nothing is written for them.
                if ((movementsBeforeClosureStart % 2) == 1)
                {
                    try
                    {
                        // curDate, the carried no-punch event and the extension count are passed
                        // by reference so each day can update them for the next.
                        bRes = DayClosure(employeeId,
                                          ref curDate,
                                          ref noPunchEvent,
                                          curEmployee,
                                          ref extensibleEvent,
                                          roundingFinder,
                                          automaticEventFinder,
                                          eventsAllowedTimeSlotFinder);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions such as NoCalendarException become a failed day: the message
                        // is kept as the error text and the loop stops.
                        IDB.Err.Description = ex.Message;
                        bRes = false;
                    }
                    // Advances even after a failed day; bRes then ends the loop.
                    curDate = curDate.AddDays(1);
                }
                else
                {
                    curDate = curDate.AddDays(1);
                }
            }

            if (bRes)
            {
                bRes = m_transaction.CommitTransaction();
            }

            if (!bRes)
            {
                // Undoes every day of the run, together with the deletions made by
                // InitializeProcess.
                m_transaction.RollbackTransaction();
            }
            
            if (bRes)
            {
                // Compensation covers the whole range and runs only after the commit.
                bRes = m_payrollManager.ApplyPayrollCompensation(employeeId, m_dateFrom, m_dateTo);
            }

            return bRes;
        }

        /// <summary>
        /// Closes one day from the valued punch list and updates the no-punch event carried to the
        /// next day. curDate is not changed here, while noPunchEventId becomes the event to assume
        /// tomorrow.
        /// </summary>
        private bool DayClosure(string employeeId, ref DateTime curDate,
            ref string noPunchEventId, ExtendedEmployee curEmployee, ref ExtensibleEvent extensibleEvent,
            RoundingFinder roundingFinder, TelneBex.Punches.AutomaticEvents.AutomaticEventFinder automaticEventFinder,
            TelneBex.Punches.EventsAllowedTimeSlots.EventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder)
        {

            // Empties the breakdown and zeroes the accruals before this day's pieces are recorded.
            CleanDayStatus();

            bool dayIsValid;

            DayInfo dayInfo = default(DayInfo);

            // dayIsValid carries each step's result; later steps are skipped after the first
            // failure, but the punch list is still read.
            dayIsValid = m_calendarManager.GetDayInfo(curDate, employeeId, out dayInfo);
            // A day with no day type has no calendar; this throws, and the range loop turns it
            // into a failed run.
            if (dayInfo.DayTypeId == null)
            {
                throw new NoCalendarException(employeeId, curDate,
                    String.Format(CalendarTexts.CalendarNotCreated, employeeId, curDate.ToShortDateString()));
            }
            // Holiday is the fallback when the calendar lookup failed.
            Utils.DayType dayType = DayType.Holiday;
            if (dayIsValid)
            {
                dayType = m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
            }

            if (dayIsValid)
            {
                // Sets m_logDate for this day; ProcessDay and the save read it.
                dayIsValid = GetLogDate(curDate, out m_logDate);
            }

            WorkdayData curWorkday;

            if (dayIsValid)
            {
                // Uses the workday SetValueDates chose for this day; the indexer throws if the day
                // was never valued.
                GetWorkday(m_logWorkdays[curDate], out curWorkday);
                dayIsValid = m_breakFinder.StartBreakList(employeeId, curWorkday, curDate, m_companyId);
                if (dayIsValid)
                {
                    dayIsValid = m_terminalEventManager.StartManagers();
                }
            }

            // Punches whose value date is this day, as stamped by SetValueDates.
            List<ISimplePunch> punches = GetPunches(curDate);

            if (dayIsValid)
            {
                string noPunchEvent = noPunchEventId;

                // On non-working days the carried event is replaced by the profile's no-punch
                // event, so a carried event does not apply on them.
                if (dayType != DayType.WorkingDay)
                {
                    noPunchEvent = curEmployee.ProfileMiscellaneous.NoPunchEvent;
                }
                // A calendar event overrides both and also becomes the event carried to the next
                // day.
                if (dayInfo.EventId != string.Empty)
                {
                    noPunchEventId = dayInfo.EventId;
                    noPunchEvent = dayInfo.EventId;
                }
                // The day is closed with the workday chosen for it and the event decided above.
                dayIsValid = ProcessDay(curDate, m_logWorkdays[curDate], noPunchEvent, punches);
            }
            if (dayIsValid && punches.Count > 0)
            {
                // A day with punches can start a new carried event from its last punch, see
                // GetExtensibleEvent.
                noPunchEventId = GetExtensibleEvent(curEmployee.ProfileMiscellaneous.NoPunchEvent, punches);
            }
            // A non-extensible result returns to the profile's no-punch event. On working days an
            // extensible one counts consecutive days: with ExtensionLimit 2 the count goes 0, 1, 2
            // over three working days, and on reaching 2 the profile's event is restored for the
            // next day.
            if (!GetEvent(noPunchEventId).IsExtensible)
            {
                noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
            }
            else if (dayType == DayType.WorkingDay)
            {
                if (extensibleEvent.EventId == noPunchEventId)
                {
                    extensibleEvent.TotalTimes += 1;
                }
                else
                {
                    extensibleEvent.EventId = noPunchEventId;
                    // A different extensible event starts a new count with its own limit.
                    extensibleEvent.TotalTimes = 0;
                    extensibleEvent.AllowedTimes = GetEvent(noPunchEventId).ExtensionLimit;
                }
                if (extensibleEvent.AllowedTimes != 0 && extensibleEvent.TotalTimes == extensibleEvent.AllowedTimes)
                {
                    noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
                }
            }
            return dayIsValid;
        }

        /// <summary>
        /// Resets the per-day breakdown and accrual balances; both ProcessPunches paths call it
        /// before each day.
        /// </summary>
        private void CleanDayStatus()
        {
            m_closureBreakdown.Clear();
            CleanAccruals();
        }

        private bool GetEmployeeMovements(string employeeId, ref long movementsBeforeClosureStart, ref long movementsDuringClosure)
        {
            // Counts the employee's movement rows dated up to the first day of the range.
            movementsBeforeClosureStart = m_transaction.TransactionScalar(string.Format(
                "SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE (IdEmpleado = '{1}') AND (Fecha <= '{2}')",
                m_companyId, EscapeSql(employeeId), Conversor.DateToString(m_dateFrom)));

            // TransactionScalar's -1 is taken as a failed query.
            bool bRes = movementsBeforeClosureStart != -1;
            if (bRes)
            {
                // The same count up to the last day; a different value means a movement falls
                // inside the range.
                movementsDuringClosure = m_transaction.TransactionScalar(string.Format(
                    "SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE (IdEmpleado = '{1}') AND (Fecha <= '{2}')",
                    m_companyId, EscapeSql(employeeId), Conversor.DateToString(m_dateTo)));
                bRes = movementsDuringClosure != -1;
            }
            return bRes;
        }

        /// <summary>
        /// Adds an event's minutes to each allowed-time rule that controls it. When the running
        /// total misses the rule's Time (below it for Less, above it for More) and the rule does
        /// not use real time, the minutes are moved toward the limit, kept at 0 or above, and true
        /// is returned at the first such rule.
        /// </summary>
        private bool GetControlledEvents(string eventId, ref int time)
        {
            for (int i = 0; i < eventTimes.Count; ++i)
            {
                if (eventTimes[i].ControlledEvent == eventId)
                {
                    // The total grows even when the minutes are then adjusted, so later pieces of
                    // the same event see the whole day's amount.
                    eventTimes[i].Total += time;
                    if ((eventTimes[i].Total < eventTimes[i].Time && eventTimes[i].Mode == Handles.Less) ||
                        (eventTimes[i].Total > eventTimes[i].Time && eventTimes[i].Mode == Handles.More))
                    {
                        if (!eventTimes[i].UseRealTime)
                        {
                            // Examples with Time 60: Less, 40 minutes arriving with Total 40
                            // become 40 + 20 = 60; More, 30 minutes raising Total to 90 become 30
                            // − 30 = 0.
                            time = time + (eventTimes[i].Time - eventTimes[i].Total);
                            if (time < 0)
                            {
                                time = 0;
                            }
                            return true;
                        }
                    }                    
                }
            }
            // No rule adjusted the minutes.
            return false;
        }

        /// <summary>
        /// Prepares a range run in the order it needs: payroll manager, employee, deletion of the
        /// old closure including virtual punches, loading and valuing of the punches, then the
        /// first day's no-punch event.
        /// </summary>
        private bool InitializeProcess(string employeeId, ref string noPunchEventId, ref ExtendedEmployee curEmployee)
        {
            bool bRes = m_payrollManager.StartManager();
            if (bRes)
            {
                bRes = ((Utils.EmployeeManager)m_employeeManager).GetExtendedEmployee(employeeId, out curEmployee);
                m_curEmployee = curEmployee;
            }
            if (bRes)
            {
                // Forced deletion over the whole range also removes virtual punches, which the
                // reloaded range does not include.
                bRes = DeleteClosure(ClosureOverwrite.ForceOverwrite, employeeId, VirtualPunches.Delete);
            }

            if (bRes)
            {
                bRes = GetAllPossiblePunches();
                // SetValueDates needs m_punches loaded and m_curEmployee set, and runs even when
                // the load failed.
                SetValueDates();
            }
            if (bRes)
            {
                // The carried no-punch event for the first day comes from the movements before it.
                bRes = GetNoPunchEventId(curEmployee, m_dateFrom, ref noPunchEventId);
            }
            return bRes;
            
        }

        /// <summary>
        /// Days the event has already run before date: the gap since the last earlier closure row
        /// with a different event or a workday row, minus one. Example: such a row three days
        /// before date gives 2. With no such row the result is 0.
        /// </summary>
        private int GetExtensiblePrevious(string employeeId, DateTime date, string noPunchEventId)
        {
            string strSql = String.Empty;
            int previousDays = 0;

            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    strSql = string.Format("SELECT TOP 1 Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC",
                                            m_companyId, EscapeSql(employeeId), Conversor.DateToString(date), EscapeSql(noPunchEventId));
                    break;
                case ServerType.MySql:
                    strSql = string.Format("SELECT Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC LIMIT 0, 1",
                                            m_companyId, EscapeSql(employeeId), Conversor.DateToString(date), EscapeSql(noPunchEventId));
                    break;
                case ServerType.FireBird:
                    strSql = string.Format("SELECT * FROM (SELECT Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC) WHERE ROWNUM = 1",
                                            m_companyId, EscapeSql(employeeId), Conversor.DateToString(date), EscapeSql(noPunchEventId));
                    break;
            }
            // Each server limits the result to the most recent row in its own syntax.
            m_transaction.Query(strSql, true);

            if (m_transaction.Read())
            {
                previousDays = (date - Conversor.StringToDate(m_transaction.GetString("Fecha"))).Days - 1;
            }
            m_transaction.CloseReader();

            return previousDays;
        }
        /// <summary>
        /// Takes the last punch's event as the carried no-punch event when it is extensible and the
        /// day has an even number of punches or the event is an entry event; otherwise the given id
        /// is returned unchanged. At least one punch is needed.
        /// </summary>
        private string GetExtensibleEvent(string noPunchEventId, List<ISimplePunch> punches)
        {
            Event punchEvent = GetEvent(punches[punches.Count - 1].EventId);
            if (punchEvent.IsExtensible)
            {
                if (punches.Count % 2 == 0 || punchEvent.EventType == EventType.Entry)
                {
                    noPunchEventId = punchEvent.Code;
                }
            }
            return noPunchEventId;
        }

        /// <summary>
        /// Closes one day: resolves the day type and allowed-time rules, prepares payroll, runs the
        /// 0-, 1- or many-punch routine, checks obligatory attendance on work days, saves the
        /// result and finally marks each punch processed with this value date.
        /// </summary>
        private bool ProcessDay(DateTime date, string workdayId, string noPunchEventId, List<ISimplePunch> punches)
        {
            DayInfo dayInfo = default(DayInfo);
            DayInfo dayInfo2 = default(DayInfo);
            bool bRes;

            DayType dayType = m_calendarManager.IsWorkingDay(m_curEmployee.Code, m_curEmployee.CalendarId, date);
            // Only a DayType.Error from the calendar stops the day.
            bRes = dayType != DayType.Error;

            // Totals are zeroed so the allowed-time rules count only this day's events.
            m_workdayManager.GetEventAllowedTimes(workdayId, out eventTimes);
            eventTimes.ForEach(x => x.Total = 0);

            WorkdayData curWorkday;
            // Loaded with limits on the value date so its sessions are real date-times.
            GetWorkday(workdayId, m_logDate.ValueDateTime, out curWorkday);

            // Reset before the routines, which raise it through CalculateEventTime.
            m_timeToDeduct = 0;
            if (bRes)
            {
                m_calendarManager.GetDayInfo(date, m_curEmployee.Code, out dayInfo);
                // Payroll is told the employee, period, day type and workday before any piece is
                // costed.
                m_payrollManager.SetEmployeeAndDate((ExtendedEmployee)m_curEmployee, m_logDate, dayInfo.DayTypeId, workdayId);
            }

            ClosureResult result = default(ClosureResult);
            bool bIsWork = false;
            if (bRes)
            {
                switch (punches.Count)
                {
                    case 0:
                        // A calendar event with its own workday replaces the day's workday on a
                        // day without punches.
                        m_calendarManager.GetDayInfo(date, m_curEmployee.Code, out dayInfo2);
                        if(dayInfo2.EventId != string.Empty && dayInfo2.WorkdayId != string.Empty)
                        {
                            GetWorkday(dayInfo2.WorkdayId, out curWorkday);
                        }
                        bRes = ProcessNoPunchDay(dayType, curWorkday, noPunchEventId, out result);
                        // Without punches, obligatory attendance is only checked when the no-punch
                        // event is S004 on a working day.
                        bIsWork = (noPunchEventId == "S004" && dayType == DayType.WorkingDay);
                        break;
                    case 1:
                        // A single punch has no exit, see ProcessOnePunchDay.
                        bRes = ProcessOnePunchDay(punches[0], curWorkday, m_punchManager.GetEvent(noPunchEventId), out result);
                        // With punches, attendance is checked on working days and on conditional
                        // days.
                        bIsWork = dayType == DayType.WorkingDay || (dayType == DayType.Conditional && punches.Count > 0);
                        break;
                    default:
                        bRes = ProcessDayPunches(punches, curWorkday, m_punchManager.GetEvent(noPunchEventId), out result);
                        bIsWork = dayType == DayType.WorkingDay || (dayType == DayType.Conditional && punches.Count > 0);
                        break;
                }
            }

            WorkdayData workday;
            // Reloaded without date limits; the attendance check sets its own limits on this copy,
            // and the save uses its code.
            GetWorkday(workdayId, out workday);
            if (bRes && bIsWork)
            {
                bRes = CheckObligatoryAttendance(workday);
            }

            if (bRes)
            {
                // Saves the pieces, accruals, payroll log and the CIERRE row for this day.
                bRes = SaveClosureResult(workday, result);
            }

            for (int i = 0; bRes && i < punches.Count; ++i)
            {
                // Every punch is stamped with this value date and marked processed before it is
                // saved.
                punches[i].ValueDate = date;
                punches[i].Processed = true;

                // Only a connection error counts as failure; other save results are accepted.
                bRes = punches[i].SavePunch(m_dbManager, m_transaction, m_companyId, false) != CommonData.Enterprise.SavePunchResult.ConnectionError;
            }
            return bRes;

        }

        /// <summary>
        /// Zeroes every balance and clears Save, keeping the accrual ids loaded by LoadAccruals.
        /// </summary>
        private void CleanAccruals()
        {
            for (int i = 0; i < accruals.Count; ++i)
            {
                accruals[i].Time = 0;
                accruals[i].TimeAllowed = 0;
                accruals[i].Save = false;
                accruals[i].Occurrences = 0;
                accruals[i].OccurrencesAllowed = 0;
            }
        }

        /// <summary>
        /// Finds the event assumed for a day without punches from the employee's last event before
        /// date. An extensible event carries over; 0000, a non-extensible event or no history give
        /// the profile's no-punch event, or S004 when there is no profile. Returns false only on a
        /// lookup error.
        /// </summary>
        private bool GetNoPunchEventId(ExtendedEmployee curEmployee, DateTime date, ref string noPunchEventId)
        {
            LastMovementsManager lastMovementsManager = new LastMovementsManager(m_companyId, (PunchManager)m_punchManager);
            bool bRes = true;
            GetInfoResult result = lastMovementsManager.GetLastEvent(curEmployee.Code, date, m_transaction, out noPunchEventId);
            switch (result)
            {
                case GetInfoResult.Ok:
                    if (noPunchEventId == "0000" || !(m_punchManager.GetEvent(noPunchEventId).IsExtensible))
                    {
                        if (curEmployee.ProfileMiscellaneous != null)
                        {
                            noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
                        }
                        else
                        {
                            noPunchEventId = "S004";
                        }
                    }
                    break;
                case GetInfoResult.Error:
                    bRes = false;
                    break;
                case GetInfoResult.NoInfo:
                    if (curEmployee.ProfileMiscellaneous != null)
                    {
                        noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
                    }
                    else
                    {
                        noPunchEventId = "S004";
                    }
                    break;
            }
            
            return bRes;
        }

        private bool ProcessNoPunchDay(DayType workingDay, WorkdayData workday, string noPunchEventId, out ClosureResult result)
        {
            bool bRes = true;
            result = default(ClosureResult);

            // Working days, and any day whose no-punch event differs from the profile's, are
            // charged through ProccessNonHoliday; other days get an empty holiday result with zero
            // times.
            if (workingDay == DayType.WorkingDay ||
                noPunchEventId != ((ExtendedEmployee)m_curEmployee).ProfileMiscellaneous.NoPunchEvent)
            {
                DayInfo curDayInfo = default(DayInfo);
                bRes = m_calendarManager.GetDayInfo(m_logDate.ValueDate, m_curEmployee.Code, m_curEmployee.CalendarId, out curDayInfo);

                // A workday from the calendar overrides the given one, except an empty id or the
                // literal Hora.
                if (bRes && curDayInfo.WorkdayId != string.Empty && curDayInfo.WorkdayId != "Hora")
                {
                    bRes = GetWorkday(curDayInfo.WorkdayId, out workday);
                }
                
                if (bRes)
                {
                    bRes = ProccessNonHoliday(workingDay, workday, noPunchEventId, out result);
                }
            }
            else
            {
                result = new ClosureResult()
                {
                    HasPunches = false,
                    Code = string.Empty,
                    DayType = ClosureDayType.Holiday,
                    Month = m_logDate.Month,
                    Week = m_logDate.Week,
                    Year = m_logDate.Year,
                    ValueDate = m_logDate.ValueDateTime,
                    ExpectedTime = 0,
                    TotalTime = 0
                };
            }
            
            return bRes;
        }

        /// <summary>
        /// Charges a day without punches to the no-punch event across the workday's sessions, then
        /// settles the gap to the minimum with S003 for a shortfall or S005 for an excess.
        /// </summary>
        private bool ProccessNonHoliday(DayType workingDay, WorkdayData workday, string noPunchEventId, out ClosureResult result)
        {
            Event curEvent = m_punchManager.GetEvent(noPunchEventId);
            int eventTime;
            int totalTime = 0;
            int expectedTime = 0;

            workday.SetLimits(m_logDate.ValueDateTime);
            // Passes sum 1 and the session length: the first session counts one occurrence in the
            // event's accruals and records SessionTotal minutes as its piece.
            eventTime = CalculateEventTime(curEvent, workday.Session1.SessionStart, workday.Session1.SessionEnding, 1, workday.Session1.SessionTotal);
            bool bRes = eventTime != ERROR;
            totalTime += eventTime;
            if (bRes && workday.Session2.EntryTime != string.Empty)
            {
                // Sum 0 here, so a two-session day still counts a single occurrence.
                eventTime = CalculateEventTime(curEvent, workday.Session2.SessionStart, workday.Session2.SessionEnding, 0, workday.Session2.SessionTotal);
                bRes = eventTime != ERROR;
                totalTime += eventTime;
                eventTime = 0;
            }
            // Expected time is the workday total only on working days and only when the event does
            // not deduct from duty time.
            if (workingDay == DayType.WorkingDay && !curEvent.DeductsFromDutyTime)
            {
                expectedTime = workday.WorkdayTotalTime;
            }
            result = new ClosureResult()
            {
                HasPunches = false,
                Code = noPunchEventId,
                DayType = ClosureDayType.Event,
                Month = m_logDate.Month,
                Week = m_logDate.Week,
                Year = m_logDate.Year,
                ValueDate = m_logDate.ValueDateTime,
                ExpectedTime = expectedTime,
                TotalTime = curEvent.CountAsWork ? workday.WorkdayTotalTime : 0
            };
            if (workingDay == DayType.WorkingDay)
            {
                // The S003 or S005 piece spans from the first session's start to the last
                // session's end.
                DateTime endingTime = workday.HasTwoSessions ? workday.Session2.SessionEnding : workday.Session1.SessionEnding;
                // m_timeToDeduct already holds the session pieces just recorded when the event
                // deducts from duty time.
                int minimumTime = workday.WorkdayTotalTime - m_timeToDeduct;
                if (minimumTime < 0)
                {
                    minimumTime = 0;
                }
                // Example: total 480 with 60 deducted gives a minimum of 420. An event counting as
                // work gives TotalTime 480 > 420, so S005 records 60 minutes; a non-working event
                // gives 0 < 420, so S003 records 420 minus totalTime.
                if (result.TotalTime < minimumTime)
                {
                    Event minimumEvent = m_punchManager.GetEvent("S003");
                    eventTime = CalculateEventTime(minimumEvent, workday.Session1.SessionStart, endingTime, minimumTime - totalTime);
                    totalTime += eventTime;
                }
                else if (result.TotalTime > minimumTime)
                {
                    Event minimumEvent = m_punchManager.GetEvent("S005");
                    eventTime = CalculateEventTime(minimumEvent, workday.Session1.SessionStart, endingTime, result.TotalTime - minimumTime);
                    totalTime += eventTime;
                }
                bRes = eventTime != ERROR;
            }
            return bRes;
        }

        /// <summary>
        /// Closes a day with a single punch. If the workday justifies an entry event without exit
        /// and the punch carries an entry event, that event covers from the punch to the end of its
        /// session, plus all of the second session when the punch falls in the first. Otherwise the
        /// punch becomes a zero-length piece and only lateness is assessed. On non-holidays
        /// EndDayPunchesClosure then settles the minimum.
        /// </summary>
        private bool ProcessOnePunchDay(ISimplePunch punch, WorkdayData curWorkday, Event noPunchEvent, out ClosureResult result)
        {
            bool bRes = true;
            int eventTime = 0;
            int totalTime = 0;

            Event justificationEvent = m_punchManager.GetEvent(punch.EventId);

            var dayType = m_calendarManager.IsWorkingDay(m_curEmployee.Code, m_curEmployee.CalendarId, m_logDate.ValueDateTime);

            if (curWorkday.JustifyEntryEventIfNoExit && punch.EventId != "0000" && justificationEvent.EventType == EventType.Entry)
            {
                if (curWorkday.HasTwoSessions)
                {
                    // Punch in the first session: from the punch to its end, plus all of the
                    // second session.
                    if (punch.DateTime < curWorkday.Session1.SessionEnding)
                    {
                        eventTime = CalculateEventTime(justificationEvent, punch.DateTime, curWorkday.Session1.SessionEnding);
                        bRes = eventTime != ERROR;
                        totalTime = eventTime;
                        if (bRes)
                        {
                            eventTime = CalculateEventTime(justificationEvent, curWorkday.Session2.SessionStart, curWorkday.Session2.SessionEnding);
                            totalTime += eventTime;
                            bRes = eventTime != ERROR;
                        }
                    }
                    else
                    {
                        // Punch at or after the first session's end: from the punch to the end of
                        // the second session.
                        eventTime = CalculateEventTime(justificationEvent, punch.DateTime, curWorkday.Session2.SessionEnding);
                        bRes = eventTime != ERROR;
                    }
                }
                else
                {
                    // One session: only a punch before its end records time.
                    if (punch.DateTime < curWorkday.Session1.SessionEnding)
                    {
                        eventTime = CalculateEventTime(justificationEvent, punch.DateTime, curWorkday.Session1.SessionEnding);
                    }
                }
            }
            else
            {
                if (justificationEvent.EventType != EventType.Entry)
                {
                    Event noJustified = GetEvent("0000");
                }
                // A zero-length piece keeps the punch's event in the breakdown.
                eventTime = CalculateEventTime(justificationEvent, punch.DateTime, punch.DateTime);
                bRes = eventTime != ERROR;
                totalTime = eventTime;
                // Lateness is assessed on non-holidays, and on holidays only when the punch
                // carries a non-entry event other than 0000.
                if (dayType != DayType.Holiday || (justificationEvent.EventType != EventType.Entry && justificationEvent.Code != "0000"))
                {
                    Event curEvent;
                    GetLatenessEvent(noPunchEvent, curWorkday, punch, out curEvent);
                    bRes = LateEarlyEntry(punch.DateTime, curWorkday.Session1, curWorkday.JustifyIncidents, curEvent, ref totalTime);
                }
            }

            int expectedTime = 0;
            // Holidays keep an expected time of 0 and skip the end-of-day settlement.
            if (dayType != DayType.Holiday)
            {
                expectedTime = curWorkday.WorkdayTotalTime - m_timeToDeduct;
                if (expectedTime < 0)
                {
                    expectedTime = 0;
                }
                // Called without a last punch, so only controlled events, overflows and the
                // minimum are settled.
                bRes = EndDayPunchesClosure(null, curWorkday, ref totalTime);
            }

            result = new ClosureResult()
            {
                Code = curWorkday.Code,
                ExpectedTime = expectedTime,
                TotalTime = totalTime,
                DayType = ClosureDayType.Workday,
                HasPunches = true,
                Week = m_logDate.Week,
                Month = m_logDate.Month,
                Year = m_logDate.Year,
                ValueDate = m_logDate.ValueDateTime
            };

            return bRes;
        }

        /// <summary>
        /// Closes a day with two or more punches by walking entry and exit pairs. The first entry
        /// is checked for lateness, each gap between an exit and the next entry is charged to the
        /// exit's event or checked as lateness into the second session, and each pair becomes a
        /// piece with the entry's event. Breaks and terminal event rules rewrite the punches first.
        /// </summary>
        private bool ProcessDayPunches(List<ISimplePunch> punches, WorkdayData curWorkday, Event noPunchEvent, out ClosureResult result)
        {
            bool bRes;
            DayInfo dayInfo = new DayInfo();
            Utils.DayType day = Utils.DayType.Error;

            int totalTime = 0;
            DateTime processingDate;
            bool secondSession = false;

            processingDate = Conversor.StringToDate(m_logDate.ValueDate);
            // The day type comes from the calendar entry of the value date, not of the calendar
            // day of the punches.
            bRes = m_calendarManager.GetDayInfo(m_logDate.ValueDate, m_curEmployee.Code, m_curEmployee.CalendarId, out dayInfo);
            if (bRes)
            {
                day = m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
                bRes = day != Utils.DayType.Error;
            }

            if (bRes)
            {
                // Calendar breaks are searched before workday breaks, and terminal rules run after
                // both, using the value date's day type.
                bRes = m_breakFinder.SearchBreaks(punches, BreakType.CalendarBreak, dayInfo.DayTypeId);
            }
            if (bRes)
            {
                bRes = m_breakFinder.SearchBreaks(punches, BreakType.WorkdayBreak, dayInfo.DayTypeId);
            }
            if (bRes)
            {
                m_terminalEventManager.ModifyEvents(punches, dayInfo.DayTypeId);
            }

            // Stops at the first pair that fails.
            for (int i = 0; bRes && i < punches.Count; i += 2)
            {
                // Como si fuera un iterador:
                ISimplePunch entry = punches[i];
                ISimplePunch exit;

                // Comprongamos que no estamos en la última posición.
                if (i == punches.Count - 1)
                {
                    // An odd last punch pairs with itself, giving a zero-length piece.
                    exit = punches[i];
                }
                else
                {
                    exit = punches[i + 1];
                }

                // An exit event on an entry punch, or an entry event on an exit punch, is dropped
                // to 0000 on the punch itself.
                if (m_punchManager.GetEvent(entry.EventId).EventType == EventType.Exit)
                {
                    entry.EventId = "0000";
                }
                if (m_punchManager.GetEvent(exit.EventId).EventType == EventType.Entry)
                {
                    exit.EventId = "0000";
                }

                ISimplePunch lastExit = null;
                int eventTime = 0;
                Event curPunch = m_punchManager.GetEvent(entry.EventId);

                m_punchManager.GetEvent(exit.EventId);

                // Only the first pair is assessed for lateness from the session start.
                if (i == 0)
                {
                    // && binds tighter than ||: non-holiday, or an event that is neither an entry
                    // event nor 0000.
                    if (day != DayType.Holiday || curPunch.EventType != EventType.Entry && curPunch.Code != "0000")
                    {
                        Event lateEvent;
                        GetLatenessEvent(noPunchEvent, curWorkday, entry, out lateEvent);
                        // An entry up to the first session's latest end, or any entry on a
                        // one-session workday, is measured against session 1.
                        if(entry.DateTime <= curWorkday.Session1.SessionLatestEnding || !curWorkday.HasTwoSessions)
                        {
                            bRes = LateEarlyEntry(entry.DateTime, curWorkday.Session1, curWorkday.JustifyIncidents, lateEvent, ref totalTime);
                        } 
                        else
                        {
                            // Otherwise session 1 was missed: unless the event is plain lateness
                            // S002, all of session 1 is charged to it, and the entry is then
                            // measured against session 2.
                            if(lateEvent.Code != "S002")
                            {
                                bRes = LateEarlyEntry(curWorkday.Session1.SessionEnding, curWorkday.Session1, curWorkday.JustifyIncidents, lateEvent, ref totalTime);
                            }
                            bRes = LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, lateEvent, ref totalTime);
                        }
                        
                        if(curWorkday.JustifyIncidents)
                        {
                            // With JustifyIncidents, a first-session entry's pair is labelled 0000
                            // instead of its own event.
                            if (entry.DateTime <= curWorkday.Session1.SessionLatestEnding)
                            {
                                curPunch = m_punchManager.GetEvent("0000");
                            }
                        }
                    }
                }
                else
                {
                    // The previous punch is the exit that closes the last pair.
                    lastExit = punches[i - 1];
                    Event lastEvent = m_punchManager.GetEvent(lastExit.EventId);
                    // The previous exit carries an event that is neither an entry event nor 0000:
                    // the gap to this entry is charged to it.
                    if (lastEvent.EventType != EventType.Entry && lastEvent.Code != "0000")
                    {
                        // Same session, or an exit after session 1 ended: the gap itself, trimmed
                        // to session time when JustifyOnlyInsideSessionTime is set.
                        if (SameSession(curWorkday, lastExit.DateTime, entry.DateTime) || lastExit.DateTime >= curWorkday.Session1.SessionEnding)
                        {
                            DateTime start, end;
                            start = entry.DateTime;
                            end = lastExit.DateTime;

                            if(secondSession)
                            {
                                // In session 2, an entry after session 2's end is trimmed back to
                                // that end.
                                if(curWorkday.JustifyOnlyInsideSessionTime && entry.DateTime > curWorkday.Session2.SessionEnding)
                                {
                                    start = curWorkday.Session2.SessionEnding;
                                }
                            } 
                            else if (curWorkday.JustifyOnlyInsideSessionTime)
                            {
                                if (entry.DateTime > curWorkday.Session1.SessionEnding)
                                {
                                    start = curWorkday.Session1.SessionEnding;
                                    // If the entry is also past session 2's start, the piece
                                    // instead runs from session 2's start to the entry.
                                    if(curWorkday.HasTwoSessions && entry.DateTime > curWorkday.Session2.SessionStart)
                                    {
                                        end = curWorkday.Session2.SessionStart;
                                        start = entry.DateTime;
                                    }
                                }
                            }                            

                            // end holds the exit side and start the entry side; the piece is
                            // recorded only when they are in order.
                            if (end <= start)
                            {
                                eventTime = CalculateEventTime(lastEvent, end, start);
                                totalTime += eventTime;
                                bRes = eventTime != ERROR;
                            }
                        }
                        else
                        {
                            // Exit and entry in different sessions: charge from the exit to
                            // session 1's end when the exit precedes session 1's exit time on its
                            // date.
                            if (lastExit.DateTime < Conversor.StringToDateTime(Conversor.DateToString(curWorkday.Session1.SessionEnding), curWorkday.Session1.ExitTime))
                            {
                                eventTime = CalculateEventTime(lastEvent, lastExit.DateTime, curWorkday.Session1.SessionEnding);
                            }
                            bRes = eventTime != ERROR;

                            if (bRes && curWorkday.HasTwoSessions)
                            {
                                // Ahora vemos cuanto tarda en el segundo.
                                if (entry.DateTime >= curWorkday.Session2.SessionStart)
                                {
                                    Event curEvent2;
                                    GetLatenessEvent(m_punchManager.GetEvent("S004"), curWorkday, entry, out curEvent2);
                                    totalTime += eventTime;
                                    // The entry into session 2 is assessed for lateness with S004
                                    // as the reference event.
                                    bRes = LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, curEvent2, ref totalTime);
                                }
                            }
                        }
                    }
                    else if (lastEvent.Code == "0000")
                    {
                        bRes = eventTime != ERROR;

                        // After a plain 0000 exit, an entry past session 1's end is checked for
                        // lateness into session 2, before session 2 is flagged.
                        if (!secondSession)
                        {
                            if (curWorkday.HasTwoSessions)
                            {
                                if (curWorkday.Session1.SessionEnding < entry.DateTime)
                                {
                                    if (day != DayType.Holiday || curPunch.EventType != EventType.Entry && curPunch.Code != "0000")
                                    {
                                        Event miss_time;
                                        GetLatenessEvent(m_punchManager.GetEvent("S004"), curWorkday, entry, out miss_time);
                                        bRes = LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, miss_time, ref totalTime);
                                    }
                                }
                            }
                        }
                    }
                }
                // Varías sesiones.
                secondSession = (curWorkday.HasTwoSessions && (entry.DateTime >= curWorkday.Session2.SessionStart
                    || exit.DateTime >= curWorkday.Session2.SessionStart));
                if (bRes)
                {
                    // Only entry, mixed or 0000 events label a worked pair; any other event is
                    // replaced by 0000.
                    if (curPunch.EventType != EventType.Entry && curPunch.EventType != EventType.Mixed && curPunch.Code != "0000")
                    {
                        curPunch = m_punchManager.GetEvent("0000");
                    }

                    // The worked piece runs from entry to exit, or has zero length for an odd last
                    // punch.
                    eventTime = CalculateEventTime(curPunch, entry.DateTime, exit.DateTime);
                    bRes = eventTime != ERROR;
                    totalTime += eventTime;

                }
            }
            ISimplePunch lastPunch;
            if (bRes)
            {
                // With an even count the last punch is the final exit and its event is checked by
                // CheckLastExit; with an odd count there is no exit to check.
                lastPunch = punches.Count % 2 == 0 ? punches[punches.Count - 1] : null;
                bRes = EndDayPunchesClosure(lastPunch, curWorkday, ref totalTime);
            }

            int expectedTime = 0;
            // Holidays keep an expected time of 0.
            if (day != DayType.Holiday)
            {
                expectedTime = curWorkday.WorkdayTotalTime - m_timeToDeduct;
                if (expectedTime < 0)
                {
                    expectedTime = 0;
                }
            }
            result = new ClosureResult()
            {
                Code = curWorkday.Code,
                ExpectedTime = expectedTime,
                TotalTime = totalTime,
                DayType = ClosureDayType.Workday,
                HasPunches = true,
                Week = m_logDate.Week,
                Month = m_logDate.Month,
                Year = m_logDate.Year,
                ValueDate = m_logDate.ValueDateTime
            };
            return bRes;
        }

        /// <summary>
        /// Charges the final exit's event for the rest of the workday: from the exit to session 1's
        /// end and, on two-session workdays, from the exit to session 2's end when it falls inside
        /// session 2, or all of session 2 when the exit came before it and
        /// JustifyOnlyInsideSessionTime is set. Entry events and 0000 charge nothing.
        /// </summary>
        private bool CheckLastExit(WorkdayData curWorkday, ISimplePunch lastExit, ref int totalTime)
        {
            bool bRes = true;
            int eventTime = 0;
            Event incident = m_punchManager.GetEvent(lastExit.EventId);

            if (incident.EventType == EventType.Entry || incident.Code == "0000")
            {
                return true;
            }

            // An exit before session 1 ends charges the rest of that session.
            if (lastExit.DateTime < curWorkday.Session1.SessionEnding)
            {
                eventTime = CalculateEventTime(incident, lastExit.DateTime, curWorkday.Session1.SessionEnding);
            }
            if (eventTime != ERROR)
            {
                totalTime = totalTime + eventTime;
            }
            else
            {
                bRes = false;
            }

            if (curWorkday.HasTwoSessions)
            {
                if (bRes && lastExit.DateTime < curWorkday.Session2.SessionEnding)
                {
                    // An exit inside session 2 charges the rest of it.
                    if (lastExit.DateTime >= curWorkday.Session2.SessionStart && lastExit.DateTime < curWorkday.Session2.SessionEnding)
                    {
                        eventTime = CalculateEventTime(incident, lastExit.DateTime, curWorkday.Session2.SessionEnding);
                        if (eventTime != ERROR)
                        {
                            totalTime = totalTime + eventTime;
                        }
                        else
                        {
                            bRes = false;
                        }
                    }
                    else if (lastExit.DateTime <= curWorkday.Session2.SessionStart && curWorkday.JustifyOnlyInsideSessionTime)
                    {
                        eventTime = CalculateEventTime(incident, curWorkday.Session2.SessionStart, curWorkday.Session2.SessionEnding);
                        if (eventTime != ERROR)
                        {
                            totalTime = totalTime + eventTime;
                        }
                        else
                        {
                            bRes = false;
                        }
                    }
                }
            }

            return bRes;
        }

        /// <summary>
        /// Settles the allowed-time rules at day end. A More rule whose Total exceeds Time records
        /// its EventToUpdate for the excess. A Less rule short of Time records EventToUpdate for
        /// the shortfall when the controlled event occurred or ForceMinimum is set, plus a non-work
        /// piece of the controlled event when it did not occur. Each Total is reset to 0.
        /// </summary>
        private int ControlledEventsLog(DateTime start, DateTime ending)
        {
            bool bError = false;
            Event controlledEvent;
            int eventTime;
            int timeToUpdate = 0;

            for (int i = 0; i < eventTimes.Count; ++i)
            {
                if (eventTimes[i].Mode == Handles.More)
                {
                    if (eventTimes[i].Time < eventTimes[i].Total)
                    {
                        controlledEvent = m_punchManager.GetEvent(eventTimes[i].EventToUpdate);
                        // The excess piece spans the whole workday with a fixed minute count.
                        eventTime = CalculateEventTime(controlledEvent, start, ending, eventTimes[i].Total - eventTimes[i].Time);
                        bError = eventTime == ERROR;

                        if(!eventTimes[i].UseRealTime)
                        {
                            // Costs are reduced by the excess; for example Time 60 and Total 90
                            // pass −30.
                            m_payrollManager.UpdateCosts(eventTimes[i].Time - eventTimes[i].Total);
                        }
                    }
                }
                else
                {
                    if (eventTimes[i].Time > eventTimes[i].Total)
                    {
                        // A Less rule whose controlled event never occurred is settled only when
                        // ForceMinimum is set.
                        if (eventTimes[i].Total != 0 || eventTimes[i].ForceMinimum)
                        {
                            controlledEvent = m_punchManager.GetEvent(eventTimes[i].EventToUpdate);

                            if (!eventTimes[i].UseRealTime)
                            {
                                // A Less shortfall returns Total − Time, which is negative: Total
                                // 40 and Time 60 give −20, and EndDayPunchesClosure adds it to
                                // totalTime.
                                timeToUpdate = eventTimes[i].Total - eventTimes[i].Time;
                            }
                            m_payrollManager.UpdateCosts(eventTimes[i].UseRealTime ? 0 : timeToUpdate);
                            // The shortfall piece spans the whole workday with a fixed minute
                            // count.
                            eventTime = CalculateEventTime(controlledEvent, start, ending, 1, eventTimes[i].Time - eventTimes[i].Total);
                            bError = eventTime == ERROR;
                            if (!bError && eventTimes[i].Total == 0 && eventTimes[i].ForceMinimum && !eventTimes[i].UseRealTime)
                            {
                                // Solo se ejecuta en caso de que la incidencia controlada no tenga fichajes y se force el mínimo.
                                controlledEvent = m_punchManager.GetEvent(eventTimes[i].ControlledEvent);
                                // CountAsWork is cleared on the event object returned by GetEvent
                                // before the piece is recorded.
                                controlledEvent.CountAsWork = false;
                                CalculateEventTime(controlledEvent, start, ending, 1, eventTimes[i].Time - eventTimes[i].Total);

                                bError = eventTime == ERROR;
                            }
                        }
                    }
                }
                // Reset so the next day's rules start from zero.
                eventTimes[i].Total = 0;
            }

            return bError ? ERROR : timeToUpdate;
        }

        /// <summary>
        /// Finishes a day with punches: the last exit's event, the controlled-event settlement
        /// (skipped on holidays unless the workday forces minimums), session overflow trimming,
        /// then adding each paid piece to totalTime and recording S003 for any shortfall to the
        /// minimum or S005 for any excess.
        /// </summary>
        private bool EndDayPunchesClosure(ISimplePunch lastPunch, WorkdayData curWorkday, ref int totalTime)
        {
            int totalTime2 = 0;
            Utils.DayType dayType;
            bool bRes = true;

            dayType = m_calendarManager.IsWorkingDay(m_curEmployee.Code, m_curEmployee.CalendarId, m_logDate.ValueDateTime);

            // Skipped when there is no final exit or it carries no event.
            if (lastPunch != null && lastPunch.EventId != "0000")
            {
                bRes = CheckLastExit(curWorkday, lastPunch, ref totalTime);
            }

            if (bRes)
            {
                if (dayType != DayType.Holiday || curWorkday.ForceMinimumTimeOnHolidays)
                {
                    // Controlled-event pieces span the whole workday, from the first session's
                    // start to the last session's end.
                    totalTime2 = ControlledEventsLog(curWorkday.Session1.SessionStart,
                        curWorkday.HasTwoSessions ? curWorkday.Session2.SessionEnding : curWorkday.Session1.SessionEnding);

                    bRes = totalTime2 != ERROR;
                    totalTime = totalTime + totalTime2;
                }
            }

            if (bRes)
            {
                Event mustBeTime;

                // Administramos el tiempo que consta como trabajo y el mínimo de la jornada.
                DateTime sessionEnding = curWorkday.HasTwoSessions ? curWorkday.Session2.SessionEnding : curWorkday.Session1.SessionEnding;

                // Must precede the sum below, since it trims the pieces and recomputes
                // m_timeToDeduct used for the minimum.
                CheckOverflows(curWorkday);
                // Worked minutes enter the total here: CalculateEventTime returns 0 and keeps the
                // minutes only in its pieces, so the sum of pieces counting as work is the day's
                // worked time.
                totalTime = totalTime + m_closureBreakdown.Where(paidPiece => paidPiece.Incident.CountAsWork).Select(paidPiece => paidPiece.EventTime).Sum();

                if(totalTime < 0)
                {
                    totalTime = 0;
                }
                int minimumTime;
                // Holidays have no minimum; otherwise it is the workday total minus deducted time,
                // kept at 0 or above. Example: 480 with 30 deducted gives 450, so 400 worked
                // records 50 minutes of S003 and 500 worked records 50 of S005.
                if (dayType == DayType.Holiday)
                {
                    minimumTime = 0;
                }
                else
                {
                    minimumTime = curWorkday.WorkdayTotalTime - m_timeToDeduct;
                }
                if (minimumTime < 0)
                {
                    minimumTime = 0;
                }

                if (totalTime < minimumTime)
                {
                    mustBeTime = m_punchManager.GetEvent("S003");
                    totalTime2 = CalculateEventTime(mustBeTime, curWorkday.Session1.SessionStart, sessionEnding, minimumTime - totalTime);
                    totalTime = totalTime + totalTime2;
                }
                else if (totalTime > minimumTime)
                {
                    mustBeTime = m_punchManager.GetEvent("S005");
                    totalTime2 = CalculateEventTime(mustBeTime, curWorkday.Session1.SessionStart, sessionEnding, totalTime - minimumTime);
                    totalTime += totalTime2;
                }
                bRes = totalTime2 != ERROR;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the day: breakdown pieces with their accruals and costs, then the CIERRE row,
        /// then each accrual marked Save, then the payroll log, all inside the transaction and
        /// stopping at the first failure.
        /// </summary>
        private bool SaveClosureResult(WorkdayData workday, ClosureResult processResult)
        {
            bool bRes;
            string[] fieldsName;
            string[] fieldsValue;
            DayType dayType = DayType.Error;

            fieldsName = new string[] { "IdEmpleado",
                                        "Fecha",
                                        "Incidencia", 
                                        "Total", 
                                        "TipoDia",
                                        "Semana",
                                        "Mes",
                                        "Anho",
                                        "HorasEstandar",
                                        "IdUbicacion",
                                        "IdCentro" };

            DayInfo dayInfo = default(DayInfo);
            bRes = m_calendarManager.GetDayInfo(m_logDate.ValueDate, m_curEmployee.Code, m_curEmployee.CalendarId, out dayInfo);
            if (bRes)
            {
                // Pieces are saved first because saving them adds their minutes to the accruals
                // written below.
                bRes = SaveAccrualBreakdown();
            }
            
            if (bRes)
            {
                // A day type the calendar cannot classify fails the save.
                dayType = m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
                bRes = dayType != DayType.Error;
            }
            
            string dayTypeString = "D";
            switch (processResult.DayType)
            {
                case ClosureDayType.Event:
                    dayTypeString = "I";
                    break;
                case ClosureDayType.Holiday:
                    dayTypeString = "D";
                    break;
                case ClosureDayType.Workday:
                    dayTypeString = "H" + dayInfo.DayTypeId;
                    break;
                default:
                    break;
            }

            // Values follow the order of fieldsName one by one.
            fieldsValue = new string[]{m_curEmployee.Code,
                                        m_logDate.ValueDate,
                                        processResult.Code,
                                        processResult.TotalTime.ToString(),
                                        dayTypeString,
                                        processResult.Week.ToString(),
                                        processResult.Month.ToString(),
                                        processResult.Year.ToString(),
                                        processResult.ExpectedTime.ToString(),
                                        m_curEmployee.DepartmentId,
                                        m_curEmployee.CenterId
            };

            // Metemos el cierre en su tabla.
            bRes = bRes && m_transaction.TransactionSave("CIERRE" + m_companyId, fieldsName, fieldsValue);


            string[] fieldsNameAcc;
            fieldsNameAcc = new string[] { "IdCierre",
                                            "IdEmpleado",
                                            "Fecha",
                                            "IdAcumulador",
                                            "TotalTiempo",
                                            "TotalVeces",
                                            "Semana",
                                            "Mes",
                                            "Anho" };
            // Metemos los acumuladores.
            for (int i = 0; bRes && i < accruals.Count; ++i)
            {
                // Only accruals touched by this day's events are written.
                if (accruals[i].Save)
                {
                    // The row id is a hash of employee, value date, accrual id and period, so the
                    // same accrual on the same day always hashes to the same id.
                    string cierre = Encryption.Hash(m_curEmployee.Code + m_logDate.ValueDate + accruals[i].AccrualId
                        + m_logDate.Week.ToString() + m_logDate.Month.ToString() + m_logDate.Year.ToString());

                    fieldsValue = new string[]{cierre,
                                                m_curEmployee.Code,
                                                m_logDate.ValueDate,
                                                accruals[i].AccrualId,
                                                accruals[i].Time.ToString(),
                                                accruals[i].Occurrences.ToString(),
                                                m_logDate.Week.ToString(),
                                                m_logDate.Month.ToString(),
                                                m_logDate.Year.ToString()};

                    bRes = m_transaction.TransactionSave("CIERRE_ACUMULADORES" + m_companyId, fieldsNameAcc, fieldsValue);
                }
            }

            // Guardamos el cierre de los costes.
            if (bRes)
            {
                // The payroll log is saved last, after the costs of the pieces have been computed.
                bRes = m_payrollManager.SavePayrollLog(m_transaction);
            }


            return bRes;
        }

        /// <summary>
        /// Picks the event that justifies lateness. The calendar-driven no-punch event is used when
        /// the workday asks for it, the punch has no event and that event is not S004. Otherwise
        /// the punch's own event is used, unless it is 0000 or an entry event, or the workday does
        /// not justify incidents, in which case plain lateness S002.
        /// </summary>
        private void GetLatenessEvent(Event noPunchEvent, WorkdayData curWorkday, ISimplePunch entry, out Event latenessEvent)
        {
            if (curWorkday.JustifyLateEntryCalendar && entry.EventId == "0000" && noPunchEvent.Code != "S004")
            {
                latenessEvent = noPunchEvent;
                return;
            }

            latenessEvent = m_punchManager.GetEvent(entry.EventId);

            if (entry.EventId == "0000" ||
                latenessEvent.EventType == EventType.Entry ||
                !curWorkday.JustifyIncidents)
            {
                latenessEvent = m_punchManager.GetEvent("S002");
            }
        }

        /// <summary>
        /// Records the gap between the session start and an entry. A late entry, or a justified
        /// event after the start, is charged from SessionStart, or from SessionEarliestStart when
        /// justifying from the start; an entry only past the earliest start is charged from there
        /// for a justified event; an entry before the earliest start records S001 up to the start.
        /// Example: start 09:00, latest start 09:10 and an 09:25 entry with S002 record 25 minutes
        /// of S002.
        /// </summary>
        private bool LateEarlyEntry(DateTime entry, Session session, bool justifyEventFromStart, Event latenessEvent,
                                            ref int workTime)
        {
            int eventTime = 0;
            if (session.SessionLatestStart < entry ||
                (justifyEventFromStart && session.SessionEarliestStart < entry) ||
                (latenessEvent.Code != "S002" && session.SessionStart < entry))
            {
                // Past the latest start, or a justified event after the start: the piece ends at
                // the entry.
                if (session.SessionLatestStart < entry || (latenessEvent.Code != "S002" && entry > session.SessionStart))
                {
                    DateTime lateEarlyStart = session.SessionStart;
                    if (latenessEvent.Code != "S002")
                    {
                        if (justifyEventFromStart)
                        {
                            lateEarlyStart = session.SessionEarliestStart;
                        }
                    }
                    eventTime = CalculateEventTime(latenessEvent, lateEarlyStart, entry);
                }
                else if (session.SessionEarliestStart < entry)
                {
                    if (justifyEventFromStart)
                    {
                        if (latenessEvent.Code != "S002")
                        {
                            eventTime = CalculateEventTime(latenessEvent, session.SessionEarliestStart, entry);
                        }
                    }
                }
                // Only events counting as work add their returned value to workTime.
                if (latenessEvent.CountAsWork)
                {
                    workTime = workTime + eventTime;
                }
            }
            else if (session.SessionEarliestStart > entry)
            {
                // Early arrival before the earliest start is recorded as S001 up to the session
                // start.
                eventTime = CalculateEventTime(m_punchManager.GetEvent("S001"), entry, session.SessionStart);
            }

            return eventTime != ERROR;
        }

        /// <summary>
        /// With JustifySessionTime, trims paid or deducting pieces so no session holds more than
        /// its length, then recomputes m_timeToDeduct as the minutes of every deducting piece after
        /// the trimming.
        /// </summary>
        private void CheckOverflows(WorkdayData workday)
        {
            // Sorted by start time so the first and last pieces of each session are found by
            // position.
            IEnumerable<ClosureBreakdown> accuredIncidents = m_closureBreakdown.Where(
                    eventPiece => eventPiece.Incident.CountAsWork || eventPiece.Incident.DeductsFromDutyTime).OrderBy(eventPiece => eventPiece.StartTime);

            if(accuredIncidents.Count() > 0 && workday.JustifySessionTime)
            {
                CheckSessionTimeOverflow(workday.Session1, accuredIncidents);
                if (workday.HasTwoSessions)
                {
                    CheckSessionTimeOverflow(workday.Session2, accuredIncidents);
                }
            }
            IEnumerable<ClosureBreakdown> timeToDeductEvents = m_closureBreakdown.Where(
                    eventPiece => eventPiece.Incident.DeductsFromDutyTime).OrderBy(eventPiece => eventPiece.StartTime);

            // Replaces the running value CalculateEventTime built up, so overflow trimming also
            // shrinks the deduction.
            m_timeToDeduct = timeToDeductEvents.Sum(x => x.EventTime);
        }

        /// <summary>
        /// Saves each piece in order; after the first failure the &amp;&amp; short-circuits, so
        /// later pieces are neither costed nor saved.
        /// </summary>
        private bool SaveAccrualBreakdown()
        {
            bool res = true;
            m_closureBreakdown.ForEach(x => res = res && CalculatePayrollAndSaveAccruals(x, m_transaction, m_companyId));
            return res;
        }
        /// <summary>
        /// For one piece: adds its minutes to the event's accruals, with the occurrence already
        /// counted when the piece was created; prices it when it counts as work; then saves it.
        /// </summary>
        private bool CalculatePayrollAndSaveAccruals(ClosureBreakdown closureBreakdown, IDB transaction, string companyId)
        {
            bool bRes;
            if (closureBreakdown.Incident.CreateLog)
            {
                for (int i = 0; i < closureBreakdown.Incident.Accruals.Count; ++i)
                {
                    CalculateAccruals(closureBreakdown.Incident.Accruals[i].Code, closureBreakdown.Incident.Accruals[i].Operation,
                                        closureBreakdown.EventTime, 0);
                }
            }

            if (closureBreakdown.Incident.CountAsWork)
            {
                double dPrize = m_payrollManager.CalculateCosts(closureBreakdown.StartTime.TimeOfDay, closureBreakdown.EndTime.TimeOfDay,
                    closureBreakdown.StartTime, closureBreakdown.EventTime);

                string strDecimalSep;
                string strDecimalMils;
                if (transaction.GetNumericSeparators(out strDecimalSep, out strDecimalMils))
                {
                    // Formatted with two decimals, replacing the transaction's second separator by
                    // its first. When the separators cannot be read, Prize keeps its 0.
                    closureBreakdown.Prize = dPrize.ToString("###0.00").Replace(strDecimalMils, strDecimalSep).ToString();
                }
            }

            bRes = closureBreakdown.Save(transaction, companyId);
            return bRes;
        }
        /// <summary>
        /// When the pieces overlapping a session add up to more than SessionTotal, the excess is
        /// cut from the first piece's start if it has an event, or else from the last piece's end.
        /// Example: SessionTotal 240 with pieces summing 250 and a first piece from 08:00 moves its
        /// start to 08:10 and recomputes its minutes; a new start outside the earliest-to-latest
        /// start range snaps back to SessionStart.
        /// </summary>
        private void CheckSessionTimeOverflow(Session session, IEnumerable<ClosureBreakdown> paidEvents)
        {
            if (!session.Workday.JustifySessionTime
                || paidEvents.Count() == 0)
                return;

            ClosureBreakdown first = paidEvents.First();
            ClosureBreakdown last = paidEvents.Last();

            int accruedTimeThisSession = 0;
            // A piece belongs to the session when it overlaps the span from the earliest start to
            // the latest end.
            IEnumerable<ClosureBreakdown> eventsThisSession = paidEvents.Where(
                eventPiece => eventPiece.EndTime > session.SessionEarliestStart && eventPiece.StartTime < session.SessionLatestEnding);
            foreach (ClosureBreakdown event_piece in eventsThisSession)
            {
                accruedTimeThisSession = accruedTimeThisSession + event_piece.EventTime;
            }

            if (accruedTimeThisSession > session.SessionTotal)
            {
                first = eventsThisSession.First();
                last = eventsThisSession.Last();
                if (first.Incident.Code != "0000")
                {
                    DateTime newDate = first.StartTime.AddMinutes(accruedTimeThisSession - session.SessionTotal);
                    if (newDate < session.SessionEarliestStart)
                    {
                        newDate = session.SessionStart;
                    }                    
                    if (newDate > session.SessionLatestStart)
                    {
                        newDate = session.SessionStart;
                    }
                    first.StartTime = newDate;
                    first.EventTime = DeductTimeIgnoringSeconds(first.EndTime, first.StartTime);
                }
                else if (last.Incident.Code != "0000")
                {
                    // The end moves back by the excess; outside the earliest-to-latest end range
                    // it snaps to SessionEnding.
                    DateTime newDate = last.EndTime.AddMinutes(session.SessionTotal - accruedTimeThisSession);
                    if (newDate < session.SessionEarliestEnding)
                    {
                        newDate = session.SessionEnding;
                    }
                    if (newDate > session.SessionLatestEnding)
                    {
                        newDate = session.SessionEnding;
                    }
                    last.EndTime = newDate;
                    last.EventTime = DeductTimeIgnoringSeconds(last.EndTime, last.StartTime);
                }
            }
        }

        /// <summary>
        /// Whole minutes between two times after dropping their seconds, counted by clock minute.
        /// Example: 10:05:50 minus 09:59:10 becomes 10:05 − 09:59 = 6. The result is negative when
        /// the first time is earlier.
        /// </summary>
        private int DeductTimeIgnoringSeconds(DateTime firstItem, DateTime secondItem)
        {
            firstItem = firstItem.AddSeconds(-firstItem.Second);
            secondItem = secondItem.AddSeconds(-secondItem.Second);
            return (int)(firstItem - secondItem).TotalMinutes;
        }

        /// <summary>
        /// Records a piece with fixed minutes and counts one occurrence.
        /// </summary>
        private int CalculateEventTime(Event incident, DateTime start, DateTime ending, int eventTime)
        {
            return CalculateEventTime(incident, start, ending, 1, eventTime);
        }

        private int CalculateEventTime(Event incident, DateTime start, DateTime ending)
        {
            // -1 asks for the minutes to be measured from start to ending.
            return CalculateEventTime(incident, start, ending, 1, -1);
        }
        /// <summary>
        /// Calcula el tiempo, imputa la incidencia y lo guarda en la lista.
        /// </summary>
        /// <param name="incident">Incidencia a calcular.</param>
        /// <param name="start">Inicio de la incidencia.</param>
        /// <param name="ending">Fin de la incidencia.</param>
        /// <param name="sum">Cuanto se debe sumar, suele ser -1 o +1.</param>
        /// <param name="eventTime">Tiempo de la incidencia.</param>
        /// <returns>Retorna <see langword="ERROR"/> si se produjo un error, 0 si no.</returns>
        private int CalculateEventTime(Event incident, DateTime start, DateTime ending, int sum, int eventTime)
        {
            double timeFull;
            int eventTime2 = 0;
            bool res = true;
            bool maximumEqualEventTime = false;

            // A negative eventTime means measure: whole minutes from start to ending, so 09:00 to
            // 09:25 records 25.
            if (eventTime < 0)
            {
                timeFull = DeductTimeIgnoringSeconds(ending, start);
                eventTime = (int)timeFull;
            }
            else
            {
                timeFull = eventTime;
                maximumEqualEventTime = true;
            }
            
            // Utiliza e imputa las bolsas de tiempo.
            if (incident.CreateLog)
            {
                // Counts occurrences only, with a total of 0; the minutes reach the accruals when
                // the piece is saved.
                for (int i = 0; i < incident.Accruals.Count; ++i)
                {
                    CalculateAccruals(incident.Accruals[i].Code, incident.Accruals[i].Operation, 0, sum);
                }
            }

            if (incident.DeductsFromDutyTime)
            {
                // Deducting events raise the minutes taken off the expected time, counted before
                // any allowed-time rewrite.
                m_timeToDeduct += eventTime;
            }

            // Allowed-time rules may rewrite eventTime before the piece is stored.
            maximumEqualEventTime = GetControlledEvents(incident.Code, ref eventTime) ? true : maximumEqualEventTime;
            if (res)
            {
                // Stores the minutes in the day's breakdown; the value returned to callers is 0,
                // so their running totals leave these minutes out until EndDayPunchesClosure sums
                // the pieces.
                m_closureBreakdown.Add(new ClosureBreakdown
                {
                    EmployeeId = m_curEmployee.Code,
                    LogDate = m_logDate,
                    StartTime = start,
                    EndTime = ending,
                    Incident = incident,
                    EventTime = eventTime,
                    Prize = "0"
                });
            }

            if (!res)
            {
                eventTime2 = ERROR;
            }

            return eventTime2;
        }
        /// <summary>
        /// Calcula las incidencias y añade el coste concreto.
        /// </summary>
        /// <param name="accrualId">Id de la incidencia.</param>
        /// <param name="method">Método de imputación de la incidencia.</param>
        /// <param name="total">Tiempo a imputar.</param>
        /// <param name="sum">Veces a imputar.</param>
        private void CalculateAccruals(string accrualId, AccrualOperations method, int total, int sum)
        {
            // Every accrual with this id is updated; Save is set on a match even for a method
            // outside these cases.
            for (int i = 0; i < accruals.Count; ++i)
            {
                if (accruals[i].AccrualId == accrualId)
                {
                    switch (method)
                    {
                        // Sumar tiempo y sumar número.
                        case AccrualOperations.SumTimeSumTimes:
                        //En el caso de que solo se sume el tiempo o solo las veces.
                        case AccrualOperations.SumTimeOnly:
                        case AccrualOperations.SumTimesOnly:
                            // En todos los demás modos de calcular los costos aumentamos las horas.
                            if (method != AccrualOperations.SumTimesOnly)
                            {
                                accruals[i].Time += total;
                            }
                            // En todos los demás modos aumentamos las veces.
                            if (method != AccrualOperations.SumTimeOnly)
                            {
                                accruals[i].Occurrences += sum;
                            }
                            break;

                        // Restar tiempo y restar número.
                        case AccrualOperations.SubTimeSubTimes:
                        // Restar tiempo y número.
                        case AccrualOperations.SubTimeOnly:
                        case AccrualOperations.SubTimesOnly:
                            // En todos los demás modos de calcular los costos disminuimos las horas.
                            if (method != AccrualOperations.SubTimesOnly)
                            {
                                accruals[i].Time -= total;
                            }
                            // En todos los demás modos disminuimos las veces.
                            if (method != AccrualOperations.SubTimeOnly)
                            {
                                accruals[i].Occurrences -= sum;
                            }
                            break;
                    }
                    // Marks the accrual for writing even when the change was zero, as with the
                    // time-only call from CalculateEventTime.
                    accruals[i].Save = true;
                }
            }
        }
        /// <summary>
        /// Si está en la misma sesión.
        /// </summary>
        /// <param name="curWorkday"></param>
        /// <param name="lastExit"></param>
        /// <param name="entryTime"></param>
        /// <returns></returns>
        private bool SameSession(WorkdayData curWorkday, DateTime lastExit, DateTime entryTime)
        {
            // One session: any two times belong together.
            if (!curWorkday.HasTwoSessions)
            {
                return true;
            }

            DateTime realStart = curWorkday.Session2.SessionEarliestStart;
            // A session 2 earliest start that falls after its start belongs to the previous day,
            // so it is moved back one day.
            if(realStart > curWorkday.Session2.SessionStart)
            {
                realStart = realStart.AddDays(-1);
            }

            // An entry in session 2 belongs to the same session only if the exit was also after
            // that start; an entry before it always does.
            if (entryTime >= realStart)
            {
                return realStart < lastExit;
            }
            return true;
        }

        /// <summary>
        /// Returns the period data for a date, cached per date in m_closureDates. Week and value
        /// date are set again on every call, on the cached object as well.
        /// </summary>
        protected override bool GetLogDate(DateTime date, out ClosureDate logDate)
        {
            string monthDay = date.ToString("MMdd");

            bool bRes = true;
            if (!m_closureDates.TryGetValue(date.ToDatabaseString(), out logDate))
            {
                logDate = new ClosureDate();

                string strMonth = "01";
                Utils.CalendarManager calendarManager = new CalendarManager(m_companyId);

                // The calendar decides which month period the day belongs to.
                bRes = calendarManager.GetMonthPeriod(ref strMonth, date.ToString("MM"), date.ToString("dd"));

                logDate.Month = Conversor.StringToInt(strMonth);

                // At year edges the period month can differ from the calendar month: a January day
                // in period 12 belongs to the previous year, and a December day in period 1 to the
                // next.
                if (logDate.Month == 12 && date.Month == 1)
                {
                    logDate.Year = date.Year - 1;
                }
                else if (logDate.Month == 1 && date.Month == 12)
                {
                    logDate.Year = date.Year + 1;
                }
                else
                {
                    logDate.Year = date.Year;
                }
                m_closureDates.Add(date.ToDatabaseString(), logDate);
            }
            logDate.Week = CalendarFunctions.GetYearWeek(date);
            logDate.ValueDate = Conversor.DateToString(date);
            return bRes;
        }

        private bool CheckObligatoryAttendance(WorkdayData curWorkday)
        {
            // No obligatory event, or 0000, means there is nothing to check.
            if (string.IsNullOrEmpty(curWorkday.ObligatoryIncidentId) || curWorkday.ObligatoryIncidentId == "0000")
            {
                return true;
            }
            else
            {
                // Charges the workday's obligatory event for slot time not covered by pieces that
                // count as work: gaps between paid pieces, the part of each slot before the first
                // paid piece and the part after the last.
                int time = 0;
                bool bRes = true;
                Event curEvent;
                DateTime eventStart = DateTime.MinValue;
                DateTime eventEnding = DateTime.MinValue;
                DateTime lastEvent = DateTime.MaxValue;
                DateTime obligFromDate1, obligToDate1, obligFromDate2, obligToDate2;
                bool session1Overflow = false;
                bool session2Overflow = false;

                curWorkday.SetLimits(m_logDate.ValueDateTime);
                curEvent = m_punchManager.GetEvent(curWorkday.ObligatoryIncidentId);

                GetObligatorySlots(curWorkday, out obligFromDate1, out obligToDate1, out obligFromDate2, out obligToDate2);
                // A session without a slot is treated as already covered.
                session1Overflow = obligFromDate1 == DateTime.MinValue;

                // Paid pieces are walked in the order they were recorded, which follows the
                // punches.
                List<ClosureBreakdown> eventBreakdown = m_closureBreakdown.FindAll(x => x.Incident.CountAsWork).ToList();

                for (int i = 0; i < eventBreakdown.Count && bRes != false; ++i)
                {
                    eventStart = eventBreakdown[i].StartTime;
                    eventEnding = eventBreakdown[i].EndTime;
                    // A piece that starts where the previous one ended is contiguous and leaves no
                    // gap.
                    if (lastEvent != eventStart)
                    {
                        if (bRes && DateTime.MaxValue != lastEvent)
                        {
                            // A gap that straddles a slot end is charged from the previous end to
                            // that slot end.
                            if (eventStart > obligToDate1 && lastEvent < obligToDate1)
                            {
                                time = CalculateEventTime(curEvent, lastEvent, obligToDate1);
                                bRes = time != ERROR;
                            }
                            else if (eventStart > obligToDate2 && lastEvent < obligToDate2)
                            {
                                time = CalculateEventTime(curEvent, lastEvent, obligToDate2);
                                bRes = time != ERROR;
                            }
                        }
                        // Caso de que la entrada sea mayor al fichaje y que no hay ningún fichaje anterior.
                        if (bRes && eventStart > obligFromDate1 && !session1Overflow)
                        {
                            // First uncovered slot time: from the slot start to the piece's start,
                            // or the whole slot when the piece begins after it.
                            if (eventStart < obligToDate1)
                            {
                                time = CalculateEventTime(curEvent, obligFromDate1, eventStart);
                            }
                            else
                            {
                                time = CalculateEventTime(curEvent, obligFromDate1, obligToDate1);
                            }
                            bRes = time != ERROR;
                        }
                        // Si la entrada se produce en la segunda session.
                        if (bRes && obligFromDate2 != DateTime.MinValue && eventStart > obligFromDate2 && curWorkday.Session2.ObligatoryFrom != string.Empty && !session2Overflow)
                        {
                            if (eventStart > obligToDate2)
                            {
                                time = CalculateEventTime(curEvent, obligFromDate2, obligToDate2);
                            }
                            else
                            {
                                time = CalculateEventTime(curEvent, obligFromDate2, eventStart);
                            }
                            bRes = time != ERROR;
                        }
                        // Once a piece ends past a slot's start, that slot's leading part counts
                        // as handled.
                        session1Overflow = eventEnding > obligFromDate1;
                        session2Overflow = eventEnding > obligFromDate2;
                    }
                    lastEvent = eventEnding;
                }

                //Caso sin hora de entrada
                if (bRes)
                {
                    // No paid pieces at all: each configured slot is charged in full.
                    if (eventBreakdown.Count == 0)
                    {
                        if (curWorkday.Session1.ObligatoryFrom != string.Empty)
                        {
                            time = CalculateEventTime(curEvent, obligFromDate1, obligToDate1);
                        }
                        bRes = time != ERROR;
                        if (bRes && curWorkday.Session2.ObligatoryFrom != string.Empty)
                        {
                            time = CalculateEventTime(curEvent, obligFromDate2, obligToDate2);
                            bRes = time != ERROR;
                        }
                    }
                    else
                    {
                        // After the last piece, the rest of each slot it did not reach is charged,
                        // or the whole slot when the last piece ended before the slot began.
                        if (lastEvent < obligToDate1)
                        {
                            if (lastEvent < obligFromDate1)
                            {
                                time = CalculateEventTime(curEvent, obligFromDate1, obligToDate1);
                            }
                            else
                            {
                                time = CalculateEventTime(curEvent, lastEvent, obligToDate1);
                            }
                            bRes = time != ERROR;
                        }
                        if (lastEvent < obligToDate2)
                        {
                            if (bRes && curWorkday.Session2.ObligatoryFrom != string.Empty)
                            {
                                // Cuando no esté en rango y sea menor que la hora de inicio de obligatoriedad, calculará la hora de entrada - la hora de fin de obligatoriedad.
                                if (lastEvent < obligFromDate2)
                                {
                                    time = CalculateEventTime(curEvent, obligFromDate2, obligToDate2);
                                }
                                else
                                {
                                    // Cuando esté en rango pondrá la hora de entrada - la hora de fin de obligatoriedad.
                                    time = CalculateEventTime(curEvent, lastEvent, obligToDate2);
                                }
                                bRes = time != ERROR;
                            }
                        }
                    }
                }
                return bRes;
            }
        }
        /// <summary>
        /// Builds each session's obligatory slot on the value date; a session without a slot keeps
        /// MinValue for both ends.
        /// </summary>
        private void GetObligatorySlots(WorkdayData curWorkday, out DateTime obligFromDate1, out DateTime obligToDate1, out DateTime obligFromDate2, out DateTime obligToDate2)
        {
            obligFromDate1 = DateTime.MinValue;
            obligToDate1 = DateTime.MinValue;
            obligFromDate2 = DateTime.MinValue;
            obligToDate2 = DateTime.MinValue;
            
            if (curWorkday.Session1.ObligatoryFrom != string.Empty)
            {
                obligFromDate1 = Conversor.StringToDateTime(m_logDate.ValueDate, curWorkday.Session1.ObligatoryFrom);
                obligToDate1 = Conversor.StringToDateTime(m_logDate.ValueDate, curWorkday.Session1.ObligatoryTo);
            }

            if (curWorkday.Session2.ObligatoryFrom != string.Empty)
            {
                obligFromDate2 = Conversor.StringToDateTime(m_logDate.ValueDate, curWorkday.Session2.ObligatoryFrom);
                obligToDate2 = Conversor.StringToDateTime(m_logDate.ValueDate, curWorkday.Session2.ObligatoryTo);
            }

            if (curWorkday.Session1.ObligatoryFrom != string.Empty)
            {
                // Slot times earlier than the session start belong to the next day, and an end
                // before its start moves one day on. Example: a 22:00–06:00 slot ends at 06:00 of
                // the next day.
                if (curWorkday.Session1.SessionStart > obligFromDate1)
                {
                    obligFromDate1 = obligFromDate1.AddDays(1);
                }
                if (obligFromDate1 > obligToDate1)
                {
                    obligToDate1 = obligToDate1.AddDays(1);
                }
            }

            if (curWorkday.Session2.ObligatoryFrom != string.Empty)
            {
                if (curWorkday.Session2.SessionStart > obligFromDate2)
                {
                    obligFromDate2 = obligFromDate2.AddDays(1);
                }
                if (obligFromDate2 > obligToDate2)
                {
                    obligToDate2 = obligToDate2.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Duplica las comillas simples de un valor que se inserta en una sentencia SQL.
        /// </summary>
        /// <param name="value">Valor a insertar.</param>
        /// <returns>Valor con las comillas duplicadas.</returns>
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Indica si el manager necesita arrancar automáticamente.
        /// </summary>
        public bool MustStartManager
        {
            get
            {
                // true after the last StartManagers call failed, false after one that succeeded.
                return m_mustStartManager;     
            }
        }

    }
}
