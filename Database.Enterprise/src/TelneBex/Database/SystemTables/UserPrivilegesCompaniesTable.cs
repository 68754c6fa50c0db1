/*
 * Describes the user privilege table in both of its layouts and moves the data from the first to
 * the second. The constructor adds the wide boolean columns of each version up to 1.793, records
 * them as the 1.0 layout under the first name, renames the table at 1.804, and then rebuilds the
 * column list as the grouped key-value layout. AdaptTableData, set as the Adapt hook, reads every
 * row of the old table and turns each column value into one output row, tagged with that row's
 * user id and with the company passed in. UpdateEmployeeCodes is attached to the 9-character
 * employee column added at 1.641.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BD;
using DB.Clases;
using DbType = BD.DbType;
using Shared.Common;
using CommonData.Class;

namespace TelneBex.Database.SystemTables {
    /// <summary>
    /// Per-user privilege flags. Before 1.804 this is one wide row of booleans per user id; from
    /// 1.804 it is privileges_users, holding one row per company, group (user id) and privilege
    /// name.
    /// </summary>
    public class UserPrivilegesCompaniesTable : GroupKeyValueTable {
        /// <summary>
        /// Name is the value handed to the base constructor; the current table name is set later by
        /// ChangeName1_804.
        /// </summary>
        public const string Name = "privileges_companies";
        /// <summary>
        /// It is set in the constructor and returned through the GroupField override.
        /// </summary>
        protected string m_groupField;

        public UserPrivilegesCompaniesTable(SoftwareType software) : base(software, Name) {
            m_isSystemTable = true;
            m_groupField = "Id";
            m_columns = new List<DBColumn>();
            // The versioned adders must all run before the 1.0 table name is recorded below,
            // because that entry takes a copy of m_columns; a wide column added afterwards would
            // not be part of the old layout.
            AddDefaultColumns();
            AddColumns1_11();
            AddColumns1_34();
            AddColumns1_541();
            AddColumns1_772();
            AddColumns1_793();
            m_tableNames = new List<DBTableName>();
            // Unlike CompaniesTable, the old layout here records every non-obsolete column, not
            // just those active at a given version.
            m_tableNames.Add(
                new DBTableName(
                    m_tableName, 1.0, IsSystemTable, DatabaseGroup, m_columns.Where(c => !c.IsObsolete).ToArray()
                )
            );
            // This must come after the 1.0 entry is built, because it replaces m_tableName, which
            // that entry has already used as the old name.
            ChangeName1_804();
            // The column list is reset so the current table has only the grouped key-value
            // columns.
            m_columns = new List<DBColumn>();
            // Passing 1.804 makes the company code and group columns start with the rename;
            // inside, the key-value pair is pinned to 1.804 anyway.
            AddCustomColumns(1.804);
            // Adapt holds AdaptTableData, so the copy from the previous wide table into key-value
            // rows goes through it.
            Adapt = AdaptTableData;
        }

        #region Override methods

        public override DbGroup DatabaseGroup { get { return DbGroup.Enterprise; } }

        /// <summary>
        /// Overriding the base property lets code working through the base type see m_groupField as
        /// this table's group column.
        /// </summary>
        public override string GroupField { get { return m_groupField; } }

        #endregion

        #region Private methods

        void AddDefaultColumns() {
            // In the wide layout id is the user id; AdaptTableData uses it as the group value of
            // every row it produces from that user's row.
            AddColumn(new DBColumn() { Name = "id", DataType = DbType.Int, Length = 8, CurrentVersion = 1.0, IsPrimaryKey = true });
            // Company left the key at 1.11, when users gained their own companyId column.
            AddColumn(new DBColumn() { Name = "company", DataType = DbType.String, Length = 3, CurrentVersion = 1.0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.11 });
            // The 5-character employee goes obsolete at 1.641, the same version at which
            // AddColumns1_541 adds a 9-character column of the same name that substitutes for it.
            AddColumn(new DBColumn() {
                Name = "employee", DataType = DbType.String, Length = 5, CurrentVersion = 1.0,
                IsNotNull = false, IsObsolete = true, ObsoletedInVersion = 1.641
            });
            // Each wide privilege flag becomes, after 1.804, a key-value row named after its
            // column.
            AddColumn(new DBColumn() { Name = "empl_priv", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "empl_acc_all", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "empl_acc_department", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "empl_acc_center", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "empl_acc_supervisor", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "checks_maintenance", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "checks_process", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "comm_get", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "comm_day", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "comm_maintenance", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "terminals_priv", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "reports_master", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "reports_accrued", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "reports_checks", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "reports_timecost", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "enterprise_priv", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "config_priv", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "backup_make", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "backup_restore", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "checks_date_time", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "checks_event", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "checks_add", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0, IsNotNull = true });
        }

        /// <summary>
        /// These 1.11 flags join the wide table in the same version that drops company from the
        /// key.
        /// </summary>
        void AddColumns1_11() {
            AddColumn(new DBColumn() {
                Name = "employee_data", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_profile", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_calendar", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_duty_time", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_hiring_dismissals", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_terminal", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
            AddColumn(new DBColumn() {
                Name = "employee_notes", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.11
            });
        }

        void AddColumns1_34() {
            AddColumn(new DBColumn() {
                Name = "log_punches", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_access_punches", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_daily_log", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_payroll", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_weekly_accruals", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_monthly_accruals", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
            AddColumn(new DBColumn() {
                Name = "log_weekly_payroll", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.34
            });
        }

        void AddColumns1_541() {
            // The method name says 1.541, but the column is added at 1.641, the version that
            // obsoletes the 5-character employee column.
            AddColumn(new DBColumn() {
                Name = "employee", DataType = DbType.String, Length = 9, CurrentVersion = 1.641,
                SubtitutedField = "employee", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCodes
            });
        }

        /// <summary>
        /// After employee is widened to 9 characters, existing codes are zero-padded on the left to
        /// 9 characters, for example 123 becomes 000000123. Other server types are left unchanged
        /// and report success.
        /// </summary>
        bool UpdateEmployeeCodes(double version, string companyId, IDB transaction) {
            bool result;

            // The branch is chosen by IDB.CurrentServer, not by the transaction, and each branch
            // that updates runs a single UPDATE with no WHERE, so every row is touched.
            switch (IDB.CurrentServer) {

                case ServerType.SqlServer:
                    // STR right-aligns the value in 9 characters with leading spaces, and REPLACE
                    // turns each space into '0': 42 becomes seven spaces then 42, and then
                    // 000000042.
                    result = transaction.TransactionalNonQuery(
                        "UPDATE " + TableName + " SET employee = REPLACE(STR(employee, 9), SPACE(1), '0')"
                    );
                    break;

                case ServerType.PostgreSQL:
                    // LPAD fills the left side with '0' up to 9 characters, so 42 becomes
                    // 000000042.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + " SET employee = LPAD(employee, 9, '0')");
                    break;

                // Any other server skips the update and returns true, so the step counts as
                // succeeded.
                default:
                    result = true;
                    break;
            }
            return result;
        }
        
        void AddColumns1_772() {
            AddColumn(new DBColumn() {
                Name = "report_formulas", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.772
            });
        }

        /// <summary>
        /// These 1.793 flags are the last wide columns; the old-layout snapshot is taken right
        /// after this adder runs.
        /// </summary>
        void AddColumns1_793() {
            AddColumn(new DBColumn() {
                Name = "petitions_accept", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.793
            });
            AddColumn(new DBColumn() {
                Name = "petitions_cancel", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.793
            });
            AddColumn(new DBColumn() {
                Name = "petitions_escalate", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.793
            });
            AddColumn(new DBColumn() {
                Name = "petitions_visibility", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.793
            });
        }

        void ChangeName1_804() {
            m_tableName = "privileges_users";
            m_tableNames.Add(new DBTableName(m_tableName, 1.804, IsSystemTable, DatabaseGroup));
            // From 1.804 the table holds one row per company, group and setting name instead of
            // one wide row per user.
            m_keyValueModelInVersion = 1.804;
        }

        /// <summary>
        /// The order matters: company code first, then the group column from the base class, then
        /// the name/value pair and the description.
        /// </summary>
        protected override void AddCustomColumns(double version = 1.0) {
            // Codigo leads the new primary key; AdaptTableData puts its companyId in the first
            // field of every row it returns.
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.String, Length = 3, CurrentVersion = version, IsNotNull = true, IsPrimaryKey = true
            });
            base.AddCustomColumns(version);
            // The key-value columns are pinned to 1.804, whatever version is passed in.
            AddKeyValueColumns(1.804);
            AddColumn(new DBColumn() {
                Name = "Descripcion", DataType = DbType.String, Length = 1000, CurrentVersion = version
            });
        }

        /// <summary>
        /// Flattens each old wide row into one row per privilege column: { company, user id,
        /// lowercase column name, value, description }. It returns null when the old table is
        /// missing.
        /// </summary>
        List<string[]> AdaptTableData(string companyId, DbTable sourcetable, double version, IDB transaction) {
            // PreviousTableName is the name before the rename; if no table of that name exists,
            // null is returned before any query runs.
            string tablename = PreviousTableName;

            if (!IDB.TableExists(tablename)) {
                return null;
            }
            // The columns come from the recorded old layout, filtered to those active at the
            // version being migrated. Company and the 5-character employee are obsolete and so are
            // absent, while the 9-character employee is not obsolete and is selected like a flag
            // whenever it is active.
            List<DBColumn> columns = sourcetable.GetTableName(PreviousDbTableName.Version).Columns.Where(c => c.IsActiveAtVersion(version)).ToList();
            string fieldSelect = string.Join(",", columns.Select(c => c.Name));
            // There is no WHERE clause, so every user's row is copied under the companyId passed
            // in.
            string query = "SELECT " + fieldSelect + " FROM " + tablename;

            // Query leaves the reader in transaction.m_dr, which the loop below walks with Read.
            transaction.Query(query);

            List<GroupConfiguration> list = new List<GroupConfiguration>();

            while (transaction.Read()) {
                // The id column is used as the group of every privilege taken from this row and is
                // not itself stored as a privilege.
                object groupValue = transaction.m_dr["id"];
                
                for (int i = 0; i < transaction.FieldCount; i++) {
                    // The name is compared exactly as the provider returns it; a match skips the
                    // key, so id is not stored as a privilege.
                    if (transaction.m_dr.GetName(i) == "id") {
                        continue;
                    }
                    string fieldName = transaction.m_dr.GetName(i);
                    object value = transaction.m_dr[fieldName];
                    // Every other column value becomes one GroupConfiguration under the row's id,
                    // so 3 users and 40 selected columns besides id give 120 entries.
                    list.Add(GroupConfiguration.Create(groupValue, fieldName.ToLower(), value));
                }
            }

            List<string[]> result = new List<string[]>();

            foreach (GroupConfiguration gc in list) {
                // The group and the value both pass through BaseConfiguration.ParseValue, so every
                // field of an output row is a string, while companyId is placed first, unchanged,
                // in each row.
                string parsedGroupValue = BaseConfiguration.ParseValue(gc.Grupo);
                string parsedConfig = BaseConfiguration.ParseValue(gc.Valor);
                string[] tmp = new string[] { companyId, parsedGroupValue, gc.Nombre, parsedConfig, gc.Descripcion };
                result.Add(tmp);
            }
            return result;
        }

        #endregion
    }
}
