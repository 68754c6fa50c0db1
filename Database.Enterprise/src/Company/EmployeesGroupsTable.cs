/*
 * Describes the EMPLEADOS_GRUPOS table in the General group. It has two required text columns
 * added at 1.812: IdEmpleado, with a literal length of 9, and three-character IdGrupo. Both form
 * the primary key, so each IdEmpleado and IdGrupo pair appears at most once.
 */
using BD;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class EmployeesGroupsTable : DbTable
	{
		private const double InitialVersion = 1.812;

		public EmployeesGroupsTable(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "EMPLEADOS_GRUPOS";
			AddDefaultColumns();
		}

		private void AddDefaultColumns ()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado", 
						  DataType = DbType.Text, 
						  Length = 9, 
						  CurrentVersion = InitialVersion,
						  IsPrimaryKey = true,
						  IsNotNull = true
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdGrupo", 
						  DataType = DbType.Text, 
						  Length = 3,
						  CurrentVersion = InitialVersion,
						  IsPrimaryKey = true, 
						  IsNotNull = true
					  });
		}
		#region Overrides of DbTable

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.General; }
		}

		#endregion
	}
}
