using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;

using Shared.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS_COMB_LOGIN
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeeLoginCombinationTable : DbTable
    {
        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;

        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeLoginCombinationTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPLEADOS_COMB_LOGIN";
            // The short name is set alongside the full name, as the other tables with long names
            // do.
            this.m_ShortTableName = "EMP_COMB_LOG";
            this.AddDefaultColumns();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_COMB_LOGIN
        /// </summary>
        private void AddDefaultColumns()
        {
            this.AddColumn(
            new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.777,
                IsNotNull = true,
                IsPrimaryKey = true
            });
            // Together with IdEmpleado this forms the key, so each employee can have at most one
            // row per combination number (2 digits).
            this.AddColumn(
            new DBColumn
            {
                Name = "Combinacion",
                DataType = DbType.Numeric,
                Length = 2,
                IsNotNull = true, IsPrimaryKey = true,
                CurrentVersion = 1.777
            });
        }
    }
}
