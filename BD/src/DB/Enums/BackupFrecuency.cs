namespace DB.Enums
{
    /// <summary>
    /// How often an automatic backup runs.
    /// </summary>
    public enum BackupFrecuency
    {
        Daily,
        Weekly,
        Monthly
    }
}
