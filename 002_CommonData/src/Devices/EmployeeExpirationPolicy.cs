namespace CommonData.Devices
{
    public enum EmployeeExpirationPolicy
    {
        /// <summary>
        /// DateAndEntries is 3, which equals Date | Entries.
        /// </summary>
        None = 0,
        Date = 1,
        Entries = 2,
        DateAndEntries = 3
    }
}
