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
        IdCalendar = Calendar,
        // The punch management form's names for a changed punch's former values.
        OldDate = Date,
        OldTime = Time,
        OldEventId = IncidentId,
        OldValueDate = ValueDate,
        // The profile state's names for the headers of its breaks, events, accesses, payroll and accruals.
        SH_DayTypeCode = DayType,
        SH_BreakCode = Break,
        SH_IncidenceCode = Incident,
        SH_PayRollCode = PayrollItem,
        SH_PunchTimeFrom = TimeFrom,
        SH_PunchTimeTo = TimeTo,
        SH_PunchTimeRounding = TimeRoundUp,
        SH_IsEntry = IsEntry,
        SH_AccrualFrequency = Frequency,
        SH_AccrualName = Description,
        SH_OccursAllowed = OccurencesAllowed,
        SH_TimeAllowed = TimeAllowed,
        SH_Slot = Slot,
        SH_Terminal = Terminal,
        SH_AccessType = AccessType
    }
}
