/*
 * Declares the TERM_INC_VAL table, which holds Desde and Hasta values for each terminal, event and
 * day type from version 1.62. Desde is part of the key, so one terminal, event and day type
 * combination can hold several rows that differ in their Desde value. Hasta is required but is not
 * part of the key.
 */
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalEventValidityTable : DbTable        
    {
        public TerminalEventValidityTable()
            : base()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERM_INC_VAL";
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

            AddColumn(new DBColumn()
            {
                Name = "IdIncidencia",
                DataType = DbType.Text,
                Length = 4,
                Version = 1.62,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn()
            {
                Name = "IdTipoDia",
                DataType = DbType.Text,
                Length = 1,
                Version = 1.62,
                IsPrimaryKey = true
            });

            // Both bounds are 6-character text columns rather than a numeric or time type.
            AddColumn(new DBColumn()
            {
                Name = "Desde",
                DataType = DbType.Text,
                Length = 6,
                Version = 1.62,
                IsPrimaryKey = true
            });

            // Every row must carry an end value, but rows are told apart by Desde, not by Hasta.
            AddColumn(new DBColumn()
            {
                Name = "Hasta",
                DataType = DbType.Text,
                Length = 6,
                Version = 1.62,
                IsNotNull = true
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
