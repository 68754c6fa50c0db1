/*
 * Describes the TERMINALES_GRUPOS table in the Terminals group: a required three-character key
 * Codigo, a Descripcion, and a three-character IdSuperior, all at version 1.812. The constructor
 * also subscribes InsertDefaults to InsertDefaultsMethod, which saves one starting row with Codigo
 * and Descripcion both set to "all".
 */
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class NewTerminalsGroupsTable : DbTable
	{
		#region Overrides of DbTable

		private const double InitialVersion = 1.812;

		public NewTerminalsGroupsTable(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "TERMINALES_GRUPOS";

			AddDefaultColumns();
			InsertDefaultsMethod += InsertDefaults;
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn
				          {
						  Name = "Codigo", 
						  DataType = DbType.Text, 
						  Length = 3, 
						  CurrentVersion = InitialVersion,
						  IsPrimaryKey = true,
						  IsNotNull = true
					  });
			AddColumn(new DBColumn
				          {
						  Name = "Descripcion", 
						  DataType = DbType.Text, 
						  Length = 100, 
						  CurrentVersion = InitialVersion
					  });
			AddColumn(new DBColumn
				          {
						  Name = "IdSuperior", 
						  DataType = DbType.Text, 
						  Length = 3,
						  CurrentVersion = InitialVersion
					  });
		}

		#endregion

		private bool InsertDefaults(string companyid, IDB transaction)
		{
			// The target is m_tableName followed by companyid. The save's result is returned
			// unchanged.
			return transaction.TransactionSave(m_tableName + companyid, new []{ "Codigo", "Descripcion" }, new []{ "all", "all" }, false);
		}

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Terminals; }
		}
	}
}
