/*
 * Declares the CALENDARIO table, with one row per calendar, date and Publico value, holding the
 * day type, variant, IdIncidencia, IdHorario and up to 500 characters of Observaciones. The 1.0
 * IdCalendario column is obsolete at 1.641. Its replacement is sized by CodeLengths.CalendarId and
 * runs UpdateEmployeeCode to normalise the ids already stored.
 */
using System;
using System.Collections.Generic;

using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class CalendarTable : DbTable
    {
        public CalendarTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO";

            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = 9, Version = 1.0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, Version = 1.0 });
            // Publico is part of the primary key, so the same calendar and date can hold one row
            // per Publico value.
            AddColumn(new DBColumn() { Name = "Publico", DataType = DbType.Integer, Length = 1, IsPrimaryKey = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdTipoDia", DataType = DbType.Text, Length = 1, DefaultValue = "1", Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdVariante", DataType = DbType.Text, Length = 1, DefaultValue = null, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.Text, Length = 4, Version = 1.0, DefaultValue = null });
            AddColumn(new DBColumn() { Name = "IdHorario", DataType = DbType.Text, Length = 4, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "TipoVariante", DataType = DbType.Integer, Length = 1, Version = 1.0, DefaultValue = 1 });
            AddColumn(new DBColumn() { Name = "Observaciones", DataType = DbType.String, Length = 500, Version = 1.0 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = CodeLengths.CalendarId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode), SubtitutedTable = m_tableName, SubtitutedField = "IdCalendario" });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            // Rows whose IdCalendario is empty are removed first, before the padding below turns
            // the stored values into nine-character codes.
            bool sent = transaction.TransactionDelete(this.TableName + companyId, "IdCalendario = ''");
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // STR right-aligns the value in nine characters and REPLACE swaps the spaces
                    // for zeros, so 5 becomes 000000005; LPAD does the same on MySQL.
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
