/*
 * Maps change-log columns between three forms: the LogHeaders enum value, the raw column key
 * string stored with a log entry, and the localized title from Language.Miscelanea.
 * GetDatabaseHeader turns an enum value into its key. GetHeaderTitle turns an enum value straight
 * into a title. GetHeaderTitleFromString turns a stored key back into a title. The three switches
 * are independent, so each covers a different set of values, and anything outside a switch yields
 * string.Empty rather than an exception.
 */
using TelneBex.ChangeLog;

namespace Database.Enterprise.Punches
{
	public static class LogHeaderManager
	{
		/// <summary>
		/// These key strings are what gets stored and matched. Several differ from their constant's
		/// name: Description is stored as "Name" and PayrollItem as "ItemHeader". For most headers,
		/// editing a value here changes both the key GetDatabaseHeader writes and the key
		/// GetHeaderTitleFromString recognises.
		/// </summary>
		private const string CenterHeader = "Center";
		private const string DepartmentHeader = "Department";
		/// <summary>
		/// CalendarId and ProfileId hold the same text as their names. GetHeaderTitleFromString
		/// matches these two by literal strings rather than through these constants.
		/// </summary>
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
		/// Returns the raw column key for a header. Any unlisted value returns string.Empty, so
		/// callers must treat an empty result as "no column".
		/// </summary>
		public static string GetDatabaseHeader(LogHeaders logHeaders)
		{
			// Each listed member maps to exactly one key; for example, LogHeaders.Description
			// gives "Name". The DayState and BreakState keys have no entry in
			// GetHeaderTitleFromString, so a title looked up from those keys comes out empty.
			switch (logHeaders)
			{
				case LogHeaders.DayState: { return DayStateHeader; }
				case LogHeaders.DayType: { return DayTypeHeader; }
				case LogHeaders.Date: { return DateHeader; }
				case LogHeaders.Comments: { return CommentsHeader; }
				case LogHeaders.Incident: { return IncidentHeader; }
				case LogHeaders.Variant: { return VariantHeader; }
				case LogHeaders.VariantType: { return VariantTypeHeader; }
				case LogHeaders.Workday: { return WorkdayHeader; }
				case LogHeaders.BreakState: { return BreakStateHeader; }
				case LogHeaders.Break: { return BreakHeader; }
				case LogHeaders.PayrollItem: { return PayrollItemHeader; }
				case LogHeaders.TimeFrom: { return TimeFromHeader; }
				case LogHeaders.TimeTo: { return TimeToHeader; }
				case LogHeaders.TimeRoundUp: { return TimeRoundUpHeader; }
				case LogHeaders.IsEntry: { return IsEntryHeader; }
				case LogHeaders.Frequency: { return FrequencyHeader; }
				case LogHeaders.Description: { return DescriptionHeader; }
				case LogHeaders.OccurencesAllowed: { return OccurencesAllowedHeader; }
				case LogHeaders.TimeAllowed: { return TimeAllowedHeader; }
				case LogHeaders.Event: { return EventHeader; }
				case LogHeaders.Slot: { return SlotHeader; }
				case LogHeaders.Terminal: { return TerminalHeader; }
				case LogHeaders.AccessType: { return AccessTypeHeader; }
				case LogHeaders.EmployeeId: { return EmployeeIdHeader; }
				case LogHeaders.Time: { return TimeHeader; }
				case LogHeaders.IncidentId: { return IncidentIdHeader; }
				case LogHeaders.OriginalTime: { return OriginalTimeHeader; }
				case LogHeaders.OriginalDate: { return OriginalDateHeader; }
				case LogHeaders.Processed: { return ProcessedHeader; }
				case LogHeaders.ValueDate: { return ValueDateHeader; }
                case LogHeaders.IdHeader: { return IdHeader; }
                case LogHeaders.Profile: { return ProfileId; }
                case LogHeaders.Calendar: { return CalendarId; }
                case LogHeaders.Center: { return CenterHeader; }
                case LogHeaders.Department: { return DepartmentHeader; }
                case LogHeaders.AbsenceState: { return AbsenceStateHeader; }
				default: { return string.Empty; }
			}
		}

		/// <summary>
		/// Resolves a title from the enum without the key step. Several members share a title:
		/// Event and Incident both give Incident, IsEntry and AccessType both give Type. Members
		/// with no case here, such as DayState, BreakState, Terminal, Time, Profile, Calendar,
		/// Center or Department, return string.Empty.
		/// </summary>
		public static string GetHeaderTitle(LogHeaders logHeaders)
		{
			switch (logHeaders)
			{
				case LogHeaders.DayType: { return Language.Miscelanea.DayType; }
				case LogHeaders.Date: { return Language.Miscelanea.Date; }
				case LogHeaders.Comments: { return Language.Miscelanea.Comments; }
				case LogHeaders.Incident: { return Language.Miscelanea.Incident; }
				case LogHeaders.Variant: { return Language.Miscelanea.Variant; }
				case LogHeaders.VariantType: { return Language.Miscelanea.VariantType; }
				case LogHeaders.Workday: { return Language.Miscelanea.Workday; }
				case LogHeaders.Break: { return Language.Miscelanea.Break; }
				case LogHeaders.PayrollItem: { return Language.Miscelanea.PayrollItem; }
				case LogHeaders.TimeFrom: { return Language.Miscelanea.From; }
				case LogHeaders.TimeTo: { return Language.Miscelanea.To; }
				case LogHeaders.TimeRoundUp: { return Language.Miscelanea.RoundUp; }
				case LogHeaders.IsEntry: { return Language.Miscelanea.Type; }
				case LogHeaders.Frequency: { return Language.Miscelanea.Frequency; }
				case LogHeaders.Description: { return Language.Miscelanea.Description; }
				case LogHeaders.OccurencesAllowed: { return Language.Miscelanea.OccurencesAllowed; }
				case LogHeaders.TimeAllowed: { return Language.Miscelanea.TimeAllowed; }
				case LogHeaders.Event: { return Language.Miscelanea.Incident; }
				case LogHeaders.Slot: { return Language.Miscelanea.Slot; }
				case LogHeaders.AccessType: { return Language.Miscelanea.Type; }
				// These are stacked case labels, so both members fall through to the same Code
				// title.
				case LogHeaders.IdHeader:
				case LogHeaders.EmployeeIdHeader: { return Language.Miscelanea.Code; }
				case LogHeaders.Processed: { return Language.Miscelanea.Processed; }
				case LogHeaders.ValueDate: { return Language.Miscelanea.ValueDate; }
				case LogHeaders.AbsenceState: { return Language.Miscelanea.IfAbsent; }
				default: { return string.Empty; }
			}
		}

		/// <summary>
		/// Takes a key as produced by GetDatabaseHeader and returns its title. Matching is an
		/// exact, case-sensitive comparison, so "name" or " Name" fall to the default. A null
		/// argument also reaches the default and returns string.Empty. Example:
		/// GetDatabaseHeader(LogHeaders.PayrollItem) gives "ItemHeader", and passing "ItemHeader"
		/// here returns Language.Miscelanea.PayrollItem.
		/// </summary>
		public static string GetHeaderTitleFromString(string logHeaders)
		{
			switch (logHeaders)
			{
                // ProfileId and CalendarId get a title only through this string path;
                // GetHeaderTitle has no case for Profile or Calendar.
                case "ProfileId": { return Language.Miscelanea.ProfileId; }
                case "CalendarId": { return Language.Miscelanea.CalendarId; }
				case DayTypeHeader: { return Language.Miscelanea.DayType; }
				case DateHeader: { return Language.Miscelanea.Date; }
				case CommentsHeader: { return Language.Miscelanea.Comments; }
				// The Incident, IncidentId and Event keys all show the same Incident title, so the
				// title alone cannot tell these columns apart.
				case IncidentHeader: 
				case IncidentIdHeader: { return Language.Miscelanea.Incident; }
				case VariantHeader: { return Language.Miscelanea.Variant; }
				case VariantTypeHeader: { return Language.Miscelanea.VariantType; }
				case WorkdayHeader: { return Language.Miscelanea.Workday; }
				case BreakHeader: { return Language.Miscelanea.Break; }
				case PayrollItemHeader: { return Language.Miscelanea.PayrollItem; }
				case TimeFromHeader: { return Language.Miscelanea.From; }
				case TimeToHeader: { return Language.Miscelanea.To; }
				case TimeRoundUpHeader: { return Language.Miscelanea.RoundUp; }
				case IsEntryHeader: { return Language.Miscelanea.Type; }
				case FrequencyHeader: { return Language.Miscelanea.Frequency; }
				case DescriptionHeader: { return Language.Miscelanea.Description; }
				case OccurencesAllowedHeader: { return Language.Miscelanea.OccurencesAllowed; }
				case TimeAllowedHeader: { return Language.Miscelanea.TimeAllowed; }
				case EventHeader: { return Language.Miscelanea.Incident; }
				case SlotHeader: { return Language.Miscelanea.Slot; }
				case TerminalHeader: { return Language.Miscelanea.Terminal; }
				case AccessTypeHeader: { return Language.Miscelanea.Type; }
				case EmployeeIdHeader: 
				case IdHeader: { return Language.Miscelanea.Code; }
				case ProcessedHeader: { return Language.Miscelanea.Processed; }
				case ValueDateHeader: { return Language.Miscelanea.ValueDate; }
				case TimeHeader: { return Language.Miscelanea.Time; }
				case OriginalTimeHeader: { return Language.Miscelanea.OriginalTime; }
				case OriginalDateHeader: { return Language.Miscelanea.OriginalDate; }
				// Center, Department, Terminal, Time and the two Original keys have titles here
				// but none in GetHeaderTitle.
				case CenterHeader: { return Language.Miscelanea.Center; }
				case DepartmentHeader: { return Language.Miscelanea.Department; }
				case AbsenceStateHeader: { return Language.Miscelanea.IfAbsent; }
				// Unknown keys, including the DayState and BreakState keys, return string.Empty
				// rather than raising an error.
				default: { return string.Empty; }
			}
		}
	}
}
