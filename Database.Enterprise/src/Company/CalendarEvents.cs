/*
 * Defines the CALENDARIO_INCIDENCIAS table, keyed by calendar and start date. The 1.000
 * IdCalendario column is marked obsolete at 1.641, and a same-named 1.641 column takes its place.
 * The new column is sized by CodeLengths.CalendarId and is not null. It carries
 * UpdateEmployeeCodes as its after-update hook, which zero-pads existing calendar ids with SQL for
 * the current server.
 */
using BD;
using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
    public class CalendarEvents : DbTable
    {
        public CalendarEvents(Shared.Common.SoftwareType software) : base(software)
        {
            // The table name is assigned before the column methods run because the 1.641 column
            // copies m_tableName into SubtitutedTable when it is built.
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CALENDARIO_INCIDENCIAS";

            AddDefaultColumns();
            AddColumns1_641();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000, IsObsolete = true,
                ObsoletedInVersion = 1.641,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "FechaInicio", DataType = DbType.CHAR, Length = 8, IsPrimaryKey = true, CurrentVersion = 1.000
            });
            AddColumn(new DBColumn { Name = "FechaFin", DataType = DbType.CHAR, Length = 8, IsNotNull = true, CurrentVersion = 1.000 });

            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.CHAR, Length = 4, IsNotNull = true, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "AplicarDias", DataType = DbType.INT, Length = 2, CurrentVersion = 1.000 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = CodeLengths.CalendarId, CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateEmployeeCodes
            });
        }

        /// <summary>
        /// Builds the target table name as TableName followed by companyId. On SQL Server, STR
        /// right-aligns the value in nine characters and REPLACE turns the spaces into zeros, so
        /// 123 becomes 000000123. MySQL gets the same result with LPAD. Any other server runs
        /// nothing and reports success.
        /// </summary>
        private bool UpdateEmployeeCodes(double version, string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
                default:
                    return true;
            }
        }

        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.CALENDARIOS_PERSONALIZADOS; }
        }
    }
}
