/*
 * Declares the CALENDARIO_GENERACION table, keyed by calendar id and a Posicion number, where each
 * row assigns an IdTipoDia and an optional variant. The nine-character IdCalendario of version 1.0
 * is marked obsolete at 1.641 and redefined with length CodeLengths.CalendarId, together with a
 * zero-padding update. The constructor also registers InsertDefaults, which seeds one calendar
 * with seven positions.
 */
using System;
using System.Collections.Generic;

using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class CalendarGenerationTable : DbTable
    {
        public CalendarGenerationTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO_GENERACION";

            AddDefaultColumns();
            AddColumns1_641();

            // InsertDefaults is stored as the table's insert-defaults callback; like the update
            // callback, it takes the company id and a transaction.
            m_insertDefaultsMethod = InsertDefaults;
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = 9, Version = 1.0, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Posicion", DataType = DbType.Short, Length = 3, IsPrimaryKey = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdTipoDia", DataType = DbType.Text, Length = 1, Version = 1.0, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "IdVariante", DataType = DbType.Text, Length = 1, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "TipoVariante", DataType = DbType.Integer, Length = 1, Version = 1.0, DefaultValue = 1 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = CodeLengths.CalendarId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdCalendario", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCodes) });
        }

        private bool UpdateEmployeeCodes(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Pads numeric ids to nine digits with leading zeros, so 7 becomes 000000007;
                    // LPAD does the same on MySQL, and other servers are left untouched.
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
                default:
                    return true;
            }
        }

        private bool InsertDefaults(string companyId, IDB transaction)
        {
            // sent holds the result of the latest SaveValue. Once one save fails, the loop and the
            // two later saves are skipped and false is returned.
            bool sent = true;

            string[] fields = new string[] { "IdCalendario", "Posicion", "IdTipoDia", "IdVariante", "TipoVariante"};
            for (int i = 0; sent && i < 5; i++)
            {
                // The calendar id is "00000" left-padded with zeros to CodeLengths.CalendarId
                // characters, so a length of 9 gives 000000000. Positions 0 to 4 get IdTipoDia 1,
                // an empty IdVariante and TipoVariante 1.
                sent = SaveValue(transaction, companyId, fields, new string[] { "00000".PadLeft(CodeLengths.CalendarId, '0'), i.ToString(), 1.ToString(), "", 1.ToString() });
            }
            if (sent)
                sent = SaveValue(transaction, companyId, fields, new string[] { "00000".PadLeft(CodeLengths.CalendarId, '0'), 5.ToString(), 3.ToString(), "", 1.ToString() });
            if (sent)
                sent = SaveValue(transaction, companyId, fields, new string[] { "00000".PadLeft(CodeLengths.CalendarId, '0'), 6.ToString(), 4.ToString(), "", 1.ToString() });

            return sent;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.UnitsEmployees; }
        }
    }
}
