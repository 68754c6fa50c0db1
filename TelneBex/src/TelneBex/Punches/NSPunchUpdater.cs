/*
 * Turns one employee's punches for one value date into processed ones. StartFinders loads the
 * rounding, automatic-event and allowed-slot finders. SetEmployeeAndDate fixes the value date and
 * workday, and it must precede UpdatePunches, which reads that workday. UpdatePunches keeps
 * unprocessed punches inside the workday bounds and trims a leading exit and a trailing late
 * entry. It then stamps them with the value date, runs the finders and, when enabled, adds a
 * virtual exit at a session end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using NorreTra.Workday;
using TelneBex.Punches.AutomaticEvents;
using TelneBex.Punches.EventsAllowedTimeSlots;
using InOutState = CommonData.Enterprise.InOutState;

namespace TelneBex.Punches
{
    public class NSPunchUpdater
    {
        private DateTime m_supportValueDate;
        private WorkdayData m_supportWorkday;
        private Boolean m_closeWithEndOfSession;
        private String m_employeeId;
        private NSCalendarManager m_calendarManager;
        private String m_dbId;
        private int m_maxTimeBetweenPunches;

        NSRoundingFinder roundingFinder = new NSRoundingFinder();
        NSAutomaticEventFinder automaticEventFinder = new NSAutomaticEventFinder();
        NSEventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder = new NSEventsAllowedTimeSlotFinder();

        public NSPunchUpdater(String dbId, Boolean closeWithEndOfSession, int maxTimeBetweenPunches, NSCalendarManager calendarManager)
        {
            m_dbId = dbId;
            m_closeWithEndOfSession = closeWithEndOfSession;
            m_calendarManager = calendarManager;
            m_maxTimeBetweenPunches = maxTimeBetweenPunches;
        }

        public void UpdatePunches(List<NSSimplePunch> punches)
        {
            DateTime lowerBound, upperBound;
            if (m_supportWorkday.ExtendWorkday)
            {
                // The integer division happens before AddHours: 10 gives a 2-hour margin on each
                // side, and any value below 4 gives none.
                lowerBound = m_supportWorkday.LowerBound.AddHours(-m_maxTimeBetweenPunches / 4);
                upperBound = m_supportWorkday.UpperBound.AddHours(m_maxTimeBetweenPunches / 4);
            }
            else
            {
                lowerBound = m_supportWorkday.LowerBound;
                upperBound = m_supportWorkday.UpperBound;
            }

            List<NSSimplePunch> validInsidePunches = punches.Where(punch => (punch.DateTime >= lowerBound && punch.DateTime <= upperBound && !punch.Processed)).ToList();
            // Only a single leading exit is dropped, since nothing in the range precedes it.
            if (validInsidePunches.Count > 0 && validInsidePunches[0].InOutState == InOutState.EXIT)
            {
                validInsidePunches.RemoveAt(0);
            }
            // A trailing entry is dropped only when it lies past the unwidened UpperBound, that
            // is, inside the extra margin of an extended workday.
            if (validInsidePunches.Count > 0 && validInsidePunches[validInsidePunches.Count - 1].InOutState == InOutState.ENTRY && validInsidePunches[validInsidePunches.Count - 1].DateTime > m_supportWorkday.UpperBound)
            {
                validInsidePunches.RemoveAt(validInsidePunches.Count - 1);
            }

            // Each kept punch is marked processed and given the value date before the finders see
            // it.
            validInsidePunches.ForEach(UpdatePunchesPredicate);
            ApplyProfileSettings(validInsidePunches);

            // An odd count after trimming leaves the last entry without an exit. If that entry
            // precedes session 1's earliest ending, a virtual manual exit goes at session 1's
            // ending. Otherwise, on a two-session workday, the same test is made against session
            // 2. The punch joins the full list already processed, and the list is re-sorted by
            // time.
            if (m_closeWithEndOfSession)
            {
                if ((validInsidePunches.Count % 2) == 1)
                {
                    DateTime lastPunchDateTime = validInsidePunches[validInsidePunches.Count - 1].DateTime;
                    if (lastPunchDateTime < m_supportWorkday.Session1.SessionEarliestEnding)
                    {
                        NSSimplePunch punchClosure = new NSSimplePunch(m_employeeId, global::CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        punchClosure.DateTime = m_supportWorkday.Session1.SessionEnding;
                        punchClosure.EventId = "0000";
                        punchClosure.Virtual = true;
                        punchClosure.ValueDate = m_supportValueDate;
                        punchClosure.Processed = true;
                        punches.Add(punchClosure);
                        punches.Sort((x, y) => DateTime.Compare(x.DateTime, y.DateTime));
                    }
                    else if (m_supportWorkday.HasTwoSessions)
                    {
                        if (lastPunchDateTime < m_supportWorkday.Session2.SessionEarliestEnding)
                        {
                            NSSimplePunch punchClosure = new NSSimplePunch(m_employeeId, global::CommonData.Constants.Constants.DefaultValues.ManualCheck);
                            punchClosure.DateTime = m_supportWorkday.Session2.SessionEnding;
                            punchClosure.EventId = "0000";
                            punchClosure.Virtual = true;
                            punchClosure.ValueDate = m_supportValueDate;
                            punchClosure.Processed = true;
                            punches.Add(punchClosure);
                            punches.Sort((x, y) => DateTime.Compare(x.DateTime, y.DateTime));
                        }
                    }
                }
            }
        }

        private void UpdatePunchesPredicate(NSSimplePunch punch)
        {
            punch.Processed = true;
            punch.ValueDate = m_supportValueDate;
        }

        private void ApplyProfileSettings(List<NSSimplePunch> punches)
        {
            Boolean workingDay;
            String dayTypeId;
            // dayTypeId selects the settings for the three finders below, which run in this order
            // on the same list.
            m_calendarManager.GetIsWorkingDay(m_supportValueDate, m_employeeId, out dayTypeId, out workingDay);

            roundingFinder.ApplyRoundings(punches, m_supportWorkday.Code, dayTypeId);
            automaticEventFinder.ApplyAutomaticEvents(punches, dayTypeId);
            eventsAllowedTimeSlotFinder.ApplyEventsAllowedTimeSlots(punches, m_supportWorkday.Code, dayTypeId);
        }

        public Boolean StartFinders(string employeeId)
        {
            m_employeeId = employeeId;
            bool success;
            // Stops at the first finder that fails to start; the allowed-slot finder is not given
            // the employee.
            success = roundingFinder.StartFinder(m_employeeId, m_dbId);
            if (success)
            {
                success = automaticEventFinder.StartFinder(m_employeeId, m_dbId);
            }
            if (success)
            {
                success = eventsAllowedTimeSlotFinder.StartFinder(m_dbId);
            }
            return success;
        }

        public void SetEmployeeAndDate(string employeeId, DateTime date, WorkdayData workday)
        {
            m_employeeId = employeeId;
            m_supportValueDate = date;
            m_supportWorkday = workday;

            roundingFinder.SetValueDate(date);
            automaticEventFinder.SetValueDate(date);
            eventsAllowedTimeSlotFinder.SetValueDate(date);
        }
    }
}
