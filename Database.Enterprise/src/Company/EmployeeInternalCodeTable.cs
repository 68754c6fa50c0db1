/*
 * Declares the column layout of EMPLEADOS_RELACION_INT, which pairs an employee code with an
 * internal code. The constructor adds the columns introduced at 1.774 and then the 1.778 change.
 * In that change NumeroSerie takes over from IdTerminal as part of the composite primary key. The
 * table has no upgrade method of its own, so existing rows get no data rewrite here.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;

using Shared.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS_RELACION_INT
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeeInternalCodeTable : DbTable
    {
        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;

        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeInternalCodeTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            // The name must be set before AddColumns1_778 runs, because that method copies
            // m_tableName into SubtitutedTable on the NumeroSerie definition.
            this.m_tableName = "EMPLEADOS_RELACION_INT";
            this.AddDefaultColumns();
            this.AddColumns1_778();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_RELACION_INT 
        /// </summary>
        private void AddDefaultColumns()
        {
            this.AddColumn(
            new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.774,
                IsNotNull = true,
                IsPrimaryKey = true
            });
            this.AddColumn(
            new DBColumn
            {
                Name = "CodigoInterno",
                DataType = DbType.String,
                Length = 20,
                IsNotNull = true, IsPrimaryKey = true,
                CurrentVersion = 1.774
            });
            // IdTerminal stays in the list, marked obsolete at 1.778, so both the old
            // three-character key column and its replacement are described for tables created
            // between 1.774 and 1.778.
            this.AddColumn(
            new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.String,
                Length = 3,
                IsNotNull = true,
                IsPrimaryKey = true,
                CurrentVersion = 1.774,
                IsObsolete = true,
                ObsoletedInVersion = 1.778
            });
        }
        /// <summary>
        /// Version 1.778 - Columna NumeroSerie que sustituye a IdTerminal
        /// </summary>
        private void AddColumns1_778()
        {
            // NumeroSerie names IdTerminal as its SubtitutedField and widens that key part from 3
            // to 20 characters. Like the other key columns, it is NOT NULL.
            this.AddColumn(
            new DBColumn
            {
                Name = "NumeroSerie",
                DataType = DbType.String,
                Length = 20,
                IsNotNull = true,
                IsPrimaryKey = true,
                CurrentVersion = 1.778,
                SubtitutedField = "IdTerminal",
                SubtitutedTable = this.m_tableName
            });
        }
    }
}
