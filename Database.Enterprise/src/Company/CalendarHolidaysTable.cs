/*
 * Defines the CALENDARIO_FESTIVOS table, one row per calendar and four-character date. Columns are
 * added version by version: the 1.000 set, the 1.641 IdCalendario replacement with its
 * zero-padding hook, a 1.805 description and a 1.811 year column. The year column is only
 * registered when ConditionalBehaviours.DatabaseCommon.Use1811 accepts the table's software, so
 * the key can differ between installations.
 */
using BD;
using CommonData;

namespace Database.Enterprise.Company
{
    public class CalendarHolidaysTable : DbTable
    {
        public CalendarHolidaysTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CALENDARIO_FESTIVOS";

            AddDefaultColumns();
            AddColumns1_641();
            AddColumns1_805();
            // When Use1811 returns false, Anho is never defined and the key stays IdCalendario
            // plus Fecha.
            if (ConditionalBehaviours.DatabaseCommon.Use1811(m_software))
                AddColumns1_811();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000,
                IsPrimaryKey = true,
                ObsoletedInVersion = 1.641, IsObsolete = true
            });

            // Fecha is four characters long and part of the key. IdTipoDia defaults to the text 0.
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 4, IsPrimaryKey = true, CurrentVersion = 1.000 });
            AddColumn(new DBColumn
            {
                Name = "IdTipoDia", DataType = DbType.CHAR, Length = 1, DefaultValue = "0", CurrentVersion = 1.000
            });
        }

        private void AddColumns1_641()
        {
            // Replaces the 1.000 IdCalendario with a column sized by CodeLengths.CalendarId, then
            // pads it with zeros via UpdateEmployeeCode.
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = CommonData.CodeLenghts.CodeLengths.CalendarId,
                CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        private void AddColumns1_805()
        {
            AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = DbType.CHAR,
                Length = 255,
                CurrentVersion = 1.805
            });
        }

        private void AddColumns1_811()
        {
            // Anho joins the primary key and is not null. It has an empty-string default to go
            // with the not-null rule.
            AddColumn(new DBColumn
            {
                Name = "Anho",
                DataType = DbType.CHAR,
                Length = 4,
                CurrentVersion = 1.811,
                DefaultValue = "",
                IsNotNull = true,
                IsPrimaryKey = true
            });
        }

        /// <summary>
        /// Pads the stored IdCalendario values to nine characters with zeros, so 42 becomes
        /// 000000042. It uses STR and REPLACE on SQL Server or LPAD on MySQL, against TableName
        /// plus companyId. Other servers return true and nothing changes.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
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
