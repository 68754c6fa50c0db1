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
        DateAndEntries = 3,

        /// <summary>
        /// An employee with neither hiring nor dismissal date never expires; one with either
        /// expires by date.
        /// </summary>
        Unlimited = None,
        Limited = Date,
        ExpireOnDismissalDate = Date,
    }
}
