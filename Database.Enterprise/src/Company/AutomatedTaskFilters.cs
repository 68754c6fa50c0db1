/*
 * Describes the TAREAS_CONF_FILTROS table in the Operation group, with IdTarea, Filtro and Valor
 * all added at version 1.59. All three columns are flagged as primary key, so one IdTarea can hold
 * several rows with the same Filtro as long as their Valor differs.
 */
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class AutomatedTaskFilters : DbTable
	{
		#region Overrides of DbTable

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Operation; }
		}

		#endregion

		public AutomatedTaskFilters(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "TAREAS_CONF_FILTROS";

			AddDefaultColumns();
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdTarea",
						  DataType = DbType.Serial,
						  Length = 8,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = true
					  }); //Primary key

			AddColumn(new DBColumn
				          {
						  Name = "Filtro",
						  DataType = DbType.Text,
						  Length = 50,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = true
					  }); //Primary key

			AddColumn(new DBColumn
				          {
						  Name = "Valor",
						  DataType = DbType.Text,
						  Length = 90,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = true
					  }); //Primary key
		}
	}
}
