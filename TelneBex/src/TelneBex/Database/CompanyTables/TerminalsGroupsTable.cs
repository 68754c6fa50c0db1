/*
 * Defines the TERMINALES_GRUPOS table, whose composite primary key is the numeric Codigo together
 * with IdTerminal, with a description and three two-character IdFranja codes per group. All of its
 * columns are version 1, with no replacements, callbacks or default rows, and the table is grouped
 * with the other terminal tables.
 */
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class TerminalsGroupsTable : DbTable
    {
        #region Constructores

        public TerminalsGroupsTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "TERMINALES_GRUPOS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // Codigo is the group's number, part of the key with IdTerminal.
            AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.NUMERICO,
                Length = 2,
                Version = 1,
                IsPrimaryKey = true
            }
                );
            // Three-character terminal code, the same width as IdTerminal in TerminalsBuzzerTable.
            AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1,
                IsPrimaryKey = true
            }
                );
            // Free-text description of up to 50 characters.
            AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = DbType.CADENA,
                Length = 50,
                Version = 1
            }
                );
            // IdFranja1 to IdFranja3 are three separate two-character codes per group; none has a
            // default value.
            AddColumn(new DBColumn
            {
                Name = "IdFranja1",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1
            }
                );
            AddColumn(new DBColumn
            {
                Name = "IdFranja2",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1
            }
                );
            AddColumn(new DBColumn
            {
                Name = "IdFranja3",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1
            }
                );
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Same KERNEL_ENTERPRISE_TERMINALS group as TerminalsBuzzerTable.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE_TERMINALS; }
        }

        #endregion
    }
}
