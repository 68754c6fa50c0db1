/*
 * Builds the enterprise database schema by registering, for one software type, the tables,
 * stored-procedure factories and script factories that the base DbManagerBase works with.
 * AddTables1_0 hands each table to AddTableToProperCollection, while AddStoredProcedures and
 * AddScripts fill m_storedProcedureFactories and m_scriptFactories through two small gate methods.
 * Some entries are admitted only for the ALDENOR model or when a check such as Use1812 passes. The
 * company table lookup, the system view and saving company configuration all go through
 * CompaniesTable. CreateDbManager is the static entry point that builds a manager and aligns its
 * client version with its current version.
 */
using System.Collections.Generic;
using System.Linq;
using BD;
using static CommonData.ConditionalBehaviours;
using Database.Enterprise.Company;
using Database.Enterprise.Functions;
using Database.Enterprise.StoredProcedures.CommandPropagatorPushSDK;
using Database.Enterprise.StoredProcedures.FillDeviceWithData;
using Database.Enterprise.StoredProcedures.InsertBioDataPushSDK;
using Database.Enterprise.StoredProcedures.InsertEmployeePhotoPushSDK;
using Database.Enterprise.StoredProcedures.InsertEmployeePushSDK;
using Database.Enterprise.StoredProcedures.InsertEventPushSDK;
using Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK;
using Database.Enterprise.StoredProcedures.InsertAttendancePhotoPushSDK;
using Database.Enterprise.Triggers;
using DB.Clases;
using Shared.Common;
using TelneBex.Database.SystemTables;


namespace TelneBex.Database
{
   /// <summary>
   /// Concrete manager for the enterprise schema; the overrides below supply its content to
   /// DbManagerBase, and the two gate methods are virtual so a subclass can change how factories
   /// are admitted.
   /// </summary>
   public class EnterpriseDbManager : DbManagerBase
   {
      /// <summary>
      /// Passes everything straight to the base; existsDatabase defaults to true and version to
      /// null, and both the label constructor and CreateDbManager rely on those defaults.
      /// </summary>
      public EnterpriseDbManager(SoftwareType softwareType, bool existsDatabase = true, double? version = null)
         : base(softwareType, existsDatabase, version)
      {
      }


      /// <summary>
      /// Chains through the one-argument constructor, so existsDatabase is true and version null;
      /// the two labels are assigned only after all chained constructors have finished, so they are
      /// still unset while base construction runs.
      /// </summary>
      public EnterpriseDbManager(SoftwareType softwareType, string departmentLabel, string centerLabel)
         : this(softwareType)
      {
         m_departmentLabel = departmentLabel;
         m_centerLabel = centerLabel;
      }


      public static DbManagerBase CreateDbManager(SoftwareType softwareType)
      {
         EnterpriseDbManager dbManager = new EnterpriseDbManager(softwareType);

         // Copying CurrentVersion into ClientVersion makes a freshly created manager report its
         // client and current versions as equal; callers receive it typed as DbManagerBase.
         dbManager.ClientVersion = dbManager.CurrentVersion;

         return dbManager;
      }


      /// <summary>
      /// Returns the CompaniesTable instance through the generic GetTable lookup rather than
      /// building a new one.
      /// </summary>
      public override DbTable GetCompanyTable()
      {
         return this.GetTable<CompaniesTable>();
      }


      /// <summary>
      /// Registers every table this manager knows: the company, extractor, user and token tables
      /// first, then the rest mostly in alphabetical order. Each table is passed as a lambda rather
      /// than an instance. Optional tables get a second argument, either
      /// DatabaseCommon.IsALDENORModel for the software type or one of the Use18xx checks. Order
      /// can matter, as the note on ReportSettingsTable shows, so keep it when inserting new
      /// tables.
      /// </summary>
      protected override void AddTables1_0()
      {
         AddTableToProperCollection(() => new CompaniesTable(m_softwareType));
         AddTableToProperCollection(() => new ExtractorExecutionDate(m_softwareType));
         AddTableToProperCollection(() => new ExtractorTasksTable(m_softwareType));
         AddTableToProperCollection(() => new UserPrivilegesCompaniesTable(m_softwareType));
         AddTableToProperCollection(() => new UsersPrivilegesTerminalsTable(m_softwareType));
         AddTableToProperCollection(() => new UsersTable(m_softwareType));
         // TokensTable names its constructor parameter software, hence the named argument; that
         // table marks itself a system table in the System group.
         AddTableToProperCollection(() => new TokensTable(software: m_softwareType));

         AddTableToProperCollection(() => new AccessPunchesTable(m_softwareType));
         AddTableToProperCollection(() => new AccrualAutomaticReport(m_softwareType));
         AddTableToProperCollection(() => new AccrualUploadToDevice(m_softwareType));
         AddTableToProperCollection(() => new AccrualsTable(m_softwareType));
         AddTableToProperCollection(() => new AttendancePeriodsTable(m_softwareType));
         AddTableToProperCollection(() => new AttendancePhotosTable(m_softwareType));
         AddTableToProperCollection(() => new AttendancePunchesTable(m_softwareType));
         // Like every conditional entry here, the condition is evaluated once, when this call is
         // made, not when the lambda runs.
         AddTableToProperCollection(() => new AttendancePunchesExportTable(m_softwareType), this.Use1814());
         AddTableToProperCollection(() => new AutomatedTasks(m_softwareType));
         AddTableToProperCollection(() => new AutomatedTaskFilters(m_softwareType));
         AddTableToProperCollection(() => new BiometryStateTable(m_softwareType));
         AddTableToProperCollection(() => new BreaksTable(m_softwareType));
         AddTableToProperCollection(() => new CalendarEvents(m_softwareType));
         AddTableToProperCollection(() => new CalendarGenerationTable(m_softwareType));
         AddTableToProperCollection(() => new CalendarHolidaysTable(m_softwareType));
         AddTableToProperCollection(() => new CalendarProfilesTable(m_softwareType));
         AddTableToProperCollection(() => new CalendarTable(m_softwareType));
         AddTableToProperCollection(() => new CalendarVariantsTable(m_softwareType));
         AddTableToProperCollection(() => new CardsStatusTable(m_softwareType));
         AddTableToProperCollection(() => new Centers(m_softwareType));
         // The global:: prefix is needed because inside namespace TelneBex.Database a leading
         // Database would bind to this namespace instead of the Database.Enterprise assembly
         // namespace.
         AddTableToProperCollection(() => new global::Database.Enterprise.Company.ChangeLog(m_softwareType));
         AddTableToProperCollection(() => new ClosureAccrualsTable(m_softwareType));
         AddTableToProperCollection(() => new ClosureDailyBreakdownTable(m_softwareType));
         AddTableToProperCollection(() => new ClosureDailyPayrollTable(m_softwareType));
         AddTableToProperCollection(() => new ClosurePayrollTable(m_softwareType));
         AddTableToProperCollection(() => new ClosureTable(m_softwareType));
         AddTableToProperCollection(() => new CommandsTable(m_softwareType));
         AddTableToProperCollection(() => new DayTypeTable(m_softwareType));
         AddTableToProperCollection(() => new Departments(m_softwareType));
         AddTableToProperCollection(() => new EmailReportsTable(m_softwareType));
         // This check uses base.Software while the other IsALDENORModel calls use m_softwareType. Keep
         // both in step if either source of the software type changes.
         AddTableToProperCollection(() => new EmployeeArchivedTable(m_softwareType),
            DatabaseCommon.IsALDENORModel(base.Software));
         // One of six tables gated on the ALDENOR model, with EmployeeArchivedTable,
         // EmployeeTransfers, ProfilesAccrualsTransferTable, TerminalsConnectionsLogTable and
         // TerminalsDSTLogTable; the transfer scripts in AddScripts use the same condition.
         AddTableToProperCollection(() => new EmployeeAccruals(m_softwareType),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddTableToProperCollection(() => new EmployeeBioDataTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeCardsTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeFacesTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeFingerprintTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeHiredDismissedTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeInternalCodeTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeLoginCombinationTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeNotesTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeePasswordTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeStandardHoursTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeStateTable(m_softwareType));
         AddTableToProperCollection(() => new EmployeeTable(m_softwareType));
         // EmployeesGroupsTable, NewTerminalsGroupsTable and TerminalsAccessRelation share the
         // same Use1812 condition, so change them together.
         AddTableToProperCollection(() => new EmployeesGroupsTable(m_softwareType), this.Use1812());
         AddTableToProperCollection(() => new global::Database.Enterprise.Company.EmployeeTransfers(m_softwareType),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddTableToProperCollection(() => new EventsAccrualsTable(m_softwareType));
         AddTableToProperCollection(() => new EventInternalCode(m_softwareType));
         AddTableToProperCollection(() => new EventsStateTable(m_softwareType));
         AddTableToProperCollection(() => new EventsTable(m_softwareType));
         AddTableToProperCollection(() => new FaceStateTable(m_softwareType));
         AddTableToProperCollection(() => new FingerprintStateTable(m_softwareType));
         AddTableToProperCollection(() => new FormulaVisibilityTable(m_softwareType));
         AddTableToProperCollection(() => new LoginCombinationStatusTable(m_softwareType));
         AddTableToProperCollection(() => new NewTerminalsGroupsTable(m_softwareType), this.Use1812());
         // Registered even though its name marks it obsolete; GetTablesByGroup leaves out any
         // table whose IsObsolete flag is set.
         AddTableToProperCollection(() => new ObsoleteEmployeeLoginCombinationTable(m_softwareType));
         AddTableToProperCollection(() => new PasswordStatusTable(m_softwareType));
         AddTableToProperCollection(() => new global::Database.Enterprise.Company.Payroll(m_softwareType));
         AddTableToProperCollection(() => new PayrollItems(m_softwareType));
         AddTableToProperCollection(() => new PayrollLines(m_softwareType));
         AddTableToProperCollection(() => new PayrollCompensationTable(m_softwareType));
         AddTableToProperCollection(() => new PayrollCompensationStandarHoursTable(m_softwareType));
         AddTableToProperCollection(() => new PayrollCompensationMatchTable(m_softwareType));
         AddTableToProperCollection(() => new PersonalizedFieldsOptionsTable(m_softwareType));
         AddTableToProperCollection(() => new PersonalizedFieldsTable(m_softwareType));
         AddTableToProperCollection(() => new PersonalizedFieldsValuesTable(m_softwareType));
         AddTableToProperCollection(() => new PetitionLinesTable(m_softwareType));
         AddTableToProperCollection(() => new PetitionCommentsTable(m_softwareType));
         AddTableToProperCollection(() => new PetitionsTable(m_softwareType));
         AddTableToProperCollection(() => new PetitionStatusChangeTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesAccessTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesAccrualBalanceTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesAccrualsTransferTable(m_softwareType),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddTableToProperCollection(() => new ProfilesBreaksTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesEventsLimitTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesEventsTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesMiscTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesNoAccessTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesOnlyAccessTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilePayrollTable(m_softwareType));
         AddTableToProperCollection(() => new ProfileRoundingsTable(m_softwareType));
         AddTableToProperCollection(() => new ProfilesTable(m_softwareType));
         AddTableToProperCollection(() => new PunchesSettings(m_softwareType));
         AddTableToProperCollection(() => new PunchesParametersTable(m_softwareType));
         AddTableToProperCollection(() => new ReportColunn(m_softwareType));
         AddTableToProperCollection(() => new ReportFilter(m_softwareType));
         AddTableToProperCollection(() => new ReportFormulas(m_softwareType));
         AddTableToProperCollection(() => new ReportFormulaColumns(m_softwareType));
         AddTableToProperCollection(() => new ReportVisibilityTable(m_softwareType));
         AddTableToProperCollection(() => new global::Database.Enterprise.Company.Reports(m_softwareType));
         // The upgrade drops this obsolete table when it reaches it, so it comes after Reports,
         // ReportColunn and ReportFilter, whose upgrades copy its rows.
         AddTableToProperCollection(() => new ReportSettingsTable(m_softwareType));
         AddTableToProperCollection(() => new TaskSchedulerTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsAccessRelation(m_softwareType), this.Use1812());
         AddTableToProperCollection(() => new TerminalAllowedEventsTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalCommands(m_softwareType));
         AddTableToProperCollection(() => new TerminalCommandFields(m_softwareType));
         AddTableToProperCollection(() => new TerminalEventValidityTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsBuzzerTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsConnectionsLogTable(m_softwareType),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddTableToProperCollection(() => new TerminalsFunctionKeysTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsGroupsTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsLogTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsNoAccessTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsOperationsTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsDSTLogTable(m_softwareType),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddTableToProperCollection(() => new TerminalsStateTable(m_softwareType), this.Use1815());
         AddTableToProperCollection(() => new TerminalsTable(m_softwareType));
         AddTableToProperCollection(() => new TerminalsTimeSlotsTable(m_softwareType));
         AddTableToProperCollection(() => new WorkdayEvents(m_softwareType));
         AddTableToProperCollection(() => new WorkdayPayroll(m_softwareType));
         AddTableToProperCollection(() => new WorkdayRotative(m_softwareType));
         AddTableToProperCollection(() => new WorkdayRoundingsTable(m_softwareType));
         AddTableToProperCollection(() => new WorkdayVariants(m_softwareType));
         AddTableToProperCollection(() => new WorkdaysTable(m_softwareType));

         // Called last, after every table above has been registered, so it can act on the complete
         // set.
         OverrideSpecific();
      }


      /// <summary>
      /// Filters m_tables to one group and drops tables marked obsolete, keeping their registration
      /// order because Where preserves source order. The result is a new list, empty when nothing
      /// matches, so adding or removing entries in it does not affect m_tables.
      /// </summary>
      public List<DbTable> GetTablesByGroup(DbGroup dbGroup)
      {
         return m_tables.Where(table => table.DatabaseGroup == dbGroup && !table.IsObsolete).ToList();
      }


      /// <summary>
      /// Only InsertAttendancePhotoFactory is conditional, on Use1817; the rest are always added,
      /// in the order written.
      /// </summary>
      protected override void AddStoredProcedures()
      {
         AddStoredProcedure(new CommandPropagatorFactory(m_softwareType));
         AddStoredProcedure(new FillDeviceFactory(m_softwareType));
         AddStoredProcedure(new InsertBioDataFactory(m_softwareType));
         AddStoredProcedure(new InsertEmployeePhotoFactory(m_softwareType));
         AddStoredProcedure(new InsertAttendancePhotoFactory(m_softwareType),
            mustInclude: this.Use1817());
         AddStoredProcedure(new InsertEmployeeFactory(m_softwareType));
         AddStoredProcedure(new InsertEventFactory(m_softwareType));
         AddStoredProcedure(new InsertFingerprintFactory(m_softwareType));
      }


      /// <summary>
      /// A false mustInclude returns without adding anything and without error; otherwise the
      /// factory is appended to m_storedProcedureFactories. The default of true makes unconditional
      /// registration the plain one-argument call.
      /// </summary>
      protected virtual void AddStoredProcedure(IStoredProcedureFactory factory, bool mustInclude = true)
      {
         if (!mustInclude)
            return;

         m_storedProcedureFactories.Add(factory);
      }


      /// <summary>
      /// Three scripts are added only for the ALDENOR model. The punches-stamp script depends on
      /// Use1816. All the others are always added.
      /// </summary>
      protected override void AddScripts()
      {
         AddScript(new CrossTabFactory());
         AddScript(new DBLinkFactory());
         AddScript(new EmployeeStatusFactory());
         AddScript(new FillDeviceAccessFactory());
         // These three scripts share the ALDENOR condition with the EmployeeTransfers table
         // registered in AddTables1_0, so the scripts and the table are kept in step.
         AddScript(new BetweenPeriodsFactory(),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddScript(new ValidateTransfersFactory(),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddScript(new EmployeeTransfersFactory(),
            DatabaseCommon.IsALDENORModel(m_softwareType));
         AddScript(new HorarioHoyFactory());
         AddScript(new NumFichajesHoyFactory());
         AddScript(new PesoFichajesFactory());
         AddScript(new PunchesStampFactory(), mustInclude: this.Use1816());
      }


      /// <summary>
      /// Same gate as AddStoredProcedure, writing to m_scriptFactories instead; a skipped factory
      /// leaves no trace.
      /// </summary>
      protected virtual void AddScript(IScriptFactory factory, bool mustInclude = true)
      {
         if (!mustInclude)
            return;

         m_scriptFactories.Add(factory);
      }


      /// <summary>
      /// The companies view is the only system view this manager creates; it is built inside the
      /// caller's transaction and its success flag is returned unchanged.
      /// </summary>
      protected override bool CreateSystemViews(IDB transaction)
      {
         return this.GetTable<CompaniesTable>().CreateCompaniesView(transaction);
      }


      /// <summary>
      /// dr is forwarded unchanged, null included, to the generic base save keyed on
      /// CompaniesTable.
      /// </summary>
      public override bool SaveCompanyConfiguration(CommonData.Class.CompanyConfiguration config, IDB dr = null)
      {
         return base.SaveConfiguration<CompaniesTable>(config, dr);
      }


      /// <summary>
      /// The TELVORIA overload also passes the connection's own DatabaseSettings, so a null dr throws
      /// here before the base class is reached.
      /// </summary>
      public override bool SaveCompanyConfiguration(CommonData.Class.CompanyConfiguration config, TELVORIA dr)
      {
         return base.SaveConfiguration<CompaniesTable>(dr.DatabaseSettings, config, dr);
      }
   }
}
