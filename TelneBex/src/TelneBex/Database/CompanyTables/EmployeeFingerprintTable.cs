using System;
using System.Collections.Generic;
using NorreTra.Extensions;
using BD;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Name of table:
    /// EMPLEADOS_HUELLAS
    /// </summary>
    public class EmployeeFingerprintTable : DbTable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EmployeeFingerprintTable()
        {
            // Schema of EMPLEADOS_HUELLAS, in the enterprise group. There is one row per employee,
            // finger and algorithm.
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_HUELLAS";

            AddDefaultColumns();
            // Algorithm is added in 1.32 as part of the primary key, with a default of 9. Because
            // of that default, rows that existed before 1.32 get that value.
            AddColumns1_32();
            // This runs last, so that the IdEmpleado declared obsolete in 1.641 is substituted by
            // a not-null primary key.
            AddColumns1_641();
        }

        /// <summary>
        /// Adds the default Columns
        /// </summary>
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.EmployeeId, Version = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Dedo", DataType = DbType.BYTE, Length = 2, IsPrimaryKey = true, DefaultValue = 0, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Cadena", DataType = DbType.VARCHAR, Length = 2000, IsNotNull = true, Version = 1 });
        }

        private void AddColumns1_32()
        {
            base.AddColumn(new DBColumn { Name = "Algoritmo", DataType = DbType.INT, DefaultValue = 9, Length = 2, IsPrimaryKey = true, IsNotNull = true, Version = 1.32 });
        }

        /// <summary>
        /// Agrega un cambio en la columna IdEmpleado
        /// </summary>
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
        /// Zero-pads IdEmpleado to 9 characters, for example "45" becomes "000000045". This only
        /// happens on Access and MSSQL. Any other server returns true without changing anything.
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
