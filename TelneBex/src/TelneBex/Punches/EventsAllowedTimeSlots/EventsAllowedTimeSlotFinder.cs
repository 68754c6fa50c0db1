/*
 * Loads per-company time windows for events and resets a punch's event to "0000" when the punch
 * falls outside a window set for that event. StartFinder reads every row of the company's
 * PERF_INC_LIM table into memory. SetValueDate fixes the day the windows are placed on.
 * ApplyEventsAllowedTimeSlots then filters the rows by workday and day type and checks punches
 * against them, changing the punches in place. StartFinder must run before
 * ApplyEventsAllowedTimeSlots, since the list stays null until it does.
 */
using BD;
using System;
using System.Linq;
using System.Collections.Generic;
using Utils;
using Database.Enterprise.Punches;

namespace TelneBex.Punches.EventsAllowedTimeSlots
{
    public class EventsAllowedTimeSlotFinder
    {
        private string m_companyId;
        private List<EventsAllowedTimeSlot> m_eventsAllowedTimeSlots;
        /// <summary>
        /// Day the windows are placed on; it stays DateTime.MinValue until SetValueDate is called.
        /// </summary>
        private DateTime m_valueDate;

        public bool StartFinder(string companyId)
        {
            m_companyId = companyId;
            return LoadEventsAllowedTimeSlots();
        }

        public void SetValueDate(DateTime valueDate)
        {
            m_valueDate = valueDate;
        }

        /// <summary>
        /// The value is pasted into the query's table name, so only letters, digits and underscores
        /// pass; null passes and adds nothing to the name.
        /// </summary>
        private static bool IsSafeTableSuffix(string value)
        {
            return value == null || value.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        private bool LoadEventsAllowedTimeSlots()
        {
            IDB con = IDB.Create();

            // The list is created before the check, so a rejected suffix leaves an empty list
            // rather than null.
            m_eventsAllowedTimeSlots = new List<EventsAllowedTimeSlot>();

            if (!IsSafeTableSuffix(m_companyId))
            {
                return false;
            }

            con.Query("SELECT IdHorario, Desde, Hasta, IdIncidencia, IdTipoDia" +
                      " FROM PERF_INC_LIM" + m_companyId);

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

            con.CloseReader();

            return !con.HasErrors;
        }

        public void ApplyEventsAllowedTimeSlots(List<SimplePunch> punches, string workdayId, string dayTypeId)
        {
            var relevantAllowedTimeSlot = m_eventsAllowedTimeSlots.Where(allowedTimeSlot => 
                allowedTimeSlot.DayType == dayTypeId && 
                allowedTimeSlot.WorkdayId == workdayId);
            
            // The loop stops one short of the end, so the last punch is never checked; with one or
            // no punch nothing changes.
            for (int i = 0; i < (punches.Count - 1); ++i)
            {
                foreach (var eventsAllowedTimeSlot in relevantAllowedTimeSlot)
                {
                    ApplyEventsAllowedTimeSlot(punches[i], eventsAllowedTimeSlot);
                }
            }
        }

        private void ApplyEventsAllowedTimeSlot(SimplePunch punch, EventsAllowedTimeSlot eventsAllowedTimeSlot)
        {
            DateTime refFin;
            // A start that sorts after the end means the window crosses midnight, e.g. 2200 to
            // 0600 gives 220000 > 060000, so the end is placed on the next day.
            if (String.Compare(eventsAllowedTimeSlot.TimeSlotStart, eventsAllowedTimeSlot.TimeSlotEnding) > 0)
            {
                refFin = Conversor.MergeDateTime(m_valueDate.AddDays(1), Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotEnding));
            }
            else
            {
                refFin = Conversor.MergeDateTime(m_valueDate, Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotEnding));
            }

            DateTime refStart = Conversor.MergeDateTime(m_valueDate, Conversor.StringToTime(eventsAllowedTimeSlot.TimeSlotStart));

            // Both bounds count as outside, so a punch exactly at the start or end also loses its
            // event; only punches strictly inside keep it.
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
