/*
 * Loads an employee's automatic event windows from PERFILES_INCIDENCIAS suffixed with the company
 * id, then stamps their event ids onto punches. StartFinder must run first: it stores the ids and
 * fills m_automaticEvents, which ApplyAutomaticEvents then filters by day type and by entry or
 * exit kind. Punches are taken in pairs, the even index as entry and the odd index as exit. Each
 * punch is tested against every window of its kind, and it only takes an event id while its own is
 * "0000".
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
    public class AutomaticEventFinder
    {
        string m_companyId;
        string m_employeeId;
        List<AutomaticEvent> m_automaticEvents;
        DateTime m_valueDate;

        public bool StartFinder(string employeeId, string companyId)
        {
            m_employeeId = employeeId;
            m_companyId = companyId;

            // The result only says whether the query ran without errors, so an employee with no
            // matching rows still returns true with an empty list.
            bool ok = LoadEmployeeAutomaticEvents();

            return ok;
        }

        public void SetValueDate(DateTime valueDate)
        {
            m_valueDate = valueDate;
        }

        bool LoadEmployeeAutomaticEvents()
        {
            IDB transaction = IDB.Create();
            m_automaticEvents = new List<AutomaticEvent>();
            // Only rows with Publico = 0 are read, and single quotes in the employee id are
            // doubled. "00" is appended to both stored times, and they are compared and converted
            // in that longer form.
            transaction.Query("SELECT Desde, Hasta, IdIncidencia, Tipo, IdTipoDia FROM PERFILES_INCIDENCIAS" + m_companyId +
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

            transaction.CloseReader();

            return transaction.HasErrors == false;
        }

        public void ApplyAutomaticEvents(List<SimplePunch> punches, string dayTypeId)
        {
            var entryEvents = from automaticEvent in m_automaticEvents
                              where automaticEvent.DayType == dayTypeId && automaticEvent.AutomaticEventType == AutomaticEventType.EntryAutomaticEvent
                              select automaticEvent;

            var outputEvents = from automaticEvent in m_automaticEvents
                               where automaticEvent.DayType == dayTypeId && automaticEvent.AutomaticEventType == AutomaticEventType.ExitAutomaticEvent
                               select automaticEvent;

            // Stepping by two with the bound Count - 1 pairs indexes 0-1, 2-3 and so on. With 5
            // punches the last one is never touched, and with 0 or 1 punches nothing happens.
            for (int i = 0; i < punches.Count - 1; i += 2)
            {
                foreach (AutomaticEvent automaticEvent in entryEvents)
                    ApplyAutomaticEvent(punches[i], automaticEvent);

                foreach (AutomaticEvent automaticEvent in outputEvents)
                    ApplyAutomaticEvent(punches[i + 1], automaticEvent);
            }
        }

        private void ApplyAutomaticEvent(SimplePunch punch, AutomaticEvent automaticEvent)
        {
            // Once a punch holds an id other than "0000", later windows skip it, so among
            // overlapping windows the first in list order wins.
            if (punch.EventId != "0000")
                return;

            DateTime begin;
            DateTime end;

            // A start string that sorts after the end string marks a window crossing midnight, so
            // its end moves to the next day. For example, take a 22:00 to 06:00 window and a punch
            // at 03:00 on day D. End is first D+1 06:00. The punch is before D 06:00, so both
            // bounds shift back to D-1 22:00 and D 06:00, and the punch falls inside.
            if (String.Compare(automaticEvent.AutomaticEventStart, automaticEvent.AutomaticEventEnding) > 0)
                end = Conversor.MergeDateTime(punch.Date.AddDays(1), Conversor.StringToTime(automaticEvent.AutomaticEventEnding));
            else
                end = Conversor.MergeDateTime(punch.Date, Conversor.StringToTime(automaticEvent.AutomaticEventEnding));

            begin = Conversor.MergeDateTime(punch.Date, Conversor.StringToTime(automaticEvent.AutomaticEventStart));

            // A punch before the end time on its own day belongs to the window that began the previous evening.
            if (String.Compare(automaticEvent.AutomaticEventStart, automaticEvent.AutomaticEventEnding) > 0 && punch.DateTime < end.AddDays(-1))
            {
                begin = begin.AddDays(-1);
                end = end.AddDays(-1);
            }

            // Both bounds are exclusive, so a punch exactly at the start or end time gets no
            // event.
            if (punch.DateTime < end && punch.DateTime > begin)
                punch.EventId = automaticEvent.EventId;
        }
    }
}
