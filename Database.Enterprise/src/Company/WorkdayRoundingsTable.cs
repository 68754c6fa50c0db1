/*
 * Declares the HORARIOS_E_S table, whose six columns all appear together at version 1.63. None of
 * them is marked as a primary key. The short table name is set to the full name.
 */
using Shared.Common;
using BD;
using DB.Clases;

namespace Database.Enterprise.Company
{
    public class WorkdayRoundingsTable : DbTable
    {
        public WorkdayRoundingsTable(SoftwareType software) : base(software)
        {
            this.m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "HORARIOS_E_S";
            this.m_ShortTableName = m_tableName;

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.TEXT, Length = 5, CurrentVersion = 1.63 });
            AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.63 });
            AddColumn(new DBColumn { Name = "Desde", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.63 });
            AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.63 });
            AddColumn(new DBColumn { Name = "Redondeada", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.63 });
            AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.TEXT, Length = 1, CurrentVersion = 1.63 });
        }

        /// <summary>
        /// This table reports the ProfilesEventsLimitTable group, not the WorkdayTable group used
        /// by the other HORARIO tables.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.ProfilesEventsLimitTable;
    }
}
