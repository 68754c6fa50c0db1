/*
 * Defines the columns of the CALENDARIO table and how they change between schema versions. The
 * constructor adds the original columns first, then the 1.641 one: a new IdCalendario of
 * CodeLengths.CalendarId characters that replaces the nine-character column marked obsolete in
 * that version. UpdateEmployeeCode, attached to the new column, uses the same transaction to
 * delete rows with empty codes and zero-pad the rest.
 */
using BD;
using CommonData.CodeLenghts;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Registered with the "archivo" configuration type for the STD software type.
    /// </summary>
    [DB.TableConfiguration(Shared.Common.SoftwareType.STD, configurationType: "archivo")]
    public class CalendarTable : DbTable
    {
        public CalendarTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            // Daily calendar entries, keyed by calendar, date and the Publico flag.
            m_tableName = "CALENDARIO";

            // The order matters: m_tableName must already be set, because AddColumns1_641 copies
            // it into SubtitutedTable.
            AddDefaultColumns();
            AddColumns1_641();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            // Part of the primary key until 1.641, where it is marked obsolete and replaced by the
            // column of the same name below.
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000,
                IsPrimaryKey = true,
                IsObsolete = true, ObsoletedInVersion = 1.641
            });

            // Stored as eight characters of text, not as a date type.
            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 8, IsPrimaryKey = true, CurrentVersion = 1.000 });
            // Publico is part of the key, so the same date can hold one row per Publico value.
            AddColumn(new DBColumn
            {
                Name = "Publico",
                DataType = DbType.INT,
                Length = 1,
                IsPrimaryKey = true,
                CurrentVersion = 1.000
            });
            AddColumn(new DBColumn
            {
                Name = "IdTipoDia",
                DataType = DbType.CHAR,
                Length = 1,
                DefaultValue = "1",
                CurrentVersion = 1.000
            });

            // IdVariante and IdIncidencia set an explicit null default, while IdHorario and
            // Observaciones set none.
            AddColumn(new DBColumn { Name = "IdVariante", DataType = DbType.CHAR, Length = 1, DefaultValue = null, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000, DefaultValue = null });
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.CHAR, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "TipoVariante", DataType = DbType.INT, Length = 1, CurrentVersion = 1.000, DefaultValue = 1 });
            AddColumn(new DBColumn { Name = "Observaciones", DataType = DbType.VARCHAR, Length = 500, CurrentVersion = 1.000 });
        }

        private void AddColumns1_641()
        {
            // The 1.641 IdCalendario substitutes the old column and is NOT NULL, so rows with
            // empty codes are removed before padding.
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = CodeLengths.CalendarId, CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                AfterUpdateMethod = UpdateEmployeeCode,
                SubtitutedTable = this.m_tableName,
                SubtitutedField = "IdCalendario"
            });
        }

        /// <summary>
        /// Deletes rows whose IdCalendario is empty, then zero-pads the rest to nine characters;
        /// "3" becomes "000000003".
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool bOk = transaction.TransactionDelete(this.TableName + companyId, "IdCalendario = ''");
            // The padding SQL depends on the server; any other server gets only the delete, and
            // the method returns true.
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // STR right-aligns the value in nine characters with leading spaces, and
                    // REPLACE turns the spaces into zeros: "3" gives "        3", then
                    // "000000003".
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET IdCalendario = REPLACE(STR(IdCalendario, 9), " +
                                                             "SPACE(1), '0')");
                case ServerType.MySql:
                    // LPAD fills on the left with '0' up to nine characters; a longer value is cut
                    // to nine.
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
