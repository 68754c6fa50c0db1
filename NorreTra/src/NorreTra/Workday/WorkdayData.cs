/*
 * Holds one workday schedule (a limit window, up to two sessions and justification flags) and
 * turns it into concrete date-time ranges for a given day. SetLimits must run first for a date: it
 * places both sessions on real dates and rewrites LowerLimit and UpperLimit. LowerBound,
 * UpperBound, GetWorkdayBounds and ToString then read those values. Sessions are value-type copies
 * held in fields, so SetLimits writes through the fields. Readers go through the properties, which
 * stamp this workday onto the session they hand out.
 */
using CommonData.Enterprise;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;

using Utils;

namespace NorreTra.Workday
{
    public class WorkdayData
    {
        #region Member Variables
        /// <summary>
        /// A whole-day range, 00:00:00 through 23:59:59, on the date of DateTime.MinValue.
        /// </summary>
        public static DateTimeRange DefaultLimits = DateTimeRange.Create(DateTime.MinValue.Date, new TimeSpan(0, 0, 0), DateTime.MinValue.Date, new TimeSpan(23, 59, 59), true);

        private string m_code;
        private string m_description;
        /// <summary>
        /// Date strings, rewritten by SetLimits for each date and joined with From and To by
        /// LowerBound and UpperBound.
        /// </summary>
        private string m_lowerLimit;
        private string m_upperLimit;
        /// <summary>
        /// Time-of-day strings; WorkdayManager appends '00' to From and '59' to To before storing
        /// them.
        /// </summary>
        private string m_from;
        private string m_to;

        private Session m_session1;
        private Session m_session2;

        private CommonData.Punches.PunchesSettingsInfo m_punchesSettings;

        private WorkdayType m_workdayType;
        private bool m_variantControl;
        /// <summary>
        /// Set by WorkdayManager from whether the second session has a theoretical exit. It decides
        /// whether Session2 counts in SessionTotals, WorkdayEnding, SessionsLimbo and
        /// GetWorkdaySessionsBound.
        /// </summary>
        private bool m_hasTwoSessions;

        private bool m_justifyIncidents;
        private JustifyIncidentsTypeValue m_justifyIncidentsValue;

        private bool m_justifyLateEntryCalendar;

        private bool m_justifyEntryEventIfNoExit;
        private JustifyEntryEventTypeValue m_justifyEntryEventIfNoExitValue;

        private OutOfBoundsEvent m_outOfBoundsEvent;

        private string m_obligatoryIncidentId;

        private bool m_justifyEventOutOfWorkday;

        private string m_breakId;

        private List<EventAllowedTimeZone> m_eventAllowedTimeZone;

        private bool m_forceMinimumTimeOnHolidays;

        private bool m_justifyOnlyInsideSessionTime;

        private bool m_extendWorkday;

        private bool m_justifySessionTime;
        #endregion

        #region Properties
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string LowerLimit
        {
            get { return m_lowerLimit; }
            set { m_lowerLimit = value; }
        }

        public string UpperLimit
        {
            get { return m_upperLimit; }
            set { m_upperLimit = value; }
        }

        public string From
        {
            get { return m_from; }
            set { m_from = value; }
        }
        /// <summary>
        /// Parsed on every read, so it always follows the current From string.
        /// </summary>
        public TimeSpan FromSpan => Span(wd => wd.From);

        public string To
        {
            get { return m_to; }
            set { m_to = value; }
        }
        public TimeSpan ToSpan => Span(wd => wd.To);

        public Session Session1
        {
            // Each read stamps this workday onto the session as back-reference and hands out a
            // copy of it (Session is a struct).
            get { m_session1.Workday = this; return m_session1; }
            set { m_session1 = value; }
        }

        /// <summary>
        /// Same stamping as Session1; the returned struct is a copy, so changing a member of it
        /// leaves m_session2 as it was.
        /// </summary>
        public Session Session2
        {
            get { m_session2.Workday = this; return m_session2; }
            set { m_session2 = value; }
        }

        /// <summary>
        /// Adds Session2's total only when HasTwoSessions is set; e.g. totals 240 and 180 give 420
        /// with two sessions and 240 with one.
        /// </summary>
        public int SessionTotals => Session1.SessionTotal + (HasTwoSessions ? Session2.SessionTotal : 0);

        public WorkdayType WorkdayType
        {
            get { return m_workdayType; }
            set { m_workdayType = value; }
        }

        public bool VariantControl
        {
            get { return m_variantControl; }
            set { m_variantControl = value; }
        }

        public bool HasTwoSessions
        {
            get { return m_hasTwoSessions; }
            set { m_hasTwoSessions = value; }
        }

        public bool JustifyIncidents
        {
            get { return m_justifyIncidents; }
            set { m_justifyIncidents = value; }
        }

        public JustifyIncidentsTypeValue JustifyIncidentsValue
        {
            get { return m_justifyIncidentsValue; }
            set { m_justifyIncidentsValue = value; }
        }

        public bool JustifyLateEntryCalendar
        {
            get { return m_justifyLateEntryCalendar; }
            set { m_justifyLateEntryCalendar = value; }
        }

        public bool JustifyEntryEventIfNoExit
        {
            get { return m_justifyEntryEventIfNoExit; }
            set { m_justifyEntryEventIfNoExit = value; }
        }

        public JustifyEntryEventTypeValue JustifyEntryEventIfNoExitValue
        {
            get { return m_justifyEntryEventIfNoExitValue; }
            set { m_justifyEntryEventIfNoExitValue = value; }
        }

        public bool JustifyOnlyInsideSessionTime
        {
            get { return m_justifyOnlyInsideSessionTime; }
            set { m_justifyOnlyInsideSessionTime = value; }
        }

        public OutOfBoundsEvent OutOfBoundsEvent
        {
            get { return m_outOfBoundsEvent; }
            set { m_outOfBoundsEvent = value; }
        }

        public string ObligatoryIncidentId
        {
            get { return m_obligatoryIncidentId; }
            set { m_obligatoryIncidentId = value; }
        }

        public bool JustifyEventOutOfWorkday
        {
            get { return m_justifyEventOutOfWorkday; }
            set { m_justifyEventOutOfWorkday = value; }
        }

        public string BreakId
        {
            get { return m_breakId; }
            set { m_breakId = value; }
        }

        public List<EventAllowedTimeZone> EventAllowedTimeZone
        {
            get { return m_eventAllowedTimeZone; }
            set { m_eventAllowedTimeZone = value; }
        }

        public int WorkdayTotalTime
        {
            get
            {
                // Unlike SessionTotals, this adds Session2's total whether or not HasTwoSessions
                // is set.
                return Session1.SessionTotal + Session2.SessionTotal;
            }
        }

        public DateTime WorkdayBeginning
        {
            get
            {
                return Session1.SessionStart;
            }
        }

        /// <summary>
        /// Ends at Session2's ending for two-session workdays, otherwise at Session1's; SetLimits
        /// is what places both on dates.
        /// </summary>
        public DateTime WorkdayEnding
        {
            get
            {
                if (HasTwoSessions)
                {
                    return Session2.SessionEnding;
                }
                else
                {
                    return Session1.SessionEnding;
                }
            }
        }

        /// <summary>
        /// Rotative workdays return DateTime.MaxValue here and MinValue in UpperBound, an inverted
        /// pair that ignores the limit strings. Other types join LowerLimit's date with From's
        /// time.
        /// </summary>
        public DateTime LowerBound
        {
            get
            {
                if (m_workdayType == WorkdayType.Rotative)
                {
                    return DateTime.MaxValue;
                }

                return Conversor.StringToDateTime(LowerLimit, From);
            }
        }

        /// <summary>
        /// Joins UpperLimit's date with To's time; for a nocturnal workday SetLimits makes that
        /// date the following day.
        /// </summary>
        public DateTime UpperBound
        {
            get
            {
                if (m_workdayType == WorkdayType.Rotative)
                {
                    return DateTime.MinValue;
                }

                return Conversor.StringToDateTime(UpperLimit, To);
            }
        }

        public bool ForceMinimumTimeOnHolidays
        {
            get { return m_forceMinimumTimeOnHolidays; }
            set { m_forceMinimumTimeOnHolidays = value; }
        }

        public bool ExtendWorkday
        {
            get { return m_extendWorkday; }
            set { m_extendWorkday = value; }
        }

        public bool JustifySessionTime
        {
            get { return m_justifySessionTime; }
            set { m_justifySessionTime = value; }
        }

        /// <summary>
        /// True for rotative workdays regardless of VariantControl; for any other type, true only
        /// when VariantControl is set.
        /// </summary>
        public bool ShouldDecideVariants => WorkdayType == WorkdayType.Rotative || VariantControl;

        public CommonData.Punches.PunchesSettingsInfo PunchesSettings
        {
            get { return m_punchesSettings; }
            set { m_punchesSettings = value; }
        }

        /// <summary>
        /// The gap between the sessions starts one minute after Session1 ends; e.g. Session1 ending
        /// 14:00 and Session2 starting 16:00 give 14:01 to 16:00. It is null with one session.
        /// </summary>
        public DateTimeRange? SessionsLimbo => HasTwoSessions ? DateTimeRange.Create(Session1.SessionEnding.AddMinutes(1), Session2.SessionStart) : (DateTimeRange?)null;
        #endregion

        #region Methods
        /// <summary>
        /// Shallow copy: the event list and settings are shared with src; the sessions are values, so
        /// SetLimits on the copy leaves the source's sessions as they are. PunchesSettings and
        /// JustifyIncidentsValue are copied as well.
        /// </summary>
        public WorkdayData(WorkdayData src)
        {
            m_code = src.Code;
            m_description = src.Description;
            m_lowerLimit = src.LowerLimit;
            m_upperLimit = src.UpperLimit;
            m_from = src.From;
            m_to = src.To;
            // Reading src.Session1 stamps src onto the copied session, so its Workday points at
            // src until it is read through this object's own property, which restamps it.
            m_session1 = src.Session1;
            m_session2 = src.Session2;
            m_workdayType = src.WorkdayType;
            m_variantControl = src.VariantControl;
            m_hasTwoSessions = src.HasTwoSessions;
            m_justifyIncidents = src.JustifyIncidents;
            m_justifyIncidentsValue = src.JustifyIncidentsValue;
            m_justifyLateEntryCalendar = src.JustifyLateEntryCalendar;
            m_justifyEntryEventIfNoExit = src.JustifyEntryEventIfNoExit;
            m_justifyEntryEventIfNoExitValue = src.JustifyEntryEventIfNoExitValue;
            // The copied sessions already hold these values; they are assigned again.
            m_session1.ObligatoryFrom = src.Session1.ObligatoryFrom;
            m_session1.ObligatoryTo = src.Session1.ObligatoryTo;
            m_session2.ObligatoryFrom = src.Session2.ObligatoryFrom;
            m_session2.ObligatoryTo = src.Session2.ObligatoryTo;
            m_obligatoryIncidentId = src.ObligatoryIncidentId;
            m_justifyEventOutOfWorkday = src.JustifyEventOutOfWorkday;
            m_outOfBoundsEvent = src.OutOfBoundsEvent;
            m_breakId = src.BreakId;
            m_eventAllowedTimeZone = src.EventAllowedTimeZone;
            m_forceMinimumTimeOnHolidays = src.ForceMinimumTimeOnHolidays;
            m_justifyOnlyInsideSessionTime = src.JustifyOnlyInsideSessionTime;
            m_extendWorkday = src.ExtendWorkday;
            m_justifySessionTime = src.JustifySessionTime;
            m_punchesSettings = src.PunchesSettings;
        }

        public WorkdayData()
        {
        }

        /// <summary>
        /// Places both sessions on concrete dates for the given day and rewrites LowerLimit and
        /// UpperLimit. Fields are written directly because the properties return session copies.
        /// Reads go through the properties, so later checks see values already written into the
        /// fields.
        /// </summary>
        public void SetLimits(DateTime date)
        {
            // An entry earlier in the clock than its early-entry time means the entry window opens
            // the evening before, so the entry falls on the next day; e.g. early entry 23:30 and
            // entry 00:15 give date+1 00:15.
            if (Session1.EntryTimeSpan >= Session1.EarlyEntrySpan)
            {
                m_session1.SessionStart = Conversor.MergeDateTime(date.Date, Session1.EntryTimeSpan);
            }
            else
            {
                m_session1.SessionStart = Conversor.MergeDateTime(date.Date.AddDays(1), Session1.EntryTimeSpan);
            }

            if (WorkdayType == WorkdayType.Regular)
            {
                m_session1.SessionEnding = Conversor.MergeDateTime(date.Date, Session1.ExitTimeSpan);
                // A start after the exit means the session crosses midnight, so it starts a day
                // earlier. For example, entry 22:00 and exit 06:00 give date-1 22:00, and the
                // 00:15 case above returns to date 00:15 when the exit is 08:00.
                if (m_session1.SessionStart.IsPosition(Position.After, m_session1.SessionEnding))
                {
                    m_session1.SessionStart = m_session1.SessionStart.AddDays(-1);
                }
                // Regular workdays place Session2 on the given date with no midnight check.
                m_session2.SessionStart = Conversor.MergeDateTime(date.Date, Session2.EntryTimeSpan);
                m_session2.SessionEnding = Conversor.MergeDateTime(date.Date, Session2.ExitTimeSpan);
            }
            else
            {
                // If Session 1 entry is before Session1 exit
                if (Session1.EntryTimeSpan < Session1.ExitTimeSpan)
                {
                    // Session1 stays within one day, ending on the same date its start was placed
                    // on, which may be date+1.
                    m_session1.SessionEnding = Conversor.MergeDateTime(m_session1.SessionStart.Date, Session1.ExitTimeSpan);

                    // If Session 1 exit happens before session 2 entry
                    if (Session1.ExitTimeSpan < Session2.EntryTimeSpan)
                    {
                        m_session2.SessionStart = Conversor.MergeDateTime(m_session1.SessionStart.Date, Session2.EntryTimeSpan);

                        // If Session 2 entry is before Session2 exit
                        if (Session2.EntryTimeSpan < Session2.ExitTimeSpan)
                        {
                            m_session2.SessionEnding = Conversor.MergeDateTime(m_session1.SessionStart.Date, Session2.ExitTimeSpan);
                        }
                        else
                        {
                            // Session2 crosses midnight, so it ends the day after Session1's start
                            // date; e.g. 22:00 to 02:00 ends at that date+1 02:00.
                            m_session2.SessionEnding = Conversor.MergeDateTime(m_session1.SessionStart.Date.AddDays(1), Session2.ExitTimeSpan);
                        }
                    }
                    // If Sesion 1 exit happens after Session 2 entry
                    else
                    {
                        // Session2 enters no later in the clock than Session1 exits, so both its
                        // times move to the next day, counted from date rather than from
                        // Session1's start date.
                        m_session2.SessionStart = Conversor.MergeDateTime(date.AddDays(1).Date, Session2.EntryTimeSpan);
                        m_session2.SessionEnding = Conversor.MergeDateTime(date.AddDays(1).Date, Session2.ExitTimeSpan);
                    }
                }
                // If Session 1 entry is after Session1 exit
                else
                {
                    // An entry equal to or after the exit means Session1 crosses midnight, so its
                    // end and all of Session2 go to the next day.
                    m_session1.SessionEnding = Conversor.MergeDateTime(date.AddDays(1).Date, Session1.ExitTimeSpan);

                    m_session2.SessionStart = Conversor.MergeDateTime(date.AddDays(1).Date, Session2.EntryTimeSpan);
                    m_session2.SessionEnding = Conversor.MergeDateTime(date.AddDays(1).Date, Session2.ExitTimeSpan);
                }
            }

            DateTime yesterday = date.AddDays(-1);
            DateTime tomorrow = date.AddDays(1);
            // A window whose From is later than its To crosses midnight, so for regular workdays
            // it opens on the previous day; e.g. From 22:00 and To 06:00 give yesterday as
            // LowerLimit.
            if (FromSpan > ToSpan && WorkdayType == WorkdayType.Regular)
            {
                LowerLimit = Conversor.DateToString(yesterday);
            }
            else
            {
                LowerLimit = Conversor.DateToString(date);
            }

            // Only nocturnal workdays close their window on the next day; every other type closes
            // on date.
            if (WorkdayType == WorkdayType.Nocturnal)
            {
                UpperLimit = Conversor.DateToString(tomorrow);
            }
            else
            {
                UpperLimit = Conversor.DateToString(date);
            }
        }

        /// <summary>
        /// Without ExtendWorkday this is LowerBound to UpperBound. With it, both ends move out by
        /// the grace period read as hours and rounded to two decimals; e.g. grace 1.5 turns
        /// 08:00-18:00 into 06:30-19:30.
        /// </summary>
        public DateTimeRange GetWorkdayBounds()
        {
            DateTime lowerBoundAux = LowerBound;
            DateTime upperBoundAux = UpperBound;

            if (ExtendWorkday is true)
            {
                double graceInHours = Math.Round(PunchesSettings.GracePeriod, 2, MidpointRounding.AwayFromZero);

                lowerBoundAux = lowerBoundAux.AddHours(-graceInHours);
                upperBoundAux = upperBoundAux.AddHours(graceInHours);
            }

            return DateTimeRange.Create(lowerBoundAux, upperBoundAux);
        }

        /// <summary>
        /// By default this runs from Session1's justified entry to the last session's justified
        /// exit, which is Session2 only when HasTwoSessions is set. Pass selectors to use other
        /// session times.
        /// </summary>
        public DateTimeRange GetWorkdaySessionsBound(Func<Session, DateTime> lowerSelector = null, Func<Session, DateTime> upperSelector = null)
        {
            lowerSelector ??= s => s.JustifiedEntryTime;
            upperSelector ??= s => s.JustifiedExitTime;

            DateTime lowerBoundAux = lowerSelector(Session1);
            DateTime upperBoudnAux = upperSelector(HasTwoSessions ? Session2 : Session1);

            return DateTimeRange.Create(lowerBoundAux, upperBoudnAux);
        }

        /// <summary>
        /// Parses the string picked by selector with Conversor.StringToTime; shared by FromSpan and
        /// ToSpan.
        /// </summary>
        internal TimeSpan Span(Func<WorkdayData, string> selector)
        {
            return Conversor.StringToTime(selector(this));
        }

        public override string ToString()
        {
            var head = $@"{Code}-{WorkdayType}-{Description}".IfNullAndQuoted();
            // Bounds are computed only for non-rotative workdays; for rotative ones 'N/A' is
            // passed instead, and a null result becomes an empty string.
            var workday = (WorkdayType != WorkdayType.Rotative).IfNullAndQuoted(WorkdayType != WorkdayType.Rotative ? this.GetWorkdayBounds().ToString() : "N/A", "") ?? "";
            var sessions = (WorkdayType != WorkdayType.Rotative).IfNullAndQuoted(WorkdayType != WorkdayType.Rotative ? this.GetWorkdaySessionsBound().ToString() : "N/A", "") ?? "";
            return $"{head}{workday}{sessions}";
        }

        /// <summary>
        /// Asks the IsWorkIncident extension about this workday's ObligatoryIncidentId.
        /// </summary>
        public bool IsWorkObligaroryIncident()
            => this.IsWorkIncident(wd => wd.ObligatoryIncidentId);
        #endregion
    }
}
