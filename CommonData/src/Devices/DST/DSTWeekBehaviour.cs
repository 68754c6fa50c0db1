namespace CommonData.Devices.DST
{
    /// <summary>
    /// How the week field of a DST rule is read: WeekNumber (1, the configured fallback) counts
    /// calendar weeks from the first of the month, with Last as the month's last matching day;
    /// DayOfWeekNumber counts occurrences of the weekday.
    /// </summary>
    public enum DSTWeekBehaviour
    {
        DayOfWeekNumber = 0,
        WeekNumber = 1,
    }
}
