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
        Logs,
        // Groups listed by the restore form only when the software type is OnlyMobile; no table
        // definition of this edition names them.
        Mobile,
        DataTransfer,
        AlertasCorreo,

        // No group: where a restore starts, before its first table.
        None = -1,

        // The names the table definitions of the editions give these groups.
        Enterprise = System, Extractors = System, User = Employees, BD = Employees, NULL = Employees,
        Config = General, AttendChange = General, Operation = General, TABLAS_PRINCIPALES = General, TAREAS_PROGRAMADAS = General,
        INFO_EMPRESA = Center, CP = Department,
        WorkdayTable = Workdays, HORARIOS_CALENDARIOS = Workdays,
        CALENDARIOS_PERSONALIZADOS = Calendars, TM = Calendars,
        Settings = Profiles, ProfilesEventsLimitTable = Profiles,
        AccrualEvents = Events, LaborRules = Events, Latenesses = Events,
        Punches = AttendancePunches, TA = Terminals, PF = AttendancePunches, AttendanceStates = AttendancePunches,
        EnterpriseAccess = AccessPunches, Activity = AccessPunches, Photos = AttendancePhotos,
        Closures = Closure, CompensationProfile = Payroll,
        TerminalsTable = Terminals, Scheduling = Terminals,
        RP = Reports, Biostar = Reports,
        INF_EMPLEADOS = Logs,
        // The backup forms' names: the system tables (restored without a company suffix) and petitions.
        SystemTables = System, Petitios = Petitions
    }
}
