/*
 * Defines the CALENDARIO_PERFIL table of calendar profiles. Its columns come from three steps: the
 * 1.000 set, a 1.18 UltimoPais column, and a 1.641 Codigo. The 1.641 Codigo replaces the
 * nine-character code with a CalendarId-sized, not-null one whose after-update hook zero-pads
 * existing codes. The constructor also registers InsertDefaults, which writes a General profile
 * with an all-zero code and the first Monday of the current year.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using Utils;

namespace Database.Enterprise.Company
{
    public class CalendarProfilesTable : DbTable
    {
        public CalendarProfilesTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "CALENDARIO_PERFIL";

            AddDefaultColumns();
            AddColumns1_18();
            AddColumns1_641();
            m_insertDefaultsMethod = InsertDefaults;
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "Codigo", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000,
                IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641
            });

            AddColumn(new DBColumn
            {
                Name = "Descripcion", DataType = DbType.CHAR, Length = 30, CurrentVersion = 1.000, IsNotNull = true
            });

            // The default is computed once, when this table object is built. It is therefore the
            // first Monday of the year that is current at construction.
            AddColumn(new DBColumn
            {
                Name = "PrimerDia", DataType = DbType.CHAR, Length = 8, CurrentVersion = 1.000,
                DefaultValue = SetFirstDay()
            });

            AddColumn(new DBColumn
            {
                Name = "Metodo", DataType = DbType.INT, Length = 2, CurrentVersion = 1.000,
                DefaultValue = 0
            });
        }

        /// <summary>
        /// Declared new to hide an inherited InsertDefaults; the constructor hands it over as
        /// m_insertDefaultsMethod. Padding string.Empty to CalendarId gives exactly CalendarId
        /// zeros for the code. Metodo is written as 0 to match its column default.
        /// </summary>
        private new bool InsertDefaults(string companyId, IDB transaction)
        {
            return SaveValue(transaction, companyId, new[] { "Codigo", "Descripcion", "PrimerDia", "Metodo" },
                string.Empty.PadLeft(CodeLengths.CalendarId, '0'), "General", SetFirstDay(), "0");
        }

        /// <summary>
        /// Walks forward a day at a time from 1 January until it meets a Monday, then formats it
        /// with Conversor.DateToString. If 1 January is a Thursday, it returns 5 January. A Monday
        /// always falls within the first seven days, so the empty-string fallback is not reached.
        /// </summary>
        private static string SetFirstDay()
        {
            var date = new System.DateTime(System.DateTime.Now.Year, 1, 1);
            while (date < new System.DateTime(System.DateTime.Now.Year, 12, 31))
            {
                if (date.DayOfWeek == System.DayOfWeek.Monday)
                    return Conversor.DateToString(date);
                date = date.AddDays(1);
            }
            return string.Empty;
        }

        private void AddColumns1_18()
        {
            AddColumn(new DBColumn
            {
                Name = "UltimoPais",
                DataType = DbType.CHAR,
                Length = 4,
                CurrentVersion = 1.18,
                IsPrimaryKey = false,
                IsNotNull = false
            });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn
            {
                Name = "Codigo", DataType = DbType.CHAR, Length = CodeLengths.CalendarId, CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "Codigo",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET Codigo = LPAD(Codigo, 9, '0')");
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
