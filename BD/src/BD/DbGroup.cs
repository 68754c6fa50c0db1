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
        // The company data transfer's groups that no group above keeps apart: the employees' own
        // tables (which the definitions put in Company beside the terminal, profile and payroll
        // tables), and the punch settings, which are one system table for every company since
        // 1.804, so that no company table is in this group and the transfer copies none.
        EmployeeTables,
        PunchesSettingsGroup,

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
        Punches = AttendancePunches, TA = Terminals, PF = AttendancePunches,
        // The attendance periods, which the company data transfer copies with the closures.
        AttendanceStates = Closure,
        EnterpriseAccess = AccessPunches, Activity = AccessPunches, Photos = AttendancePhotos,
        Closures = Closure, CompensationProfile = Payroll,
        TerminalsTable = Terminals, Scheduling = Terminals,
        RP = Reports, Biostar = Reports,
        INF_EMPLEADOS = Logs,
        // The backup forms' names: the system tables (restored without a company suffix) and petitions.
        SystemTables = System, Petitios = Petitions,
        // The company data transfer's names.
        CalendarGroup = Calendars, PayRollGroup = Payroll, IncidentsGroup = Events, CenterGroup = Center,
        DepartmentGroup = Department, TerminalsGroup = Terminals, WorkDayGroup = Workdays,
        AttendanceClosuresTables = Closure, PunchesGroup = AttendancePunches, ReportsGroup = Reports,
        AttendanceTables = Profiles
    }
}
