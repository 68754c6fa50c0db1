/*
 * Declares the PERIODOS_PRESENCIA table schema: one row per Mes, a two-character text key, with
 * Desde and Hasta as four-character text columns. All columns are at version 1, and the table is
 * grouped under DbGroup.AttendanceStates.
 */
using System.Collections.Generic;
using Shared.Common;
using BD;

namespace Database.Enterprise.Company
{
	public class AttendancePeriodsTable : DbTable
	{
		public AttendancePeriodsTable(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();
			m_tableName = "PERIODOS_PRESENCIA";

			AddDefaultColumns();
		}

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.Text, Length = 2, CurrentVersion = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Desde", DataType = DbType.Text, Length = 4, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "Hasta", DataType = DbType.Text, Length = 4, CurrentVersion = 1 });
        }

        public override DbGroup DatabaseGroup => DbGroup.AttendanceStates;
    }
}
