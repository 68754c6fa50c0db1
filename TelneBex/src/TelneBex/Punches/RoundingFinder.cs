/*
 * Rounds SimplePunch times onto configured targets the same way NSRoundingFinder does, but reads
 * the rules through IDB instances and appends the company id given to StartFinder to the table
 * names. StartFinder loads the employee's profile rules, the rules of all workdays and the flags
 * for manual punches and punches with an event, in that order, and must succeed before
 * ApplyRoundings is used. ApplyRoundings applies employee rules and then workday rules, entry
 * before exit. ApplyRounding sets each punch a rule takes onto the rule's target through
 * SimplePunch.RoundOffPunch, a second apart where several share a window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using BD;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using CommonData.Punches;

namespace TelneBex.Punches
{
    public class RoundingFinder
    {
        private string m_companyId;
        private string m_employeeId;
        private List<Rounding> m_roundings;
        private DateTime m_valueDate;
        /// <summary>
        /// One list per workday id, holding every day type and both rule kinds.
        /// </summary>
        private Dictionary<string, List<Rounding>> m_workdayRoundings;
        private Boolean m_mustRoundUpPunchesWithEvent = false;
        private Boolean m_mustRoundUpManualPunches = false;

        /// <summary>
        /// Returns false at the first load that fails and skips the rest, so the flags keep their
        /// false default and later rules may be missing.
        /// </summary>
        public Boolean StartFinder(string employeeId, string companyId)
        {
            this.m_employeeId = employeeId;
            this.m_companyId = companyId;

            Boolean loaded = this.LoadEmployeeRoundings();

            if (loaded)
            {
                loaded = this.LoadWorkdayRoundings();
            }

            if (loaded)
            {
                loaded = this.LoadPunchWithEventSettings();
            }

            return loaded;
        }

        private Boolean LoadPunchWithEventSettings()
        {
            // The punch settings are the company's key-value rows (FICHAJES_CONFIGURACION, 1.804),
            // read as NSRoundingFinder reads them; without them manual punches and punches with an
            // event stay unrounded.
            PunchesSettingsInfo settings = PunchesSettingsInfoProvider.Create(this.m_companyId, TelneBex.Database.EnterpriseDbManager.CreateDbManager(Shared.Common.SoftwareType.Enterprise));

            // When settings are found, both flags take their configured values; a null object
            // means failure for StartFinder.
            if (settings != null)
            {
                this.m_mustRoundUpPunchesWithEvent = settings.RoundEvents;
                this.m_mustRoundUpManualPunches = settings.ManualRounding;
            }

            return settings != null;
        }

        public void SetValueDate(DateTime valueDate)
        {
            this.m_valueDate = valueDate;
        }

        private Boolean LoadWorkdayRoundings()
        {
            IDB adp_NSDb = IDB.Create();

            // Recreated on every load, so repeated StartFinder calls replace the rules instead of
            // piling them up.
            this.m_workdayRoundings = new Dictionary<string, List<Rounding>>();

            adp_NSDb.Query("SELECT IdHorario, Desde, Hasta, Redondeada, Tipo, IdTipoDia FROM HORARIOS_E_S" + this.m_companyId);

            while (adp_NSDb.Read())
            {
                // Rows are grouped by IdHorario; the first row of a workday creates its list.
                if (!this.m_workdayRoundings.ContainsKey(adp_NSDb.GetString("IdHorario")))
                    this.m_workdayRoundings.Add(adp_NSDb.GetString("IdHorario"), new List<Rounding>());

                // Built as in NSRoundingFinder: "59" on the end makes Hasta 1730 reach 173059,
                // while Desde and Redondeada end in "00".
                this.m_workdayRoundings[adp_NSDb.GetString("IdHorario")].Add(new Rounding() { DayType = adp_NSDb.GetString("IdTipoDia"), 
                    RoundingStart = adp_NSDb.GetString("Desde") + "00",
                    RoundingEnding = adp_NSDb.GetString("Hasta") + "59", 
                    RoundTo = adp_NSDb.GetString("Redondeada") + "00", 
                    RoundingType = (RoundingType)adp_NSDb.GetInt("Tipo") });
            }

            adp_NSDb.CloseReader();

            // Zero rows still count as success; only the error flag decides.
            return !adp_NSDb.HasErrors;
        }

        private Boolean LoadEmployeeRoundings()
        {
            IDB adp_NSDb = IDB.Create();

            this.m_roundings = new List<Rounding>();

            // Public profile rows are left out; the employee id is quoted with its quotes doubled,
            // and null becomes an empty string.
            adp_NSDb.Query("SELECT Desde, Hasta, Redondeada, Tipo, IdTipoDia FROM PERFILES_E_S" + this.m_companyId + " WHERE IdPerfil = '" + (this.m_employeeId ?? String.Empty).Replace("'", "''") + "' AND Publico = 0");

            while (adp_NSDb.Read())
            {
                this.m_roundings.Add(new Rounding() { DayType = adp_NSDb.GetString("IdTipoDia"), 
                    RoundingStart = adp_NSDb.GetString("Desde") + "00",
                    RoundingEnding = adp_NSDb.GetString("Hasta") + "59",
                    RoundTo = adp_NSDb.GetString("Redondeada") + "00",
                    RoundingType = (RoundingType)adp_NSDb.GetInt("Tipo") });
            }

            adp_NSDb.CloseReader();

            return !adp_NSDb.HasErrors;
        }

        /// <summary>
        /// Two passes over the same list: the workday rules act on times the employee rules may
        /// already have moved.
        /// </summary>
        public void ApplyRoundings(List<SimplePunch> punches, string workdayId, string dayTypeId)
        {
            this.ApplyEmployeeRoundings(punches, dayTypeId);
            this.ApplyWorkdayRoundings(punches, workdayId, dayTypeId);
        }

        private void ApplyWorkdayRoundings(List<SimplePunch> punches, string workdayId, string dayTypeId)
        {
            if (!this.m_workdayRoundings.ContainsKey(workdayId))
                return;

            List<Rounding> workdayRoundings = this.m_workdayRoundings[workdayId];

            // Filtered lazily, when ApplyGeneralRounding enumerates them.
            IEnumerable<Rounding> entryRoundings = from rounding in workdayRoundings
                                                   where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.EntryRounding
                                                   select rounding;

            IEnumerable<Rounding> exitRoundings = from rounding in workdayRoundings
                                                  where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.ExitRounding
                                                  select rounding;

            this.ApplyGeneralRounding(punches, entryRoundings, exitRoundings);
        }

        /// <summary>
        /// Aplica el redondeo a los marcajes
        /// </summary>
        /// <param name="punches">Marcajes</param>
        /// <param name="dayTypeId">Tipo de día</param>
        private void ApplyEmployeeRoundings(List<SimplePunch> punches, string dayTypeId)
        {
            IEnumerable<Rounding> entryRoundings = from rounding in this.m_roundings
                                                   where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.EntryRounding
                                                   select rounding;

            IEnumerable<Rounding> exitRoundings = from rounding in this.m_roundings
                                                  where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.ExitRounding
                                                  select rounding;

            this.ApplyGeneralRounding(punches, entryRoundings, exitRoundings);
        }

        private void ApplyGeneralRounding(List<SimplePunch> punches, IEnumerable<Rounding> entryRoundings, IEnumerable<Rounding> exitRoundings)
        {
            // Guards ApplyRounding, which reads the first and last element.
            if (punches.Count == 0)
                return;

            // All entry rules run before the exit rules, and each rule works on the results of the
            // previous ones.
            foreach (Rounding rounding in entryRoundings)
            {
                this.ApplyRounding(punches, rounding);
            }

            foreach (Rounding rounding in exitRoundings)
            {
                this.ApplyRounding(punches, rounding);
            }
        }

        /// <summary>
        /// Redondea un marcaje
        /// </summary>
        /// <param name="punches">Marcajes</param>
        /// <param name="rounding">Redondeo</param>
        public void ApplyRounding(List<SimplePunch> punches, Rounding rounding)
        {
            DateTime endDate;
            DateTime startDate;
            DateTime roundTo;
            List<SimplePunch> fittingPunches;

            // One pass per calendar day between the first and the last punch's date, taken by list
            // position, so the punches must be in date order.
            for (DateTime currentDate = punches[0].Date; currentDate <= punches[punches.Count - 1].Date; currentDate = currentDate.AddDays(1))
            {
                // A start that sorts after the end means the window spans midnight: 230000 to
                // 010059 gets its end on the next day.
                if (String.Compare(rounding.RoundingStart, rounding.RoundingEnding) > 0)
                {
                    endDate = Conversor.MergeDateTime(currentDate.AddDays(1), Conversor.StringToTime(rounding.RoundingEnding));
                }
                else
                {
                    endDate = Conversor.MergeDateTime(currentDate, Conversor.StringToTime(rounding.RoundingEnding));
                }

                startDate = Conversor.MergeDateTime(currentDate, Conversor.StringToTime(rounding.RoundingStart));
                roundTo = Conversor.MergeDateTime(currentDate, Conversor.StringToTime(rounding.RoundTo));

                // A target before the window start is read as the next day; for example, start
                // 230000 and target 000000 give the midnight after the current day.
                if (roundTo < startDate)
                    roundTo = roundTo.AddDays(1);

                // A punch counts when start <= time <= end, and the window's punches keep list
                // order.
                fittingPunches = (from punch in punches
                                  where punch.DateTime >= startDate && punch.DateTime <= endDate
                                  select punch).ToList();

                switch (fittingPunches.Count)
                {
                    case 0:
                        continue;

                    // One punch: it moves only if it passes RoundUpAppliesToPunchType.
                    case 1:
                        if (!this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]))
                            continue;

                        this.RoundPunch(fittingPunches[0], roundTo, 0);
                        break;

                    case 2:
                        // Two punches where the first applies: it goes to the target, and the
                        // second gets target plus one second only if it now lies at or before the
                        // first. For example, target 17:00 with an out at 16:58 and an in at 16:59
                        // under an exit rule gives 17:00:00 and 17:00:01.
                        if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]))
                        {
                            this.RoundPunch(fittingPunches[0], roundTo, 0);

                            if (fittingPunches[1].DateTime <= fittingPunches[0].DateTime)
                                this.RoundPunch(fittingPunches[1], roundTo, 1);
                        }
                        else if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[1]))
                        {
                            // Only the second punch applies: when the first is already at or after
                            // the target both move, to the target and to one second later, so they
                            // keep their order; otherwise just the second goes to the target.
                            if (fittingPunches[0].DateTime >= roundTo)
                            {
                                this.RoundPunch(fittingPunches[0], roundTo, 0);
                                this.RoundPunch(fittingPunches[1], roundTo, 1);
                            }
                            else
                            {
                                this.RoundPunch(fittingPunches[1], roundTo, 0);
                            }
                        }
                        break;

                    default:
                        int correctionSeconds = 0;

                        // Three or more punches: the first moves if it applies or is at or after
                        // the target; once it has moved, the next punch starts one second later.
                        if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]) || roundTo <= fittingPunches[0].DateTime)
                        {
                            this.RoundPunch(fittingPunches[0], roundTo, 0);
                            correctionSeconds = 1;
                        }

                        // Middle punches always move, each a second after the previous: with five
                        // punches and the first moved they get +1, +2 and +3 seconds.
                        for (Int32 i = 1; i <= fittingPunches.Count - 2; i++)
                        {
                            this.RoundPunch(fittingPunches[i], roundTo, correctionSeconds);
                            correctionSeconds++;
                        }

                        // The last punch moves if it applies, or if it lies before the target and
                        // would otherwise sit ahead of the middle punches.
                        if (roundTo > fittingPunches[fittingPunches.Count - 1].DateTime || this.RoundUpAppliesToPunchType(rounding, fittingPunches[fittingPunches.Count - 1]))
                            this.RoundPunch(fittingPunches[fittingPunches.Count - 1], roundTo, correctionSeconds);

                        break;
                }
            }
        }

        /// <summary>
        /// Manual punches and punches whose event id is not "0000" are refused first unless their
        /// setting allows them. After that, IN must meet an entry rule or OUT an exit rule, and any
        /// other state returns false.
        /// </summary>
        private Boolean RoundUpAppliesToPunchType(Rounding rounding, SimplePunch fittingPunch)
        {
            if (this.m_mustRoundUpManualPunches == false && fittingPunch.DeviceId == CommonData.Constants.Constants.DefaultValues.ManualCheck)
            {
                return false;
            }

            if (this.m_mustRoundUpPunchesWithEvent == false && fittingPunch.EventId != "0000")
            {
                return false;
            }

            if (fittingPunch.InOutState == CommonData.Enterprise.InOutState.IN && rounding.RoundingType == RoundingType.EntryRounding)
            {
                return true;
            }
            else if (fittingPunch.InOutState == CommonData.Enterprise.InOutState.OUT && rounding.RoundingType == RoundingType.ExitRounding)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Redondea los marcajes
        /// </summary>
        /// <param name="punch">Marcajes</param>
        /// <param name="roundTo">Le haría un redondeo a la hora de...</param>
        /// <param name="correctionSeconds">Nuevos segundos de redondeo</param>
        private void RoundPunch(SimplePunch punch, DateTime roundTo, int correctionSeconds)
        {
            // The correction offsets the target so that the punches of one window get distinct
            // seconds in list order.
            roundTo = roundTo.AddSeconds(correctionSeconds);
            punch.RoundOffPunch(roundTo);
        }
    }
}
