/*
 * Applies the same terminal incident rules as NSTerminalEventManager, but to ISimplePunch values
 * and with table names suffixed by the company id given to the constructor. StartManagers loads
 * allowed incidents from TERM_INC_PERMI and then, only if that read had no errors, forced time
 * windows from TERM_INC_VAL; ModifyEvents must come after it. Each punch with an allowed incident
 * is cleared to "0000", and a "0000" punch takes the incident of the last forced window, in list
 * order, that contains its time.
 */
namespace TelneBex.Punches.Terminals
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using BD;
    using NorreTra.ExtensionMethods;
    using ExtensionMethods;
    using NorreTra.Punches;
    using global::Database.Enterprise.Punches;

    public class TerminalEventManager
    {
        // ----------------------------------- private member variables ----------------------------------
        private List<TerminalEvent> m_terminalForcedEvents;             // Eventos forzados
        private List<TerminalAllowedEvent> m_terminalAllowedEvents;     // Tipos de incidencias permitidas
        /// <summary>
        /// Appended directly to TERM_INC_PERMI and TERM_INC_VAL to select the company's tables.
        /// </summary>
        private string m_companyId;

        public TerminalEventManager(string companyId)
        {
            m_companyId = companyId;
            m_terminalAllowedEvents = new List<TerminalAllowedEvent>();
            m_terminalForcedEvents = new List<TerminalEvent>();
        }

        /// <summary>
        /// Both lists are appended to and never cleared, so calling this twice duplicates every
        /// rule.
        /// </summary>
        public bool StartManagers()
        {
            bool loaded = LoadAllowedEvents();

            if (loaded)
            {
                loaded = LoadForcedEvents();
            }

            return loaded;
        }

        private bool LoadAllowedEvents()
        {
            // Opens a new handle for each load. CloseReader after the loop releases the reader
            // before HasErrors is read, and an empty table still returns true.
            IDB dataBase = BD.IDB.Create();
            string query = string.Format("SELECT * FROM TERM_INC_PERMI{0}", m_companyId);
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
            dataBase.CloseReader();

            return !dataBase.HasErrors;
        }

        private bool LoadForcedEvents()
        {
            // Desde and Hasta are converted with ToTimeSpan; a Desde that is not before Hasta is
            // later treated as an overnight window.
            IDB dataBase = BD.IDB.Create();
            string query = string.Format("SELECT * FROM TERM_INC_VAL{0}", m_companyId);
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
            dataBase.CloseReader();

            return !dataBase.HasErrors;
        }

        public void ModifyEvents(List<ISimplePunch> punches, string dayTypeId)
        {
            punches.ForEach(x => ModifyPunch(x, dayTypeId));
        }

        private void ModifyPunch(ISimplePunch punch, string dayTypeId)
        {
            // An incident listed as allowed for this terminal and day type is reset to "0000". A
            // miss returns a default struct whose EventId is null, so the null test below detects
            // a match.
            if (punch.EventId != "0000")
            {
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
                // Every window for the terminal and day type is tested; each hit overwrites
                // EventId, so the last overlapping window wins.
                IEnumerable<TerminalEvent> forcedEvents = m_terminalForcedEvents.Where(forcedEvent => forcedEvent.DayTypeId == dayTypeId &&
                                                                                                      forcedEvent.DeviceId == punch.DeviceId);
                foreach (TerminalEvent loopEvent in forcedEvents)
                {
                    DateTime fromTime;
                    DateTime toTime;


                    // Reversed or equal bounds wrap past midnight onto the next day, starting from
                    // the punch date, or from the day before for a punch at or before the end.
                    if (loopEvent.FromTime < loopEvent.ToTime)
                    {
                        fromTime = Utils.Conversor.MergeDateTime(punch.DateTime, loopEvent.FromTime);
                        toTime = Utils.Conversor.MergeDateTime(punch.DateTime, loopEvent.ToTime);
                    }
                    else
                    {
                        DateTime windowDate = punch.DateTime.TimeOfDay <= loopEvent.ToTime ? punch.DateTime.AddDays(-1) : punch.DateTime;
                        fromTime = Utils.Conversor.MergeDateTime(windowDate, loopEvent.FromTime);
                        toTime = Utils.Conversor.MergeDateTime(windowDate, loopEvent.ToTime).AddDays(1);
                    }

                    // Inclusive at both ends. Example: for a 22:00 to 06:00 window, a punch at
                    // 23:00 gives a range from 22:00 that day to 06:00 the next, so it matches.
                    if ((fromTime <= punch.DateTime) && (toTime >= punch.DateTime))
                    {
                        punch.EventId = loopEvent.EventId;
                    }
                }
            }
        }
    }
}
