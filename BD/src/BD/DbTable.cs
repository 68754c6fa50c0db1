/*
 * Describes a versioned database table as a list of DBColumn definitions plus an optional history
 * of DBTableName entries, and turns that description into DDL for MySQL, Oracle, SQL Server and
 * PostgreSQL. Creation runs CREATE TABLE, then indexes, then Oracle sequences and triggers, then
 * the insert-defaults delegate, and each step runs only if the one before it succeeded. Upgrades
 * compare each column's version with a target version to add, rename, retype or drop columns and
 * to rebuild primary keys. Nearly every statement reads the dialect from IDB.CurrentServer, and
 * most operations come in two forms, one taking an IDB and one taking a TELVORIA with DbSettings.
 * The constructor sets only the software type, so m_columns and m_tableName must be assigned, by a
 * subclass or through the Columns and TableName setters, before any of these methods run.
 */
using DB;
using DB.Clases;
using ExtensionMethods;
using Npgsql;
using NpgsqlTypes;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BD
{
    /// <summary>
    /// Abstract base whose subclasses supply DatabaseGroup and fill the protected fields. It also
    /// implements the versionable interfaces, so VersionableExtensions helpers can compare the
    /// table itself with a version, as GetQuery and GetActiveForVersionColumns do.
    /// </summary>
    public abstract class DbTable : IObsoletedVersionable, IVersionable, IExtendedVersionable
    {
        #region Attributes

        #region Software

        /// <summary>
        /// Software type given at construction and exposed read-only through Software.
        /// GetCustomsColumnsForSchema does not read it; it reads the global
        /// CommonData.ConditionalBehaviours.Software instead.
        /// </summary>
        protected SoftwareType m_software;

        #endregion

        #region Versionable implementation

        /// <summary>
        /// Backing values for IsObsolete and ObsoletedInVersion. The public setters discard what is
        /// assigned, so only code that writes these protected fields directly changes them.
        /// </summary>
        protected bool m_IsObsolete;
        protected double m_ObsoletedInVersion;

        #endregion        

        #region DbTable Implementation

        /// <summary>
        /// Backing field of IsSystemTable. A system table is shared by all companies, so its
        /// physical name in DropTable and GetVersionFullTableName, and its Oracle sequence and
        /// trigger names, omit the companyId suffix.
        /// </summary>
        protected bool m_isSystemTable;
        /// <summary>
        /// The first schema version, at which a table's original columns were created.
        /// </summary>
        protected const double InitialVersion = 1.0;

        /// <summary>
        /// Column definitions for every version, obsolete ones included. Nearly every method
        /// enumerates this list, so it must be assigned first because the constructor leaves it
        /// null. List position matters: GetActiveForVersionColumns compares list indexes, and
        /// columns without an Order keep this order in CREATE TABLE.
        /// </summary>
        protected List<DBColumn> m_columns;
        /// <summary>
        /// Base physical name. Most statements append companyId to it, so "Pedidos" with companyId
        /// "01" addresses the table "Pedidos01".
        /// </summary>
        protected string m_tableName;
        protected string m_previousTableName;
        protected string m_companyField;
        /// <summary>
        /// Short name used to build Oracle sequence and trigger names in GetDBObjectName, which
        /// throws ArgumentNullException when it is empty.
        /// </summary>
        protected string m_ShortTableName;

        #endregion

        #region DbTable Queries

        /// <summary>
        /// History of the table's names by version. The lookups that call Last with a predicate
        /// depend on the list being in ascending version order. When the list is null, the table is
        /// treated as having only m_tableName.
        /// </summary>
        protected IList<DBTableName> m_tableNames;
        protected object m_filter;

        #endregion

        #region Update Data Delegates

        /// <summary>
        /// Delegate run by the IDB creation path after the table, indexes and sequences exist,
        /// unless defaults are ignored. A false result makes the whole creation report failure.
        /// </summary>
        protected InsertDefaults m_insertDefaultsMethod;
        /// <summary>
        /// Counterpart of m_insertDefaultsMethod for the TELVORIA creation path, which passes it
        /// the TELVORIA transaction.
        /// </summary>
        protected NSInsertDefaults m_insertDefaultsNSMethod;

        protected InsertDefaults m_insertUpdateMethod;
        protected NSInsertDefaults m_insertUpdateNSMethod;

        #endregion

        #region Table modification methods

        protected UpdateMethod m_updateMethod;
        protected NSUpdateMethod m_updateNSMethod;

        #endregion

        #region Adaptacion de datos

        protected AdaptData m_adaptData;

        #endregion

        #region Versionado modelo key value

        /// <summary>
        /// Backing value for KeyValueModelInVersion. The property setter discards assignments, so
        /// only code that writes this field changes it.
        /// </summary>
        protected double m_keyValueModelInVersion;

        #endregion
        #endregion

        #region Properties

        #region Databases

        /// <summary>
        /// Database group of the table. GetTableName passes it into the entry it builds when there
        /// is no name history, and GetDbGroupFromVersion returns it when no entry matches a
        /// version.
        /// </summary>
        public abstract DbGroup DatabaseGroup { get; }

        #endregion

        #region Table Modification Methods

        public UpdateMethod BeforeUpdateMethod;
        public UpdateMethod AfterUpdateMethod;

        public UpdateMethod UpdateMethod
        {
            get
            {
                return m_updateMethod;
            }
            set
            {
                m_updateMethod = value;
            }
        }

        /// <summary>
        /// Define el método que se ejecutará al final para los ajustes sobre los datos después de las actualizaciones
        /// de base del sistema
        /// </summary>
        public AdaptData Adapt
        {
            get
            {
                return m_adaptData;
            }
            set
            {
                m_adaptData = value;
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        protected DbTable(SoftwareType software)
        {
            m_software = software;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Inserts the item at its Order index when the list already holds at least that many
        /// columns, and otherwise appends it. With three columns, Order 2 goes to index 2, ahead of
        /// the former third column; Order 3 inserts at index 3, which is the same as appending;
        /// Order 5 is appended as the fourth column.
        /// </summary>
        protected void AddColumn(DBColumn item)
        {
            if (item.Order.HasValue && m_columns.Count >= item.Order.Value)
            {
                m_columns.Insert(item.Order.Value, item);
            }
            else
            {
                m_columns.Add(item);
            }
        }

        /// <summary>
        /// Scans every name entry and keeps the one with the highest version that does not exceed
        /// the argument. On equal versions the later entry wins because of &gt;=. With entries 1.0
        /// "Cli" and 2.0 "Clientes", version 1.7 gives "Cli", 2.0 gives "Clientes" and 0.5 gives an
        /// empty string. Without a history it returns m_tableName.
        /// </summary>
        public string GetOldTableName(double version)
        {
            double higher = double.MinValue;
            var name = string.Empty;
            if (m_tableNames != null)
            {
                foreach (var tableName in m_tableNames)
                {
                    if (tableName.Version <= version && tableName.Version >= higher)
                    {
                        higher = tableName.Version;
                        name = tableName.Name;
                    }
                }
            }
            else
            {
                name = m_tableName;
            }
            return name;
        }

        /// <summary>
        /// Takes the last entry in list order whose version does not exceed the argument, so it
        /// relies on ascending order. Last throws InvalidOperationException when no entry
        /// qualifies, for example version 0.5 when the first entry is at 1.0. With no entries it
        /// returns TableName.
        /// </summary>
        public string GetVersionTableName(double version)
        {
            if (m_tableNames != null && m_tableNames.Any())
            {
                return m_tableNames.Last(tn => tn.Version <= version).Name;
            }
            return TableName;
        }

        /// <summary>
        /// Picks the name the same way as GetVersionTableName, then appends companyId unless the
        /// chosen entry, or the table itself when there is no history, is a system table. With
        /// entries 1.0 "Cli" (company table) and 2.0 "Clientes" (system table) and companyId "01",
        /// version 1.5 gives "Cli01" and version 2.3 gives "Clientes".
        /// </summary>
        public string GetVersionFullTableName(string companyId, double version)
        {
            string tableName;
            bool isSystemTable;

            if (m_tableNames != null && m_tableNames.Any())
            {
                var dbTableName = m_tableNames.Last(tn => tn.Version <= version);
                tableName = dbTableName.Name;
                isSystemTable = dbTableName.IsSytemTable;
            }
            else
            {
                isSystemTable = this.IsSystemTable;
                tableName = TableName;
            }

            return tableName + (isSystemTable ? string.Empty : companyId);
        }

        /// <summary>
        /// Returns null when there is no history. Otherwise it asks the last entry for its
        /// predecessor through Anterior, even when the list holds only one entry, which
        /// PreviousDbTableName does not do.
        /// </summary>
        public DBTableName GetPreviousTableName()
        {
            return m_tableNames?.LastOrDefault()?.Anterior(m_tableNames);
        }

        /// <summary>
        /// Uses the same highest-not-above search as GetOldTableName but starts from 1, so entries
        /// below version 1 never match. It returns the entry itself, or null when nothing
        /// qualifies. Without a history it builds an entry from TableName, CurrentVersion,
        /// IsSystemTable and DatabaseGroup.
        /// </summary>
        public DBTableName GetTableName(double version)
        {
            double higher = 1;
            DBTableName name = null;
            if (m_tableNames != null)
            {
                foreach (var tableName in m_tableNames)
                {
                    if (tableName.Version <= version && tableName.Version >= higher)
                    {
                        higher = tableName.Version;
                        name = tableName;
                    }
                }
            }
            else
            {
                name = new DBTableName(TableName, CurrentVersion, IsSystemTable, DatabaseGroup);
            }
            return name;
        }

        /// <summary>
        /// Falls back to TableName and IsSystemTable when GetTableName finds no entry, then appends
        /// companyId only when the result is a company table.
        /// </summary>
        public string GetTableName(string companyId, double version)
        {
            DBTableName name = GetTableName(version);
            return (name?.Name ?? TableName) + ((name?.IsSytemTable ?? IsSystemTable) ? string.Empty : companyId);
        }

        /// <summary>
        /// Si la tabla se encuentra en el esquema nuevo, comprueba si existe la tabla cuando la versión era inferior. En tal caso modifica el nombre de la tabla y le asigna el nombre correspondiente a la versión
        /// </summary>
        public void ChangeTableName(IDB transaction, string companyId, double currentVersion, double lastVersion)
        {
            // Acts only when the name for currentVersion differs from m_tableName. Both full names
            // below include companyId for company tables.
            var newVersionTable = GetVersionTableName(currentVersion);
            if (!string.IsNullOrEmpty(newVersionTable))
                if (newVersionTable != m_tableName)
                {
                    newVersionTable = GetVersionFullTableName(companyId, currentVersion);
                    var oldVersionTable = GetVersionFullTableName(companyId, lastVersion);

                    // Both existence checks are called on the transaction, so it must not be null
                    // here.
                    bool newVersionTableExists = transaction.TransactionTableExists(newVersionTable, false);
                    bool oldVersionTableExists = transaction.TransactionTableExists(oldVersionTable, false);

                    // When only the current-version table exists, it is renamed to the name the
                    // last version used, because GetChangeTableNameQuery takes the source name
                    // first. If both tables exist, or neither does, nothing is executed.
                    if (newVersionTableExists && !oldVersionTableExists)
                    {
                        var changeTableNameQuery = GetChangeTableNameQuery(newVersionTable, oldVersionTable);
                        transaction.TransactionalNonQuery(changeTableNameQuery);
                    }
                }
        }

        /// <summary>
        /// Builds the rename statement for MySQL, Oracle or SQL Server, quoting names with
        /// back-quotes on MySQL and using sp_rename on SQL Server. Any other server, PostgreSQL
        /// included, gets an empty string.
        /// </summary>
        private string GetChangeTableNameQuery(string oldName, string newName)
        {
            var query = string.Empty;

            switch (IDB.CurrentServer)
            {
                case ServerType.MySql:
                    query = string.Format("RENAME TABLE `{0}` TO `{1}`", oldName, newName);
                    break;

                case ServerType.Oracle:
                    query = string.Format("RENAME {0} TO {1}", oldName, newName);
                    break;

                case ServerType.SqlServer:
                    query = string.Format("EXEC sp_rename '{0}', '{1}'", oldName, newName);
                    break;
            }

            return query;
        }

        /// <summary>
        /// Saves one row whose values follow the given columns, each name once in the order it
        /// first appears (a column redefined at a later version keeps its first place).
        /// </summary>
        protected bool SaveValue(IDB transaction, string companyId, List<DBColumn> columns, params string[] values)
        {
            return SaveValue(transaction, companyId, columns.Select(column => column.Name).Distinct().ToArray(), values);
        }

        /// <summary>
        /// Writes to m_tableName plus companyId, even for system tables. With no transaction it
        /// uses the static IDB.Save, and otherwise TransactionSave on the transaction; the trailing
        /// false is passed unchanged to both.
        /// </summary>
        protected bool SaveValue(IDB transaction, string companyId, string[] fields, params string[] values)
        {
            if (transaction == null)
                return IDB.Save(m_tableName + companyId, fields, values, false);
            else
                return transaction.TransactionSave(m_tableName + companyId, fields, values, false);
        }

        /// <summary>
        /// Maps the abstract DbType to MySQL DDL. Text with length 0 becomes TEXT and length 30
        /// becomes VARCHAR(30); booleans share TINYINT; Autonumeric carries AUTO_INCREMENT; Decimal
        /// uses the length as precision with scale 0. Unlisted types give an empty string, which
        /// leaves only the default and null clauses.
        /// </summary>
        private string GetMySQLDataTypeDescription(DbType type, int length, string schema = null)
        {
            var value = string.Empty;
            switch (type)
            {
                case DbType.Text:
                    value = length == 0
                         ? "TEXT"
                         : string.Format("VARCHAR({0})", length);
                    break;
                case DbType.LongText:
                    value = "TEXT";
                    break;
                case DbType.SmallInt:
                    value = "SMALLINT";
                    break;
                case DbType.Int:
                    value = "INT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    value = "TINYINT";
                    break;
                case DbType.BigInt:
                    value = "BIGINT";
                    break;
                case DbType.Float:
                    value = "FLOAT";
                    break;
                case DbType.Binary:
                    value = "BLOB";
                    break;
                case DbType.Autonumeric:
                    value = "BIGINT AUTO_INCREMENT";
                    break;
                case DbType.Decimal:
                    value = string.Format("DECIMAL({0},0)", length);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same mapping as the MySQL one, except that Binary becomes IMAGE and Autonumeric becomes
        /// BIGINT IDENTITY, so SQL Server fills autonumeric values itself and CreateSequences does
        /// nothing for it.
        /// </summary>
        private string GetSqlServerDataTypeDescription(DbType type, int length, string schema = null)
        {
            var value = string.Empty;
            switch (type)
            {
                case DbType.Text:
                    value = length == 0
                         ? "TEXT"
                         : string.Format("VARCHAR({0})", length);
                    break;
                case DbType.LongText:
                    value = "TEXT";
                    break;
                case DbType.SmallInt:
                    value = "SMALLINT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    value = "TINYINT";
                    break;
                case DbType.Int:
                    value = "INT";
                    break;
                case DbType.Float:
                    value = "FLOAT";
                    break;
                case DbType.BigInt:
                    value = "BIGINT";
                    break;
                case DbType.Binary:
                    value = "IMAGE";
                    break;
                case DbType.Autonumeric:
                    value = "BIGINT IDENTITY";
                    break;
                case DbType.Decimal:
                    value = string.Format("DECIMAL({0},0)", length);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Text with no length becomes an unbounded VARCHAR, and TinyInt and Boolean widen to
        /// SMALLINT. Autonumeric is BIGSERIAL, except in the schema named archivo (compared
        /// case-insensitively), where it is a plain BIGINT.
        /// </summary>
        private string GetPostgreSQLDataTypeDescription(DbType type, int length, bool alterColumn, string schema = null)
        {
            var value = string.Empty;
            switch (type)
            {
                case DbType.Text:
                    value = length == 0
                        ? "VARCHAR"
                        : string.Format("VARCHAR({0})", length);
                    break;
                case DbType.LongText:
                    value = "TEXT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                case DbType.SmallInt:
                    value = "SMALLINT";
                    break;
                case DbType.Int:
                    value = "INT";
                    break;
                case DbType.Float:
                    value = "FLOAT";
                    break;
                case DbType.BigInt:
                    value = "BIGINT";
                    break;
                case DbType.Binary:
                    value = "BYTEA";
                    break;
                case DbType.Autonumeric:
                    value = !string.Equals(schema, "archivo", StringComparison.InvariantCultureIgnoreCase)
                        ? "BIGSERIAL"
                        : "BIGINT";
                    break;
                case DbType.Decimal:
                    value = string.Format("DECIMAL({0},0)", length);
                    break;
            }

            if (string.IsNullOrEmpty(value))
                return value;

            // PostgreSQL's ALTER COLUMN needs the TYPE keyword before the new type, giving for
            // example "TYPE INT", while CREATE TABLE takes the bare type. An unmapped type returns
            // empty before the prefix is added.
            if (!alterColumn)
                return value;
            return "TYPE " + value;
        }

        /// <summary>
        /// A partir de la versión 12c es posible obtener un campo varchar de hasta 32K bytes,
        /// pero este cambio requiere unos ciertos pasos más y un cambio de parámetros de base de datos.
        /// Ver más información en: http://www.toadworld.com/platforms/oracle/b/weblog/archive/2013/08/09/oracle-12c-allowing-extended-32k-varchar2-size
        /// </summary>
        private string GetOracleDataTypeDescription(DbType type, int length, string schema = null)
        {
            // Text lengths are doubled, so length 50 gives VARCHAR(100), and no length gives
            // VARCHAR(4000). SmallInt, TinyInt/Boolean, Int and BigInt become NUMBER with 3, 2, 10
            // and 20 digits. Autonumeric is a plain NUMBER(20) because CreateSequences adds a
            // sequence and a trigger to fill it.
            var value = string.Empty;
            switch (type)
            {
                case DbType.Text:
                    value = length == 0
                        ? "VARCHAR(4000)"
                        : string.Format("VARCHAR({0})", length * 2);
                    break;
                case DbType.LongText:
                    value = "VARCHAR2(4000)";
                    break;
                case DbType.SmallInt:
                    value = "NUMBER(3)";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    value = "NUMBER(2)";
                    break;
                case DbType.Int:
                    value = "NUMBER(10)";
                    break;
                case DbType.BigInt:
                    value = "NUMBER(20)";
                    break;
                case DbType.Float:
                    value = "FLOAT";
                    break;
                case DbType.Binary:
                    value = "BLOB";
                    break;
                case DbType.Autonumeric:
                    value = "NUMBER(20)";
                    break;
                case DbType.Decimal:
                    value = string.Format("DECIMAL({0},0)", length);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Joins the server-specific type with its DEFAULT and NOT NULL clauses, which
        /// GetDefaultNotNulStatements orders per server. The alterColumn flag matters only for
        /// PostgreSQL. The update flag only affects defaults on servers other than Oracle and
        /// PostgreSQL.
        /// </summary>
        private string GetDataTypeDescription(DBColumn column, bool alterColumn, bool update = true, string schema = null)
        {
            var value = new StringBuilder();
            var type = string.Empty;
            switch (IDB.CurrentServer)
            {
                case ServerType.MySql:
                    type = GetMySQLDataTypeDescription(column.DataType, column.Length, schema);
                    break;
                case ServerType.Oracle:
                    type = GetOracleDataTypeDescription(column.DataType, column.Length, schema);
                    break;
                case ServerType.SqlServer:
                    type = GetSqlServerDataTypeDescription(column.DataType, column.Length, schema);
                    break;
                case ServerType.PostgreSQL:
                    type = GetPostgreSQLDataTypeDescription(column.DataType, column.Length, alterColumn, schema);
                    break;
            }
            value.Append(type);

            // Añade los estamentos relacionados con valores por defecto y la naturaliza de nulidad de la columna
            var defaultNotNull = GetDefaultNotNulStatements(column, alterColumn, update);
            if (!string.IsNullOrEmpty(defaultNotNull))
            {
                if (IDB.CurrentServer != ServerType.PostgreSQL)
                    value.Append(defaultNotNull);
                else
                {
                    // Postgres necesita que se incluya una alteración del tipo por cada estamento
                    var comma = alterColumn ? "," : string.Empty;
                    // In PostgreSQL ALTER mode the comma turns the result into a list, for example
                    // "TYPE INT, SET DEFAULT 0, SET NOT NULL", which ChangePostgressColumn splits
                    // into separate ALTER COLUMN actions.
                    value.Append(comma + defaultNotNull);
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Oracle and PostgreSQL put DEFAULT before NOT NULL, and the other servers put NOT NULL
        /// first, so SQL Server gets " NOT NULL DEFAULT 0". In PostgreSQL ALTER mode a comma
        /// separates the two clauses only when both are present.
        /// </summary>
        private string GetDefaultNotNulStatements(DBColumn column, bool alterColumn, bool update)
        {
            var value = new StringBuilder();
            var defaultValue = GetDefaultStatement(column, alterColumn, update);
            var notNull = GetNotNullStatement(column, alterColumn, update);

            switch (IDB.CurrentServer)
            {
                case ServerType.Oracle:
                    // En Oracle el default se tiene que definir antes del not null, en caso contrario, Oracle no lo reconoce
                    value.Append(defaultValue);
                    value.Append(notNull);
                    break;

                case ServerType.PostgreSQL:
                    // En postgresql lo mismo, aunque tiene que aparecer explícitamente el orden en caso de que falte alguna opción
                    value.Append(defaultValue);
                    if (!string.IsNullOrEmpty(defaultValue) && !string.IsNullOrEmpty(notNull))
                    {
                        notNull = alterColumn ? "," + notNull : notNull;
                    }
                    value.Append(notNull);
                    break;

                default:
                    value.Append(notNull);
                    value.Append(defaultValue);
                    break;
            }

            return value.ToString();
        }

        /// <summary>
        /// Text and LongText defaults are wrapped in single quotes and anything else is written as
        /// its ToString(), giving " DEFAULT 0" or " DEFAULT 'N'". Oracle and PostgreSQL emit the
        /// default whatever update says; the other servers emit it only when update is true. A null
        /// DefaultValue gives an empty string.
        /// </summary>
        private string GetDefaultStatement(DBColumn column, bool alterColumn, bool update)
        {
            StringBuilder value = null;
            switch (IDB.CurrentServer)
            {
                case ServerType.Oracle:
                    if (column.DefaultValue != null)
                    {
                        value = new StringBuilder();
                        if (column.DataType != DbType.Text && column.DataType != DbType.LongText) // Si no es de texto añade el valor sin comillas
                            value.Append(" DEFAULT " + column.DefaultValue.ToString());
                        else
                            value.Append(" DEFAULT '" + column.DefaultValue.ToString() + "'");
                    }
                    break;

                case ServerType.PostgreSQL:
                    if (column.DefaultValue != null)
                    {
                        // In ALTER mode PostgreSQL needs SET DEFAULT, so the clause becomes " SET
                        // DEFAULT 0" instead of "  DEFAULT 0".
                        var alter = alterColumn ? "SET" : string.Empty;
                        value = new StringBuilder();
                        if (column.DataType != DbType.Text && column.DataType != DbType.LongText)
                        {
                            value.Append(string.Format(" {0} DEFAULT {1}", alter, column.DefaultValue));
                        }
                        else
                        {
                            value.Append(string.Format(" {0} DEFAULT '{1}'", alter, column.DefaultValue));
                        }

                    }
                    break;

                default:
                    if (update)
                        if (column.DefaultValue != null)
                        {
                            value = new StringBuilder();
                            if (column.DataType != DbType.Text && column.DataType != DbType.LongText)
                                value.Append(" DEFAULT " + column.DefaultValue.ToString());
                            else
                                value.Append(" DEFAULT '" + column.DefaultValue.ToString() + "'");
                        }
                    break;
            }

            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Oracle adds NOT NULL only to non-key columns. PostgreSQL and the other servers add it to
        /// not-null columns and to key columns alike, and PostgreSQL writes SET NOT NULL in ALTER
        /// mode. With no clause the result is an empty string.
        /// </summary>
        private string GetNotNullStatement(DBColumn column, bool alterColumn, bool update)
        {
            StringBuilder value = null;
            switch (IDB.CurrentServer)
            {
                case ServerType.Oracle:
                    if (column.IsNotNull && !column.IsPrimaryKey)
                    {
                        value = new StringBuilder();
                        value.Append(" NOT NULL");
                    }
                    break;

                case ServerType.PostgreSQL:
                    if (column.IsNotNull || column.IsPrimaryKey)
                    {
                        var alter = alterColumn ? "SET" : string.Empty;
                        value = new StringBuilder();
                        value.Append(" " + alter + " NOT NULL");
                    }
                    break;

                default:
                    if (column.IsNotNull || column.IsPrimaryKey)
                    {
                        value = new StringBuilder();
                        value.Append(" NOT NULL");
                    }
                    break;
            }

            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Crea la tabla en la base de datos
        /// </summary>
        /// <returns>
        /// Si la operación se llevó a cabo correctamente
        /// </returns>
        public bool CreateTable(string companyId, string[] schemas)
        {
            return CreateTable(companyId, null, schemas);
        }

        /// <summary>
        /// Crea la tabla en la base de datos
        /// </summary>
        /// <returns>
        /// Si la operación se llevó a cabo correctamente
        /// </returns>
        public bool CreateTable(string companyId, IDB transaction, string[] schemas)
        {
            // Without schemas, one pass runs with the null schema. Otherwise each schema is
            // processed in order, and the loop stops at the first failure, leaving later schemas
            // untouched. The active columns are recomputed for each schema because the custom
            // columns depend on it.
            var result = true;

            IEnumerable<DBColumn> activeColumns;
            if (schemas == null || !schemas.Any())
            {
                this.GetCurrentActiveColumns(null, out activeColumns);
                result = this.CreateTableIndexesAndPK(null, companyId, activeColumns, false, transaction);
            }
            else
            {
                for (int i = 0; result && i < schemas.Length; i++)
                {
                    var schema = schemas[i];
                    this.GetCurrentActiveColumns(schema, out activeColumns);
                    result = this.CreateTableIndexesAndPK(schema, companyId, activeColumns, false, transaction);
                }
            }

            return result;
        }

        public bool CreateTable(string companyId, TELVORIA transaction, DbSettings settings, string[] schemas)
        {

            // Same per-schema loop as the IDB overload. The settings let the helpers open their
            // own TELVORIA when transaction is null.
            var result = true;

            IEnumerable<DBColumn> activeColumns;
            if (schemas == null || !schemas.Any())
            {
                this.GetCurrentActiveColumns(null, out activeColumns);
                result = this.CreateTableIndexesAndPK(null, companyId, activeColumns, false, transaction, settings);
            }
            else
            {
                for (int i = 0; result && i < schemas.Length; i++)
                {
                    var schema = schemas[i];
                    this.GetCurrentActiveColumns(schema, out activeColumns);
                    result = this.CreateTableIndexesAndPK(schema, companyId, activeColumns, false, transaction, settings);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the table according to the specified version
        /// </summary>
        /// <returns>
        /// The result code
        /// </returns>
        public bool CreateFromVersionTable(string companyId, double version, string[] schemas)
        {
            return CreateFromVersionTable(companyId, version, true, null, schemas);
        }

        /// <summary>
        /// Creates the table according to the specified version
        /// </summary>
        /// <returns>
        /// The result code
        /// </returns>
        public bool CreateFromVersionTable(string companyId,
                                           double version,
                                           bool ignoreDefaults,
                                           IDB transaction,
                                           string[] schemas)
        {
            // Uses the columns active at the given version in m_columns order, without the Order
            // sorting or the schema-specific custom columns that CreateTable applies. The short
            // overload passes ignoreDefaults as true, so no default rows are inserted.
            var result = true;
            var activeColumns = GetActiveForVersionColumns(version).ToList();
            if (schemas == null || !schemas.Any())
            {
                result = this.CreateTableIndexesAndPK(null, companyId, activeColumns, ignoreDefaults, transaction);
            }
            else
            {
                for (int i = 0; result && i < schemas.Length; i++)
                {
                    var schema = schemas[i];
                    result = this.CreateTableIndexesAndPK(schema, companyId, activeColumns, ignoreDefaults, transaction);
                }
            }

            return result;
        }

        private void GetCurrentActiveColumns(string schema, out IEnumerable<DBColumn> activeColumns)
        {
            // Columns with an Order come first, sorted by it, followed by every other active
            // column in list order; Union also drops any repeated reference. Active columns with
            // Order 2 and Order 0 plus one unordered column come out as Order 0, Order 2, then the
            // unordered one. Custom columns for the schema are appended last.
            var activeForVersionColumns = GetActiveForVersionColumns().ToList();
            var columnsOrdered = activeForVersionColumns.Where(c => c.Order != null).OrderBy(c => c.Order.Value).ToList();
            var columnsUnordered = (columnsOrdered.Any()) ? columnsOrdered.Union(activeForVersionColumns.Where(c => !columnsOrdered.Contains(c))) : activeForVersionColumns;
            List<DBColumn> allColumns = columnsUnordered.ToList();
            allColumns.AddSafe(GetCustomsColumnsForSchema(schema));
            activeColumns = allColumns;
        }

        /// <summary>
        /// Adds an IdArchivado BigInt column, at the table's current version, only when the global
        /// software type matches the single case in the switch and the schema is exactly "archivo",
        /// compared case-sensitively. Every other case returns null.
        /// </summary>
        private IEnumerable<DBColumn> GetCustomsColumnsForSchema(string schema)
        {
            List<DBColumn> customColumns = null;
            switch (CommonData.ConditionalBehaviours.Software)
            {
                case SoftwareType.Induladmin:
                    if (schema == "archivo")
                    {
                        customColumns = customColumns ?? new List<DBColumn>();
                        customColumns.Add(new DBColumn
                        {
                            Name = "IdArchivado",
                            DataType = DbType.BigInt,
                            CurrentVersion = this.CurrentVersion
                        });
                    }
                    break;
                default:
                    customColumns = null;
                    break;
            }
            return customColumns;
        }

        public IEnumerable<DBColumn> GetActiveForVersionColumns(double? version = null, Func<DBColumn, bool> criteria = null)
        {
            // Keeps the columns that are active at the version (CurrentVersion when none is
            // given), that pass criteria, and that are not replaced. When NameHasChanged reports a
            // rename at that version, every column counts as replaced, so the result is empty.
            var nameHasChanged = VersionableExtensions.NameHasChanged(this, version.GetValueOrDefault(this.CurrentVersion));
            var validVersion = version.GetValueOrDefault(this.CurrentVersion);

            // A column counts as replaced when its SubtitutedTable is this table and another
            // column active at the version, at a different list index, names it as SubtitutedField
            // with a higher CurrentVersion. A 1.0 column "Cod" whose replacement is a 2.0 column
            // with SubtitutedField "Cod" drops out at version 2.0 but stays at version 1.5, where
            // the newer column is not active yet.
            Func<DBColumn, int, double, bool> isReplaced = (column, indexColumn, valVersion) =>
                nameHasChanged
                || (
                    column.SubtitutedTable == this.TableName
                    && this.m_columns.Where((col, index) => index != indexColumn && col.IsActiveAtVersion(valVersion))
                        .Any(col => object.Equals(col.SubtitutedField, column.Name) && col.CurrentVersion > column.CurrentVersion)
                    );

            // The list index is passed to isReplaced so that a column is never compared with
            // itself. ToList runs the filter once, when the method is called.
            return this.m_columns.Where((column, indexColumn) =>
            {
                var isActive = column.IsActiveAtVersion(validVersion);
                var replaced = isReplaced(column, indexColumn, validVersion);
                if (criteria != null)
                    isActive = isActive && criteria(column);
                return isActive && !replaced;
            }).ToList();
        }

        private bool CreateTableIndexesAndPK(string schema,
                                             string companyId,
                                             IEnumerable<DBColumn> activeColumns,
                                             bool ignoreDefaults,
                                             IDB transaction)
        {

            // An empty column set succeeds without touching the database.
            if (!activeColumns.Any())
                return true;

            bool result = true;

            // The steps run in the order table, indexes, sequences, defaults, each only after the
            // previous step returned true. A failure stops the remaining steps, and nothing here
            // undoes the ones already done.
            var query = BuildCreationQuery(schema, companyId, activeColumns);

            if (transaction == null)
                result = IDB.NonQuery(query);
            else
            {
                try
                {
                    result = transaction.TransactionalNonQuery(query);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            if (result)
            {
                result = CreateIndexes(schema, companyId, activeColumns, transaction);
            }

            if (result)
            {
                result = CreateSequences(schema, transaction, companyId, activeColumns);
            }

            if (result && !ignoreDefaults && m_insertDefaultsMethod != null)
            {
                result = m_insertDefaultsMethod(companyId, transaction);
            }

            return result;
        }

        private bool CreateTableIndexesAndPK(string schema,
                                             string companyId,
                                             IEnumerable<DBColumn> activeColumns,
                                             bool ignoreDefaults,
                                             TELVORIA transaction,
                                             DbSettings settings)
        {
            if (!activeColumns.Any())
                return true;

            var query = BuildCreationQuery(schema, companyId, activeColumns);
            
            bool result;

            // With no transaction the statement runs in its own TELVORIA, opened with Snapshot
            // isolation and disposed right after it.
            if (transaction == null)
                using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot))
                    result = localTransaction.NonQuery(query);
            else
            {
                try
                {
                    result = transaction.TransactionalNonQuery(query);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            if (result)
            {
                result = CreateIndexes(schema, companyId, activeColumns, transaction,settings);
            }

            // Sequences are requested for every autonumeric column, obsolete ones included. Once
            // result turns false, the remaining iterations do nothing.
            foreach (var column in activeColumns.Where(column => column.DataType == DbType.Autonumeric).Select(column => column.Name).ToArray())
            {
                if (result)
                {
                    result = CreateSequences(schema, transaction, settings, column,companyId);
                }
            }

            if (result && !ignoreDefaults && m_insertDefaultsNSMethod != null)
            {
                result = m_insertDefaultsNSMethod(companyId, transaction);
            }

            return result;
        }

        /// <summary>
        /// Produces CREATE TABLE, with the schema part from IfNullAndQuoted, then Name+companyId
        /// and a list of "column type" entries followed by an optional CONSTRAINT ... PRIMARY KEY.
        /// MySQL column names are back-quoted. Types come from GetDataTypeDescription with update
        /// set to true, so defaults are included on every server.
        /// </summary>
        private string BuildCreationQuery(string schema, string companyId, IEnumerable<DBColumn> activeColumns)
        {
            StringBuilder query = new StringBuilder();
            List<string> primaryKey = new List<string>();

            query.Append("CREATE TABLE " + schema.IfNullAndQuoted(null, ".", string.Empty, false) + m_tableName + companyId + " (");
            // activeColumns is re-enumerated by Count and ElementAt on every pass, so a lazy
            // sequence would be evaluated again each time; the callers pass lists.
            for (int i = 0; i < activeColumns.Count(); i++)
            {
                DBColumn column = activeColumns.ElementAt(i);
                if (IDB.CurrentServer == ServerType.MySql)
                    query.Append("`" + column.Name + "`");
                else
                    query.Append(column.Name);

                query.Append(" ");
                query.Append(GetDataTypeDescription(column, false, true, schema));
                query.Append(", ");

                if (column.IsPrimaryKey)
                    primaryKey.Add(column.Name);
            }

            // With no key column, the trailing ", " after the last column is removed. With a key
            // it stays, as the separator before CONSTRAINT.
            if (primaryKey.Count == 0)
                query.Remove(query.Length - 2, 2);
            else
            {
                // The table part of the constraint name is limited to 24 characters. A short name
                // such as "Clientes" is padded on the left and trimmed back unchanged, while a
                // 30-character name keeps only its first 24. companyId is then appended, even for
                // system tables.
                query.Append("CONSTRAINT PK_" + m_tableName.PadLeft(24).Substring(0, 24).Trim() + companyId + " PRIMARY KEY (");
                query.Append(string.Join(", ", primaryKey.ToArray()));
                query.Append(")");
            }
            query.Append(")");
            if (IDB.CurrentServer == ServerType.MySql)
            {
                // Forces the table to use the MyISAM storage engine, UTF8 charset encoding and UTF8 collate coding.
                query.Append(" ENGINE = MyISAM CHARACTER SET utf8 COLLATE utf8_unicode_ci");
            }
            return query.ToString();
        }

        private bool CreateSequences(string schema, IDB transaction, string companyId, IEnumerable<DBColumn> activeColumns)
        {
            bool result = true;

            // Only non-obsolete autonumeric columns get a sequence, and the loop stops at the
            // first failure.
            var autonumericColumns = activeColumns.Where(column => !column.IsObsolete && column.DataType == DbType.Autonumeric).ToArray();
            for (int i = 0; result && i < autonumericColumns.Length; i++)
            {
                var column = autonumericColumns[i];
                result = CreateSequences(schema, transaction, column, companyId);
            }

            return result;
        }

        private bool CreateSequences(string schema, IDB transaction, DBColumn column, string companyId)
        {
            // Only Oracle needs a sequence plus a BEFORE INSERT trigger to fill an autonumeric
            // column. The other servers' IDENTITY, AUTO_INCREMENT or BIGSERIAL types fill it
            // themselves, so the method returns true for them.
            if (IDB.CurrentServer != ServerType.Oracle)
                return true;

            string columnName = column.Name;
            var sequenceName = GetSequenceName(schema, columnName, companyId);
            var triggerName = GetTriggerName(schema, columnName, companyId);

            string createTrigger = string.Join
                (Environment.NewLine, new string[]
                {
                    "CREATE TRIGGER " + triggerName,
                    "BEFORE INSERT ON " + m_tableName + companyId,
                    "FOR EACH ROW",
                    "BEGIN",
                    "SELECT " + sequenceName + ".NEXVAL INTO:NEW." + columnName + " FROM DUAL;",
                    "END;"
                });

            // The sequence starts at 1, increases by 1 and uses NOCACHE, so numbers are handed out
            // one at a time from the database.
            string createSequence = "CREATE SEQUENCE " + sequenceName + " START WITH 1 INCREMENT BY 1 MINVALUE 1 NOCACHE NOCYCLE NOORDER";
            string dropSequence = "DROP SEQUENCE " + sequenceName;
            string dropTrigger = "DROP TRIGGER " + triggerName;

            // Both existence checks pass null, so they always go through the static IDB and not
            // through the given transaction.
            var exists_sec = ExistSequence(sequenceName, null);
            var exists = ExistsTrigger(triggerName, null);
            bool result;

            // A leftover sequence or trigger is dropped before it is recreated. The drop results
            // are ignored, and only the CREATE results decide the return value.
            if (transaction == null)
            {
                // Si existe las borramos primero (puede ser por ejemplo si se borró la tabla pero no las secuencias)
                if (exists_sec)
                    IDB.NonQuery(dropSequence);
                result = IDB.NonQuery(createSequence);

                if (result)
                {
                    // Solo si ha ido bien intentamos crear el trigger

                    // Si existe lo borramos primero
                    if (exists)
                        IDB.NonQuery(dropTrigger);
                    result = IDB.NonQuery(createTrigger);
                }
            }
            else
            {
                if (exists_sec)
                    transaction.TransactionalNonQuery(dropSequence);
                result = transaction.TransactionalNonQuery(createSequence);

                if (result)
                {
                    if (exists)
                        transaction.TransactionalNonQuery(dropTrigger);
                    result = transaction.TransactionalNonQuery(createTrigger);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the same sequence and trigger as the IDB overload, for one column name. With no
        /// transaction, every statement, drops included, runs in its own Snapshot TELVORIA.
        /// </summary>
        private bool CreateSequences(string schema, TELVORIA transaction, DbSettings settings, string columnName, string companyId)
        {
            if (transaction != null && IDB.CurrentServer != ServerType.Oracle)
                return true;

            bool result;

            var sequenceName = GetSequenceName(schema, columnName, companyId);
            string createSequence = "CREATE SEQUENCE " + sequenceName + " START WITH 1 INCREMENT BY 1 MINVALUE 1 NOCACHE NOCYCLE NOORDER";
            string dropSequence = "DROP SEQUENCE " + sequenceName;

            var triggerName = GetTriggerName(schema, columnName, companyId);
            string createTrigger = "create trigger " + triggerName + "\n" +
                "before insert on " + m_tableName + companyId + "\n" +
                "for each row\n" +
                "begin\n" +
                "select " + sequenceName + ".nextval into:new." + columnName + " from dual;\n" +
                "end;";
            string dropTrigger = "DROP TRIGGER " + triggerName;

            var exists_sec = ExistSequence(sequenceName, null);
            var exists = ExistsTrigger(triggerName, null);

            if (transaction == null)
            {
                // Si existe las borramos primero (puede ser por ejemplo si se borró la tabla pero no las secuencias)
                if (exists_sec)
                    using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot))
                        localTransaction.NonQuery(dropSequence);

                using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot))
                    result = localTransaction.NonQuery(createSequence);

                if (result)
                {
                    // Solo si ha ido bien intentamos crear el trigger

                    // Si existe lo borramos primero
                    if (exists)
                        using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot))
                            localTransaction.NonQuery(dropTrigger);
                    using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot))
                        result = localTransaction.NonQuery(createTrigger);
                }
            }
            else
            {
                if (exists_sec)
                    transaction.TransactionalNonQuery(dropSequence);
                result = transaction.TransactionalNonQuery(createSequence);

                if (result)
                {
                    if (exists)
                        transaction.TransactionalNonQuery(dropTrigger);
                    result = transaction.TransactionalNonQuery(createTrigger);
                }
            }
            return result;
        }

        private IEnumerable<DBColumn> GetNonAutonumericColumns()
        {
            // Lazily filters m_columns, so the result reflects the list at the moment it is
            // enumerated.
            return this.m_columns.Where(item => item.DataType != DbType.Autonumeric);
        }

        #endregion

        #region Columns management

        /// <summary>
        /// Creates the non previously existing table columns
        /// </summary>
        /// <returns>
        /// If the operation completed successfully
        /// </returns>
        public bool AddColumns(string companyId, IDB transaction, double version)
        {
            // Considers only non-obsolete columns whose version is above the target version. The
            // transaction must not be null, because field existence is checked through it, and a
            // FieldExists.Error result stops the loop with false.
            var template = this.m_columns.Where(column => ((IVersionable)column).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, version, false) && !column.IsObsolete).ToArray();
            bool result = true;
            for (int columnIndex = 0; result && columnIndex < template.Length; columnIndex++)
            {
                DBColumn column = template[columnIndex];
                FieldExists exists = transaction.TransactionFieldExist(m_tableName + companyId, column.Name);
                result = exists != FieldExists.Error;
                if (result)
                {
                    // The else further down belongs to the inner if. A missing column is created
                    // with ALTER TABLE ADD. An existing column with a SubtitutedField whose old
                    // field is still reported goes to RenameColumn when its SubtitutedTable is
                    // this table, and to MoveColumnToTable otherwise. An existing column that
                    // meets none of the outer conditions is left alone.
                    if (column.Name == column.SubtitutedField || this.m_tableName == column.SubtitutedTable || exists != FieldExists.Exist)
                        if (!string.IsNullOrEmpty(column.SubtitutedField) && exists == FieldExists.Exist)
                        {
                            if (transaction.TransactionFieldExist(m_tableName + companyId, template[columnIndex].SubtitutedField) != FieldExists.NotExist)
                            {
                                if (column.SubtitutedTable == this.m_tableName)
                                    result = RenameColumn(version, companyId, transaction, column);
                                else
                                    result = MoveColumnToTable(version, companyId, transaction, column);
                            }
                        }
                        else
                            result = CreateColumn(version, companyId, transaction, column);
                }
            }

            return result;
        }

        /// <summary>
        ///Borra los campos no utilizados que no se han marcado como obsoletos en el momento de la creacion 
        /// </summary>
        /// <returns>
        /// Si la operación se llevó a cabo correctamente
        /// </returns>
        public bool DropColumns(string companyId, IDB transaction, double version)
        {
            // Drops columns obsoleted after the target version, but skips any whose name (compared
            // case-insensitively) belongs to a column introduced after that version, because that
            // name is still in use. A column "Obs" obsoleted in 2.0 and re-added in 2.1 therefore
            // survives an upgrade from 1.5.
            var columnsAfterVersion = this.m_columns.Where(column => ((IVersionable)column).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, version, false)).ToArray();
            var obsoleteColumns = this.m_columns.Where(column => column.IsObsolete && ((IObsoletedVersionable)column).VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, version, false) && !columnsAfterVersion.Any(c => c.Name.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase))).ToArray();

            bool result = true;

            // The work happens in the for iterator. Each pass stores HandleObsoleteColumn's result
            // before incrementing, and the condition ends the loop as soon as a call returns
            // false.
            for (int columnIndex = 0; result && columnIndex < obsoleteColumns.Length; result = HandleObsoleteColumn(companyId, transaction, obsoleteColumns[columnIndex]), columnIndex++) ;

            return result;
        }

        public bool DropPrimaryKey(string companyId, IDB transaction, double version, string[] schemas)
        {
            // Returns true without any work unless MustDropPrimaryKey asks for a drop. Otherwise
            // it drops the key constraint, and on SQL Server the related indexes, for each schema,
            // stopping at the first failure.
            if (!MustDropPrimaryKey(version))
                return true;

            var result = true;
            if (schemas == null || !schemas.Any())
            {
                result = this.DropConstraint(companyId, version, transaction, null);
            }
            else
            {
                for (int i = 0; result && i < schemas.Length; i++)
                {
                    var schema = schemas[i];
                    result = this.DropConstraint(companyId, version, transaction, schema);
                }
            }

            return result;
        }

        public bool RebuildPrimaryKey(string companyId, IDB transaction, double version, string[] schemas)
        {
            bool result = true;
            // Drops the key constraint in every schema, then recreates it from the current
            // non-obsolete key columns. If a drop fails, the creation is skipped and true is still
            // returned.
            if (!MustRebuildPrimaryKey(version))
                return true;

            if (schemas == null || !schemas.Any())
            {
                result = this.DropConstraintOnly(companyId, transaction, null);
            }
            else
            {
                for (int i = 0; result && i < schemas.Length; i++)
                {
                    var schema = schemas[i];
                    result = this.DropConstraintOnly(companyId, transaction, schema);
                }
            }

            if (result)
            {
                if (schemas == null || !schemas.Any())
                {
                    result = this.CreateConstraint(companyId, transaction, null);
                }
                else
                {
                    for (int i = 0; result && i < schemas.Length; i++)
                    {
                        var schema = schemas[i];
                        result = this.CreateConstraint(companyId, transaction, schema);
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        private bool DropConstraintOnly(string companyId, IDB transaction, string schema)
        {
            string constraint;
            // Outside MySQL the constraint name is "PK_" plus m_tableName and, for company tables,
            // companyId. MySQL addresses its single primary key as PRIMARY.
            if (IDB.CurrentServer != ServerType.MySql)
                constraint = "PK_" + m_tableName + (IsSystemTable ? string.Empty : companyId);
            else // In MySQL, primary keys are not named
                constraint = "PRIMARY";
            var table = schema.IfNullAndQuoted(null, ".", string.Empty, false) + m_tableName;

            // ExistConstraint is called on the transaction, so the transaction must not be null. A
            // constraint that is not found counts as success.
            if (!this.ExistConstraint(companyId, table, constraint, transaction))
                return true;

            string query;
            if (IDB.CurrentServer != ServerType.MySql)
                query = "ALTER TABLE " + table + companyId + " DROP CONSTRAINT " + constraint;
            else // In MySQL, primary keys are not named
                query = "ALTER TABLE " + table + companyId + " DROP PRIMARY KEY";

            bool result;
            if (transaction == null)
                result = IDB.NonQuery(query);
            else
                result = transaction.TransactionalNonQuery(query);

            return result;
        }

        private bool ExistConstraint(string companyId, string table, string constraint, IDB transaction)
        {
            // Takes the table without companyId and companyId separately. Only FieldExists.Exist
            // counts as present, so an error result reads as absent.
            return transaction.TransactionConstraintExists(companyId, table, constraint) == FieldExists.Exist;
        }

        private bool ExistSequence(string sequence, IDB transaction)
        {
            long result;
            // Queries Oracle's user_sequences by upper-cased name and treats exactly one match as
            // existing. A null transaction uses the static IDB.Scalar.
            string query = "SELECT COUNT(*) FROM user_sequences WHERE UPPER(sequence_name) = '" + sequence.ToUpperInvariant() + "'";
            if (transaction == null)
                result = IDB.Scalar(query);
            else
                result = transaction.TransactionScalar(query);

            return result == 1;
        }

        private bool ExistsTrigger(string trigger, IDB transaction)
        {
            long result;
            // Same check as ExistSequence, run against USER_TRIGGERS.
            string query = "SELECT COUNT(*) FROM USER_TRIGGERS WHERE UPPER(TRIGGER_NAME) = '" + trigger.ToUpperInvariant() + "'";
            if (transaction == null)
                result = IDB.Scalar(query);
            else
                result = transaction.TransactionScalar(query);

            return result == 1;
        }

        private bool DropConstraint(string companyId, double currentVersion, IDB transaction, string schema)
        {
            var result = this.DropConstraintOnly(companyId, transaction, schema);

            // Indexes are dropped only after the key constraint was dropped or found absent.
            if (result)
            {
                result = DropIndexes(companyId, currentVersion, transaction);
            }

            return result;
        }

        private bool DropIndexes(string companyId, double version, IDB transaction)
        {
            // Runs only on SQL Server; other servers succeed at once. It collects the indexes of
            // index columns that were added, or obsoleted, after the version, and drops each
            // distinct name once, stopping at the first failure.
            if (IDB.CurrentServer != ServerType.SqlServer)
                return true;

            bool result = true;
   
            var indexToDeleted = this.m_columns.Where(
                column => 
                column.IsIndex && 
                (
                    (((IVersionable)column).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, version, false) && !column.IsObsolete) 
                    || 
                    (
                      column.IsObsolete && ((IObsoletedVersionable)column).VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, version, false))
                    )
                ).Select(column => column.Indexes).ToArray().Distinct().ToArray();
            // Distinct on the Indexes lists compares references, so duplicate index names shared
            // by several columns are removed by the Contains check below.
            var indexesFinal = new List<string> { };
            for (int i = 0; i < indexToDeleted.Length; i++)
            {
                for (int a = 0; a < indexToDeleted[i].Count; a++)
                {
                    if (!indexesFinal.Contains(indexToDeleted[i][a]))
                    {
                        indexesFinal.Add(indexToDeleted[i][a]);
                    }
                }
            }
            for (int index = 0; result && index < indexesFinal.Count; result = DropIndex(companyId, indexesFinal[index], transaction), index++) ;

            return result;
        }

        private bool CreateConstraint(string companyId, IDB transaction, string schema)
        {
            bool result = true;
            // The table part of the name is limited to 30 characters in the same way
            // BuildCreationQuery limits it to 24: shorter names stay unchanged and longer ones
            // keep their first 30.
            var constraint = "PK_" + m_tableName.PadLeft(30).Substring(0, 30).Trim() + companyId;
            // Only non-obsolete key columns are used, in m_columns order. With none, the method
            // returns true without running a statement.
            string[] columns = this.m_columns.Where(column => column.IsPrimaryKey && !column.IsObsolete).Select(column => column.Name).ToArray();
            if (columns.Length > 0)
            {
                string query;
                var table = schema.IfNullAndQuoted(null, ".", string.Empty, false) + m_tableName;
                query = "ALTER TABLE " + table + companyId + " ADD CONSTRAINT " + constraint + " PRIMARY KEY (" + string.Join(", ", columns) + ")";
                result = ExecuteQuery(transaction, query);
            }

            return result;
        }

        private bool CreateColumn(double version, string companyId, IDB transaction, DBColumn column)
        {

            bool result = true;
            // Adds one column with its full type, default and null clauses. The column's
            // BeforeUpdateMethod runs first and can stop the ALTER, and AfterUpdateMethod runs
            // only after a successful ALTER, its result becoming the method's result.
            var query = string.Format("ALTER TABLE {0}{1} ADD {2} {3}", m_tableName, companyId, column.Name, GetDataTypeDescription(column, false, true));
            
            if (column.BeforeUpdateMethod != null)
                result = column.BeforeUpdateMethod(version, companyId, transaction);

            if (result)
            {
                if (transaction == null)
                    result = IDB.NonQuery(query);
                else
                    result = transaction.TransactionalNonQuery(query);
            }

            if (column.AfterUpdateMethod != null && result)
                result = column.AfterUpdateMethod(version, companyId, transaction);
            return result;
        }

        private bool HandleObsoleteColumn(string companyId, IDB transaction, DBColumn column)
        {
            bool result = true;
            // A column is dropped only when no column of this table substitutes it and it
            // substitutes nothing itself, so renamed columns keep their data. A missing field
            // counts as success, and an existence error counts as failure.
            if (m_columns.Count(x => x.SubtitutedField == column.Name && x.SubtitutedTable == m_tableName) == 0 && string.IsNullOrEmpty(column.SubtitutedField))
            {
                FieldExists exists = transaction.TransactionFieldExist(m_tableName + companyId, column.Name);
                result = exists != FieldExists.Error;
                if (exists == FieldExists.Exist)
                    result = DropColumn(companyId, transaction, column);
            }

            return result;
        }

        private bool MoveColumnToTable(double version, string companyId, IDB transaction, DBColumn column)
        {
            // Moving a column from another table only adds it to this table; this method copies no
            // data.
            return this.CreateColumn(version, companyId, transaction, column);
        }

        private bool RenameColumn(double version, string companyId, IDB transaction, DBColumn column)
        {
            bool result = true;
            // If the new name is not yet in the table, the old field is renamed first. The column
            // is then retyped through ChangeColumn, and a failed rename skips the retyping.
            if (transaction.TransactionFieldExist(m_tableName + companyId, column.Name) != FieldExists.Exist)
                result = ChangeColumnName(companyId, transaction, column);
            if (result)
                result = ChangeColumn(version, companyId, transaction, column);

            return result;
        }

        private bool ChangeColumnName(string companyId, IDB transaction, DBColumn column)
        {
            // Matching names need no rename, except on MySQL, whose CHANGE clause also restates
            // the type and so is still issued. SQL Server uses sp_rename with 'COLUMN'; Oracle,
            // Access and PostgreSQL use RENAME COLUMN; any other server throws
            // NotSupportedException.
            if (column.SubtitutedField == column.Name && IDB.CurrentServer != ServerType.MySql)
                return true;

            string query;
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    query = string.Format("sp_rename '{0}{1}.{2}', '{3}', 'COLUMN'", m_tableName, companyId, column.SubtitutedField, column.Name);
                    break;

                case ServerType.Oracle:
                case ServerType.Access:
                case ServerType.PostgreSQL:
                    query = string.Format("ALTER TABLE {0}{1} RENAME COLUMN {2} TO {3}", m_tableName, companyId, column.SubtitutedField, column.Name);
                    break;

                case ServerType.MySql:
                    query = string.Format("ALTER TABLE {0}{1} CHANGE {2} {3} {4}", m_tableName, companyId, column.SubtitutedField, column.Name, GetDataTypeDescription(column, false, true));
                    break;

                default:
                    throw new NotSupportedException("Database engine not supported");
            }

            bool result;
            if (transaction == null)
                result = IDB.NonQuery(query);
            else
                result = transaction.TransactionalNonQuery(query);

            return result;
        }

        private string GetOracleColumnFromDatabase(string tablename, string companyId, string column)
        {
            string query;
            string type = String.Empty;
            using (IDB db = IDB.Create())
            {
                // Reads the column's current Oracle type as name(length), for example
                // VARCHAR2(100), from user_tab_columns. It upper-cases the table and column names
                // but appends companyId as given, and it opens its own IDB instead of using a
                // transaction. With no matching row it returns an empty string.
                query = $"SELECT data_type, data_length FROM user_tab_columns WHERE table_name = '{$"{tablename.ToUpper()}{companyId}"}' AND column_name = '{column.ToUpper()}'";
                db.Query(query);
                if (db.Read())
                    type = $"{db.GetString("data_type")}({db.GetDecimal("data_length").ToString()})";
            }
            return type;
        }

        private string GetOracleColumnChangeFunction(string tableName, string companyId, string column, string newColumnType)
        {
            string changedType;
            // Picks TO_NUMBER when the new description contains NUMBER, and TO_CHAR otherwise; an
            // Int column described as NUMBER(10) gets TO_NUMBER. The table, company and column
            // arguments do not affect the result.
            if (newColumnType.Contains("NUMBER"))
            {
                changedType = "TO_NUMBER";
            }
            else
            {
                changedType = "TO_CHAR";
            }
            return changedType;
        }

        private bool ChangeColumn(double version, string companyId, IDB transaction, DBColumn column)
        {
            bool result = true;
            // Wraps the server-specific transformation with the column's Before and After update
            // delegates, each of which gates the next step.
            if (column.BeforeUpdateMethod != null)
                result = column.BeforeUpdateMethod(version, companyId, transaction);

            if (result)
            {
                result = PerformColumnTransformation(companyId, transaction, column);
            }

            if (result && column.AfterUpdateMethod != null)
                result = column.AfterUpdateMethod(version, companyId, transaction);

            return result;
        }

        private bool PerformColumnTransformation(string companyId, IDB transaction, DBColumn column)
        {

            bool result;
            // Access shares the SQL Server routine, and any server not listed throws
            // NotSupportedException.
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                case ServerType.Access:
                    result = ChangeMicrosoftColumn(companyId, transaction, column);
                    break;

                case ServerType.Oracle:
                    result = ChangeOracleColumn(companyId, transaction, column);
                    break;

                case ServerType.PostgreSQL:
                    result = ChangePostgressColumn(companyId, transaction, column);
                    break;

                case ServerType.MySql:
                    result = ChangeMySqlColumn(companyId, transaction, column);
                    break;

                default:
                    throw new NotSupportedException("Database engine not supported");
            }

            return result;
        }

        private bool ChangeOracleColumn(string companyId, IDB transaction, DBColumn column)
        {
            string query;
            // Retypes a column by copying through a temporary Aux column: add Aux with the old
            // type, copy the values, drop the column, add it back with the new type, convert Aux
            // into it, then drop Aux. Each step runs only if the previous one succeeded, so a
            // failure part way leaves the table in that intermediate state.
            string newColumnDecription = GetDataTypeDescription(column, false, true);
            var fullTableName = string.Format("{0}{1}", m_tableName, companyId);
            var fullColumnType = GetOracleColumnFromDatabase(m_tableName, companyId, column.Name);
            // Aux takes the column's current type, so the copy keeps the values exactly as stored.
            query = string.Format("ALTER TABLE {0} ADD Aux {1}", fullTableName, fullColumnType);
            bool result = ExecuteQuery(transaction, query);
            if (result)
            {
                query = string.Format("UPDATE {0} SET Aux = {1}", fullTableName, column.Name);
                result = ExecuteQuery(transaction, query);
            }
            if (result)
            {
                query = string.Format("ALTER TABLE {0} DROP COLUMN {1}", fullTableName, column.Name);
                result = ExecuteQuery(transaction, query);
            }
            if (result)
            {
                query = string.Format("ALTER TABLE {0} ADD {1} {2}", fullTableName, column.Name, newColumnDecription);
                result = ExecuteQuery(transaction, query);
            }
            // Intento convertir el valor inicial Con TO_NUMBER, TO_CHAR, etc para q la query no devuelva error
            if (result)
            {
                var changedType = GetOracleColumnChangeFunction(m_tableName, companyId, column.Name, newColumnDecription);
                query = string.Format("UPDATE {0} SET {1} = {2}(Aux)", fullTableName, column.Name, changedType);
                result = ExecuteQuery(transaction, query);
            }
            if (result)
            {
                query = string.Format("ALTER TABLE {0} DROP (Aux)", fullTableName);
                result = ExecuteQuery(transaction, query);
            }
            return result;
        }

        private static bool ExecuteQuery(IDB transaction, string query)
        {
            bool result;
            // With no transaction the static IDB.NonQuery is used, and otherwise the transaction's
            // TransactionalNonQuery.
            if (transaction == null)
                result = IDB.NonQuery(query);
            else
                result = transaction.TransactionalNonQuery(query);


            return result;
        }

        private bool ChangeMicrosoftColumn(string companyId, IDB transaction, DBColumn column)
        {
            bool result;
            string query;
            // On SQL Server with a default value, existing default constraints are removed, the
            // column is altered with its type and NOT NULL only, and a new unnamed default is then
            // added. In every other case the full description is applied, and a default is added
            // only if information_schema shows none on the column in the current schema.
            if (column.DefaultValue != null
                && IDB.CurrentServer == ServerType.SqlServer)
            {
                // SQL Server refuses to alter a column that a default constraint depends on, so
                // the constraints are removed before ALTER COLUMN. DeleteConstraints calls the
                // transaction, so it must not be null here.
                DeleteConstraints(companyId, transaction, column);
                var type = GetSqlServerDataTypeDescription(column.DataType, column.Length);
                string notNullStatement = GetNotNullStatement(column, true, true);
                query = "ALTER TABLE " + m_tableName + companyId + " ALTER COLUMN " + column.Name + " " + type + notNullStatement;
                result = ExecuteQuery(transaction, query);
                if (result)
                {
                    string value = column.DefaultValue.ToString();
                    // Only Text values are quoted here, so a LongText or numeric default is
                    // written bare, as in ADD DEFAULT 0 FOR Cod.
                    if (column.DataType == DbType.Text)
                        value = "'" + value + "'";
                    query = "ALTER TABLE " + m_tableName + companyId + " ADD DEFAULT " + value + " FOR " + column.Name;
                    result = ExecuteQuery(transaction, query);
                }
            }
            else
            {
                query = string.Format("ALTER TABLE {0}{1} ALTER COLUMN {2} {3}", m_tableName, companyId, column.Name, GetDataTypeDescription(column, false, true));
                result = ExecuteQuery(transaction, query);
                if (result && column.DefaultValue != null)
                {
                    string value = column.DefaultValue.ToString();
                    if (column.DataType == DbType.Text)
                        value = "'" + value + "'";
                    query = string.Format(
@"IF EXISTS(SELECT * FROM information_schema.columns WHERE table_name='{0}{1}' AND column_name='{2}' AND Table_schema=SCHEMA_NAME() AND column_default IS NULL) BEGIN ALTER TABLE {0}{1} ADD DEFAULT {3} FOR {2} END"
, m_tableName, companyId, column.Name, value);
                    result = ExecuteQuery(transaction, query);
                }
            }

            return result;
        }

        private bool ChangePostgressColumn(string companyId, IDB transaction, DBColumn column)
        {
            // Each comma-separated part of the ALTER-mode description becomes its own ALTER COLUMN
            // action within one statement. An Int column Cod with default 0 that is not null, on
            // table Pedidos01, gives ALTER TABLE Pedidos01 ALTER COLUMN Cod TYPE INT,ALTER COLUMN
            // Cod  SET DEFAULT 0,ALTER COLUMN Cod  SET NOT NULL.
            string[] types = GetDataTypeDescription(column, true, false).Split(new char[] { ',' });
            var query = "ALTER TABLE " + m_tableName + companyId + " " + string.Join(",", types.Select(t => "ALTER COLUMN " + column.Name + " " + t));
            return ExecuteQuery(transaction, query);
        }

        private bool ChangeMySqlColumn(string companyId, IDB transaction, DBColumn column)
        {
            // MODIFY restates the whole column. With update set to false, the MySQL description
            // holds only the type and any NOT NULL, so no DEFAULT clause is emitted.
            string[] types = GetDataTypeDescription(column, true, false).Split(new char[] { ',' });
            var query = "ALTER TABLE " + m_tableName + companyId + " MODIFY " + column.Name + " " + string.Join(" ", types);
            return ExecuteQuery(transaction, query);
        }

        private bool DeleteConstraints(string companyId, IDB transaction, DBColumn column)
        {
            // Runs only on SQL Server. It finds the default constraints (sysobjects xtype 'd')
            // bound to the column through syscolumns.cdefault and builds one DROP CONSTRAINT
            // statement per name. The transaction must not be null.
            if (IDB.CurrentServer != ServerType.SqlServer)
                return true;

            bool result;
            List<string> constraints = new List<string>();
            string query = string.Format("select o.name from sysobjects o inner join syscolumns c on o.id = c.cdefault inner join sysobjects t on c.id = t.id where o.xtype = 'd' and c.name = '{0}' and t.name = '{1}{2}'", column.Name, m_tableName, companyId);
            transaction.Query(query, true);
            while (transaction.Read())
            {
                constraints.Add(string.Format("ALTER TABLE {0}{1} DROP CONSTRAINT {2}", m_tableName, companyId, transaction.GetString("name")));
            }
            // The reader is closed before the DROP statements run on the same transaction, and
            // HasErrors after the read decides whether they are attempted at all. The drops stop
            // at the first failure.
            transaction.CloseReader();
            result = !transaction.HasErrors;
            for (int i = 0; result && i < constraints.Count; i++)
            {
                query = constraints[i];
                result = transaction.TransactionalNonQuery(query);
            }

            return result;
        }

        private bool DropColumn(string companyId, IDB transaction, DBColumn column)
        {
            // Default constraints are removed first because SQL Server refuses to drop a column
            // that a default constraint still references. On other servers DeleteConstraints
            // returns true at once.
            bool result = DeleteConstraints(companyId, transaction, column);
            if (result)
            {
                var query = string.Format("ALTER TABLE {0}{1} DROP COLUMN {2}", m_tableName, companyId, column.Name);

                result = ExecuteQuery(transaction, query);
            }

            return result;
        }

        /// <summary>
        /// Determina si se tiene que borrar la PK, requisitos:
        /// 1-la columna PK esté obsoleta en la versión correspondiente
        /// 2-la columna de autonumerados no pasa por la cláusula where
        /// 3- exista índice
        /// </summary>
        /// <returns></returns>
        private bool MustDropPrimaryKey(double version)
        {
            // Looks at key columns obsoleted after the version. A drop is needed only when at
            // least one of them has an index (AnyIndex) and none of them is autonumeric.
            var pk = this.m_columns.Where(column => column.IsPrimaryKey && column.IsObsolete && ((IObsoletedVersionable)column).VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, version, true));
            return pk.Count(x => x.AnyIndex) > 0 && !this.HaveAutonumeric(pk);
        }

        private bool MustCreatePrimaryKey(double version)
        {
            // Applies the same test to non-obsolete key columns added after the version, and also
            // requires that no Adapt delegate is set.
            var pk = this.m_columns.Where(column => column.IsPrimaryKey && ((IVersionable)column).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, version, true) && !column.IsObsolete);
            return pk.Count(x => x.AnyIndex) > 0 && !this.HaveAutonumeric(pk) && this.Adapt == null;
        }
        //devuelve true si MustDropPrimaryKey o MustCreatePrimaryKey devuelve true
        private bool MustRebuildPrimaryKey(double version)
        {
            bool mustDrop = MustDropPrimaryKey(version);
            bool mustCreate = MustCreatePrimaryKey(version);

            return mustDrop || mustCreate;

        }

        private bool HaveAutonumeric(IEnumerable<DBColumn> columns)
        {
            return columns.Any(column => column.DataType == DbType.Autonumeric);

        }

        protected bool LPADColumn(string field, int length, string companyId, IDB transaction)
        {
            // Left-pads the field with zeros to length on SQL Server, Oracle and MySQL; other
            // servers succeed without a statement. On SQL Server, STR right-aligns the value in
            // length characters and REPLACE turns the spaces into zeros, so 42 with length 5
            // becomes "00042". The transaction must not be null.
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    result = (transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET {2} = REPLACE(STR({2}, {3}), SPACE(1), '0')", TableName, companyId, field, length)));
                    break;

                case ServerType.Oracle:
                    result = (transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET {2} = LPAD(TRIM({2}), {3}, '0')", TableName, companyId, field, length)));
                    break;
                case ServerType.MySql:
                    result = (transaction.TransactionalNonQuery(string.Format("UPDATE {0}{1} SET {2} = LPAD({2}, {3}, '0')", TableName, companyId, field, length)));
                    break;

                default:
                    result = true;
                    break;
            }

            return result;
        }

        private bool CreateIndexes(string schema, string companyId, IEnumerable<DBColumn> activeColumns, IDB transaction)
        {
            bool result = true;
            // Collects each distinct index name from the index columns. For every name it then
            // takes the key columns and INCLUDE columns from the non-obsolete active columns that
            // list that name, and creates the index, stopping at the first failure. With columns A
            // and B both in index "IX1" and column C including it, IX1 is created on (A,B) with C
            // included.
            var indexToCreate = activeColumns.Where(column => column.IsIndex).Select(column => column.Indexes).ToArray().Distinct().ToArray();
            var indexesFinal = new List<string> { };
            for (int i = 0; i < indexToCreate.Length; i++)
            {
                for (int a = 0; a < indexToCreate[i].Count; a++)
                {
                    if (!indexesFinal.Contains(indexToCreate[i][a]))
                    {
                        string indexNotSchema = indexToCreate[i][a];
                        indexesFinal.Add(indexNotSchema);
                    }
                }
            }
            for (int index = 0; result && index < indexesFinal.Count; index++)
            {
                string indexName = indexesFinal[index];
                // A "schema." prefix is removed from the name before it is matched against each
                // column's lists, while CreateIndex still receives the full name.
                string indiceNotSchema = !string.IsNullOrEmpty(schema) ? indexName.Replace(schema + ".", string.Empty) : indexName;
                // Columns come from activeColumns, minus obsolete ones.
                var columns = activeColumns.Where(column => column.IsIndex && !column.IsObsolete && column.Indexes.Contains(indiceNotSchema)).Select(column => column.Name).ToArray();
                string[] indColumns = activeColumns.Where(column => column.HasIndexIncludes && !column.IsObsolete && column.IndexesIncludes.Contains(indiceNotSchema)).Select(column => column.Name).ToArray();
                result = CreateIndex(companyId, indexName, columns, indColumns, transaction, schema);
            }

            return result;
        }

        private bool CreateIndexes(string schema, string companyId, IEnumerable<DBColumn> activeColumns, TELVORIA transaction, DbSettings settings)
        {
            bool result = true;
            // TELVORIA counterpart of the IDB overload, with the same collection and matching
            // rules.
            var indexesToCreate = activeColumns.Where(column => column.IsIndex).Select(column => column.Indexes).ToArray().Distinct().ToArray();
            var indexesFinal = new List<string> { };
            for (int i = 0; i < indexesToCreate.Length; i++)
            {
                for (int j = 0; j < indexesToCreate[i].Count; j++)
                {
                    if (!indexesFinal.Contains(indexesToCreate[i][j]))
                    {
                        string indexNotSchema = indexesToCreate[i][j];
                        indexesFinal.Add(indexNotSchema);
                    }
                }
            }
            for (int index = 0; result && index < indexesFinal.Count; index++)
            {
                string indexName = indexesFinal[index];
                string indiceNotSchema = !string.IsNullOrEmpty(schema) ? indexName.Replace(schema + ".", string.Empty) : indexName;

                var columns = activeColumns.Where(column => column.IsIndex && !column.IsObsolete && column.Indexes.Contains(indiceNotSchema)).Select(column => column.Name).ToArray();
                string[] indColumns = activeColumns.Where(column => column.HasIndexIncludes && !column.IsObsolete && column.IndexesIncludes.Contains(indiceNotSchema)).Select(column => column.Name).ToArray();
                result = CreateIndex(companyId, indexName, columns, indColumns, transaction,settings, schema);
            }

            return result;
        }

        public bool CreateIndex(string companyId, string indexName, string[] columName, string[] columIncludeName, IDB transaction, string schema)
        {
            // Runs the statement built by GetQuery through the transaction, or through the static
            // IDB.NonQuery when there is none.
            var query = GetQuery(companyId, indexName, columName, columIncludeName, schema);
            bool result;

            if (transaction == null)
                result = IDB.NonQuery(query);
            else
                result = transaction.TransactionalNonQuery(query);

            return result;
        }
        public bool CreateIndex(string companyId, string indexName, string[] columName, string[] columIncludeName, TELVORIA transaction, DbSettings settings, string schema)
        {
            var query = GetQuery(companyId, indexName, columName, columIncludeName, schema);

            bool result;

            // With no transaction, the statement runs in its own Snapshot TELVORIA, which is
            // disposed afterwards.
            if (transaction == null)
                using (var localTransaction = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot)){
                    result = localTransaction.NonQuery(query);
                }
                    
            else
                result = transaction.TransactionalNonQuery(query);

            return result;
        }

        private string GetQuery(string companyId, string indexName, string[] columName, string[] columIncludeName, string schema)
        {
            string query;

            // When VersionUpperThan reports the table above 1.813, the index name is derived from
            // the columns and the table, and INCLUDE columns are appended. Columns A and B with
            // include C on Pedidos and companyId 01 give CREATE INDEX IDX_A_B_Pedidos01 ON
            // Pedidos01(A,B) INCLUDE (C). Otherwise the stored index name plus companyId is used
            // and INCLUDE columns are ignored.
            var conditionVersion = ((IVersionable)this).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, 1.813, true);
            if (conditionVersion)
            {
                var tablename = m_tableName + companyId;
                var tablenamefull = schema.IfNullAndQuoted(null, ".", string.Empty, false) + tablename;
                var fullIndexName = "IDX_" + string.Join("_", columName) + "_" + tablename;
                var include = columIncludeName.Any() ? " INCLUDE (" + string.Join(",", columIncludeName) + ")" : string.Empty;
                query = "CREATE INDEX " + fullIndexName + " ON " + tablenamefull + "(" + string.Join(",", columName) + ")" + include;
            }
            else
            {
                var tablenamefull = schema.IfNullAndQuoted(null, ".", string.Empty, false) + m_tableName + companyId;
                query = "CREATE INDEX " + indexName + companyId + " ON " + tablenamefull + "(" + string.Join(",", columName) + ")";
            }

            return query;
        }
        public bool DropIndex(string companyId, string indexName, IDB transaction)
        {
            // Runs only on SQL Server. It drops indexName plus companyId, the naming used by
            // GetQuery's second branch, on m_tableName plus companyId.
            if (IDB.CurrentServer != ServerType.SqlServer)
                return true;

            bool result;
            var query = "DROP INDEX " + indexName + companyId + " ON " + m_tableName + companyId;
            if (transaction == null)
                result = IDB.NonQuery(query);
            else
                result = transaction.TransactionalNonQuery(query);

            return result;
        }
        public bool DropTable(string companyId, IDB transaction, string[] schemas)
        {
            bool? result = true;

            // The physical name omits companyId for system tables. DropTable is called on the
            // transaction, so the transaction must not be null.
            var tableName = this.IsSystemTable ? this.TableName : this.TableName + companyId;
            result = transaction.DropTable(schemas, tableName);

            // Sequences are dropped only after a true result. On Oracle, one sequence per
            // autonumeric column, obsolete ones included, is dropped for each schema, or once when
            // there are no schemas; the loops stop at the first failure, and a null result counts
            // as success.
            if (result.HasValue && result.Value)
            {
                // El único caso donde tenemos que eliminar secuencias en el drop (si la base ha hecho ya caída) es en oracle.

                var autonumericColumns = this.m_columns.Where(column => column.DataType == DbType.Autonumeric).Select(column => column.Name).ToArray();
                for (int i = 0; result.GetValueOrDefault(true) && i < autonumericColumns.Length; i++)
                {
                    var columnName = autonumericColumns[i];
                    if (schemas == null || !schemas.Any())
                    {
                        result = DropSequences(transaction, columnName, companyId, null);
                    }
                    else
                    {
                        for (int j = 0; result.GetValueOrDefault(true) && j < schemas.Length; j++)
                        {
                            var schema = schemas[j];
                            result = DropSequences(transaction, columnName, companyId, schema);
                        }
                    }
                }
            }

            return result.GetValueOrDefault(true);
        }
        public bool DropTable(string companyId, TELVORIA transaction, string[] schemas)
        {
            bool? result = true;

            var tableName = this.IsSystemTable ? this.TableName : this.TableName + companyId;
            result = transaction.DropTable(schemas, tableName);

            // Same flow as the IDB overload, but here DropSequences checks the server on the
            // TELVORIA itself.
            if (result.HasValue && result.Value)
            {
                // El único caso donde tenemos que eliminar secuencias en el drop (si la base ha hecho ya caída) es en oracle.

                var autonumericColumns = this.m_columns.Where(column => column.DataType == DbType.Autonumeric).Select(column => column.Name).ToArray();
                for (int i = 0; result.GetValueOrDefault(true) && i < autonumericColumns.Length; i++)
                {
                    var columnName = autonumericColumns[i];
                    if (schemas == null || !schemas.Any())
                    {
                        result = DropSequences(transaction, columnName, companyId, null);
                    }
                    else
                    {
                        for (int j = 0; result.GetValueOrDefault(true) && j < schemas.Length; j++)
                        {
                            var schema = schemas[j];
                            result = DropSequences(transaction, columnName, companyId, schema);
                        }
                    }
                }
            }

            return result.GetValueOrDefault(true);
        }

        private bool DropSequences(IDB transaction, string columnName, string companyId, string schema)
        {
            // Oracle only. The name comes from GetSequenceName, so it throws ArgumentNullException
            // when the short table name or the column name is empty, or when companyId is empty
            // for a company table.
            if (IDB.CurrentServer != ServerType.Oracle)
                return true;

            bool result;
            if (transaction == null)
                result = IDB.NonQuery("DROP SEQUENCE " + GetSequenceName(schema, columnName, companyId));
            else
                result = transaction.TransactionalNonQuery("DROP SEQUENCE " + GetSequenceName(schema, columnName, companyId));

            return result;
        }

        private bool DropSequences(TELVORIA transaction, string columnName, string companyId, string schema)
        {
            // A null transaction returns false before the server is checked, and the server type
            // is read from the transaction rather than from IDB.
            if (transaction == null)
                return false;
            if (transaction.CurrentServer != ServerType.Oracle)
                return true;

            bool result;

            result = transaction.TransactionalNonQuery("DROP SEQUENCE " + GetSequenceName(schema, columnName, companyId));

            return result;
        }

        private string GetDBObjectName(string schema, string columnName, string companyId, string objSuffix)
        {
            // Joins the parts with underscores: the optional schema, m_ShortTableName, the column
            // name followed by the suffix, and companyId for company tables. Schema "archivo",
            // short name "CLI", column "Id", suffix "s" and companyId "01" give
            // "archivo_CLI_Ids_01"; a system table without a schema gives "CLI_Ids".
            var strList = new List<string>();
            if (!string.IsNullOrEmpty(schema))
                strList.Add(schema);

            if (string.IsNullOrEmpty(m_ShortTableName))
                throw new ArgumentNullException(nameof(m_ShortTableName));
            strList.Add(m_ShortTableName);

            if (string.IsNullOrEmpty(columnName))
                throw new ArgumentNullException(nameof(columnName));
            strList.Add(columnName + objSuffix);

            if (!IsSystemTable)
            {
                if (string.IsNullOrEmpty(companyId))
                    throw new ArgumentNullException(nameof(companyId));
                strList.Add(companyId);
            }

            return string.Join("_", strList);
        }

        private string GetSequenceName(string schema, string columnName, string companyId)
        {
            return GetDBObjectName(schema, columnName, companyId, "s");
        }

        private string GetTriggerName(string schema, string columnName, string companyId)
        {
            return GetDBObjectName(schema, columnName, companyId, "t");
        }

        public IEnumerable<DBColumn> GetPkColumns(double? version = null)
        {
            // Without a version, every key column in Columns is returned, obsolete ones included.
            // With a version, only the key columns that are active and not replaced at that
            // version are returned.
            if (!version.HasValue)
                return Columns.Where(c => c.IsPrimaryKey);

            return GetActiveForVersionColumns(version.Value, c => c.IsPrimaryKey);
        }
        /// <summary>
        /// Apply self configuration to a Configuration collection
        /// </summary>
        /// <param name="config">The config collection to handle</param>
        public void ApplyTo(CommonData.Class.BaseConfigurationCollection config)
        {
            if (config == null || config.Count == 0)
            {
                return;
            }

            // Cuando se hace un downgrade en la aplicación hay configuraciones de clientes que tienen valores del futuro
            string[] fieldsToRemove = config.GetFields(this.GetColumnNames()).Where(f => !this.HasColumn(f, StringComparison.InvariantCultureIgnoreCase)).ToArray();
            // lo que hacemos aqui es eliminar del objeto de configuracion temporal, que ha sido llenado con los datos de la bd, las columnas que
            // no existan en la base que se esta utilizando en ese momento!  ( para evitar errores cuando se esta actualizando, por ejemplo )
            // ya que se se hace un select de una columna que no existe aun en la bd, se produce un crash
            config.RemoveAll(bc => fieldsToRemove.Contains(bc.Nombre));
            // Entries named Nombre, Valor or Descripcion keep their default IsDbColumn. Every
            // other entry that matches a defined column, ignoring case, is flagged as a database
            // column. HasColumn searches every defined column, obsolete ones included.
            foreach (CommonData.Class.BaseConfiguration item in config)
            {
                bool isKeyValueColumn = this.IsKeyValueColumn(item.Nombre, StringComparison.InvariantCultureIgnoreCase);
                if (!isKeyValueColumn && this.HasColumn(item.Nombre, StringComparison.InvariantCultureIgnoreCase)) // Si es un valor key value lo dejamos por defecto que sera un Column
                {
                    item.IsDbColumn = true;
                }
            }

            var fields = config.GetFields(this.GetColumnNames());
            var values = config.GetValues(0, false, fields);
        }

        /// <summary>
        /// Define si una columna es clave valor o no
        /// </summary>
        /// <param name="fieldName">Nombre de la columna</param>
        /// <param name="comparison">Tipo de comparación</param>
        /// <returns></returns>
        public bool IsKeyValueColumn(string fieldName, StringComparison comparison = StringComparison.InvariantCulture)
        {
            // The default comparison is case-sensitive, so "nombre" matches only when a
            // case-insensitive comparison is passed in.
            var KeyValue = new[] { "Nombre", "Valor", "Descripcion" };
            return KeyValue.Any(c => string.Equals(c, fieldName, comparison));
        }
        /// <summary>
        /// Apply self configuration to a group Configuration collection
        /// </summary>
        /// <param name="config">The config collection to handle</param>
        public void ApplyTo(CommonData.Class.GroupConfigurationCollection config)
        {
            if (config == null || config.Count == 0)
            {
                return;
            }

            // Cuando se hace un downgrade en la aplicación hay configuraciones de clientes que tienen valores del futuro
            string[] fieldsToRemove = config.GetFields().Where(f => !this.HasColumn(f, StringComparison.InvariantCultureIgnoreCase)).ToArray();
            // lo que hacemos aqui es eliminar del objeto de configuracion temporal, que ha sido llenado con los datos de la bd, las columnas que
            // no existan en la base que se esta utilizando en ese momento!  ( para evitar errores cuando se esta actualizando, por ejemplo )
            // ya que se se hace un select de una columna que no existe aun en la bd, se produce un crash
            config.RemoveAll(bc => fieldsToRemove.Contains(bc.Nombre));
            // Unlike the base configuration overload, names are compared case-sensitively here,
            // and Grupo joins the key-value names that are kept out of IsDbColumn.
            foreach (CommonData.Class.GroupConfiguration item in config)
            {
                bool isKeyValueColumn = this.IsGroupKeyValueColumn(item.Nombre, StringComparison.InvariantCulture);
                if (!isKeyValueColumn  && this.HasColumn(item.Nombre, StringComparison.InvariantCulture)) // Si es un valor key value lo dejamos por defecto que sera un Column
                {
                    item.IsDbColumn = true;
                }
            }
            var fields = config.GetFields();
            var values = config.GetValues(0, false);
        }
        /// <summary>
        /// Determina si una columna es clave valor o no
        /// </summary>
        /// <param name="fieldName">Nombre de la columna</param>
        /// <param name="comparison">Tipo de comparación</param>
        /// <returns>True or false depending on the column class</returns>
        public bool IsGroupKeyValueColumn(string fieldName, StringComparison comparison = StringComparison.InvariantCulture)
        {
            var isGroupAndKeyValue = this.IsKeyValueColumn(fieldName, comparison)||string.Equals(fieldName,"Grupo", comparison);
            return isGroupAndKeyValue;
        }
        /// <summary>
        /// Devuelve true si la tabla contiene la columna indicada
        /// </summary>
        /// <param name="columnName">Nombre de la columna</param>
        /// <param name="comparison">Tipo de comparación</param>
        /// <returns></returns>
        public bool HasColumn(string columnName, StringComparison comparison = StringComparison.InvariantCulture)
        {
            // Searches every defined column, whatever its version or obsolescence.
            return this.m_columns.Any(c => c.Name.Equals(columnName, comparison));
        }

        public string[] GetColumnNames()
        {
            IEnumerable<DBColumn> activeColumns;
            // Names of the columns active now, with Order columns first. The null schema adds no
            // custom columns.
            this.GetCurrentActiveColumns(null, out activeColumns);
            return activeColumns.Select(c => c.Name).ToArray();
        }

        public DbGroup GetDbGroupFromVersion(double version)
        {
            // Returns the group of the name entry valid at the version, or DatabaseGroup when none
            // qualifies. Without a history, the entry built by GetTableName already carries
            // DatabaseGroup.
            var tableName = this.GetTableName(version);
            return tableName != null ? tableName.DatabaseGroup : this.DatabaseGroup;
        }

        public override string ToString()
        {
            // Builds "ClassName<=>TableName version KVM" from pieces passed through
            // IfNullAndQuoted. Versions use the 0.0## format, so 2 prints as 2.0 and 1.125 as
            // 1.125, and an obsolete table shows OIV with its ObsoletedInVersion. Whether the KVM
            // part appears depends on KeyValueModelInVersion being 0.
            var KVModelVersionInfo = (this.KeyValueModelInVersion == 0).IfNullAndQuoted(string.Empty, $"KVM {this.KeyValueModelInVersion:0.0##}", null, null, null, true);

            var versionInfo = IsObsolete ? $"OIV {ObsoletedInVersion:0.0##}" : $"{CurrentVersion:0.0##}";
            versionInfo = versionInfo.IfNullAndQuoted(null, null, null, true);

            var className = GetType().Name.IfNullAndQuoted(null, null, null, true);
            var tableName = TableName.IfNullAndQuoted(null, null, null, true);

            return $"{className}<=>{tableName} {versionInfo} {KVModelVersionInfo}";
        }

        #endregion

        #region Properties

        #region Software

        public SoftwareType Software
        {
            get { return m_software; }
        }

        #endregion

        #region Versionable implementation

        #endregion

        #region DbTable Implementation

        /// <summary>
        /// Indica si la tabla es del sistema (es decir, común a todas las empresas)
        /// </summary>
        public bool IsSystemTable
        {
            get { return m_isSystemTable; }
            set { m_isSystemTable = value; }
        }

        /// <summary>
        /// Es el campo que en la tabla representa a la empresa
        /// </summary>
        public string CompanyField
        {
            get { return m_companyField; }
        }

        public List<DBColumn> Columns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }

        /// <summary>
        /// Devuelve las columnas de la tabla tal cual se originaron. En el caso de que una tabla haya
        /// sufrido un downgrade, no sería legítimo usar DBTable.Columns, ya que éste último valor
        /// devolvería las columnas de la última versión de la tabla, mientras que DBTable.DefaultColumns
        /// siempre devolverá las columnas de la primera versión de la tabla.
        /// </summary>
        public List<DBColumn> DefaultColumns
        {
            // Compares exactly with 1, the value of InitialVersion, so a column at 1.0 matches and
            // one at 1.01 does not.
            get { return m_columns.FindAll(x => x.CurrentVersion == 1); }
        }

        public InsertDefaults InsertDefaultsMethod
        {
            get
            {
                return this.m_insertDefaultsMethod;
            }
            set
            {
                this.m_insertDefaultsMethod = value;
            }
        }

        public InsertDefaults InsertUpdateMethod
        {
            get
            {
                return this.m_insertUpdateMethod;
            }
            set
            {
                this.m_insertUpdateMethod = value;
            }
        }

        public double CurrentVersion
        {
            get
            {
                // Takes the larger of the highest name-entry version (CreationVersion when there
                // is no history) and the highest column version. A column contributes its
                // CurrentVersion when VersionUpperThan places it above its ObsoletedInVersion, and
                // its ObsoletedInVersion otherwise. Max throws when m_columns is empty, and
                // assignments to the property are ignored.
                var tableVersion = (m_tableNames?.Max(table => table.Version)) ?? this.CreationVersion;
                var maxColumnVersion = this.m_columns.Max(column => ((IVersionable)column).VersionUpperThan(VersionableExtensions.CurrentVersionSelector, column.ObsoletedInVersion, false) ? column.CurrentVersion : column.ObsoletedInVersion);
                return maxColumnVersion > tableVersion ? maxColumnVersion : tableVersion;
            }
            set { }
        }

        public double NameVersion
        {
            get
            {
                // Highest version in the name history, or CreationVersion when there is no
                // history; Max throws if the history is an empty list.
                double name = this.CreationVersion;
                if (this.m_tableNames != null)
                {
                    name = this.m_tableNames.Max(item => item.Version);
                }
                return name;
            }
        }

        public double CreationVersion
        {
            get
            {
                // Lowest CurrentVersion among all columns, obsolete ones included; Min throws
                // InvalidOperationException when there are no columns.
                return this.Columns.Min(c => c.CurrentVersion);
            }
        }

        /// <summary>
        /// the version it was addind in <br />
        ///     0 for versionless tables <br />
        ///     -1 for the earlier version model
        /// </summary>
        public double KeyValueModelInVersion
        {
            get { return m_keyValueModelInVersion; }
            set { }
        }

        #region Table Properties

        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        /// <summary>
        /// Falls back to m_tableName when there is no previous entry.
        /// </summary>
        public string PreviousTableName =>this.PreviousDbTableName?.Name ?? this.m_tableName;

        /// <summary>
        /// Gets the previous name definition for this table
        /// </summary>
        public DBTableName PreviousDbTableName
        {
            get
            {
                // With a single name entry, that entry itself counts as the previous one. With
                // more entries, Anterior on the last entry over the list decides.
                if (this.m_tableNames == null || !this.m_tableNames.Any())
                    return null;
                else if (this.m_tableNames.Count == 1)
                    return this.m_tableNames.Last();

                return this.m_tableNames.Last().Anterior(this.m_tableNames);
            }
        }

        public DBColumn[] PrimaryKey
        {
            // Returns every key column, obsolete ones included, because GetPkColumns is called
            // without a version.
            get { return GetPkColumns().ToArray(); }
        }

        public bool IsObsolete
        {
            get { return m_IsObsolete; }
            set { }
        }

        public double ObsoletedInVersion
        {
            get { return m_ObsoletedInVersion; }
            set { }
        }

        /// <summary>
        /// Devuelve las extensiones (o atributos) de versión que puede tener una clase.
        /// Si no encuentra ninguno devuelve nulo.
        /// </summary>       
        public IEnumerable<TableConfigurationAttribute> Configuration => this.GetAttributes<DbTable, TableConfigurationAttribute>();

        #endregion

        #endregion

        #endregion
    }
}
