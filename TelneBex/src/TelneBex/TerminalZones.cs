/*
 * Defines the TERMINALES_A_ZONAS table, which assigns terminals to zones.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex
{
    public class TerminalZones : DbTable
    {    
        public TerminalZones()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_A_ZONAS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // IdTerminal alone is the key, so each terminal has at most one zone row.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = BD.DbType.CUSTOM_STRING, Length = 3, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdZona", DataType = BD.DbType.CUSTOM_STRING, Length = 2, Version = Version.Version_1_0 });            
        }

        /// <summary>
        /// ENTERPRISE group, the same group as the visitor tables.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
