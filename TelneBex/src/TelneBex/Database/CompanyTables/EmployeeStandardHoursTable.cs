using System;
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Name of table:
    /// EMPLEADOS_HORAS_ESTANDAR
    /// </summary>
    public class EmployeeStandardHoursTable : DbTable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EmployeeStandardHoursTable()
        {
            // Standard hours are stored per employee, year and month, and these three columns form
            // the key.
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_HORAS_ESTANDAR";

            AddDefaultColumns();
            // Must follow the default columns, so that the 1.641 IdEmpleado replaces the one
            // marked obsolete in that version.
            AddColumns1_641();
        }

        /// <summary>
        /// Adds the default Columns
        /// </summary>
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.EmployeeId, Version = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });
            base.AddColumn(new DBColumn { Name = "Anho", DataType = DbType.CHAR, Length = 4, Version = 1, IsNotNull = true, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Mes", DataType = DbType.BYTE, Length = 2, Version = 1, IsNotNull = true, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Total", DataType = DbType.NUMERIC, Length = 4, Version = 1, DefaultValue = 0 });
        }

        private void AddColumns1_641()
        {
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "IdEmpleado",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Pads IdEmpleado with zeros to 9 characters, so "7" becomes "000000007". This only
        /// applies on Access and MSSQL. Other servers return true untouched.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Indicates the group where the database of the current table will be created
        /// The group must be defined at the kernel assembly this allows to work with diferents model databases according to the kernel modules
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
