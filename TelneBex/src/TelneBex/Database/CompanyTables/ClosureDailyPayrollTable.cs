/*
 * Declares the CIERRE_COSTES_DIAS table, with one row per employee, date, IdCosteConcepto and
 * start time, holding an end time. At version 1.55 the key moves from Fecha to FechaReal: both
 * original columns are obsoleted at 1.55 and redeclared, FechaReal as a required key column and
 * Fecha without the key flag. At 1.641 IdEmpleado is redeclared as a required key column whose
 * AfterUpdateMethod pads existing ids to nine characters. The resulting key is IdEmpleado,
 * FechaReal, IdCosteConcepto and HoraInicio.
 */
using System;
using System.Collections.Generic;

using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ClosureDailyPayrollTable : DbTable
    {
        public ClosureDailyPayrollTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CIERRE_COSTES_DIAS";

            AddDefaultColumns();
            AddColumns1_55();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1.0, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, Version = 1.0, ObsoletedInVersion = 1.55, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "IdCosteConcepto", DataType = DbType.Text, Length = 2, Version = 1.0, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "HoraInicio", DataType = DbType.Text, Length = 6, Version = 1.0, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "HoraFin", DataType = DbType.Text, Length = 6, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.Text, Length = 8, Version = 1.0, ObsoletedInVersion = 1.55, IsObsolete = true });
        }

        private void AddColumns1_55()
        {
            // FechaReal now requires a value and is part of the key, while Fecha below is
            // redeclared without the key flag.
            AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.Text, Length = 8, Version = 1.55, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "FechaReal", SubtitutedTable = m_tableName });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, Version = 1.55, SubtitutedField = "Fecha", SubtitutedTable = m_tableName });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1.641, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode), IsPrimaryKey = true, IsNotNull = true });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // STR and REPLACE turn 42 into 000000042 on SQL Server, and LPAD pads the same
                    // way on MySQL. Other server types return true and leave the table untouched.
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                default:
                    return true;
            }
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.UnitsEmployeesReportsProcess; }
        }
    }
}
