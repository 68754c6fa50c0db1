/*
 * Describes the EMPLEADOS_TRASPASOS table, short name EMP_TRAS, in the General group, with every
 * column created at the version passed to AddDefaultColumns, 1.813. Indice, Anho, Numero and the
 * one-character Tipo form the primary key. The rest hold IdEmpleado, Periodo, four integer
 * counters defaulting to 0, and a double IdProceso. Compared with EmployeeAccruals, Tipo joins the
 * key, IdAcumulador is absent, and there are four counters instead of three.
 */
using BD;
using CommonData.CodeLenghts;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class EmployeeTransfers : DbTable
	{
		#region Overrides of DbTable

		public EmployeeTransfers(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "EMPLEADOS_TRASPASOS";
			m_ShortTableName = "EMP_TRAS";
			AddDefaultColumns(1.813);
		}

		private void AddDefaultColumns(double initialVersion)
		{
			AddColumn(new DBColumn {Name = "Indice", DataType = DbType.Integer, CurrentVersion = initialVersion, IsPrimaryKey = true});
			AddColumn(new DBColumn {Name = "Anho", DataType = DbType.Text, Length = 4, CurrentVersion = initialVersion, IsPrimaryKey = true});
			AddColumn(new DBColumn
				          {
						  Name = "Numero",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0,
						  IsPrimaryKey = true
					  }); //Clave principal
			// Because Tipo is part of the key, the same Indice, Anho and Numero can appear once
			// for each Tipo value.
			AddColumn(new DBColumn {Name = "Tipo", DataType = DbType.Text, Length = 1, CurrentVersion = initialVersion, IsPrimaryKey = true});
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado",
						  DataType = DbType.Text,
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = initialVersion
					  });
			AddColumn(new DBColumn {Name = "Periodo", DataType = DbType.Integer, CurrentVersion = initialVersion});
			AddColumn(new DBColumn
				          {
						  Name = "VecesAcumuladas",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn
				          {
						  Name = "TiempoAcumulado",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn
				          {
						  Name = "VecesFueraLimite",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion,
						  DefaultValue = 0
					  });
			AddColumn(new DBColumn
				          {
						  Name = "TiempoFueraLimite",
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
