using System;
using System.Collections.Generic;
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla OBSERVACIONES
    /// </summary>
    public class EmployeeNotesTable : DbTable
    {
        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeNotesTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            // This table has no TableConfiguration attribute, unlike the other tables here.
            this.m_tableName = "OBSERVACIONES";
            this.AddDefaultColumns();
            // Must follow the default columns because it replaces the IdEmpleado declared there.
            this.AddColumns1_641();
        }

        /// <summary>
        /// Columnas por defecto de la tabla OBSERVACIONES
        /// </summary>
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Hora", DataType = DbType.String, Length = 6, CurrentVersion = 1, IsPrimaryKey = true });
            // Obsolete from 1.641, after which the key is Fecha, Hora and the new IdEmpleado.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = 9, CurrentVersion = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });
            // Text columns are declared with a length of 5, which does not limit the note text the
            // way it would on a string column.
            base.AddColumn(new DBColumn { Name = "Texto", DataType = DbType.Text, Length = 5, CurrentVersion = 1 });
        }

        /// <summary>
        /// Version 1.641 - Columnas que sustituyen a las categóricas de la tabla OBSERVACIONES
        /// </summary>
        private void AddColumns1_641()
        {
            // Keeps IdEmpleado in the primary key and adds NOT NULL, and after migration
            // UpdateEmployeeCode zero-pads existing codes.
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.641,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "IdEmpleado",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            }
            );
        }

        /// <summary>
        /// Actualización de la columna IdEmpleado a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    // On Firebird the value is right-aligned to 9 and the spaces are replaced with
                    // zeros, so 7 becomes 000000007.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;

                default:
                    // Servers other than Firebird and MySQL need no padding and count as
                    // successful.
                    result = true;
                    break;
            }
            return result;
        }

        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;
    }
}
