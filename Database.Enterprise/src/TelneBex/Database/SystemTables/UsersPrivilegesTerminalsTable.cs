/*
 * Describes privileges_terminals, an enterprise system table with one row per user id and terminal
 * code carrying a cancommunicate flag. The constructor sets a single fixed layout, with no rename
 * or Adapt hook.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;

using BD;
using DbType = BD.DbType;
using Shared.Common;

#endregion

namespace TelneBex.Database.SystemTables {
    /// <summary>
    /// Marks which terminal codes each user id may communicate with. Company left the key at 1.11.
    /// </summary>
    public class UsersPrivilegesTerminalsTable : DbTable {
        public const string Name = "privileges_terminals";

        public UsersPrivilegesTerminalsTable(SoftwareType software) : base(software) {
            m_isSystemTable = true;
            m_columns = new List<DBColumn>();
            // The table name comes from the public Name constant.
            m_tableName = Name;
            AddDefaultColumns();
        }

        #region Override methods

        public override DbGroup DatabaseGroup { get { return DbGroup.Enterprise; } }

        #endregion

        #region Private methods

        void AddDefaultColumns() {
            AddColumn(new DBColumn() { Name = "id", DataType = DbType.Int, Length = 8, CurrentVersion = 1.0, IsPrimaryKey = true });
            // Once company goes obsolete at 1.11, the key is id plus code, so each user has at
            // most one row per terminal code.
            AddColumn(new DBColumn() { Name = "company", DataType = DbType.String, Length = 3, CurrentVersion = 1.0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.11 });
            AddColumn(new DBColumn() { Name = "code", DataType = DbType.String, Length = 3, CurrentVersion = 1.0, IsPrimaryKey = true });
            // cancommunicate has no default value and is not marked as non-null.
            AddColumn(new DBColumn() { Name = "cancommunicate", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0 });
        }

        #endregion
    }
}
