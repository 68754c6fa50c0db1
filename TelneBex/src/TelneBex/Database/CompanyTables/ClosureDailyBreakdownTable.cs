/*
 * Declares the CIERRE_DESGLOSE_DIAS table, with one row per employee, date, start time and
 * IdIncidencia, holding an end time, a Total, a Precio and week, month and year columns. At
 * version 1.4 the key moves from Fecha to FechaReal: both version 1 columns are obsoleted at 1.4
 * and redeclared, Fecha without the key flag and FechaReal as a required key column. At 1.641
 * IdEmpleado is redeclared with an AfterUpdateMethod that zero-pads stored employee ids. After all
 * versions, the key is IdEmpleado, FechaReal, HoraInicio and IdIncidencia.
 */
using System;
using System.Collections.Generic;

using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ClosureDailyBreakdownTable : DbTable
    {
        public ClosureDailyBreakdownTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CIERRE_DESGLOSE_DIAS";

            AddDefaultColumns();
            AddColumn1_40();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            // This column is already sized by CodeLengths.EmployeeId; the 1.641 redeclaration
            // keeps that length and adds the padding update.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.4 });
            AddColumn(new DBColumn() { Name = "HoraInicio", DataType = DbType.Text, Length = 6, Version = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "HoraFin", DataType = DbType.Text, Length = 6, Version = 1 });
            AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.Text, Length = 4, Version = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Total", DataType = DbType.Numeric, Length = 4, DefaultValue = 0, Version = 1 });
            AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.Text, Length = 8, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.4 });
            AddColumn(new DBColumn() { Name = "Precio", DataType = DbType.Float, Length = 4, Version = 1 });
            AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.Integer, Length = 2, IsNotNull = true, Version = 1 });
            AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.Integer, Length = 2, IsNotNull = true, Version = 1 });
            AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.Text, Length = 4, IsNotNull = true, Version = 1 });
        }

        private void AddColumn1_40()
        {
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = false, Version = 1.4, SubtitutedField = "Fecha", SubtitutedTable = m_tableName });
            // FechaReal gains IsNotNull here, so the column that becomes part of the key requires
            // a value.
            AddColumn(new DBColumn() { Name = "FechaReal", DataType = DbType.Text, Length = 8, IsNotNull = true, IsPrimaryKey = true, Version = 1.4, SubtitutedField = "FechaReal", SubtitutedTable = m_tableName });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode) });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // STR formats the id right-aligned in nine characters and REPLACE turns the
                    // spaces into zeros, so 815 becomes 000000815. LPAD does the same on MySQL,
                    // and other servers return true with no change.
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
