using System;
using System.Collections.Generic;
using NorreTra.Extensions;
using BD;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Name of table:
    /// EMPLEADOS_ALTABAJA
    /// Employees humanResources hired dismissed
    /// </summary>
    public class EmployeeHiredDismissedTable : DbTable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EmployeeHiredDismissedTable()
        {
            // Hire and dismissal dates are keyed by the auto-increment Indice rather than by
            // employee, so one employee can have many rows.
            m_columns = new List<DBColumn>();
            m_tableName = "EMPLEADOS_ALTABAJA";
            // The short name is set alongside the full name. Its use depends on DbTable.
            m_ShortTableName = "EMP_ALTABAJA";
            AddDefaultColumns();
            AddColumns1_641();
        }

        /// <summary>
        /// Adds the default Columns
        /// </summary>
        private void AddDefaultColumns()
        {
            // Id
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.AUTOINCREMENT, Length = 5, Version = 1, IsPrimaryKey = true });

            // Employee not null
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.EmployeeId, Version = 1, ObsoletedInVersion = 1.641, IsObsolete = true });

            // HiredDismissedDate
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 8, Version = 1 });

        }

        private void AddColumns1_641()
        {
            // Unlike in the other tables, IdEmpleado here is neither a key nor required to be
            // not-null after 1.641.
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                SubtitutedField = "IdEmpleado",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Pads existing IdEmpleado values to 9 characters with leading zeros on Access and MSSQL.
        /// MySQL, and any other server, are a no-op that reports success.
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
