/*
 * Declares the CALENDARIO_PERFIL table of calendar profiles: a Codigo key, a required Descripcion,
 * a PrimerDia date string, a Metodo number and, from version 1.18, an UltimoPais code. Codigo is
 * redefined at 1.641 with length CodeLengths.CalendarId, and UpdateEmployeeCode zero-pads the
 * existing codes. The constructor also registers InsertDefaults, which writes one profile named
 * General whose code is all zeros and whose PrimerDia comes from SetFirstDay.
 */
using System;
using System.Collections.Generic;

using BD;
using Utils;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class CalendarProfilesTable : DbTable
    {
        public CalendarProfilesTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO_PERFIL";

            AddDefaultColumns();
            AddColumns1_18();
            AddColumns1_641();

            m_insertDefaultsMethod = InsertDefaults;
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Text, Length = 9, Version = 1.0, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });
            AddColumn(new DBColumn() { Name = "Descripcion", DataType = DbType.Text, Length = 30, Version = 1.0, IsNotNull = true });
            // SetFirstDay runs here once, when the table object is built, so this default follows
            // the year that is current at construction time.
            AddColumn(new DBColumn() { Name = "PrimerDia", DataType = DbType.Text, Length = 8, Version = 1.0, DefaultValue = SetFirstDay() });
            AddColumn(new DBColumn() { Name = "Metodo", DataType = DbType.Integer, Length = 2, Version = 1.0, DefaultValue = 0 });
        }

        private bool InsertDefaults(string companyId, IDB transaction)
        {
            // "".PadLeft gives a code made only of zeros, CodeLengths.CalendarId characters long.
            // SetFirstDay is called again, so the stored date follows the year at insert time.
            return SaveValue(transaction, companyId, new string[] { "Codigo", "Descripcion", "PrimerDia", "Metodo" }, new string[] { "".PadLeft(CodeLengths.CalendarId, '0'), "General", SetFirstDay(), "0" });
        }

        /// <summary>
        /// Steps day by day from 1 January of the current year and returns the first Monday,
        /// formatted by Conversor.DateToString. Any seven consecutive days include a Monday, so the
        /// loop returns within its first seven steps and the empty-string return is not reached.
        /// </summary>
        private static string SetFirstDay()
        {
            DateTime date;
            for (date = new DateTime(DateTime.Now.Year, 1, 1); date < new DateTime(DateTime.Now.Year, 12, 31); date = date.AddDays(1.0))
            {
                if (date.DayOfWeek == System.DayOfWeek.Monday)
                {
                    return Conversor.DateToString(date);
                }
            }
            return string.Empty;
        }

        private void AddColumns1_18()
        {
            AddColumn(new DBColumn() { Name = "UltimoPais", DataType = DbType.Text, Length = 4, Version = 1.18, IsPrimaryKey = false, IsNotNull = false });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Text, Length = CodeLengths.CalendarId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "Codigo", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode) });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Codigo is padded to nine characters with leading zeros, so 12 becomes
                    // 000000012; LPAD does the same on MySQL.
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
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
