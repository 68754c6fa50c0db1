/*
 * Finds automatic event windows for one employee and writes their event ids onto NSSimplePunch
 * entries. It opens a TELVORIA connection for the database id and reads the employee's non-public
 * rows from PERFILES_INCIDENCIAS, suffixed with that connection's company id. Those rows are kept
 * in m_automaticEvents. ApplyAutomaticEvents walks the punches two at a time for the given day
 * type. It tests the first of each pair against entry windows and the second against exit windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BD;
using Utils;
using Database.Enterprise.Punches;

namespace TelneBex.Punches.AutomaticEvents
{
    public class NSAutomaticEventFinder
    {
        string m_dbId;
        string m_employeeId;
        List<AutomaticEvent> m_automaticEvents;
        DateTime m_valueDate;

        public bool StartFinder(string employeeId, string dbId)
        {
            m_employeeId = employeeId;
            m_dbId = dbId;

            // StartFinder has to be called before ApplyAutomaticEvents. Until then
            // m_automaticEvents is null, and the LINQ Where there throws ArgumentNullException.
            bool ok = LoadEmployeeAutomaticEvents();

            return ok;
        }

        public void SetValueDate(DateTime valueDate)
        {
            m_valueDate = valueDate;
        }

        bool LoadEmployeeAutomaticEvents()
        {
            // The using block disposes the connection even though the method returns from inside
            // it. The company id in the table name comes from the connection, not from a field.
            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                m_automaticEvents = new List<AutomaticEvent>();
                transaction.Query("SELECT Desde, Hasta, IdIncidencia, Tipo, IdTipoDia FROM PERFILES_INCIDENCIAS" + transaction.CompanyId +
                    " WHERE IdPerfil = '" + (m_employeeId ?? string.Empty).Replace("'", "''") + "' AND Publico = 0");

                while (transaction.Read())
                {
                    m_automaticEvents.Add(new AutomaticEvent()
                    {
                        DayType = transaction.GetString("IdTipoDia"),
                        AutomaticEventStart = transaction.GetString("Desde") + "00",
                        AutomaticEventEnding = transaction.GetString("Hasta") + "00",
                        EventId = transaction.GetString("IdIncidencia"),
                        AutomaticEventType = (AutomaticEventType)transaction.GetInt("Tipo")
                    });
                }

                return transaction.HasErrors == false;
            }
        }

        public void ApplyAutomaticEvents(List<NSSimplePunch> punches, string dayTypeId)
        {
            // Both queries are deferred, so they are evaluated again against m_automaticEvents on
            // every pass of the loop below.
            var entryEvents = from automaticEvent in m_automaticEvents
                              where automaticEvent.DayType == dayTypeId && automaticEvent.AutomaticEventType == AutomaticEventType.EntryAutomaticEvent
                              select automaticEvent;

            var outputEvents = from automaticEvent in m_automaticEvents
                               where automaticEvent.DayType == dayTypeId && automaticEvent.AutomaticEventType == AutomaticEventType.ExitAutomaticEvent
                               select automaticEvent;

            for (int i = 0; i < punches.Count - 1; i += 2)
            {
                foreach (AutomaticEvent automaticEvent in entryEvents)
                    ApplyAutomaticEvent(punches[i], automaticEvent);

                foreach (AutomaticEvent automaticEvent in outputEvents)
                    ApplyAutomaticEvent(punches[i + 1], automaticEvent);
            }
        }

        private void ApplyAutomaticEvent(NSSimplePunch punch, AutomaticEvent automaticEvent)
        {
            // Only a punch still carrying "0000" can receive an event. After it takes any other
            // id, the remaining windows leave it alone.
            if (punch.EventId != "0000")
                return;

            DateTime begin;
            DateTime end;

            // An ending string that sorts before the start string is placed on the next day. Take
            // 23:00 to 07:00 with a punch at 23:30 on day D. End becomes D+1 07:00. The punch is
            // not before D 07:00, so the bounds stay D 23:00 to D+1 07:00 and the punch matches.
            if (String.Compare(automaticEvent.AutomaticEventStart, automaticEvent.AutomaticEventEnding) > 0)
                end = Conversor.MergeDateTime(punch.Date.AddDays(1), Conversor.StringToTime(automaticEvent.AutomaticEventEnding));
            else
                end = Conversor.MergeDateTime(punch.Date, Conversor.StringToTime(automaticEvent.AutomaticEventEnding));

            begin = Conversor.MergeDateTime(punch.Date, Conversor.StringToTime(automaticEvent.AutomaticEventStart));

            // A punch before the end time on its own day belongs to the window that began the
            // previous evening.
            if (String.Compare(automaticEvent.AutomaticEventStart, automaticEvent.AutomaticEventEnding) > 0 && punch.DateTime < end.AddDays(-1))
            {
                begin = begin.AddDays(-1);
                end = end.AddDays(-1);
            }

            // The comparison is strict on both sides, so punches exactly on a boundary keep
            // "0000".
            if (punch.DateTime < end && punch.DateTime > begin)
                punch.EventId = automaticEvent.EventId;
        }
    }
}
