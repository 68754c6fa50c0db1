using BD;

namespace TelneBex.ChangeLog
{
    /// <summary>
    /// Implicit values start at DayState = 0 and follow declaration order, so inserting or moving a
    /// header renumbers every later one.
    /// </summary>
    public enum LogHeaders
    {
        DayState,
        DayType,
        Date,
        Comments,
        Incident,
        Variant,
        Workday,
        BreakState,
        Break,
        PayrollItem,
        TimeFrom,
        TimeTo,
        TimeRoundUp,
        IsEntry,
        Frequency,
        Description,
        OccurencesAllowed,
        TimeAllowed,
        Event,
        Slot,
        Terminal,
        AccessType,
        EmployeeId,
        Time,
        IncidentId,
        OriginalTime,
        OriginalDate,
        Processed,
        ValueDate,
        IdHeader,
        EmployeeIdHeader,
        Profile,
        Calendar,
        Center,
        Department,
        AbsenceState,
        VariantType,
        // The employee form's names for the employee's code, profile and calendar headers.
        Code = IdHeader,
        IdProfile = Profile,
        IdCalendar = Calendar
    }
}
