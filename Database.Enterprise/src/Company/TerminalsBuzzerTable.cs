using System;
using System.Collections.Generic;
using BD;
using Shared.Common;
using Shared.Common.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase que representa la tabla TerminalsBuzzerTable
    /// </summary>
    public class TerminalsBuzzerTable : DbTable
    {

        /// <summary>
        /// Constructor con inicialización de las columnas de la tabla
        /// </summary>
        public TerminalsBuzzerTable(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            // Siren schedule per terminal, one row for each day and time.
            m_tableName = "TERMINALES_SIRENAS";

            AddDefaultColumns();
            AddColumns1_18();
        }

        /// <summary>
        /// Añade las columnas por defecto a la tabla
        /// </summary>
        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.00, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Dia", DataType = DbType.Byte, Length = 1, CurrentVersion = 1.00, IsPrimaryKey = true });
            // Hora was a byte until 1.18; it is part of the key, so the string replacement keeps
            // that role.
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.Byte, Length = 4, IsPrimaryKey = true, CurrentVersion = 1.00, IsObsolete = true, ObsoletedInVersion = 1.18 });
        }

        /// <summary>
        /// Añade las columnas de la version 1.18
        /// </summary>
        void AddColumns1_18()
        {
            // Converts Hora to a 4-character string that carries the old values over and stays in
            // the key.
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 4, CurrentVersion = 1.18, IsPrimaryKey = true, SubtitutedField = "Hora", SubtitutedTable = TableName });
        }

        /// <summary>
        /// Propiedad que indica el grupo al que pertenece la tabla
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
