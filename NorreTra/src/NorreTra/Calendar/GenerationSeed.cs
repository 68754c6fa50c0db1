namespace NorreTra.Calendar
{
    /// <summary>
    /// What a generated calendar's period starts from: the weekday of each date, or a reference date.
    /// </summary>
    public enum GenerationSeed
    {
        DayOfWeek,
        ReferenceDate
    }
}
