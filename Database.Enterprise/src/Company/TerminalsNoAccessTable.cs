using System;
using System.Collections.Generic;
using BD;
using Shared.Common;
using Shared.Common.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase que representa la tabla TerminalsNoAccessTable
    /// </summary>
    public class TerminalsNoAccessTable : DbTable
    {
        /// <summary>
        /// Constructor con inicialización de las columnas de la tabla
        /// </summary>
        public TerminalsNoAccessTable(SoftwareType software): base(software)
        {
            // Periods when a terminal blocks access; one terminal can have several periods with
            // different start values.
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_SIN_ACCESO";

            AddDefaultColumns();                
        }

        /// <summary>
        /// Añade las columnas por defecto a la tabla
        /// </summary>
        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.00, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Desde", DataType = DbType.String, Length = 8, CurrentVersion = 1.00, IsPrimaryKey = true });
            // Hasta is not part of the key, but it must always be set.
            AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.String, Length = 8, CurrentVersion = 1.00, IsNotNull = true });
       }

        /// <summary>
        /// Propiedad que indica el grupo al que pertenece la tabla
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
