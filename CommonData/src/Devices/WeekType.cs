namespace CommonData.Devices
{
    /// <summary>
    /// Week of the month in a DST rule, numbered as the device stores it (1 to 5, 5 being the last).
    /// </summary>
    public enum WeekType
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5,
    }
}
