/*
 * Abstract manager for a database's table definitions, split into per-company tables and system
 * tables that a subclass registers in AddTables1_0 while the base constructor runs. It reads
 * company codes and settings from the table GetCompanyTable returns, which comes in two layouts:
 * one row per company with a column per setting, or one name/value row per setting. It creates,
 * drops and version-upgrades tables inside TELVORIA transactions; company tables get the company
 * id appended to their name, and system tables get an empty suffix. Upgrades run either
 * synchronously or on a BackgroundWorker that raises the progress and finished events.
 */
using CommonData.Class;
using DB;
using DB.Clases;
using DB.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using static DB.Clases.VersionableExtensions;

namespace BD
{
    public abstract class NSDbManagerBase : IVersionable
    {
        /// <summary>
        /// Passed to TELVORIAProvider each time a transaction is opened.
        /// </summary>
        protected string m_dbId;
        /// <summary>
        /// Company tables, created once per company. System tables are kept apart and use an empty
        /// company id.
        /// </summary>
        protected List<NSDbTable> m_tables;
        protected List<NSDbTable> m_systemTables;

        protected string m_applicationName;

        /// <summary>
        /// Set only while an asynchronous UpdateVersion is running. LaunchCompanyTablesUpdate
        /// reports progress through it, so synchronous calls raise no progress events while it is
        /// null.
        /// </summary>
        protected BackgroundWorker m_bw;

        protected string m_centerLabel;
        protected string m_departmentLabel;

        public event UpdateDatabaseProgressHandler UpdateDatabaseProgress;
        public event UpdateDatabaseFinishedHandler UpdateDatabaseFinished;

        private bool m_ignoreDefaults;

        public abstract NSDbTable GetCompanyTable();

        /// <summary>
        /// Both lists must exist before AddTables1_0 runs. The override executes before the derived
        /// constructor body, so it cannot rely on fields that the derived constructor sets.
        /// </summary>
        public NSDbManagerBase(string dbId)
        {
            m_dbId = dbId;

            m_systemTables = new List<NSDbTable>();
            m_tables = new List<NSDbTable>();

            AddTables1_0();
        }

        protected abstract void AddTables1_0();

        /// <summary>
        /// Does nothing here, and no method in this class calls it.
        /// </summary>
        protected virtual void AddTableToProperCollection(NSDbTable table)
        {

        }

        /// <summary>
        /// Returns each distinct Codigo in the company table. The reader is closed only after every
        /// row has been read.
        /// </summary>
        public List<string> LoadCompanies(DbSettings settings)
        {
            IDB dbread;
            List<string> ret = new List<string>();

            string tableName = GetCompanyTable().TableName;

            dbread = IDB.Create("SELECT DISTINCT(Codigo) FROM " + tableName);
            while (dbread.Read())
                ret.Add(dbread.GetString("Codigo"));
            dbread.CloseReader();

            return ret;
        }

        /// <summary>
        /// Builds one CompanyConfiguration per company code, optionally filtered to a single code.
        /// The transaction is opened before the branch, and each branch disposes it through its
        /// using block.
        /// </summary>
        public List<CompanyConfiguration> GetCompaniesConfiguration(string code = null)
        {
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, IsolationLevel.Snapshot, false, true, "GetCompaniesConfiguration");
            var companies = new List<CompanyConfiguration>();

            NSDbTable company = GetCompanyTable();
            // The presence of UltimaVersion selects the layout. If it exists, each row is a
            // company and every column becomes a setting. Otherwise each row is a single
            // Nombre/Valor/Descripcion setting.
            if (company.HasColumn("UltimaVersion"))
            {
                using (transaction)
                {
                    // Single quotes are doubled so the code stays inside the SQL string literal.
                    string wh = !string.IsNullOrEmpty(code) ? " WHERE Codigo = '" + code.Replace("'", "''") + "'" : string.Empty;
                    transaction.Query("SELECT * FROM " + company.TableName + wh + " ORDER BY Codigo");
                    while (transaction.Read())
                    {
                        List<BaseConfiguration> config = new List<BaseConfiguration>();

                        for (int i = 0; i < transaction.FieldCount; i++)
                        {
                            string name = transaction.GetFieldName(i);
                            // Reads the raw value by index, so each value stays paired with the
                            // field name from the same index.
                            object value = transaction.m_dr[i];

                            var setting = BaseConfiguration.Create(name, value);
                            config.Add(setting);
                        }

                        var companyConfig = new CompanyConfiguration(null, transaction.GetString("Codigo"), config);
                        companies.Add(companyConfig);
                    }
                }
            }
            else
            {
                List<BaseConfiguration> currentconfig = new List<BaseConfiguration>();

                using (transaction)
                {
                    string wh = !string.IsNullOrEmpty(code) ? " WHERE Codigo = '" + code.Replace("'", "''") + "'" : string.Empty;
                    transaction.Query("SELECT * FROM " + company.TableName + wh + " ORDER BY Codigo");
                    // Stays null when no rows match. In that case the final flush is skipped and
                    // an empty list is returned.
                    string currentCode = null;
                    while (transaction.Read())
                    {
                        string rowCompCode = transaction.GetString("Codigo");
                        currentCode = string.IsNullOrEmpty(currentCode) ? rowCompCode : currentCode;

                        string confName = transaction.GetString("Nombre");
                        object value = transaction.GetData("Valor");
                        string description = transaction.GetString("Descripcion");

                        var setting = BaseConfiguration.Create(confName, value, description);

                        // A change of code closes the previous company and starts a new list with
                        // this row's setting. Rows A/x, A/y, B/z produce A:[x,y] and B:[z]. This
                        // depends on ORDER BY Codigo keeping each code's rows together.
                        if (!rowCompCode.Equals(currentCode))
                        {
                            var companyConfig = new CompanyConfiguration(null, currentCode, currentconfig);
                            companies.Add(companyConfig);
                            currentconfig = new List<BaseConfiguration>() { setting };
                            currentCode = rowCompCode;
                        }
                        else
                        {
                            currentconfig.Add(setting);
                        }
                    }

                    // Adds the last company, which no later code change could close.
                    if (currentCode != null)
                        companies.Add(new CompanyConfiguration(null, currentCode, currentconfig));
                }
            }

            return companies;
        }

        /// <summary>
        /// SingleOrDefault gives null when no company matches and throws if the query yields more
        /// than one configuration.
        /// </summary>
        public BaseConfigurationCollection GetCompanyConfiguration(string code)
        {
            var com = GetCompaniesConfiguration(code).SingleOrDefault();
            return com;
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when there are no companies. Otherwise every code
        /// maps to its own fresh list of all groups. The codes come from DISTINCT, so Add meets no
        /// duplicate key.
        /// </summary>
        public Dictionary<string, List<DbGroup>> LoadAllTables(DbSettings settings)
        {
            Dictionary<string, List<DbGroup>> ret = new Dictionary<string, List<DbGroup>>();
            List<string> companies = LoadCompanies(settings);
            if (companies.Count == 0)
                return null;

            for (int i = 0; i < companies.Count; i++)
                ret.Add(companies[i], GetAllDependencies());

            return ret;
        }

        /// <summary>
        /// Only non-obsolete tables are returned. For DbGroup.System the result is taken from
        /// m_systemTables instead of m_tables.
        /// </summary>
        public NSDbTable[] GetTablesByGroup(DbGroup dbgroup)
        {
            NSDbTable[] result = m_tables.Where(table => table.DatabaseGroup == dbgroup && !table.IsObsolete).ToArray();
            if (dbgroup == DbGroup.System)
                result = m_systemTables.Where(table => table.DatabaseGroup == dbgroup && !table.IsObsolete).ToArray();

            return result;
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller affect this manager.
        /// </summary>
        public List<NSDbTable> GetAllTables()
        {
            return m_tables;
        }

        /// <summary>
        /// Dependecies insert order
        /// Required groups to export T, should be loaded too
        /// </summary>
        public List<DbGroup> GetDependenciesByGroup(DbGroup group)
        {
            // Recursive: the group comes first, followed by the groups it needs. Workdays gives
            // [Workdays, Events, Payroll]. Employees gives [Employees, Department, Center,
            // Workdays, Events, Payroll, Calendars, Profiles]. Employees adds Calendars and
            // Profiles directly because those two recurse back into Employees; recursing into them
            // instead would never end. Entries can repeat, for example for Petitions through both
            // branches.
            List<DbGroup> dependencies = new List<DbGroup>();
            switch (group)
            {
                case DbGroup.AttendancePunches:
                case DbGroup.AccessPunches:
                case DbGroup.Closure:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Employees)).ToList();
                    break;
                // Calendars and Profiles return Employees' list, which does not contain the
                // requested group at its head.
                case DbGroup.Calendars: return GetDependenciesByGroup(DbGroup.Employees);
                case DbGroup.Employees:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Department)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Center)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Workdays)).ToList();
                    dependencies.Add(DbGroup.Calendars);
                    dependencies.Add(DbGroup.Profiles);
                    break;
                case DbGroup.Petitions:
                case DbGroup.Logs:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Employees)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.System)).ToList();
                    break;
                case DbGroup.Center:
                case DbGroup.Department:
                case DbGroup.Events:
                case DbGroup.ReportTemplates:
                case DbGroup.Terminals:
                case DbGroup.Payroll:
                case DbGroup.Visitors:
                case DbGroup.System:
                    dependencies.Add(group);
                    break;
                case DbGroup.Workdays:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Events)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.Payroll)).ToList();
                    break;
                case DbGroup.Profiles: return GetDependenciesByGroup(DbGroup.Employees);
                case DbGroup.AttendancePhotos:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroup(DbGroup.AttendancePunches)).ToList();
                    break;
                // Null for any group this switch does not list.
                default: return null;
            }
            return dependencies;
        }

        /// <summary>
        /// Dependecies load order
        /// Required groups to del, should be not loaded
        /// </summary>
        public List<DbGroup> GetDependenciesByGroupToDel(DbGroup group)
        {
            // The inverse direction: the group followed by every group built on it. Payroll gives
            // [Payroll, Workdays, Employees, Profiles, AttendancePunches, AttendancePhotos,
            // AccessPunches, Petitions, Logs, Closure]. Employees adds Profiles directly and
            // Events adds Calendars directly, because those two recurse into Employees.
            List<DbGroup> dependencies = new List<DbGroup>();
            switch (group)
            {
                case DbGroup.AccessPunches:
                case DbGroup.ReportTemplates:
                case DbGroup.Terminals:
                case DbGroup.Closure:
                case DbGroup.Petitions:
                case DbGroup.Visitors:
                case DbGroup.Logs:
                case DbGroup.AttendancePhotos:
                    dependencies.Add(group);
                    break;
                case DbGroup.Center:
                case DbGroup.Department:
                case DbGroup.Calendars:
                case DbGroup.Workdays:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Employees)).ToList();
                    break;
                case DbGroup.Employees:
                    dependencies.Add(group);
                    dependencies.Add(DbGroup.Profiles);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.AttendancePunches)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.AccessPunches)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Petitions)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Logs)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Closure)).ToList();
                    break;
                case DbGroup.Events:
                    dependencies.Add(group);
                    dependencies.Add(DbGroup.Calendars);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Workdays)).ToList();
                    break;
                case DbGroup.Payroll:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Workdays)).ToList();
                    break;
                case DbGroup.Profiles: return GetDependenciesByGroupToDel(DbGroup.Employees);
                case DbGroup.System:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Petitions)).ToList();
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.Logs)).ToList();
                    break;
                case DbGroup.AttendancePunches:
                    dependencies.Add(group);
                    dependencies = dependencies.Concat(GetDependenciesByGroupToDel(DbGroup.AttendancePhotos)).ToList();
                    break;
                default: return null;
            }
            return dependencies;
        }

        /// <summary>
        /// Builds a new list on each call. It holds the same 18 groups that both dependency
        /// switches handle.
        /// </summary>
        public List<DbGroup> GetAllDependencies()
        {
            return new List<DbGroup>() { DbGroup.AccessPunches, DbGroup.AttendancePunches, DbGroup.Calendars, DbGroup.Center, DbGroup.Closure,
            DbGroup.Department, DbGroup.Employees, DbGroup.Events, DbGroup.Logs, DbGroup.Petitions, DbGroup.Payroll, DbGroup.Profiles,
            DbGroup.ReportTemplates, DbGroup.System, DbGroup.Terminals, DbGroup.Visitors, DbGroup.Workdays, DbGroup.AttendancePhotos};
        }

        /// <summary>
        /// The empty company id makes the table names unsuffixed. Tables that already exist are
        /// skipped, so repeated calls create only the missing ones.
        /// </summary>
        public bool CreateSystemTables()
        {
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, IsolationLevel.Snapshot, false, true, "CreateSystemTables");
            bool ok = true;
            // Every missing table is created even after one failure, and any failure leads to
            // rollback.
            for (int i = 0; i < m_systemTables.Count; i++)
            {
                NSDbTable table = m_systemTables[i];
                if (!transaction.TransactionTableExists(table.TableName))
                    ok = table.CreateTable(string.Empty, transaction) && ok;
            }

            // The commit result becomes the return value.
            if (ok)
                ok = transaction.CommitTransaction();
            else
                transaction.RollbackTransaction();

            return ok;
        }

        /// <summary>
        /// Stops at the first failure and skips obsolete tables. The caller owns the transaction
        /// and must commit or roll it back.
        /// </summary>
        public bool CreateTables(string companyId, TELVORIA transaction)
        {
            bool ok = true;
            for (int i = 0; ok && i < m_tables.Count; i++)
            {
                NSDbTable table = m_tables[i];
                if (table.IsObsolete)
                    continue;

                ok = table.CreateTable(companyId, transaction);
            }
            return ok;
        }

        /// <summary>
        /// An obsolete table is still created when VersionUpperThan on its ObsoletedInVersion holds
        /// against version. The same filter is used by the group variant and both delete variants,
        /// so drops mirror creates.
        /// </summary>
        public bool CreateTablesFromVersion(string companyId, TELVORIA transaction, double version)
        {
            bool ok = true;
            for (int i = 0; ok && i < m_tables.Count; i++)
            {
                NSDbTable table = m_tables[i];
                if (table.IsObsolete && !table.VersionUpperThan(ObsoletedInVersionSelector, version))
                    continue;

                ok = table.CreateFromVersionTable(companyId, version, true, transaction);
            }
            return ok;
        }

        public bool CreateGroupTablesFromVersion(string companyId, DbGroup dbGroup, TELVORIA transaction, double version)
        {
            bool ok = true;
            // Filters m_tables only, so system tables are never included here.
            var tables = m_tables.Where(t => t.DatabaseGroup == dbGroup).ToList();
            for (int i = 0; ok && i < tables.Count; i++)
            {
                NSDbTable table = tables[i];
                if (table.IsObsolete && !table.VersionUpperThan(ObsoletedInVersionSelector, version))
                    continue;

                ok = table.CreateFromVersionTable(companyId, version, true, transaction);
            }
            return ok;
        }

        public bool DeleteTablesFromVersion(string companyId, TELVORIA transaction, double version)
        {
            bool ok = true;
            for (int i = 0; ok && i < m_tables.Count; i++)
            {
                NSDbTable table = m_tables[i];
                if (table.IsObsolete && !table.VersionUpperThan(ObsoletedInVersionSelector, version))
                    continue;

                ok = table.DropTable(companyId, transaction);
            }
            return ok;
        }

        public bool DeleteGroupTablesFromVersion(string companyId, DbGroup dbGroup, TELVORIA transaction, double version)
        {
            bool ok = true;
            var tables = m_tables.Where(t => t.DatabaseGroup == dbGroup).ToList();
            for (int i = 0; ok && i < tables.Count; i++)
            {
                NSDbTable table = tables[i];
                if (table.IsObsolete && !table.VersionUpperThan(ObsoletedInVersionSelector, version))
                    continue;

                ok = table.DropTable(companyId, transaction);
            }
            return ok;
        }

        /// <summary>
        /// The complement of the filter above: only obsolete tables that pass the
        /// ObsoletedInVersion check are created, and non-obsolete tables are left untouched.
        /// </summary>
        public bool CreateObsoletedTables(string companyId, TELVORIA transaction, double version)
        {
            bool ok = true;
            for (int i = 0; ok && i < m_tables.Count; i++)
            {
                NSDbTable table = m_tables[i];
                if (table.IsObsolete && table.VersionUpperThan(ObsoletedInVersionSelector, version))
                    ok = table.CreateTable(companyId, transaction);
            }
            return ok;
        }

        /// <summary>
        /// Tries to drop every table, obsolete ones included, and keeps going after a failure.
        /// </summary>
        public bool DropTables(string companyId, TELVORIA transaction)
        {
            bool ok = true;
            for (int i = 0; i < m_tables.Count; i++)
                ok = m_tables[i].DropTable(companyId, transaction);
            return ok;
        }

        public bool DropTables(string companyId, TELVORIA transaction, List<NSDbTable> listDbTable)
        {
            bool ok = true;
            for (int i = 0; i < listDbTable.Count; i++)
                ok = listDbTable[i].DropTable(companyId, transaction);
            return ok;
        }

        public bool DropTable(string companyId, TELVORIA transaction, NSDbTable table)
        {
            return table.DropTable(companyId, transaction);
        }

        /// <summary>
        /// A null companyId selects the system-table upgrade. Any other value upgrades that
        /// company's tables.
        /// </summary>
        public bool UpdateVersionSynchronous(string companyId, double currentVersion)
        {
            bool ok;
            if (companyId == null)
                ok = LaunchSystemTablesUpdate(currentVersion);
            else
                ok = LaunchCompanyTablesUpdate(companyId, currentVersion);

            return ok;
        }

        /// <summary>
        /// Each call replaces m_bw with a new worker. The arguments object carries the same choice
        /// as UpdateVersionSynchronous, where a null company means the system tables.
        /// </summary>
        public void UpdateVersion(string companyId, double currentVersion)
        {
            m_bw = new BackgroundWorker();
            m_bw.WorkerReportsProgress = true;
            m_bw.DoWork += new DoWorkEventHandler(m_bw_DoWork);
            m_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bw_RunWorkerCompleted);
            m_bw.ProgressChanged += new ProgressChangedEventHandler(m_bw_ProgressChanged);
            m_bw.RunWorkerAsync(new UpdateTableArguments { CurrentVersion = currentVersion, CompanyId = companyId });
        }

        /// <summary>
        /// Failure raises an exception, so when the method returns, the result is true.
        /// </summary>
        public bool UpdateSystemTables(double currentVersion)
        {
            bool ok = LaunchSystemTablesUpdate(currentVersion);
            if (!ok)
                throw new DatabaseConnectionErrorException("Error updating system tables");
            return ok;
        }

        /// <summary>
        /// Only tables passing the CurrentVersionSelector check are touched. An existing table has
        /// its primary key dropped before its column changes and rebuilt afterwards. A table that
        /// is new since currentVersion is created only if absent; otherwise its new columns are
        /// added. Everything runs in one transaction.
        /// </summary>
        protected bool LaunchSystemTablesUpdate(double currentVersion)
        {
            bool ok = true;
            NSDbTable[] tablesToUpdate = m_systemTables.Where(table => table.VersionUpperThan(CurrentVersionSelector, currentVersion)).ToArray();
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, IsolationLevel.Snapshot, false, true, "LaunchSystemTablesUpdate");

            for (int i = 0; i < tablesToUpdate.Length && ok; i++)
            {
                NSDbTable table = tablesToUpdate[i];
                bool tableExists = transaction.TransactionTableExists(table.TableName);
                if (tableExists)
                    ok = table.DropPrimaryKey(string.Empty, transaction, currentVersion);

                if (ok)
                {
                    if (table.VersionUpperThan(CreationVersionSelector, currentVersion))
                    {
                        if (!tableExists)
                            ok = table.CreateTable(string.Empty, transaction);
                    }
                    else
                        ok = table.AddColumns(string.Empty, transaction, currentVersion);
                }

                if (ok && tableExists)
                    ok = table.RebuildPrimaryKey(string.Empty, transaction, currentVersion);
            }

            // Columns are dropped in a second pass, after every table has received its new
            // columns.
            for (int i = 0; i < tablesToUpdate.Length && ok; i++)
            {
                NSDbTable table = tablesToUpdate[i];
                if (table.VersionLowerThan(CreationVersionSelector, currentVersion, true))
                    ok = table.DropColumns(string.Empty, transaction, currentVersion);
            }

            if (ok)
                ok = transaction.CommitTransaction();

            // Also runs when the commit itself fails.
            if (!ok)
                transaction.RollbackTransaction();

            transaction = null;

            return ok;
        }

        /// <summary>
        /// Order matters: renames first, then per-table structure changes, then every UpdateMethod,
        /// then column drops, then drops of obsolete tables, then the stored version, then the
        /// commit. Returns false without touching anything if there is no company table.
        /// </summary>
        protected virtual bool LaunchCompanyTablesUpdate(string companyId, double currentVersion)
        {
            NSDbTable companyTable = GetCompanyTable();
            if (companyTable == null)
                return false;

            bool ok = true;
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, IsolationLevel.Snapshot, false, true, "LaunchCompanyTablesUpdate");

            NSDbTable[] tablesToUpdateName = m_tables.Where(table => table.VersionUpperThan(NameVersionSelector, currentVersion)).ToArray();
            for (int i = 0; i < tablesToUpdateName.Length && ok; i++)
                tablesToUpdateName[i].ChangeTableName(transaction, companyId, currentVersion);

            NSDbTable[] tablesToUpdate = m_tables.Where(table => table.VersionUpperThan(CurrentVersionSelector, currentVersion)).ToArray();
            for (int i = 0; i < tablesToUpdate.Length && ok; i++)
            {
                NSDbTable table = tablesToUpdate[i];
                // Company tables are stored as name plus company id; table "T" for company "07" is
                // "T07".
                bool tableExists = transaction.TransactionTableExists(table.TableName + companyId);
                if (tableExists)
                    ok = table.DropPrimaryKey(companyId, transaction, currentVersion);

                if (ok)
                {
                    if (table.VersionUpperThan(CreationVersionSelector, currentVersion))
                    {
                        if (!tableExists)
                        {
                            ok = table.CreateTable(companyId, transaction);
                            // InsertUpdateMethod runs only for a table created in this pass, right
                            // after its creation.
                            if (ok && table.InsertUpdateMethod != null)
                                ok = table.InsertUpdateMethod(companyId, transaction);
                        }
                    }
                    else
                        ok = table.AddColumns(companyId, transaction, currentVersion);
                }

                if (ok && tableExists)
                    ok = table.RebuildPrimaryKey(companyId, transaction, currentVersion);

                // This loop reports (count, i+1). The drop loop below reports (count*2, i*2+1), so
                // with 4 tables this loop shows 1–4 of 4 and the drop loop shows 1, 3, 5, 7 of 8.
                if (ok)
                    m_bw?.ReportProgress(0, new UpdateDatabaseProgressEventArgs(tablesToUpdate.Length, i + 1));
            }

            // Runs after all columns have been added and before any are dropped, so each
            // UpdateMethod sees both the old and the new columns.
            for (int i = 0; i < tablesToUpdate.Length && ok; i++)
            {
                NSDbTable table = tablesToUpdate[i];
                if (table.UpdateMethod != null)
                    ok = table.UpdateMethod(companyId, transaction);
            }

            for (int i = 0; i < tablesToUpdate.Length && ok; i++)
            {
                NSDbTable table = tablesToUpdate[i];
                if (table.VersionLowerThan(CreationVersionSelector, currentVersion, true))
                    ok = table.DropColumns(companyId, transaction, currentVersion);

                if (ok)
                    m_bw?.ReportProgress(0, new UpdateDatabaseProgressEventArgs(tablesToUpdate.Length * 2, (i * 2) + 1));
            }

            // Evaluated once when tablesToDrop is built and again before each drop, so existence
            // is re-checked right before the DROP.
            Func<NSDbTable, bool> ShouldDropTable = t => t.IsObsolete && t.VersionUpperThan(ObsoletedInVersionSelector, currentVersion) && transaction.TransactionTableExists(t.TableName + companyId);
            NSDbTable[] tablesToDrop = m_tables.Where(t => ShouldDropTable(t)).ToArray();
            for (int i = 0; ok && i < tablesToDrop.Length; i++)
            {
                NSDbTable table = tablesToDrop[i];
                if (ShouldDropTable(table))
                    ok = transaction.TransactionalNonQuery("DROP TABLE " + table.TableName + companyId);
            }
            // Stores the manager's highest CurrentVersion, not the currentVersion argument. "2.1"
            // becomes "2.100" and "3" becomes "3." and then "3.000". Strings already longer than
            // five characters are left unchanged.
            string tempLastVersionString = (LastVersionString.Contains(".") ? LastVersionString : LastVersionString + ".").PadRight(5, '0');
            string safeCompanyId = companyId?.Replace("'", "''");
            if (ok)
            {
                // Same layout test as GetCompaniesConfiguration. The wide layout writes the
                // UltimaVersion column; otherwise the Valor of the company's 'ultimaversion' row
                // is written.
                if (companyTable.HasColumn("UltimaVersion"))
                    ok = transaction.TransactionSave(companyTable.TableName, new string[] { "UltimaVersion" }, new string[] { tempLastVersionString }, "Codigo='" + safeCompanyId + "'");
                else
                    ok = transaction.TransactionSave(companyTable.TableName, new string[] { "Valor" }, new string[] { tempLastVersionString }, "Codigo='" + safeCompanyId + "' AND Nombre='ultimaversion'");
            }

            if (ok)
                ok = transaction.CommitTransaction();

            if (!ok)
                transaction.RollbackTransaction();

            transaction = null;

            return ok;
        }

        /// <summary>
        /// Raised with plain EventArgs whatever the outcome. The worker is then disposed so the
        /// next UpdateVersion starts fresh.
        /// </summary>
        private void m_bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (UpdateDatabaseFinished != null)
                UpdateDatabaseFinished(this, new EventArgs());
            if (m_bw != null)
            {
                m_bw.Dispose();
                m_bw = null;
            }
        }

        /// <summary>
        /// An exception thrown here is caught by BackgroundWorker and surfaces as the Error of the
        /// completed event args.
        /// </summary>
        private void m_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            bool ok;
            if (((UpdateTableArguments)e.Argument).CompanyId == null)
                ok = LaunchSystemTablesUpdate(((UpdateTableArguments)e.Argument).CurrentVersion);
            else
                ok = LaunchCompanyTablesUpdate(((UpdateTableArguments)e.Argument).CompanyId, ((UpdateTableArguments)e.Argument).CurrentVersion);
            if (!ok)
                throw new DatabaseConnectionErrorException("Error updating db");
        }

        /// <summary>
        /// The cast holds because the only ReportProgress calls pass
        /// UpdateDatabaseProgressEventArgs.
        /// </summary>
        private void m_bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (UpdateDatabaseProgress != null)
                UpdateDatabaseProgress(this, (UpdateDatabaseProgressEventArgs)e.UserState);
        }

        public List<NSDbTable> Tables
        {
            get
            {
                return m_tables;
            }
        }

        public List<NSDbTable> SystemTables
        {
            get
            {
                return m_systemTables;
            }
        }

        public double CurrentVersion
        {
            get
            {
                // Highest CurrentVersion across company and system tables.
                return m_tables.Concat(m_systemTables).MaxVersion(CurrentVersionSelector);
            }
            set
            { }
        }

        public string LastVersionString
        {
            get
            {
                // Replaces the decimal comma that cultures such as es-ES produce, for example
                // "2,5" becomes "2.5".
                return CurrentVersion.ToString().Replace(',', '.');
            }
        }

        public string ApplicationName
        {
            get
            {
                return m_applicationName;
            }
            set
            {
                m_applicationName = value;
            }
        }

        public bool IgnoreDefaults
        {
            get
            {
                return m_ignoreDefaults;
            }
            set
            {
                m_ignoreDefaults = value;
            }
        }
    }
}
