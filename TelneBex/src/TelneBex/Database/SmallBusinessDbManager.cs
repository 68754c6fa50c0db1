/*
 * Manages the database of the smaller edition by registering its tables with the base manager.
 * AddTables1_0 fills two lists inherited from DbManagerBase: _systemTables for system tables and
 * _tables for company tables. GetTablesByGroup filters only the second list. The company list uses
 * StandardDayTypeTable rather than DayTypeTable, so the three-row InsertDefaults is the one bound
 * for day types.
 */
using System.Linq;
using BD;
using TelneBex.Database.SystemTables;
using TelneBex.Database.CompanyTables;
using System.Data;

namespace TelneBex.Database
{
    /// <summary>
    /// Administra el sistema de base de datos de la version Standard.
    /// </summary>
    public sealed class SmallBusinessDbManager: DbManagerBase
    {
        Shared.Common.SoftwareType m_softwareType;

        /// <summary>
        /// Crea un administrador de base de datos de la version Standard.
        /// </summary>
        public SmallBusinessDbManager()
            : base()
        {
            // Both constructors pass through here, so every instance carries this application
            // name.
            m_applicationName = "VelsaFen Standard";
        }

        /// <summary>
        /// Crea un administrador de base de datos de la version Standard.
        /// </summary>
        /// <param name="departmentLabel">La etiqueta que identifica "Departamentos".</param>
        /// <param name="centerLabel">La etiqueta que identifica "Centros de trabajo".</param>
        public SmallBusinessDbManager(string departmentLabel, string centerLabel)
            : this()
        {
            // The labels are stored after this() has run, so the application name is already set.
            // Only this constructor sets the labels; the parameterless one leaves them as the base
            // class had them.
            m_departmentLabel = departmentLabel;
            m_centerLabel = centerLabel;
        }

        /// <summary>
        /// Overrides the base hook that registers tables. Every table object is created here and
        /// declares its own name, its columns with their versions, and its group.
        /// </summary>
        protected override void AddTables1_0()
        {
            // Systems tables
            _systemTables.Add(new CompaniesTable());
            _systemTables.Add(new ExtractorTasksTable());
            _systemTables.Add(new UserPrivilegesCompaniesTable());
            _systemTables.Add(new UsersPrivilegesTerminalsTable());
            _systemTables.Add(new UsersTable());
            // ExtractorExecutionDate reports the System group, but because it sits in
            // _systemTables, GetTablesByGroup never reaches it.
            _systemTables.Add(new ExtractorExecutionDate());

            // Company Tables
            _tables.Add(new AccessPunchesTable());
            _tables.Add(new AccrualAutomaticReport());
            _tables.Add(new AccrualsTable());
            _tables.Add(new AttendancePeriodsTable());
            _tables.Add(new AttendancePunchesTable());
            _tables.Add(new BreaksTable());
            _tables.Add(new CalendarEvents());
            _tables.Add(new CalendarGenerationTable());
            _tables.Add(new CalendarHolidaysTable());
            _tables.Add(new CalendarProfilesTable());
            _tables.Add(new CalendarTable());
            _tables.Add(new CalendarVariantsTable());
            _tables.Add(new Centres());
            _tables.Add(new ChangeLog());
            _tables.Add(new ClosureAccrualsTable());
            _tables.Add(new ClosureDailyBreakdownTable());
            _tables.Add(new ClosureDailyPayrollTable());
            _tables.Add(new ClosurePayrollTable());
            _tables.Add(new ClosureTable());
            _tables.Add(new Departments());
            _tables.Add(new EmployeeFacesTable());
            _tables.Add(new EmployeeFingerprintTable());
            _tables.Add(new EmployeeHiredDismissedTable());
            _tables.Add(new EmployeeNotesTable());
            _tables.Add(new EmployeeStandardHoursTable());
            _tables.Add(new EmployeeStateTable());
            _tables.Add(new FingerprintStateTable());
            _tables.Add(new EmployeeTable());
            _tables.Add(new EventsAccrualsTable());
            _tables.Add(new EventsStateTable());
            _tables.Add(new EventsTable());
            _tables.Add(new Payroll());
            _tables.Add(new PayrollItems());
            _tables.Add(new PayrollLines());
            _tables.Add(new PayrollCompensationTable());
            _tables.Add(new PayrollCompensationStandarHoursTable());
            _tables.Add(new PayrollCompensationMatchTable());

            _tables.Add(new PetitionLinesTable());
            _tables.Add(new PetitionCommentsTable());
            _tables.Add(new PetitionsTable());
            _tables.Add(new PetitionStatusChangeTable());

            _tables.Add(new ProfilesAccessTable());
            _tables.Add(new ProfilesAccrualBalanceTable());
            _tables.Add(new ProfilesBreaksTable());
            _tables.Add(new ProfilesEventsLimitTable());
            _tables.Add(new ProfilesEventsTable());
            _tables.Add(new ProfilesMiscTable());
            _tables.Add(new ProfilesNoAccessTable());
            _tables.Add(new ProfilesOnlyAccessTable());
            _tables.Add(new ProfilePayrollTable());
            _tables.Add(new ProfileRoundingsTable());
            _tables.Add(new ProfilesTable());
            _tables.Add(new PunchesSettings());
            _tables.Add(new ReportSettingsTable());
            // Grouped under Reports, so GetTablesByGroup(DbGroup.Reports) returns it together with
            // ReportFormulas and ReportFormulaColumns, unless a table is marked obsolete.
            _tables.Add(new ReportVisibilityTable());
            // Replaces DayTypeTable here, so the seeded day types are codes 0 to 2 from
            // StandardDayTypeTable.InsertDefaults.
            _tables.Add(new StandardDayTypeTable());
            _tables.Add(new TerminalsBuzzerTable());
            _tables.Add(new TerminalsGroupsTable());
            _tables.Add(new TerminalsLogTable());
            _tables.Add(new TerminalsNoAccessTable());
            _tables.Add(new TerminalsTable());
            _tables.Add(new TerminalsTimeSlotsTable());
            // Both terminal event tables report the TerminalGroupsEvents group, so
            // GetTablesByGroup returns them together.
            _tables.Add(new TerminalEventValidityTable());
            _tables.Add(new TerminalAllowedEventsTable());
            _tables.Add(new WorkdayEvents());
            _tables.Add(new WorkdayPayroll());
            _tables.Add(new WorkdayRotative());
            _tables.Add(new Workdays());
            _tables.Add(new WorkdayVariants());
            _tables.Add(new WorkdayRoundingsTable());
            _tables.Add(new Reports());
            // ReportFormulaColumns and ReportFormulas each carry obsolete 1.59 columns alongside
            // their 1.721 replacements. The ReportFormulas entry also brings the UpdateTo1_721
            // step, which copies names from LISTADOS_COLUMNAS.
            _tables.Add(new ReportFormulaColumns());
            _tables.Add(new ReportColunn());
            _tables.Add(new ReportFormulas());
            _tables.Add(new ReportFilter());
            _tables.Add(new AttendancePhotosTable());
            _tables.Add(new AutomatedTasks());
            _tables.Add(new AutomatedTaskFilters());
            _tables.Add(new EmailReportsTable());
            _tables.Add(new FormulaVisibilityTable());
            _tables.Add(new EmployeePasswordTable());
            _tables.Add(new PasswordStatusTable());
            _tables.Add(new EmployeeCardsTable());
            _tables.Add(new CardsStatusTable());
            _tables.Add(new ObsoleteEmployeeLoginCombinationTable());
            _tables.Add(new LoginCombinationStatusTable());
            _tables.Add(new EmployeeInternalCodeTable());
            _tables.Add(new EmployeeLoginCombinationTable());
            _tables.Add(new TerminalCommands());
            _tables.Add(new TerminalCommandFields());
            _tables.Add(new EventInternalCode());
        }

        /// <summary>
        /// Recupera todas las tablas de la base de datos de un determinado grupo.
        /// </summary>
        public System.Collections.Generic.List<DbTable> GetTablesByGroup(DbGroup dbGroup)
        {
            // Searches only the company tables in _tables and drops any table whose IsObsolete is
            // set. A group with no live tables yields an empty list, not null.
            return _tables.Where<DbTable>(table => (table.DatabaseGroup == dbGroup) && !table.IsObsolete).ToList<DbTable>();
        }
    }
}
