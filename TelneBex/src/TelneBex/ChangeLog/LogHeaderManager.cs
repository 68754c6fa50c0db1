/*
 * Maps change-log headers in three ways: GetDatabaseHeader turns a LogHeaders value into the
 * header string that is stored, GetHeaderTitle turns a LogHeaders value into a display title from
 * Miscelanea, and GetHeaderTitleFromString turns a stored header string back into a title. The
 * private constants are shared by the first and third methods. A header written through
 * GetDatabaseHeader can therefore be read back to a title, as LogHeaders.Description gives "Name",
 * which gives Miscelanea.Description. Any value that a switch does not name yields string.Empty.
 */
using TelneBex.Idioma;
using System;

namespace TelneBex.ChangeLog
{
    public static class LogHeaderManager
    {
        /// <summary>
        /// These values are the stored header text and also the case labels of
        /// GetHeaderTitleFromString. They must stay distinct, or that switch has duplicate labels
        /// and fails to compile. Changing a value also stops rows already stored under the old text
        /// from mapping back to a title.
        /// </summary>
        private const string CenterHeader = "Center";
        private const string DepartmentHeader = "Department";
        private const string CalendarId = "CalendarId";
        private const string ProfileId = "ProfileId";
        private const string DayStateHeader = "DayState";
        private const string DayTypeHeader = "DayType";
        private const string DateHeader = "Date";
        private const string CommentsHeader = "Comments";
        private const string IncidentHeader = "Incident";
        private const string VariantHeader = "Variant";
        private const string VariantTypeHeader = "VariantType";
        private const string WorkdayHeader = "Workday";
        private const string BreakStateHeader = "BreakSate";
        private const string BreakHeader = "Break";
        private const string PayrollItemHeader = "ItemHeader";
        private const string TimeFromHeader = "TimeFrom";
        private const string TimeToHeader = "TimeTo";
        private const string TimeRoundUpHeader = "TimeRoundUp";
        private const string IsEntryHeader = "IsEntry";
        private const string FrequencyHeader = "Frequency";
        /// <summary>
        /// The stored text is not the constant's name, so stored headers can't be read as
        /// LogHeaders member names: this one stores "Name" and PayrollItemHeader stores
        /// "ItemHeader".
        /// </summary>
        private const string DescriptionHeader = "Name";
        private const string OccurencesAllowedHeader = "OccurencesAllowed";
        private const string TimeAllowedHeader = "TimeAllowed";
        private const string EventHeader = "Event";
        private const string SlotHeader = "Slot";
        private const string TerminalHeader = "Terminal";
        private const string AccessTypeHeader = "AccessType";
        private const string IdHeader = "Id";
        private const string EmployeeIdHeader = "EmployeeId";
        private const string TimeHeader = "Time";
        private const string IncidentIdHeader = "IncidentId";
        private const string OriginalTimeHeader = "OriginalTime";
        private const string OriginalDateHeader = "OriginalDate";
        private const string ProcessedHeader = "Processed";
        private const string ValueDateHeader = "ValueDate";
        private const string AbsenceStateHeader = "AssignAbsence";

        /// <summary>
        /// Returns the stored header string for a LogHeaders value, for example LogHeaders.Profile
        /// gives "ProfileId" and LogHeaders.Center gives "Center".
        /// </summary>
        public static string GetDatabaseHeader(LogHeaders logHeaders)
        {
            switch (logHeaders)
            {
                case LogHeaders.DayState: return DayStateHeader;
                case LogHeaders.DayType: return DayTypeHeader;
                case LogHeaders.Date: return DateHeader;
                case LogHeaders.Comments: return CommentsHeader;
                case LogHeaders.Incident: return IncidentHeader;
                case LogHeaders.Variant: return VariantHeader;
                case LogHeaders.VariantType: return VariantTypeHeader;
                case LogHeaders.Workday: return WorkdayHeader;
                case LogHeaders.BreakState: return BreakStateHeader;
                case LogHeaders.Break: return BreakHeader;
                case LogHeaders.PayrollItem: return PayrollItemHeader;
                case LogHeaders.TimeFrom: return TimeFromHeader;
                case LogHeaders.TimeTo: return TimeToHeader;
                case LogHeaders.TimeRoundUp: return TimeRoundUpHeader;
                case LogHeaders.IsEntry: return IsEntryHeader;
                case LogHeaders.Frequency: return FrequencyHeader;
                case LogHeaders.Description: return DescriptionHeader;
                case LogHeaders.OccurencesAllowed: return OccurencesAllowedHeader;
                case LogHeaders.TimeAllowed: return TimeAllowedHeader;
                case LogHeaders.Event: return EventHeader;
                case LogHeaders.Slot: return SlotHeader;
                case LogHeaders.Terminal: return TerminalHeader;
                case LogHeaders.AccessType: return AccessTypeHeader;
                case LogHeaders.EmployeeId: return EmployeeIdHeader;
                case LogHeaders.Time: return TimeHeader;
                case LogHeaders.IncidentId: return IncidentIdHeader;
                case LogHeaders.OriginalTime: return OriginalTimeHeader;
                case LogHeaders.OriginalDate: return OriginalDateHeader;
                case LogHeaders.Processed: return ProcessedHeader;
                case LogHeaders.ValueDate: return ValueDateHeader;
                // The enum member IdHeader maps to the constant IdHeader, whose stored value is
                // "Id".
                case LogHeaders.IdHeader: return IdHeader;
                case LogHeaders.Profile: return ProfileId;
                case LogHeaders.Calendar: return CalendarId;
                case LogHeaders.Center: return CenterHeader;
                case LogHeaders.Department: return DepartmentHeader;
                case LogHeaders.AbsenceState: return AbsenceStateHeader;
                // An unlisted value gives string.Empty.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns a title straight from the enum. DayState, BreakState, Terminal, Time,
        /// OriginalTime, OriginalDate, Profile, Calendar, Center and Department have no case here,
        /// so they give string.Empty. GetHeaderTitleFromString does give titles for Terminal, Time,
        /// OriginalTime, OriginalDate, Center, Department, ProfileId and CalendarId.
        /// </summary>
        public static string GetHeaderTitle(LogHeaders logHeaders)
        {


            switch (logHeaders)
            {
                case LogHeaders.DayType: return Miscelanea.DayType;
                case LogHeaders.Date: return Miscelanea.Date;
                case LogHeaders.Comments: return Miscelanea.Comments;
                case LogHeaders.Incident: return Miscelanea.Incident;
                case LogHeaders.Variant: return Miscelanea.Variant;
                case LogHeaders.VariantType: return Miscelanea.VariantType;
                case LogHeaders.Workday: return Miscelanea.Workday;
                case LogHeaders.Break: return Miscelanea.Break;
                case LogHeaders.PayrollItem: return Miscelanea.PayrollItem;
                // The time range headers use the short From and To titles, not titles named after
                // TimeFrom and TimeTo.
                case LogHeaders.TimeFrom: return Miscelanea.From;
                case LogHeaders.TimeTo: return Miscelanea.To;
                case LogHeaders.TimeRoundUp: return Miscelanea.RoundUp;
                case LogHeaders.IsEntry: return Miscelanea.Type;
                case LogHeaders.Frequency: return Miscelanea.Frequency;
                case LogHeaders.Description: return Miscelanea.Description;
                case LogHeaders.OccurencesAllowed: return Miscelanea.OccurencesAllowed;
                case LogHeaders.TimeAllowed: return Miscelanea.TimeAllowed;
                // Event shares the Incident title, so the two columns can't be told apart by title
                // alone.
                case LogHeaders.Event: return Miscelanea.Incident;
                case LogHeaders.Slot: return Miscelanea.Slot;
                case LogHeaders.AccessType: return Miscelanea.Type;
                // IdHeader falls through to EmployeeIdHeader, so both show the Code title.
                case LogHeaders.IdHeader:
                case LogHeaders.EmployeeIdHeader: return Miscelanea.Code;
                case LogHeaders.Processed: return Miscelanea.Processed;
                case LogHeaders.ValueDate: return Miscelanea.ValueDate;
                case LogHeaders.AbsenceState: return Miscelanea.IfAbsent;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Looks up a header by its stored text with an exact, case-sensitive match against the
        /// constants. For example "IncidentId" gives Miscelanea.Incident, while "incidentid" gives
        /// string.Empty.
        /// </summary>
        public static string GetHeaderTitleFromString(string logHeaders)
        {
            // A null argument matches no case label and reaches the default.
            switch (logHeaders)
            {
                case ProfileId: return Miscelanea.ProfileId;
                case CalendarId: return Miscelanea.CalendarId;
                case DayTypeHeader: return Miscelanea.DayType;
                case DateHeader: return Miscelanea.Date;
                case CommentsHeader: return Miscelanea.Comments;
                // IncidentHeader and IncidentIdHeader fall through to the same title, and
                // EventHeader below gives it too. Three stored headers share Miscelanea.Incident.
                case IncidentHeader:
                case IncidentIdHeader: return Miscelanea.Incident;
                case VariantHeader: return Miscelanea.Variant;
                case VariantTypeHeader: return Miscelanea.VariantType;
                case WorkdayHeader: return Miscelanea.Workday;
                case BreakHeader: return Miscelanea.Break;
                case PayrollItemHeader: return Miscelanea.PayrollItem;
                case TimeFromHeader: return Miscelanea.From;
                case TimeToHeader: return Miscelanea.To;
                case TimeRoundUpHeader: return Miscelanea.RoundUp;
                // IsEntryHeader and AccessTypeHeader both show Miscelanea.Type.
                case IsEntryHeader: return Miscelanea.Type;
                case FrequencyHeader: return Miscelanea.Frequency;
                case DescriptionHeader: return Miscelanea.Description;
                case OccurencesAllowedHeader: return Miscelanea.OccurencesAllowed;
                case TimeAllowedHeader: return Miscelanea.TimeAllowed;
                case EventHeader: return Miscelanea.Incident;
                case SlotHeader: return Miscelanea.Slot;
                case TerminalHeader: return Miscelanea.Terminal;
                case AccessTypeHeader: return Miscelanea.Type;
                case IdHeader:
                case EmployeeIdHeader: return Miscelanea.Code;
                case ProcessedHeader: return Miscelanea.Processed;
                case ValueDateHeader: return Miscelanea.ValueDate;
                case TimeHeader: return Miscelanea.Time;
                case OriginalTimeHeader: return Miscelanea.OriginalTime;
                case OriginalDateHeader: return Miscelanea.OriginalDate;
                case CenterHeader: return Miscelanea.Center;
                case DepartmentHeader: return Miscelanea.Department;
                case AbsenceStateHeader: return Miscelanea.IfAbsent;
                // DayState and BreakState have no case in this switch, so their stored headers
                // give string.Empty here, as any unknown text does.
                default: return string.Empty;
            }
        }
    }
}
