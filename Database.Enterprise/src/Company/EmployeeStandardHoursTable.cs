/*
 * Declares the column layout of EMPLEADOS_HORAS_ESTANDAR, which stores a Total per employee, year
 * and month, keyed on IdEmpleado, Anho and Mes. The version-1 IdEmpleado definition is marked
 * obsolete at 1.641. A same-named definition from 1.641 replaces it and names UpdateEmployeeCode
 * as its AfterUpdateMethod. That method rewrites existing codes as nine zero-padded characters
 * through SQL chosen by server type.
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
    /// Clase de Gestión de la Tabla EMPLEADOS_HORAS_ESTANDAR
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeeStandardHoursTable : DbTable
    {
        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeStandardHoursTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPLEADOS_HORAS_ESTANDAR";
            this.AddDefaultColumns();
            // Runs after m_tableName is set, because the 1.641 IdEmpleado definition copies the
            // table name into SubtitutedTable.
            this.AddColumns1_641();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_HORAS_ESTANDAR
        /// </summary>
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });
            // The year is kept as four characters of text and the month as a two-digit number.
            // Both are NOT NULL because they are part of the key.
            base.AddColumn(new DBColumn { Name = "Anho", DataType = DbType.String, Length = 4, CurrentVersion = 1, IsNotNull = true, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Mes", DataType = DbType.Numeric, Length = 2, CurrentVersion = 1, IsNotNull = true, IsPrimaryKey = true });
            // Total defaults to 0.
            base.AddColumn(new DBColumn { Name = "Total", DataType = DbType.Double, Length = 4, CurrentVersion = 1, DefaultValue = 0 });
        }

        /// <summary>
        /// Version 1.641 - Columnas que sustituyen a las categóricas de la tabla EMPLEADOS_HORAS_ESTANDAR
        /// </summary>
        private void AddColumns1_641()
        {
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
            // The statement is chosen from the server type held in IDB.CurrentServer. It targets
            // TableName followed by companyId, so with companyId "01" the table named is TableName
            // + "01".
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    // LPAD left-fills with zeros to nine characters, so "42" becomes "000000042".
                    // A value longer than nine characters is cut to its first nine.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;

                // Other server types run no statement and return true, leaving the data as it is.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;
    }
}
