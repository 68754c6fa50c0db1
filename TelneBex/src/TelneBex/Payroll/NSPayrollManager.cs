/*
 * Computes an employee's daily payroll cost lines, stores them, and later reworks the stored rows
 * under compensation rules. StartManager first loads payroll headers, cost concepts, the profile
 * and workday assignment maps, the payroll lines and the compensation profiles into in-memory
 * dictionaries. SetEmployeeAndDate then picks the current day's line list through the assignment
 * map. CalculateCosts adds minutes and time ranges to those lines, and SavePayrollLog writes
 * grouped totals and breakdown rows through the caller's transaction. ApplyPayrollCompensation
 * reads stored CIERRE_COSTES rows for a range, moves time between matched concepts per day, week
 * or month to reach a minimum, and rewrites the rows. The employee, closure date, payroll mode and
 * rounding flag are instance state shared by all of these steps, so StartManager and an employee
 * setter must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using Utils;

using TelneBex.Employees;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Payroll
{
    /// <summary>
    /// Holds configuration loaded for one database id plus the state of one employee at a time.
    /// Every calculation and save reads the employee, date and cost lines left by the last
    /// SetEmployee or SetEmployeeAndDate call, so work for different employees has to be done one
    /// after another on an instance.
    /// </summary>
    public class NSPayrollManager
    {
        /// <summary>
        /// Its Code is used in assignment keys, prices, standard-hours queries and every row
        /// written. It is null until SetEmployee or SetEmployeeAndDate runs.
        /// </summary>
        private ExtendedEmployee m_curEmployee;                     //Actual Employee
        /// <summary>
        /// Keys are "id;dayType;flag;". Flag 0 marks profile entries from PERFILES_COSTES and flag
        /// 1 marks workday entries from HORARIO_COSTES, so both sources share one map without their
        /// keys colliding. Each value is a payroll Codigo. A repeated key makes Dictionary.Add
        /// throw during loading.
        /// </summary>
        private Dictionary<string, string> m_costAssigned;          //Payroll Asigned by Profile &DayType
        /// <summary>
        /// Keyed by payroll Codigo. LoadPayrolls creates one list per payroll and
        /// LoadPayrollLineDictionary fills it in Desde order. The CostItem objects here are the
        /// same instances later handed out as m_employeeCosts, so resetting or accumulating the
        /// day's lines changes these lists too.
        /// </summary>
        private Dictionary<string, List<CostItem>> m_payrollLines;            //Payroll details
        /// <summary>
        /// Header per payroll Codigo, holding the calculation mode and the rounding flag that
        /// AssignPayroll copies into m_payrollMode and m_applyRoundings.
        /// </summary>
        private Dictionary<string, Payroll> m_payrolls;             //Payroll settings
        /// <summary>
        /// Keyed by IdPerfil when loaded, but ApplyPayrollCompensation looks it up with its
        /// employeeId argument. The PayrollCompensation objects are shared, so per-period
        /// MinimumTime values written during compensation stay in them for later calls.
        /// </summary>
        private Dictionary<string, PayrollCompensation> m_payrollCompensation; //Payroll Compensation
        /// <summary>
        /// The current day's lines, taken from m_payrollLines. CalculateCosts adds Time and
        /// Breakdown ranges to them, and SavePayrollLog writes them. The list is null when
        /// AssignPayroll finds no line list for the chosen payroll, which is why several methods
        /// check for null.
        /// </summary>
        private List<CostItem> m_employeeCosts;                     //List of payroll Items the employee has to be payed
        /// <summary>
        /// Concept settings keyed by Codigo. SaveCompensation uses them to decide and apply
        /// rounding. The dictionary exists only after LoadCostItems has run.
        /// </summary>
        private Dictionary<string, CostItem> m_costItems;            //Payroll Conceps
        private string m_dbId;                                      //DataBase Id
        /// <summary>
        /// Supplies ValueDate, Week, Month and Year for saved rows. Its TotalTime is the running
        /// minute count that Totals mode advances.
        /// </summary>
        private NorreTra.Punches.ClosureDate m_logDate;                         //Closure Date Data
        /// <summary>
        /// Header-level rounding switch. When it is false, ApplyRoundings returns the time
        /// unchanged, even for concepts whose own ApplyRounding is set.
        /// </summary>
        private bool m_applyRoundings;
        /// <summary>
        /// Chooses how CalculateCosts distributes time: Continuous goes to TimeSlotCosts and Totals
        /// goes to TotalTimeCosts. Any other value yields 0.
        /// </summary>
        private NorreTra.Payroll.PayrollMode m_payrollMode;
        /// <summary>
        /// Set only after every load step succeeds. While it is false, StartManager runs the whole
        /// load again.
        /// </summary>
        private bool m_isInitialized;

        /// <summary>
        /// Only the collections are created here. m_costItems, the employee and the closure date
        /// stay null until StartManager and the setters run.
        /// </summary>
        public NSPayrollManager(string dbId)
        {
            m_costAssigned = new Dictionary<string, string>();
            m_employeeCosts = new List<CostItem>();
            m_payrolls = new Dictionary<string, Payroll>();
            m_payrollLines = new Dictionary<string, List<CostItem>>();
            m_payrollCompensation = new Dictionary<string, PayrollCompensation>();

            m_dbId = dbId;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside the '...' literals that the queries
        /// build with string.Format; for example a'b becomes a''b. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Changes only the employee. m_employeeCosts and the payroll mode keep whatever the last
        /// SetEmployeeAndDate left. This is enough for compensation, which needs only the employee
        /// Code.
        /// </summary>
        public void SetEmployee(ExtendedEmployee employee)
        {
            m_curEmployee = employee;
        }

        /// <summary>
        /// The employee and date must be stored before AssignPayroll runs, because it reads
        /// m_curEmployee to build the key and the prices. Its result replaces m_employeeCosts.
        /// </summary>
        public void SetEmployeeAndDate(ExtendedEmployee employee, NorreTra.Punches.ClosureDate logDate, string dayTypeId, string workdayId)
        {
            m_curEmployee = employee;
            m_logDate = logDate;

            AssignPayroll(workdayId, dayTypeId, out m_employeeCosts);
        }

        /// <summary>
        /// Builds the assignment key from the profile's payroll method. WorkdayAndDayType gives
        /// "workday;dayType;1;", so workday "H1" with day type "2" becomes "H1;2;1;".
        /// EmployeeAndDayType gives "employeeCode;dayType;0;". A key that is not found yields an
        /// empty list and leaves mode and rounding untouched. For any other method costId stays
        /// empty, so the lookups below find nothing and items ends up null.
        /// </summary>
        private void AssignPayroll(string workdayId, string dayType, out List<CostItem> items)
        {
            string code;
            string costId = string.Empty;

            switch (m_curEmployee.ProfileMiscellaneous.PayrollMethod)
            {
                case PayrollMethod.WorkdayAndDayType:
                    code = workdayId + ";" + dayType + ";" + "1;";
                    if (!m_costAssigned.TryGetValue(code, out costId))
                    {
                        items = new List<CostItem>();
                        return;
                    }
                    break;
                case PayrollMethod.EmployeeAndDayType:
                    code = m_curEmployee.Code + ";" + dayType + ";" + "0;";
                    if (!m_costAssigned.TryGetValue(code, out costId))
                    {
                        items = new List<CostItem>();
                        return;
                    }
                    break;
            }


            // When the payroll has lines, each one is reset for the new day. Time goes to 0, the
            // price is resolved again for this employee, and Breakdown is replaced, so nothing
            // from an earlier day is saved twice. If the lookup fails, TryGetValue leaves items
            // null.
            if (m_payrollLines.TryGetValue(costId, out items))
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Time = 0;
                    items[i].Prize = CalculatePrize(m_curEmployee.Code, items[i].PrizeType, items[i].Prize);
                    items[i].Breakdown = new List<CostBreakdown>();
                }
            }

            Payroll curPayroll;
            // The header exists only when costId is a loaded payroll Codigo. If it is missing, the
            // mode and rounding flag from the previous assignment stay in force.
            if (m_payrolls.TryGetValue(costId, out curPayroll))
            {
                m_payrollMode = curPayroll.PayrollMethod;
                m_applyRoundings = curPayroll.ApplyRoundings;
            }
        }

        /// <summary>
        /// Price types 1–5 and 6–10 map in pairs onto Cost1 to Cost5 of the current employee; for
        /// example, type 7 gives Cost2. Any other type keeps the price stored on the line.
        /// </summary>
        private double CalculatePrize(string employee, int type, double prize)
        {
            switch (type)
            {
                //Calculate prize
                case 1:
                case 6:
                    prize = m_curEmployee.Cost1;
                    break;
                case 2:
                case 7:
                    prize = m_curEmployee.Cost2;
                    break;
                case 3:
                case 8:
                    prize = m_curEmployee.Cost3;
                    break;
                case 4:
                case 9:
                    prize = m_curEmployee.Cost4;
                    break;
                case 5:
                case 10:
                    prize = m_curEmployee.Cost5;
                    break;
            }
            return prize;
        }

        /// <summary>
        /// Loads once per instance. The order matters: LoadPayrolls creates the line lists that
        /// LoadPayrollLineDictionary fills, and lines of unknown payrolls are skipped. If a step
        /// fails the manager stays uninitialized, and a later call reloads from the start.
        /// </summary>
        public bool StartManager()
        {
            if (m_isInitialized)
            {
                return true;
            }
            bool res = LoadPayrolls();
            if (res)
            {
                res = LoadCostItems();
            }
            if (res)
            {
                // Both assignment loaders add into the same m_costAssigned that LoadPayrolls
                // cleared. Their different key flags keep profile and workday entries apart.
                res = LoadProfileCostsDictionary();
            }
            if (res)
            {
                res = LoadWorkdayCostsDictionary();
            }
            if (res)
            {
                res = LoadPayrollLineDictionary();
            }
            if (res)
            {
                res = LoadPayrollCompensationDictionary();
            }
            if (res)
            {
                m_isInitialized = true;
            }
            return res;
        }

        private bool LoadPayrolls()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // CompanyId is appended to the table name, so every query in this class reads that
                // company's set of tables.
                transaction.Query(string.Format(@"
SELECT Codigo, Metodo, Redondeo 
FROM COSTES{0} 
ORDER BY Codigo ASC"
                    , transaction.CompanyId));

                string payrollId = null;
                m_payrolls.Clear();
                m_payrollLines.Clear();
                m_costAssigned.Clear();
                m_payrollCompensation.Clear();
                while (transaction.Read())
                {
                    Payroll curPayroll = new Payroll();
                    payrollId = transaction.GetString("Codigo");
                    // Dictionary.Add throws on a duplicate Codigo. The dictionaries are cleared
                    // first, so StartManager running again after a failed load starts empty.
                    m_payrollLines.Add(transaction.GetString("Codigo"), new List<CostItem>());
                    // Metodo is cast to PayrollMode with no range check. A value that is neither
                    // Continuous nor Totals makes CalculateCosts return 0.
                    curPayroll.PayrollMethod = (NorreTra.Payroll.PayrollMode)transaction.GetInt("Metodo");
                    curPayroll.ApplyRoundings = transaction.GetBool("Redondeo");
                    m_payrolls.Add(payrollId, curPayroll);
                }
                transaction.CloseReader();
                // HasErrors is read after the reader has been closed, so the result covers both
                // the query and the reads.
                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Adds "IdPerfil;IdTipoDia;0;" → IdCoste for rows with Publico = 0. AssignPayroll matches
        /// these keys against the employee Code when the method is EmployeeAndDayType.
        /// </summary>
        private bool LoadProfileCostsDictionary()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                //Obtenemos todos las asignaciones de costes por perfil y tipo de dia
                transaction.Query(string.Format(@"
SELECT IdPerfil, IdTipoDia, IdCoste 
FROM PERFILES_COSTES{0}
WHERE Publico = 0"
                    , transaction.CompanyId));

                while (transaction.Read())
                {
                    string key = transaction.GetString("IdPerfil") + ";" + transaction.GetString("IdTipoDia") + ";0;";
                    m_costAssigned.Add(key, transaction.GetString("IdCoste"));
                }
                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Adds "IdHorario;IdTipoDia;1;" → IdCoste, which AssignPayroll matches with the workday id
        /// under WorkdayAndDayType.
        /// </summary>
        private bool LoadWorkdayCostsDictionary()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                //Obtenemos todos las asignaciones de costes por horario y tipo de dia
                transaction.Query(string.Format(@"
SELECT IdHorario, IdTipoDia, IdCoste 
FROM HORARIO_COSTES{0}"
                    , transaction.CompanyId));

                while (transaction.Read())
                {
                    string key = transaction.GetString("IdHorario") + ";" + transaction.GetString("IdTipoDia") + ";" + "1;";
                    m_costAssigned.Add(key, transaction.GetString("IdCoste"));
                }
                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Builds a fresh concept dictionary on every call. TiempoReal is inverted into
        /// ApplyRounding, so a concept that takes real time is never rounded. MinTime is 0 when
        /// Minimo is off, which leaves only the non-zero check in SavePayrollLog.
        /// </summary>
        private bool LoadCostItems()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                m_costItems = new Dictionary<string, CostItem>();

                transaction.Query(string.Format(@"
SELECT Codigo, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo 
FROM COSTES_CONCEPTOS{0}"
                    , transaction.CompanyId));

                while (transaction.Read())
                {
                    CostItem curItem = new CostItem();
                    curItem.ItemId = transaction.GetString("Codigo");
                    curItem.ApplyRounding = !transaction.GetBool("TiempoReal");
                    curItem.RoundingSlot = transaction.GetInt("Tiempo");
                    if (transaction.GetBool("Minimo"))
                    {
                        curItem.MinTime = transaction.GetInt("TiempoMinimo");
                    }
                    else
                    {
                        curItem.MinTime = 0;
                    }
                    // TiempoAccion is the remainder threshold that BasedOnValue rounding compares
                    // against.
                    curItem.RoundingMinimumTime = transaction.GetInt("TiempoAccion");
                    curItem.RoundingMethod = (CostRounding)transaction.GetInt("Accion");
                    m_costItems.Add(curItem.ItemId, curItem);
                }

                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Walks every payroll line ordered by Desde. Lines whose IdCoste is not a loaded payroll
        /// are skipped. For each kept line it re-reads the header and the concept and appends a
        /// filled CostItem to that payroll's list. A concept with no row keeps CostItem defaults.
        /// The loop stops after the first read that leaves errors.
        /// </summary>
        private bool LoadPayrollLineDictionary()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // A second connection is needed because the first one keeps its reader open while
                // the loop issues lookups for each row.
                TELVORIA transaction2 = TELVORIAProvider.GetTELVORIA(m_dbId);
                transaction.Query(string.Format(@"
SELECT IdCoste, Desde, Hasta, IdCosteConcepto, TipoPrecio, Precio 
FROM COSTES_LINEAS{0}
ORDER BY Desde"
                    , transaction.CompanyId));

                res = !transaction.HasErrors;
                while (transaction.Read() && res != false)
                {
                    List<CostItem> lines;
                    if (m_payrollLines.TryGetValue(transaction.GetString("IdCoste"), out lines))
                    {
                        //Cargamos los datos del Calculo si existe
                        CostItem curItem = new CostItem();
                        curItem.From = transaction.GetString("Desde");
                        curItem.To = transaction.GetString("Hasta");
                        curItem.ItemId = transaction.GetString("IdCosteConcepto");
                        curItem.PrizeType = transaction.GetInt("TipoPrecio");
                        // Precio is read as text and converted, so the stored format must be one
                        // that Conversor.StringToDouble accepts.
                        curItem.Prize = Utils.Conversor.StringToDouble(transaction.GetString("Precio"));

                        //Cargamos los datos de la cabecera de la forma de calculo
                        transaction2.Query(string.Format(@"
SELECT Redondeo, Metodo 
FROM COSTES{0} 
WHERE Codigo = '{1}'"
                            , transaction.CompanyId, EscapeSql(transaction.GetString("IdCoste"))));
                        if (transaction2.Read())
                        {
                            // These shared fields are overwritten for every line, so after loading
                            // they hold the header of the last line read. AssignPayroll sets them
                            // again per day when it finds a header.
                            m_applyRoundings = transaction2.GetBool("Redondeo");
                            m_payrollMode = (NorreTra.Payroll.PayrollMode)transaction2.GetInt("Metodo");
                            transaction2.CloseReader();

                            //Cargamos los datos del concepto
                            transaction2.Query(string.Format(@"
SELECT TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo 
FROM COSTES_CONCEPTOS{0} 
WHERE Codigo = '{1}'"
                                , transaction.CompanyId, EscapeSql(curItem.ItemId)));
                            if (transaction2.Read())
                            {
                                curItem.ApplyRounding = !transaction2.GetBool("TiempoReal");
                                curItem.RoundingSlot = transaction2.GetInt("Tiempo");
                                if (transaction2.GetBool("Minimo"))
                                {
                                    curItem.MinTime = transaction2.GetInt("TiempoMinimo");
                                }
                                else
                                {
                                    curItem.MinTime = 0;
                                }
                                curItem.RoundingMinimumTime = transaction2.GetInt("TiempoAccion");
                                curItem.RoundingMethod = (CostRounding)transaction2.GetInt("Accion");
                            }

                        }
                        // An error in either lookup ends the loop at the next check, after this
                        // line has still been added to its list.
                        res = !transaction2.HasErrors;
                        transaction2.CloseReader();

                        //Insertamos los datos del concepto en la lista de calculos de la cabecera
                        lines.Add(curItem);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Loads compensation profiles, then their duty-time concepts, then their matches. The last
        /// two attach to the profile objects, so they must run after it. MinimumTime is parsed from
        /// MinimoHoras only when TipoCompensacion is 1; otherwise it starts at zero and is filled
        /// per period from CIERRE for EmployeesDutyTime.
        /// </summary>
        private bool LoadPayrollCompensationDictionary()
        {
            bool res;
            //Load Payroll Compensation profiles
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                string query = string.Format(@"
SELECT IdPerfil, Periodo, TipoCompensacion, MinimoHoras 
FROM PERFILES_COMPENSACION{0} 
WHERE Publico = 0"
                    , transaction.CompanyId);

                transaction.Query(query);
                res = !transaction.HasErrors;
                while (transaction.Read())
                {
                    PayrollCompensation curCompensation = new PayrollCompensation
                    {
                        Period = (Period)transaction.GetInt("Periodo"),
                        CompensationType = (CompensationType)transaction.GetInt("TipoCompensacion"),
                        MinimumTime = transaction.GetInt("TipoCompensacion") == 1 ? Conversor.StringToTime(transaction.GetString("MinimoHoras")) : new TimeSpan(0, 0, 0),
                        DutyTimeItems = new List<string>(),
                        PayrollCompensationMatch = new List<PayrollCompensationMatch>()
                    };
                    // Keyed by IdPerfil; a repeated profile makes Add throw.
                    m_payrollCompensation.Add(transaction.GetString("IdPerfil"), curCompensation);
                }
            }
            //Load duty time items
            if (res)
            {
                res = LoadCompensationDutyTime();
            }
            //Load compensation match
            if (res)
            {
                res = LoadCompensationMatch();
            }
            return res;
        }

        /// <summary>
        /// Records which concepts count as worked time toward a profile's minimum. Rows for
        /// profiles that were not loaded are ignored.
        /// </summary>
        private bool LoadCompensationDutyTime()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                string query = string.Format(@"
SELECT IdPerfil, IdCosteConcepto 
FROM PERFILES_COMP_H_NORM{0} 
WHERE Publico = 0",
                    transaction.CompanyId);
                transaction.Query(query);
                while (transaction.Read())
                {
                    PayrollCompensation curCompensation;
                    if (m_payrollCompensation.TryGetValue(transaction.GetString("IdPerfil"), out curCompensation))
                    {
                        //Insertar Item
                        curCompensation.DutyTimeItems.Add(transaction.GetString("IdCosteConcepto"));
                    }
                }

                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Each match moves time from CompensatingItem (IdCosteConceptoDestino) to CompensatedItem
        /// (IdCosteConceptoOrigen) when the minimum is not reached. TiempoMinimo is the least
        /// remaining compensating time that CheckMinimumTime lets stand.
        /// </summary>
        private bool LoadCompensationMatch()
        {
            bool res;
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                string query = string.Format(@"
SELECT IdPerfil, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo
FROM PERFILES_COMP_EQ{0}
WHERE Publico = 0",
                       transaction.CompanyId);
                transaction.Query(query);
                while (transaction.Read())
                {
                    PayrollCompensation curCompensation;
                    if (m_payrollCompensation.TryGetValue(transaction.GetString("IdPerfil"), out curCompensation))
                    {
                        //Insertar item
                        curCompensation.PayrollCompensationMatch.Add(new PayrollCompensationMatch
                        {
                            CompensatingItem = transaction.GetString("IdCosteConceptoDestino"),
                            CompensatedItem = transaction.GetString("IdCosteConceptoOrigen"),
                            MinimumTime = transaction.GetInt("TiempoMinimo")
                        });
                    }
                }

                res = !transaction.HasErrors;
            }
            return res;
        }

        /// <summary>
        /// Writes one CIERRE_COSTES_DIAS row per breakdown range, with employee, closure date,
        /// concept, start, end and the actual date of the range. It stops at the first save that
        /// returns false.
        /// </summary>
        private bool SavePayroll(string itemId, List<CostBreakdown> couple, TELVORIA transaction)
        {
            bool res = true;
            for (int i = 0; (res == true) && (i < couple.Count); i++)
            {
                string[] fieldNames = new string[]{
                    "IdEmpleado"
                    ,"Fecha" 
                    , "IdCosteConcepto"
                    , "HoraInicio"
                    ,"HoraFin"
                    ,"FechaReal"
                };
                string[] fieldSqlValues = new string[]{
                    m_curEmployee.Code
                    ,m_logDate.ValueDate
                    , itemId
                    , couple[i].From
                    , couple[i].To
                    , couple[i].Date
                };
                res = transaction.TransactionSave("CIERRE_COSTES_DIAS" + transaction.CompanyId, fieldNames, fieldSqlValues);
            }
            return res;
        }
        /// <summary>
        /// Groups the day's lines by concept, because one payroll may hold several lines for the
        /// same concept in different slots. Grouped time below MinTime or equal to 0 is not saved.
        /// Breakdown rows are written first, and the total row only if they succeed. Writes go
        /// through the caller's transaction, so committing is the caller's job.
        /// </summary>
        public bool SavePayrollLog(TELVORIA transaction)
        {
            if (m_employeeCosts == null)
            {
                return true;
            }
            bool res = true;
            double total;
            string prize;

            // The grouped copy takes summed Time and every other setting from the group's last
            // line in list order. For example, lines for concept A with 90 and 45 minutes at
            // prices 10 and 12 become one 135-minute item priced at 12.
            var newCosts = m_employeeCosts.GroupBy(n => n.ItemId).Select(costItem => new CostItem
            {
                ItemId = costItem.Key,
                ApplyRounding = costItem.Last().ApplyRounding,
                Breakdown = costItem.Last().Breakdown,
                From = costItem.Last().From,
                To = costItem.Last().To,
                RoundingMethod = costItem.Last().RoundingMethod,
                RoundingMinimumTime = costItem.Last().RoundingMinimumTime,
                RoundingSlot = costItem.Last().RoundingSlot,
                MinTime = costItem.Last().MinTime,
                Prize = costItem.Last().Prize,
                PrizeType = costItem.Last().PrizeType,
                Time = costItem.Sum(x => x.Time)
            }).ToList();

            for (int i = 0; res && i < newCosts.Count; i++)
            {
                // For example, MinTime 30 with grouped time 20 is skipped, while grouped time 30
                // is saved.
                if (newCosts[i].Time != 0 && newCosts[i].Time >= newCosts[i].MinTime)
                {
                    res = SaveBreakDown(transaction, newCosts[i].ItemId);
                    if (res)
                    {
                        if (newCosts[i].ApplyRounding)
                        {
                            // The concept flag only opens the call; ApplyRoundings still returns
                            // the time unchanged when the header disables rounding.
                            newCosts[i].Time = ApplyRoundings(newCosts[i]);
                        }

                        // Time is a long, so /60 gives whole hours and the remainder adds the
                        // fraction. For example, 135 minutes at 12 gives 2*12 + 15/60.0*12 = 27.
                        total = (newCosts[i].Time / 60) * newCosts[i].Prize + (newCosts[i].Time % 60) / 60.0 * newCosts[i].Prize;
                        //Decimal for SQLSERVER and ACCESS
                        if (transaction.CurrentServer == ServerType.Access || transaction.CurrentServer == ServerType.SqlServer)
                        {
                            // The "###0.00" output follows the current culture, so the separator
                            // is forced to a comma for Access and SQL Server and to a dot
                            // otherwise.
                            prize = total.ToString("###0.00").Replace(".", ",");
                        }
                        //Decimal for MYSQL
                        else
                        {
                            prize = total.ToString("###0.00").Replace(",", ".");
                        }

                        string[] fieldNames = new string[]{
                        "IdEmpleado"
                        ,"Fecha" 
                        , "IdCosteConcepto"
                        , "Tiempo"
                        ,"Precio"
                        ,"Semana"
                        ,"Mes"
                        ,"Anho"
                        };
                        string[] fieldSqlValues = new string[]{
                        m_curEmployee.Code
                        ,m_logDate.ValueDate
                        , newCosts[i].ItemId
                        , newCosts[i].Time.ToString()
                        , prize
                        ,m_logDate.Week.ToString()
                        , m_logDate.Month.ToString()
                        , m_logDate.Year.ToString()
                        };
                        res = transaction.TransactionSave("CIERRE_COSTES" + transaction.CompanyId, fieldNames, fieldSqlValues);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Saves breakdowns from the original lines, not the grouped copy, because the grouped item
        /// carries only the last line's Breakdown. Every line with this concept contributes its
        /// ranges.
        /// </summary>
        private bool SaveBreakDown(TELVORIA transaction, string itemId)
        {
            if (m_employeeCosts == null)
            {
                return true;
            }
            bool res = true;
            List<CostItem> itemsToInsert = new List<CostItem>();

            itemsToInsert.AddRange(from x in m_employeeCosts where x.ItemId == itemId select x);
            itemsToInsert.ForEach(delegate(CostItem x)
            {
                res = SavePayroll(x.ItemId, x.Breakdown, transaction);
            });

            return res;
        }

        /// <summary>
        /// Rounds minutes to a multiple of RoundingSlot. With slot 15 and time 50, Upwards gives 60
        /// and Downwards gives 45. BasedOnValue rounds up when the remainder divided by
        /// RoundingMinimumTime is non-zero: a remainder of 5 with a threshold of 5 gives 60, and
        /// with a threshold of 10 gives 45. An exact multiple is unchanged, and an unlisted method
        /// falls to Downwards.
        /// </summary>
        private long ApplyRoundings(CostItem item)
        {
            long time;
            if (!m_applyRoundings)
            {
                return item.Time;
            }
            switch (item.RoundingMethod)
            {
                case CostRounding.Upwards:
                    time = item.Time % item.RoundingSlot;

                    if (time == 0)
                    {
                        time = item.Time;
                    }
                    else
                    {
                        time = item.Time + (item.RoundingSlot - time);
                    }
                    break;
                case CostRounding.Downwards:
                default:
                    time = item.Time % item.RoundingSlot;
                    time = item.Time - time;
                    break;
                case CostRounding.BasedOnValue:
                    time = item.Time % item.RoundingSlot;

                    if (time == 0)
                    {
                        time = item.Time;
                    }
                    else if ((time / item.RoundingMinimumTime) != 0)
                    {
                        time = item.Time + (item.RoundingSlot - time);
                    }
                    else
                    {
                        time = item.Time - time;
                    }
                    break;
            }

            return time;
        }

        /// <summary>
        /// Chooses the period rule of the compensation profile found under employeeId. A missing
        /// profile, Period.None and Period.Year all return true with nothing changed. The rows
        /// written use m_curEmployee.Code, so the employee must be set to match employeeId first.
        /// </summary>
        public bool ApplyPayrollCompensation(string employeeId, DateTime startDate, DateTime endDate)
        {
            bool res;
            PayrollCompensation curCompensation;
            //Obtener datos de la compensacion
            if (!m_payrollCompensation.TryGetValue(employeeId, out curCompensation))
            {
                return true;
            }
            if (curCompensation.Period == Period.None)
            {
                return true;
            }
            res = true;
            switch (curCompensation.Period)
            {
                case Period.Day:
                    res = ApplyDailyCompensation(employeeId, startDate, endDate, curCompensation);
                    break;
                case Period.Week:
                    res = ApplyWeeklyCompensation(employeeId, startDate, endDate, curCompensation);
                    break;
                case Period.Month:
                    res = ApplyMonthlyCompensation(employeeId, startDate, endDate, curCompensation);
                    break;
                case Period.Year:
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// First zeros compensating rows that fall below their match minimum. Then each entry with
        /// zero time is deleted, and every other entry is rounded, repriced and written back to the
        /// row with the same employee, date and concept. The entries are a lazy filter over one
        /// loaded list, but each enumeration yields the same PayrollEntry objects, so changes made
        /// by earlier steps are seen here.
        /// </summary>
        private bool SaveCompensation(PayrollCompensation compensation, IEnumerable<PayrollEntry> weekEntries)
        {
            bool res = true;
            CheckMinimumTime(compensation, weekEntries);
            foreach (PayrollEntry entry in weekEntries)
            {
                if (!res)
                {
                    break;
                }
                //Delete entry
                if (entry.TotalTime == 0)
                {
                    using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
                    {
                        res = transaction.Delete("CIERRE_COSTES" + transaction.CompanyId,
                            String.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND IdCosteConcepto = '{2}'",
                            EscapeSql(m_curEmployee.Code), Conversor.DateToString(entry.Date), EscapeSql(entry.ItemId)));
                    }
                    continue;
                }
                //Calculate prize
                CostItem costItem;
                // An unknown item gets an empty CostItem, so no rounding is applied. Known items
                // share the m_costItems instance, whose Time is overwritten here.
                if (!m_costItems.TryGetValue(entry.ItemId, out costItem))
                {
                    costItem = new CostItem();
                }
                else
                {
                    // Copying the entry's time in lets ApplyRoundings round this row's minutes
                    // with the concept's slot and method.
                    costItem.Time = entry.TotalTime;
                }
                // The price per hour is the one the row was stored with; a row stored without one
                // takes the employee's cost line for the item when there is one.
                double prize = entry.Prize;
                if (prize == 0 && m_employeeCosts != null && m_employeeCosts.Any(item => item.ItemId == entry.ItemId))
                {
                    prize = m_employeeCosts.First(item => item.ItemId == entry.ItemId).Prize;
                }
                bool applyRounding = costItem.ApplyRounding;
                if (applyRounding)
                {
                    entry.TotalTime = (int)ApplyRoundings(costItem);
                }
                // For example, 95 minutes at 12 per hour gives 1*12 + 35/60.0*12 = 19.
                double total = (entry.TotalTime / 60) * prize + (entry.TotalTime % 60) / 60.0 * prize;
                string query;
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
                {
                    //Decimal for SQLSERVER and ACCESS
                    if (transaction.CurrentServer == ServerType.Access || transaction.CurrentServer == ServerType.SqlServer)
                    {
                        // The same culture-dependent separator fix as in SavePayrollLog, chosen
                        // per connection.
                        query = total.ToString("###0.00").Replace(".", ",");
                    }
                    //Decimal for MYSQL
                    else
                    {
                        query = total.ToString("###0.00").Replace(",", ".");
                    }
                    //Save Data
                    string[] fieldNames = new string[]{"IdCosteConcepto", "Tiempo", "Precio"};
                    string[] fieldSqlValues = new string[]{entry.ItemId, entry.TotalTime.ToString(), query};
                    // The condition picks the existing row by employee, date and concept. Only the
                    // concept, time and price columns are supplied.
                    res = transaction.Save("CIERRE_COSTES" + transaction.CompanyId, fieldNames, fieldSqlValues,
                        String.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND IdCosteConcepto = '{2}'", EscapeSql(m_curEmployee.Code), Conversor.DateToString(entry.Date), EscapeSql(entry.ItemId)));
                }
            }
            return res;
        }

        /// <summary>
        /// Runs on the times left after transfers. For example, a match with MinimumTime 30 whose
        /// compensating rows total 20 sets those rows to 0, and SaveCompensation then deletes them.
        /// Each match is checked on its own.
        /// </summary>
        private void CheckMinimumTime(PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            int sum;
            foreach (PayrollCompensationMatch item in compensation.PayrollCompensationMatch)
            {
                sum = entries.Sum(x =>
                {
                    if (x.ItemId == item.CompensatingItem)
                    {
                        return x.TotalTime;
                    }
                    else
                    {
                        return 0;
                    }
                });
                if (sum < item.MinimumTime)
                {
                    //Set compensation to zero
                    foreach (PayrollEntry entry in entries)
                    {
                        if (item.CompensatingItem == entry.ItemId)
                        {
                            entry.TotalTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the rows for the range once, then handles one day at a time. It sums duty-time
        /// minutes, optionally replaces the minimum with that day's standard hours, moves the
        /// shortfall between matched concepts and saves. For example, a minimum of 480 with 450
        /// duty minutes leaves a shortfall of 30. A row is picked up only when its parsed Fecha
        /// equals the loop date exactly.
        /// </summary>
        private bool ApplyDailyCompensation(string employeeId, DateTime startDate, DateTime endDate, PayrollCompensation compensation)
        {
            // One connection serves every standard-hours query in the loop and is disposed after
            // it.
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId);
            List<PayrollEntry> entries;
            bool res = GetDayCompensationEntries(employeeId, startDate, endDate, out entries);
            for (DateTime date = startDate; res && date <= endDate; date = date.AddDays(1))
            {
                IEnumerable<PayrollEntry> dayEntries = entries.Where(entry => entry.Date == date);
                if (dayEntries.Count() == 0)
                {
                    continue;
                }
                int totalDayTime = SumDayTotal(compensation, dayEntries);
                //If compensation type is according to working day then Get minimum time from the database (working day dependant)
                if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                {
                    // The standard hours are read for the current employee's Code on this date, in
                    // minutes.
                    transaction.Query(String.Format("SELECT HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha = '{2}'", transaction.CompanyId, EscapeSql(m_curEmployee.Code), Conversor.DateToString(date)));
                    if (transaction.Read())
                    {
                        // When the day has no CIERRE row, the minimum from the previous day or the
                        // profile stays in effect.
                        compensation.MinimumTime = Conversor.MinutesToTime(transaction.GetInt("HorasEstandar"));
                    }
                    transaction.CloseReader();
                    res = !transaction.HasErrors;
                }
                if (res)
                {
                    if (Conversor.TimeToMinutes(compensation.MinimumTime) > totalDayTime)
                    {
                        int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - totalDayTime;
                        res = ApplyDayCompensation(date, compensation, dayEntries, timeDifference);
                    }
                    if (res)
                    {
                        res = SaveCompensation(compensation, dayEntries);
                    }
                }
            }
            transaction.Dispose();
            return res;
        }

        /// <summary>
        /// Adds TotalTime of the entries whose concept is listed as duty time. A concept listed
        /// twice in DutyTimeItems is counted twice.
        /// </summary>
        private int SumDayTotal(PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            int sum = 0;
            foreach (string item in compensation.DutyTimeItems)
            {
                sum += entries.Sum(x =>
                {
                    if (x.ItemId == item)
                    {
                        return x.TotalTime;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            return sum;
        }

        /// <summary>
        /// CalculateDayCompensation changes matching entries in place and collects rows for
        /// compensated concepts that have no row that day. Only those new rows are inserted here;
        /// the changed existing rows are written later by SaveCompensation.
        /// </summary>
        private bool ApplyDayCompensation(DateTime date, PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            if (entries.Count() == 0)
                return true;

            bool res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();
            CalculateDayCompensation(date, ref compensation, entries, ref timeDifference, addedEntries);
            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                // New rows are priced from the current day's cost list, or 0 when the item is not
                // in it. The stored amount is that unit price times the row's time.
                double prize = m_employeeCosts.Where(item => item.ItemId == addedEntries[i].ItemId).Select(item => item.Prize).FirstOrDefault();
                prize = (addedEntries[i].TotalTime / 60) * prize + (addedEntries[i].TotalTime % 60) / 60.0 * prize;
                string query;
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
                {
                    //Decimal for SQLSERVER and ACCESS
                    if (transaction.CurrentServer == ServerType.Access || transaction.CurrentServer == ServerType.SqlServer)
                    {
                        query = prize.ToString("###0.00").Replace(".", ",");
                    }
                    //Decimal for MYSQL
                    else
                    {
                        query = prize.ToString("###0.00").Replace(",", ".");
                    }
                    //Save Data
                    string[] fieldNames = new string[]{"IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio"
                    ,"Semana", "Mes", "Anho"};
                    string[] fieldSqlValues = new string[]{m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date),
                    addedEntries[i].ItemId, addedEntries[i].TotalTime.ToString(), query, 
                    addedEntries[i].Week.ToString(), addedEntries[i].Month.ToString(), addedEntries[i].Year.ToString()};
                    // No condition is given, because these rows did not exist among the loaded
                    // entries.
                    res = transaction.Save("CIERRE_COSTES" + transaction.CompanyId, fieldNames, fieldSqlValues);
                }
            }

            return res;
        }

        /// <summary>
        /// Pairs each entry on the date with every match where it is the compensating concept. Each
        /// pair moves at most the remaining shortfall. For example, with a shortfall of 30 and a
        /// compensating row of 20, all 20 move and 10 remains for the next pair. An entry named by
        /// two matches is drawn on twice.
        /// </summary>
        private void CalculateDayCompensation(DateTime date, ref PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, ref int timeDifference, List<PayrollEntry> addedEntries)
        {
            var dayItems = from entry in entries
                           join match in compensation.PayrollCompensationMatch
                           on entry.ItemId equals match.CompensatingItem
                           where entry.Date == date
                           select new { entry, match.CompensatedItem };
            foreach (var dayEntry in dayItems)
            {
                IEnumerable<PayrollEntry> compensatedItems = entries.Where(entry => entry.ItemId == dayEntry.CompensatedItem && entry.Date == dayEntry.entry.Date);
                //Save the amount of time with which it will be compensated
                int totalTimeWithCompensatedItem = Math.Min(dayEntry.entry.TotalTime, timeDifference);
                timeDifference -= totalTimeWithCompensatedItem;
                dayEntry.entry.TotalTime -= totalTimeWithCompensatedItem;
                if (compensatedItems.Count() > 0)
                {
                    // When the compensated concept already has rows that date, only the first one
                    // receives the time.
                    compensatedItems.First().TotalTime += totalTimeWithCompensatedItem;
                }
                else
                {
                    // New entries carry no price, and ApplyDayCompensation prices them from the
                    // day's cost lines.
                    addedEntries.Add(new PayrollEntry
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.CompensatedItem,
                        TotalTime = totalTimeWithCompensatedItem,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        /// <summary>
        /// Rows are ordered by Fecha. Prize is turned back into a price per hour: Precio 27 over
        /// Tiempo 135 gives 27*60/135 = 12. A zero time gives 0 instead of dividing by zero.
        /// </summary>
        private bool GetDayCompensationEntries(string employeeId, DateTime startDate, DateTime endDate, out List<PayrollEntry> entries)
        {
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                string query = String.Format(@"SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM CIERRE_COSTES{0} 
WHERE IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}' 
ORDER BY Fecha"
                     , transaction.CompanyId, EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate));
                transaction.Query(query);
                entries = new List<PayrollEntry>();
                while (transaction.Read())
                {
                    entries.Add(new PayrollEntry
                    {
                        Date = Conversor.StringToDate(transaction.GetString("Fecha")),
                        ItemId = transaction.GetString("IdCosteConcepto"),
                        TotalTime = transaction.GetInt("Tiempo"),
                        Prize = transaction.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(transaction.GetString("Precio")) * 60 / transaction.GetInt("Tiempo"),
                        Week = transaction.GetInt("Semana"),
                        Month = transaction.GetInt("Mes"),
                        Year = transaction.GetInt("Anho")
                    });
                }
                return !transaction.HasErrors;
            }
        }

        /// <summary>
        /// Loads rows covering the weeks of the range, then handles each week like a day: sum duty
        /// time, optionally take the summed standard hours, move the shortfall and save. Weeks with
        /// no rows are skipped.
        /// </summary>
        private bool ApplyWeeklyCompensation(string employeeId, DateTime startDate, DateTime endDate, PayrollCompensation compensation)
        {
            bool res;
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId);
            List<PayrollEntry> entries;
            int startWeek = CalendarFunctions.GetYearWeek(startDate);
            int endWeek = CalendarFunctions.GetYearWeek(endDate);

            res = GetWeeklyCompensationEntries(employeeId, startDate, endDate, out entries);
            // weeksLeft counts the steps from startWeek to endWeek modulo 53. For 52 to 1 it is (1
            // - 52 + 53) % 53 = 2, so weeks 52, 53 and 1 run; a range within one week runs once.
            for (int week = startWeek, weeksLeft = (endWeek - startWeek + 53) % 53; res && weeksLeft >= 0; week = week % 53 + 1, weeksLeft--)
            {
                // Week numbers alone select the rows; after week 53 the count goes on from week 1,
                // so a range crossing a year boundary (e.g. week 52 to week 1) processes each week.
                IEnumerable<PayrollEntry> weekEntries = entries.Where(entry => entry.Week == week);
                int totalWeekTime = SumWeekTotal(week, compensation, weekEntries);
                //If compensation type is according to working day then Get minimum time from the database (working day dependant)
                if (weekEntries.Count() != 0)
                {
                    if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                    {
                        // Standard hours are summed over the week and over the year of the week's
                        // first entry, for the current employee.
                        transaction.Query(String.Format("SELECT Sum(HorasEstandar) as HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Semana = {2} AND Anho = {3}", transaction.CompanyId, EscapeSql(m_curEmployee.Code), week, weekEntries.First().Year));
                        if (transaction.Read())
                        {
                            compensation.MinimumTime = Conversor.MinutesToTime(transaction.GetInt("HorasEstandar"));
                        }
                        transaction.CloseReader();
                        res = !transaction.HasErrors;
                    }
                    if (res && Conversor.TimeToMinutes(compensation.MinimumTime) > totalWeekTime)
                    {
                        int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - totalWeekTime;
                        res = ApplyWeekCompensation(week, compensation, weekEntries, timeDifference);
                    }
                    // The rows are saved even after an earlier step failed, and a failed save
                    // makes the result false.
                    res &= SaveCompensation(compensation, weekEntries);
                }
            }

            transaction.Dispose();
            return res;
        }

        /// <summary>
        /// Spreads the shortfall over the days of the week in date order and stops once nothing is
        /// left. New rows for compensated concepts are saved with price "0". The first day comes
        /// from the first entry's year and the last day from the last entry's year.
        /// </summary>
        public bool ApplyWeekCompensation(int week, PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            if (entries.Count() == 0)
                return true;

            DateTime startWeekDate = CalendarFunctions.GetWeekStart(week, entries.First().Year);
            DateTime stopWeekDate = CalendarFunctions.GetWeekEnding(week, entries.Last().Year);
            bool res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();
            // timeDifference is passed by ref, so each day works with what earlier days left. For
            // example, a shortfall of 60 with 40 movable on one day leaves 20 for the next.
            for (DateTime date = startWeekDate; date <= stopWeekDate && timeDifference > 0; date = date.AddDays(1))
            {
                ApplyWeekCompensationToDay(ref compensation, entries, ref timeDifference, addedEntries, date);
            }
            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                string[] fieldNames = new string[]{"IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio"
                    ,"Semana", "Mes", "Anho"};
                string[] fieldSqlValues = new string[]{m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date),
                    addedEntries[i].ItemId, addedEntries[i].TotalTime.ToString(), "0", 
                    addedEntries[i].Week.ToString(), addedEntries[i].Month.ToString(), addedEntries[i].Year.ToString()};
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
                {
                    res = IDB.Save("CIERRE_COSTES" + transaction.CompanyId, fieldNames, fieldSqlValues);
                }
            }
            return res;
        }

        /// <summary>
        /// Applies the same transfer rule as CalculateDayCompensation to a single day. The
        /// shortfall it reduces is shared across the week through ref.
        /// </summary>
        private void ApplyWeekCompensationToDay(ref PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, ref int timeDifference, List<PayrollEntry> addedEntries, DateTime date)
        {
            var dayItems = from entry in entries
                           join match in compensation.PayrollCompensationMatch
                           on entry.ItemId equals match.CompensatingItem
                           where entry.Date == date
                           select new { entry, match.CompensatedItem };
            foreach (var dayEntry in dayItems)
            {
                IEnumerable<PayrollEntry> compensatedItems = entries.Where(entry => entry.ItemId == dayEntry.CompensatedItem && entry.Date == dayEntry.entry.Date);
                //Save the amount of time with which it will be compensated
                int totalTimeWithCompensatedItem = Math.Min(dayEntry.entry.TotalTime, timeDifference);
                timeDifference -= totalTimeWithCompensatedItem;
                dayEntry.entry.TotalTime -= totalTimeWithCompensatedItem;
                if (compensatedItems.Count() > 0)
                {
                    compensatedItems.First().TotalTime += totalTimeWithCompensatedItem;
                }
                else
                {
                    addedEntries.Add(new PayrollEntry
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.CompensatedItem,
                        TotalTime = totalTimeWithCompensatedItem,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        private int CompensateDayWithoutCompensated(int timeDifference, List<PayrollEntry> addedEntries, PayrollEntry entry, string compensatedItem)
        {
            int totalTimeWithCompensatedItem;
            if (entry.TotalTime < timeDifference)
            {
                totalTimeWithCompensatedItem = entry.TotalTime;
            }
            else
            {
                totalTimeWithCompensatedItem = timeDifference;
            }
            timeDifference -= totalTimeWithCompensatedItem;
            addedEntries.Add(new PayrollEntry
            {
                Date = entry.Date,
                ItemId = compensatedItem,
                TotalTime = totalTimeWithCompensatedItem,
                Week = entry.Week,
                Month = entry.Month,
                Year = entry.Year
            });
            return timeDifference;
        }

        /// <summary>
        /// The same sum as SumDayTotal. The entries passed in are already limited to one week.
        /// </summary>
        private int SumWeekTotal(int week, PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            int sum = 0;
            foreach (string item in compensation.DutyTimeItems)
            {
                sum += entries.Sum(x =>
                {
                    if (x.ItemId == item)
                    {
                        return x.TotalTime;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            return sum;
        }

        /// <summary>
        /// Two conditions limit the rows: the range widened to whole weeks, and week numbers
        /// between startWeek and endWeek.
        /// </summary>
        private bool GetWeeklyCompensationEntries(string employeeId, DateTime startDate, DateTime endDate, out List<PayrollEntry> entries)
        {
            int startWeek = CalendarFunctions.GetYearWeek(startDate);
            int endWeek = CalendarFunctions.GetYearWeek(endDate);
            // A range crossing a year boundary (e.g. week 52 to week 1) takes every week number;
            // the dates below keep the rows to the range.
            if (startWeek > endWeek)
            {
                startWeek = 1;
                endWeek = 53;
            }
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Widening to whole weeks lets a week cut by the range still be totalled in full.
                startDate = CalendarFunctions.GetWeekStart(startDate);
                endDate = CalendarFunctions.GetWeekEnding(endDate);
                string query = String.Format(@"SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM CIERRE_COSTES{0} 
WHERE IdEmpleado = '{1}' AND Semana >= {2} AND Semana <= {3} 
AND Fecha >= '{4}' AND Fecha <= '{5}' 
ORDER BY Fecha"
                    , transaction.CompanyId, EscapeSql(employeeId), startWeek, endWeek, Conversor.DateToString(startDate), Conversor.DateToString(endDate));
                transaction.Query(query);
                entries = new List<PayrollEntry>();
                while (transaction.Read())
                {
                    entries.Add(new PayrollEntry
                    {
                        Date = Conversor.StringToDate(transaction.GetString("Fecha")),
                        ItemId = transaction.GetString("IdCosteConcepto"),
                        TotalTime = transaction.GetInt("Tiempo"),
                        Prize = transaction.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(transaction.GetString("Precio")) * 60 / transaction.GetInt("Tiempo"),
                        Week = transaction.GetInt("Semana"),
                        Month = transaction.GetInt("Mes"),
                        Year = transaction.GetInt("Anho")
                    });
                }
                return !transaction.HasErrors;
            }
        }

        /// <summary>
        /// Takes the month range from the first and last loaded rows, which are ordered by Fecha.
        /// It runs to month 12 in earlier years and to stopMonth in the last one. For months 11 of
        /// one year to 2 of the next it visits 11, 12, 1 and 2, because startMonth is reset to 1
        /// after each year. An empty load returns true.
        /// </summary>
        private bool ApplyMonthlyCompensation(string employeeId, DateTime startDate, DateTime endDate, PayrollCompensation compensation)
        {
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                bool res;
                List<PayrollEntry> entries;
                res = GetMonthlyCompensationEntries(employeeId, startDate, endDate, out entries);
                if (entries.Count() == 0)
                    return true;
                int startMonth = entries[0].Month;
                int startYear = entries[0].Year;
                int stopMonth = entries[entries.Count - 1].Month;
                int stopYear = entries[entries.Count - 1].Year;
                for (int year = startYear; res && year <= stopYear; year++)
                {
                    // In a year before stopYear, month 13 fails both parts because stopMonth is at
                    // most 12, so the loop stops.
                    for (int month = startMonth; res && (month <= 12 && year < stopYear || month <= stopMonth); month++)
                    {
                        IEnumerable<PayrollEntry> monthEntries = entries.Where(entry => entry.Month == month && entry.Year == year);
                        int totalMonthTime = SumMonthTotal(month, compensation, monthEntries);
                        //If compensation type is according to working day then Get minimum time from the database (working day dependant)
                        if (monthEntries.Count() != 0)
                        {
                            if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                            {
                                // Unlike the daily and weekly paths, standard hours here are read
                                // for the employeeId argument.
                                transaction.Query(String.Format(@"SELECT Sum(HorasEstandar) as HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Mes = {2} AND Anho = {3}"
                                    , transaction.CompanyId, EscapeSql(employeeId), month, monthEntries.First().Year));
                                if (transaction.Read())
                                {
                                    compensation.MinimumTime = Conversor.MinutesToTime(transaction.GetInt("HorasEstandar"));
                                }
                                transaction.CloseReader();
                                res = !transaction.HasErrors;
                            }
                            if (res && Conversor.TimeToMinutes(compensation.MinimumTime) > totalMonthTime)
                            {
                                int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - totalMonthTime;
                                res = ApplyMonthCompensation(month, compensation, monthEntries, timeDifference);
                            }
                            res &= SaveCompensation(compensation, monthEntries);
                        }
                    }
                    startMonth = 1;
                }
                return res;
            }
        }

        /// <summary>
        /// Walks the days from the earliest to the latest entry of the month, because the entries
        /// keep the Fecha order of the query. It moves the shortfall until it is used up, then
        /// inserts the new compensated rows with price "0" and skips rows that received no time.
        /// </summary>
        public bool ApplyMonthCompensation(int month, PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            if (entries.Count() == 0)
                return true;

            DateTime startMonthDate = entries.First().Date;
            DateTime stopMonthDate = entries.Last().Date;
            bool res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();
            for (DateTime date = startMonthDate; date <= stopMonthDate && timeDifference > 0; date = date.AddDays(1))
            {
                ApplyMonthCompensationToDay(ref compensation, entries, ref timeDifference, addedEntries, date);
            }
            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                if (addedEntries[i].TotalTime == 0)
                    continue;
                string[] fieldNames = new string[]{"IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio"
                    ,"Semana", "Mes", "Anho"};
                string[] fieldSqlValues = new string[]{m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date),
                    addedEntries[i].ItemId, addedEntries[i].TotalTime.ToString(), "0", 
                    addedEntries[i].Week.ToString(), addedEntries[i].Month.ToString(), addedEntries[i].Year.ToString()};
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
                {
                    res = IDB.Save("CIERRE_COSTES" + transaction.CompanyId, fieldNames, fieldSqlValues);
                }
            }
            return res;
        }

        /// <summary>
        /// Applies the same transfer rule as the daily and weekly helpers to one day, using a
        /// shortfall shared across the month through ref.
        /// </summary>
        private void ApplyMonthCompensationToDay(ref PayrollCompensation compensation, IEnumerable<PayrollEntry> entries, ref int timeDifference, List<PayrollEntry> addedEntries, DateTime date)
        {
            var dayItems = from entry in entries
                           join match in compensation.PayrollCompensationMatch
                           on entry.ItemId equals match.CompensatingItem
                           where entry.Date == date
                           select new { entry, match.CompensatedItem };
            foreach (var dayEntry in dayItems)
            {
                IEnumerable<PayrollEntry> compensatedItems = entries.Where(entry => entry.ItemId == dayEntry.CompensatedItem && entry.Date == dayEntry.entry.Date);
                //Save the amount of time with which it will be compensated
                int totalTimeWithCompensatedItem = Math.Min(dayEntry.entry.TotalTime, timeDifference);
                timeDifference -= totalTimeWithCompensatedItem;
                dayEntry.entry.TotalTime -= totalTimeWithCompensatedItem;
                if (compensatedItems.Count() > 0)
                {
                    compensatedItems.First().TotalTime += totalTimeWithCompensatedItem;
                }
                else
                {
                    addedEntries.Add(new PayrollEntry
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.CompensatedItem,
                        TotalTime = totalTimeWithCompensatedItem,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        /// <summary>
        /// Besides the duty-time concepts, only entries of the given month count.
        /// </summary>
        private int SumMonthTotal(int month, PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            int sum = 0;
            foreach (string item in compensation.DutyTimeItems)
            {
                sum += entries.Sum(x =>
                {
                    if (x.ItemId == item && x.Month == month)
                    {
                        return x.TotalTime;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            return sum;
        }

        /// <summary>
        /// Widens the range to run from the start of the period containing startDate to the end of
        /// the period containing endDate, using CalendarManager.GetPeriodLimits. The dates are
        /// written with ToDatabaseString, not Conversor.DateToString.
        /// </summary>
        private bool GetMonthlyCompensationEntries(string employeeId, DateTime startDate, DateTime endDate, out List<PayrollEntry> entries)
        {
            CalendarManager manager = new CalendarManager(m_dbId);
            DateTime startMonthDate, stopMonthDate;
            manager.GetPeriodLimits(startDate, out startMonthDate, out stopMonthDate);
            DateTime startMonthDate2, stopMonthDate2;
            manager.GetPeriodLimits(endDate, out startMonthDate2, out stopMonthDate2);
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                string query = String.Format(@"SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM CIERRE_COSTES{0} 
WHERE IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}'
ORDER BY Fecha"
                    , transaction.CompanyId, EscapeSql(employeeId), startMonthDate.ToDatabaseString(), stopMonthDate2.ToDatabaseString());
                transaction.Query(query);
                entries = new List<PayrollEntry>();
                while (transaction.Read())
                {
                    entries.Add(new PayrollEntry
                    {
                        Date = Conversor.StringToDate(transaction.GetString("Fecha")),
                        ItemId = transaction.GetString("IdCosteConcepto"),
                        TotalTime = transaction.GetInt("Tiempo"),
                        Prize = transaction.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(transaction.GetString("Precio")) * 60 / transaction.GetInt("Tiempo"),
                        Week = transaction.GetInt("Semana"),
                        Month = transaction.GetInt("Mes"),
                        Year = transaction.GetInt("Anho")
                    });
                }
                return !transaction.HasErrors;
            }
        }

        private bool ApplyYearlyCompensation()
        {
            return true;
        }

        /// <summary>
        /// -1 tells TotalTimeCosts to take the duration from start and ending.
        /// </summary>
        public double CalculateCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            return CalculateCosts(start, ending, realDate, -1);
        }

        /// <summary>
        /// Returns the cost of one time range and, as a side effect, adds minutes and breakdown
        /// ranges to the day's lines for SavePayrollLog. When myTime is not -1 it overrides the
        /// computed duration, but only in Totals mode.
        /// </summary>
        public double CalculateCosts(TimeSpan start, TimeSpan ending, DateTime realDate, int myTime)
        {
            double result = 0;
            if (m_employeeCosts == null)
            {
                return 0;
            }
            switch (m_payrollMode)
            {
                case NorreTra.Payroll.PayrollMode.Continuous:
                    result = TimeSlotCosts(start, ending, realDate);
                    break;
                case NorreTra.Payroll.PayrollMode.Totals:
                    result = TotalTimeCosts(start, ending, realDate, myTime);
                    break;
            }
            return result;
        }

        public void UpdateCosts(long time)
        {
            if (m_employeeCosts.Count == 0)
            {
                return;
            }
            if (m_payrollMode == NorreTra.Payroll.PayrollMode.Totals)
            {
                for (int i = m_employeeCosts.Count - 1; i >= 0; i--)
                {
                    if (m_employeeCosts[i].Time < Math.Abs(time))
                    {
                        time += m_employeeCosts[i].Time;
                        m_employeeCosts[i].Time = 0;
                    }
                    else
                    {
                        m_employeeCosts[i].Time += time;
                        time = 0;
                    }
                }
            }
            else
            {
                // The first line with the greatest positive time wins. When no line has positive
                // time, index 0 takes the adjustment.
                int maxIndex = 0;
                Int64 maxTime = 0;
                for (int i = 0; i < m_employeeCosts.Count; i++)
                {
                    if (m_employeeCosts[i].Time > maxTime)
                    {
                        maxTime = m_employeeCosts[i].Time;
                        maxIndex = i;
                    }
                }
                if (m_employeeCosts[maxIndex].Time < Math.Abs(time) && m_employeeCosts[maxIndex].Time > 0)
                {
                    long itemTime = m_employeeCosts[maxIndex].Time;
                    m_employeeCosts[maxIndex].Time = 0;
                    UpdateCosts(time + itemTime);
                }
                else
                {
                    m_employeeCosts[maxIndex].Time += time;
                    time = 0;
                }
            }
        }

        /// <summary>
        /// Counts minutes between two clock times, ignoring seconds and days. When start is later
        /// than ending, ending is taken on the next day: 22:30 to 06:15 gives 24:00 + 6:15 - 22:30
        /// = 465 minutes. Equal times give 0.
        /// </summary>
        private Int64 CalculatePayrollTime(TimeSpan start, TimeSpan ending)
        {
            Int64 actualResult;

            if (start <= ending)
            {
                TimeSpan result = new TimeSpan(ending.Hours, ending.Minutes, 0) - new TimeSpan(start.Hours, start.Minutes, 0);
                actualResult = (Int64)result.TotalMinutes;
            }
            else
            {
                TimeSpan result = new TimeSpan(1, ending.Hours, ending.Minutes, 0) - new TimeSpan(start.Hours, start.Minutes, 0);
                actualResult = (Int64)result.TotalMinutes;
            }
            return actualResult;

        }

        /// <summary>
        /// Charges the range to the first line whose From–To slot contains start. If ending falls
        /// in the same slot, the whole range goes there. Otherwise the part up to the slot's end
        /// goes there and the rest is charged through a recursive call. The returned cost adds up
        /// every part. A range that matches no slot returns 0 and records nothing.
        /// </summary>
        private double TimeSlotCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            double result = 0;
            long actTime = 0;

            // A zero ending is read as the end of the day, so a range running to midnight stays
            // within one day.
            if (ending == TimeSpan.Zero)
            {
                ending = new TimeSpan(23, 59, 59);
            }

            for (int i = 0; i < m_employeeCosts.Count; i++)
            {
                TimeSpan costStart = Conversor.StringToTime(m_employeeCosts[i].From);
                TimeSpan costEnding = Conversor.StringToTime(m_employeeCosts[i].To);

                // A plain slot holds start when From ≤ start < To. A slot crossing midnight (From
                // > To) holds start when start is at or after From, or before To, comparing hours
                // and minutes only. For example, slot 22:00–06:00 holds 23:10.
                if (costStart <= start && start < costEnding || (costStart > costEnding && (TimeComparer(costStart, start) <= 0 || TimeComparer(costEnding, start) > 0)))
                {
                    if (TimeComparer(costStart, ending) <= 0 && TimeComparer(ending, costEnding) <= 0 && start <= ending || (costStart >= costEnding && (TimeComparer(costStart, ending) <= 0 || TimeComparer(costEnding, ending) >= 0)))
                    {
                        //Solo está en un calculo
                        actTime = CalculatePayrollTime(start, ending);
                        m_employeeCosts[i].Time += actTime;
                        result = (actTime / 60) * m_employeeCosts[i].Prize + (actTime % 60) / 60.0 * m_employeeCosts[i].Prize;
                    }

                    else //Comprando que pasaria con las horas si el siguiente calculo es uno que viene del dia anterior
                    {
                        String Hours;
                        // A line ending at "2359" is split at "000000"; any other line is split at
                        // its To with "00" appended.
                        if (m_employeeCosts[i].To == "2359")
                        {
                            Hours = "000000";
                        }
                        else
                        {
                            Hours = m_employeeCosts[i].To + "00";
                        }

                        actTime = CalculatePayrollTime(start, Conversor.StringToTime(Hours, true));
                        m_employeeCosts[i].Time += actTime;
                        result = (actTime / 60) * m_employeeCosts[i].Prize + (actTime % 60) / 60.0 * m_employeeCosts[i].Prize;

                        // The rest starts one second after the split point, wrapping past
                        // 23:59:59. CalculatePayrollTime ignores seconds, so split 08:00 gives a
                        // rest starting at 08:00:01 and counted from 08:00.
                        TimeSpan secondStart = Conversor.StringToTime(Hours, true).Add(new TimeSpan(0, 0, 1));
                        if (secondStart > new TimeSpan(23, 59, 59))
                        {
                            secondStart = secondStart.Subtract(new TimeSpan(24, 0, 0));
                        }
                        // When the rest starts at an earlier clock time than start, it lies after
                        // midnight, so its breakdown date moves to the next day.
                        if (start < secondStart)
                        {
                            result += TimeSlotCosts(secondStart, ending, realDate);
                        }
                        else
                        {
                            result += TimeSlotCosts(secondStart, ending, realDate.AddDays(1));
                        }
                        // Cuts this line's breakdown range off at the slot's end, because the rest
                        // was recorded by the recursive call.
                        ending = Conversor.StringToTime(m_employeeCosts[i].To);
                    }
                    CostBreakdown couple;
                    couple.From = Conversor.TimeToString(start, true);
                    couple.To = Conversor.TimeToString(ending, true);
                    couple.Date = Conversor.DateToString(realDate);
                    m_employeeCosts[i].Breakdown.Add(couple);
                    break;
                }
            }
            
            return result;
        }

        private double TotalTimeCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            return TotalTimeCosts(start, ending, realDate, -1);
        }

        /// <summary>
        /// Treats the lines as consecutive bands of minutes worked in the day. m_logDate.TotalTime
        /// picks the band and advances with each charge. For example, bands 0–480 and 480–600, a
        /// running total of 450 and 60 new minutes: 30 minutes fill the first band and the other 30
        /// go through recursion to the next band.
        /// </summary>
        private double TotalTimeCosts(TimeSpan start, TimeSpan ending, DateTime realDate, int myTime)
        {
            Int64 initial;
            Int64 final;
            Int64 completeTime;

            double result = 0;
            long sum = 0;

            if (myTime != -1)
            {
                completeTime = myTime;
            }
            else
            {
                completeTime = CalculatePayrollTime(start, ending);
            }

            for (int i = 0; i < m_employeeCosts.Count; i++)
            {
                initial = Conversor.TimeToMinutes(Conversor.StringToTime(m_employeeCosts[i].From));
                final = Conversor.TimeToMinutes(Conversor.StringToTime(m_employeeCosts[i].To));

                // Only the band holding the running total is used, and the loop returns after
                // charging it. A running total outside every band charges nothing.
                if (m_logDate.TotalTime < final && m_logDate.TotalTime >= initial)
                {
                    final -= initial;
                    //instead of jumping to the next calculation directly it completes this
                    if (final >= m_employeeCosts[i].Time + completeTime)
                    {
                        if(myTime == -1)
                        {
                            sum = CalculatePayrollTime(start, ending);
                        }
                        else
                        {
                            sum = completeTime;
                        }
                        m_employeeCosts[i].Time += sum;
                        m_logDate.TotalTime += sum;
                        result = (sum / 60) * m_employeeCosts[i].Prize + (sum % 60) / 60.0 * m_employeeCosts[i].Prize;
                    }
                    else
                    {
                        // initial is reused as start in seconds. The split falls after the minutes
                        // still free in the band: with start 10:00, width 480 and 450 held, middle
                        // is 10:30 and secondStart is 10:30:01.
                        initial = Conversor.TimeToSeconds(start);
                        TimeSpan middle = Conversor.SecondsToTime(initial + (final - m_employeeCosts[i].Time) * 60);
                        TimeSpan secondStart = Conversor.SecondsToTime(initial + 1 + (final - m_employeeCosts[i].Time) * 60);
                        // Rebuilding from Hours, Minutes and Seconds drops any whole day that the
                        // addition produced, so times past midnight wrap.
                        middle = new TimeSpan(middle.Hours, middle.Minutes, middle.Seconds);
                        secondStart = new TimeSpan(secondStart.Hours, secondStart.Minutes, secondStart.Seconds);
                        sum = CalculatePayrollTime(start, middle);
                        m_employeeCosts[i].Time += sum;
                        m_logDate.TotalTime += sum;
                        result = (sum / 60) * m_employeeCosts[i].Prize + (sum % 60) / 60.0 * m_employeeCosts[i].Prize;
                        if (start < secondStart)
                        {
                            // The rest goes through the -1 overload, so its duration is computed
                            // from secondStart and ending even when myTime was given.
                            result += TotalTimeCosts(secondStart, ending, realDate);
                        }
                        else
                        {
                            result += TotalTimeCosts(secondStart, ending, realDate.AddDays(1));
                        }

                        ending = middle;
                    }

                    CostBreakdown couple;
                    couple.From = Conversor.TimeToString(start, true);
                    couple.To = Conversor.TimeToString(ending, true);
                    couple.Date = Conversor.DateToString(realDate);
                    m_employeeCosts[i].Breakdown.Add(couple);
                    return result;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Compares two DateTimes ignoring the seconds of the Time
        /// </summary>
        /// <param name="t1">The first Time to compare</param>
        /// <param name="t2">The second Time to compare</param>
        /// <returns>Retuns 1 if t1 > t2, 0 if t1 = t2 and -1 if t1 < t2</returns>
        public int TimeComparer(DateTime t1, DateTime t2)
        {
            int result = DateTime.Compare(t1.Date, t2.Date);
            if (result != 0)
            {
                return result;
            }
            return TimeComparer(t1.TimeOfDay, t2.TimeOfDay);
        }

        /// <summary>
        /// Compares only the Hours and Minutes components, ignoring days and seconds. For example,
        /// 08:30:59 against 08:30:00 gives 0, and so does 1.02:00 against 02:00.
        /// </summary>
        public int TimeComparer(TimeSpan t1, TimeSpan t2)
        {
            if (t1.Hours > t2.Hours)
            {
                return 1;
            }
            if (t1.Hours < t2.Hours)
            {
                return -1;
            }
            if (t1.Minutes > t2.Minutes)
            {
                return 1;
            }
            else if (t1.Minutes == t2.Minutes)
            {
                return 0;
            }
            else if (t1.Minutes < t2.Minutes)
            {
                return -1;
            }
            return 0;
        }
    }
}
