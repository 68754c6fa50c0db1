/*
 * Declares the versioned columns of the daily breakdown closure table and pads the employee codes
 * already stored when IdEmpleado is redefined. The constructor adds the version 1 layout, then the
 * 1.4 and 1.641 redefinitions in that order. At 1.4, Fecha leaves the key and FechaReal returns as
 * a NOT NULL key column. At 1.641, IdEmpleado is redeclared as a NOT NULL key and
 * UpdateEmployeeCode zero-pads its values.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using DB;
    using Shared.Common;
    using System;
    using System.Collections.Generic;

    [TableConfiguration(SoftwareType.Enterprise, "archivo")]
    public class ClosureDailyBreakdownTable : DbTable
    {
        public ClosureDailyBreakdownTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "CIERRE_DESGLOSE_DIAS";
            AddDefaultColumns();
            AddColumn1_40();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            //Primary key
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            //IsObsolete = true para que en la primiary key siga figurando el campo Fecha
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.4 });
            // HoraInicio and IdIncidencia keep their version 1 key definitions throughout; only
            // the employee and date key columns are redefined later.
            base.AddColumn(new DBColumn() { Name = "HoraInicio", DataType = DbType.TEXT, Length = 6, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn() { Name = "HoraFin", DataType = DbType.TEXT, Length = 6, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn() { Name = "Total", DataType = DbType.INT, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.TEXT, Length = 8, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.4 });
            // Transform swaps every comma for a dot in the incoming text, so 12,50 is passed on as
            // 12.50, and it returns true.
            base.AddColumn(new DBColumn() { Name = "Precio", DataType = DbType.CURRENCY, Length = 4, CurrentVersion = 1, Transform = delegate (double version, string value, out object val)
            {
                val = value.Replace(",", ".");
                return true;
            } });
            base.AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.TEXT, Length = 4, IsNotNull = true, CurrentVersion = 1 });
        }

        private void AddColumn1_40()
        {
            // Fecha is redeclared as a plain column, and FechaReal, obsolete at 1.4 in version 1,
            // is redeclared as a NOT NULL key column.
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = false, CurrentVersion = 1.4, SubtitutedField = "Fecha", SubtitutedTable = m_tableName });
            base.AddColumn(new DBColumn { Name = "FechaReal", DataType = DbType.TEXT, Length = 8, IsNotNull = true, IsPrimaryKey = true, CurrentVersion = 1.4, SubtitutedField = "FechaReal", SubtitutedTable = m_tableName });
        }

        private void AddColumns1_641()
        {
            // Replaces the version 1 IdEmpleado, which is obsolete at 1.641, with a NOT NULL key
            // column whose stored codes UpdateEmployeeCode pads after the update.
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, AfterUpdateMethod = new BD.UpdateMethod(this.UpdateEmployeeCode) });
        }

        /// <summary>
        /// Pads employee codes to 9 characters with leading zeros on SQL Server and MySQL, so 42
        /// becomes 000000042. Any other server gets no statement and the method returns true.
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
