/*
 * Builds the table catalogue for the small-business edition. It sets the application name, can
 * also store department and centre labels, and registers table definitions in two inherited lists:
 * _systemTables for system tables and _tables for per-company tables. AddTables1_0 and
 * AddStoredProcedures are overrides, so DbManagerBase decides when they run. GetTablesByGroup
 * later reads _tables to hand out the non-obsolete tables of one database group. Day types are
 * registered with StandardDayTypeTable, which overrides InsertDefaults of the enterprise
 * DayTypeTable.
 */
using BD;
using Database.Enterprise;
using Database.Enterprise.Alerts;
using Database.Enterprise.Company;
using Database.Enterprise.Configuration.Database;
using Database.Enterprise.Security;
using Database.Enterprise.Storeds;
using Database.Enterprise.Storeds.xStoreds;
using Database.SmallBusiness.Company;
using Library.DataBase;
using System.Collections.Generic;
using System.Linq;
using TelneBex.Database.SystemTables;

namespace Database.SmallBusiness
{
    /// <summary>
    /// Sealed, so the table set registered here cannot be changed by a further subclass; schema
    /// changes for this edition belong in AddTables1_0.
    /// </summary>
    public sealed class SmallBusinessDbManager : DbManagerBase
    {
        #region constructor
        /// <summary>
        /// The base constructor runs first, then this one overwrites m_applicationName with this
        /// edition's name; the department and centre labels keep whatever value the base gave them.
        /// </summary>
        public SmallBusinessDbManager() : base()
        {
            m_applicationName = "VelsaFen Standard";
        }

        /// <summary>
        /// Through this(), the application name is set before the two labels are stored; the labels
        /// are assigned as passed, with no check for null or empty text.
        /// </summary>
        public SmallBusinessDbManager(string departmentLabel, string centerLabel) : this()
        {
            m_departmentLabel = departmentLabel;
            m_centerLabel = centerLabel;
        }
        #endregion

        #region system tables
        /// <summary>
        /// Fills both inherited lists in one call; the region markers that split the body only fold
        /// the editor view and do not end the method.
        /// </summary>
        protected override void AddTables1_0()
        {
            // System tables go into _systemTables, a separate list from the per-company
            // definitions added further down.
            _systemTables.Add(new CompaniesTable());
            _systemTables.Add(new ExtractorTasksTable());
            _systemTables.Add(new UserPrivilegesCompaniesTable());
            _systemTables.Add(new UsersPrivilegesTerminalsTable());
            _systemTables.Add(new UsersTable());
            _systemTables.Add(new ExtractorExecutionDate());
            #endregion
            #region db for companies tables

            // Per-company tables; the order of these Add calls is the order of _tables, and
            // GetTablesByGroup keeps that order in its result.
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
            _tables.Add(new ReportVisibilityTable());
            // The fully qualified name selects the small-business StandardDayTypeTable, with its
            // three default day types, instead of the enterprise DayTypeTable.
            _tables.Add(new Database.SmallBusiness.Company.StandardDayTypeTable());
            _tables.Add(new TerminalsBuzzerTable());
            _tables.Add(new TerminalsGroupsTable());
            _tables.Add(new TerminalsLogTable());
            _tables.Add(new TerminalsNoAccessTable());
            _tables.Add(new TerminalsTable());
            _tables.Add(new TerminalsTimeSlotsTable());
            _tables.Add(new TerminalEventValidityTable());
            _tables.Add(new TerminalAllowedEventsTable());
            _tables.Add(new TerminalsOperationsTable());
            _tables.Add(new WorkdayEvents());
            _tables.Add(new WorkdayPayroll());
            _tables.Add(new WorkdayRotative());
            _tables.Add(new Workdays());
            _tables.Add(new WorkdayVariants());
            _tables.Add(new WorkdayRoundingsTable());
            _tables.Add(new Reports());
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
            // Every table is registered whatever its IsObsolete value; only the filter in
            // GetTablesByGroup leaves out those flagged obsolete, while direct readers of _tables
            // still see them.
            _tables.Add(new ObsoleteEmployeeLoginCombinationTable());
            _tables.Add(new LoginCombinationStatusTable());
            _tables.Add(new EmployeeInternalCodeTable());
            _tables.Add(new EmployeeLoginCombinationTable());
            _tables.Add(new TerminalCommands());
            _tables.Add(new TerminalCommandFields());
            _tables.Add(new EventInternalCode());
            _tables.Add(new TerminalsFunctionKeysTable());
            _tables.Add(new PersonalizedFieldsOptionsTable());
            _tables.Add(new PersonalizedFieldsTable());
            _tables.Add(new PersonalizedFieldsValuesTable());
            _tables.Add(new CommandsTable());
        }
        #endregion

        #region stored procedures
        /// <summary>
        /// Left empty, so this edition adds no stored procedures.
        /// </summary>
        protected override void AddStoredProcedures()
        {
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns a new list, so callers can change it without touching _tables. Example: if group
        /// G holds three tables and one is obsolete, the result holds the other two in registration
        /// order. A group with no tables gives an empty list, not null.
        /// </summary>
        public List<DbTable> GetTablesByGroup(DbGroup dbGroup)
        {
            return _tables.Where(table => (table.DatabaseGroup == dbGroup) && !table.IsObsolete).ToList();
        }
        #endregion
    }
}
