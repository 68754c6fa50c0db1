/*
 * Declares the TERM_INC_PERMI table in the TerminalGroupsEvents group. All three columns form the
 * key: a 3-character terminal id, a 1-character day type and a 4-character event id. A row
 * therefore holds only the combination itself, and each combination can appear once.
 */
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalAllowedEventsTable: DbTable        
    {
        public TerminalAllowedEventsTable() : base()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERM_INC_PERMI";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn()
            {
                Name = "IdTerminal",
                DataType = DbType.Text,
                Length = 3,
                Version = 1.62,
                IsPrimaryKey = true
            });

            // Same one-character length as the Codigo key of DayTypeTable.
            AddColumn(new DBColumn()
            {
                Name = "IdTipoDia",
                DataType = DbType.Text,
                Length = 1,
                Version = 1.62,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "IdIncidencia",
                DataType = DbType.Text,
                Length = 4,
                Version = 1.62,
                IsPrimaryKey = true
            });
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.TerminalGroupsEvents;
            }
        }        
    }
}
