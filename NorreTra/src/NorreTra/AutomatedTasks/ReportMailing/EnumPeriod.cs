namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// How often a report mailing is sent; stored as its number in the "Period" task filter.
    /// </summary>
    public enum EnumPeriod
    {
        Daily,
        Weekly,
        Monthly
    }
}
