/*
 * Declares an eleven-column history table, all from 1.00, keyed only by Codigo. Unlike the other
 * tables in this folder, it reports DbGroup.System. It holds a terminal, a date and time string,
 * order and message numbers, and five Int counters per entry.
 */
using System;
using System.Collections.Generic;
using BD;
using Shared.Common;
using Shared.Common.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase que representa la tabla TerminalsLogTable
    /// </summary>
    public class TerminalsLogTable : DbTable
    {

        /// <summary>
        /// Constructor con inicialización de las columnas de la tabla
        /// </summary>
        public TerminalsLogTable(SoftwareType software): base(software)
        {
            // The column list is rebuilt here before AddDefaultColumns fills it.
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_HISTORICO";

            AddDefaultColumns();                
        }

        /// <summary>
        /// Añade las columnas por defecto a la tabla
        /// </summary>
        private void AddDefaultColumns()
        {
            // Codigo is the only primary key column and holds up to 64 characters, so rows are
            // told apart by it alone. The same terminal and time can repeat.
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 64, CurrentVersion = 1.00, IsPrimaryKey = true });
            // IdTerminal is a plain column here, not a key, so this table does not constrain one
            // row per terminal.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.00 });
            // Fecha and Hora are stored as strings of length 8 and 6, not as date types.
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = 1.00 });
            // IdOrden is the only Short column and IdMensaje is an Int, so both are numeric,
            // unlike the string ids elsewhere.
            AddColumn(new DBColumn { Name = "IdOrden", DataType = DbType.Short, Length = 3, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "IdMensaje", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
            // Correctos, Ignorados, Actualizados, Invalidos and Otros are five Int counters stored
            // together in each row.
            AddColumn(new DBColumn { Name = "Correctos", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Ignorados", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Actualizados", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Invalidos", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
            AddColumn(new DBColumn { Name = "Otros", DataType = DbType.Int, Length = 4, CurrentVersion = 1.00 });
        }
              
        /// <summary>
        /// Propiedad que indica el grupo al que pertenece la tabla
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.System;
    }
}
