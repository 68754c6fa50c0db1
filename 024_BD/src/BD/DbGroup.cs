namespace BD
{
    /// <summary>
    /// Group a table belongs to, for backups, restores and the order tables depend on each other.
    /// </summary>
    public enum DbGroup
    {
        System,
        General,
        Company,
        Center,
        Department,
        Workdays,
        Calendars,
        Profiles,
        Employees,
        Events,
        AttendancePunches,
        AccessPunches,
        AttendancePhotos,
        Closure,
        Payroll,
        Petitions,
        Terminals,
        Visitors,
        Reports,
        ReportTemplates,
        Logs
    }
}
