/*
 * Declares the CALENDARIO_FESTIVOS table, which pairs a calendar id with a four-character Fecha
 * and an IdTipoDia that defaults to "0". The version 1.0 IdCalendario key column is marked
 * obsolete at 1.641 and replaced by a key column of length CodeLengths.EmployeeId. The replacement
 * column's AfterUpdateMethod zero-pads the ids already stored.
 */
using System;
using System.Collections.Generic;

using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class CalendarHolidaysTable : DbTable
    {
        public CalendarHolidaysTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO_FESTIVOS";

            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = 9, Version = 1.0, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 4, IsPrimaryKey = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdTipoDia", DataType = DbType.Text, Length = 1, DefaultValue = "0", Version = 1.0 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdCalendario", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode) });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Existing ids are left-padded with zeros to nine characters, using STR plus
                    // REPLACE on SQL Server and LPAD on MySQL, so 315 becomes 000000315. Any other
                    // server type returns true without touching the table.
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
                default:
                    return true;
            }
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.UnitsEmployees; }
        }
    }
}
