/*
 * Declares the versioned columns of the daily payroll closure table and pads the employee codes
 * already stored when IdEmpleado is redefined. The constructor adds version 1, then the 1.55
 * change, which makes FechaReal a NOT NULL key and Fecha a plain column. Last comes the 1.641
 * redefinition of IdEmpleado, whose AfterUpdateMethod zero-pads the existing codes in the
 * company's table.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using DB;
    using System.Collections.Generic;

    [TableConfiguration(Shared.Common.SoftwareType.Enterprise, "archivo")]
    public class ClosureDailyPayrollTable : DbTable
    {
        public ClosureDailyPayrollTable(Shared.Common.SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "CIERRE_COSTES_DIAS";
            AddDefaultColumns();
            AddColumns1_55();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            //Primary key
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            //IsObsolete = true para que en la primiary key siga figurando el campo Fecha
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = true, CurrentVersion = 1, ObsoletedInVersion = 1.55, IsObsolete = true });
            // IdCosteConcepto and HoraInicio are declared as key columns in version 1 and are
            // never redefined.
            base.AddColumn(new DBColumn() { Name = "IdCosteConcepto", DataType = DbType.TEXT, Length = 2, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn() { Name = "HoraInicio", DataType = DbType.TEXT, Length = 6, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn() { Name = "HoraFin", DataType = DbType.TEXT, Length = 6, CurrentVersion = 1 });
            // FechaReal starts as a plain column and is obsoleted at 1.55, where AddColumns1_55
            // redeclares it as part of the key.
            base.AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.TEXT, Length = 8, CurrentVersion = 1, ObsoletedInVersion = 1.55, IsObsolete = true });
        }

        private void AddColumns1_55()
        {
            base.AddColumn(new DBColumn { Name = "FechaReal", DataType = DbType.TEXT, Length = 8, CurrentVersion = 1.55, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "FechaReal", SubtitutedTable = m_tableName });
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.TEXT, Length = 8, CurrentVersion = 1.55, SubtitutedField = "Fecha", SubtitutedTable = m_tableName });
        }

        private void AddColumns1_641()
        {
            // Redeclares IdEmpleado as a NOT NULL key at the configured length, replacing the
            // version 1 definition that is obsolete at 1.641.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, AfterUpdateMethod = new BD.UpdateMethod(UpdateEmployeeCode), IsPrimaryKey = true, IsNotNull = true });
        }

        /// <summary>
        /// Left-pads IdEmpleado to 9 characters. On SQL Server, STR right-aligns the value in 9
        /// places and REPLACE turns the spaces into zeros, so 5 becomes 000000005; MySQL uses LPAD
        /// directly. Other servers return true with no statement run.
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

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Closures;
            }
        }
    }
}
