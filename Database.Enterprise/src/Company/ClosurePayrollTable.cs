/*
 * Declares the versioned columns of the payroll closure table, whose key is declared as employee,
 * date and cost concept. Only IdEmpleado changes after version 1: the 1.641 definition replaces
 * the obsolete one, and its AfterUpdateMethod pads the codes already stored.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using DB;
    using System.Collections.Generic;

    [TableConfiguration(Shared.Common.SoftwareType.Enterprise, "archivo")]
    public class ClosurePayrollTable : DbTable
    {
        public ClosurePayrollTable(Shared.Common.SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "CIERRE_COSTES";
            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            //Primary key
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            // Unlike the daily closure tables, Fecha is never obsoleted here and there is no
            // FechaReal column, so the date key keeps its version 1 definition.
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "IdCosteConcepto", DataType = DbType.TEXT, Length = 2, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn() { Name = "Tiempo", DataType = DbType.INT, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Precio", DataType = DbType.CURRENCY, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.TEXT, Length = 4, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Correccion", DataType = DbType.INT, Length = 4, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "TipoCorreccion", DataType = DbType.TEXT, Length = 1, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "CosteCorreccion", DataType = DbType.CURRENCY, Length = 4, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "CalculoAutomatico", DataType = DbType.INT, DefaultValue = 0, Length = 4, CurrentVersion = 1 });
        }

        private void AddColumns1_641()
        {
            // Redeclares the employee key at the configured length from 1.641 on; like the sibling
            // tables, the existing codes are then padded by UpdateEmployeeCode.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, AfterUpdateMethod = UpdateEmployeeCode });
        }

        /// <summary>
        /// Returns the result of the server-specific UPDATE that zero-pads IdEmpleado to 9
        /// characters in the company's table, so 7 becomes 000000007. For servers other than SQL
        /// Server and MySQL, it runs no statement and returns true.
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

        /// <summary>
        /// Groups the table with the other closure tables.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Closures;
            }
        }
    }
}
