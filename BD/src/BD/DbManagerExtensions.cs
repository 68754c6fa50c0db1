using System;
using System.Collections.Generic;
using System.Linq;

using DB;
using Shared.Common;

namespace BD
{
    /// <summary>
    /// Finds a manager's tables by type, name or configuration, and the schemas each table lives in.
    /// </summary>
    public static class DbManagerExtensions
    {
        /// <summary>
        /// Every concrete table of the loaded program, built for <paramref name="software"/>, that meets <paramref name="predicate"/>.
        /// </summary>
        public static IEnumerable<DbTable> GetAllDbTables(Func<DbTable, bool> predicate, SoftwareType software)
        {
            var tableTypes = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly =>
                {
                    try { return assembly.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
                })
                .Where(t => t.IsClass && !t.IsAbstract && typeof(DbTable).IsAssignableFrom(t) && t.GetConstructor(new[] { typeof(SoftwareType) }) != null);

            return tableTypes.Select(t => (DbTable)Activator.CreateInstance(t, software)).Where(predicate).ToList();
        }

        /// <summary>
        /// The table's configurations for <paramref name="software"/> that meet <paramref name="predicate"/>.
        /// </summary>
        public static IEnumerable<TableConfigurationAttribute> GetSoftwareConfig(this DbTable table, SoftwareType software, Func<TableConfigurationAttribute, bool> predicate)
        {
            return (table.Configuration ?? Enumerable.Empty<TableConfigurationAttribute>()).Where(a => a.Software == software && predicate(a));
        }

        /// <summary>
        /// The schemas the table is kept in for <paramref name="software"/>: the default one (null)
        /// followed by those it is configured for, such as the archive ("archivo", whose copy keeps
        /// the rows' ids); empty when it lives only in the default one.
        /// </summary>
        public static string[] GetTableSchemas(this DbTable table, SoftwareType software)
        {
            var schemas = table.GetSoftwareConfig(software, a => !string.IsNullOrEmpty(a.Schema)).Select(a => a.Schema).Distinct();
            return schemas.Any() ? new string[] { null }.Concat(schemas).ToArray() : new string[0];
        }

        /// <summary>
        /// Whether the table keeps an archive copy in a schema of its own for <paramref name="software"/>.
        /// </summary>
        public static bool IsArchivable(this DbTable table, SoftwareType software)
        {
            return table.GetSoftwareConfig(software, a => a.Archive && !string.IsNullOrEmpty(a.Schema)).Any();
        }

        public static bool IsTableType<TTable>(this DbTable table) where TTable : DbTable
        {
            return table is TTable;
        }

        /// <summary>
        /// The system tables followed by the company tables.
        /// </summary>
        public static IEnumerable<DbTable> AllTables(this DbManagerBase manager)
        {
            return manager.SystemTables.Concat(manager.GetAllTables());
        }

        public static IEnumerable<KeyValueTable> GetKeyValueConfigurationTables(this DbManagerBase manager)
        {
            return manager.AllTables().OfType<KeyValueTable>();
        }

        public static IEnumerable<GroupKeyValueTable> GetGroupKeyValueConfigurationTables(this DbManagerBase manager)
        {
            return manager.AllTables().OfType<GroupKeyValueTable>();
        }

        /// <summary>
        /// The table of type <typeparamref name="TTable"/>, the current one before an obsolete one.
        /// </summary>
        public static TTable GetTable<TTable>(this IEnumerable<DbTable> tables) where TTable : DbTable
        {
            return tables.GetTables<TTable>().OrderBy(t => t.IsObsolete).FirstOrDefault();
        }

        public static IEnumerable<TTable> GetTables<TTable>(this IEnumerable<DbTable> tables) where TTable : DbTable
        {
            return tables.OfType<TTable>();
        }

        public static TTable GetTable<TTable>(this DbManagerBase manager) where TTable : DbTable
        {
            return manager.AllTables().GetTable<TTable>();
        }

        /// <summary>
        /// The table whose class is named <paramref name="className"/>.
        /// </summary>
        public static DbTable GetTable(this DbManagerBase manager, string className)
        {
            return manager.AllTables().OrderBy(t => t.IsObsolete).FirstOrDefault(t => t.GetType().Name == className);
        }

        /// <summary>
        /// True when <paramref name="table"/> is a <typeparamref name="TTable"/> and the table
        /// <paramref name="tableName"/> in the database holds name/value rows, that is, has the key column "Nombre".
        /// </summary>
        public static bool IsKeyValueModel<TTable>(this DbManagerBase manager, DbTable table, string tableName) where TTable : DbTable
        {
            if (!(table is TTable))
                return false;

            using (var idb = IDB.Create())
            {
                return idb.TransactionFieldExist(tableName, "Nombre") == FieldExists.Exist;
            }
        }

        /// <summary>
        /// The schema steps of the conditional behaviours (CommonData.ConditionalBehaviours.DatabaseCommon),
        /// for the manager's own software.
        /// </summary>
        public static bool Use1812(this DbManagerBase manager) => CommonData.ConditionalBehaviours.DatabaseCommon.Use1812(manager.Software);
        public static bool Use1814(this DbManagerBase manager) => CommonData.ConditionalBehaviours.DatabaseCommon.Use1814(manager.Software);
        public static bool Use1815(this DbManagerBase manager) => CommonData.ConditionalBehaviours.DatabaseCommon.Use1815(manager.Software);
        public static bool Use1816(this DbManagerBase manager) => CommonData.ConditionalBehaviours.DatabaseCommon.Use1816(manager.Software);
        public static bool Use1817(this DbManagerBase manager) => CommonData.ConditionalBehaviours.DatabaseCommon.Use1817(manager.Software);
    }
}
