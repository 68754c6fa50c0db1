/*
 * Declares the command table in the Scheduling group, all of whose columns first appear at 1.798.
 * At 1.799 the 23-character text Id key is retired and redeclared as a GUID key column; no
 * AfterUpdateMethod is attached to that change.
 */
using BD;
using DB;
using Shared.Common;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
    public class CommandsTable : DbTable
    {
        public override BD.DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Scheduling;
            }
        }

        public CommandsTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "COMANDOS";
            AddDefaultColumns();
            AddColumns1_799();
        }

        private void AddDefaultColumns()
        {
            // This text Id exists only from 1.798 until 1.799, when AddColumns1_799 replaces it.
            base.AddColumn(new DBColumn { Name = "Id", DataType = DbType.TEXT, CurrentVersion = 1.798, Length = 23, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = 1.799, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "TipoComando", DataType = DbType.INT16, Length = 2, CurrentVersion = 1.798 });
            base.AddColumn(new DBColumn { Name = "Valor", DataType = DbType.LONGTEXT, Length = 4000, CurrentVersion = 1.798 });
            base.AddColumn(new DBColumn { Name = "StampComando", DataType = DbType.DATETIME, Length = 1, CurrentVersion = 1.798 });
        }

        private void AddColumns1_799()
        {
            // SubtitutedField names Id in this same table, the column whose text definition is
            // obsolete from this version.
            base.AddColumn(new DBColumn { Name = "Id", DataType = DbType.GUID, CurrentVersion = 1.799, Length = 23, IsNotNull = true, IsPrimaryKey = true, SubtitutedField = "Id", SubtitutedTable = m_tableName });
        }
    }
}
