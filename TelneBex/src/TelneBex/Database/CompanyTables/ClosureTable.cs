/*
 * Declares the layout of the CIERRE table. The constructor names the table and registers the base
 * columns. It then adds replacements tagged 1.641 for IdEmpleado and 1.784 for IdUbicacion and
 * IdCentro. Each replacement carries an AfterUpdateMethod that rewrites existing values in the
 * company table. IdEmpleado is padded to nine characters with zeros by a server-specific UPDATE,
 * and the two location codes go through the base helper LPADColumn with their CodeLengths sizes.
 * The primary key is IdEmpleado plus Fecha.
 */
using System;
using System.Collections.Generic;
using NorreTra.Extensions;
using BD;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Name of table:
    /// CIERRE
    /// </summary>
    public class ClosureTable : DbTable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ClosureTable()
        {
            // The list and the table name are set before any AddColumn call, because
            // AddColumns1_641 copies m_tableName into its column's SubtitutedTable.
            m_columns = new List<DBColumn>();
            m_tableName = "CIERRE";
            // The base set still declares IdEmpleado, IdUbicacion and IdCentro, flagged obsolete,
            // so after the update methods below each of these names is declared twice.
            AddDefaultColumns();

            // Update unusual fields
            AddColumns1_641();
            // The 1.784 replacements are registered after the 1.641 one, in the order of their
            // version tags.
            Addcolumns1_784();
        }

        /// <summary>
        /// Adds the default Columns
        /// </summary>
        private void AddDefaultColumns()
        {
            // Employee not null
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.EmployeeId, Version = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });

            // Date
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 8, IsPrimaryKey = true, Version = 1 });

            // Incidence Code
            base.AddColumn(new DBColumn { Name = "Incidencia", DataType = DbType.CHAR, Length = 4, Version = 1 });

            // Total minutes
            base.AddColumn(new DBColumn { Name = "Total", DataType = DbType.NUMERIC, Length = 4, DefaultValue = 0, Version = 1 });

            // Type of day
            base.AddColumn(new DBColumn { Name = "TipoDia", DataType = DbType.CHAR, Length = 2, IsNotNull = true, Version = 1 });

            // Week number
            base.AddColumn(new DBColumn { Name = "Semana", DataType = DbType.BYTE, Length = 2, IsNotNull = true, Version = 1 });

            // Month number
            base.AddColumn(new DBColumn { Name = "Mes", DataType = DbType.BYTE, Length = 2, IsNotNull = true, Version = 1 });

            // Year number
            base.AddColumn(new DBColumn { Name = "Anho", DataType = DbType.CHAR, Length = 4, IsNotNull = true, Version = 1 });

            // Hours working period
            base.AddColumn(new DBColumn { Name = "HorasEstandar", DataType = DbType.NUMERIC, Length = 4, Version = 1, IsNotNull = true });

            // Department id
            base.AddColumn(new DBColumn { Name = "IdUbicacion", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.DepartmentId, Version = 1, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = 1.784 });

            // Center Code
            base.AddColumn(new DBColumn { Name = "IdCentro", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.CenterId, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = 1.784 });
        }

        /// <summary>
        /// Declares IdEmpleado again at Version 1.641. It keeps primary-key status, now requires
        /// non-null values, and attaches UpdateEmployeeCode so that stored codes are rewritten.
        /// </summary>
        private void AddColumns1_641()
        {
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                SubtitutedField = "IdEmpleado",
                SubtitutedTable = m_tableName,
                IsPrimaryKey = true,
                IsNotNull = true,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Updates TableName with companyId appended, so company 01 gives TableName followed by 01.
        /// ACCESS and MSSQL return TransactionalNonQuery's result. MYSQL and unlisted server types
        /// return true with no statement run.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    // The spaces STR leaves at width 9 are replaced by '0', so a width-9 result of
                    // '       42' becomes '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    // LPAD pads on the left with '0' to 9 characters, so '42' becomes '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Both replacements set IsNotNull = false, where the Version 1 declarations required
        /// values. Both take SubtitutedTable from TableName at construction time, not from
        /// m_tableName as AddColumns1_641 does.
        /// </summary>
        private void Addcolumns1_784()
        {
            base.AddColumn(new DBColumn
            {
                Name = "IdUbicacion",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.DepartmentId,
                Version = 1.784,
                SubtitutedField = "IdUbicacion",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateDepartment1_784
            });

            base.AddColumn(new DBColumn
            {
                Name = "IdCentro",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.CenterId,
                Version = 1.784,
                SubtitutedField = "IdCentro",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateCentre1_784
            });
        }

        /// <summary>
        /// Pads IdUbicacion through the shared LPADColumn helper. It passes DepartmentId as the
        /// target length, the same length the 1.784 replacement is declared with.
        /// </summary>
        private bool UpdateDepartment1_784(string companyId, IDB transaction)
        {
            return LPADColumn("IdUbicacion", NorreTra.CodeLengths.DepartmentId, companyId, transaction);
        }

        private bool UpdateCentre1_784(string companyId, IDB transaction)
        {
            // The center code is padded to CenterId's length, the length the column is declared with.
            return LPADColumn("IdCentro", NorreTra.CodeLengths.CenterId, companyId, transaction);
        }

        /// <summary>
        /// Indicates the group where the database of the current table will be created
        /// The group must be defined at the kernel assembly this allows to work with diferents model databases according to the kernel modules
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.CLOSURES; }
        }
    }
}
