/*
 * Describes one versioned database table as a list of column definitions and turns it into DDL for
 * MySQL, SQL Server, Oracle and SQLite, run through a TELVORIA transaction. Each physical table is
 * the logical name with a company id appended, so one definition serves many companies. Creation
 * builds the CREATE TABLE text, then indexes, then Oracle sequences and triggers for autonumeric
 * columns, then optional default rows. Upgrades compare a stored version number with the version
 * and obsolescence data on each column to rename the table, add, rename, retype or drop columns,
 * and drop and rebuild the primary key. Each step reports success as a bool, and later steps run
 * only while that stays true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DB.Clases;

namespace BD
{
    /// <summary>
    /// Subclasses fill m_columns, m_tableName, m_ShortTableName and the optional rename history
    /// before any DDL method runs. CreationVersion and CurrentVersion need at least one column,
    /// because Min and Max over an empty sequence of doubles throw.
    /// </summary>
    public abstract class NSDbTable : IObsoletedVersionable, IVersionable, IExtendedVersionable
    {
        protected bool m_IsObsolete;
        protected double m_ObsoletedInVersion;
        /// <summary>
        /// Column definitions in declaration order. That order sets the column order in CREATE
        /// TABLE and the member order inside composite indexes.
        /// </summary>
        protected List<NSDBColumn> m_columns;

        /// <summary>
        /// Logical name only. Every statement targets m_tableName + companyId, so CLIENTES with
        /// company 01 gives the physical table CLIENTES01.
        /// </summary>
        protected string m_tableName;
        /// <summary>
        /// Used only to build Oracle sequence and trigger names, never the table's own name.
        /// </summary>
        protected string m_ShortTableName;
        protected string m_companyField;

        /// <summary>
        /// Rename history, where each entry pairs a version with the name the table had from that
        /// version on. Null means no history, and then the current name is used for every version.
        /// </summary>
        protected IList<DBTableName> m_tableNames;

        protected object m_filter;

        /// <summary>
        /// Invoked after a successful creation unless the caller asks to ignore defaults.
        /// </summary>
        protected NSInsertDefaults m_insertDefaultsMethod;
        protected NSInsertDefaults m_insertUpdateMethod;

        /// <summary>
        /// Both templates take the short table name, the column name and the company id, so CLI, ID
        /// and 01 give trigger CLI_IDt_01 and sequence CLI_IDs_01.
        /// </summary>
        private const string triggerNameTemplate = "{0}_{1}t_{2}";
        private const string sequenceNameTemplate = "{0}_{1}s_{2}";

        protected NSUpdateMethod m_updateMethod;
        protected double m_keyValueModelInVersion;



        /// <summary>
        /// Devuelve el grupo de base de datos al que pertenece la tabla.
        /// </summary>
        public abstract DbGroup DatabaseGroup { get; }

        public NSUpdateMethod UpdateMethod
        {
            get { return m_updateMethod; }
            set { m_updateMethod = value; }
        }

        public double KeyValueModelInVersion
        {
            get { return m_keyValueModelInVersion;  }
            // Assignments are discarded, so the value comes only from m_keyValueModelInVersion as
            // a subclass sets it.
            set {  }
        }

        #region Métodos
      
        /// <summary>
        /// Añade una columna a la lista de columnas
        /// </summary>
        /// <param name="item">Columna a añadir</param>
        protected void AddColumn(NSDBColumn item)
        {
            m_columns.Add(item);
        }

        /// <summary>
        /// Picks the history entry with the highest version not above the given one, starting from
        /// a floor of 1.0; with equal versions the later entry wins. With entries {1.0 A, 2.5 B},
        /// version 2.0 gives A, 3.0 gives B and 0.5 gives an empty string because nothing
        /// qualifies. Without history it returns the current name.
        /// </summary>
        public string GetOldTableName(double version)
        {
            double maxVersion = 1.0;
            string tableName = string.Empty;

            if (m_tableNames != null)
            {
                foreach (DBTableName item in m_tableNames)
                {
                    if ((item.Version <= version) && (item.Version >= maxVersion))
                    {
                        maxVersion = item.Version;
                        tableName = item.Name;
                    }
                }
            }
            else
            {
                tableName = m_tableName;
            }

            return tableName;
        }

        /// <summary>
        /// Renames only when the name valid at currentVersion differs from the current one and a
        /// table under that old name exists for this company, so running it again after a rename
        /// does nothing.
        /// </summary>
        public void ChangeTableName(TELVORIA transaction, string companyId, double currentVersion)
        {
            string oldTableName = string.Empty, query = string.Empty;

            oldTableName = GetOldTableName(currentVersion);
            if ((oldTableName != m_tableName) && transaction.TransactionTableExists(oldTableName + companyId))
            {
                query = GetChangeTableNameQuery(transaction, oldTableName + companyId, m_tableName + companyId);
                transaction.TransactionalNonQuery(query);
            }
        }

        /// <summary>
        /// Builds the engine-specific rename statement; for any server other than the three listed,
        /// the result stays an empty string.
        /// </summary>
        private string GetChangeTableNameQuery(TELVORIA transaction, string oldName, string newName)
        {
            string result = string.Empty;
            switch (transaction.CurrentServer)
            {

                case ServerType.MySql:
                    result = String.Format("RENAME TABLE {0} TO {1}", oldName, newName);
                    break;
                case ServerType.Oracle:
                    result = String.Format("RENAME {0} TO {1}", oldName, newName);
                    break;
                case ServerType.SqlServer:
                    result = String.Format("EXEC sp_rename '{0}', '{1}'", oldName, newName);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Guarda fila en tabla
        /// </summary>
        /// <param name="transaction">Objeto de acceso a la BBDD</param>
        /// <returns>Indica si se ha guardado correctamente</returns>
        protected bool SaveValue(TELVORIA transaction, string companyId, string[] fields, string[] values)
        {
            // Writes into the company's physical table, with fields and values passed on as
            // parallel arrays.
            return transaction.TransactionSave(m_tableName + companyId, fields, values);
        }

        /// <summary>
        /// Each per-server mapping returns an empty string for a DbType it does not list.
        /// </summary>
        private string GetMySQLDataTypeDescription(DbType type, int length)
        {
            string result = string.Empty;

            switch (type)
            {
                case DbType.Text:
                    result = "CHAR(" + length.ToString() + ")";
                    break;
                case DbType.LongText:
                    result = "TEXT";
                    break;
                case DbType.SmallInt:
                    result = "SMALLINT";
                    break;
                case DbType.Int:
                    result = "INT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    result = "TINYINT";
                    break;
                case DbType.BigInt:
                    result = "BIGINT";
                    break;
                case DbType.Float:
                    result = "FLOAT";
                    break;
                case DbType.Binary:
                    result = "BLOB";
                    break;
                case DbType.Autonumeric:
                    // On MySQL an autonumeric column is a self-incrementing BIGINT, so
                    // CreateSequences does nothing for this server.
                    result = "BIGINT AUTO_INCREMENT";
                    break;
            }

            return result;
        }

        private string GetSqlServerDataTypeDescription(DbType type, int length)
        {
            string result = string.Empty;

            switch (type)
            {
                case DbType.Text:
                    result = "CHAR(" + length.ToString() + ")";
                    break;
                case DbType.LongText:
                    result = "TEXT";
                    break;
                case DbType.SmallInt:
                    result = "SMALLINT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    result = "TINYINT";
                    break;
                case DbType.Int:
                    result = "INT";
                    break;
                case DbType.Float:
                    result = "FLOAT";
                    break;
                case DbType.BigInt:
                    result = "BIGINT";
                    break;
                case DbType.Binary:
                    result = "IMAGE";
                    break;
                case DbType.Autonumeric:
                    // IDENTITY fills the column on SQL Server without any sequence.
                    result = "BIGINT IDENTITY";
                    break;
            }

            return result;
        }

        private string GetOracleDataTypeDescription(DbType type, int length)
        {
            string result = string.Empty;

            switch (type)
            {
                case DbType.Text:
                    // Oracle text columns get twice the declared length, so Text of length 10
                    // becomes CHAR(20).
                    result = "CHAR(" + (length * 2).ToString() + ")";
                    break;
                case DbType.LongText:
                    result = "VARCHAR2(4000)";
                    break;
                case DbType.SmallInt:
                    result = "NUMBER(3)";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    result = "NUMBER(2)";
                    break;
                case DbType.Int:
                    result = "NUMBER(10)";
                    break;
                case DbType.BigInt:
                    result = "NUMBER(20)";
                    break;
                case DbType.Float:
                    result = "FLOAT";
                    break;
                case DbType.Binary:
                    result = "BLOB";
                    break;
                case DbType.Autonumeric:
                    // Oracle gets a plain number here, and CreateSequences adds a sequence plus a
                    // before-insert trigger that fill this column.
                    result = "NUMBER(20)";
                    break;

            }

            return result;
        }

        /// <summary>
        /// Returns the type text followed by NOT NULL and DEFAULT clauses; for a server without a
        /// mapping, the type part is empty. Text and LongText defaults are quoted, and other
        /// defaults are inserted as their ToString text.
        /// </summary>
        private string GetDataTypeDescription(TELVORIA transaction, NSDBColumn column)
        {
            StringBuilder sb = new StringBuilder();

            switch (transaction.CurrentServer)
            {
                case ServerType.MySql:
                    sb.Append(this.GetMySQLDataTypeDescription(column.DataType, column.Length));
                    break;
                case ServerType.Oracle:
                    sb.Append(this.GetOracleDataTypeDescription(column.DataType, column.Length));
                    break;
                case ServerType.SqlServer:
                    sb.Append(this.GetSqlServerDataTypeDescription(column.DataType, column.Length));
                    break;

                case ServerType.SQLite:
                    sb.Append(this.GetSQLiteDataTypeDescription(column.DataType, column.Length));
                    break;
            }

            // Oracle needs DEFAULT before NOT NULL. Text of length 10 with default N and not null
            // gives CHAR(20) DEFAULT 'N' NOT NULL on Oracle, and CHAR(10) NOT NULL DEFAULT 'N'
            // elsewhere.
            if (transaction.CurrentServer == ServerType.Oracle)
            {
                if (column.DefaultValue != null)
                {
                    if (column.DataType != DbType.Text && column.DataType != DbType.LongText)
                    {
                        sb.Append(" DEFAULT " + column.DefaultValue.ToString());
                    }
                    else
                    {
                        sb.Append(" DEFAULT '" + column.DefaultValue.ToString() + "'");
                    }
                }

                // On Oracle a primary key column gets no NOT NULL here unless IsNotNull is set;
                // the PRIMARY KEY constraint added later implies it.
                if (column.IsNotNull)
                {
                    sb.Append(" NOT NULL");
                }                
            }
            else
            {
                //Otros gestores SI admiten valor por defecto en el create
                if (column.IsNotNull || column.IsPrimaryKey)
                {
                    // On these servers primary key members are made NOT NULL even when IsNotNull
                    // is false.
                    sb.Append(" NOT NULL");
                }

                if (column.DefaultValue != null)
                {
                    if (column.DataType != DbType.Text && column.DataType != DbType.LongText)
                    {
                        sb.Append(" DEFAULT " + column.DefaultValue.ToString());
                    }
                    else
                    {
                        sb.Append(" DEFAULT '" + column.DefaultValue.ToString() + "'");
                    }
                }
            }


            return sb.ToString();
        }

        private string GetSQLiteDataTypeDescription(DbType dbType, int length)
        {
            string result = string.Empty;

            switch (dbType)
            {
                case DbType.Text:
                    result = "CHAR(" + length.ToString() + ")";
                    break;
                case DbType.LongText:
                    result = "TEXT";
                    break;
                case DbType.SmallInt:
                    result = "SMALLINT";
                    break;
                case DbType.TinyInt:
                case DbType.Boolean:
                    result = "TINYINT";
                    break;
                case DbType.Int:
                    result = "INT";
                    break;
                case DbType.Float:
                    result = "FLOAT";
                    break;
                case DbType.BigInt:
                    result = "BIGINT";
                    break;
                case DbType.Binary:
                    result = "IMAGE";
                    break;
                case DbType.Autonumeric:
                    result = "INTEGER";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Crea la tabla en la bbdd, para la empresa especificada.
        /// Crea restricciones e índices si los tiene.
        /// </summary>
        /// <param name="companyId">Empresa para la que crear la tabla</param>
        /// <returns>true si se ha creado correctamente y false en caso contrario</returns>
        public bool CreateTable(string companyId)
        {
            // Creates the current shape from all non-obsolete columns and lets default rows be
            // inserted.
            return this.CreateTable(companyId, null);
        }

        /// <summary>
        /// Crea la tabla en la bbdd, para la empresa especificada.
        /// Crea restricciones e índices si los tiene.
        /// </summary>
        /// <param name="companyId">Empresa para la que crear la tabla</param>
        /// <returns>true si se ha creado correctamente y false en caso contrario</returns>
        public bool CreateTable(string companyId, TELVORIA transaction)
        {
            IEnumerable<NSDBColumn> activeColumns;

            GetCurrentActiveColumns(out activeColumns);

            return this.CreateTableIndexesAndPK(companyId, activeColumns, false, transaction);
        }

        /// <summary>
        /// Crea la tabla en la bbdd, para la empresa especificada, desde la versión de la tabla indicada como parámetro
        /// Crea restricciones e índices si los tiene.
        /// </summary>
        /// <param name="companyId">Empresa para la que crear la tabla</param>
        /// <param name="version">Versión de la tabla</param>
        /// <returns>true si se ha creado correctamente y false en caso contrario</returns>
        public bool CreateFromVersionTable(string companyId, double version)
        {
            // This overload skips the default rows.
            return this.CreateFromVersionTable(companyId, version, true, null);
        }

        /// <summary>
        /// Crea la tabla en la bbdd, para la empresa especificada, desde la versión de la tabla indicada como parámetro
        /// Crea restricciones e índices si los tiene.
        /// </summary>
        /// <param name="companyId">Empresa para la que crear la tabla</param>
        /// <param name="version">Versión de la tabla</param>
        /// <returns>true si se ha creado correctamente y false en caso contrario</returns>
        public bool CreateFromVersionTable(string companyId, double version, bool ignoreDefaults, TELVORIA transaction)
        {
            IEnumerable<NSDBColumn> activeColumns;

            GetActiveForVersionColumns(version, out activeColumns);

            return this.CreateTableIndexesAndPK(companyId, activeColumns, ignoreDefaults, transaction);
        }

        /// <summary>
        /// Devuelve las columnas activas en la última versión de la tabla
        /// </summary>
        private void GetCurrentActiveColumns(out IEnumerable<NSDBColumn> activeColumns)
        {
            // A deferred query, so m_columns is filtered again each time the caller enumerates the
            // result (Count, foreach and further Where calls).
            activeColumns = m_columns
                .Where(column =>
                {
                    return !column.IsObsolete;
                });
        }

        private void GetActiveForVersionColumns(double version, out IEnumerable<NSDBColumn> activeColumns)
        {
            // When the table itself is not active at that version the set is empty, and
            // CreateTableIndexesAndPK then returns true without running anything.
            activeColumns = this.IsActiveAtVersion(version) ? m_columns
                .Where(c => c.IsActiveAtVersion(version))
                : new List<NSDBColumn>();
        }

        private bool CreateTableIndexesAndPK(string companyId, IEnumerable<NSDBColumn> activeColumns, bool ignoreDefaults, TELVORIA transaction)
        {
            // An empty column set counts as success, since a CREATE TABLE without columns cannot
            // be built.
            if (activeColumns.Count() == 0) { return true; }

            bool result;

            string query = BuildCreationQuery(transaction, companyId, activeColumns);

            // Steps run in the order create, indexes, sequences, default rows, and each one is
            // tried only while every earlier one succeeded.
            result = transaction.TransactionalNonQuery(query);
            if (result)
            {
                result = CreateIndexes(companyId, activeColumns, transaction);
            }
            string[] autonumericColumns = activeColumns.Where(column => column.DataType == DbType.Autonumeric)
                .Select(column => column.Name)
                .ToArray();

            for (int i = 0; result && i < autonumericColumns.Length; i++)
            {
                result = CreateSequences(transaction, autonumericColumns[i], companyId);
            }

            if (result && !ignoreDefaults && m_insertDefaultsMethod != null)
            {
                result = m_insertDefaultsMethod.Invoke(companyId, transaction);
            }

            return result;
        }

        /// <summary>
        /// Produces CREATE TABLE name+company (col type, ..., CONSTRAINT PK_... PRIMARY KEY (...))
        /// with the quoting each engine needs, collecting key columns in column order.
        /// </summary>
        private string BuildCreationQuery(TELVORIA transaction, string companyId, IEnumerable<NSDBColumn> activeColumns)
        {

            StringBuilder query = new StringBuilder();
            List<String> pk = new List<string>();

            query.Append(String.Format("CREATE TABLE {0}{1} (", m_tableName, companyId));

            foreach (var item in activeColumns)
            {
                if (transaction.CurrentServer == ServerType.MySql)
                {
                    query.Append("`" + item.Name + "`"); //Para poner "`" en vez de "\"" alrededor del nombre en MySQL cuando sea palabra reservada
                }
                else if (IDB.CurrentServer == ServerType.PostgreSQL)
                {
                    // Double quotes keep the column name exactly as written on PostgreSQL.
                    query.Append("\"" + item.Name + "\"");
                }
                else
                {
                    query.Append(item.Name);
                }
                query.Append(" ");
                query.Append(this.GetDataTypeDescription(transaction, item));
                // Every column definition ends with a comma and space; afterwards that tail is
                // either trimmed or followed by the primary key clause.
                query.Append(", ");

                if (item.IsPrimaryKey)
                {
                    pk.Add(item.Name);
                }
            }

            if (pk.Count == 0)
            {
                // Without a primary key the trailing comma and space are removed, so 'CREATE TABLE
                // T01 (A INT, ' becomes 'CREATE TABLE T01 (A INT'.
                query.Remove(query.Length - 2, 2);
            }
            else
            {
                // The constraint name keeps at most the first 24 characters of the table name. A
                // shorter name passes unchanged because PadLeft adds only leading spaces that Trim
                // removes, while a 30-character name is cut to its first 24 before the company id
                // is appended.
                query.Append("CONSTRAINT " + "PK_" + m_tableName.PadLeft(24).Substring(0, 24).Trim() + companyId + " PRIMARY KEY (");
                query.Append(String.Join(", ", pk.ToArray()));
                query.Append(")");
            }

            query.Append(")");

            if (transaction.CurrentServer == ServerType.MySql)
            {
                // MySQL tables are created with the MyISAM engine and a utf8 character set and
                // collation.
                query.Append(" ENGINE = MyISAM CHARACTER SET utf8 COLLATE utf8_unicode_ci");
            }

            return query.ToString();
        }

        /// <summary>
        /// Only Oracle needs this; other servers return true without running anything. The sequence
        /// starts at 1, and the trigger copies its nextval into the column on every insert. The
        /// trigger is created only if the sequence was created.
        /// </summary>
        private bool CreateSequences(TELVORIA transaction, string columnName, string companyId)
        {
            bool result = true;

            if (transaction.CurrentServer == ServerType.Oracle)
            {
                result = transaction.TransactionalNonQuery("CREATE SEQUENCE " + GetSequenceName(columnName, companyId) +
                                                            " START WITH 1 INCREMENT BY 1 MINVALUE 1 NOCACHE NOCYCLE NOORDER");
                if (result)
                {
                    result = transaction.TransactionalNonQuery(
                        String.Format("create trigger {0}\nbefore insert on {1}{2}\nfor each row\nbegin\nselect {3}.nextval into:new.{4} from dual;\nend;"
                            , GetTriggerName(columnName, companyId), this.m_tableName, companyId, GetSequenceName(columnName, companyId), columnName));
                }
            }

            return result;
        }

        private IEnumerable<NSDBColumn> GetNonAutonumericColumns()
        {
            return m_columns.Where(item => item.DataType != DbType.Autonumeric);
        }


        /// <summary>
        /// Añade a la tabla en la bbdd, las columnas superiores a la versión indicada.
        /// </summary>
        /// <param name="companyId">Empresa para la que crear la tabla</param>
        /// <returns>true si se ha ejecutado la query correctamente y false en caso contrario</returns>
        
        public bool AddColumns(string companyId, TELVORIA transaction, double curVersion)
        {
            FieldExists result;
            bool res = true;
            // Candidates are non-obsolete columns for which VersionUpperThan, with the
            // current-version selector, holds against curVersion. They are handled one at a time,
            // stopping at the first failure.
            NSDBColumn[] columns = m_columns.Where(column => { return column.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, curVersion) && (false == column.IsObsolete); }).ToArray();

            for (int i = 0; res && i < columns.Length; i++)
            {
                NSDBColumn column = columns[i];

                // Only an Error answer from the existence check stops the loop; Exist or any other
                // answer lets it continue.
                res = (result = transaction.TransactionFieldExits(m_tableName + companyId, column.Name)) != FieldExists.Error;
                // A column that already exists is skipped unless it is a same-name substitution or
                // its substituted table is this one, so a rerun does not add plain columns twice.
                if (res && ((column.Name == column.SubtitutedField) || (m_tableName == column.SubtitutedTable) || result != FieldExists.Exist))
                {
                    // Substituted columns are renamed in place when they come from this table and
                    // created anew when they come from another table; plain new columns are
                    // created.
                    if (!string.IsNullOrEmpty(column.SubtitutedField))
                    {
                        if (column.SubtitutedTable == m_tableName)
                        {
                            res = RenameColumn(companyId, transaction, column);
                        }
                        else
                        {
                            res = MoveColumnToTable(companyId, transaction, column);
                        }
                    }
                    else
                    {
                        res = CreateColumn(companyId, transaction, column);
                    }
                }
            }

            return res;
        }

        public bool DropColumns(string companyId, TELVORIA transaction, double curVersion)
        {
            // Only obsolete columns for which VersionUpperThan, with the obsolescence selector,
            // holds against curVersion are handled, stopping at the first failure.
            NSDBColumn[] removeableColumns = m_columns.Where(column => column.IsObsolete && column.VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, curVersion)).ToArray();
            bool result = true;

            for (int i = 0; result && i < removeableColumns.Length; i++)
            {
                NSDBColumn column = removeableColumns[i];

                result = HandleObsoleteColumn(companyId, transaction, column);
            }

            return result;
        }

        public bool DropPrimaryKey(string companyId, TELVORIA transaction, double curVersion)
        {
            // DropPrimaryKey and RebuildPrimaryKey share this MustRebuildPrimaryKey test, so for
            // one curVersion either both act or both return true at once.
            if (!this.MustRebuildPrimaryKey(curVersion))
            {
                return true;
            }

            return DropConstraint(companyId, curVersion, transaction);
        }

        public bool RebuildPrimaryKey(string companyId, TELVORIA transaction, double curVersion)
        {
            if (!this.MustRebuildPrimaryKey(curVersion))
            {
                return true;
            }

            return CreateConstraint(companyId, transaction);
        }

        private bool DropConstraint(string companyId, double currentVersion, TELVORIA transaction)
        {
            bool result;
            string query, constraintName = "PK_" + m_tableName + companyId;

            // Other servers drop the constraint named PK_ plus the full table name and company id.
            // MySQL drops the primary key without naming it.
            if (transaction.CurrentServer != ServerType.MySql)
            {
                query = String.Format("ALTER TABLE {0}{1} DROP CONSTRAINT {2}"
                            , m_tableName, companyId, constraintName);
            }
            else
            {
                query = String.Format("ALTER TABLE {0}{1} DROP PRIMARY KEY"
                    , m_tableName, companyId);
            }

            result = transaction.TransactionalNonQuery(query);
            if (result)
            {
                // Indexes are dropped next, which does anything only on SQL Server.
                result = DropIndexes(companyId, currentVersion, transaction);
            }

            return result;
        }

        /// <summary>
        /// Gathers the index names of indexed columns added after curVersion, or obsoleted after
        /// it, and drops each name once, stopping at the first failure.
        /// </summary>
        private bool DropIndexes(string companyId, double curVersion, TELVORIA transaction)
        {
            if (transaction.CurrentServer != ServerType.SqlServer)
            {
                return true;
            }

            bool result = true;
            List<string>[] indexLists;
            List<String> indexes;

            indexLists = m_columns.Where(column =>
                        {
                            return column.IsIndex && column.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, curVersion)
                                    && (!column.IsObsolete || (column.IsObsolete && column.VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, curVersion)));
                        })
                        .Select(column => column.Indexes).Distinct().ToArray();

            // Distinct compares the List references, not their contents, so this loop removes
            // repeated names: lists [IX_A, IX_B] and [IX_B] give IX_A, IX_B.
            indexes = new List<String>();
            for (int i = 0; i < indexLists.Length; i++)
            {
                List<string> l = indexLists[i];
                for (int ix = 0; ix < l.Count; ix++)
                {
                    string index = l[ix];
                    if (!indexes.Contains(index))
                    {
                        indexes.Add(index);
                    }
                }
            }


            for (int i = 0; result && (i < indexes.Count); i++)
            {
                string index = indexes[i];

                result = DropIndex(companyId, index, transaction);
            }

            return result;
        }

        private bool CreateConstraint(string companyId, TELVORIA transaction)
        {
            bool result = true;
            // Here the table name is cut to 30 characters by the same PadLeft, Substring and Trim
            // steps. With no non-obsolete key columns, no statement runs and the result stays
            // true.
            string constraintName = "PK_" + m_tableName.PadLeft(30).Substring(0, 30).Trim() + companyId;
            string[] primaryKeys = m_columns.Where(column =>
            {
                return column.IsPrimaryKey && !column.IsObsolete;
            })
            .Select(column => column.Name)
            .ToArray();

            if (primaryKeys.Length != 0)
            {
                string query = String.Format("ALTER TABLE {0}{1} ADD CONSTRAINT {2} PRIMARY KEY ({3})"
                    , m_tableName, companyId, constraintName, String.Join(", ", primaryKeys));

                result = transaction.TransactionalNonQuery(query);
            }

            return result;
        }

        /// <summary>
        /// Runs BeforeUpdateMethod, then the ALTER TABLE ADD, then AfterUpdateMethod, each only
        /// while the previous step succeeded. The type text already carries the NOT NULL and
        /// DEFAULT clauses.
        /// </summary>
        private bool CreateColumn(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            bool result = true;
            string query = String.Format("ALTER TABLE {0}{1} ADD {2} {3}"
                            , m_tableName, companyId, column.Name, GetDataTypeDescription(transaction, column));

            if (column.BeforeUpdateMethod != null)
            {
                result = column.BeforeUpdateMethod(companyId, transaction);
            }

            if (result)
                result = transaction.TransactionalNonQuery(query);

            if (column.AfterUpdateMethod != null && result)
            {
                result = column.AfterUpdateMethod(companyId, transaction);
            }

            return result;
        }

        private bool HandleObsoleteColumn(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            bool result = true;
            FieldExists fe;
            // Counts the columns of this table that substitute the obsolete one; only an
            // unsubstituted column that is not itself a substitution is dropped.
            int count = m_columns.Count(x => x.SubtitutedField == column.Name && x.SubtitutedTable == m_tableName);

            if (count == 0 && string.IsNullOrEmpty(column.SubtitutedField))
            {
                // A missing field leaves the result true with nothing dropped; an existence error
                // makes it false.
                result = (fe = transaction.TransactionFieldExits(m_tableName + companyId, column.Name)) != FieldExists.Error;
                if (fe == FieldExists.Exist)
                {
                    result = DropColumn(companyId, transaction, column);
                }
            }

            return result;
        }

        private bool MoveColumnToTable(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            // Si hace bien el cálculo de effectiveIn, esta columna se creará después de eliminar la que quiere mover
            return this.CreateColumn(companyId, transaction, column);
        }

        private bool RenameColumn(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            // Renames first and retypes only if the rename succeeded.
            bool result = ChangeColumnName(companyId, transaction, column);

            if (result)
            {
                result = ChangeColumnType(companyId, transaction, column);
            }

            return result;
        }

        private bool ChangeColumnName(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            // An unchanged name needs no rename, except on MySQL, where CHANGE also applies the
            // new type and ChangeColumnType runs no ALTER of its own.
            if (column.SubtitutedField == column.Name && transaction.CurrentServer != ServerType.MySql) { return true; }

            string query;

            switch (transaction.CurrentServer)
            {
                case ServerType.SqlServer:
                    // SQL Server renames through sp_rename with object type COLUMN, for example
                    // 'CLIENTES01.OLD' to 'NEW'.
                    query = String.Format("sp_rename '{0}{1}.{2}', '{3}', 'COLUMN'"
                            , m_tableName, companyId, column.SubtitutedField, column.Name);
                    break;
                case ServerType.Oracle:
                case ServerType.Access:
                    query = String.Format("ALTER TABLE {0}{1} RENAME COLUMN {2} TO {3}"
                            , m_tableName, companyId, column.SubtitutedField, column.Name);
                    break;
                case ServerType.MySql:
                    query = String.Format("ALTER TABLE {0}{1} CHANGE {2} {3} {4}"
                            , m_tableName, companyId, column.SubtitutedField, column.Name, this.GetDataTypeDescription(transaction, column));
                    break;
                default:
                    // SQLite, PostgreSQL and any other engine throw here instead of returning
                    // false.
                    throw new NotSupportedException("Database engine not supported");
            }

            return transaction.TransactionalNonQuery(query);
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for use inside a SQL literal, so a'b becomes a''b; null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the column's present type from Oracle's catalog through a separate TELVORIA opened
        /// for the same database settings and disposed at the end. Names are upper-cased to match
        /// the catalog; a row with CHAR and length 20 gives CHAR(20), and no row gives an empty
        /// string.
        /// </summary>
        private string GetOracleColumnTypeFromDatabase(TELVORIA transaction, string tablename, string companyId, string column)
        {
            string query;
            string result;

            using (TELVORIA trans = TELVORIAProvider.GetTELVORIA(transaction.DatabaseSettings.Id, IsolationLevel.Snapshot, false, true, "GetOracleColumnTypeFromDatabase"))
            {
                result = string.Empty;
                query = string.Format("SELECT data_type, data_length FROM user_tab_columns WHERE table_name = '{0}' AND column_name = '{1}'", EscapeLiteral(string.Format("{0}{1}", tablename, companyId).ToUpper()), EscapeLiteral(column.ToUpper()));
                trans.Query(query);
                if (trans.Read())
                {
                    result = string.Format("{0}({1})", trans.GetString("data_type"), trans.GetDecimal("data_length").ToString());
                }
            }
            return result;
        }

        private string GetOracleColumnTypeChangeFunction(string tableName, string companyId, string column, string newColumnType)
        {
            string result;

            // The choice depends only on the new type text: NUMBER(10) gives TO_NUMBER, while
            // CHAR(20) or FLOAT gives TO_CHAR.
            if (newColumnType.Contains("NUMBER"))
            {
                result = "TO_NUMBER";
            }
            else
            {
                result = "TO_CHAR";
            }

            return result;
        }

        /// <summary>
        /// Applies the column's new type after a rename. SQL Server and Access remove default
        /// constraints and alter the column in place. Oracle moves the data through a temporary Aux
        /// column. MySQL already applied the type in ChangeColumnName and only runs
        /// AfterUpdateMethod.
        /// </summary>
        private bool ChangeColumnType(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            bool result = true;
            string query;

            if (column.BeforeUpdateMethod != null)
            {
                result = column.BeforeUpdateMethod(companyId, transaction);
            }

            switch (transaction.CurrentServer)
            {
                case ServerType.SqlServer:
                case ServerType.Access:
                    result = DeleteConstraints(companyId, transaction, column);
                    query = String.Format("ALTER TABLE {0}{1} ALTER COLUMN {2} {3}"
                                    , m_tableName, companyId, column.Name, GetDataTypeDescription(transaction, column));

                    break;
                case ServerType.Oracle:
                    string newColumnType;
                    string tablename = string.Format("{0}{1}", m_tableName, companyId);
                    newColumnType = GetDataTypeDescription(transaction, column);
                    // Aux takes the column's present catalog type so the old values fit in it
                    // unchanged.
                    query = string.Format("ALTER TABLE {0} ADD Aux {1}", tablename, GetOracleColumnTypeFromDatabase(transaction, m_tableName, companyId, column.Name));
                    result = transaction.TransactionalNonQuery(query);

                    // copiar los valores en la columna auxiliar
                    if (result)
                    {
                        query = string.Format("UPDATE {0} SET Aux = {1}", tablename, column.Name);
                        result = transaction.TransactionalNonQuery(query);
                    }

                    // para nullar la columna
                    if (result)
                    {
                        // Oracle treats '' as NULL, and a column must hold no values before MODIFY
                        // can change its datatype.
                        query = string.Format("UPDATE {0} SET {1} = ''", tablename, column.Name);
                        result = transaction.TransactionalNonQuery(query);
                    }

                    // para cambiar el tipo de la columna
                    if (result)
                    {
                        query = string.Format("ALTER TABLE {0} MODIFY {1} {2}", tablename, column.Name, newColumnType);
                        result = transaction.TransactionalNonQuery(query);
                    }

                    // copiar los valores de la auxiliar en la columna definitiva
                    if (result)
                    {
                        // Values come back through TO_NUMBER or TO_CHAR, chosen from the new type.
                        query = string.Format("UPDATE {0} SET {1} = {2}(Aux)", tablename, column.Name, GetOracleColumnTypeChangeFunction(m_tableName, companyId, column.Name, newColumnType));
                        result = transaction.TransactionalNonQuery(query);
                    }

                    // borrar la auxiliar
                    if (result)
                    {
                        // This DROP is only stored in query; it runs in the shared block below,
                        // before AfterUpdateMethod.
                        query = string.Format("ALTER TABLE {0} DROP (Aux)", tablename);
                    }
                    break;
                case ServerType.MySql:
                    return column.AfterUpdateMethod == null || column.AfterUpdateMethod(companyId, transaction);
                default:
                    throw new NotSupportedException("Database engine not supported");
            }

            // Executes whatever statement the branch above left in query: the ALTER COLUMN for SQL
            // Server and Access, or the Aux drop for Oracle.
            if (result)
            {
                // BeforeUpdateMethod has already run at the top of the method.
                result = transaction.TransactionalNonQuery(query);

                if (column.AfterUpdateMethod != null && result)
                {
                    result = column.AfterUpdateMethod(companyId, transaction);
                }
            }


            return result;
        }

        /// <summary>
        /// Finds the default constraints bound to the column through syscolumns.cdefault (objects
        /// of type d) and drops each, stopping at the first failure.
        /// </summary>
        private bool DeleteConstraints(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            //Solo MSSQL
            if (transaction.CurrentServer != ServerType.SqlServer)
            {
                return true;
            }

            bool result;
            List<string> dropConstraints = new List<string>();
            string query = String.Format("select o.name from sysobjects o inner join syscolumns c on o.id = c.cdefault inner join sysobjects t on c.id = t.id where o.xtype = 'd' and c.name = '{0}' and t.name = '{1}{2}'"
                            , EscapeLiteral(column.Name), EscapeLiteral(m_tableName), EscapeLiteral(companyId));

            transaction.Query(query, true);
            while (transaction.Read())
            {
                dropConstraints.Add(String.Format("ALTER TABLE {0}{1} DROP CONSTRAINT {2}"
                                , m_tableName, companyId, transaction.GetString("name")));
            }
            // The reader is closed before the drops run on the same transaction; an error during
            // the read, seen through HasErrors, stops before any drop.
            transaction.CloseReader();

            result = !transaction.HasErrors;
            for (int i = 0; result && (i < dropConstraints.Count); i++)
            {
                query = dropConstraints[i];

                result = transaction.TransactionalNonQuery(query);
            }


            return result;
        }

        private bool DropColumn(string companyId, TELVORIA transaction, NSDBColumn column)
        {
            // Default constraints go first because SQL Server refuses to drop a column that still
            // has one bound.
            bool result = DeleteConstraints(companyId, transaction, column);

            if (result)
            {
                string query = String.Format("ALTER TABLE {0}{1} DROP COLUMN {2}"
                                    , m_tableName, companyId, column.Name);

                result = transaction.TransactionalNonQuery(query);
            }

            return result;
        }

        /// <summary>
        /// True when any column that is still active and passes the current-version test, or is
        /// obsolete and passes the obsolescence test against curVersion, has AnyIndex set.
        /// </summary>
        private bool MustRebuildPrimaryKey(double curVersion)
        {
            IEnumerable<NSDBColumn> enabledColumns = m_columns.Where(column =>
            {
                return column.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, curVersion) && !column.IsObsolete;
            });
            NSDBColumn[] removeableColumns = m_columns.Where(column =>
            {
                return column.IsObsolete && column.VersionUpperThan(VersionableExtensions.ObsoletedInVersionSelector, curVersion);
            })
            .ToArray();

            return enabledColumns.Count(x => x.AnyIndex) > 0 || removeableColumns.Count(x => x.AnyIndex) > 0;
        }

        /// <summary>
        /// Añade índices en caso de las columnas referenciads los tengan.
        /// Sólo añade índices no ya añadidos anteriormente.
        /// </summary>
        /// <returns>true si se ha añadido los índices correctamente y false en caso contrario</returns>
        private bool CreateIndexes(string companyId, IEnumerable<NSDBColumn> activeColumns, TELVORIA transaction)
        {
            bool res = true;
            List<string>[] indexLists;
            List<string> indices;

            // Collects the index names of the active set with the same reference-based Distinct
            // and name check as DropIndexes, then creates one index per name, stopping at the
            // first failure.
            indexLists = activeColumns.Where(column =>
            {
                return column.IsIndex;
            })
            .Select(column => column.Indexes).Distinct().ToArray();
            indices = new List<string>();
            for (int i = 0; i < indexLists.Length; i++) { for (int j = 0; j < indexLists[i].Count; j++) { if (!indices.Contains(indexLists[i][j])) { indices.Add(indexLists[i][j]); } } }

            for (int i = 0; res && i < indices.Count; i++)
            {
                // Index members are taken from the non-obsolete columns of the active set,
                // so one composite index gets every active column that lists it.
                string[] columnsName = activeColumns.Where(column =>
                {
                    return column.IsIndex && !column.IsObsolete && column.Indexes.Contains(indices[i]);
                })
                .Select(column => column.Name)
                .ToArray();

                res = CreateIndex(companyId, indices[i], columnsName, transaction);
            }

            return res;
        }

        public bool CreateIndex(string companyId, string indexName, string[] columName, TELVORIA transaction)
        {
            // Both the index and the table name get the company id, so IX_NOM on CLIENTES for
            // company 01 with columns COD, NOM gives CREATE INDEX IX_NOM01 ON CLIENTES01(COD,NOM).
            string query = "CREATE INDEX " + indexName + companyId + " ON " + m_tableName + companyId + "(" + String.Join(",", columName) + ")";

            return transaction.TransactionalNonQuery(query);
        }

        public bool DropIndex(string companyId, string indexName, TELVORIA transaction)
        {
            // Only SQL Server drops indexes here; other servers return true.
            if (transaction.CurrentServer != ServerType.SqlServer)
            {
                return true;
            }

            string query = "DROP INDEX " + indexName + companyId + " ON " + m_tableName + companyId;

            return transaction.TransactionalNonQuery(query);
        }

        /// <summary>
        /// Borra la tabla de la base de datos
        /// </summary>
        /// <returns>true si se ha ejecutado la query correctamente y false en caso contrario</returns>
        public bool DropTable(string companyId, TELVORIA transaction)
        {
            bool result = true;

            // A missing table counts as success.
            if (transaction.TransactionTableExists(m_tableName + companyId))
            {
                result = transaction.TransactionalNonQuery("DROP TABLE " + m_tableName + companyId);

                string[] autonumericColumns = m_columns.Where(column => column.DataType == DbType.Autonumeric)
                                .Select(column => column.Name)
                                .ToArray();

                // The loop body is empty, and each pass calls DropSequences in the iterator part,
                // so the walk stops after the first failure. Every autonumeric column counts,
                // obsolete or not, and on servers other than Oracle each call returns true.
                for (int i = 0; result && (i < autonumericColumns.Length); result = DropSequences(transaction, autonumericColumns[i], companyId), i++) ;
            }

            return result;
        }

        private bool DropSequences(TELVORIA transaction, string columnName, string companyId)
        {
            bool result = true;

            if (transaction.CurrentServer == ServerType.Oracle)
            {
                result = transaction.TransactionalNonQuery("DROP SEQUENCE " + GetSequenceName(columnName, companyId));
            }

            return result;
        }

        private string GetSequenceName(string columnName, string companyId)
        {
            return string.Format(sequenceNameTemplate, this.m_ShortTableName, columnName, companyId);
        }

        private string GetTriggerName(string columnName, string companyId)
        {
            return string.Format(triggerNameTemplate, this.m_ShortTableName, columnName, companyId);
        }

        /// <summary>
        /// Indica si la tabla contiene la columna especificada
        /// </summary>
        /// <param name="columnName">Nombre de la columna</param>
        /// <returns>Si la columna existe en la tabla</returns>
        public bool HasColumn(string columnName)
        {
            // Culture-invariant and case-sensitive comparison; obsolete columns count too.
            return m_columns.Any(c => c.Name.Equals(columnName, StringComparison.InvariantCulture));
        }


        #endregion

        #region Propiedades

        public string CompanyField
        {
            get { return m_companyField; }
        }

        public List<NSDBColumn> Columns
        {
            get { return m_columns; }
            // Replacing the list changes what every DDL method sees, because each one reads
            // m_columns directly.
            set { m_columns = value; }
        }

        public List<NSDBColumn> DefaultColumns
        {
            get
            {
                // Exact comparison with 1, so a column introduced at 1.0 is included and one at
                // 1.1 is not.
                return m_columns.FindAll(x => x.CurrentVersion == 1);
            }
        }

        public NSInsertDefaults InsertDefaultsMethod
        {
            get { return m_insertDefaultsMethod; }
            set { m_insertDefaultsMethod = value; }
        }
        public NSInsertDefaults InsertUpdateMethod
        {
            get { return m_insertUpdateMethod; }
            set { m_insertUpdateMethod = value; }
        }

        public double CurrentVersion
        {
            get
            {
                // The larger of the last rename version (or CreationVersion without history) and,
                // over all columns, whichever of CurrentVersion and ObsoletedInVersion the
                // VersionUpperThan test picks. A last rename at 2.0 with columns picking 1.5 and
                // 3.0 gives 3.0.
                IList<DBTableName> tableNames = this.m_tableNames;
                double tableVersion = tableNames == null ? this.CreationVersion : tableNames.Max(table => table.Version);
                double columnsAndObsolescenceVersion = this.m_columns
                    .Max(table => table.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, table.ObsoletedInVersion) ? table.CurrentVersion : table.ObsoletedInVersion);

                return columnsAndObsolescenceVersion > tableVersion
                    ? columnsAndObsolescenceVersion
                    : tableVersion;
            }
            set
            {
                // Ignorar, sólo se define para cumplir IExtendedVersionable
            }
        }

        public double NameVersion
        {
            get
            {
                // Version of the latest rename, or CreationVersion when there is no rename
                // history.
                double result = CreationVersion;

                if (m_tableNames != null)
                {
                    result = m_tableNames.Max(item => item.Version);
                }

                return result;
            }
        }

        public double CreationVersion
        {
            get
            {
                // Earliest CurrentVersion among all columns, obsolete ones included.
                return m_columns.Min(item => item.CurrentVersion);
            }
        }

        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        public bool IsObsolete
        {
            get { return m_IsObsolete; }
            // Assignments are discarded, so the value comes only from m_IsObsolete.
            set { }
        }

        public double ObsoletedInVersion
        {
            get { return m_ObsoletedInVersion; }
            // Assignments are discarded, so the value comes only from m_ObsoletedInVersion.
            set { }
        }

        #endregion

    }

}
