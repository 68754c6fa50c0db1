/*
 * Describes the PERFILES_SALDOS_TRASPASO table, short name PERF_SALD_TRAS, in the Profiles group,
 * with all seven columns created at the version passed to AddDefaultColumns, 1.813. Only Indice is
 * flagged as primary key. The other columns hold IdPerfil of length 9, a one-character Publico, an
 * integer IndiceTraspaso, a double Ratio, and twenty-character Condicion and Valor texts.
 */
using BD;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class ProfilesAccrualsTransferTable : DbTable
	{
		#region Overrides of DbTable

		public ProfilesAccrualsTransferTable(SoftwareType software)
			: base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "PERFILES_SALDOS_TRASPASO";
			m_ShortTableName = "PERF_SALD_TRAS";
			AddDefaultColumns(1.813);
		}

		private void AddDefaultColumns(double initialVersion)
		{
			// Indice alone is the key, so every row needs a distinct Indice regardless of
			// IdPerfil.
			AddColumn(new DBColumn {Name = "Indice", DataType = DbType.Integer, CurrentVersion = initialVersion, IsPrimaryKey = true});
			AddColumn(new DBColumn
				          {
						  Name = "IdPerfil",
						  DataType = DbType.Text,
						  Length = 9,
						  CurrentVersion = initialVersion
					  });
			AddColumn(new DBColumn {Name = "Publico", DataType = DbType.Text, Length = 1, CurrentVersion = initialVersion});
			AddColumn(new DBColumn
				          {
						  Name = "IndiceTraspaso",
						  DataType = DbType.Integer,
						  CurrentVersion = initialVersion
					  });
			AddColumn(new DBColumn {Name = "Ratio", DataType = DbType.Double, CurrentVersion = initialVersion});
			AddColumn(new DBColumn {Name = "Condicion", DataType = DbType.Text, Length = 20, CurrentVersion = initialVersion});
			AddColumn(new DBColumn {Name = "Valor", DataType = DbType.Text, Length = 20, CurrentVersion = initialVersion});
		}

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Profiles; }
		}

		#endregion
	}
}
