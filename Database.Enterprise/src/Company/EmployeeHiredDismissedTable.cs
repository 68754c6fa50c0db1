using System;
using System.Collections.Generic;
using BD;
using Shared.Common;
using DB;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS_ALTABAJA
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeeHiredDismissedTable : DbTable
    {
        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeHiredDismissedTable(SoftwareType software) : base(software)
        {
            // The column list is built from scratch so that every column this table defines is
            // declared in version order below.
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPLEADOS_ALTABAJA";
            this.m_ShortTableName = "EMP_ALTABAJA";
            this.AddDefaultColumns();
            // Runs after the default columns so that the 1.641 IdEmpleado follows the obsolete one
            // it replaces.
            this.AddColumns1_641();
        }
        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_ALTABAJA
        /// </summary>
        private void AddDefaultColumns()
        {
            // Every writer (the employee form, terminal maintenance, the import and the transfer) leaves Indice to the server.
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.Autonumeric, Length = 5, CurrentVersion = 1, IsPrimaryKey = true });
            // Retired in 1.641 and kept only so that older databases can still be read and
            // migrated to the column that replaces it.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1, ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.String, Length = 8, CurrentVersion = 1 });
        }
        /// <summary>
        /// Version 1.641 - Columnas que sustituyen a las categóricas de la tabla EMPLEADOS_ALTABAJA
        /// </summary>
        private void AddColumns1_641()
        {
            // Replaces the old IdEmpleado, and after the upgrade UpdateEmployeeCode pads the
            // values it carried over.
            base.AddColumn(new DBColumn {
                Name = "IdEmpleado", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }
        /// <summary>
        /// Actualización de la columna IdEmpleado a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // SQL Server has no LPAD, so the value is right-aligned to width 9 and the
                    // spaces are swapped for zeros: 42 becomes 000000042.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;

                default:
                    // Other servers leave the values unchanged and still report success, so the
                    // upgrade goes on.
                    result = true;
                    break;
            }
            return result;
        }

        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;
    }
}
