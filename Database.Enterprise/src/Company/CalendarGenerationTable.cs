/*
 * Defines the CALENDARIO_GENERACION table, whose rows pair a calendar id and a position with a day
 * type and variant. The 1.000 IdCalendario is retired at 1.641 in favour of a CalendarId-sized,
 * not-null column. That column's after-update hook zero-pads the stored ids. The constructor also
 * registers InsertDefaults, which seeds one calendar with seven positions.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
    public class CalendarGenerationTable : DbTable
    {
        public CalendarGenerationTable(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "CALENDARIO_GENERACION";

            AddDefaultColumns();
            AddColumns1_641();
            m_insertDefaultsMethod = InsertDefaults;
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, CurrentVersion = 1.000,
                IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true
            });

            AddColumn(new DBColumn
            {
                Name = "Posicion", DataType = DbType.SMALLINT, Length = 3, IsPrimaryKey = true, CurrentVersion = 1.000
            });

            AddColumn(new DBColumn
            { Name = "IdTipoDia", DataType = DbType.CHAR, Length = 1, CurrentVersion = 1.000, IsNotNull = true });

            AddColumn(new DBColumn { Name = "IdVariante", DataType = DbType.CHAR, Length = 1, CurrentVersion = 1.000 });

            AddColumn(new DBColumn
            {
                Name = "TipoVariante", DataType = DbType.INT, Length = 1, CurrentVersion = 1.000, DefaultValue = 1
            });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn
            {
                Name = "IdCalendario", DataType = DbType.CHAR, Length = CodeLengths.CalendarId, CurrentVersion = 1.641,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCodes
            });
        }

        /// <summary>
        /// SQL Server uses STR plus REPLACE and MySQL uses LPAD, both padding to nine characters
        /// with zeros. Other servers succeed without running a statement.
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

        /// <summary>
        /// Seeds positions 0 to 6 of a calendar whose id is all zeros. The id has CalendarId zeros,
        /// or five if CalendarId is under five, since PadLeft never shortens a string. The method
        /// returns the result of the last SaveValue that ran.
        /// </summary>
        private bool InsertDefaults(string companyId, IDB transaction)
        {
            string[] Columns = { "IdCalendario", "Posicion", "IdTipoDia", "IdVariante", "TipoVariante" };
            bool Ok = true;
            // Ok is part of the loop condition, so the first failed insert stops the remaining
            // positions. Positions 0 to 4 each get day type 1, an empty variant and variant type
            // 1.
            for (int i = 0; Ok && i < 5; i++)
            {
                Ok = SaveValue(transaction, companyId, Columns,
                    "00000".PadLeft(CodeLengths.CalendarId, '0'), i.ToString(), "1", "", 1.ToString());
            }

            Shared.Common.SoftwareType Software = ConditionalBehaviours.Software;
            // The day type for positions 5 and 6 depends on ConditionalBehaviours.Software. For
            // eTimeTrackingLite both stay 2. For any other software, position 5 gets 3 and
            // position 6 gets 4.
            string tipoDia = "2";
            if (Ok)
            {
                if (Software != Shared.Common.SoftwareType.eTimeTrackingLite)
                    tipoDia = "3";
                Ok = SaveValue(transaction, companyId, Columns, "00000".PadLeft(CodeLengths.CalendarId, '0'), "5", tipoDia, "", 1.ToString());
            }

            if (Ok)
            {
                if (Software != Shared.Common.SoftwareType.eTimeTrackingLite)
                    tipoDia = "4";
                Ok = SaveValue(transaction, companyId, Columns,
                    "00000".PadLeft(CodeLengths.CalendarId, '0'), "6", tipoDia, "", 1.ToString());
            }
            return Ok;
        }
        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.CALENDARIOS_PERSONALIZADOS; }
        }
    }
}
