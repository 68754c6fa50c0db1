/*
 * Loads per-company terminal incident rules from two tables and uses them to rewrite the incident
 * code of a day's punches. StartManagers must run first. It fills the allowed list from
 * TERM_INC_PERMI and then, only if that read had no errors, fills the forced list from
 * TERM_INC_VAL. Both table names are suffixed with the CompanyId of the database handle.
 * ModifyEvents then walks each punch in place: an incident allowed for its terminal and day type
 * is cleared to "0000", and any punch left at "0000" takes the incident of a forced time window
 * that contains its time.
 */
namespace TelneBex.Punches.Terminals
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using NorreTra.ExtensionMethods;
    using ExtensionMethods;
    using BD;

    public class NSTerminalEventManager
    {
        // ----------------------------------- private member variables ----------------------------------
        private string m_dbId;
        private List<TerminalEvent> m_terminalForcedEvents;             // Eventos forzados
        private List<TerminalAllowedEvent> m_terminalAllowedEvents;     // Tipos de incidencias permitidas

        // ------------------------------------KERNEL ENTERPRISE CONSTRUCTOR-------------------------------
        public NSTerminalEventManager(string dbId)
        {
            this.m_dbId = dbId;
            this.m_terminalAllowedEvents = new List<TerminalAllowedEvent>();
            this.m_terminalForcedEvents = new List<TerminalEvent>();
        }

        // ------------------------------------------------ public methods ------------------------------------

        public bool StartManagers()
        {
            // Returns false as soon as either load reports a database error. Rows are appended and
            // the lists are never cleared, so a second call adds every rule again.
            bool loaded = LoadAllowedEvents();

            if (loaded)
            {
                loaded = LoadForcedEvents();
            }

            return loaded;
        }

        /// <summary>
        /// Reads every allowed-incident row into m_terminalAllowedEvents. It returns true whenever
        /// the read had no errors, including an empty table. The using block disposes the handle
        /// before the result is returned.
        /// </summary>
        private bool LoadAllowedEvents()
        {
            bool haveRows;
            string query;
            using (var dataBase = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                query = String.Format("SELECT * FROM TERM_INC_PERMI{0}",
                									dataBase.CompanyId);
                dataBase.Query(query);
                while (dataBase.Read())
                {
                    m_terminalAllowedEvents.Add(new TerminalAllowedEvent
                    {
                        DeviceId = dataBase.GetString("IdTerminal"),
                        DayTypeId = dataBase.GetString("IdTipoDia"),
                        EventId = dataBase.GetString("IdIncidencia")
                    });
                }

                haveRows = !dataBase.HasErrors;
            }
            return haveRows;
        }

        /// <summary>
        /// Same pattern for forced windows: Desde and Hasta go through ToTimeSpan. A row whose
        /// Desde is not earlier than Hasta is stored unchanged, and ModifyPunch later reads it as
        /// an overnight window.
        /// </summary>
        private bool LoadForcedEvents()
        {
            bool haveRows;
            string query;
            using (var dataBase = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                query = String.Format("SELECT * FROM TERM_INC_VAL{0}",
                									dataBase.CompanyId);
                dataBase.Query(query);
                while (dataBase.Read())
                {
                    m_terminalForcedEvents.Add(new TerminalEvent
                    {
                        DeviceId = dataBase.GetString("IdTerminal"),
                        DayTypeId = dataBase.GetString("IdTipoDia"),
                        EventId = dataBase.GetString("IdIncidencia"),
                        FromTime = dataBase.GetString("Desde").ToTimeSpan(),
                        ToTime = dataBase.GetString("Hasta").ToTimeSpan()
                    });
                }

                haveRows = !dataBase.HasErrors;
            }
            return haveRows;
        }

        /// <summary>
        /// Changes each punch in place, matching the same dayTypeId for every punch in the list.
        /// </summary>
        public void ModifyEvents(List<global::Database.Enterprise.Punches.QUAVEVIOSimplePunch> punches, string dayTypeId)
        {
            punches.ForEach(x => ModifyPunch(x, dayTypeId));
        }

        private void ModifyPunch(global::Database.Enterprise.Punches.QUAVEVIOSimplePunch punch, string dayTypeId)
        {
            // "0000" marks a punch with no incident. An incident found in the allowed list for
            // this day type and terminal is cleared to "0000", so the forced windows below can
            // then apply to it.
            if (punch.EventId != "0000")
            {
                // TerminalAllowedEvent is a struct, so a miss returns its default value with a
                // null EventId; the null test below therefore means a match was found.
                TerminalAllowedEvent allowedEvent = m_terminalAllowedEvents.FirstOrDefault(x => x.DayTypeId == dayTypeId &&
                                                                                  x.DeviceId == punch.DeviceId &&
                                                                                  x.EventId == punch.EventId);

                if (allowedEvent.EventId != null)
                {
                    punch.EventId = "0000";
                }
            }

            if (punch.EventId == "0000")
            {
                // Every window for this terminal and day type is checked in list order and each
                // hit overwrites EventId, so among overlapping windows the last one wins.
                IEnumerable<TerminalEvent> forcedEvents = m_terminalForcedEvents.Where(forcedEvent => forcedEvent.DayTypeId == dayTypeId &&
                                                                                                      forcedEvent.DeviceId == punch.DeviceId);
                foreach (TerminalEvent loopEvent in forcedEvents)
                {
                    DateTime fromTime;
                    DateTime toTime;


                    // Example: Desde 08:00 and Hasta 14:00 with a punch at 10:30 give an 08:00 to
                    // 14:00 range on the punch day, so the punch takes that incident.
                    if (loopEvent.FromTime < loopEvent.ToTime)
                    {
                        fromTime = Utils.Conversor.MergeDateTime(punch.DateTime, loopEvent.FromTime);
                        toTime = Utils.Conversor.MergeDateTime(punch.DateTime, loopEvent.ToTime);
                    }
                    else
                    {
                        // A punch at or before the window end belongs to the window that started
                        // the previous evening, so a 02:00 punch compares against 22:00 of the day before.
                        DateTime windowDate = punch.DateTime.TimeOfDay <= loopEvent.ToTime ? punch.DateTime.AddDays(-1) : punch.DateTime;
                        // Example: for a 22:00 to 06:00 window, a punch at 23:00 keeps its own
                        // day, giving 22:00 that day to 06:00 the next. A punch at 12:00 also
                        // keeps its day but falls before 22:00, so it does not match. Equal bounds
                        // such as 08:00 to 08:00 span a full 24 hours.
                        fromTime = Utils.Conversor.MergeDateTime(windowDate, loopEvent.FromTime);
                        toTime = Utils.Conversor.MergeDateTime(windowDate, loopEvent.ToTime).AddDays(1);
                    }

                    // Both ends are inclusive, so a punch exactly at Desde or Hasta matches.
                    if ((fromTime <= punch.DateTime) && (toTime >= punch.DateTime))
                    {
                        punch.EventId = loopEvent.EventId;
                    }
                }
            }
        }


    }
}
