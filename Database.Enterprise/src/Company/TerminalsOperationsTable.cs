/*
 * Declares a nine-column table added at 1.795 with no later versions. Terminal, date, time and
 * operation type together form the key, and up to four free-form values are stored with each
 * entry.
 */
using BD;
using Shared.Common;
using System.Collections.Generic;


namespace Database.Enterprise.Company
{
    public class TerminalsOperationsTable : DbTable
    {
        #region INITIALIZATION

        /// <summary>
        /// The constructor only sets the columns and the table name, and registers no default rows
        /// or update hooks.
        /// </summary>
        public TerminalsOperationsTable(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_OPERACIONES";

            AddDefaultColumns();
        }
        
        private void AddDefaultColumns()
        {
            // The four key columns mean two operations of the same type on one terminal at the
            // same Fecha and Hora collide.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.795, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1.795, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = 1.795, IsPrimaryKey = true });
            // TipoOperacion is a Byte and part of the key.
            AddColumn(new DBColumn { Name = "TipoOperacion", DataType = DbType.Byte, Length = 2, CurrentVersion = 1.795, IsPrimaryKey = true });
            // IdAdmin holds up to 9 characters and is not part of the key.
            AddColumn(new DBColumn { Name = "IdAdmin", DataType = DbType.String, Length = 9, CurrentVersion = 1.795 });
            // Valor1 to Valor4 are identical 50-character strings with no fixed meaning in the
            // schema.
            AddColumn(new DBColumn { Name = "Valor1", DataType = DbType.String, Length = 50, CurrentVersion = 1.795 });
            AddColumn(new DBColumn { Name = "Valor2", DataType = DbType.String, Length = 50, CurrentVersion = 1.795 });
            AddColumn(new DBColumn { Name = "Valor3", DataType = DbType.String, Length = 50, CurrentVersion = 1.795 });
            AddColumn(new DBColumn { Name = "Valor4", DataType = DbType.String, Length = 50, CurrentVersion = 1.795 });
        }

        #endregion

        #region OVERRIDE PROPERTIES

        /// <summary>
        /// This table reports DbGroup.Company, like most terminal tables here, and unlike the
        /// System group of the history table.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;

        #endregion           
    }
}
