/*
 * Creates, drops and upgrades a database schema from the tables, stored procedures and scripts a
 * subclass registers, and reads and writes key/value configuration rows over IDB or TELVORIA
 * connections. The constructor runs the subclass hooks, then maps each table to its physical base
 * name in m_tableNames, which TryGetTableName later extends with the company code. An upgrade
 * captures rows from tables with an Adapt delegate, updates system tables, company tables,
 * procedures and scripts from the stored version, writes the captured rows back, then commits or
 * rolls back. UpdateDatabase runs this per company; UpdateVersion runs it on a BackgroundWorker
 * with progress events.
 */
#region Usings

#region System

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;


#endregion

#region BD


using CommonData.Class;

using Shared.Common;
using Shared.Exceptions;

using DB.Clases;
using DB.Exceptions;
using static DB.Clases.VersionableExtensions;
using DB;
using Newtonsoft.Json;

#endregion

#region ExtensionMethods

using ExtensionMethods;

#endregion

#endregion // Usings

namespace BD
{
    /// <summary>
    /// Subclasses must implement AddTables1_0 and may override the other hooks. The base
    /// constructor calls AddTables1_0, AddStoredProcedures and AddScripts before any subclass
    /// constructor body runs, so those overrides cannot depend on fields the subclass constructor
    /// assigns. Every name lookup depends on the table instances present when the constructor
    /// finishes, because m_tableNames is keyed by those instances.
    /// </summary>
    public abstract class DbManagerBase : IVersionable
    {
        #region Constantes
        /// <summary>
        /// Establece cual es el formato de la versión de LaneWin.
        /// </summary>
        public const string CurrentVersionFormat = "#0.000";

        #endregion

        #region Campos

        /// <summary>
        /// El tipo de software que genera la actualización o creación de las DB.
        /// </summary>
        protected SoftwareType m_softwareType;
        /// <summary>
        /// Una lista de las tablas globales para la actualización de la base de datos de LaneWin.
        /// </summary>
        protected List<DbTable> m_tables;

        /// <summary>
        /// Una lista de las tablas del sistema para la actualización de la base de datos de LaneWin.
        /// </summary>
        protected List<DbTable> m_systemTables;

        /// <summary>
        /// Una colección de las tablas y sus nombres para la actualización de la base de datos.
        /// </summary>
        protected ConcurrentDictionary<DbTable, string> m_tableNames;

        /// <summary>
        /// Las factorias que devolverán los StoredProcedures como objeto IStoredProcedure
        /// </summary>
        protected List<IStoredProcedureFactory> m_storedProcedureFactories;
        /// <summary>
        /// Las factorias que devolverán los Scripts como objeto IScript
        /// </summary>
        protected List<IScriptFactory> m_scriptFactories;

        /// <summary>
        /// la versión usada en el cliente a actualizar
        /// </summary>
        protected double? m_clientVersion;

        /// <summary>
        /// El nombre de la aplicación que se usará para mostrar mensajes por pantalla de una actualización.
        /// </summary>
        protected string m_applicationName;

        /// <summary>
        /// El objeto que se utiliza para actualizar las tablas de forma asíncrona.
        /// </summary>
        protected BackgroundWorker m_bw;

        /// <summary>
        /// El nombre que tiene el centro en el programa que se está actualizando.
        /// </summary>
        protected string m_centerLabel;
        /// <summary>
        /// El nombre que tiene el departamento en el programa que se está actualizando.
        /// </summary>
        protected string m_departmentLabel;

        /// <summary>
        /// Indica si no se desean insertar los datos por defecto
        /// </summary>
        protected bool m_ignoreDefaults;

        /// <summary>
        /// indica si siemreexiste la DB antes de actualizar
        /// </summary>
        protected bool m_existsDatabase=true;

        /// <summary>
        /// Los servidores en los que se gestionan los procedimientos almacenados y scripts.
        /// </summary>
        protected readonly ServerType[] m_storedProceduresAllowedServers = new[] { ServerType.SqlServer, ServerType.PostgreSQL };
        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa el administrador de base de datos para el software indicado.
        /// </summary>
        /// <param name="softwareType">
        /// El software que genera la actualización o creación de las DB.
        /// </param>
        /// <param name="existsDatabase">
        /// Indica si la base de datos existe antes de actualizar.
        /// </param>
        /// <param name="version">
        /// La versión usada en el cliente a actualizar.
        /// </param>
        protected DbManagerBase(SoftwareType softwareType, bool existsDatabase = true, double? version = null)
        {
            // The description of the software type becomes the caption of the error message box
            // that UpdateSystemTables shows.
            m_applicationName = softwareType.ToDescription();
            m_softwareType = softwareType;
            // m_existsDatabase has to be set before InitializeTableNames runs, since it decides
            // whether names are looked up in the database or taken straight from the definitions.
            m_existsDatabase = existsDatabase;
            // The collections are created before the three hooks because AddTables1_0,
            // AddStoredProcedures and AddScripts add to them; the hooks run in this order, so
            // tables are registered before procedures and scripts.
            InitializeCollections();
            AddTables1_0();
            AddStoredProcedures();
            AddScripts();
            ClientVersion = version;

            // CurrentVersion is computed from the registered tables, procedures and scripts, so
            // this call must follow the hooks. With no version given, the name map is built as of
            // the newest version, and tables already obsoleted by then get no entry.
            // InitializeTableNames throws its own exception when it records errors; the message
            // here names the type of one key in the map, taken with LastOrDefault.
            if (!InitializeTableNames(version ?? CurrentVersion))
                throw new ArgumentNullException(nameof(m_tableNames), "There was an error trying to load tablenames. " + m_tableNames.Keys.LastOrDefault()?.GetType().Name);
        }

        #endregion

        #region Métodos (Privados)

        /// <summary>
        /// Inicializa las colecciones del administrador de base de datos.
        /// </summary>
        private void InitializeCollections()
        {
            // Each call replaces every collection with an empty one; the constructor calls it
            // once, before any hook adds to them.
            m_systemTables = new List<DbTable>();
            m_tables = new List<DbTable>();
            m_tableNames = new ConcurrentDictionary<DbTable, string>();
            m_storedProcedureFactories = new List<IStoredProcedureFactory>();
            m_scriptFactories = new List<IScriptFactory>();
        }

        /// <summary>
        /// Vuelca en las tablas de <see cref="m_tables"/> y <see cref="m_systemTables"/> las tablas de la base de datos
        /// que se usarán en el administrador. 
        /// </summary>
        protected abstract void AddTables1_0();

        /// <summary>
        /// Realiza los cambios específicos en tablas para actualizar la base de datos. Este método 
        /// se usa después de que el administrador de bases de datos haya actualizado
        /// la versión de todas las tablas.
        /// </summary>
        protected virtual void OverrideSpecific()
        {
        }

        /// <summary>
        /// Agrega los StoredProcedures a utilizar cuando se crea la base de datos
        /// </summary>
        protected virtual void AddStoredProcedures() { }
        /// <summary>
        /// Agrega los Scripts a utilizar cuando se crea la base de datos
        /// </summary>
        protected virtual void AddScripts() { }
        /// <summary>
        /// Views under the old names of renamed system tables, which older readers still select from;
        /// made with the system tables, and in place of the old tables once an upgrade drops them.
        /// </summary>
        protected virtual bool CreateSystemViews(IDB transaction) => true;

        /// <summary>
        /// Crea las tablas que componen las bases de datos del sistema.
        /// </summary>
        /// <returns>
        /// True si todas las tablas del sistema se han creado correctamente y False en caso contrario.
        /// </returns>
        public bool CreateSystemTables()
        {
            // Opens its own connection and transaction with IDB.Create, so the work does not join
            // any caller transaction and is committed or rolled back here.
            IDB transaction = IDB.Create();
            bool res = true;

            // Stops at the first table that fails. Tables that already exist are left untouched,
            // so the method can run on a database that already has part of the system tables;
            // system tables are created with an empty company code.
            for (int i = 0; i < m_systemTables.Count && res; i++)
            {
                DbTable table = m_systemTables[i];
                if (!transaction.TransactionTableExists(table.TableName, false))
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.CreateTable(string.Empty, transaction, schemas);
                }
            }

            // Views under the old names are created only once every table is in place, and their
            // result takes part in the commit decision.
            if (res)
                res = CreateSystemViews(transaction);

            // The return value is the commit result when everything succeeded; any earlier failure
            // rolls back all the tables created in this call.
            if (res)
                res = transaction.CommitTransaction();
            else
                transaction.RollbackTransaction();

            return res;
        }

        /// <summary>
        /// Crea las tablas que componen las bases de datos.
        /// </summary>
        /// <param name="companyId">
        /// El código de la compañía que se almacenará en los campos de ser necesario. 
        /// </param>
        /// <param name="transaction">
        /// La transacción en la que se procesarán las operaciones.
        /// </param>
        /// <returns>
        /// True si todas las tablas se han creado correctamente y False en caso contrario.
        /// </returns>
        public bool CreateTables(string companyId, IDB transaction)
        {
            // Creates every non-obsolete company table for companyId in list order; this method
            // does no existence check of its own, and a failure stops the loop before later
            // tables.
            bool res = true;

            var tables = m_tables.Where(t =>!t.IsObsolete).ToList();
            for (int i = 0; res && i < tables.Count; i++)
            {
                DbTable table = tables[i];
                var schemas = table.GetTableSchemas(Software);
                res = table.CreateTable(companyId, transaction, schemas);
            }

            // Mirror tables are found through DbManagerExtensions.GetAllDbTables, filtered to
            // tables whose config for Software has Mirror set and a TableType. Each such config
            // yields a new instance of that TableType built with m_softwareType, so every such
            // type needs a constructor taking a SoftwareType. They are created only when every
            // main table succeeded.
            var mirrorTables = DbManagerExtensions.GetAllDbTables(t => t.GetSoftwareConfig(Software, a => a.Mirror && a.TableType != null).Any(), m_softwareType)
                .SelectMany(t => t.GetSoftwareConfig(Software, a => a.Mirror && a.TableType != null).Select(a => (DbTable)Activator.CreateInstance(a.TableType, m_softwareType))).ToList();
            for (int i = 0; res && i < mirrorTables.Count; i++)
            {
                DbTable table = mirrorTables[i];
                var schemas = table.GetTableSchemas(Software);
                table.CreateTable(companyId, transaction, schemas);
            }


            return res;
        }

        /// <summary>
        /// Crea las tablas que componen las bases de datos con objeto transaccion TELVORIA.
        /// </summary>
        /// <param name="companyId">
        /// El código de la compañía que se almacenará en los campos de ser necesario. 
        /// </param>
        /// <param name="transaction">
        /// La transacción en la que se procesarán las operaciones.
        /// </param>
        /// <returns>
        /// True si todas las tablas se han creado correctamente y False en caso contrario.
        /// </returns>
        public bool CreateTables(string companyId, TELVORIA transaction, DbSettings settings)
        {
            // Same flow as the IDB overload, with the connection settings handed on to each
            // CreateTable call for the TELVORIA connection.
            bool res = true;

            var tables = m_tables.Where(t => !t.IsObsolete).ToList();
            for (int i = 0; res && i < tables.Count; i++)
            {
                DbTable table = tables[i];
                var schemas = table.GetTableSchemas(Software);
                res = table.CreateTable(companyId, transaction, settings, schemas);
            }

            var mirrorTables = DbManagerExtensions.GetAllDbTables(t => t.GetSoftwareConfig(Software, a => a.Mirror && a.TableType != null).Any(), m_softwareType)
                .SelectMany(t => t.GetSoftwareConfig(Software, a => a.Mirror && a.TableType != null).Select(a => (DbTable)Activator.CreateInstance(a.TableType, m_softwareType))).ToList();
            for (int i = 0; res && i < mirrorTables.Count; i++)
            {
                DbTable table = mirrorTables[i];
                var schemas = table.GetTableSchemas(Software);
                table.CreateTable(companyId, transaction, settings, schemas);
            }

            return res;
        }

        /// <summary>
        /// Creates or updates each non-obsolete procedure the factories yield for
        /// IDB.CurrentServer, stopping at the first failure. When MustManageScripts is false every
        /// iteration does nothing and the method returns true.
        /// </summary>
        public bool CreateStoredProcedures(string code, IDB transaction)
        {
            bool res = true;

            // procs is a lazy query, so Count() and ElementAt(i) re-run the factories on each
            // pass; the factories need to return the same procedures every time for the indexes to
            // line up.
            var procs = GetStoredProceduresFromFactories(IDB.CurrentServer).Where(procedure => !procedure.IsObsolete);
            for (int i = 0; res && i < procs.Count(); i++)
            {
                if (MustManageScripts)
                    res = procs.ElementAt(i).CreateOrUpdateStoredProcedure(transaction, code);
            }

            return res;
        }
        /// <summary>
        /// The procedures are chosen by IDB.CurrentServer, not by a server read from the TELVORIA
        /// connection.
        /// </summary>
        public bool CreateStoredProcedures(string code, TELVORIA transaction)
        {
            bool res = true;

            var procs = GetStoredProceduresFromFactories(IDB.CurrentServer).Where(procedure => !procedure.IsObsolete);
            for (int i = 0; res && i < procs.Count(); i++)
            {
                if (MustManageScripts)
                    res = procs.ElementAt(i).CreateOrUpdateStoredProcedure(transaction, code);
            }

            return res;
        }

        /// <summary>
        /// Drops the same set of procedures that CreateStoredProcedures would create, under the
        /// same MustManageScripts gate and first-failure stop.
        /// </summary>
        public bool DropProcedures(string code, IDB transaction)
        {
            bool res = true;

            var procs = GetStoredProceduresFromFactories(IDB.CurrentServer).Where(procedure => !procedure.IsObsolete);
            for (int i = 0; res && i < procs.Count(); i++)
            {
                if (MustManageScripts)
                    res = procs.ElementAt(i).DropStoredProcedure(transaction, code);
            }

            return res;
        }
        

        /// <summary>
        /// Used by the upgrade: only procedures whose version, read with CurrentVersionSelector, is
        /// above the version being upgraded from are recreated. Upgrading from 2.010, a procedure
        /// at 2.020 is recreated while one at 2.005 is left as it is.
        /// </summary>
        public bool CreateStoredProceduresFromVersion(string code, double currentVersion, IDB transaction)
        { 

            bool res = true;

            var procs = GetStoredProceduresFromFactories(IDB.CurrentServer).Where(procedure => procedure != null && !procedure.IsObsolete && procedure.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, currentVersion));
            for (int i = 0; res && i < procs.Count(); i++)
            {
                if (MustManageScripts)
                    res = procs.ElementAt(i).CreateOrUpdateStoredProcedure(transaction, code);
            }

            return res;
        }

        /// <summary>
        /// An iterator, so nothing runs until it is enumerated. Factories that return null for the
        /// server are skipped, and GetStoredProcedure is called twice for each factory that has
        /// one, the second result being the one yielded.
        /// </summary>
        public IEnumerable<IStoredProcedure> GetStoredProceduresFromFactories(ServerType server)
        {
            foreach (IStoredProcedureFactory storedProcedureFactory in m_storedProcedureFactories)
                if (storedProcedureFactory.GetStoredProcedure(server)!=null)
                    yield return storedProcedureFactory.GetStoredProcedure(server);
        }

      
        /// <summary>
        /// Materialises the scripts once and removes the nulls GetScriptsFromFactories passes
        /// through, then runs each non-obsolete script under the MustManageScripts gate, stopping
        /// at the first failure.
        /// </summary>
        public bool CreateScripts(string code, IDB transaction)
        {
            bool res = true;

            var scripts = GetScriptsFromFactories(IDB.CurrentServer)?.ToList() ?? new List<IScript>();
            var previous = scripts.Where(script => script != null && !script.IsObsolete).ToList();
            for (int i = 0; res && i < previous.Count; i++)
            {
                if (MustManageScripts)
                    res = previous[i].CreateOrUpdateScript(transaction, code);
            }

            return res;
        }
        public bool CreateScripts(string code, TELVORIA transaction)
        {
            bool res = true;

            // This overload selects scripts by the server of the TELVORIA connection.
            var scripts = GetScriptsFromFactories(transaction.CurrentServer)?.ToList() ?? new List<IScript>();
            var previous = scripts.Where(script => script != null && !script.IsObsolete).ToList();
            for (int i = 0; res && i < previous.Count; i++)
            {
                if (MustManageScripts)
                    res = previous[i].CreateOrUpdateScript(transaction, code);
            }

            return res;
        }

        public bool DropScripts(string code, IDB transaction)
        {
            bool res = true;

            var scripts = GetScriptsFromFactories(IDB.CurrentServer)?.ToList() ?? new List<IScript>();
            var previous = scripts.Where(script => script != null && !script.IsObsolete).ToList();
            for (int i = 0; res && i < previous.Count; i++)
            {
            }

            return res;
        }


        /// <summary>
        /// Runs each non-obsolete script whose version is above currentVersion, stopping at the
        /// first failure. MustManageScripts is not consulted here, so scripts run whenever the
        /// factories yield them for the server.
        /// </summary>
        public bool CreateScriptsFromVersion(string code, double currentVersion, IDB transaction)
        {

            bool res = true;

            var scripts = GetScriptsFromFactories(IDB.CurrentServer).Where(script => script != null && !script.IsObsolete && script.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, currentVersion)).ToList();
            for (int i = 0; res && i < scripts.Count; i++)
            {
                res = scripts[i].CreateOrUpdateScript(transaction, code);
            }

            return res;
        }

        /// <summary>
        /// Yields one entry per factory, including null when a factory has no script for the
        /// server; callers filter the nulls out.
        /// </summary>
        public IEnumerable<IScript> GetScriptsFromFactories(ServerType server)
        {
            foreach (IScriptFactory scriptFactory in m_scriptFactories)
                yield return scriptFactory.GetScript(server);
        }

        /// <summary>
        /// A table takes part when it is not obsolete or was obsoleted after version, meaning it
        /// still existed at version. For a table obsoleted in 3.000, version 2.500 creates it and
        /// version 3.100 skips it. Creation goes through CreateFromVersionTable so the table is
        /// built as it was at version; the first failure stops the loop.
        /// </summary>
        public bool CreateTablesFromVersion(string companyId, IDB transaction, double version)
        {
            bool res = true;

            for (int i = 0; res && i < m_tables.Count; i++)
            {
                DbTable table = m_tables[i];
                table.IsActiveAtVersion(version);
                if (!table.IsObsolete || (table.IsObsolete && table.VersionUpperThan(ObsoletedInVersionSelector, version)))
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.CreateFromVersionTable(companyId, version, true, transaction, schemas);
                }
            }

            return res;
        }

        /// <summary>
        /// Only tables whose database group at version equals dbGroup are created, under the same
        /// obsolete rule as CreateTablesFromVersion.
        /// </summary>
        public bool CreateGroupTablesFromVersion(string companyId, DbGroup dbGroup, IDB transaction, double version)
        {
            bool res = true;

            var tables = m_tables.Where(t => t.GetDbGroupFromVersion(version) == dbGroup).ToList(); ;
            for (int i = 0; res && i < tables.Count; i++)
            {
                DbTable table = tables[i];
                table.GetTableName(companyId, version);
                // The name the table had at version is recorded in m_tableNames after creation, so
                // later TryGetTableName calls resolve the table to the name it was created with.
                var tablename = table.GetTableName(version);
                table.IsActiveAtVersion(version);
                if (!table.IsObsolete || (table.IsObsolete && table.VersionUpperThan(ObsoletedInVersionSelector, version)))
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.CreateFromVersionTable(companyId, version, true, transaction, schemas);
                    TryAddOrUpdateTableName(table, tablename.Name);
                }
            }

            return res;
        }

        /// <summary>
        /// Drops every table that existed at version, passing version so DropTable uses the name
        /// the table had then whenever version is below CurrentVersion; no schemas are passed here,
        /// unlike the group overload.
        /// </summary>
        public bool DeleteTablesFromVersion(string companyId, IDB transaction, double version)
        {
            bool res = true;

            for (int i = 0; res && i < m_tables.Count; i++)
            {
                DbTable table = m_tables[i];
                if (!table.IsObsolete || (table.IsObsolete && table.VersionUpperThan(ObsoletedInVersionSelector, version)))
                {
                    res = DropTable(companyId, transaction, table, version, true, null);
                }
            }

            return res;
        }

        /// <summary>
        /// Tables are matched by their group at version, so a table that moved to another group
        /// later is still handled under its old group.
        /// </summary>
        public bool DeleteGroupTablesFromVersion(string companyId, DbGroup dbGroup, IDB transaction, double version)
        {
            bool res = true;

            var tables = m_tables.Where(t => t.GetDbGroupFromVersion(version) == dbGroup).ToList(); ;
            for (int i = 0; res && i < tables.Count; i++)
            {
                DbTable table = tables[i];
                var schemas = table.GetTableSchemas(Software);
                if (!table.IsObsolete || (table.IsObsolete && table.VersionUpperThan(ObsoletedInVersionSelector, version)))
                {
                    res = DropTable(companyId, transaction, table, version, true, schemas);
                }
            }

            return res;
        }

        /// <summary>
        /// Crea las tablas obsoletadas en una versión posterior a la indicada.
        /// </summary>
        public bool CreateObsoletedTables(string companyId, IDB transaction, double version)
        {
            // Recreates tables obsoleted after version, that is, present at version but gone
            // since; Tables and m_tables are the same list. Stops at the first failure.
            bool res = true;

            for (int i = 0; res && i < m_tables.Count; i++)
            {
                if (m_tables[i].IsObsolete && m_tables[i].ObsoletedInVersion > version)
                {
                    var schemas = Tables[i].GetTableSchemas(Software);
                    res = m_tables[i].CreateTable(companyId, transaction, schemas);
                }
            }
            return res;
        }

        /// <summary>
        /// Company tables are removed with clearAll as mustDrop; system tables always with mustDrop
        /// false, which for a system table deletes this company's rows, or all rows when it has no
        /// company field. Every table is visited even after a failure.
        /// </summary>
        public bool DropTables(string companyId, IDB transaction, bool clearAll, bool doCompanyTables = true, bool doSystemTables = true)
        {
            bool res = true;

            if (doCompanyTables)
            {
                for (int i = 0; i < m_tables.Count; i++)
                {
                    DbTable table = m_tables[i];
                    var schemas = table.GetTableSchemas(Software);
                    res = DropTable(companyId, transaction, m_tables[i], null, clearAll, schemas);
                }
            }

            if (doSystemTables)
            {
                for (int i = 0; i < m_systemTables.Count; i++)
                {
                    DbTable table = m_systemTables[i];
                    var schemas = table.GetTableSchemas(Software);
                    res = DropTable(companyId, transaction, table, null, false, schemas);
                }
            }

            return res;
        }

        /// <summary>
        /// Same steps as the IDB overload, over a TELVORIA connection.
        /// </summary>
        public bool DropTables(string companyId, TELVORIA transaction, bool clearAll, bool doCompanyTables = true, bool doSystemTables = true)
        {
            bool res = true;

            if (doCompanyTables)
            {
                for (int i = 0; i < m_tables.Count; i++)
                {
                    DbTable table = m_tables[i];
                    var schemas = table.GetTableSchemas(Software);
                    res = DropTable(companyId, transaction, m_tables[i], null, clearAll, schemas);
                }
            }

            if (doSystemTables)
            {
                for (int i = 0; i < m_systemTables.Count; i++)
                {
                    DbTable table = m_systemTables[i];
                    var schemas = table.GetTableSchemas(Software);
                    res = DropTable(companyId, transaction, table, null, false, schemas);
                }
            }

            return res;
        }

        /// <summary>
        /// Drops each listed table directly through DbTable.DropTable, with none of the key/value
        /// or system-table handling of the protected DropTable, and visits every table even after a
        /// failure.
        /// </summary>
        public bool DropTables(string companyId, IDB transaction, List<DbTable> listDbTable)
        {
            bool res = true;

            for (int i = 0; i < listDbTable.Count; i++)
            {
                res = listDbTable[i].DropTable(companyId, transaction, listDbTable[i].GetTableSchemas(Software));
            }

            return res;
        }

        /// <summary>
        /// Drops the table directly, bypassing the per-kind rules of the protected overload.
        /// </summary>
        public bool DropTable(string companyId, IDB transaction, DbTable table)
        {
            return table.DropTable(companyId, transaction, table.GetTableSchemas(Software));
        }

        /// <summary>
        /// The removal rule depends on the table kind: company tables are dropped and their name
        /// entry cleared only when mustDrop is set, while system tables keep their structure and
        /// lose only the rows for companyId. The result also turns false once the transaction has
        /// recorded errors.
        /// </summary>
        protected bool DropTable(string companyId, IDB transaction, DbTable table, double? version, bool mustDrop, string[] schemas)
        {
            bool res = true;

            // A version below CurrentVersion selects the table name and system flag that applied
            // at that version. UpdateDatabase passes the version read before the upgrade, say
            // 2.010 while CurrentVersion is 2.050, so the old physical table is dropped rather
            // than the current one. A null version, or one not below CurrentVersion, uses the
            // current definition.
            var dbTableName = version.HasValue && version < CurrentVersion ? table.GetTableName(version.Value) : null;
            var isSystemTable = dbTableName?.IsSytemTable ?? table.IsSystemTable;
            _ = dbTableName == null ? table.DatabaseGroup : dbTableName.DatabaseGroup;

            if (dbTableName != null)
            {
                // The old table is dropped by its name at that version, plus the company code for
                // company tables; a null result from DropTable counts as success.
                if (!(transaction.DropTable(schemas, dbTableName.Name + (isSystemTable ? string.Empty : companyId)) ?? true))
                {
                    res = false;
                }
            }
            else
            {
                // The lookup passes a null company for system tables, so no code is appended to
                // their name.
                this.TryGetTableName(isSystemTable ? null : companyId, table, out string tableName);
                // GroupKeyValueTable is tested first, so a table matching it never reaches the
                // KeyValueTable branch. For a system key/value table only the rows filtered for
                // companyId are deleted, through DeleteConfiguration.
                if (table.IsTableType<GroupKeyValueTable>())
                {
                    if (isSystemTable)
                    {
                        var condition = CompanyGroupConfiguration.CreateFilter(companyId);
                        res = DeleteConfiguration(table, condition, transaction);
                    }
                    else if (mustDrop)
                    {
                        res = table.DropTable(companyId, transaction, schemas);
                        // The name entry is cleared only after a successful drop, leaving the key
                        // in m_tableNames with an empty name.
                        if (res)
                            res = TryClearTableName(table);
                    }
                }
                else if (table.IsTableType<KeyValueTable>())
                {
                    if (isSystemTable)
                    {
                        var condition = CompanyConfiguration.CreateFilter(companyId);
                        res = DeleteConfiguration(table, condition, transaction);
                    }
                    else if (mustDrop)
                    {
                        res = table.DropTable(companyId, transaction, schemas);
                        if (res)
                            res = TryClearTableName(table);
                    }
                }
                else if (isSystemTable)
                {
                    // A system table without a company field holds no per-company rows, so all its
                    // rows are deleted even when mustDrop is false.
                    mustDrop = mustDrop || string.IsNullOrEmpty(table.CompanyField);

                    if (!string.IsNullOrEmpty(table.CompanyField))
                        res = transaction.TransactionDelete(tableName, table.CompanyField + "='" + companyId?.Replace("'", "''") + "'");
                    else if (mustDrop)
                        res = transaction.TransactionDelete(tableName);
                }
                else if (mustDrop)
                {
                    res = table.DropTable(companyId, transaction, schemas);
                    if (res)
                        res = TryClearTableName(table);
                }

                res = res && !transaction.HasErrors;
            }
            res = res && !transaction.HasErrors;
            return res;
        }
        /// <summary>
        /// Counterpart of the IDB overload for a TELVORIA connection; key/value rows are deleted
        /// using the connection's DatabaseSettings.
        /// </summary>
        protected bool DropTable(string companyId, TELVORIA transaction, DbTable table, double? version, bool mustDrop, string[] schemas)
        {
            bool res = true;

            var dbTableName = version.HasValue && version < CurrentVersion ? table.GetTableName(version.Value) : null;
            var isSystemTable = dbTableName?.IsSytemTable ?? table.IsSystemTable;
            _ = dbTableName == null ? table.DatabaseGroup : dbTableName.DatabaseGroup;

            if (dbTableName != null)
            {
                if (!(transaction.DropTable(schemas, dbTableName.Name + (isSystemTable ? string.Empty : companyId)) ?? true))
                {
                    res = false;
                }
            }
            else
            {
                this.TryGetTableName(isSystemTable ? null : companyId, table, out string tableName);
                if (table.IsTableType<GroupKeyValueTable>())
                {
                    if (isSystemTable)
                    {
                        var condition = CompanyGroupConfiguration.CreateFilter(companyId);
                        res = DeleteConfiguration(table, transaction.DatabaseSettings, condition, transaction);
                    }
                    else if (mustDrop)
                    {
                        res = table.DropTable(companyId, transaction, schemas);
                        if (res)
                            res = TryClearTableName(table);
                    }
                }
                else if (table.IsTableType<KeyValueTable>())
                {
                    if (isSystemTable)
                    {
                        var condition = CompanyConfiguration.CreateFilter(companyId);
                        res = DeleteConfiguration(table, transaction.DatabaseSettings, condition, transaction);
                    }
                    else if (mustDrop)
                    {
                        res = table.DropTable(companyId, transaction, schemas);
                        if (res)
                            res = TryClearTableName(table);
                    }
                }
                else if (isSystemTable)
                {
                    mustDrop = mustDrop || string.IsNullOrEmpty(table.CompanyField);

                    if (!string.IsNullOrEmpty(table.CompanyField))
                        res = transaction.TransactionDelete(tableName, table.CompanyField + "='" + companyId?.Replace("'", "''") + "'");
                    else if (mustDrop)
                        res = transaction.TransactionDelete(tableName);
                }
                else if (mustDrop)
                {
                    res = table.DropTable(companyId, transaction, schemas);
                    if (res)
                        res = TryClearTableName(table);
                }

                res = res && !transaction.HasErrors;
            }
            res = res && !transaction.HasErrors;
            return res;
        }

        #endregion
        /// <summary>
        /// Actualiza la base de datos
        /// </summary>
        /// <param name="companyId">
        /// Identificador de la compañía a actualizar.
        /// </param>
        /// <param name="mustDeleteAdaptedTables">
        /// Indica si tiene que borrar las tablas adaptadas
        /// </param>
        public bool UpdateDatabase(string companyId = null, bool mustDeleteAdaptedTables = false)
        { 
            bool res = true;
            string tableName = GetCompanyTable().TableName;

            // With no company code, every company in the company table is upgraded in turn by a
            // recursive call; when none is found nothing runs and true is returned. The returned
            // value comes from the last company's call.
            if (string.IsNullOrEmpty(companyId))
            {
                List<string> getCompany = LoadCompanies();
                if(getCompany.Any())
                {
                    for (int i = 0; i < getCompany.Count; i++)
                    {
                        // Adapted tables are dropped during the last company's upgrade, after
                        // every other company has read its old rows; once true the flag stays
                        // true. With three companies and false passed in, the flag is false,
                        // false, true.
                        mustDeleteAdaptedTables = mustDeleteAdaptedTables || (i == getCompany.Count - 1);
                        string code = getCompany.ElementAt(i);
                        res = UpdateDatabase(code, mustDeleteAdaptedTables);
                    }
                    // ClientVersion is moved to CurrentVersion once the loop completes.
                    ClientVersion = CurrentVersion;
                }
            }
            else
            {
                // Each company gets its own connection and transaction, disposed at the end of the
                // using block.
                using (IDB transaction = IDB.Create())
                {
                    CompanyConfiguration config = GetCompanyConfiguration(companyId, transaction);

                    // The stored version is the Valor of the UltimaVersion entry in the company
                    // configuration; a missing entry or company throws instead of upgrading.
                    double? version = config?["UltimaVersion", "Valor"]?.ToString().ToDouble();
                    if (version == null)
                        throw new DB.Exceptions.DatabaseConnectionErrorException("Ultima version not found");


                    ClientVersion = version.Value;
                    // commitTransaction is false, so the version record and the adapted-table
                    // drops below join the same transaction and are committed together. A failure
                    // throws with the last error description.
                    res = UpdateVersionSynchronous(transaction, companyId, version.Value, false);
                    if (!res || transaction.HasErrors)
                        throw new DB.Exceptions.DatabaseConnectionErrorException(IDB.Err.Description);

                    // actualizar version en company
                    var newConfig = CompanyConfiguration.Create(GetCompanyTable().CompanyField, companyId, BaseConfiguration.Create("UltimaVersion", CurrentVersionString));
                    // SaveCompanyConfiguration is virtual and the base version writes nothing, so
                    // the new UltimaVersion is stored only by a subclass override.
                    SaveCompanyConfiguration(newConfig, transaction);

                    if (mustDeleteAdaptedTables)
                    {
                        List<string> codes = LoadCompanies(transaction);
                        // An adapted table whose name changed leaves its old physical table behind
                        // after the upgrade; it is dropped for every company code, but only while
                        // the old name still exists as a real table rather than a view.
                        DbTable[] adaptedTables = m_systemTables.Concat(m_tables).Where(t => !t.IsObsolete && t.Adapt != null).ToArray();
                        for (int i = 0; res && i < adaptedTables.Length; i++)
                        {
                            DbTable table = adaptedTables.ElementAt(i);
                            if (PreviousTableExists(table, transaction) && table.PreviousTableName != table.TableName)
                            {
                                for (int id = 0; id < codes.Count; id++)
                                {
                                    string code = codes[id];
                                    // The version read before the upgrade is passed so that DropTable uses the table
                                    // name from that version, not the current one.
                                    res = DropTable(code, transaction, table, version.Value, true, table.GetTableSchemas(Software));
                                }
                            }
                        }
                        // The views run only when every drop succeeded, inside the same
                        // transaction.
                        if (res)
                            res = CreateSystemViews(transaction);
                    }

                    // A failed commit, or any earlier failure, rolls back everything done for this
                    // company.
                    if (res)
                        res = transaction.CommitTransaction();

                    if (!res)
                        transaction.RollbackTransaction();
                }
            }

            return res;
        }

        /// <summary>
        /// Actualiza la versión de la base de datos de forma síncrona.
        /// </summary>
        /// <param name="transaction">
        /// Conexión con base de datos.
        /// </param>
        /// <param name="companyId">
        /// Identificador de la compañía que se actualiza.
        /// </param>
        /// <param name="version">
        /// Número que representa la versión de la base de datos a utilizar.
        /// </param>
        /// <param name="commitTransaction">
        /// Indica si la transacción se confirmará ó rollbackará en este método.
        /// </param>
        /// <returns>
        /// True si se ha actualizado todo correctamente y false en caso que haya habido errores.
        /// </returns>
        public bool UpdateVersionSynchronous(IDB transaction, string companyId, double version, bool commitTransaction)
        {
            // Rows of adapted tables are read before any schema change, through a connection
            // GetAdaptedValues opens for itself, so they reflect the old layout.
            bool res;

            var adaptedValues = GetAdaptedValues(companyId, null, out res, this.AllTables().ToArray());

            if (res)
            {
                try
                {
                    // Exceptions from each step become a false result. A failure in the system
                    // tables returns false at once, before any company table is touched.
                    res = LaunchSystemTablesUpdate(transaction, companyId, version);
                }
                catch (Exception)
                {
                    res = false;
                }

                if (!res)
                    return false;
            }

            try
            {
                // Company tables, procedures and scripts run in that order, each only after the
                // previous one succeeded.
                res = LaunchCompanyTablesUpdate(transaction, companyId, version);
                if (res)
                    res = LaunchStoredProceduresUpdate(transaction, companyId, version);
                if (res)
                    res = LaunchScriptsUpdate(transaction, companyId, version);
            }
            catch (Exception)
            {
                res = false;
            }

            try
            {
                // The captured rows are written back into the upgraded tables as the last step,
                // inside the same transaction.
                if (res)
                    res = AdaptValues(transaction, companyId, adaptedValues);
            }
            catch (Exception)
            {
                res = false;
            }

            // When commitTransaction is false the caller owns the transaction, as in
            // UpdateDatabase, and decides on commit or rollback.
            if (commitTransaction)
            {
                if (res)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            // ClientVersion advances only on success, after which GetAdaptedValues sees no pending
            // upgrade.
            if (res)
                ClientVersion = CurrentVersion;

            return res;
        }

        /// <summary>
        /// Inicializa las variables necesarias e invoca a la actualización de la base de datos.
        /// </summary>
        /// <param name="companyId">
        /// El identificador de la compañía a actualizar.
        /// </param>
        /// <param name="currentVersion">
        /// El número de versión desde el que debe empezar la actualización.
        /// </param>
        public void UpdateVersion(string companyId, double currentVersion)
        {
            // Runs the upgrade on a BackgroundWorker and returns at once; completion is announced
            // through UpdateDatabaseFinished and progress through UpdateDatabaseProgress, which
            // BackgroundWorker raises on the synchronization context that started it.
            // WorkerReportsProgress must be true for the ReportProgress calls made in
            // LaunchTablesUpdate.
            m_bw = new BackgroundWorker();
            m_bw.WorkerReportsProgress = true;
            m_bw.DoWork += new DoWorkEventHandler(m_bw_DoWork);
            m_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bw_RunWorkerCompleted);
            m_bw.ProgressChanged += new ProgressChangedEventHandler(m_bw_ProgressChanged);

            // The company code and starting version reach m_bw_DoWork through
            // DoWorkEventArgs.Argument.
            m_bw.RunWorkerAsync(new UpdateTableArguments() { CurrentVersion = currentVersion, CompanyId = companyId });
        }

        /// <summary>
        /// Actualiza las tablas del sistema.
        /// </summary>
        /// <param name="companyId">
        /// El identificador de la compañía a actualizar.
        /// </param>
        /// <param name="currentVersion">
        /// El número que representa la versión desde la que se actualiza la base de datos.
        /// </param>
        /// <returns>
        /// True si las tablas del sistema se actualizan correctamente y False en caso contrario.
        /// </returns>
        public bool UpdateSystemTables(string companyId, double currentVersion)
        {
            // Opens its own connection, captures adapted rows from every table, updates only the
            // system tables, writes the rows back and commits.
            bool res;
            IDB transaction = IDB.Create();

            var adaptedValues = GetAdaptedValues(companyId, null, out res, m_systemTables.Concat(m_tables).ToArray());
            if (res)
            {
                try
                {
                    res = LaunchSystemTablesUpdate(transaction, companyId, currentVersion);
                }
                catch (Exception)
                {
                    res = false;
                }

                if (!res)
                    return false;
            }

            if (res)
            {
                try
                {
                    res = AdaptValues(transaction, companyId, adaptedValues);
                }
                catch (Exception)
                {
                    res = false;
                }
            }

            if (res)
                res = transaction.CommitTransaction();

            // On failure the error text held in IDB.Err is shown to the user, with the application
            // name as caption.
            if (!res)
            {
                transaction.RollbackTransaction();
                MessageBox.Show(IDB.Err.Description, m_applicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return res;
        }
        /// <summary>
        /// Comprueba en GD1 que todos seas compatibles con la nueva versión string.
        /// </summary>
        public bool FixDatabaseVersionIfNeeded()
        {
            // Reads every company's configuration; null means no rows, so there is nothing to
            // rewrite.
            var configs = GetCompaniesConfiguration(null, null);

            if (configs == null) return true;
            
            bool res = true;
            // CurrentVersionFormat always produces at least five characters, such as 0.000, so a
            // shorter stored version was written some other way and is rewritten.
            var companyToFix = configs.Where(c => c["UltimaVersion", "Valor"].ToString().Length < 5).ToList();
            for (int i = 0; res && i < companyToFix.Count(); i++)
            {
                var config = companyToFix.ElementAt(i);

                // Commas become dots before parsing and again after formatting, since the format
                // follows the current culture's decimal separator; a stored value that parses as
                // 2.1 is saved as 2.100.
                var val = config["UltimaVersion", "Valor"].ToString().ReplaceOcurrences(",", ".").ToDouble().ToString(CurrentVersionFormat).ReplaceOcurrences(",", ".");
                
                config.GetConfig("UltimaVersion").Valor = val;
                // Each company is saved separately and the first failed save stops the loop; the
                // base SaveCompanyConfiguration writes nothing.
                res = SaveCompanyConfiguration(config);
            }
            
            return res;
        }

        /// <summary>
        /// Actualiza las tablas del sistema.
        /// </summary>
        /// <param name="transaction">
        /// La transacción que utilizarán las operaciones de base de datos.
        /// </param>
        /// <param name="companyId">
        /// El identificador de la compañía a actualizar.
        /// </param>
        /// <param name="currentVersion">
        /// El número que representa la versión desde la que se actualiza la base de datos.
        /// </param>
        /// <returns>
        /// True si las tablas del sistema se actualizan correctamente y False en caso contrario.
        /// </returns>
        protected bool LaunchSystemTablesUpdateOld(IDB transaction, string companyId, double currentVersion)
        {
            // Renames company tables whose name changed after currentVersion, then updates the
            // system tables that changed after it, and finally drops columns in a second pass over
            // the same system tables.
            bool res = true;

            DbTable[] tables = m_systemTables.Where(table => table.VersionUpperThan(CurrentVersionSelector, currentVersion, false)).ToArray();

            foreach (var table in m_tables.Where(table => table.VersionUpperThan(NameVersionSelector, currentVersion, false)).ToArray())
            {

                // Each rename is followed by refreshing that table's entry in m_tableNames to its
                // current TableName.
                table.ChangeTableName(transaction, companyId, currentVersion, CurrentVersion);
                res = TryUpdateTableName(table);
            }

            for (int i = 0; i < tables.Length && res; i++)
            {
                DbTable table = tables[i];
                // The primary key is dropped before column changes and rebuilt after them, only
                // for a table that already existed. A table created after currentVersion is
                // created when missing and otherwise left as is; older tables get AddColumns.
                bool exists = transaction.TransactionTableExists(table.TableName, false);

                if (exists)
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.DropPrimaryKey(string.Empty, transaction, currentVersion, schemas);
                }

                if (res)
                {
                    if (table.VersionUpperThan(CreationVersionSelector, currentVersion, false))
                    {
                        if (!exists)
                        {
                            var schemas = table.GetTableSchemas(Software);
                            res = table.CreateTable(string.Empty, transaction, schemas);
                        }
                    }
                    else
                        res = table.AddColumns(string.Empty, transaction, currentVersion);
                }

                if (res && exists)
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.RebuildPrimaryKey(string.Empty, transaction, currentVersion, schemas);
                }

                if (res)
                    res = TryUpdateTableName(table);
            }

            for (int i = 0; i < tables.Length && res; i++)
            {
                DbTable table = tables[i];

                // Columns are dropped only after every system table has been created or extended
                // in the first pass.
                if (table.VersionLowerThan(CreationVersionSelector, currentVersion, true))
                    res = table.DropColumns(string.Empty, transaction, currentVersion);
            }

            return res;
        }

        /// <summary>
        /// System tables go through the same per-table steps as company tables; UpdateTable gives
        /// them an empty company code.
        /// </summary>
        protected bool LaunchSystemTablesUpdate(IDB transaction, string companyId, double currentVersion)
        {
            return LaunchTablesUpdate(m_systemTables, transaction, companyId, currentVersion);
        }

        /// <summary>
        /// Recreates the procedures newer than currentVersion; the company code is passed as the
        /// procedure code.
        /// </summary>
        private bool LaunchStoredProceduresUpdate(IDB transaction, string companyId, double currentVersion)
        {
            bool res = true;

            var obsoleteProcedures = this.GetStoredProceduresFromFactories(IDB.CurrentServer).Where(procedure => procedure.IsObsolete && procedure.ObsoletedInVersion > currentVersion);

            if (res)
                res = CreateStoredProceduresFromVersion(companyId, currentVersion, transaction);
            return res;
        }

        /// <summary>
        /// Recreates the scripts newer than currentVersion; the company code is passed as the
        /// script code.
        /// </summary>
        private bool LaunchScriptsUpdate(IDB transaction, string companyId, double currentVersion)
        {
            bool res = true;

            var obsoleteProcedures = this.GetScriptsFromFactories(IDB.CurrentServer).Where(procedure => procedure.IsObsolete && procedure.ObsoletedInVersion > currentVersion);

            if (res)
                res = CreateScriptsFromVersion(companyId, currentVersion, transaction);
            return res;
        }

        /// <summary>
        /// Actualiza las tablas de compañía.
        /// </summary>
        /// <param name="transaction">
        /// La transacción que utilizarán las operaciones de base de datos.
        /// </param>
        /// <param name="companyId">
        /// El identificador de la compañía a actualizar.
        /// </param>
        /// <param name="currentVersion">
        /// El número que representa la versión desde la que se actualiza la base de datos.
        /// </param>
        /// <returns>
        /// True si las tablas de compañía se actualizan correctamente y False en caso contrario.
        /// </returns>
        protected virtual bool LaunchCompanyTablesUpdate(IDB transaction, string companyId, double currentVersion)
        {
            // Virtual so a subclass can add its own steps; after the tables, the company
            // configuration is saved with label defaults and the new version.
            bool res = LaunchTablesUpdate(m_tables, transaction, companyId, currentVersion);
            if (res)
            {
                List<BaseConfiguration> bcs = new List<BaseConfiguration>();
                var defaultConfigs = GetCompanyConfiguration(companyId, transaction);
                // The two labels get their default values only when missing, so labels a company
                // already set are kept; UltimaVersion is written every time with the current
                // version string.
                if (defaultConfigs?.GetConfig("EtiquetaUbicacion") == null)
                    bcs.Add(BaseConfiguration.Create("EtiquetaUbicacion", "Departamento"));

                if (defaultConfigs?.GetConfig("EtiquetaCentro") == null)
                    bcs.Add(BaseConfiguration.Create("EtiquetaCentro", "Centro"));

                bcs.Add(BaseConfiguration.Create("UltimaVersion", CurrentVersionString));

                var companyConfig = CompanyConfiguration.Create(GetCompanyTable().CompanyField, companyId, bcs.ToArray());
                res = SaveCompanyConfiguration(companyConfig, transaction);
            }

            return res;
        }

        /// <summary>
        /// Actualiza las tablas de compañía.
        /// </summary>
        private bool LaunchTablesUpdate(List<DbTable> tables, IDB transaction, string companyId, double currentVersion)
        {
            bool res = true;

            // Tables are updated in list order and the first failure stops the loop.
            for (int i = 0; i < tables.Count && res; i++)
            {
                DbTable table = tables[i];
                res = UpdateTable(companyId, table, currentVersion, transaction);
               
                if (res)
                {
                    // Progress is reported only while m_bw exists, that is during UpdateVersion;
                    // after the third of twelve tables the event carries 12 and 3.
                    m_bw?.ReportProgress(0, new UpdateDatabaseProgressEventArgs(tables.Count, i + 1));
                }
            }

            return res;
        }

        /// <summary>
        /// Actualiza sólo una tabla
        /// </summary>
        private bool UpdateTable(string companyId, DbTable table, double currentVersion, IDB transaction)
        {
            bool res = true;
            
            // A table renamed since currentVersion is first brought to its current name, unless
            // CurrentVersionUpdated holds, and a table that was key/value before currentVersion
            // has its BeforeUpdateMethod run and its old-version table dropped.
            if (NameHasChanged(table, currentVersion))
            {
                // Cambio de nombre de la tablas
                if (!CurrentVersionUpdated(table, currentVersion))
                {
                    //Renombrar la tabla con el nombre original y moverle sus registros a la tabla correspondiente.
                    table.ChangeTableName(transaction, companyId, currentVersion, CurrentVersion);
                }

                if (IsKeyValuedBeforeVersion(table, currentVersion))
                {
                    if (table.BeforeUpdateMethod != null)
                        res = table.BeforeUpdateMethod(currentVersion, companyId, transaction);

                    //Borrar la vieja versión  de la tabla

                    var prevTableName = table.GetVersionFullTableName(companyId, currentVersion);
                    if (transaction.TransactionTableExists(prevTableName, false))
                    {
                        var schemas = table.GetTableSchemas(Software);
                        res = transaction.DropTable(schemas, prevTableName) ?? false;
                        if (res)
                            TryClearTableName(table);
                    }
                }

                // With raiseError false this step reports success even when the table has no entry
                // in m_tableNames; an existing entry is set to the current TableName.
                res = TryUpdateTableName(table, null, false);
            }

            // System tables take an empty company code so their names get no suffix.
            var companyCode = table.IsSystemTable ? string.Empty : companyId;
            // Three independent checks follow: rebuild when the table changed since
            // currentVersion, drop columns changed after creation, and remove the table if it
            // became obsolete since then, each running only while earlier steps succeeded.
            if (res && CurrentVersionUpdated(table, currentVersion))
            {
                res = RebuildTable(companyCode, table, currentVersion, transaction);
            }

            if (res && HasChangedAfterCreation(table, currentVersion))
                res = table.DropColumns(companyCode, transaction, currentVersion);

            if (res && HasBeenObsoleted(table, currentVersion))
            {
                if (table.BeforeUpdateMethod != null)
                    res = table.BeforeUpdateMethod(currentVersion, companyCode, transaction);

                // Existence is checked with the company code appended, then the table is dropped
                // and its name entry cleared.
                if (transaction.TransactionTableExists(table.TableName + companyId, false))
                {
                    var schemas = table.GetTableSchemas(Software);
                    res = table.DropTable(companyCode, transaction, schemas);
                    if (res)
                        TryClearTableName(table);
                }
            }

            return res;
        }

        /// <summary>
        /// Reconstruye la tabla del sistema con la versión actual.
        /// </summary>
        /// <param name="companyId">
        /// El código de la compañía que se ha de actualizar.
        /// </param>
        /// <param name="companyTable">
        /// En objeto que representa la tabla del sistema que se ha de reconstruir.
        /// </param>
        /// <param name="currentVersion">
        /// El número que representa la versión desde la que se actualiza la base de datos.
        /// </param>
        /// <param name="transaction">
        /// El objeto que representa la transacción que utilizarán las operaciones de base de datos.
        /// </param>
        /// <returns>
        /// True si la tabla del sistema se reconstruye correctamente y False en caso contrario.
        /// </returns>
        private bool RebuildTable(string companyId, DbTable companyTable, double currentVersion, IDB transaction)
        {
            bool res = true;

            // companyId is empty for system tables, so for them the bare table name is checked.
            bool tableExists = transaction.TransactionTableExists(companyTable.TableName + companyId, false);
            bool addColumns = false;

            // An existing table loses its primary key before column changes and gets it back
            // afterwards through RebuildPrimaryKey.
            if (tableExists)
            {
                var schemas = companyTable.GetTableSchemas(Software);
                res = companyTable.DropPrimaryKey(companyId, transaction, currentVersion, schemas);
            }
            if (res)
            {
                // A table created after currentVersion is created and seeded through
                // InsertUpdateMethod when missing; if it already exists it only gets new columns.
                if (companyTable.VersionUpperThan(CreationVersionSelector, currentVersion, false))
                {
                    if (!tableExists)
                    {
                        var schemas = companyTable.GetTableSchemas(Software);
                        res = companyTable.CreateTable(companyId, transaction, schemas);
                        if (res && companyTable.InsertUpdateMethod != null)
                            res = companyTable.InsertUpdateMethod(companyId, transaction);
                    }
                    else
                        addColumns = true;
                }
                else
                {
                    // An older table missing from the database is created and still goes through
                    // AddColumns, since addColumns follows the creation result.
                    if (!tableExists)
                    {
                        var schemas = companyTable.GetTableSchemas(Software);
                        res = companyTable.CreateTable(companyId, transaction, schemas);
                    }
                    addColumns = res;
                }
            }

            if (res && addColumns)
                res = companyTable.AddColumns(companyId, transaction, currentVersion);

            if (res && tableExists)
            {
                var schemas = companyTable.GetTableSchemas(Software);
                res = companyTable.RebuildPrimaryKey(companyId, transaction, currentVersion, schemas);
            }

            // UpdateMethod runs last, on the final layout; a failure shows the table's ToString
            // text in a message box.
            if (res)
            {
                if (companyTable.UpdateMethod != null)
                    res = companyTable.UpdateMethod(currentVersion, companyId, transaction);
                if (!res)
                    MessageBox.Show(companyTable.ToString());
            }


            return res;
        }

        /// <summary>
        /// Returns null when ClientVersion equals CurrentVersion, as no upgrade is pending.
        /// Otherwise each qualifying table's Adapt delegate returns rows of string values read at
        /// ClientVersion, stored under that table; tables returning no rows are left out, and the
        /// dictionary stays null when none return any.
        /// </summary>
        protected virtual Dictionary<DbTable, List<string[]>> GetAdaptedValues(string companyId, IDB transaction, out bool res, params DbTable[] tables)
        {
            res = true;

            if (this.ClientVersion == this.CurrentVersion)
                return null;

            // A connection opened here is disposed before returning; a caller's connection is left
            // open.
            bool dispose = transaction == null;
            transaction = dispose ? IDB.Create() : transaction;

            Dictionary<DbTable, List<string[]>> adaptedValues = null;
            // Only non-obsolete tables that define Adapt are read; each table is passed to its own
            // delegate together with ClientVersion.
            DbTable[] adaptableTables = tables.Where(t => !t.IsObsolete && t.Adapt != null).ToArray();
            for (int i = 0; res && i < adaptableTables.Length; i++)
            {
                DbTable table = adaptableTables[i];
                List<string[]> rows;
                try
                {
                    rows = table.Adapt(companyId, table, ClientVersion.Value, transaction);
                }
                catch (Exception)
                {
                    // An exception marks the read as failed, and the loop condition then stops
                    // reading further tables.
                    res = false;
                    continue;
                }
                if (rows != null && rows.Any())
                {
                    adaptedValues = adaptedValues ?? new Dictionary<DbTable, List<string[]>>();
                    adaptedValues.Add(table, rows);
                }
            }

            if (dispose)
                transaction.Dispose();
            return adaptedValues;
        }

        /// <summary>
        /// Writes back the rows captured by GetAdaptedValues. Each row's values line up by position
        /// with the table's non-obsolete columns, and the primary-key values build the filter that
        /// decides between insert and update.
        /// </summary>
        protected virtual bool AdaptValues(IDB transaction, string companyId, Dictionary<DbTable, List<string[]>> tableAdaptedValues)
        {
            if (this.ClientVersion == this.CurrentVersion)
                return true;

            if (tableAdaptedValues == null || !tableAdaptedValues.Any())
                return true;

            transaction = transaction ?? IDB.Create();

            bool res = true;
            for (int k = 0; res && k < tableAdaptedValues.Keys.Count; k++)
            {
                DbTable table = tableAdaptedValues.ElementAt(k).Key;
                List<string[]> values = tableAdaptedValues.ElementAt(k).Value;

                // Obsolete columns are left out so the field list matches the table's current
                // layout.
                List<DBColumn> columns = table.Columns.Where(c => !c.IsObsolete).ToList();
                string[] pks = columns.Where(c => c.IsPrimaryKey).Select(c => c.Name).ToArray();
                string[] fields = columns.Select(c => c.Name).ToArray();

                // The target name is the definition's TableName plus the company code for company
                // tables, not an entry of m_tableNames.
                string adaptedTableName = table.TableName + (table.IsSystemTable ? string.Empty : companyId);
                string q = $"SELECT COUNT(*) FROM {adaptedTableName}";
                for (int j = 0; res && j < values.Count; j++)
                {
                    string filter = string.Empty;
                    string[] vals = values[j];
                    for (int c = 0; c < vals.Length; c++)
                    {
                        string field = fields[c];
                        if (pks.Contains(field))
                        {
                            string val = vals[c];
                            if (!string.IsNullOrEmpty(val))
                            {
                                // Empty key values are left out of the filter; values are trimmed
                                // and their quotes doubled. With keys Codigo and Linea holding 'A1
                                // ' and '2', the filter is Codigo='A1' AND Linea='2'.
                                filter = !string.IsNullOrEmpty(filter) ? (filter + " AND " + field + "='" + val.Trim().Replace("'", "''") + "'") : (field + "='" + val.Trim().Replace("'", "''") + "'");
                            }
                        }
                    }

                    string query = q + " WHERE " + filter;
                    // A count of 0 inserts the row, 1 updates it through the filter, and any other
                    // count, including -1, fails and stops the loop.
                    long result = transaction.TransactionScalar(query);
                    bool insert = result == 0;
                    bool update = result != -1 && result == 1;

                    if (insert)
                        res = transaction.TransactionSave(adaptedTableName, fields, vals, false);
                    else if (update)
                        res = transaction.TransactionSave(adaptedTableName, fields, vals, filter, false);
                    else
                        res = false;
                }
            }

            return res;
        }

        #region Events
        /// <summary>
        /// Raises UpdateDatabaseFinished, then disposes and clears m_bw so later synchronous
        /// updates report no progress.
        /// </summary>
        void m_bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (UpdateDatabaseFinished != null)
                UpdateDatabaseFinished(this, new EventArgs());

            if (m_bw != null)
            {
                m_bw.Dispose();
                m_bw = null;
            }
        }

        void m_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. ClientVersion is set before capturing rows so
            // GetAdaptedValues reads them as of the version being upgraded from.
            var arguments = ((UpdateTableArguments)e.Argument);
            string companyId = arguments.CompanyId;
            var currentVersion = arguments.CurrentVersion;
            ClientVersion = currentVersion;

            bool res;
            IDB transaction = IDB.Create();
            // Rows are captured with the same transaction the updates use, and only from
            // GetAllTables, which holds the company tables.
            var adaptedValues = GetAdaptedValues(companyId, transaction, out res, GetAllTables().ToArray());
            if (res)
            {
                try
                {
                    res = LaunchSystemTablesUpdate(transaction, companyId, currentVersion);
                }
                catch (Exception ex)
                {
                    res = false;
                    // The message and stack trace are kept in IDB.Err.Description, which the
                    // message box shows if the update fails.
                    IDB.Err.Description = ex.Message + "\n\n" + ex.StackTrace;
                }
            }

            // The company steps and the write-back run only when the system tables succeeded; one
            // commit or rollback covers all of them.
            if (res)
            {
                try
                {
                    // actualizar tablas de la compañia, procedimientos almacenados
                    res = LaunchCompanyTablesUpdate(transaction, companyId, currentVersion);
                    if (res)
                        res = LaunchStoredProceduresUpdate(transaction, companyId, currentVersion);

                    if (res)
                        res = LaunchScriptsUpdate(transaction, companyId, currentVersion);
                }
                catch (Exception ex)
                {
                    res = false;
                    IDB.Err.Description = ex.Message + "\n\n" + ex.StackTrace;
                }

                try
                {
                    if (res)
                        res = AdaptValues(transaction, companyId, adaptedValues);
                }
                catch (Exception ex)
                {
                    res = false;
                    IDB.Err.Description = ex.Message + "\n\n" + ex.StackTrace;
                }
            }

            if (res)
                res = transaction.CommitTransaction();

            if (!res)
            {
                transaction.RollbackTransaction();
                MessageBox.Show(IDB.Err.Description, "Database update", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Actualiza el progressBar que informa del proceso de actualización de la base de datos.
        /// </summary>
        void m_bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the UpdateDatabaseProgressEventArgs built in LaunchTablesUpdate.
            if (UpdateDatabaseProgress != null)
                 UpdateDatabaseProgress(this, (UpdateDatabaseProgressEventArgs)e.UserState);
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// El software que ha generado la clase del administrador de base de datos.
        /// </summary>
        public SoftwareType Software => m_softwareType;

        /// <summary>
        /// La lista de tablas de las bases de datos de compañía del sistema.
        /// </summary>
        public List<DbTable> Tables => m_tables;

        /// <summary>
        /// La lista de tablas de las bases de datos del sistema.
        /// </summary>
        public List<DbTable> SystemTables => m_systemTables;

        /// <summary>
        /// El número que representa la versión actual de la base de datos.
        /// </summary>
        public double CurrentVersion
        {
            // Recomputed on each read: the highest current version among all tables, raised by any
            // procedure or script version for IDB.CurrentServer. A factory with nothing for the
            // server counts as the tables' version and so changes nothing. With tables at 2.040, a
            // procedure at 2.055 and a script at 2.050, the result is 2.055.
            get
            {
                double tablesVersion = VersionableExtensions.MaxVersion(m_tables.Concat<IVersionable>(m_systemTables), CurrentVersionSelector);

                if (m_storedProcedureFactories.Count > 0)
                {
                    double proceduresVersion = m_storedProcedureFactories.Max(f => f.GetStoredProcedure(IDB.CurrentServer)?.CurrentVersion ?? tablesVersion);
                    if (proceduresVersion > tablesVersion)
                        tablesVersion = proceduresVersion;
                }

                if (m_scriptFactories.Count > 0)
                {
                    double scriptsVersion = m_scriptFactories.Max(f => f.GetScript(IDB.CurrentServer)?.CurrentVersion ?? tablesVersion);
                    if (scriptsVersion > tablesVersion)
                        tablesVersion = scriptsVersion;
                }

                return tablesVersion;
            }
            set { }
        }
        /// <summary>
        /// Holds the version the database had before an upgrade; UpdateVersionSynchronous moves it
        /// to CurrentVersion on success.
        /// </summary>
        public double? ClientVersion { get => m_clientVersion; set => m_clientVersion = value; }
        /// <summary>
        /// Formatted with CurrentVersionFormat and always with a dot, whatever the culture: 2.5
        /// gives 2.500 and 12.3456 gives 12.346.
        /// </summary>
        public string CurrentVersionString => CurrentVersion.ToString(CurrentVersionFormat).Replace(',', '.');
        /// <summary>
        /// Null while ClientVersion is unknown.
        /// </summary>
        public string ClientVersionString => (ClientVersion != null) ? ClientVersion.Value.ToString(CurrentVersionFormat).Replace(',', '.') : null;
        /// <summary>
        /// El nombre de la aplicación que se usará en los mensajes por pantalla referentes a las
        /// actualizaciones en la base de datos.
        /// </summary>
        public string ApplicationName { get => m_applicationName; set => m_applicationName = value; }
        public bool IgnoreDefaults { get =>m_ignoreDefaults; set=>m_ignoreDefaults=value; }

        #region Events

        /// <summary>
        /// Handler para el progreso en la actualización.
        /// </summary>
        public event UpdateDatabaseProgressHandler UpdateDatabaseProgress;

        /// <summary>
        /// Handler para el evento de finalización de la actualización.
        /// </summary>
        public event UpdateDatabaseFinishedHandler UpdateDatabaseFinished;

        #endregion //Events

        // Order by DbTable
        public CompanyConfiguration GetCompanyConfiguration(string code, IDB dr = null)
        {
            // SingleOrDefault gives null when nothing matches and throws when the query returns
            // more than one configuration.
            var companies = GetCompaniesConfiguration(dr, code);
            return companies?.SingleOrDefault();
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="dr">Objeto IDB usado para realizar la transacción a la base de datos</param>
        /// <param name="code">Código de la empresa. Si se pasa nulo se devuelven todos los datos de las empresas</param>
        public List<CompanyConfiguration> GetCompaniesConfiguration(IDB dr = null, string code = null)
        {
            // A null code reads every company; the table is the one GetCompanyTable returns.
            var table = this.GetCompanyTable();
            return GetKeyValueConfigurations(dr, table, null, code);
        }

        /// <summary>
        /// The base writes nothing and reports success; subclasses that persist configuration
        /// override it.
        /// </summary>
        public virtual bool SaveCompanyConfiguration(CompanyConfiguration config, IDB dr = null)
        {
            return true;
        }

        public CompanyConfiguration GetCompanyConfiguration(DbSettings settings)
        {
            return GetCompaniesConfiguration(settings).SingleOrDefault();
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="settings">Datos de conexión</param>
        public List<CompanyConfiguration> GetCompaniesConfiguration(DbSettings settings)
        {
            List<CompanyConfiguration> companiesConfigurations;
            // The snapshot connection comes from TELVORIAProvider and is disposed as soon as the
            // rows are read.
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetCompaniesConfiguration"))
                companiesConfigurations = GetKeyValueConfigurations(dr, GetCompanyTable());

            return companiesConfigurations;
        }
        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="dr">Conexión abierta</param>
        public List<CompanyConfiguration> GetCompaniesConfiguration(TELVORIA dr)
        {
            return GetKeyValueConfigurations(dr, GetCompanyTable());
        }

        public virtual bool SaveCompanyConfiguration(CompanyConfiguration config, TELVORIA dr)
        {
            return true;
        }

        /// <summary>
        /// Builds one insert-or-update statement per entry that is not a database column, instead
        /// of executing them; returns null when the configuration is empty, the table name cannot
        /// be resolved, or no statement resulted.
        /// </summary>
        public string[] GetInsertOrUpdateSQL(KeyValueTable table, CompanyConfiguration companyConfig)
        {
            if (!companyConfig.Any())
                return null;

            if (!this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
                return null;

            List<string> strbuilder = new List<string>();
            string[] fields = companyConfig.GetFields(table.GetColumnNames());
            bool hasCodeField = table.HasColumn("Codigo", StringComparison.InvariantCulture);

            for (int i = 0; i < companyConfig.Count; i++)
            {
                if (companyConfig[i].IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false, hasCodeField, fields);
                if (vals == null) continue;

                string query = IDB.GetInsertOrUpdateQuery(tableName, fields, vals);
                if (!string.IsNullOrEmpty(query))
                {
                    strbuilder.Add(query);
                }
            }

            if (strbuilder.Count > 0)
                return strbuilder.ToArray();

            return null;
        }

        /// <summary>
        /// Reads the single configuration for code from the key/value table of type TTable, then
        /// applies that table's definitions to it.
        /// </summary>
        public CompanyConfiguration GetConfiguration<TTable>(string code, CompanyConfiguration filters = null, IDB dr = null) where TTable : KeyValueTable
        {
            var config = GetConfigurations<TTable>(dr, filters, code)?.SingleOrDefault();
            var table = this.GetKeyValueConfigurationTables().GetTable<TTable>();
            table.ApplyTo(config);
            return config;
        }

        public CompanyConfiguration GetConfiguration(KeyValueTable table, string code, CompanyConfiguration filters = null, IDB dr = null)
        {
            var config = this.GetKeyValueConfigurations(dr, table, filters, code)?.SingleOrDefault();
            table.ApplyTo(config);
            return config;
        }

        /// <summary>
        /// The table instance of type TTable comes from the key/value tables registered in this
        /// manager.
        /// </summary>
        public List<CompanyConfiguration> GetConfigurations<TTable>(IDB dr = null, CompanyConfiguration filters = null, string code = null) where TTable : KeyValueTable
        {
            var table = this.GetKeyValueConfigurationTables().GetTable<TTable>();
            return GetKeyValueConfigurations(dr, table, filters, code);
        }

        public bool SaveExtendedParameters<TTable>(string companyId, BaseConfigurationCollection data, IDB dr = null) where TTable : KeyValueTable
        {
            if (data == null || !data.Any())
                return true;

            var config = CompanyConfiguration.Create(this.GetTable<TTable>().CompanyField, companyId, data);
            return SaveConfiguration<TTable>(config, dr);
        }

        /// <summary>
        /// Entries whose key already exists in the table are updated through that key, the others
        /// inserted. With no caller transaction, one is opened, committed here, and rolled back if
        /// the commit fails.
        /// </summary>
        public bool SaveConfiguration<TTable>(CompanyConfiguration companyConfig, IDB transaction = null) where TTable : KeyValueTable
        {
            if (!companyConfig.Any())
                return true;

            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();

            var table = (DbTable)this.GetKeyValueConfigurationTables().GetTable<TTable>();
            if (!this.TryGetTableName<TTable>(companyConfig.CompanyId, out string tableName))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            // Existing rows are read with the caller's transaction when there is one; otherwise
            // the read uses its own connection, apart from the write transaction.
            var config = GetConfiguration<TTable>(companyConfig.CompanyId, companyConfig, useTransaction ? transaction : null);

            bool commit = !transaction.HasErrors;
            if (!commit) return false;

            string[] fields = companyConfig.GetFields(table.GetColumnNames());
            bool hasCodeField = table.HasColumn("Codigo", StringComparison.InvariantCulture);

            for (int i = 0; commit && i < companyConfig.Count; i++)
            {
                BaseConfiguration conf = companyConfig[i];
                if (conf.IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false, hasCodeField, fields);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Nombre, hasCodeField);
                if (key != null)
                    commit = transaction.TransactionSave(tableName, fields, vals, key, false);
                else
                    commit = transaction.TransactionSave(tableName, fields, vals, false);
            }

            // The final outcome is taken from the transaction's error flag rather than from the
            // last save result.
            commit = !transaction.HasErrors;
            if (commit)
            {
                if (!useTransaction)
                    commit = transaction.CommitTransaction();

                if (!commit)
                    transaction.RollbackTransaction();
            }
            return commit;
        }

        /// <summary>
        /// Same steps as the generic overload for a given table instance; the name is resolved for
        /// that table with the company code appended.
        /// </summary>
        public bool SaveConfiguration(KeyValueTable table, CompanyConfiguration companyConfig, IDB transaction = null)
        {
            if (!companyConfig.Any())
                return true;

            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();
            bool res = true;

            if (!this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            var config = GetConfiguration(table, companyConfig.CompanyId, companyConfig, useTransaction ? transaction : null);

            string[] fields = companyConfig.GetFields(table.GetColumnNames());
            bool hasCodeField = table.HasColumn("Codigo", StringComparison.InvariantCulture);

            for (int i = 0; res && i < companyConfig.Count; i++)
            {
                BaseConfiguration conf = companyConfig[i];
                if (conf.IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false, hasCodeField, fields);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Nombre, hasCodeField);
                if (key != null)
                    res = transaction.TransactionSave(tableName, fields, vals, key, false);
                else
                    res = transaction.TransactionSave(tableName, fields, vals, false);
            }

            res = !transaction.HasErrors;
            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            return res;
        }

        /// <summary>
        /// Deletes from every registered table of type TTable, stopping at the first failure; any
        /// failure rolls back the transaction, including one the caller passed.
        /// </summary>
        public bool DeleteConfiguration<TTable>(CompanyConfiguration companyConfig, IDB transaction = null) where TTable : KeyValueTable
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();
            //No se hacen comprobaciones de obsolete porque se priorizan los valores obsoletos que pasa el usuario
            var tables = this.GetKeyValueConfigurationTables().GetTables<TTable>();
            bool res = true;
            for (int i = 0; res && i < tables.Count(); i++)
            {
                var table = tables.ElementAt(i);
                res = DeleteConfiguration(table, companyConfig, transaction);
            }

            // The commit runs only after every delete succeeded. A failed commit then leads to a
            // rollback.
            if (res && !useTransaction)
                res = transaction.CommitTransaction();

            if (!res)
                transaction.RollbackTransaction();

            return res;
        }

        /// <summary>
        /// DropTable uses this to remove one company's rows from a system key/value table. ApplyTo
        /// shapes the configuration from the table before the delete filter is built from it.
        /// </summary>
        public bool DeleteConfiguration(DbTable table, CompanyConfiguration companyConfig, IDB transaction = null)
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();

            table.ApplyTo(companyConfig);
            //No se hacen comprobaciones de obsolete porque se priorizan los valores obsoletos que pasa el usuario

            string filter = companyConfig.GetFilterQuery(Operation.Delete);

            if (!this.TryGetTableName(companyConfig.CompanyId, table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            bool res = transaction.TransactionDelete(tableName, filter) && !transaction.HasErrors;

            if (res && !useTransaction)
                res = transaction.CommitTransaction();

            // A failure rolls back the transaction even when the caller supplied it.
            if (!res)
                transaction.RollbackTransaction();

            return res;
        }

        /// <summary>
        /// A null code falls back to the filters' company code. Two layouts are read: a column
        /// layout, where each row is one company and each column an entry, and a key/value layout
        /// of Codigo, Nombre, Valor and Descripcion rows grouped by Codigo.
        /// </summary>
        private List<CompanyConfiguration> GetKeyValueConfigurations(IDB dr, DbTable table, CompanyConfiguration filters = null, string code = null)
        {
            bool useTransaction = dr != null;
            dr = useTransaction ? dr : IDB.Create();

            string companyCode = string.IsNullOrEmpty(code) ? (string.IsNullOrEmpty(filters?.CompanyId) ? null : filters.CompanyId) : code;
            if (!this.TryGetTableName(companyCode, table, out string tableName, true))
            {
                dr.HasErrors = true;
                return null;
            }

            bool isKeyValue = this.IsKeyValueModel<KeyValueTable>(table, tableName);

            table.ApplyTo(filters);
            string query = filters.GetSelectQuery(tableName, code, table.GetColumnNames(), table.IsSystemTable);

            dr.Query(query, useTransaction);
            // With no rows the reader is closed, a transaction opened here is closed, and null is
            // returned.
            if (!dr.HasRows)
            {
                dr.CloseReader();
                if (!useTransaction)
                    dr.CloseTransaction();

                return null;
            }

            List<CompanyConfiguration> companiesConfig = null;

            if (!isKeyValue)
            {
                while (dr.Read())
                {
                    // The company code comes from the company field, or from Codigo when the table
                    // has none; the company field itself is not added as an entry.
                    string tmpcode = string.IsNullOrEmpty(table.CompanyField) ? dr.GetString("Codigo") : dr.GetString(table.CompanyField);
                    List<BaseConfiguration> confs = null;
                    for (int k = 0; k < dr.FieldCount; k++)
                    {
                        string fieldName = dr.GetFieldName(k);
                        if (!string.IsNullOrEmpty(table.CompanyField) && string.Equals(table.CompanyField, fieldName, StringComparison.InvariantCultureIgnoreCase))
                            continue;

                        var data = dr.m_dr[k];
                        var bc = BaseConfiguration.Create(fieldName, data);
                        confs = confs ?? new List<BaseConfiguration>();
                        confs.Add(bc);
                    }

                    if (confs != null && confs.Any())
                    {
                        var cc = CompanyConfiguration.Create(table.CompanyField, tmpcode, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                        companiesConfig.Add(cc);
                    }
                }
            }
            else
            {
                List<BaseConfiguration> confs = null;
                string currentGroup = null;
                // Rows are grouped by consecutive Codigo: rows A/x, A/y, B/z give A with x and y,
                // then B with z. A code that reappears after another code starts a new group.
                while (dr.Read())
                {
                    string tmpcode = dr.GetString("Codigo");
                    currentGroup = string.IsNullOrEmpty(currentGroup) ? tmpcode : currentGroup;

                    string name = dr.HasField("Nombre") ? dr.GetString("Nombre") : null;
                    object value = dr.HasField("Valor") ? dr.GetData("Valor") : null;
                    string descripcion = dr.HasField("Descripcion") ? dr.GetString("Descripcion") : null;

                    var bc = BaseConfiguration.Create(name, value, descripcion);

                    // When the code changes, the finished group is stored and the current row
                    // opens the next group.
                    if (!tmpcode.Equals(currentGroup))
                    {
                        var cc = CompanyConfiguration.Create(table.CompanyField, currentGroup, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                        companiesConfig.Add(cc);
                        confs = new List<BaseConfiguration>() { bc };
                        currentGroup = tmpcode;
                    }
                    else
                    {
                        confs = confs ?? new List<BaseConfiguration>();
                        confs.Add(bc);
                    }
                }

                // The last group is stored after the loop, since no change of code closes it.
                if (confs != null && confs.Any())
                {
                    var lastOne = CompanyConfiguration.Create(table.CompanyField, currentGroup, confs);
                    companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                    companiesConfig.Add(lastOne);
                }
            }

            dr.CloseReader();
            if (!useTransaction)
                dr.CloseTransaction();

            // Each result gets the table's definitions applied before it is returned.
            companiesConfig?.ForEach(table.ApplyTo);

            return companiesConfig;
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="settings">Datos de conexión</param>
        /// <param name="filters">Filtros de la consulta.</param>
        public CompanyConfiguration GetConfiguration<TTable>(DbSettings settings, CompanyConfiguration filters = null) where TTable : KeyValueTable
        {
            var tableBase = this.GetKeyValueConfigurationTables().GetTable<TTable>();
            CompanyConfiguration config;
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetConfiguration"))
            {
                config = GetConfigurations<TTable>(dr, filters)?.SingleOrDefault();
                tableBase.ApplyTo(config);
            }

            return config;
        }
        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="IDB"/>
        /// </summary>
        /// <param name="dr">Conexión abierta.</param>
        /// <param name="filters">Filtros de la consulta.</param>
        public CompanyConfiguration GetConfiguration<TTable>(TELVORIA dr, CompanyConfiguration filters = null) where TTable : KeyValueTable
        {
            return GetConfigurations<TTable>(dr, filters)?.SingleOrDefault();
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="settings">Datos de conexión</param>
        /// <param name="dr">Conexión abierta. Si se pasa nulo la conexión se realiza en el método</param>
        /// <param name="table">Tabla a consultar</param>
        /// <param name="filters">Filtros de la consulta.</param>
        public CompanyConfiguration GetConfiguration(KeyValueTable table, DbSettings settings, CompanyConfiguration filters = null, TELVORIA dr = null)
        {
            CompanyConfiguration config;
            // A connection opened here is disposed after the read; a supplied one stays open.
            if (dr == null)
            {
                using (dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetConfiguration"))
                {
                    config = GetKeyValueConfigurations(dr, table, filters)?.SingleOrDefault();
                    table.ApplyTo(config); // Para rellenar nulos de los parámetros que no me vienen del servidor.
                }
            }
            else
            {
                config = GetKeyValueConfigurations(dr, table, filters)?.SingleOrDefault();
                table.ApplyTo(config); // Para rellenar nulos de los parámetros que no me vienen del servidor.
            }
            return config;
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="settings">Datos de conexión</param>
        /// <param name="filters">Filtros de la consulta.</param>
        public List<CompanyConfiguration> GetConfigurations<TTable>(DbSettings settings, CompanyConfiguration filters = null) where TTable : KeyValueTable
        {
            var table = this.GetKeyValueConfigurationTables().GetTable<TTable>();

            List<CompanyConfiguration> companiesConfigurations;
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetConfigurations"))
            {
                companiesConfigurations = GetConfigurations<TTable>(dr, filters);
                companiesConfigurations?.ForEach(table.ApplyTo);
            }
            return companiesConfigurations;
        }

        /// <summary>
        /// Devuelve la configuración de las empresas conectadas al objeto <seealso cref="TELVORIA"/>
        /// </summary>
        /// <param name="dr">Conexión abierta</param>
        /// <param name="filters">Filtros de la consulta.</param>
        public List<CompanyConfiguration> GetConfigurations<TTable>(TELVORIA dr, CompanyConfiguration filters = null) where TTable : KeyValueTable
        {
            var table = this.GetKeyValueConfigurationTables().GetTable<TTable>();
            return GetKeyValueConfigurations(dr, table, filters);
        }

        public bool SaveExtendedParameters<TTable>(DbSettings settings, BaseConfigurationCollection data) where TTable : KeyValueTable
        {
            if (data == null || !data.Any())
                return true;

            // The company code comes from the settings.
            var config = CompanyConfiguration.Create(this.GetTable<TTable>().CompanyField, settings.CompanyId, data);
            return SaveConfiguration<TTable>(settings, config);
        }

        /// <summary>
        /// Guarda los datos en la tabla.
        /// </summary>
        /// <param name="dr">Conexión abierta.</param>
        /// <param name="data">Los datos a guardar.</param>
        public bool SaveExtendedParameters<TTable>(TELVORIA dr, BaseConfigurationCollection data) where TTable : KeyValueTable
        {
            if (data == null || !data.Any())
                return true;

            // The company code is taken from the connection, and the save runs on that same
            // connection with its settings.
            var config = CompanyConfiguration.Create(this.GetTable<TTable>().CompanyField, dr.CompanyId, data);
            return SaveConfiguration<TTable>(dr.DatabaseSettings, config, dr);
        }

        public bool SaveConfiguration<TTable>(DbSettings settings, CompanyConfiguration companyConfig) where TTable : KeyValueTable
        {
            return SaveConfiguration<TTable>(settings, companyConfig, null);
        }
        /// <summary>
        /// Existing rows are read through a separate connection opened from settings, even when a
        /// transaction is supplied. The Codigo column is matched ignoring case here.
        /// </summary>
        public bool SaveConfiguration(DbSettings settings, KeyValueTable table, CompanyConfiguration companyConfig, TELVORIA transaction)
        {
            if (!companyConfig.Any())
                return true;

            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "SaveConfiguration");

            var config = GetConfiguration(table, settings, companyConfig, null);

            string[] fields = companyConfig.GetFields(table.GetColumnNames());
            bool hasCodeField = table.HasColumn("Codigo", StringComparison.InvariantCultureIgnoreCase);
            bool res = true;
            for (int i = 0; res && i < companyConfig.Count; i++)
            {
                BaseConfiguration conf = companyConfig[i];
                if (conf.IsDbColumn)
                    continue;

                // A name that cannot be resolved marks the transaction as failed and ends the
                // method with false.
                if (!this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
                {
                    transaction.HasErrors = true;
                    return !transaction.HasErrors;
                }

                string[] vals = companyConfig.GetValues(i, false, hasCodeField, fields);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Nombre, hasCodeField);
                if (key != null)
                    res = transaction.TransactionSave(tableName, fields, vals, key);
                else
                    res = transaction.TransactionSave(tableName, fields, vals);

                // Each save also fails once the connection has recorded errors, which stops the
                // loop.
                res = res && !transaction.HasErrors;
            }

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            
            return res;
        }
        /// <summary>
        /// Existing rows are read through the same TELVORIA connection used for the writes.
        /// </summary>
        public bool SaveConfiguration<TTable>(DbSettings settings, CompanyConfiguration companyConfig, TELVORIA transaction) where TTable : KeyValueTable
        {
            if (!companyConfig.Any())
                return true;

            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "SaveConfiguration");

            var table = (DbTable)this.GetKeyValueConfigurationTables().GetTable<TTable>();
            var config = GetConfiguration<TTable>(transaction, companyConfig);
            // Errors recorded by that read end the method before anything is written.
            bool res = !transaction.HasErrors;
            if (!res) return false;
            
            string[] fields = companyConfig.GetFields(table.GetColumnNames());
            bool hasCodeField = table.HasColumn("Codigo", StringComparison.InvariantCultureIgnoreCase);
            for (int i = 0; res && i < companyConfig.Count; i++)
            {
                BaseConfiguration conf = companyConfig[i];
                if (conf.IsDbColumn)
                    continue;

                if (!this.TryGetTableName<TTable>(companyConfig.CompanyId, out string tableName))
                {
                    transaction.HasErrors = true;
                    return !transaction.HasErrors;
                }

                string[] vals = companyConfig.GetValues(i, false, hasCodeField, fields);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Nombre, hasCodeField);
                if (key != null)
                    res = transaction.TransactionSave(tableName, fields, vals, key);
                else
                    res = transaction.TransactionSave(tableName, fields, vals);

                res = res && !transaction.HasErrors;
            }

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            return res;
        }

        /// <summary>
        /// Deletes from each table of type TTable on one connection, committed here only when
        /// opened here.
        /// </summary>
        public bool DeleteConfiguration<TTable>(DbSettings settings, CompanyConfiguration companyConfig, TELVORIA transaction = null) where TTable : KeyValueTable
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "DeleteConfiguration");

            //No se hacen comprobaciones de obsolete porque se priorizan los valores obsoletos que pasa el usuario
            var tables = this.GetKeyValueConfigurationTables().GetTables<TTable>();
            bool res = true;

            for (int i = 0; res && i < tables.Count(); i++)
            {
                var table = tables.ElementAt(i);
                res = DeleteConfiguration(table, settings, companyConfig, transaction);
            }

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// The delete filter comes from the configuration after ApplyTo has shaped it for the
        /// table.
        /// </summary>
        public bool DeleteConfiguration(DbTable table, DbSettings settings, CompanyConfiguration companyConfig, TELVORIA transaction = null)
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "DeleteConfiguration");

            table.ApplyTo(companyConfig);

            string filter = companyConfig.GetFilterQuery(Operation.Delete);

            if (!this.TryGetTableName(companyConfig.CompanyId, table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            bool res = transaction.TransactionDelete(tableName, filter) && !transaction.HasErrors;

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// The company code always comes from the connection's CompanyId. In the column layout
        /// every row is tagged with it; in the key/value layout rows carry their own code only when
        /// CompanyId is empty, otherwise all rows fall into one group.
        /// </summary>
        private List<CompanyConfiguration> GetKeyValueConfigurations(TELVORIA dr, DbTable table, CompanyConfiguration filters = null)
        {
            string tmpCode = dr.CompanyId;

            if (!this.TryGetTableName(dr.CompanyId, table, out string tableName, true))
            {
                dr.HasErrors = true;
                return null;
            }
            bool isKeyValue = this.IsKeyValueModel<KeyValueTable>(table, tableName);

            table.ApplyTo(filters);
            string query = filters.GetSelectQuery(tableName, tmpCode, table.GetColumnNames());

            dr.Query(query);
            if (!dr.HasRows)
            {
                dr.CloseReader();
                return null;
            }

            List<CompanyConfiguration> companiesConfig = null;
            if (!isKeyValue)
            {
                while (dr.Read())
                {
                    List<BaseConfiguration> confs = null;
                    for (int k = 0; k < dr.FieldCount; k++)
                    {
                        string fieldName = dr.GetFieldName(k);
                        if (!string.IsNullOrEmpty(table.CompanyField) && string.Equals(table.CompanyField, fieldName, StringComparison.InvariantCultureIgnoreCase))
                            continue;

                        var data = dr.m_dr[k];
                        var bc = BaseConfiguration.Create(fieldName, data);
                        confs = confs ?? new List<BaseConfiguration>();
                        confs.Add(bc);
                    }

                    if (confs != null && confs.Any())
                    {
                        var cc = CompanyConfiguration.Create(table.CompanyField, tmpCode, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                        companiesConfig.Add(cc);
                    }
                }
            }
            else
            {
                List<BaseConfiguration> confs = null;
                string currentGroup = null;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string tmpcode = string.IsNullOrEmpty(tmpCode) ? (string.IsNullOrEmpty(table.CompanyField) ? dr.GetString("Codigo") : dr.GetString(table.CompanyField)) : tmpCode;
                        currentGroup = string.IsNullOrEmpty(currentGroup) ? tmpcode : currentGroup;

                        string name = dr.HasField("Nombre") ? dr.GetString("Nombre") : null;
                        object value = dr.HasField("Valor") ? dr.GetData("Valor") : null;
                        string descripcion = dr.HasField("Descripcion") ? dr.GetString("Descripcion") : null;

                        var bc = BaseConfiguration.Create(name, value, descripcion);

                        if (!tmpcode.Equals(currentGroup))
                        {
                            var cc = CompanyConfiguration.Create(table.CompanyField, currentGroup, confs);
                            companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                            companiesConfig.Add(cc);
                            confs = new List<BaseConfiguration>() { bc };
                            currentGroup = tmpcode;
                        }
                        else
                        {
                            confs = confs ?? new List<BaseConfiguration>();
                            confs.Add(bc);
                        }
                    }

                    if (confs != null && confs.Any())
                    {
                        var lastOne = CompanyConfiguration.Create(table.CompanyField, currentGroup, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyConfiguration>();
                        companiesConfig.Add(lastOne);
                    }
                }
            }

            dr.CloseReader();
            companiesConfig?.ForEach(table.ApplyTo);
            return companiesConfig;
        }

        /// <summary>
        /// Group counterpart of GetInsertOrUpdateSQL: the fields come from the configuration
        /// itself, and null is returned when the name cannot be resolved or no statement results.
        /// </summary>
        public string[] GetInsertOrUpdateSQL(GroupKeyValueTable table, CompanyGroupConfiguration companyConfig)
        {
            List<string> strbuilder = new List<string>();

            if( !this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
            {
                return null;
            }

            string[] fields = companyConfig.GetFields();

            for (int i = 0; i < companyConfig.Count; i++)
            {
                if (companyConfig.ElementAt(i).IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false);
                if (vals == null) continue;

                string query = IDB.GetInsertOrUpdateQuery(tableName, fields, vals);
                if (!string.IsNullOrEmpty(query))
                {
                    strbuilder.Add(query);
                }
            }

            if (strbuilder.Count > 0)
                return strbuilder.ToArray();

            return null;
        }

        public CompanyGroupConfiguration GetGroupConfiguration<TTable>(string code, CompanyGroupConfiguration filters = null, IDB dr = null) where TTable : GroupKeyValueTable
        {
            var config = GetGroupConfigurations<TTable>(dr, filters, code)?.SingleOrDefault();
            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            table.ApplyTo(config);
            return config;
        }

        public CompanyGroupConfiguration GetGroupConfiguration(GroupKeyValueTable table, string code, CompanyGroupConfiguration filters = null, IDB dr = null)
        {
            var config = this.GetGroupKeyValueConfigurations(dr, table, filters, code)?.SingleOrDefault();
            table.ApplyTo(config);
            return config;
        }

        public List<CompanyGroupConfiguration> GetGroupConfigurations<TTable>(IDB dr = null, CompanyGroupConfiguration filters = null, string code = null) where TTable : GroupKeyValueTable
        {
            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            return GetGroupKeyValueConfigurations(dr, table, filters, code);
        }

        public bool SaveExtendedParameters<TTable>(string companyId, GroupConfigurationCollection data, IDB dr = null) where TTable : GroupKeyValueTable
        {
            if (data == null || !data.Any())
                return true;

            var config = CompanyGroupConfiguration.Create(this.GetTable<TTable>().CompanyField, companyId, data);
            return SaveConfiguration<TTable>(config, dr);
        }

        /// <summary>
        /// Existing rows are read without filters, and a stored row is matched by Grupo and Nombre;
        /// matches are updated through their key, the rest inserted.
        /// </summary>
        public bool SaveConfiguration<TTable>(CompanyGroupConfiguration companyConfig, IDB transaction = null) where TTable : GroupKeyValueTable
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();
            bool res = true;

            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            if (!this.TryGetTableName<TTable>(companyConfig.CompanyId, out string tableName))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            var config = GetGroupConfiguration<TTable>(companyConfig.CompanyId, null, useTransaction ? transaction : null);

            string[] fields = companyConfig.GetFields();

            for (int i = 0; res && i < companyConfig.Count; i++)
            {
                GroupConfiguration conf = companyConfig.ElementAt(i);
                if (conf.IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Grupo, conf.Nombre);
                if (key != null)
                    res = transaction.TransactionSave(tableName, fields, vals, key, false);
                else
                    res = transaction.TransactionSave(tableName, fields, vals, false);
            }

            res = !transaction.HasErrors;
            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            return res;
        }

        public bool SaveConfiguration(GroupKeyValueTable table, CompanyGroupConfiguration companyConfig, IDB transaction = null)
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();
            bool res = true;

            if (!this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            var config = GetGroupConfiguration(table, companyConfig.CompanyId, null, useTransaction ? transaction : null);

            string[] fields = companyConfig.GetFields();

            for (int i = 0; res && i < companyConfig.Count; i++)
            {
                GroupConfiguration conf = companyConfig.ElementAt(i);
                if (conf.IsDbColumn)
                    continue;

                string[] vals = companyConfig.GetValues(i, false);
                if (vals == null) continue;

                string key = config?.GetKey(conf.Grupo, conf.Nombre);
                if (key != null)
                    res = transaction.TransactionSave(tableName, fields, vals, key, false);
                else
                    res = transaction.TransactionSave(tableName, fields, vals, false);
            }

            res = !transaction.HasErrors;
            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }
            return res;
        }

        public bool DeleteConfiguration<TTable>(CompanyGroupConfiguration companyConfig, IDB transaction = null) where TTable : GroupKeyValueTable
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();
            //No se hacen comprobaciones de obsolete porque se priorizan los valores obsoletos que pasa el usuario
            var tables = this.GetGroupKeyValueConfigurationTables().GetTables<TTable>();
            bool res = true;
            for (int i = 0; res && i < tables.Count(); i++)
            {
                var table = tables.ElementAt(i);
                res = DeleteConfiguration(table, companyConfig, transaction);
            }

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        public bool DeleteConfiguration(DbTable table, CompanyGroupConfiguration companyConfig, IDB transaction = null)
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : IDB.Create();

            table.ApplyTo(companyConfig);
            //No se hacen comprobaciones de obsolete porque se priorizan los valores obsoletos que pasa el usuario

            string filter = companyConfig.GetFilterQuery(Operation.Delete);

            if (!this.TryGetTableName(companyConfig.CompanyId, table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return !transaction.HasErrors;
            }

            bool res = transaction.TransactionDelete(tableName, filter) && !transaction.HasErrors;

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// Column layout: each row is one group, named by its id column, with every column except
        /// the company field as an entry. Key/value layout: rows of Codigo, Grupo, Nombre, Valor
        /// and Descripcion grouped by consecutive Codigo, with an empty group name when the table
        /// has no Grupo column.
        /// </summary>
        private List<CompanyGroupConfiguration> GetGroupKeyValueConfigurations(IDB dr, DbTable table, CompanyGroupConfiguration filters = null, string code = null)
        {
            bool useTransaction = dr != null;
            dr = useTransaction ? dr : IDB.Create();

            string companyCode = string.IsNullOrEmpty(code) ? (string.IsNullOrEmpty(filters?.CompanyId) ? null : filters.CompanyId) : code;
            if (!this.TryGetTableName(companyCode, table, out string tableName, true))
            {
                dr.HasErrors = true;
                return null;
            }
            bool isKeyValue = this.IsKeyValueModel<GroupKeyValueTable>(table, tableName);

            table.ApplyTo(filters);
            string query = filters.GetSelectQuery(tableName, code);

            dr.Query(query, useTransaction);
            if (!dr.HasRows)
            {
                dr.CloseReader();
                return null;
            }

            List<CompanyGroupConfiguration> companiesConfig = null;
            if (!isKeyValue)
            {
                while (dr.Read())
                {
                    // The company code for each group is read from the row, from the company field
                    // or Codigo when there is none, replacing the code argument already used in
                    // the query.
                    code = dr.GetString(string.IsNullOrEmpty(table.CompanyField) ? "Codigo" : table.CompanyField);
                    var grupo = dr.GetString("id");
                    List<GroupConfiguration> confs = null;
                    for (int k = 0; k < dr.FieldCount; k++)
                    {
                        string fieldName = dr.GetFieldName(k);
                        if (!string.IsNullOrEmpty(table.CompanyField) && string.Equals(table.CompanyField, fieldName, StringComparison.InvariantCultureIgnoreCase))
                            continue;

                        var data = dr.m_dr[k];
                        var bc = GroupConfiguration.Create(grupo, fieldName, data);
                        confs = confs ?? new List<GroupConfiguration>();
                        confs.Add(bc);
                    }

                    if (confs != null && confs.Any())
                    {
                        var cc = CompanyGroupConfiguration.Create(table.CompanyField, code, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                        companiesConfig.Add(cc);
                    }
                }
            }
            else
            {
                List<GroupConfiguration> confs = null;
                string currentGroup = null;
                while (dr.Read())
                {
                    string tmpcode = dr.GetString("Codigo");
                    currentGroup = string.IsNullOrEmpty(currentGroup) ? tmpcode : currentGroup;

                    // Grupo is read as raw data and turned into text with
                    // BaseConfiguration.ParseValue.
                    string grupo = dr.HasField("Grupo") ? BaseConfiguration.ParseValue(dr.GetData("Grupo")) : string.Empty;
                    string name = dr.HasField("Nombre") ? dr.GetString("Nombre") : null;
                    object value = dr.HasField("Valor") ? dr.GetData("Valor") : null;
                    string descripcion = dr.HasField("Descripcion") ? dr.GetString("Descripcion") : null;

                    var bc = GroupConfiguration.Create(grupo, name, value, descripcion);

                    if (!tmpcode.Equals(currentGroup))
                    {
                        var cc = CompanyGroupConfiguration.Create(table.CompanyField, currentGroup, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                        companiesConfig.Add(cc);
                        confs = new List<GroupConfiguration>() { bc };
                        currentGroup = tmpcode;
                    }
                    else
                    {
                        confs = confs ?? new List<GroupConfiguration>();
                        confs.Add(bc);
                    }
                }

                if (confs != null && confs.Any())
                {
                    var lastOne = CompanyGroupConfiguration.Create(table.CompanyField, currentGroup, confs);
                    companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                    companiesConfig.Add(lastOne);
                }
            }

            dr.CloseReader();
            companiesConfig?.ForEach(table.ApplyTo);
            return companiesConfig;
        }

        public CompanyGroupConfiguration GetGroupConfiguration<TTable>(DbSettings settings, CompanyGroupConfiguration filters = null) where TTable : GroupKeyValueTable
        {
            var tableBase = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            CompanyGroupConfiguration config;
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetGroupConfiguration"))
            {
                config = GetGroupConfigurations<TTable>(dr, filters)?.SingleOrDefault();
                tableBase.ApplyTo(config);
            }

            return config;
        }

        public CompanyGroupConfiguration GetGroupConfiguration<TTable>(TELVORIA dr, CompanyGroupConfiguration filters = null) where TTable : GroupKeyValueTable
        {
            return GetGroupConfigurations<TTable>(dr, filters)?.SingleOrDefault();
        }

        public List<CompanyGroupConfiguration> GetGroupConfigurations<TTable>(DbSettings settings, CompanyGroupConfiguration filters = null) where TTable : GroupKeyValueTable
        {
            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();

            List<CompanyGroupConfiguration> companiesConfigurations;
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "GetGroupConfigurations"))
                companiesConfigurations = GetGroupKeyValueConfigurations(dr, table, filters);

            return companiesConfigurations;
        }

        public List<CompanyGroupConfiguration> GetGroupConfigurations<TTable>(TELVORIA dr, CompanyGroupConfiguration filters = null) where TTable : GroupKeyValueTable
        {
            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            return GetGroupKeyValueConfigurations(dr, table, filters);
        }

        public CompanyGroupConfiguration GetGroupConfiguration(GroupKeyValueTable table, string code, CompanyGroupConfiguration filters = null, TELVORIA dr = null)
        {
            CompanyGroupConfiguration config;
            config = GetGroupKeyValueConfigurations(dr, table, filters)?.SingleOrDefault();
            table.ApplyTo(config); // Para rellenar nulos de los parámetros que no me vienen del servidor.
            return config;
        }

        /// <summary>
        /// Guarda la configuración nueva (sin anterior)
        /// </summary>
        public bool SaveExtendedParameters<TTable>(DbSettings settings, GroupConfigurationCollection data) where TTable : GroupKeyValueTable
        {
            if (data == null || !data.Any())
                return true;

            var config = CompanyGroupConfiguration.Create(this.GetTable<TTable>().CompanyField, settings.CompanyId, data);
            return SaveConfiguration<TTable>(settings, config);
        }

        /// <summary>
        /// Existing rows are read through one connection, and the writes go through a second
        /// snapshot connection opened here, which is committed on success and disposed at the end.
        /// </summary>
        public bool SaveConfiguration<TTable>(DbSettings settings, CompanyGroupConfiguration companyConfig) where TTable : GroupKeyValueTable
        {
            if (!companyConfig.Any())
                return true;

            var table = this.GetGroupKeyValueConfigurationTables().GetTable<TTable>();
            var config = GetGroupConfiguration<TTable>(settings, null);
            string[] fields = companyConfig.GetFields();
            bool res = true;
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "SaveConfiguration"))
            {
                if (!this.TryGetTableName<TTable>(companyConfig.CompanyId, out string tableName))
                {
                    dr.HasErrors = true;
                    return dr.HasErrors;
                }

                for (int i = 0; res && i < companyConfig.Count; i++)
                {
                    GroupConfiguration conf = companyConfig.ElementAt(i);
                    if (conf.IsDbColumn)
                        continue;

                    string[] vals = companyConfig.GetValues(i, false);
                    if (vals == null) continue;

                    string key = config?.GetKey(conf.Grupo, conf.Nombre);
                    if (key != null)
                        res = dr.TransactionSave(tableName, fields, vals, key);
                    else
                        res = dr.TransactionSave(tableName, fields, vals);
                }

                res = !dr.HasErrors;
                if (res)
                    res = dr.CommitTransaction();

                if (!res)
                    dr.RollbackTransaction();
            }
            return res;
        }

        /// <summary>
        /// The existing group configuration is read through the connection used for the writes,
        /// opened from settings when none is passed.
        /// </summary>
        public bool SaveConfiguration(DbSettings settings, GroupKeyValueTable table, CompanyGroupConfiguration companyConfig, TELVORIA transaction = null)
        {
            if (!companyConfig.Any())
                return true;

            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "SaveConfiguration");

            var config = GetGroupConfiguration(table, companyConfig.CompanyId, null, transaction);
            string[] fields = companyConfig.GetFields();
            bool res = true;
            // The connection is disposed at the end only when it was opened here.
            using (useTransaction ? null : transaction)
            {
                if (!this.TryGetTableName(companyConfig.CompanyId, (DbTable)table, out string tableName, true))
                {
                    transaction.HasErrors = true;
                    return transaction.HasErrors;
                }

                for (int i = 0; res && i < companyConfig.Count; i++)
                {
                    GroupConfiguration conf = companyConfig.ElementAt(i);
                    if (conf.IsDbColumn)
                        continue;

                    string[] vals = companyConfig.GetValues(i, false);
                    if (vals == null) continue;

                    string key = config?.GetKey(conf.Grupo, conf.Nombre);
                    if (key != null)
                        res = transaction.TransactionSave(tableName, fields, vals, key);
                    else
                        res = transaction.TransactionSave(tableName, fields, vals);
                }

                res = !transaction.HasErrors;
                if (res)
                {
                    if (!useTransaction)
                        res = transaction.CommitTransaction();

                    if (!res)
                        transaction.RollbackTransaction();
                }
            }
            return res;
        }

        /// <summary>
        /// Deletes from each table of type TTable on one connection, stopping at the first failure.
        /// </summary>
        public bool DeleteConfiguration<TTable>(DbSettings settings, CompanyGroupConfiguration companyConfig, TELVORIA transaction = null) where TTable : GroupKeyValueTable
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "DeleteConfiguration");

            var tables = this.GetGroupKeyValueConfigurationTables().GetTables<TTable>();
            bool res = true;

            for (int i = 0; res && i < tables.Count(); i++)
            {
                var table = tables.ElementAt(i);
                res = DeleteConfiguration(table, settings, companyConfig, transaction);
            }

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        public bool DeleteConfiguration(DbTable table, DbSettings settings, CompanyGroupConfiguration companyConfig, TELVORIA transaction = null)
        {
            bool useTransaction = transaction != null;
            transaction = useTransaction ? transaction : TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "DeleteConfiguration");

            table.ApplyTo(companyConfig);

            string filter = companyConfig.GetFilterQuery(Operation.Delete);

            if (!this.TryGetTableName(companyConfig.CompanyId, table, out string tableName, true))
            {
                transaction.HasErrors = true;
                return transaction.HasErrors;
            }

            bool res = transaction.TransactionDelete(tableName, filter) && !transaction.HasErrors;

            if (res)
            {
                if (!useTransaction)
                    res = transaction.CommitTransaction();

                if (!res)
                    transaction.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// The column layout tags every group with the connection's CompanyId; the key/value layout
        /// groups rows by the Codigo each row carries.
        /// </summary>
        private List<CompanyGroupConfiguration> GetGroupKeyValueConfigurations(TELVORIA dr, DbTable table, CompanyGroupConfiguration filters = null)
        {
            string tmpCode = dr.CompanyId;
            if (!this.TryGetTableName(dr.CompanyId, table, out string tableName, true))
            {
                dr.HasErrors = true;
                return null;
            }
            bool isKeyValue = this.IsKeyValueModel<GroupKeyValueTable>(table, tableName);

            table.ApplyTo(filters);
            string query = filters.GetSelectQuery(tableName, tmpCode);

            dr.Query(query);
            if (!dr.HasRows)
            {
                dr.CloseReader();
                return null;
            }

            List<CompanyGroupConfiguration> companiesConfig = null;

            if (!isKeyValue)
            {
                while (dr.Read())
                {
                    var grupo = dr.GetString("id");
                    List<GroupConfiguration> confs = null;
                    for (int k = 0; k < dr.FieldCount; k++)
                    {
                        string fieldName = dr.GetFieldName(k);
                        if (!string.IsNullOrEmpty(table.CompanyField) && string.Equals(table.CompanyField, fieldName, StringComparison.InvariantCultureIgnoreCase))
                            continue;

                        var data = dr.m_dr[k];
                        var bc = GroupConfiguration.Create(grupo, fieldName, data);
                        confs = confs ?? new List<GroupConfiguration>();
                        confs.Add(bc);
                    }

                    if (confs != null && confs.Any())
                    {
                        var cc = CompanyGroupConfiguration.Create(table.CompanyField, tmpCode, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                        companiesConfig.Add(cc);
                    }
                }
            }
            else
            {
                List<GroupConfiguration> confs = null;
                string currentGroup = null;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        string tmpcode = dr.GetString("Codigo");
                        currentGroup = string.IsNullOrEmpty(currentGroup) ? tmpcode : currentGroup;

                        string grupo = dr.HasField("Grupo") ? BaseConfiguration.ParseValue(dr.GetData("Grupo")) : string.Empty;
                        string name = dr.HasField("Nombre") ? dr.GetString("Nombre") : null;
                        object value = dr.HasField("Valor") ? dr.GetData("Valor") : null;
                        string descripcion = dr.HasField("Descripcion") ? dr.GetString("Descripcion") : null;

                        var bc = GroupConfiguration.Create(grupo, name, value, descripcion);

                        if (!tmpcode.Equals(currentGroup))
                        {
                            var cc = CompanyGroupConfiguration.Create(table.CompanyField, currentGroup, confs);
                            companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                            companiesConfig.Add(cc);
                            confs = new List<GroupConfiguration>() { bc };
                            currentGroup = tmpcode;
                        }
                        else
                        {
                            confs = confs ?? new List<GroupConfiguration>();
                            confs.Add(bc);
                        }
                    }

                    if (confs != null && confs.Any())
                    {
                        var lastOne = CompanyGroupConfiguration.Create(table.CompanyField, currentGroup, confs);
                        companiesConfig = companiesConfig ?? new List<CompanyGroupConfiguration>();
                        companiesConfig.Add(lastOne);
                    }
                }
            }

            dr.CloseReader();
            companiesConfig?.ForEach(table.ApplyTo);
            return companiesConfig;
        }

        /// <summary>
        /// Inicializa el diccionario de tablas de este administrador con los nombres de las
        /// tablas actuales.
        /// </summary>
        /// <returns>
        /// True si el diccionario se inicializa correctamente y False en caso contrario.
        /// </returns>
        private bool InitializeTableNames(double version)
        {
            // The map is rebuilt from scratch, with one entry per table still present at version.
            m_tableNames.Clear();
            IDB transaction = IDB.Create();

            // A system table is kept when it is not obsolete or was obsoleted after version: at
            // version 2.000 a table obsoleted in 2.100 keeps its entry, one obsoleted in 1.900
            // does not.
            var allTables = m_systemTables.Where(table => !table.IsObsolete || table.VersionUpperThan(ObsoletedInVersionSelector, version, false));
            for (int i = 0; i < allTables.Count(); i++)
            {
                DbTable system = allTables.ElementAt(i);

                // With an existing database the stored name is the previous name while that table
                // still exists, otherwise the current one; a new database takes the current name
                // without querying.
                string tableName = m_existsDatabase ? GetTableName(system, transaction) : system.TableName;
                try
                {
                    // TryAdd keeps the first entry if a table appears twice; the catch records a
                    // failure so the error path below reports it.
                    m_tableNames.TryAdd(system, tableName);
                }
                catch (Exception exc)
                {
                    IDB.Err.Sender = GetType().Name;
                    IDB.Err.Description = $"There was an error trying to update system tablename´s '{system.GetType().Name}' value. Error: " + exc.Message;
                    transaction.HasErrors = true;
                }
            }

            // Company tables follow the same rule; their entries hold the base name without
            // company code.
            allTables = m_tables.Where(table => !table.IsObsolete || table.VersionUpperThan(ObsoletedInVersionSelector, version, false));
            for (int i = 0; i < allTables.Count(); i++)
            {
                DbTable company = allTables.ElementAt(i);
                string tableName = m_existsDatabase ? GetTableName(company, transaction) : company.TableName;
                try
                {
                    m_tableNames.TryAdd(company, tableName);
                }
                catch (Exception exc)
                {
                    IDB.Err.Sender = GetType().Name;
                    IDB.Err.Description = $"There was an error trying to update company tablename´s '{company.GetType().Name}' value. Error: " + exc.Message;
                    transaction.HasErrors = true;
                }
            }

            // Any recorded error rolls back the connection and throws with the last error
            // description.
            if (!transaction.HasErrors)
                transaction.CloseTransaction();
            else
            {
                transaction.RollbackTransaction();
                throw new ArgumentNullException(nameof(m_tableNames), $"There was an error trying to load tablenames. {IDB.Err.Description}");
            }

            return !transaction.HasErrors;
        }

        private static string GetTableName(DbTable table, IDB transaction)
        {
            // Until an upgrade drops the old table, lookups keep pointing at the table that holds
            // the data.
            if (!PreviousTableExists(table, transaction))
                return table.TableName;
            else
                return table.PreviousTableName;
        }

        /// <summary>
        /// Whether the previous name still stands as a table. MySQL's and PostgreSQL's table lists
        /// also hold views, and a view under a previous name (<see cref="CreateSystemViews"/>) is
        /// not the old table.
        /// </summary>
        private static bool PreviousTableExists(DbTable table, IDB transaction)
        {
            // Only a table found under the previous name and not listed among views counts; on
            // other servers the views check is skipped and existence alone decides. The name is
            // matched regardless of case, and on MySQL only within the current database.
            if (!transaction.TransactionTableExists(table.PreviousTableName, true))
                return false;
            int views = 0;
            if (IDB.CurrentServer == ServerType.MySql || IDB.CurrentServer == ServerType.PostgreSQL)
                ParameterizedCommand.Read("SELECT COUNT(*) AS n FROM INFORMATION_SCHEMA.VIEWS WHERE UPPER(TABLE_NAME) = UPPER(@p0)" + (IDB.CurrentServer == ServerType.MySql ? " AND TABLE_SCHEMA = DATABASE()" : string.Empty),
                    row => views = row.GetInt("n"), table.PreviousTableName);
            return views == 0;
        }

        public bool TryGetTableName<TTable>(string companyId, out string tableName) where TTable : DbTable
        {
            // The table of type TTable is looked up among the keys of m_tableNames, so it must be
            // one of the registered instances.
            DbTable table = m_tableNames.Keys.GetTable<TTable>();
            if (table == null)
            {
                IDB.Err = new ExtendedError();
                IDB.Err.Sender = $"TryGetTableName<{typeof(TTable).Name}>";
                IDB.Err.Description = $"The was an error trying to recover tablename of DbTable {typeof(TTable).Name }.";
                tableName = null;
                return false;
            }
            return TryGetTableName(companyId, table, out tableName);
        }

        public bool TryGetTableName(string companyId, DbTable table, out string tableName, bool raiseError = true)
        {
            // The stored base name gets companyId appended for company tables and nothing for
            // system tables or a null company: base Items with company 003 gives Items003.
            if (m_tableNames.TryGetValue(table, out tableName))
            {
                tableName = tableName + (table.IsSystemTable ? string.Empty : companyId ?? string.Empty);
                return true;
            }
            else
            {
                // With raiseError false a missing entry still returns true and leaves tableName
                // null.
                if (raiseError)
                {
                    IDB.Err = new ExtendedError();
                    IDB.Err.Sender = nameof(TryGetTableName);
                    IDB.Err.Description = $"The was an error trying to recover tablename of DbTable {table.GetType().Name }.";

                    return false;
                }
            }
            return true;
        }

        private bool TryUpdateTableName<TTable>(string tableName = null) where TTable : DbTable
        {
            bool res = true;
            DbTable table = m_tableNames.Keys.GetTable<TTable>();
            if (table != null)
            {
                //Se pone la codición para que, si se le pasa un string vacío, actualice el valor a vacío, ya que el valor
                // por defecto (cuando no se le pasa nada en el parámetro) es almacenar por defecto el tablename.
                res = tableName == string.Empty ? TryClearTableName(table) : TryUpdateTableName(table, tableName);
            }
            return res;
        }

        private bool TryUpdateTableName(DbTable table, string tableName = null, bool raiseError = true)
        {
            // The current value is read without company code and used as the comparand of
            // TryUpdate, so the update applies only if the entry still holds that value. With
            // raiseError false a failed update still returns true.
            bool res = this.TryGetTableName(null, table, out string oldvalue, raiseError);
            if (res)
                res = m_tableNames.TryUpdate(table, tableName ?? table.TableName, oldvalue) || !raiseError;
            return res;
        }
        private bool TryAddOrUpdateTableName(DbTable table, string tableName = null)
        {
            // An existing entry is updated; otherwise a new one is added and IDB.Err is replaced
            // with a fresh ExtendedError, discarding the error the failed lookup recorded.
            bool res = this.TryGetTableName(null, table, out string oldvalue);
            if (res)
                res = m_tableNames.TryUpdate(table, tableName ?? table.TableName, oldvalue);
            else
            {
                IDB.Err = new ExtendedError();
                res = m_tableNames.TryAdd(table, tableName ?? table.TableName);
            }
            return res;
        }
        private bool TryClearTableName(DbTable table)
        {
            // An existing entry keeps its key with an empty name, and the call never reports
            // failure.
            return TryUpdateTableName(table, string.Empty, false);
        }

        /// <summary>
        /// Puts a <typeparamref name="TNew"/>, built for the software, in the place of the registered
        /// <typeparamref name="TOld"/> table, so an edition swaps in its own version of a table.
        /// </summary>
        protected void Replace<TOld, TNew>(SoftwareType software) where TOld : DbTable where TNew : DbTable
        {
            // Replaces the first table of exactly type TOld in each list; TNew needs a constructor
            // taking a SoftwareType. m_tableNames is not touched, so the call belongs inside
            // AddTables1_0, before the constructor builds the name map.
            foreach (var list in new[] { m_tables, m_systemTables })
            {
                int index = list.FindIndex(table => table.GetType() == typeof(TOld));
                if (index >= 0)
                    list[index] = (DbTable)Activator.CreateInstance(typeof(TNew), software);
            }
        }

        protected virtual void AddTableToProperCollection(Func<DbTable> factory, bool mustInclude = true)
        {
            // When mustInclude is false the factory is never called, so the table is not even
            // constructed; otherwise the table goes to the system or company list according to
            // IsSystemTable.
            if (!mustInclude) return;

            var table = factory();
            (table.IsSystemTable ? m_systemTables : m_tables).Add(table);
        }

        public List<string> LoadCompanies(IDB dr = null)
        {
            List<string> listCompanies = new List<string>();
            bool useTransaction = dr != null;
            string tableName;
            var ctable = GetCompanyTable();

            // Failing to resolve the company table's name throws with the recorded error
            // description.
            if (!this.TryGetTableName(null, ctable, out tableName, true))
                throw new ApplicationException(IDB.Err.Description);

            dr = useTransaction ? dr : IDB.Create();

            // DISTINCT returns each company code once; with a caller connection the query joins
            // its transaction.
            dr.Query("SELECT DISTINCT(" + ctable.CompanyField + ") FROM " + tableName, useTransaction);

            while (dr.Read())
            {
                var company = dr.GetString(ctable.CompanyField);
                listCompanies.Add(company);
            }

            dr.CloseReader();

            return listCompanies;
        }

        public List<string> LoadCompanies(TELVORIA dr)
        {
            // A null connection throws ArgumentNullException.
            if (dr == null)
                throw new ArgumentNullException(nameof(dr));

            List<string> listCompanies = new List<string>();

            var ctable = GetCompanyTable();

            if (!this.TryGetTableName(null, ctable, out string tableName, true))
                throw new ApplicationException(IDB.Err.Description);

            dr.Query("SELECT DISTINCT(" + ctable.CompanyField + ") FROM " + tableName, true);

            while (dr.Read())
            {
                var company = dr.GetString(ctable.CompanyField);
                listCompanies.Add(company);
            }

            dr.CloseReader();

            return listCompanies;
        }

        public List<string> LoadCompanies(DbSettings settings)
        {
            // Opens a snapshot connection from the settings for the query.
            return LoadCompanies(TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "LoadCompanies"));
        }

        public virtual DbTable GetCompanyTable()
        {
            // Looks up the registered table named CompaniesTable; subclasses can return another
            // table by overriding.
            return this.GetTable("CompaniesTable");
        }

        public Dictionary<string, List<DbGroup>> LoadAllTables()
        {
            Dictionary<string, List<DbGroup>> dicAllTables = new Dictionary<string, List<DbGroup>>();
            // Each company code maps to the full group list of GetAllDependencies; null when there
            // are no companies.
            var getCodes = LoadCompanies();
            if (getCodes.Count > 0)
            {
                for (int i = 0; i < getCodes.Count; i++)
                {
                    dicAllTables.Add(getCodes[i], GetAllDependencies());
                }
                return dicAllTables;
            }
            else
                return null;
        }

        public IEnumerable<DbTable> GetTablesByGroup(DbGroup dbgroup, double? version = null)
        {
            // With a version, tables active at that version are returned; without one, the
            // non-obsolete ones. The System group is searched in the system tables instead of the
            // company tables. The result is a lazy query over the live lists.
            var result = version.HasValue ?
                m_tables.Where(table => table.DatabaseGroup == dbgroup && table.IsActiveAtVersion(version.Value)) :
                m_tables.Where(table => table.DatabaseGroup == dbgroup && !table.IsObsolete);

            if (dbgroup == DbGroup.System)
            {
                result = version.HasValue ?
                    m_systemTables.Where(table => table.DatabaseGroup == dbgroup && table.IsActiveAtVersion(version.Value)) :
                    m_systemTables.Where(table => table.DatabaseGroup == dbgroup && !table.IsObsolete);
            }

            return result;
        }


        public List<DbTable> GetAllTables()
        {
            // Returns the company table list itself, not a copy, so changes made by a caller
            // affect this manager.
            return m_tables;
        }

        public List<DbGroup> GetDependenciesByGroup(DbGroup group)
        {
            List<DbGroup> returnedList = new List<DbGroup>();

            // Lists the groups a group depends on, usually including itself, by recursion down to
            // the leaf groups. Calendars gives Employees, Department, Center, Workdays, Events,
            // Payroll, Calendars and Profiles. A group not listed returns null.
            switch (group)
            {
                case DbGroup.AttendancePunches:
                case DbGroup.AccessPunches:
                case DbGroup.Closure:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Employees)).ToList();
                    break;
                case DbGroup.Calendars:
                case DbGroup.Profiles:
                    return GetDependenciesByGroup(DbGroup.Employees);
                case DbGroup.Employees:
                case DbGroup.EmployeeTables:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Department)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Center)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Workdays)).ToList();
                    returnedList.Add(DbGroup.Calendars);
                    returnedList.Add(DbGroup.Profiles);
                    break;
                case DbGroup.Petitions:
                case DbGroup.Logs:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Employees)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.System)).ToList();
                    break;
                case DbGroup.Center:
                case DbGroup.Department:
                case DbGroup.Events:
                case DbGroup.ReportTemplates:
                case DbGroup.Terminals:
                case DbGroup.Payroll:
                case DbGroup.Visitors:
                case DbGroup.System:
                    returnedList.Add(group);
                    break;

                case DbGroup.Workdays:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Events)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Payroll)).ToList();
                    break;
                case DbGroup.AttendancePhotos:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.AttendancePunches)).ToList();
                    break;
                case DbGroup.Company:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroup(DbGroup.Profiles)).ToList();
                    returnedList.Add(DbGroup.Terminals);
                    break;
                default: return null;
            }

            return returnedList;
        }

        public List<DbGroup> GetDependenciesByGroupToDel(DbGroup group)
        {
            List<DbGroup> returnedList = new List<DbGroup>();

            // Works in the reverse direction: the groups whose data depends on the given group.
            // Center gives Center, Employees, Profiles, AttendancePunches, AttendancePhotos,
            // AccessPunches, Petitions, Logs and Closure. A group not listed returns null.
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

                    returnedList.Add(group);
                    break;

                case DbGroup.Center:
                case DbGroup.Department:
                case DbGroup.Calendars:
                case DbGroup.Workdays:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Employees)).ToList();
                    break;

                case DbGroup.Employees:
                case DbGroup.EmployeeTables:
                    returnedList.Add(group);
                    returnedList.Add(DbGroup.Profiles);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.AttendancePunches)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.AccessPunches)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Petitions)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Logs)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Closure)).ToList();
                    break;
                case DbGroup.Events:
                    returnedList.Add(group);
                    returnedList.Add(DbGroup.Calendars);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Workdays)).ToList();
                    break;
                case DbGroup.Payroll:
                case DbGroup.Company:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Workdays)).ToList();
                    break;
                case DbGroup.Profiles:
                    return GetDependenciesByGroupToDel(DbGroup.Employees);
                case DbGroup.System:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Petitions)).ToList();
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.Logs)).ToList();
                    break;
                case DbGroup.AttendancePunches:
                    returnedList.Add(group);
                    returnedList = returnedList.Concat(GetDependenciesByGroupToDel(DbGroup.AttendancePhotos)).ToList();
                    break;
                default: return null;
            }

            return returnedList;
        }

        public List<DbGroup> GetAllDependencies()
        {
            // A new list of 19 groups on each call, in a fixed order.
            List<DbGroup> returnedList = new List<DbGroup>()
            {
                DbGroup.AccessPunches,
                DbGroup.AttendancePunches,
                DbGroup.Calendars,
                DbGroup.Center,
                DbGroup.Closure,
                DbGroup.Company,
                DbGroup.Department,
                DbGroup.Employees,
                DbGroup.EmployeeTables,
                DbGroup.Events,
                DbGroup.Logs,
                DbGroup.Petitions,
                DbGroup.Payroll,
                DbGroup.Profiles,
                DbGroup.ReportTemplates,
                DbGroup.System,
                DbGroup.Terminals,
                DbGroup.Workdays,
                DbGroup.AttendancePhotos
            };
            return returnedList;
        }

        /// <summary>
        /// True only on SQL Server and PostgreSQL, the servers in m_storedProceduresAllowedServers.
        /// </summary>
        public bool MustManageScripts => m_storedProceduresAllowedServers.Contains(IDB.CurrentServer);

        #endregion

    }
}
