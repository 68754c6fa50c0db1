/*
 * Declares the versioned columns of the main closure table, keyed by employee and date, and
 * migrates stored codes when columns change length. The constructor adds version 1, then the 1.641
 * and 1.784 redefinitions in that order. At 1.641, IdEmpleado is redeclared and zero-padded by
 * UpdateEmployeeCode. At 1.784, IdUbicacion and IdCentro lose their NOT NULL flag and take their
 * configured lengths, and each is passed with that length to the inherited LPADColumn.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using DB;
    using System.Collections.Generic;

    [TableConfiguration(Shared.Common.SoftwareType.Enterprise, "archivo")]
    public class ClosureTable : DbTable
    {
        public ClosureTable(Shared.Common.SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "CIERRE";
            AddDefaultColumns();
            AddColumns1_641();
            Addcolumns1_784();
        }

        private void AddDefaultColumns()
        {
            //Primary key
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, IsPrimaryKey = true, CurrentVersion = 1, ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Incidencia", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Total", DataType = DbType.INT, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "TipoDia", DataType = DbType.TEXT, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.TEXT, Length = 4, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "HorasEstandar", DataType = DbType.INT, Length = 4, CurrentVersion = 1, IsNotNull = true });
            // Both location columns start NOT NULL and are retired at 1.784, where Addcolumns1_784
            // redeclares them.
            base.AddColumn(new DBColumn() { Name = "IdUbicacion", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.DepartmentId, CurrentVersion = 1, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = 1.784 });
            base.AddColumn(new DBColumn() { Name = "IdCentro", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.CenterId, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = 1.784 });
        }

        private void AddColumns1_641()
        {
            // Replaces the version 1 IdEmpleado, obsolete at 1.641, as a NOT NULL key column at
            // the configured length.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, IsPrimaryKey = true, IsNotNull = true, AfterUpdateMethod = new BD.UpdateMethod(UpdateEmployeeCode) });
        }

        /// <summary>
        /// Applies the same 9-character zero padding of IdEmpleado as the other closure tables, so
        /// 42 becomes 000000042. A server other than SQL Server or MySQL gets no statement, and the
        /// method returns true.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, BD.IDB transaction)
        {
            bool res;
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.SqlServer:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;

                case BD.ServerType.MySql:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;

                default:
                    res = true;
                    break;
            }
            return res;
        }

        private void Addcolumns1_784()
        {
            // Redeclares IdUbicacion with IsNotNull set to false where version 1 had it NOT NULL,
            // and runs UpdateDepartment1_784 after the update.
            base.AddColumn(new DBColumn
            {
                Name = "IdUbicacion",
                DataType = DbType.TEXT,
                Length = CommonData.CodeLenghts.CodeLengths.DepartmentId,
                CurrentVersion = 1.784,
                SubtitutedField = "IdUbicacion",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = new UpdateMethod(this.UpdateDepartment1_784)
            });
            base.AddColumn(new DBColumn
            {
                Name = "IdCentro",
                DataType = DbType.TEXT,
                Length = CommonData.CodeLenghts.CodeLengths.CenterId,
                CurrentVersion = 1.784,
                SubtitutedField = "IdCentro",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = new UpdateMethod(this.UpdateCenter1_784)
            });
        }

        /// <summary>
        /// Passes the DepartmentId length, the same value the column is declared with, so
        /// LPADColumn receives the column's own configured length.
        /// </summary>
        private bool UpdateDepartment1_784(double version, string companyId, BD.IDB transaction)
        {
            return LPADColumn("IdUbicacion", CommonData.CodeLenghts.CodeLengths.DepartmentId, companyId, transaction);
        }

        /// <summary>
        /// Passes CenterId, matching the Length of the 1.784 IdCentro definition, to LPADColumn for
        /// the company's table.
        /// </summary>
        private bool UpdateCenter1_784(double version, string companyId, BD.IDB transaction)
        {
            return LPADColumn("IdCentro", CommonData.CodeLenghts.CodeLengths.CenterId, companyId, transaction);
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Closures;
            }
        }
    }
}
