/*
 * Works out time and money per cost item for each employee's closed day, stores the results, and
 * later shifts stored time between items so that duty items reach a minimum. StartManager must run
 * first: it loads cost definitions, cost items, schedule and profile cost assignments, cost lines
 * and compensation rules from tables whose names end in the company id, and it does this once. For
 * each employee day, SetEmployeeAndDate picks that employee's cost lines and resets them. Each
 * punch then goes through CalculateCosts, which adds minutes and time breakdowns to those lines.
 * SavePayrollLog writes the totals and the breakdowns in the caller's transaction.
 * ApplyPayrollCompensation reads the saved rows for a date range and moves time from compensating
 * items to compensated items per day, week or month, then rewrites the rows.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using BD;
using Utils;

using NorreTra.Punches;
using NorreTra.Payroll;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

using TelneBex.Employees;
using TelneBex.Payroll;

using TimeSpan = System.TimeSpan;

namespace TelneBex.Payroll
{
    public class PayrollManager
    {
        #region Atributos privados
        /// <summary>
        /// Maps a key of the form "id;dayType;flag;" to a cost code. Flag "1" marks schedule
        /// (workday) rows and "0" marks profile rows, so both sources share one dictionary without
        /// clashing. A duplicate key while loading makes Dictionary.Add throw.
        /// </summary>
        Dictionary<string, string> m_costAssigned;
        /// <summary>
        /// Maps each cost code to its cost lines, in the order given by the Desde column.
        /// AssignPayroll hands out these same list objects and resets them in place, so the per-day
        /// times live inside this dictionary.
        /// </summary>
        Dictionary<string, List<CostItem>> m_payrollLines;
        /// <summary>
        /// Maps each cost code to its calculation method and its rounding switch. It is read by
        /// AssignPayroll for the chosen cost.
        /// </summary>
        Dictionary<string, Payroll> m_payrolls;
        /// <summary>
        /// Holds one compensation rule per IdPerfil value. ApplyPayrollCompensation looks it up
        /// with its employeeId argument.
        /// </summary>
        Dictionary<string, PayrollCompensation> m_payrollCompensation;
        /// <summary>
        /// The employee being processed. It must be set before AssignPayroll, SavePayrollLog or any
        /// compensation call, because those use its Code and its Cost1–Cost5 values.
        /// </summary>
        ExtendedEmployee m_curEmployee;
        /// <summary>
        /// The closure day being costed. Its TotalTime is also the running count of minutes that
        /// TotalTimeCosts uses to pick a line.
        /// </summary>
        ClosureDate m_logDate;
        /// <summary>
        /// The cost lines of the current employee day. It starts as an empty list, stays empty when
        /// no cost is assigned, and is null when the assigned cost code has no loaded lines; hence
        /// the null checks before it is used.
        /// </summary>
        List<CostItem> m_employeeCosts;
        /// <summary>
        /// Tells CalculateCosts whether to split a punch by clock slot or by accumulated total
        /// time. It is set per employee day from the chosen cost, but loading the cost lines also
        /// overwrites it.
        /// </summary>
        PayrollMode m_payrollMode;
        /// <summary>
        /// Global rounding switch for the chosen cost. When it is false, ApplyRoundings returns
        /// times unchanged, whatever each item's own setting.
        /// </summary>
        bool m_applyRoundings;
        /// <summary>
        /// Cost item definitions by code, used by SaveCompensation for rounding settings. It is
        /// created by LoadCostItems, so it stays null until StartManager has run.
        /// </summary>
        Dictionary<string, CostItem> m_costItems;
        string m_companyId;
        /// <summary>
        /// Set only when every loader succeeds, so that later StartManager calls skip reloading.
        /// </summary>
        bool m_isInitialized;
        #endregion

        #region Constructora
        /// <summary>
        /// companyId is appended to every table name, for example "COSTES" + companyId. All
        /// dictionaries stay empty until StartManager is called.
        /// </summary>
        public PayrollManager(string companyId)
        {
            this.m_costAssigned = new Dictionary<string, string>();
            this.m_employeeCosts = new List<CostItem>();
            this.m_payrolls = new Dictionary<string, Payroll>();
            this.m_payrollLines = new Dictionary<string, List<CostItem>>();
            this.m_payrollCompensation = new Dictionary<string, PayrollCompensation>();
            m_companyId = companyId;
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Changes only the current employee. Cost lines, closure date and mode keep their earlier
        /// values, which is enough for the compensation paths that only need the employee's Code.
        /// </summary>
        public void SetEmployee(ExtendedEmployee employee)
        {
            this.m_curEmployee = employee;
        }

        /// <summary>
        /// Binds the employee and the closure day, then rebinds m_employeeCosts to that employee's
        /// cost lines. It needs StartManager to have filled the dictionaries first.
        /// </summary>
        public void SetEmployeeAndDate(ExtendedEmployee employee, ClosureDate logDate,
            string dayTypeId, string workdayId)
        {
            this.m_curEmployee = employee;
            this.m_logDate = logDate;

            // Asignar coste al empleado
            AssignPayroll(workdayId, dayTypeId, out this.m_employeeCosts);
        }

        /// <summary>
        /// Builds the assignment key from the employee's payroll method. Example: schedule "H1"
        /// with day type "L" gives "H1;L;1;". With no match, items becomes a new empty list, and
        /// m_payrollMode and m_applyRoundings keep the values of the previous call.
        /// </summary>
        private void AssignPayroll(string workdayId, string dayType, out List<CostItem> items)
        {
            string key;
            string cost = string.Empty;

            // Only these two methods look anything up. Under any other method, cost stays at its
            // initial value and is used as is for the lookups below.
            switch (m_curEmployee.ProfileMiscellaneous.PayrollMethod)
            {
                case PayrollMethod.WorkdayAndDayType:
                    key = workdayId + ";" + dayType + ";" + "1" + ";";
                    if (!m_costAssigned.TryGetValue(key, out cost))
                    {
                        items = new List<CostItem>();
                        return;
                    }
                    break;
                case PayrollMethod.EmployeeAndDayType:
                    // This path keys by the employee's Code with flag "0", which is the flag
                    // LoadProfileCostsDictionary uses.
                    key = m_curEmployee.Code + ";" + dayType + ";" + "0" + ";";
                    if (!m_costAssigned.TryGetValue(key, out cost))
                    {
                        items = new List<CostItem>();
                        return;
                    }
                    break;
            }

            // If the cost code has no entry here, TryGetValue leaves items null, and that null
            // reaches m_employeeCosts through the out parameter.
            if (m_payrollLines.TryGetValue(cost, out items))
            {
                for (int i = 0; i < items.Count; i++)
                {
                    // Each employee day starts from zero minutes and an empty breakdown. The lists
                    // are shared, so without this reset times from an earlier employee or day
                    // would carry over.
                    items[i].Time = 0;
                    // The line's stored price is passed as the fallback that CalculatePrize
                    // returns when the price type does not point at an employee cost.
                    items[i].Prize = CalculatePrize(m_curEmployee.Code, items[i].PrizeType,
                        items[i].Prize);
                    items[i].Breakdown = new List<CostBreakdown>();
                }
            }

            Payroll payroll;

            // Mode and rounding come from the cost definition, and stay at their earlier values
            // when the code is not in m_payrolls.
            if (m_payrolls.TryGetValue(cost, out payroll))
            {
                this.m_payrollMode = payroll.PayrollMethod;
                this.m_applyRoundings = payroll.ApplyRoundings;
            }
        }

        /// <summary>
        /// Price types 1 and 6 take the employee's Cost1, 2 and 7 take Cost2, and so on up to 5 and
        /// 10 for Cost5. Any other type keeps the prize passed in, which is the line's Precio.
        /// </summary>
        private double CalculatePrize(string employee, int type, double prize)
        {
            switch (type)
            {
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
        /// Loads the data in a fixed order and stops at the first failure. LoadPayrolls must run
        /// first because it clears every dictionary and creates the empty per-cost lists that
        /// LoadPayrollLineDictionary fills.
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

            // After a failure m_isInitialized stays false, so the next call reloads everything
            // from a cleared state.
            if (res)
            {
                m_isInitialized = true;
            }

            return res;
        }

        private bool LoadPayrolls()
        {
            // This query is passed straight to IDB.Create, unlike the other loaders, which call
            // Query on an empty IDB.
            IDB db = IDB.Create(string.Format("SELECT Codigo, Metodo, Redondeo FROM " +
                "COSTES{0} ORDER BY Codigo ASC", m_companyId));

            string payrollId = null;
            m_payrolls.Clear();
            m_payrollLines.Clear();
            m_costAssigned.Clear();
            m_payrollCompensation.Clear();

            while (db.Read())
            {
                Payroll payroll = new Payroll();
                payrollId = db.GetString("Codigo");
                // Every cost code gets an empty list here; lines whose IdCoste is not among them
                // are skipped in LoadPayrollLineDictionary. The dictionaries are cleared first, so
                // a retry after a partial failure starts empty.
                m_payrollLines.Add(db.GetString("Codigo"), new List<CostItem>());

                // Metodo is stored as an integer and cast to PayrollMode. Redondeo becomes the
                // cost's global rounding switch.
                payroll.PayrollMethod = (PayrollMode)db.GetInt("Metodo");
                payroll.ApplyRoundings = db.GetBool("Redondeo");
                // A repeated Codigo would make Add throw here, as it would for the empty list
                // added just above.
                m_payrolls.Add(payrollId, payroll);
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Reads only rows with Publico = 0, and keys them with flag "0".
        /// </summary>
        private bool LoadProfileCostsDictionary()
        {
            IDB db = IDB.Create();
            db.Query(string.Format("SELECT IdPerfil, IdTipoDia, IdCoste FROM PERFILES_COSTES{0}" +
                " WHERE Publico = 0", m_companyId));

            while (db.Read())
            {
                string key = db.GetString("IdPerfil") + ";" + db.GetString("IdTipoDia") + ";" + "0" + ";";
                m_costAssigned.Add(key, db.GetString("IdCoste"));
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Reads every schedule cost row with no Publico filter, and keys it with flag "1".
        /// </summary>
        private bool LoadWorkdayCostsDictionary()
        {
            IDB db = IDB.Create();
            db.Query(string.Format("SELECT IdHorario, IdTipoDia, IdCoste FROM HORARIO_COSTES" +
                "{0}", m_companyId));

            while (db.Read())
            {
                string key = db.GetString("IdHorario") + ";" + db.GetString("IdTipoDia") + ";" + "1" + ";";
                m_costAssigned.Add(key, db.GetString("IdCoste"));
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Builds the cost item catalogue that SaveCompensation uses when it rounds rewritten rows.
        /// It fills a new dictionary on each call.
        /// </summary>
        private bool LoadCostItems()
        {
            IDB db = IDB.Create();

            m_costItems = new Dictionary<string, CostItem>();
            db.Query(string.Format("SELECT Codigo, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, " +
                "TiempoMinimo FROM COSTES_CONCEPTOS{0}", m_companyId));

            while (db.Read())
            {
                CostItem item = new CostItem();
                item.ItemId = db.GetString("Codigo");
                // TiempoReal means the real time is charged, so rounding is on only when it is
                // false.
                item.ApplyRounding = !db.GetBool("TiempoReal");
                item.RoundingSlot = db.GetInt("Tiempo");
                // The minimum time counts only when Minimo is set. Otherwise MinTime is 0, and
                // SavePayrollLog then skips an item only when its time is zero.
                if (db.GetBool("Minimo"))
                {
                    item.MinTime = db.GetInt("TiempoMinimo");
                }
                else
                {
                    item.MinTime = 0;
                }
                // TiempoAccion is the remainder threshold used by BasedOnValue rounding. Tiempo,
                // read above, is the slot size.
                item.RoundingMinimumTime = db.GetInt("TiempoAccion");
                item.RoundingMethod = (CostRounding)db.GetInt("Accion");
                m_costItems.Add(item.ItemId, item);
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// db1 walks every cost line in Desde order. db2 is reused for two lookups per line: first
        /// the line's cost definition, then its cost item settings, which are copied onto the line.
        /// Lines whose IdCoste was not loaded by LoadPayrolls are skipped.
        /// </summary>
        private bool LoadPayrollLineDictionary()
        {
            bool res;

            IDB db1 = IDB.Create();
            IDB db2 = IDB.Create();
            // Ordering by Desde matters because TimeSlotCosts and TotalTimeCosts take the first
            // line that matches.
            db1.Query(string.Format("SELECT IdCoste, Desde, Hasta, IdCosteConcepto, TipoPrecio, " +
                "Precio FROM COSTES_LINEAS{0} ORDER BY Desde", m_companyId));

            res = !db1.HasErrors;

            // The loop ends at the first db2 error, and items already added stay in their lists.
            while (db1.Read() && res != false)
            {
                List<CostItem> items;

                if (m_payrollLines.TryGetValue(db1.GetString("IdCoste"), out items))
                {
                    CostItem t = new CostItem();
                    t.From = db1.GetString("Desde");
                    t.To = db1.GetString("Hasta");
                    t.ItemId = db1.GetString("IdCosteConcepto");
                    t.PrizeType = db1.GetInt("TipoPrecio");
                    // The price is read as text and converted with Conversor, not read as a
                    // number.
                    t.Prize = Utils.Conversor.StringToDouble(db1.GetString("Precio"));

                    db2.Query(string.Format("SELECT Redondeo, Metodo FROM COSTES{0} WHERE Codigo = '{1}'",
                        this.m_companyId, EscapeSql(db1.GetString("IdCoste"))));

                    if (db2.Read())
                    {
                        // These shared fields are overwritten for every line. The values left
                        // after loading are those of the last line, until AssignPayroll sets them
                        // for an employee day.
                        this.m_applyRoundings = db2.GetBool("Redondeo");
                        this.m_payrollMode = (PayrollMode)db2.GetInt("Metodo");

                        db2.CloseReader();
                        db2.Query(string.Format("SELECT TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, " +
                            "TiempoMinimo FROM COSTES_CONCEPTOS{0} WHERE Codigo = '{1}'", m_companyId, EscapeSql(t.ItemId)));

                        if (db2.Read())
                        {
                            t.ApplyRounding = !db2.GetBool("TiempoReal");
                            t.RoundingSlot = db2.GetInt("Tiempo");
                            if (db2.GetBool("Minimo"))
                            {
                                t.MinTime = db2.GetInt("TiempoMinimo");
                            }
                            else
                            {
                                t.MinTime = 0;
                            }
                            t.RoundingMinimumTime = db2.GetInt("TiempoAccion");
                            t.RoundingMethod = (CostRounding)db2.GetInt("Accion");
                        }
                    }
                    // Only the db2 error state decides whether loading goes on. If a line's cost
                    // or item row is missing, the line is still added with whatever settings it
                    // got.
                    res = !db2.HasErrors;
                    db2.CloseReader();
                    items.Add(t);
                }
            }

            db1.CloseReader();

            return res;
        }

        /// <summary>
        /// Creates one rule per profile, with its period and type, then attaches duty items and
        /// item matches. A repeated IdPerfil makes Add throw. Rows in the two follow-up tables for
        /// profiles without a rule here are dropped.
        /// </summary>
        private bool LoadPayrollCompensationDictionary()
        {
            bool res;

            IDB db = IDB.Create();
            string sentence = string.Format("SELECT IdPerfil, Periodo, TipoCompensacion, MinimoHoras " +
                "FROM PERFILES_COMPENSACION{0} WHERE Publico = 0", m_companyId);
            db.Query(sentence);
            res = !db.HasErrors;

            while (db.Read())
            {
                PayrollCompensation p = new PayrollCompensation();
                p.Period = (Period)db.GetInt("Periodo");
                p.CompensationType = (CompensationType)db.GetInt("TipoCompensacion");
                // Only TipoCompensacion 1 reads a fixed minimum from MinimoHoras. Other types
                // start at zero, and the EmployeesDutyTime paths later replace the minimum with
                // standard hours read from CIERRE.
                if (db.GetInt("TipoCompensacion") == 1)
                {
                    p.MinimumTime = Conversor.StringToTime(db.GetString("MinimoHoras"));
                }
                else
                {
                    p.MinimumTime = new TimeSpan(0, 0, 0);
                }
                // These lists must exist before LoadCompensationDutyTime and LoadCompensationMatch
                // append to them.
                p.DutyTimeItems = new List<string>();
                p.PayrollCompensationMatch = new List<PayrollCompensationMatch>();
                this.m_payrollCompensation.Add(db.GetString("IdPerfil"), p);
            }

            db.CloseReader();

            if (res)
            {
                res = LoadCompensationDutyTime();
            }

            if (res)
            {
                res = LoadCompensationMatch();
            }

            return res;
        }

        /// <summary>
        /// Adds the items whose time counts toward the minimum. The SumDayTotal, SumWeekTotal and
        /// SumMonthTotal methods add up only these items.
        /// </summary>
        private bool LoadCompensationDutyTime()
        {
            IDB db = IDB.Create();

            string sentence = string.Format("SELECT IdPerfil, IdCosteConcepto FROM " +
                "PERFILES_COMP_H_NORM{0} WHERE Publico = 0", m_companyId);

            db.Query(sentence);

            while (db.Read())
            {
                PayrollCompensation Compensation;
                if (m_payrollCompensation.TryGetValue(db.GetString("IdPerfil"), out Compensation))
                {
                    Compensation.DutyTimeItems.Add(db.GetString("IdCosteConcepto"));
                }
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Pairs each compensating item (IdCosteConceptoDestino), which gives time away, with the
        /// compensated item (IdCosteConceptoOrigen), which receives it. TiempoMinimo is the least
        /// time the compensating item must reach in a period for its entries to be kept by
        /// CheckMinimumTime.
        /// </summary>
        private bool LoadCompensationMatch()
        {
            IDB db = IDB.Create();

            string sentence = string.Format("SELECT IdPerfil, IdCosteConceptoOrigen, IdCosteConceptoDestino, " +
                "TiempoMinimo FROM PERFILES_COMP_EQ{0} WHERE Publico = 0", m_companyId);

            db.Query(sentence);

            while (db.Read())
            {
                PayrollCompensation Compensation;
                if (m_payrollCompensation.TryGetValue(db.GetString("IdPerfil"), out Compensation))
                {
                    Compensation.PayrollCompensationMatch.Add(new PayrollCompensationMatch()
                    {
                        CompensatingItem = db.GetString("IdCosteConceptoDestino"),
                        CompensatedItem = db.GetString("IdCosteConceptoOrigen"),
                        MinimumTime = db.GetInt("TiempoMinimo")
                    });
                }
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Writes one CIERRE_COSTES_DIAS row per breakdown interval through the caller's
        /// transaction, for the current employee and closure date. It stops at the first failed
        /// save, and an empty list returns true.
        /// </summary>
        private bool SavePayroll(string itemId, List<CostBreakdown> couple, IDB transaction)
        {
            bool res = true;

            string[] names = { "IdEmpleado", "Fecha", "IdCosteConcepto", "HoraInicio", "HoraFin", "FechaReal" };
            for (int i = 0; res && i < couple.Count; i++)
            {
                string[] values = { m_curEmployee.Code, m_logDate.ValueDate, itemId, couple[i].From, couple[i].To,
                                      couple[i].Date };
                res = transaction.TransactionSave("CIERRE_COSTES_DIAS" + m_companyId, names, values);
            }

            return res;
        }

        /// <summary>
        /// Several lines, for example different time slots, can share one cost item, so lines are
        /// grouped by ItemId. Time is summed, and the other settings come from the last line of
        /// each group. A null list means no cost was assigned, so nothing is written.
        /// </summary>
        public bool SavePayrollLog(IDB transaction)
        {
            if (m_employeeCosts == null)
            {
                return true;
            }
            double timecost;
            string prize;
            bool result = true;

            var groupedCosts = from n in this.m_employeeCosts
                               group n by n.ItemId into costItem
                               select new CostItem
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
                               };

            List<CostItem> itemsByCost = groupedCosts.ToList();

            // Stops at the first failed save and returns false. Rows written before that were sent
            // through the same transaction.
            for (int i = 0; result && i < itemsByCost.Count; i++)
            {
                // Items with no time, or with less than their minimum, write neither breakdown
                // rows nor a cost row.
                if (itemsByCost[i].Time != 0 && itemsByCost[i].Time >= itemsByCost[i].MinTime)
                {
                    // The breakdown rows go first and use every line of the item, not only the
                    // grouped one.
                    result = SaveBreakDown(transaction, itemsByCost[i].ItemId);
                    if (result)
                    {
                        if (itemsByCost[i].ApplyRounding)
                        {
                            // The saved Tiempo becomes the rounded minutes, and the cost below is
                            // priced on that rounded value.
                            itemsByCost[i].Time = ApplyRoundings(itemsByCost[i]);
                        }
                        // Time is a long, so Time / 60 gives whole hours and the remainder is
                        // priced as a fraction of an hour. Example: 135 minutes at 12 per hour
                        // gives 2 × 12 + (15 / 60) × 12 = 27.
                        timecost = ((((itemsByCost[i].Time / 60) * itemsByCost[i].Prize)
                            + (((itemsByCost[i].Time % 60) / 60.0)) * itemsByCost[i].Prize));

                        // Firebird and Access (OleDB) take the price with a decimal comma; other servers
                        // take a decimal point. The formatted text is changed to match the server.
                        if (IDB.CurrentServer == ServerType.FireBird || IDB.CurrentServer == ServerType.Access)
                        {
                            // The cost is formatted with two decimals before the separator is
                            // adjusted, so 27 becomes "27.00" or "27,00".
                            prize = timecost.ToString("###0.00").Replace(".", ",");
                        }
                        else
                        {
                            prize = timecost.ToString("###0.00").Replace(",", ".");
                        }

                        // Week, month and year come from the closure date, so weekly and monthly
                        // compensation can find the row.
                        string[] names = { "IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio", 
                                             "Semana", "Mes", "Anho"};
                        string[] values = { m_curEmployee.Code, m_logDate.ValueDate, itemsByCost[i].ItemId, 
                                              itemsByCost[i].Time.ToString(), prize, m_logDate.Week.ToString(),
                                              m_logDate.Month.ToString(), m_logDate.Year.ToString() };
                        result = transaction.TransactionSave("CIERRE_COSTES" + m_companyId, names, values);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the breakdowns of every current line that belongs to itemId. With a null list
        /// nothing is written and true is returned.
        /// </summary>
        private bool SaveBreakDown(IDB transaction, string itemId)
        {
            if (m_employeeCosts == null)
            {
                return true;
            }
            bool res = true;

            List<CostItem> myCosts = m_employeeCosts.Where(item => item.ItemId == itemId).ToList();

            myCosts.ForEach(x => res = SavePayroll(x.ItemId, x.Breakdown, transaction));

            return res;
        }

        /// <summary>
        /// Rounds minutes to the item's slot, and does nothing when the cost's global switch is
        /// off. RoundingSlot must not be zero, because every method divides by it.
        /// </summary>
        private long ApplyRoundings(CostItem item)
        {
            if (!m_applyRoundings)
            {
                return item.Time;
            }
            long roundedTime;

            switch (item.RoundingMethod)
            {
                // Also used for any method not listed. Example: 50 minutes with a 15-minute slot
                // leaves a remainder of 5, giving 45.
                case CostRounding.Downwards:
                default:
                    roundedTime = item.Time % item.RoundingSlot;
                    roundedTime = item.Time - roundedTime;
                    break;
                // A remainder of zero keeps the time; otherwise the time moves up to the next
                // slot. Example: 50 with a slot of 15 becomes 60, and 45 stays 45.
                case CostRounding.Upwards:
                    roundedTime = item.Time % item.RoundingSlot;
                    if (roundedTime == 0)
                    {
                        roundedTime = item.Time;
                    }
                    else
                    {
                        roundedTime = item.Time + (item.RoundingSlot - roundedTime);
                    }
                    break;
                // Integer division against RoundingMinimumTime decides the direction: a remainder
                // at or above the threshold rounds up, a smaller one rounds down. Example: slot 15
                // and threshold 8; 55 (remainder 10) becomes 60, 50 (remainder 5) becomes 45. The
                // threshold must not be zero.
                case CostRounding.BasedOnValue:
                    roundedTime = item.Time % item.RoundingSlot;
                    if (roundedTime == 0)
                    {
                        roundedTime = item.Time;
                    }
                    else if ((roundedTime / item.RoundingMinimumTime) != 0)
                    {
                        roundedTime = item.Time + (item.RoundingSlot - roundedTime);
                    }
                    else
                    {
                        roundedTime = item.Time - roundedTime;
                    }
                    break;
            }

            return roundedTime;
        }

        #region Compensaciones salariales
        /// <summary>
        /// Passes the range's start and end to the date-based overload.
        /// </summary>
        public bool ApplyPayrollCompensation(string employeeId, Shared.Common.DateTimeRange range)
            => ApplyPayrollCompensation(employeeId, range.Start, range.End);

        /// <summary>
        /// The rule is looked up by employeeId. With no rule, or with period Never, nothing is
        /// changed and true is returned. The write paths use the current employee's Code, so
        /// SetEmployee must have been called for the same person.
        /// </summary>
        public bool ApplyPayrollCompensation(string employeeId, DateTime startDate, DateTime endDate)
        {
            bool res;

            PayrollCompensation compensation;
            if (!m_payrollCompensation.TryGetValue(employeeId, out compensation))
            {
                return true;
            }

            if(compensation.Period == Period.Never)
            {
                return true;
            }

            res = true;

            switch (compensation.Period)
            {
                case Period.Day:
                    res = ApplyDailyCompensation(employeeId, startDate, endDate, compensation);
                    break;
                case Period.Week:
                    res = ApplyWeeklyCompensation(employeeId, startDate, endDate, compensation);
                    break;
                case Period.Month:
                    res = ApplyMonthlyCompensation(employeeId, startDate, endDate, compensation);
                    break;
                case Period.Year:
                    string.Format("SELECT Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho " +
                        "FROM CIERRE_COSTES{0} WHERE IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}'",
                        m_companyId, m_curEmployee.Code, Conversor.DateToString(startDate), 
                        Conversor.DateToString(endDate));
                    break;
            }

            return res;
        }

        /// <summary>
        /// First zeroes compensating items below their match minimum, then rewrites each entry's
        /// row, found by employee, date and item. It stops at the first failed write.
        /// </summary>
        private bool SaveCompensation(PayrollCompensation compensation, IEnumerable<PayrollEntry> weekEntries)
        {
            bool res = true;
            CheckMinimumTime(compensation, weekEntries);
            string prize;
            CostItem item;

            foreach (PayrollEntry entry in weekEntries)
            {
                if (!res)
                {
                    break;
                }
                if (entry.TotalTime == 0)
                {
                    // A row whose time has reached zero is deleted, for example a compensating
                    // item that gave all its time away or that CheckMinimumTime zeroed.
                    res = IDB.Delete("CIERRE_COSTES" + m_companyId,
                            string.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND IdCosteConcepto = '{2}'",
                            EscapeSql(m_curEmployee.Code), Conversor.DateToString(entry.Date), EscapeSql(entry.ItemId)));
                }
                else
                {
                    // An item missing from the catalogue gets a new CostItem, which carries no
                    // rounding settings read from the database.
                    if (!m_costItems.TryGetValue(entry.ItemId, out item))
                    {
                        item = new CostItem();
                    }
                    else
                    {
                        // The shared catalogue item gets this entry's minutes so that
                        // ApplyRoundings works on them. That value stays on the catalogue item
                        // after the call.
                        item.Time = entry.TotalTime;
                    }

                    double prizeValue = entry.Prize;
                    if (prizeValue == 0 && m_employeeCosts != null && m_employeeCosts.Any(x => x.ItemId == entry.ItemId))
                    {
                        prizeValue = m_employeeCosts.First(x => x.ItemId == entry.ItemId).Prize;
                    }
                    bool applyRounding = item.ApplyRounding;
                    if (applyRounding)
                    {
                        // Rounding uses the catalogue item's slot and method, and is still subject
                        // to the global m_applyRoundings switch. Example: 50 minutes, slot 15,
                        // downwards, gives 45 saved as Tiempo.
                        entry.TotalTime = (int)ApplyRoundings(item);
                    }
                    // The price per hour is the one the row was stored with; a row stored without
                    // one takes the employee's cost line for the item when there is one.
                    double timecost = (((entry.TotalTime / 60) * prizeValue)
                        + (((entry.TotalTime % 60) / 60.0)) * prizeValue);

                    if (IDB.CurrentServer == ServerType.FireBird || IDB.CurrentServer == ServerType.Access)
                    {
                        prize = timecost.ToString("###0.00").Replace(".", ",");
                    }
                    else
                    {
                        prize = timecost.ToString("###0.00").Replace(",", ".");
                    }

                    // Only item, time and price are rewritten. Date, week, month and year stay as
                    // they were stored. Example: 90 minutes at 15 per hour is saved as "22.50".
                    string[] names = { "IdCosteConcepto", "Tiempo", "Precio" };
                    string[] values = { entry.ItemId, entry.TotalTime.ToString(), prize };
                    res = IDB.Save("CIERRE_COSTES" + m_companyId, names, values,
                            string.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND IdCosteConcepto = '{2}'",
                            EscapeSql(m_curEmployee.Code), Conversor.DateToString(entry.Date), EscapeSql(entry.ItemId)));
                }
            }

            return res;
        }

        /// <summary>
        /// For each match, the compensating item's time over all the given entries is summed. When
        /// the sum is below the match minimum, every entry of that item is set to zero. Example: a
        /// minimum of 30 and entries of 10 and 15 give 25, so both become 0 and are later deleted.
        /// PayrollEntry is a class, so the change reaches the caller's entries.
        /// </summary>
        private void CheckMinimumTime(PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            foreach (PayrollCompensationMatch item in compensation.PayrollCompensationMatch)
            {
                // Uses the entries as they stand after the transfer, so time given away earlier
                // counts against the minimum.
                int totalTime = entries.Sum( x => x.ItemId == item.CompensatingItem ? x.TotalTime : 0);
                if (totalTime < item.MinimumTime)
                {
                    foreach (PayrollEntry entry in entries) // We set times to zero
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
        /// Reads every saved row in the range once, then processes each calendar day: it sums the
        /// duty items, finds the minimum, moves time to cover any shortfall and rewrites that day's
        /// rows. It stops at the first failure.
        /// </summary>
        private bool ApplyDailyCompensation(string employeeId, DateTime startDate, DateTime endDate,
            PayrollCompensation compensation)
        {
            IDB db = IDB.Create();
            bool res;
            List<PayrollEntry> entries;
            res = GetDayCompensationEntries(employeeId, startDate, endDate, out entries);

            // Both ends of the range are included. An entry is matched by exact equality with the
            // loop date.
            for (DateTime date = startDate; res && date <= endDate; date = date.AddDays(1))
            {
                IEnumerable<PayrollEntry> dayEntries = entries.Where(entry => entry.Date == date);
                // Days with no rows get neither compensation nor a rewrite.
                if (dayEntries.Count() != 0)
                {
                    // The total is taken before any transfer, so it is the day's duty time as
                    // stored.
                    int total = SumDayTotal(compensation, dayEntries);

                    if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                    {
                        // For EmployeesDutyTime the minimum is that day's HorasEstandar, read as
                        // minutes. This overwrites MinimumTime on the shared rule, and if no
                        // CIERRE row exists, the value from an earlier day or call stays.
                        db.Query(string.Format("SELECT HorasEstandar FROM CIERRE{0} WHERE " +
                            "IdEmpleado = '{1}' AND Fecha = '{2}'", m_companyId, EscapeSql(m_curEmployee.Code),
                            Conversor.DateToString(date)));

                        if (db.Read())
                        {
                            compensation.MinimumTime = Conversor.MinutesToTime(db.GetInt("HorasEstandar"));
                        }
                        db.CloseReader();
                        res = !db.HasErrors;
                    }

                    if (res && Conversor.TimeToMinutes(compensation.MinimumTime) > total)
                    {
                        // Example: a minimum of 480 and a duty total of 420 give a shortfall of 60
                        // minutes to take from compensating items.
                        int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - total;
                        res = ApplyDayCompensation(date, compensation, dayEntries, timeDifference);
                    }

                    // Runs whether or not a transfer happened, so CheckMinimumTime and rounding
                    // are applied to every day that has rows.
                    if (res)
                    {
                        res = SaveCompensation(compensation, dayEntries);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Adds the time of each entry whose item is in DutyTimeItems. An item listed twice is
        /// counted twice.
        /// </summary>
        private int SumDayTotal(PayrollCompensation compensation, IEnumerable<PayrollEntry> entries)
        {
            int total = 0;

            foreach (string item in compensation.DutyTimeItems)
            {
                total += entries.Sum(x => x.ItemId == item ? x.TotalTime : 0);
            }

            return total;
        }

        /// <summary>
        /// Changes existing entries in memory, and SaveCompensation writes them later. Compensated
        /// items that had no row that day come back in addedEntries and are inserted here. Those
        /// new rows are not part of entries, so SaveCompensation does not revisit them.
        /// </summary>
        private bool ApplyDayCompensation(DateTime date, PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            bool res;
            string cost;
            double prize;
            string[] names;
            string[] values;

            if (entries.Count() == 0)
            {
                return true;
            }

            res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();
            CalculateDayCompensation(date, ref compensation, entries, ref timeDifference, addedEntries);
            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                // Precio is the first employee cost line for the item, or 0 when there is none.
                prize = m_employeeCosts.Where(item => item.ItemId == addedEntries[i].ItemId)
                    .Select(item => item.Prize).FirstOrDefault();

                if (IDB.CurrentServer == ServerType.FireBird || IDB.CurrentServer == ServerType.Access)
                {
                    cost = prize.ToString("###0.00").Replace(".", ",");
                }
                else
                {
                    cost = prize.ToString("###0.00").Replace(",", ".");
                }

                names = new string[] { "IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio",
                             "Semana", "Mes", "Anho"};
                // Week, month and year are copied from the compensating entry that gave the time.
                values = new string[] { m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date), addedEntries[i].ItemId, 
                        addedEntries[i].TotalTime.ToString(), cost, addedEntries[i].Week.ToString(),
                        addedEntries[i].Month.ToString(), addedEntries[i].Year.ToString() };
                res = IDB.Save("CIERRE_COSTES" + m_companyId, names, values);
            }

            return res;
        }

        /// <summary>
        /// Joins the day's entries with the matches on the compensating item, giving one pair per
        /// entry and match. Each pair gives the smaller of the entry's time and the remaining
        /// shortfall to the compensated item on the same date. Example: a shortfall of 60 with
        /// compensating entries of 40 and 50 gives 40, then 20; those entries end at 0 and 30, and
        /// the compensated item gains 60.
        /// </summary>
        private void CalculateDayCompensation(DateTime date, ref PayrollCompensation compensation, 
            IEnumerable<PayrollEntry> entries, ref int timeDifference, List<PayrollEntry> addedEntries)
        {
            var equivalents = from n in entries.Join(compensation.PayrollCompensationMatch,
                                    q => q.ItemId,
                                    w => w.CompensatingItem,
                                    (q, w) => new { entry = q, match = w })
                              where n.entry.Date == date
                              select new { entry = n.entry, item = n.match.CompensatedItem };

            foreach (var dayEntry in equivalents)
            {
                // Only existing entries are searched. Time already placed in addedEntries during
                // this call is not found here.
                IEnumerable<PayrollEntry> entrycheck = entries.Where(entry => entry.ItemId == dayEntry.item &&
                    entry.Date == dayEntry.entry.Date);

                int aux;
                if (dayEntry.entry.TotalTime < timeDifference)
                {
                    aux = dayEntry.entry.TotalTime;
                }
                else
                {
                    aux = timeDifference;
                }
                // The shared shortfall goes down as it is used, so later pairs give only what is
                // still missing, and nothing once it is zero.
                timeDifference -= aux;
                dayEntry.entry.TotalTime -= aux;

                if (entrycheck.Count() > 0)
                {
                    entrycheck.First().TotalTime += aux;
                }
                else
                {
                    // When the compensated item has no row on that date, a new entry is queued
                    // with the moved time and the giver's week, month and year.
                    addedEntries.Add(new PayrollEntry()
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.item,
                        TotalTime = aux,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        /// <summary>
        /// Reads the employee's saved rows in the range by date. The stored Precio is a total cost,
        /// so it is turned back into a price per hour. Returns false on a read error, and the list
        /// may then be partial.
        /// </summary>
        private bool GetDayCompensationEntries(string employeeId, DateTime startDate, DateTime endDate,
            out List<PayrollEntry> entries)
        {
            string sentence;
            IDB db = IDB.Create();

            sentence = string.Format("SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM " +
                "CIERRE_COSTES{0} WHERE IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}' ORDER BY Fecha",
                m_companyId, EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate));

            db.Query(sentence);

            entries = new List<PayrollEntry>();

            while (db.Read())
            {
                // Example: a stored Precio of 30 for a Tiempo of 120 gives 30 × 60 / 120 = 15 per
                // hour. A Tiempo of 0 gives a price of 0, which avoids dividing by zero.
                entries.Add(new PayrollEntry()
                {
                    Date = Conversor.StringToDate(db.GetString("Fecha")),
                    ItemId = db.GetString("IdCosteConcepto"),
                    TotalTime = db.GetInt("Tiempo"),
                    Prize = db.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(db.GetString("Precio")) * 60 / db.GetInt("Tiempo"),
                    Week = db.GetInt("Semana"),
                    Month = db.GetInt("Mes"),
                    Year = db.GetInt("Anho")
                });
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Works week by week using year week numbers. After week 53 the counter goes on from week
        /// 1, so a range crossing a year boundary (e.g. week 52 to week 1) takes each of its weeks.
        /// </summary>
        private bool ApplyWeeklyCompensation(string employeeId, DateTime startDate, DateTime endDate,
            PayrollCompensation compensation)
        {
            // Entries are read once for whole weeks. Each week is then handled like a day in the
            // daily path: sum, minimum, transfer, rewrite.
            IDB db = IDB.Create();
            bool res;

            int startWeek = CalendarFunctions.GetYearWeek(startDate);
            int endWeek = CalendarFunctions.GetYearWeek(endDate);

            List<PayrollEntry> entries;
            res = GetWeeklyCompensationEntries(employeeId, startDate, endDate, out entries);

            // Example: start week 52 and end week 1 give weeksLeft = (1 − 52 + 53) % 53 = 2, so
            // weeks 52, 53 and 1 are visited. When both ends are in the same week, weeksLeft is 0
            // and one week is visited.
            for (int week = startWeek, weeksLeft = (endWeek - startWeek + 53) % 53; res && weeksLeft >= 0; week = week % 53 + 1, weeksLeft--)
            {
                // Entries are grouped by their stored Semana value alone.
                IEnumerable<PayrollEntry> currentEntries = entries.Where(entry => entry.Week == week);
                int total = SumWeekTotal(week, compensation, currentEntries);


                if (currentEntries.Count() != 0)
                {
                    if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                    {
                        // For EmployeesDutyTime the minimum is the sum of that week's
                        // HorasEstandar, in the year of the week's first entry. It overwrites the
                        // shared rule's MinimumTime.
                        db.Query(string.Format("SELECT Sum(HorasEstandar) as HorasEstandar FROM CIERRE{0} WHERE " +
                            "IdEmpleado = '{1}' AND Semana = {2} AND Anho = {3}", m_companyId, EscapeSql(m_curEmployee.Code),
                            week, currentEntries.First().Year));

                        if (db.Read())
                        {
                            compensation.MinimumTime = Conversor.MinutesToTime(db.GetInt("HorasEstandar"));
                        }
                        db.CloseReader();
                        res = !db.HasErrors;
                    }

                    if (res && Conversor.TimeToMinutes(compensation.MinimumTime) > total)
                    {
                        int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - total;
                        res = ApplyWeekCompensation(week, compensation, currentEntries, timeDifference);
                    }

                    // A failed save stops the remaining weeks.
                    if (res)
                    {
                        res = SaveCompensation(compensation, currentEntries);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Walks the week from its first day to its last, taking the start year from the first
        /// entry and the end year from the last. It stops once the shortfall is covered. New rows
        /// for compensated items are inserted with Precio "0".
        /// </summary>
        public bool ApplyWeekCompensation(int week, PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            if (entries.Count() == 0)
            {
                return true;
            }

            DateTime weekStartDate = CalendarFunctions.GetWeekStart(week, entries.First().Year);
            DateTime weekEndDate = CalendarFunctions.GetWeekEnding(week, entries.Last().Year);

            bool res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();

            for (DateTime date = weekStartDate; date <= weekEndDate && timeDifference > 0; date = 
                date.AddDays(1))
            {
                // Days are taken in order, so earlier days in the week give their compensating
                // time first.
                ApplyWeekCompensationToDay(ref compensation, entries, ref timeDifference, addedEntries, date);
            }

            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                string[] names = new string[] { "IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio", 
                                                  "Semana", "Mes", "Anho"};
                string[] values = new string[] { m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date), 
                                                   addedEntries[i].ItemId, addedEntries[i].TotalTime.ToString(), 
                                                   "0", addedEntries[i].Week.ToString(), addedEntries[i].Month.ToString(), 
                                                   addedEntries[i].Year.ToString() };
                res = IDB.Save("CIERRE_COSTES" + m_companyId, names, values);
            }

            return res;
        }

        /// <summary>
        /// The same per-day transfer as CalculateDayCompensation, applied to one date of a week. It
        /// shares the running shortfall with the other days.
        /// </summary>
        private void ApplyWeekCompensationToDay(ref PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries, ref int timeDifference, List<PayrollEntry> addedEntries, DateTime date)
        {
            var equivalents = from n in entries.Join(compensation.PayrollCompensationMatch,
                                        q => q.ItemId,
                                        w => w.CompensatingItem,
                                        (q, w) => new { entry = q, match = w })
                              where n.entry.Date == date
                              select new { entry = n.entry, item = n.match.CompensatedItem };

            foreach (var dayEntry in equivalents)
            {
                IEnumerable<PayrollEntry> entrycheck = entries.Where(entry => entry.ItemId == dayEntry.item
                    && entry.Date == dayEntry.entry.Date);

                int aux;
                if (dayEntry.entry.TotalTime < timeDifference)
                {
                    aux = dayEntry.entry.TotalTime;
                }
                else
                {
                    aux = timeDifference;
                }
                timeDifference -= aux;
                dayEntry.entry.TotalTime -= aux;

                if (entrycheck.Count() > 0)
                {
                    entrycheck.First().TotalTime += aux;
                }
                else
                {
                    addedEntries.Add(new PayrollEntry()
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.item,
                        TotalTime = aux,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        private int CompensateDayWithoutCompensated(int timeDifference, List<PayrollEntry> addedEntries,
            PayrollEntry entry, string compensatedItem)
        {
            int time;

            if (entry.TotalTime < timeDifference)
            {
                time = entry.TotalTime;
            }
            else
            {
                time = timeDifference;
            }
            timeDifference -= time;
            addedEntries.Add(new PayrollEntry()
            {
                Date = entry.Date,
                ItemId = compensatedItem,
                TotalTime = time,
                Week = entry.Week,
                Month = entry.Month,
                Year = entry.Year
            });

            return timeDifference;
        }

        /// <summary>
        /// The caller has already limited the entries to one week, so only the item filter applies
        /// here.
        /// </summary>
        private int SumWeekTotal(int week, PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries)
        {
            int total = 0;

            foreach (string item in compensation.DutyTimeItems)
            {
                total += entries.Sum(x => x.ItemId == item ? x.TotalTime : 0);
            }

            return total;
        }

        /// <summary>
        /// Widens the range to whole weeks before querying, so a range that starts or ends mid-week
        /// still reads every row of those weeks. Price per hour is derived as in
        /// GetDayCompensationEntries.
        /// </summary>
        private bool GetWeeklyCompensationEntries(string employeeId, DateTime startDate, DateTime endDate,
            out List<PayrollEntry> entries)
        {
            string sentence;
            int startWeek = CalendarFunctions.GetYearWeek(startDate);
            int endWeek = CalendarFunctions.GetYearWeek(endDate);
            IDB db = IDB.Create();

            // A range crossing a year boundary (e.g. week 52 to week 1) takes every week number;
            // the dates below keep the rows to the range.
            if (startWeek > endWeek)
            {
                startWeek = 1;
                endWeek = 53;
            }

            // The start date moves back to the first day of its week and the end date forward to
            // the last day of its week.
            startDate = CalendarFunctions.GetWeekStart(startDate);
            endDate = CalendarFunctions.GetWeekEnding(endDate);

            sentence = string.Format("SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM " +
                "CIERRE_COSTES{0} WHERE IdEmpleado = '{1}' AND Semana >= {2} AND Semana <= {3} AND " +
                "Fecha >= '{4}' AND Fecha <= '{5}' ORDER BY Fecha",
                m_companyId, EscapeSql(employeeId), startWeek, endWeek,
                Conversor.DateToString(startDate),
                Conversor.DateToString(endDate));

            db.Query(sentence);
            entries = new List<PayrollEntry>();

            while (db.Read())
            {
                entries.Add(new PayrollEntry()
                {
                    Date = Conversor.StringToDate(db.GetString("Fecha")),
                    ItemId = db.GetString("IdCosteConcepto"),
                    TotalTime = db.GetInt("Tiempo"),
                    Prize = db.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(db.GetString("Precio")) * 60 / db.GetInt("Tiempo"),
                    Week = db.GetInt("Semana"),
                    Month = db.GetInt("Mes"),
                    Year = db.GetInt("Anho")
                });
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Months are taken from the first and last entries returned, so months with no rows at
        /// either end are never visited. A failed SaveCompensation stops the remaining months, as in
        /// the weekly path.
        /// </summary>
        private bool ApplyMonthlyCompensation(string employeeId, DateTime startDate, DateTime endDate,
            PayrollCompensation compensation)
        {
            // Reads entries for whole periods once, then loops year by year and month by month,
            // applying the same sum, minimum, transfer and rewrite steps as the weekly path.
            IDB db = IDB.Create();
            bool res;
            List<PayrollEntry> entries;


            res = GetMonthlyCompensationEntries(employeeId, startDate, endDate, out entries);

            // With no rows in the widened range there is nothing to compensate, and true is
            // returned.
            if (entries.Count() == 0)
            {
                return true;
            }

            int startMonth = entries[0].Month;
            int startYear = entries[0].Year;

            int endMonth = entries[entries.Count - 1].Month;
            int endYear = entries[entries.Count - 1].Year;

            for (int year = startYear; res && year <= endYear; year++)
            {
                // Years before the last one run to month 12; the last year stops at endMonth.
                // Example: a first entry in month 11 and a last entry in month 2 of the next year
                // visit months 11, 12, 1 and 2.
                for (int month = startMonth; res && ((month <= 12 && year < endYear) || month <= endMonth); month++)
                {
                    IEnumerable<PayrollEntry> currentEntries = entries.Where(entry => entry.Month == month 
                        && entry.Year == year);
                    int total = SumMonthTotal(month, compensation, currentEntries);


                    if (currentEntries.Count() != 0)
                    {
                        if (compensation.CompensationType == CompensationType.EmployeesDutyTime)
                        {
                            // For EmployeesDutyTime the minimum is the sum of that month's
                            // HorasEstandar, and it overwrites the shared rule's MinimumTime.
                            db.Query(string.Format("SELECT Sum(HorasEstandar) as HorasEstandar FROM CIERRE{0} WHERE " +
                                "IdEmpleado = '{1}' AND Mes = {2} AND Anho = {3}", m_companyId, EscapeSql(employeeId),
                                month, currentEntries.First().Year));

                            if (db.Read())
                            {
                                compensation.MinimumTime = Conversor.MinutesToTime(db.GetInt("HorasEstandar"));
                            }
                            db.CloseReader();
                            res = !db.HasErrors;
                        }

                        if (res && Conversor.TimeToMinutes(compensation.MinimumTime) > total)
                        {
                            int timeDifference = Conversor.TimeToMinutes(compensation.MinimumTime) - total;
                            res = ApplyMonthCompensation(month, compensation, currentEntries, timeDifference);
                        }

                        if (res)
                        {
                            res = SaveCompensation(compensation, currentEntries);
                        }
                    }
                }
                // Every year after the first starts again from month 1.
                startMonth = 1;
            }

            return res;
        }

        /// <summary>
        /// Walks day by day from the first to the last entry date of the month, while a shortfall
        /// remains. Rows added for compensated items are inserted with Precio "0".
        /// </summary>
        public bool ApplyMonthCompensation(int month, PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries, int timeDifference)
        {
            if (entries.Count() == 0)
            {
                return true;
            }

            DateTime monthStartDate = entries.First().Date;
            DateTime monthEndDate = entries.Last().Date;

            bool res = true;
            List<PayrollEntry> addedEntries = new List<PayrollEntry>();

            for (DateTime date = monthStartDate; date <= monthEndDate && timeDifference > 0; date =
                date.AddDays(1))
            {
                ApplyMonthCompensationToDay(ref compensation, entries, ref timeDifference, addedEntries, date);
            }

            for (int i = 0; res && i < addedEntries.Count; i++)
            {
                // Once the shortfall is used up, later pairs queue entries with zero minutes, and
                // this check keeps those out of the table.
                if (addedEntries[i].TotalTime != 0)
                {
                    string[] names = new string[] { "IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", 
                                                      "Precio", "Semana", "Mes", "Anho"};
                    string[] values = new string[] { m_curEmployee.Code, Conversor.DateToString(addedEntries[i].Date), 
                                                       addedEntries[i].ItemId, addedEntries[i].TotalTime.ToString(), 
                                                       "0", addedEntries[i].Week.ToString(), addedEntries[i].Month.ToString(),
                                                       addedEntries[i].Year.ToString() };
                    res = IDB.Save("CIERRE_COSTES" + m_companyId, names, values);
                }
            }

            return res;
        }

        /// <summary>
        /// The same per-day transfer as CalculateDayCompensation, applied to one date within the
        /// month.
        /// </summary>
        private void ApplyMonthCompensationToDay(ref PayrollCompensation compensation, IEnumerable<PayrollEntry> 
            entries, ref int timeDifference, List<PayrollEntry> addedEntries, DateTime date)
        {
            var equivalents = from n in entries.Join(compensation.PayrollCompensationMatch,
                                        q => q.ItemId,
                                        w => w.CompensatingItem,
                                        (q, w) => new { entry = q, match = w })
                              where n.entry.Date == date
                              select new { entry = n.entry, item = n.match.CompensatedItem };

            foreach (var dayEntry in equivalents)
            {
                IEnumerable<PayrollEntry> entrycheck = entries.Where(entry => entry.ItemId == dayEntry.item
                    && entry.Date == dayEntry.entry.Date);

                int aux;
                if (dayEntry.entry.TotalTime < timeDifference)
                {
                    aux = dayEntry.entry.TotalTime;
                }
                else
                {
                    aux = timeDifference;
                }
                timeDifference -= aux;
                dayEntry.entry.TotalTime -= aux;

                if (entrycheck.Count() > 0)
                {
                    entrycheck.First().TotalTime += aux;
                }
                else
                {
                    addedEntries.Add(new PayrollEntry()
                    {
                        Date = dayEntry.entry.Date,
                        ItemId = dayEntry.item,
                        TotalTime = aux,
                        Week = dayEntry.entry.Week,
                        Month = dayEntry.entry.Month,
                        Year = dayEntry.entry.Year
                    });
                }
            }
        }

        private int SumMonthTotal(int month, PayrollCompensation compensation,
            IEnumerable<PayrollEntry> entries)
        {
            int total = 0;

            foreach (string item in compensation.DutyTimeItems)
            {
                // Filters by month as well as by item, so entries from other months are not
                // counted.
                total += entries.Sum(x => x.ItemId == item && x.Month == month ? x.TotalTime : 0);
            }

            return total;
        }

        /// <summary>
        /// Widens the query to the period limits that CalendarManager returns: from the start of
        /// the period holding startDate to the end of the period holding endDate. These dates are
        /// formatted with ToDatabaseString rather than Conversor.DateToString.
        /// </summary>
        private bool GetMonthlyCompensationEntries(string employeeId, DateTime startDate, DateTime endDate,
            out List<PayrollEntry> entries)
        {
            string sentence;

            IDB db = IDB.Create();
            CalendarManager cm = new CalendarManager(this.m_companyId);

            DateTime startDateLimit, endDateLimit;
            cm.GetPeriodLimits(startDate, out startDateLimit, out endDateLimit);

            DateTime monthStartDate, monthEndDate;
            cm.GetPeriodLimits(endDate, out monthStartDate, out monthEndDate);

            sentence = string.Format("SELECT Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho FROM " +
                "CIERRE_COSTES{0} WHERE IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}' " +
                "ORDER BY Fecha", m_companyId, EscapeSql(employeeId), startDateLimit.ToDatabaseString(),
                monthEndDate.ToDatabaseString());

            db.Query(sentence);

            entries = new List<PayrollEntry>();

            while (db.Read())
            {
                entries.Add(new PayrollEntry()
                {
                    Date = Conversor.StringToDate(db.GetString("Fecha")),
                    ItemId = db.GetString("IdCosteConcepto"),
                    TotalTime = db.GetInt("Tiempo"),
                    Prize = db.GetInt("Tiempo") == 0 ? 0 : Conversor.StringToDouble(db.GetString("Precio")) * 60 / db.GetInt("Tiempo"),
                    Week = db.GetInt("Semana"),
                    Month = db.GetInt("Mes"),
                    Year = db.GetInt("Anho")
                });
            }

            db.CloseReader();

            return !db.HasErrors;
        }

        private bool ApplyYearlyCompensation()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// -1 tells TotalTimeCosts to measure the minutes from start and ending instead of using a
        /// given count.
        /// </summary>
        public double CalculateCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            return CalculateCosts(start, ending, realDate, -1);
        }

        /// <summary>
        /// Returns the money for one punch interval. As a side effect it adds minutes and breakdown
        /// intervals to the current lines, so it must run after SetEmployeeAndDate and before
        /// SavePayrollLog. A null list gives 0, and so does any mode other than the two handled.
        /// </summary>
        public double CalculateCosts(TimeSpan start, TimeSpan ending, DateTime realDate, int myTime)
        {
            double timecost = 0;
            if (this.m_employeeCosts == null)
            {
                return 0;
            }

            switch (m_payrollMode)
            {
                case PayrollMode.TimeSlotCosts:
                    timecost = TimeSlotCosts(start, ending, realDate);
                    break;
                case PayrollMode.TotalTimeCosts:
                    timecost = TotalTimeCosts(start, ending, realDate, myTime);
                    break;
            }

            return timecost;
        }

        /// <summary>
        /// Applies a correction in minutes to the times already added up for the current lines.
        /// </summary>
        public void UpdateCosts(long time)
        {
            if (m_employeeCosts.Count == 0)
            {
                return;
            }

            if (this.m_payrollMode != PayrollMode.TotalTimeCosts)
            {
                int position = 0;
                long maxValue = 0;
                for (int i = 0; i < m_employeeCosts.Count; i++)
                {
                    if (m_employeeCosts[i].Time > maxValue)
                    {
                        maxValue = m_employeeCosts[i].Time;
                        position = i;
                    }
                }
                // If a negative correction is larger than the biggest item, that item is zeroed and
                // the remainder is applied recursively to the next biggest item.
                if (time < 0 && m_employeeCosts[position].Time < Math.Abs(time) && m_employeeCosts[position].Time > 0)
                {
                    long remaining = time + m_employeeCosts[position].Time;
                    m_employeeCosts[position].Time = 0;
                    UpdateCosts(remaining);
                }
                else
                {
                    m_employeeCosts[position].Time += time;
                    time = 0;
                }
            }
            else
            {
                // Walks from the last line back. Each line other than the first whose time is
                // below the size of the correction has its time folded into the correction and is
                // set to zero; the first line that can take the rest absorbs it. Example: [60, 20]
                // with −50 gives [30, 0].
                for (int i = this.m_employeeCosts.Count - 1; i >= 0; i--)
                {
                    if (this.m_employeeCosts[i].Time < Math.Abs(time) && i > 0)
                    {
                        time += this.m_employeeCosts[i].Time;
                        this.m_employeeCosts[i].Time = 0;
                    }
                    else
                    {
                        this.m_employeeCosts[i].Time += time;
                        time = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Counts whole minutes between two clock times and ignores seconds. When start is after
        /// ending, the interval crosses midnight. Example: 22:30 to 01:15 gives 90 + 75 = 165.
        /// Equal times give 0.
        /// </summary>
        private long CalculatePayrollTime(TimeSpan start, TimeSpan ending)
        {
            long time;
            if (start <= ending)
            {
                TimeSpan aux = new TimeSpan(ending.Hours, ending.Minutes, 0) - new TimeSpan(start.Hours,
                    start.Minutes, 0);

                time = (long)aux.TotalMinutes;
            }
            else
            {
                time = (long)((new TimeSpan(24, 0, 0) - new TimeSpan(start.Hours, start.Minutes, 0))
                    + new TimeSpan(ending.Hours, ending.Minutes, 0)).TotalMinutes;
            }

            return time;
        }

        /// <summary>
        /// Charges a punch against the clock slots of the current lines. Lines are taken in list
        /// order, and the first line whose [From, To) holds the start, wrapping past midnight when
        /// From is after To, is used. If the end falls outside that slot, only the part up to the
        /// slot end is charged and the rest goes through a recursive call. Example: slots
        /// 06:00–22:00 and 22:00–06:00 with a punch from 20:00 to 23:00 give 120 minutes on the
        /// first line and 60 on the second.
        /// </summary>
        private double TimeSlotCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            int i;

            double timecost = 0;
            long payrollTime = 0;

            // An ending of 00:00 is taken as the end of the same day.
            if (ending == TimeSpan.Zero)
            {
                ending = new TimeSpan(23, 59, 59);
            }

            for (i = 0; i < m_employeeCosts.Count; i++)
            {
                TimeSpan intervalStart = Conversor.StringToTime(m_employeeCosts[i].From);
                TimeSpan intervalEnd = Conversor.StringToTime(m_employeeCosts[i].To);

                if ((intervalStart <= start && start < intervalEnd) || (intervalStart>intervalEnd &&
                    (TimeComparer(intervalStart, start) <= 0 || TimeComparer(intervalEnd, start) > 0)))
                {
                    //El comienzo del fichaje esta dentro de un rango y el final fuera o es otra tabla
                    if ((TimeComparer(intervalStart, ending) <= 0 && TimeComparer(ending, intervalEnd) <= 0 &&
                        start <= ending) || (intervalStart >= intervalEnd &&
                        (TimeComparer(intervalStart,ending) <= 0 || TimeComparer(intervalEnd,ending) >= 0)))
                    {
                        //El final tb esta en la misma tabla
                        payrollTime = CalculatePayrollTime(start, ending);
                        m_employeeCosts[i].Time += payrollTime;
                        timecost = (((payrollTime / 60) * m_employeeCosts[i].Prize)
                            + (((payrollTime % 60) / 60.0) * m_employeeCosts[i].Prize));
                    }
                    else
                    {
                        //El final esta fuera por lo que hay que asign. coste y calcular t en la sig. tabla

                        string strEnd;
                        // "2359" is taken as midnight, so the rest of the punch continues from
                        // just after 00:00.
                        if (m_employeeCosts[i].To == "2359")
                        {
                            strEnd = "000000";
                        }
                        else
                        {
                            strEnd = m_employeeCosts[i].To + "00";
                        }

                        payrollTime = CalculatePayrollTime(start, Conversor.StringToTime(strEnd, true));
                        m_employeeCosts[i].Time += payrollTime;
                        timecost = (((payrollTime / 60) * m_employeeCosts[i].Prize)
                            + ((payrollTime % 60) / 60.0) * m_employeeCosts[i].Prize);
                        // The rest starts one second after the slot end. CalculatePayrollTime
                        // drops seconds, so no minute is lost or counted twice.
                        TimeSpan newStart = Conversor.StringToTime(strEnd, true).Add(new TimeSpan(0, 0, 1));
                        if (newStart > new TimeSpan(23, 59, 59))
                        {
                            newStart = newStart.Subtract(new TimeSpan(24, 0, 0));
                        }

                        // If the next start is not later than this start, the slot crossed
                        // midnight, and the rest is dated on the following day.
                        if (start < newStart)
                        {
                            timecost += TimeSlotCosts(newStart, ending, realDate);
                        }
                        else
                        {
                            timecost += TimeSlotCosts(newStart, ending, realDate.AddDays(1));
                        }
                        // The breakdown recorded below for this line must cover only its own part,
                        // so ending is cut back to the slot end.
                        ending = Conversor.StringToTime(m_employeeCosts[i].To);
                    }

                    CostBreakdown costBreak;
                    costBreak.From = Conversor.TimeToString(start, true);
                    costBreak.To = Conversor.TimeToString(ending, true);
                    costBreak.Date = Conversor.DateToString(realDate);
                    m_employeeCosts[i].Breakdown.Add(costBreak);
                    // Only one line takes a given start. If no line matches, nothing is charged
                    // and 0 is returned.
                    break;
                }
            }

            return timecost;
        }

        private double TotalTimeCosts(TimeSpan start, TimeSpan ending, DateTime realDate)
        {
            return TotalTimeCosts(start, ending, realDate, -1);
        }

        /// <summary>
        /// Here the lines describe ranges of minutes worked so far that day, not clock times: From
        /// and To are turned into minutes and compared with the running total in
        /// m_logDate.TotalTime. myTime, when it is not −1, replaces the measured minutes for the
        /// first line's capacity check and charge.
        /// </summary>
        private double TotalTimeCosts(TimeSpan start, TimeSpan ending, DateTime realDate, int myTime)
        {
            int i;
            long intervalStart, paymentTime, intervalLength;
            double timecost = 0;
            long payrollTime = 0;
            if (myTime != -1)
            {
                paymentTime = (long)myTime;
            }
            else
            {
                paymentTime = CalculatePayrollTime(start, ending);
            }

            for (i = 0; i < m_employeeCosts.Count; i++)
            {
                intervalStart = Conversor.TimeToMinutes(Conversor.StringToTime(m_employeeCosts[i].From));
                intervalLength = Conversor.TimeToMinutes(Conversor.StringToTime(m_employeeCosts[i].To));

                // A line applies when the day's running total is at or above its From and below
                // its To.
                if (m_logDate.TotalTime < intervalLength && m_logDate.TotalTime >= intervalStart)
                {
                    intervalLength = intervalLength - intervalStart;
                    // The line's capacity is To − From in minutes. If what it already holds plus
                    // this payment fits, everything is charged here and the running total grows by
                    // the same amount.
                    if (intervalLength >= m_employeeCosts[i].Time + paymentTime)
                    {
                        if (myTime == -1)
                        {
                            payrollTime = CalculatePayrollTime(start, ending);
                        }
                        else
                        {
                            payrollTime = paymentTime;
                        }
                        m_employeeCosts[i].Time += payrollTime;
                        m_logDate.TotalTime += payrollTime;
                        timecost = (((payrollTime / 60) * m_employeeCosts[i].Prize)
                            + ((payrollTime % 60) / 60.0) * m_employeeCosts[i].Prize);
                    }
                    else
                    {
                        // Otherwise the punch is cut where the line fills up. Example: capacity
                        // 480, 420 already held, punch 09:00–11:00: the cut is 09:00 + 60 minutes,
                        // so 60 minutes go here and the call recurses from 10:00:01, charging the
                        // other 60 to the next line.
                        intervalStart = Conversor.TimeToSeconds(start);

                        TimeSpan newEnd = Conversor.SecondsToTime(intervalStart + (intervalLength - 
                            m_employeeCosts[i].Time) * 60);
                        TimeSpan newStart = Conversor.SecondsToTime(intervalStart + 1 + 
                            ((intervalLength - m_employeeCosts[i].Time) * 60));
                        // The cut times are rebuilt from hours, minutes and seconds only, which
                        // drops any whole day when the cut passes midnight.
                        newEnd = new TimeSpan(newEnd.Hours, newEnd.Minutes, newEnd.Seconds);
                        newStart = new TimeSpan(newStart.Hours, newStart.Minutes, 
                            newStart.Seconds);
                        payrollTime = CalculatePayrollTime(start, newEnd);
                        m_employeeCosts[i].Time += payrollTime;
                        m_logDate.TotalTime += payrollTime;
                        timecost = (((payrollTime / 60) * m_employeeCosts[i].Prize)
                            + ((payrollTime % 60) / 60.0) * m_employeeCosts[i].Prize);
                        // A rest that starts earlier than this start has crossed midnight, so it
                        // is dated on the following day.
                        if (start<newStart)
                        {
                            timecost += TotalTimeCosts(newStart, ending, realDate);
                        }
                        else
                        {
                            timecost += TotalTimeCosts(newStart, ending, realDate.AddDays(1));
                        }
                        // This line's breakdown ends at the cut, while the rest is recorded by the
                        // recursive call.
                        ending = newEnd;
                    }
                    CostBreakdown costBreak;
                    costBreak.From = Conversor.TimeToString(start, true);
                    costBreak.To = Conversor.TimeToString(ending, true);
                    costBreak.Date = Conversor.DateToString(realDate);
                    m_employeeCosts[i].Breakdown.Add(costBreak);
                    return timecost;
                }
            }

            return timecost;
        }

        #region Métodos privados
        /// <summary>
        /// Compares dates first and falls back to comparing the time of day only when the dates are
        /// equal.
        /// </summary>
        public int TimeComparer(DateTime t1, DateTime t2)
        {
            int aux = DateTime.Compare(t1.Date, t2.Date);

            if (aux != 0)
            {
                return aux;
            }
            else
            {
                return TimeComparer(t1.TimeOfDay, t2.TimeOfDay);
            }

        }

        /// <summary>
        /// Compares hours and then minutes, returning −1, 0 or 1. Seconds and days are ignored, so
        /// 22:00:30 counts as equal to 22:00:00.
        /// </summary>
        public int TimeComparer(TimeSpan t1, TimeSpan t2)
        {
            if (t1.Hours > t2.Hours)
            {
                return 1;
            }
            else if (t1.Hours < t2.Hours)
            {
                return -1;
            }
            else if (t1.Minutes > t2.Minutes)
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

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, as the
        /// queries above use it. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
    #endregion
}
