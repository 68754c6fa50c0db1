/*
 * Declares the CALENDARIO_VARIANTES table schema for the DbTable base. The constructor lists the
 * 1.000 columns first, then the 1.641 IdCalendario that takes over from the obsolete one of the
 * same name in this table. After the copy, UpdateCalendarId pads the codes for the current server.
 * No insert-defaults method is registered here.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Variant ranges per calendar, keyed by calendar and start date.
    /// </summary>
    public class CalendarVariantsTable : DbTable
    {
        public CalendarVariantsTable(Shared.Common.SoftwareType software) : base(software)
        {
            // The column list is reset before any AddColumn call fills it.
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CALENDARIO_VARIANTES";

            // Columns go in oldest version first, so the obsolete IdCalendario is registered
            // before the 1.641 column that substitutes it.
            AddDefaultColumns();
            AddColumns1_641();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            // Key part with FechaInicio; obsolete from 1.641, when the replacement column is used
            // instead.
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000,
                IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641
            });

            // Dates are eight-character strings; as the second key part, a calendar can hold only
            // one range per start date.
            AddColumn(new DBColumn
            {
                Name = "FechaInicio", DataType = DbType.CHAR, Length = 8, CurrentVersion = 1.000, IsPrimaryKey = true
            });
            AddColumn(new DBColumn { Name = "FechaFin", DataType = DbType.CHAR, Length = 8, CurrentVersion = 1.000 });

            AddColumn(new DBColumn { Name = "IdVariante", DataType = DbType.CHAR, Length = 1, CurrentVersion = 1.000 });
            // TipoVariante is 1 when a row leaves it out.
            AddColumn(new DBColumn { Name = "TipoVariante", DataType = DbType.INT, Length = 1, CurrentVersion = 1.000, DefaultValue = 1 });
        }

        private void AddColumns1_641()
        {
            // Sized by CodeLengths.CalendarId; the old value is copied in and then padded by
            // UpdateCalendarId.
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = CodeLengths.CalendarId, CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateCalendarId
            });
        }

        /// <summary>
        /// Zero-pads IdCalendario to nine characters; "250" becomes "000000250". Other servers skip
        /// the update and succeed.
        /// </summary>
        private bool UpdateCalendarId(double version, string companyId, IDB transaction)
        {
            // On SQL Server, STR right-aligns the value in nine spaces and REPLACE turns the
            // spaces into zeros. On MySQL, LPAD pads the value directly.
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
