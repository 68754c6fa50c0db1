/*
 * Declares the layout of the CIERRE_COSTES table as a DbTable. The constructor sets the table name
 * and registers a base set of columns. It then adds a replacement IdEmpleado column tagged Version
 * 1.641. That replacement carries UpdateEmployeeCode as its AfterUpdateMethod, which rewrites
 * stored employee codes with an UPDATE chosen by BD.IDB.CurrentServer. DatabaseGroup places the
 * table in the CLOSURES group.
 */
using System;
using System.Collections.Generic;
using NorreTra.Extensions;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ClosurePayrollTable : DbTable
    {
        public ClosurePayrollTable()
        {
            m_columns = new List<DBColumn>();
            // m_tableName must be assigned before AddColumns1_641 runs, because that method copies
            // it into SubtitutedTable at that moment; assigning it later would leave the
            // replacement with whatever value the field held before.
            m_tableName = "CIERRE_COSTES";
            // The base set registers the original IdEmpleado, flagged obsolete at 1.641, ahead of
            // its replacement. Together with Fecha and IdCosteConcepto it forms a three-column
            // primary key.
            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            // Employee not null
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.EmployeeId, Version = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });

            // Date
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 8, IsPrimaryKey = true, Version = 1 });

            // Type
            base.AddColumn(new DBColumn { Name = "IdCosteConcepto", DataType = DbType.CHAR, Length = 2, Version = 1, IsPrimaryKey = true });

            // Hours
            base.AddColumn(new DBColumn { Name = "Tiempo", DataType = DbType.NUMERIC, Length = 4, DefaultValue = 00, Version = 1 });

            // Cost
            base.AddColumn(new DBColumn { Name = "Precio", DataType = DbType.FLOAT, Length = 4, DefaultValue = 00, Version = 1 });

            // Week number
            base.AddColumn(new DBColumn { Name = "Semana", DataType = DbType.BYTE, Length = 2, IsNotNull = true, Version = 1 });

            // Month number
            base.AddColumn(new DBColumn { Name = "Mes", DataType = DbType.BYTE, Length = 2, IsNotNull = true, Version = 1 });

            // Year number
            base.AddColumn(new DBColumn { Name = "Anho", DataType = DbType.CHAR, Length = 4, IsNotNull = true, Version = 1 });

            // Correction
            base.AddColumn(new DBColumn { Name = "Correccion", DataType = DbType.NUMERIC, Length = 4, Version = 1 });

            // Correction Type
            base.AddColumn(new DBColumn { Name = "TipoCorreccion", DataType = DbType.CHAR, Length = 1, Version = 1 });

            // Correction cost
            base.AddColumn(new DBColumn { Name = "CosteCorreccion", DataType = DbType.FLOAT, Length = 4, Version = 1 });

            // Automatic calculation
            base.AddColumn(new DBColumn { Name = "CalculoAutomatico", DataType = DbType.NUMERIC, DefaultValue = 0, Length = 4, Version = 1 });

        }

        /// <summary>
        /// The replacement has the same name and length as the obsolete IdEmpleado. It differs in
        /// Version, in requiring non-null values and in the substitution and after-update fields.
        /// </summary>
        private void AddColumns1_641()
        {
            // This replacement of IdEmpleado attaches UpdateEmployeeCode as its AfterUpdateMethod,
            // so existing codes in this table are padded during the upgrade.
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "IdEmpleado",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Targets the company table, named by TableName with companyId appended directly, so
        /// company 01 gives TableName followed by 01. ACCESS and MSSQL return the result of
        /// TransactionalNonQuery. MYSQL and any other server type return true without running a
        /// statement.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    // STR at width 9 leaves leading spaces, which REPLACE turns into zeros, so a
                    // width-9 result of '       42' is stored as '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    // LPAD fills IdEmpleado on the left with '0' up to 9 characters, so '42'
                    // becomes '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }
        public override DbGroup DatabaseGroup
        {
            // Same CLOSURES group that ClosureTable returns.
            get { return DbGroup.CLOSURES; }
        }
    }
}
