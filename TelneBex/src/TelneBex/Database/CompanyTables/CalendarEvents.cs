/*
 * Declares the CALENDARIO_INCIDENCIAS table for a company: rows keyed by IdCalendario and
 * FechaInicio, with an end date, an IdIncidencia code and an AplicarDias count. The constructor
 * adds the version 1.0 columns first and the version 1.641 column after them. IdCalendario appears
 * in both sets: the 1.0 definition is flagged obsolete as of 1.641, and the later one names it as
 * its SubtitutedField and carries UpdateEmployeeCodes as its AfterUpdateMethod.
 */
using System;
using System.Collections.Generic;

using BD;
using Utils;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class CalendarEvents : DbTable
    {
        public CalendarEvents()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO_INCIDENCIAS";

            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = 9, Version = 1.0, IsObsolete = true, ObsoletedInVersion = 1.641, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "FechaInicio", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "FechaFin", DataType = DbType.Text, Length = 8, IsNotNull = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.Text, Length = 4, IsNotNull = true, Version = 1.0 });
            AddColumn(new DBColumn() { Name = "AplicarDias", DataType = DbType.Integer, Length = 2, Version = 1.0 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdCalendario", DataType = DbType.Text, Length = CodeLengths.ProfileId, Version = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdCalendario", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCodes) });
        }

        private bool UpdateEmployeeCodes(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // STR right-aligns the value in nine characters with leading spaces and
                    // REPLACE turns those spaces into zeros, so 42 becomes 000000042. The company
                    // id is appended to the table name to address that company's table.
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    // LPAD gives the same nine-character zero padding on MySQL; for any other
                    // server type nothing is changed and true is returned.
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
