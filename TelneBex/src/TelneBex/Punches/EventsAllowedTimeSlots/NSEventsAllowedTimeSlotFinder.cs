/*
 * Loads the event time windows of the company behind a TELVORIA connection and resets a punch's
 * event to "0000" when the punch lies outside a window set for that event. StartFinder opens the
 * connection for the given id, and reads the windows from the table named by the connection's
 * CompanyId. The connection is disposed as soon as loading ends, including the early return on a
 * rejected suffix, so later calls use only the in-memory list. Call StartFinder and SetValueDate
 * before ApplyEventsAllowedTimeSlots; without StartFinder the list is null.
 */
using BD;
using System;
using System.Linq;
using System.Collections.Generic;
using Utils;
using Database.Enterprise.Punches;

namespace TelneBex.Punches.EventsAllowedTimeSlots
{
    /// <summary>
    /// Same rules as EventsAllowedTimeSlotFinder, but the company suffix comes from the TELVORIA
    /// connection chosen by dbId instead of being passed in.
    /// </summary>
    public class NSEventsAllowedTimeSlotFinder
    {
        private string m_dbId;
        private List<EventsAllowedTimeSlot> m_eventsAllowedTimeSlots;
        private DateTime m_valueDate;

        public bool StartFinder(string dbId)
        {
            m_dbId = dbId;
            return LoadEventsAllowedTimeSlots();
        }

        public void SetValueDate(DateTime valueDate)
        {
            m_valueDate = valueDate;
        }

        private static bool IsSafeTableSuffix(string value)
        {
            return value == null || value.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        private bool LoadEventsAllowedTimeSlots()
        {
            bool ret;

            using (TELVORIA con = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Created before the suffix check so a rejected CompanyId leaves an empty list,
                // and later applies change nothing.
                m_eventsAllowedTimeSlots = new List<EventsAllowedTimeSlot>();

                if (!IsSafeTableSuffix(con.CompanyId))
                {
                    return false;
                }

                // The CompanyId is joined straight onto the table name, e.g. CompanyId 01 reads
                // PERF_INC_LIM01.
                con.Query("SELECT IdHorario, Desde, Hasta, IdIncidencia, IdTipoDia" +
                          " FROM PERF_INC_LIM" + con.CompanyId);

                while (con.Read())
                {
                    m_eventsAllowedTimeSlots.Add(new EventsAllowedTimeSlot
                    {
                        DayType = con.GetString("IdTipoDia"),
                        TimeSlotStart = con.GetString("Desde") + "00",
                        TimeSlotEnding = con.GetString("Hasta") + "00",
                        EventId = con.GetString("IdIncidencia"),
                        WorkdayId = con.GetString("IdHorario")
                    });
                }

                ret = !con.HasErrors;
            }

            return ret;
        }

        public void ApplyEventsAllowedTimeSlots(List<NSSimplePunch> punches, string workdayId, string dayTypeId)
        {
            // Where is lazy, so the filter runs again for every punch in the loop below.
            var relevantAllowedTimeSlot = m_eventsAllowedTimeSlots.Where(allowedTimeSlot =>
                allowedTimeSlot.DayType == dayTypeId &&
                allowedTimeSlot.WorkdayId == workdayId);

            // The last punch is never checked, and lists of one or no punch are left unchanged.
            for (int i = 0; i < (punches.Count - 1); ++i)
            {
                foreach (var eventsAllowedTimeSlot in relevantAllowedTimeSlot)
                {
                    ApplyEventsAllowedTimeSlot(punches[i], eventsAllowedTimeSlot);
                }
            }
        }

        private void ApplyEventsAllowedTimeSlot(NSSimplePunch punch, EventsAllowedTimeSlot eventsAllowedTimeSlot)
        {
            DateTime refFin;
            // Times compare as strings; when the start sorts after the end, e.g. 220000 against
            // 060000, the window ends on the next day.
            if (String.Compare(eventsAllowedTimeSlot.TimeSlotStart, eventsAllowedTimeSlot.TimeSlotEnding) > 0)
            {
                refFin = Conversor.MergeDateTime(m_valueDate.AddDays(1), Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotEnding));
            }
            else
            {
                refFin = Conversor.MergeDateTime(m_valueDate, Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotEnding));
            }

            DateTime refStart = Conversor.MergeDateTime(m_valueDate, Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotStart));

            // Each slot for the event is checked on its own, so if two slots share an event id, a
            // punch must lie inside both to keep it.
            if (punch.DateTime <= refStart || punch.DateTime >= refFin)
            {
                if (punch.EventId == eventsAllowedTimeSlot.EventId)
                {
                    punch.EventId = "0000";
                }
            }
        }

    }
}
