/*
 * Describes the FICHAJES_EXPORTAR table in the Punches group. It has two required text columns,
 * both added at version 1.814: IdEmpleado, sized by CodeLengths.EmployeeId, and eight-character
 * FechaValor. Together they form the primary key. The constructor creates the column list and sets
 * the name before adding the columns.
 */
using BD;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class AttendancePunchesExportTable : DbTable
	{
		public AttendancePunchesExportTable(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "FICHAJES_EXPORTAR";

			AddDefaultColumns();
		}

		#region Overrides of DbTable

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Punches; }
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado",
						  DataType = DbType.Text,
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = 1.814,
						  IsPrimaryKey = true, //Clave principal
						  IsNotNull = true, //Es obligatorio
					  });

			AddColumn(new DBColumn
				          {
						  Name = "FechaValor",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.814,
						  IsPrimaryKey = true, //Clave principal
						  IsNotNull = true, //Es obligatorio
					  });
			
		}

		#endregion
	}
}
