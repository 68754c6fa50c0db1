namespace Database.Enterprise.Punches
{
    /// <summary>
    /// The columns of the change log that LogHeaderManager names, in the order of 017's
    /// TelneBex.ChangeLog.LogHeaders.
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
        VariantType
    }
}
