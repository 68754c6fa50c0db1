/*
 * Describes the EMPLEADOS_ACUMULADORES table, short name EMP_ACUM, in the General group. Every
 * column is created at the single version passed to AddDefaultColumns, 1.813. Indice, Anho and
 * Numero form the composite primary key. The other columns hold IdEmpleado, IdAcumulador and
 * Periodo, three integer counters defaulting to 0, and a double IdProceso.
 */
using BD;
using CommonData.CodeLenghts;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class EmployeeAccruals : DbTable
	{
		#region Overrides of DbTable

		public EmployeeAccruals(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "EMPLEADOS_ACUMULADORES";
			m_ShortTableName = "EMP_ACUM";
			// Passing the version as a parameter keeps all ten columns on one creation version, so
			// changing it here moves every column at once.
			AddDefaultColumns(1.813);
		}

		private void AddDefaultColumns(double initialVersion)
		{
			AddColumn(new DBColumn {Name = "Indice", DataType = DbType.Integer, CurrentVersion = initialVersion, IsPrimaryKey = true});
			AddColumn(new DBColumn {Name = "Anho", DataType = DbType.Text, Length = 4, CurrentVersion = initialVersion, IsPrimaryKey = true});
			// Numero defaults to 0 even though it is part of the key, so rows inserted without it
			// must differ in Indice or Anho.
			AddColumn(new DBColumn
				          {
						  Name = "Numero",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0,
						  IsPrimaryKey = true
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado",
						  DataType = DbType.Text,
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = initialVersion
					  });
			AddColumn(new DBColumn {Name = "IdAcumulador", DataType = DbType.Text, Length = 4, CurrentVersion = initialVersion});
			AddColumn(new DBColumn {Name = "Periodo", DataType = DbType.Integer, CurrentVersion = initialVersion});
			AddColumn(new DBColumn
				          {
						  Name = "TotalVeces",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn
				          {
						  Name = "TotalTiempo",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn
				          {
						  Name = "Traspasado",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn {Name = "IdProceso", DataType = DbType.Double, CurrentVersion = initialVersion});
		}

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.General; }
		}

		#endregion
	}
}
