/*
 * Supplies this application's table set on top of DbManagerBase. The constructors fill the
 * inherited application name and, optionally, the department and centre labels. AddTables1_0
 * overrides the base hook and registers table definitions in two inherited lists: system
 * definitions such as EMPRESAS and EXTRACTOR_TAREAS go into _systemTables, while the company
 * tables, including the four terminal tables, go into _tables. GetTablesByGroup reads only
 * _tables, so callers pick company tables by their DatabaseGroup and never receive a system table.
 */
using System.Collections.Generic;
using System.Linq;

using BD;
using TelneBex.Database.SystemTables;
using TelneBex.Database.CompanyTables;

namespace TelneBex.Database
{
    public sealed class EnterpriseDbManager : DbManagerBase
    {
        /// <summary>
        ///      Inicializa una nueva instancia de la clase <see cref="EnterpriseDbManager"/>.
        /// </summary>

        public EnterpriseDbManager()
        {
            // Every instance gets this name, because the constructor that takes labels chains to
            // this one before it sets its own fields.
            m_applicationName = "ZkTime Enterprise";
        }
        
        /// <summary>
        /// Through this(), the application name is assigned first; the two labels are then stored
        /// exactly as passed, null included, since no check is made here.
        /// </summary>
        public EnterpriseDbManager(string departmentLabel, string centerLabel)
            : this()
        {
            m_departmentLabel = departmentLabel;
            m_centerLabel = centerLabel;
        }

        protected override void AddTables1_0()
        {
            // Only these six definitions go into _systemTables. Everything from DayTypeTable
            // onward goes into _tables, which is the only list GetTablesByGroup searches.
            _systemTables.Add(new CompaniesTable());
            _systemTables.Add(new ExtractorTasksTable());
            _systemTables.Add(new UserPrivilegesCompaniesTable());
            _systemTables.Add(new UsersPrivilegesTerminalsTable());
            _systemTables.Add(new UsersTable());
            _systemTables.Add(new ExtractorExecutionDate());

            _tables.Add(new DayTypeTable());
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
            _tables.Add(new TerminalsBuzzerTable());
            _tables.Add(new TerminalsGroupsTable());
            // The terminal definitions are registered side by side, yet TerminalsLogTable reports
            // IncomingData while TerminalsNoAccessTable, TerminalsTable and
            // TerminalsTimeSlotsTable report Terminals, so a group query separates them.
            _tables.Add(new TerminalsLogTable());
            _tables.Add(new TerminalsNoAccessTable());
            _tables.Add(new TerminalsTable());
            _tables.Add(new TerminalsTimeSlotsTable());
            _tables.Add(new TerminalEventValidityTable());
            _tables.Add(new TerminalAllowedEventsTable());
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

            //CASUISTICAS DE PASSWORD, TARJETA Y CÓDIGO DE LOGIN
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

        /// Selecciona todas las tablas de la base de datos de la empresa seleccionada que pertenezcan a un grupo concreto
        /// <param name="dbGroup">El grupo seleccionado</param>
        /// <returns>Una lista de tablas de la base de datos de la empresa que pertenecen al grupo establecido como parámetro</returns>

        public List<DbTable> GetTablesByGroup(DbGroup dbGroup)
        {
            // Filters _tables, never _systemTables, and keeps tables whose group equals dbGroup
            // and that are not obsolete. Where keeps registration order, and ToList returns a new
            // list that is empty when nothing matches. For example, DbGroup.Terminals can include
            // TerminalsNoAccessTable, TerminalsTable and TerminalsTimeSlotsTable but never
            // TerminalsLogTable, and DbGroup.SystemDatabase never returns CompaniesTable because
            // it sits in _systemTables.
            return _tables.Where(table => table.DatabaseGroup == dbGroup && !table.IsObsolete).ToList();
        }
    }
}
