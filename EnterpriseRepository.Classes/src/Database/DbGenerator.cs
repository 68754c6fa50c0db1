/*
 * Creates the database, its system tables and per-company tables on the configured server, working
 * through the static IDB connection whose connection string each step swaps between the engine's
 * general catalog and the configured database. GenerateDatabase checks DatabaseExists first,
 * creates the database, its archivable schemas and system tables when missing, and then creates
 * each requested company. Company creation chains tables, stored procedures, scripts, a default
 * calendar, punch settings and attendance periods through one transaction, which the caller may
 * supply or which CreateCompany opens and commits itself. Failures roll back and surface as
 * DatabaseConnectionErrorException carrying IDB.Err.Description.
 */
using CommonData;
using CommonData.Class;
using DB.Exceptions;
using System.Collections.Generic;
using System.Linq;
using IRepository;
using BD;
using Shared.Common;
using Database.Enterprise.Company;

namespace EnterpriseRepository.Classes.Database
{
  public class DbGenerator : IDbGenerator
  {
    /// <summary>
    /// Connection details (server type, credentials, address, database name, encryption flags) used
    /// to build every connection string in this class.
    /// </summary>
    protected DbSettings m_dbSettings;
    /// <summary>
    /// Supplies table metadata and performs the table, procedure, script and configuration work for
    /// companies.
    /// </summary>
    protected DbManagerBase m_dbManager;

    public DbGenerator(DbSettings dbSettings, DbManagerBase dbManager)
    {
      m_dbSettings = dbSettings;
      m_dbManager = dbManager;
    }

    /// <summary>
    /// Tests whatever connection string was last set on the static IDB, so callers must call
    /// ObtainConnectionString first.
    /// </summary>
    protected bool TestConnection()
    {
      return IDB.TestConnection();
    }

    /// <summary>
    /// Connects first to the engine's general catalog, then to the configured database, and leaves
    /// IDB pointing at the configured database. Returns false only when the second test fails with
    /// error code "6", the server is not SQLite and the general catalog test succeeded; any other
    /// failure of the second test throws DatabaseConnectionErrorException.
    /// </summary>
    public bool DatabaseExists()
    {
      IDB.CurrentServer = m_dbSettings.DbServerType;
      IDB.ObtainConnectionString(
          m_dbSettings.User,
          m_dbSettings.Password,
          GetGeneralDBNameForEngine(m_dbSettings.DbServerType),
          (int)m_dbSettings.DbAuthentificationSystem,
          m_dbSettings.ServerAddress,
          m_dbSettings.EncryptConnection,
          m_dbSettings.AcceptAnyCertificate);

      bool bRes;
      // Recorded before the connection string switches, because it decides below whether a failed
      // second test returns false or throws.
      bool generalInfoTested = TestConnection();
      IDB.ObtainConnectionString(
          m_dbSettings.User,
          m_dbSettings.Password,
          m_dbSettings.Database,
          (int)m_dbSettings.DbAuthentificationSystem,
          m_dbSettings.ServerAddress,
          m_dbSettings.EncryptConnection,
          m_dbSettings.AcceptAnyCertificate);
      bRes = TestConnection();
      if (!bRes)
      {
        if (IDB.Err.Code == "6" && IDB.CurrentServer != ServerType.SQLite && generalInfoTested)
        {
          bRes = false;
        }
        else
        {
          throw new DatabaseConnectionErrorException(IDB.Err.Description);
        }
      }
      return bRes;
    }

    /// <summary>
    /// Catalog to connect to while the target database may not exist yet; SQLite and any other
    /// engine get null.
    /// </summary>
    public string GetGeneralDBNameForEngine(ServerType engine)
    {
      switch (engine)
      {
        case ServerType.MySql:
          return "mysql";
        case ServerType.SqlServer:
          // MASTER is the name of the Sql Server catalog used to create new DB.
          return "master";
        case ServerType.PostgreSQL:
          // POSTGRES is the default database if it's not specified.
          return "postgres";
        default:
          return null;
      }
    }

    /// <summary>
    /// Connects through the general catalog to run CREATE DATABASE, then switches the connection
    /// string back to the configured database before creating schemas, so the schemas are created
    /// in the new database.
    /// </summary>
    protected void CreateDatabase()
    {
      IDB.ObtainConnectionString(
          m_dbSettings.User,
          m_dbSettings.Password,
          GetGeneralDBNameForEngine(m_dbSettings.DbServerType),
          (int)m_dbSettings.DbAuthentificationSystem,
          m_dbSettings.ServerAddress,
          m_dbSettings.EncryptConnection,
          m_dbSettings.AcceptAnyCertificate);
      // Names containing a hyphen are lowercased and double-quoted, e.g. Main-DB becomes "main-db"
      // with quotes; other names are used unchanged and unquoted.
      string databaseName = m_dbSettings.Database.Contains('-')
                          ? "\"" + m_dbSettings.Database.ToLower() + "\""
                          : m_dbSettings.Database;
      bool bRes = IDB.NonQuery("CREATE DATABASE " + databaseName);
      // Switched back even when CREATE DATABASE failed, so IDB is left on the configured database
      // in both cases.
      IDB.ObtainConnectionString(
          m_dbSettings.User,
          m_dbSettings.Password,
          m_dbSettings.Database,
          (int)m_dbSettings.DbAuthentificationSystem,
          m_dbSettings.ServerAddress,
          m_dbSettings.EncryptConnection,
          m_dbSettings.AcceptAnyCertificate);
      if (bRes)
      {
        bRes = CreateArchivableSchemas();
      }

      if (!bRes)
      {
        throw new DatabaseConnectionErrorException(IDB.Err.Description);
      }
    }

    /// <summary>
    /// Gathers the schema names of all tables archivable for Enterprise, drops nulls and
    /// duplicates, and creates them in order, stopping at the first failure; with no schemas it
    /// returns true.
    /// </summary>
    public bool CreateArchivableSchemas()
    {
      List<string> schemas = m_dbManager.AllTables()
                                       .Where(t => t.IsArchivable(SoftwareType.Enterprise))
                                       .SelectMany(t => t.GetTableSchemas(SoftwareType.Enterprise))
                                       .Where(schema => schema != null)
                                       .Distinct()
                                       .ToList();
      bool bRes = true;
      for (int i = 0; bRes && i < schemas.Count; i++)
      {
        string schema = schemas[i];
        bRes = CreateSchema(schema);
      }
      return bRes;
    }

    private bool CreateSchema(string schema)
    {
      // IF NOT EXISTS lets this run against a database where the schema is already present without
      // failing.
      return IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema);
    }

    /// <summary>
    /// DatabaseExists may itself throw; when it returns false the database and system tables are
    /// created before the company, and a null companyConfig only ensures the database.
    /// </summary>
    public void GenerateDatabase(bool overrideCreation, CompanyConfiguration companyConfig)
    {
      if (!DatabaseExists())
      {
        CreateDatabase();
        CreateSystemTables();
      }
      if (companyConfig != null)
      {
        CreateCompanyInternal(overrideCreation, companyConfig);
      }
    }

    /// <summary>
    /// Only Time, Phone and Enterprise software types are handled; any other throws
    /// ArgumentOutOfRangeException. Because the transaction is passed in, CreateCompany returns
    /// false instead of committing or throwing, leaving rollback and the exception to this method.
    /// </summary>
    private void CreateCompanyInternal(bool overrideCreation, CompanyConfiguration companyConfig)
    {
      bool bRes;
      switch (ConditionalBehaviours.Software)
      {
        case SoftwareType.Time:
        case SoftwareType.Phone:
        case SoftwareType.Enterprise:
          IDB ieTransaction = IDB.Create();
          bRes = CreateCompany(overrideCreation, companyConfig, ieTransaction) && !ieTransaction.HasErrors;
          if (bRes)
          {
            bRes = m_dbManager.SaveCompanyConfiguration(companyConfig, ieTransaction) || !ieTransaction.HasErrors;
          }
          if (bRes)
          {
            bRes = ieTransaction.CommitTransaction();
          }
          // Failure rolls back and throws.
          if (!bRes)
          {
            ieTransaction.RollbackTransaction();
            throw new DatabaseConnectionErrorException(IDB.Err.Description);
          }
          break;
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Same flow as the single-company overload, but hands the whole list to CreateCompanies, which
    /// uses one transaction for all of them.
    /// </summary>
    public void GenerateDatabase(bool overrideCreation, List<CompanyConfiguration> companiesConfig)
    {
      if (!DatabaseExists())
      {
        CreateDatabase();
        CreateSystemTables();
      }
      if (companiesConfig != null)
      {
        CreateCompanies(overrideCreation, companiesConfig);
      }
    }

    public void GenerateDatabase(List<string> companies = null)
    {
      GenerateDatabase(companies, false);
    }

    /// <summary>
    /// Each id becomes a CompanyConfiguration with a null first argument; a null list skips company
    /// creation, while a list of "01" and "02" creates those two companies unless they already
    /// exist.
    /// </summary>
    public void GenerateDatabase(List<string> companies = null, bool overrideCreation = false)
    {
      List<CompanyConfiguration> companiesConfig = companies != null ? companies.Select(c => new CompanyConfiguration(null, c))
                                                                                .ToList()
                                                                     : null;
      GenerateDatabase(overrideCreation, companiesConfig);
    }

    /// <summary>
    /// An existing "users" table is taken as the sign that the system tables are present, so they
    /// are created only when it is missing.
    /// </summary>
    protected void CreateSystemTables()
    {
      bool bRes = true;
      if (!IDB.TableExists("users"))
      {
        bRes = m_dbManager.CreateSystemTables();
      }
      if (!bRes)
      {
        throw new DatabaseConnectionErrorException(IDB.Err.Description);
      }
    }

    /// <summary>
    /// Existing companies are loaded once; each config whose id is new, or every config when
    /// overrideCreation is true, goes through CreateCompany on one shared transaction. The first
    /// failure ends the loop, rolls back everything done in that transaction and throws.
    /// </summary>
    protected virtual void CreateCompanies(bool overrideCreation, List<CompanyConfiguration> companiesConfig)
    {
      bool bRes = true;
      IDB transaction = IDB.Create();
      List<string> companies = m_dbManager.LoadCompanies();
      for (int i = 0; i < companiesConfig.Count && bRes; i++)
      {
        CompanyConfiguration config = companiesConfig.ElementAt(i);
        string companyId = config.CompanyId;
        if (overrideCreation || !companies.Contains(companyId))
        {
          bRes = CreateCompany(overrideCreation, config, transaction);
        }
      }
      if (bRes)
      {
        transaction.CommitTransaction();
      }
      else
      {
        transaction.RollbackTransaction();
        throw new DatabaseConnectionErrorException(IDB.Err.Description);
      }
    }

    /// <summary>
    /// With no transaction passed, opens its own, commits on success, and on failure rolls back and
    /// throws; with a caller's transaction it never commits or rolls back and only returns true or
    /// false. An existing company is left untouched unless overrideCreation is set, and the result
    /// is then true.
    /// </summary>
    protected virtual bool CreateCompany(bool overrideCreation, CompanyConfiguration companyConfig, IDB transaction = null)
    {
      bool bRes = true;
      bool externalTransaction = transaction != null;
      transaction = externalTransaction ? transaction : IDB.Create();
      List<string> companies = m_dbManager.LoadCompanies();
      string companyId = companyConfig.CompanyId;
      if (overrideCreation || !companies.Contains(companyId))
      {
        // Each step runs only if all previous ones succeeded: tables, stored procedures, scripts,
        // calendar, then punch settings.
        bRes = m_dbManager.CreateTables(companyId, transaction);
        if (bRes)
        {
          bRes = m_dbManager.CreateStoredProcedures(companyId, transaction);
        }
        if (bRes)
        {
          bRes = m_dbManager.CreateScripts(companyId, transaction);
        }
        if (bRes)
        {
          bRes = SaveCalendar(companyId, transaction);
        }
        if (bRes)
        {
          bRes = SavePunchSettings(companyId, transaction);
        }
        // A failed step drops the company through DeleteCompanyFromDb, which uses its own
        // transaction; an exception from it is swallowed and bRes stays false.
        if (!bRes)
        {
          try
          {
            DeleteCompanyFromDb(companyId);
          }
          catch
          {
            bRes = false;
          }
        }
        // Attendance periods are written after the cleanup check, so a failure here does not lead
        // to DeleteCompanyFromDb.
        if (bRes)
        {
          bRes = SaveAttendancePeriods(companyId, transaction);
        }
      }
      if (bRes)
      {
        if (!externalTransaction)
        {
          transaction.CommitTransaction();
        }
        else
        {
          return true;
        }
      }
      else
      {
        if (!externalTransaction) //Not our problem if the transaction wasn't created by us
        {
          transaction.RollbackTransaction();
          throw new DatabaseConnectionErrorException(IDB.Err.Description);
        }
        return false;
      }

      return true;
    }

    /// <summary>
    /// Replaces every row of PERIODOS_PRESENCIA plus code with twelve month periods: Mes as two
    /// digits, Desde and Hasta as MMdd. Leap year 2000 gives February its 29th, so i = 2 yields
    /// "02", "0201", "0229". Stops at the first failed delete or save.
    /// </summary>
    protected bool SaveAttendancePeriods(string code, IDB transaction)
    {
      bool bRes;

      string[] fields = new string[] { "Mes", "Desde", "Hasta" };
      string[] values;
      string table = "PERIODOS_PRESENCIA" + code;
      const int yearIrrelevant = 2000;

      bRes = transaction.TransactionDelete(table);

      for (int i = 1; bRes && i < 13; i++)
      {
        string from = Utils.Conversor.DateToString(new System.DateTime(yearIrrelevant,
                                                                       i,
                                                                       1), "MMdd");
        string to = Utils.Conversor.DateToString(new System.DateTime(yearIrrelevant,
                                                                     i,
                                                                     System.DateTime.DaysInMonth(yearIrrelevant,
                                                                                                 i)), "MMdd");
        values = new[] { i.ToString().PadLeft(2, '0'), from, to };
        bRes = transaction.TransactionSave(table, fields, values, false);
      }

      return bRes;
    }

    /// <summary>
    /// Writes the same rows as the IDB overload, but through TELVORIA's TransactionSave without the
    /// extra false argument.
    /// </summary>
    protected bool SaveAttendancePeriods(string code, TELVORIA transaction)
    {
      bool bRes;

      string[] fields = new string[] { "Mes", "Desde", "Hasta" };
      string[] values;
      string table = "PERIODOS_PRESENCIA" + code;
      const int yearIrrelevant = 2000;

      bRes = transaction.TransactionDelete(table);

      for (int i = 1; bRes && i < 13; i++)
      {
        string from = Utils.Conversor.DateToString(new System.DateTime(yearIrrelevant,
                                                                       i,
                                                                       1), "MMdd");
        string to = Utils.Conversor.DateToString(new System.DateTime(yearIrrelevant,
                                                                     i,
                                                                     System.DateTime.DaysInMonth(yearIrrelevant,
                                                                                                 i)), "MMdd");
        values = new[] { i.ToString().PadLeft(2, '0'), from, to };
        bRes = transaction.TransactionSave(table, fields, values);
      }

      return bRes;
    }

    /// <summary>
    /// Writes one public row per day of the current year to CALENDARIO plus code, each with the
    /// calendar id '0' repeated CodeLengths.CalendarId times, the day type from SetDayType, and
    /// empty variant, incidence, schedule and notes; stops at the first failed save.
    /// </summary>
    protected virtual bool SaveCalendar(string code, IDB transaction)
    {
      bool bRes = true;

      // Inicializar fechas públicas
      string[] fields = new string[] { "IdCalendario", "Fecha", "Publico", "IdTipoDia", "IdVariante", "IdIncidencia", "IdHorario", "Observaciones" };
      string[] values;
      DateTimeRange workYear = DateTimeRange.FromYear(System.DateTime.Today.Year);
      List<System.DateTime> dates = workYear.DatesAsc.ToList();
      for (int i = 0; bRes && i < dates.Count; i++)
      {
        System.DateTime date = dates[i];
        values = new string[] { string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'), date.ToDatabaseString(),
                                "1", SetDayType(date.DayOfWeek), string.Empty, string.Empty, string.Empty, string.Empty };
        bRes = transaction.TransactionSave("CALENDARIO" + code, fields, values, false);
      }

      return bRes;
    }

    protected bool SaveCalendar(string code, TELVORIA transaction)
    {
      bool bRes = true;

      // Inicializar fechas públicas
      string[] fields = new string[] { "IdCalendario", "Fecha", "Publico", "IdTipoDia", "IdVariante", "IdIncidencia", "IdHorario", "Observaciones" };
      string[] values;
      // Walks 1 January to 31 December inclusive one day at a time, so a leap year gives 366 rows.
      System.DateTime date = new System.DateTime(System.DateTime.Today.Year, 1, 1);
      while (bRes && date <= new System.DateTime(System.DateTime.Today.Year, 12, 31))
      {
        values = new string[] { string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'), date.ToDatabaseString(),
                                "1", SetDayType(date.DayOfWeek), string.Empty, string.Empty, string.Empty, string.Empty };
        bRes = transaction.TransactionSave("CALENDARIO" + code, fields, values);
        date = date.AddDays(1);
      }

      return bRes;
    }

    /// <summary>
    /// Stores the ALDENOR default punch settings, their keys in lower case as those defaults write them.
    /// </summary>
    protected bool SavePunchSettings(string code, IDB transaction)
    {
      // The company column name comes from the PunchesSettings table mapping and is passed both to
      // the defaults and to SetConfiguration before saving.
      string companyField = m_dbManager.GetTable<PunchesSettings>().CompanyField;
      CommonData.Punches.PunchesSettingsInfo configuration = CommonData.Punches.PunchesSettingsInfo.DefaultsALDENOR(code, companyField);
      CommonData.Punches.PunchesSettingsInfo.SetConfiguration(configuration, companyField, true);

      return m_dbManager.SaveConfiguration<PunchesSettings>(configuration.Configuration, transaction);
    }

    protected bool SavePunchSettings(string code, TELVORIA transaction)
    {
      string companyField = m_dbManager.GetTable<PunchesSettings>().CompanyField;
      CommonData.Punches.PunchesSettingsInfo configuration = CommonData.Punches.PunchesSettingsInfo.DefaultsALDENOR(code, companyField);
      CommonData.Punches.PunchesSettingsInfo.SetConfiguration(configuration, companyField, true);

      // Unlike the IDB overload, this also passes the transaction's own DatabaseSettings to
      // SaveConfiguration.
      return m_dbManager.SaveConfiguration<PunchesSettings>(transaction.DatabaseSettings, configuration.Configuration, transaction);
    }

    /// <summary>
    /// Maps Saturday to "3", Sunday to "4" and every other weekday to "1"; SaveCalendar stores the
    /// result as IdTipoDia.
    /// </summary>
    protected string SetDayType(System.DayOfWeek day)
    {
      switch (day)
      {
        case System.DayOfWeek.Saturday:
          return "3";
        case System.DayOfWeek.Sunday:
          return "4";
        default:
          return "1";
      }
    }

    /// <summary>
    /// Drops the company's tables and removes its rows from the system tables in a separate
    /// transaction, and throws on failure.
    /// </summary>
    public virtual void DeleteCompanyFromDb(string companyId)
    {
      IDB iDatabase = IDB.Create();
      if (!m_dbManager.DropTables(companyId, iDatabase, true))
      {
        iDatabase.RollbackTransaction();
        throw new DatabaseConnectionErrorException(IDB.Err.Description);
      }
      iDatabase.CommitTransaction();
    }
  }
}
