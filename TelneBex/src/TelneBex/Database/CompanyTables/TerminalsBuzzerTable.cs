/*
 * Defines the TERMINALES_SIRENAS table, keyed by terminal, day and hour. The constructor adds the
 * version-1 columns and then replaces the boolean Hora with a four-character string at 1.18, which
 * stays part of the primary key. The replacement has no callback, so this class converts no stored
 * Hora values.
 */
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalsBuzzerTable : DbTable
    {
        #region Constructores

        public TerminalsBuzzerTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "TERMINALES_SIRENAS";

            AddDefaultColumns();
            AddColumns1_18();
        }

        private void AddDefaultColumns()
        {
            // IdTerminal, Dia and Hora together form the primary key.
            AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1,
                IsPrimaryKey = true
            }
                );
            AddColumn(new DBColumn
            {
                Name = "Dia",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                IsPrimaryKey = true
            }
                );
            // The version-1 Hora is declared as a boolean of length 4 and retired at 1.18.
            AddColumn(new DBColumn
            {
                Name = "Hora",
                DataType = DbType.BOOLEANO,
                Length = 4,
                IsPrimaryKey = true,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.18
            }
                );
        }

        private void AddColumns1_18()
        {
            // Hora becomes a four-character string and stays a key column; SubtitutedTable uses
            // the TableName property rather than m_tableName.
            AddColumn(new DBColumn
            {
                Name = "Hora",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1.18,
                IsPrimaryKey = true,
                SubtitutedField = "Hora",
                SubtitutedTable = TableName
            }
                );
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Shares the KERNEL_ENTERPRISE_TERMINALS group with TerminalsGroupsTable.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE_TERMINALS; }
        }

        #endregion
    }
}
