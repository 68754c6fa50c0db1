namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// The day a weekly (Monday to Sunday) or monthly (first, middle, end) mailing is sent on;
    /// stored as its number in the "DayOfPeriod" task filter.
    /// </summary>
    public enum EnumDayPeriod
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
        FirstOfMonth,
        MiddleOfMonth,
        EndOfMonth
    }
}
