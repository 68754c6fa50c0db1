/*
 * Moves an employee's punch times onto configured target times when they fall inside rounding
 * windows, reading its rules through TELVORIA connections for one database id. StartFinder must
 * run first: it loads the employee's rules, the rules of every workday and two flags for manual
 * punches and punches with an event, and returns true only if all three loads succeed.
 * ApplyRoundings then runs the employee rules and after them the workday rules over one punch
 * list. ApplyRounding sets the punches inside each day's window to the target, one second apart,
 * so their order is kept.
 */
namespace TelneBex.Punches
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BD;
    using Utils;
    using NorreTra.Punches;
    using global::Database.Enterprise.Punches;
    using InOutState = CommonData.Enterprise.InOutState;
    using CommonData.Punches;

    public class NSRoundingFinder
    {
        private string m_dbId;
        private string m_employeeId;
        /// <summary>
        /// Employee profile rules of all day types and both kinds, filtered again on every apply.
        /// </summary>
        private List<Rounding> m_roundings;
        private DateTime m_valueDate;
        /// <summary>
        /// Rules keyed by IdHorario; a workday without rows has no key.
        /// </summary>
        private Dictionary<string, List<Rounding>> m_workdayRoundings;
        private Boolean m_mustRoundUpPunchesWithEvent = false;
        private Boolean m_mustRoundUpManualPunches = false;

        /// <summary>
        /// The loads stop at the first failure, so after a false return later collections can still
        /// be null; call ApplyRoundings only after a true return.
        /// </summary>
        public Boolean StartFinder(string employeeId, string dbId)
        {
            this.m_employeeId = employeeId;
            this.m_dbId = dbId;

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
            // FICHAJES_CONFIGURACION keeps one row per setting (key and value) since version
            // 1.804, so the two settings are read through the company's punch settings. Without
            // them both stay false: manual punches and punches with an event are not rounded.
            PunchesSettingsInfo settings;
            // The connection lives only while the settings object is built.
            using (TELVORIA adp_NSDb = TELVORIAProvider.GetTELVORIA(this.m_dbId))
            {
                settings = PunchesSettingsInfoProvider.CreateNS(this.m_dbId, TelneBex.Database.EnterpriseDbManager.CreateDbManager(Shared.Common.SoftwareType.Enterprise), null, adp_NSDb);
            }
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
            Boolean loaded;
            using (TELVORIA adp_NSDb = TELVORIAProvider.GetTELVORIA(this.m_dbId))
            {
                this.m_workdayRoundings = new Dictionary<string, List<Rounding>>();

                // The table name ends with the connection's company id, and the rules of every
                // workday are read.
                adp_NSDb.Query("SELECT IdHorario, Desde, Hasta, Redondeada, Tipo, IdTipoDia FROM HORARIOS_E_S" + adp_NSDb.CompanyId);

                while (adp_NSDb.Read())
                {
                    if (!this.m_workdayRoundings.ContainsKey(adp_NSDb.GetString("IdHorario")))
                        this.m_workdayRoundings.Add(adp_NSDb.GetString("IdHorario"), new List<Rounding>());

                    // Start and target get "00" and the end "59", so Desde 0800 and Hasta 0815
                    // give the window 080000 to 081559, with the whole last minute included.
                    this.m_workdayRoundings[adp_NSDb.GetString("IdHorario")].Add(new Rounding() { DayType = adp_NSDb.GetString("IdTipoDia"), RoundingStart = adp_NSDb.GetString("Desde") + "00", RoundingEnding = adp_NSDb.GetString("Hasta") + "59", RoundTo = adp_NSDb.GetString("Redondeada") + "00", RoundingType = (RoundingType)adp_NSDb.GetInt("Tipo") });
                }

                loaded = !adp_NSDb.HasErrors;
            }

            return loaded;
        }

        private Boolean LoadEmployeeRoundings()
        {
            Boolean loaded;
            using (TELVORIA adp_NSDb = TELVORIAProvider.GetTELVORIA(this.m_dbId))
            {
                this.m_roundings = new List<Rounding>();

                // Only non-public rows with this employee's IdPerfil are read; quotes are doubled
                // and a null id is queried as empty.
                adp_NSDb.Query("SELECT Desde, Hasta, Redondeada, Tipo, IdTipoDia FROM PERFILES_E_S" + adp_NSDb.CompanyId + " WHERE IdPerfil = '" + (this.m_employeeId ?? String.Empty).Replace("'", "''") + "' AND Publico = 0");

                while (adp_NSDb.Read())
                {
                    this.m_roundings.Add(new Rounding() { DayType = adp_NSDb.GetString("IdTipoDia"), RoundingStart = adp_NSDb.GetString("Desde") + "00", RoundingEnding = adp_NSDb.GetString("Hasta") + "59", RoundTo = adp_NSDb.GetString("Redondeada") + "00", RoundingType = (RoundingType)adp_NSDb.GetInt("Tipo") });
                }

                loaded = !adp_NSDb.HasErrors;
            }

            return loaded;
        }

        /// <summary>
        /// Employee rules go first, so workday rules see times that are already moved and may catch
        /// or miss a punch because of that.
        /// </summary>
        public void ApplyRoundings(List<NSSimplePunch> punches, string workdayId, string dayTypeId)
        {
            this.ApplyEmployeeRoundings(punches, dayTypeId);
            this.ApplyWorkdayRoundings(punches, workdayId, dayTypeId);
        }

        private void ApplyWorkdayRoundings(List<NSSimplePunch> punches, string workdayId, string dayTypeId)
        {
            if (!this.m_workdayRoundings.ContainsKey(workdayId))
                return;

            List<Rounding> workdayRoundings = this.m_workdayRoundings[workdayId];

            // Deferred queries, filtered to the day type only when ApplyGeneralRounding walks
            // them.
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
        private void ApplyEmployeeRoundings(List<NSSimplePunch> punches, string dayTypeId)
        {
            IEnumerable<Rounding> entryRoundings = from rounding in this.m_roundings
                                                   where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.EntryRounding
                                                   select rounding;

            IEnumerable<Rounding> exitRoundings = from rounding in this.m_roundings
                                                  where rounding.DayType == dayTypeId && rounding.RoundingType == RoundingType.ExitRounding
                                                  select rounding;

            this.ApplyGeneralRounding(punches, entryRoundings, exitRoundings);
        }

        private void ApplyGeneralRounding(List<NSSimplePunch> punches, IEnumerable<Rounding> entryRoundings, IEnumerable<Rounding> exitRoundings)
        {
            // ApplyRounding indexes the first and last punch, so an empty list stops here.
            if (punches.Count == 0)
                return;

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
        public void ApplyRounding(List<NSSimplePunch> punches, Rounding rounding)
        {
            DateTime endDate;
            DateTime startDate;
            DateTime roundTo;
            List<NSSimplePunch> fittingPunches;

            // Days run from the first punch's date to the last punch's date, so the list is
            // expected in date order; a reversed list visits no day.
            for (DateTime currentDate = punches[0].Date; currentDate <= punches[punches.Count - 1].Date; currentDate = currentDate.AddDays(1))
            {
                // A start that sorts after the end as a string marks a window across midnight:
                // start 220000 and end 060059 put the end on the next day.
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

                // A target before the start belongs to the next day: start 220000 and target
                // 000000 on day D give midnight of D+1.
                if (roundTo < startDate)
                    roundTo = roundTo.AddDays(1);

                // Both bounds are inclusive and list order is kept, so position 0 is the earliest
                // punch only in a time-sorted list.
                fittingPunches = (from punch in punches
                                  where punch.DateTime >= startDate && punch.DateTime <= endDate
                                  select punch).ToList();

                switch (fittingPunches.Count)
                {
                    case 0:
                        continue;

                    // A lone punch moves only if RoundUpAppliesToPunchType accepts it.
                    case 1:
                        if (!this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]))
                            continue;

                        this.RoundPunch(fittingPunches[0], roundTo, 0);
                        break;

                    case 2:
                        // If the first punch applies it goes to the target, and the second follows
                        // one second later only when it is not after the first. Window 07:50 to
                        // 08:10, target 08:00, an in punch at 07:55 and an out at 07:58 give
                        // 08:00:00 and 08:00:01.
                        if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]))
                        {
                            this.RoundPunch(fittingPunches[0], roundTo, 0);

                            if (fittingPunches[1].DateTime <= fittingPunches[0].DateTime)
                                this.RoundPunch(fittingPunches[1], roundTo, 1);
                        }
                        else if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[1]))
                        {
                            // Only the second punch applies: a first punch at or after the target
                            // is pulled back with it so it stays in front. Target 08:00, out 08:02
                            // and in 08:05 give 08:00:00 and 08:00:01; with the out at 07:55 only
                            // the in moves.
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

                        // Three or more punches: the first is rounded if it applies or already
                        // sits at or after the target, and then the count starts at one second.
                        if (this.RoundUpAppliesToPunchType(rounding, fittingPunches[0]) || roundTo <= fittingPunches[0].DateTime)
                        {
                            this.RoundPunch(fittingPunches[0], roundTo, 0);
                            correctionSeconds = 1;
                        }

                        // Middle punches are rounded whatever their type, each one second later;
                        // four punches with first and last rounded get target +0, +1, +2 and +3
                        // seconds.
                        for (Int32 i = 1; i <= fittingPunches.Count - 2; i++)
                        {
                            this.RoundPunch(fittingPunches[i], roundTo, correctionSeconds);
                            correctionSeconds++;
                        }

                        // The last is rounded if it lies before the target, where it would end up
                        // ahead of the middle ones, or if it applies.
                        if (roundTo > fittingPunches[fittingPunches.Count - 1].DateTime || this.RoundUpAppliesToPunchType(rounding, fittingPunches[fittingPunches.Count - 1]))
                            this.RoundPunch(fittingPunches[fittingPunches.Count - 1], roundTo, correctionSeconds);

                        break;
                }
            }
        }

        /// <summary>
        /// The settings come first: a manual punch, or one whose event id is not "0000", is refused
        /// while its flag is false. After that only an in punch under an entry rule or an out punch
        /// under an exit rule matches, and other states give false.
        /// </summary>
        private Boolean RoundUpAppliesToPunchType(Rounding rounding, NSSimplePunch fittingPunch)
        {
            if (this.m_mustRoundUpManualPunches == false && fittingPunch.DeviceId == global::CommonData.Constants.Constants.DefaultValues.ManualCheck)
            {
                return false;
            }

            if (this.m_mustRoundUpPunchesWithEvent == false && fittingPunch.EventId != "0000")
            {
                return false;
            }

            if (fittingPunch.InOutState == InOutState.INPUNCH && rounding.RoundingType == RoundingType.EntryRounding)
            {
                return true;
            }
            else if (fittingPunch.InOutState == InOutState.OUTPUNCH && rounding.RoundingType == RoundingType.ExitRounding)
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
        private void RoundPunch(NSSimplePunch punch, DateTime roundTo, int correctionSeconds)
        {
            // DateTime is a value, so the shift stays local and the caller's target is unchanged
            // for the next punch.
            roundTo = roundTo.AddSeconds(correctionSeconds);
            punch.RoundOffPunch(roundTo);
        }
    }
}
