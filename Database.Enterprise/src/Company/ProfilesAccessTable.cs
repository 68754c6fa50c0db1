/*
 * Declares PERFILES_ACCESOS, short name PERF_ACC, the payroll-group table of per-profile access
 * rows keyed by an auto-increment Indice. IdPerfil is a nine-character string up to 1.541 and is
 * then redefined with CodeLengths.ProfileId characters. After that change, UpdateEmployeeCode
 * left-pads every stored IdPerfil to nine characters with one UPDATE statement whose SQL depends
 * on the server type.
 */
using BD;
using DB;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table that contains the accesses of each user profile
	/// </summary>	
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class ProfilesAccessTable : DbTable
	{
		/// <inheritdoc />
		public ProfilesAccessTable(SoftwareType software) : base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "PERFILES_ACCESOS";

			m_ShortTableName = "PERF_ACC";

			AddDefaultColumns();
			AddColumns1_641();
		}

		/// <inheritdoc />
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "Indice",
				DataType = DbType.AutoIncrement,
				Length = 8,
				CurrentVersion = 1.0,
				IsPrimaryKey = true
			});
			// Unlike the compensation tables, IdPerfil is not part of the key here; Indice alone
			// identifies a row.
			AddColumn(new DBColumn()
			{
				Name = "IdPerfil",
				DataType = DbType.String,
				Length = 9,
				CurrentVersion = 1.0,
				ObsoletedInVersion = 1.541,
				IsObsolete = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Publico",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "IdTerminal",
				DataType = DbType.String,
				Length = 3,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Acceso",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Tipo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Opcion1",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Opcion2",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Opcion3",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1.0
			});
		}

		/// <inheritdoc />
		private void AddColumns1_641()
		{
			// Takes effect at 1.541, the version in which the nine-character definition becomes
			// obsolete.
			AddColumn(new DBColumn()
			{
				Name = "IdPerfil",
				DataType = DbType.String,
				Length = CodeLengths.ProfileId,
				CurrentVersion = 1.541,
				SubtitutedField = "IdPerfil",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCode
			});
		}

		/// <inheritdoc />
		/// <param name="companyId">Company Id</param>
		/// <param name="transaction">Transaction</param>
		private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
		{
			// Pads in SQL rather than row by row, so the whole table is rewritten in one
			// statement.
			switch (IDB.CurrentServer)
			{
				case ServerType.SqlServer:
					// STR right-aligns the value in nine characters padded with spaces, and
					// REPLACE turns those spaces into zeros: 42 becomes '       42' and then
					// '000000042'.
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
				case ServerType.MySql:
					// LPAD fills the left with '0' up to nine characters, so '42' becomes
					// '000000042'; values longer than nine characters are cut to nine.
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
			}
			// Any other server type skips the padding and reports success.
			return true;
		}

		/// <summary>
		/// The group of the database where this table should reside
		/// </summary>
		public override DbGroup DatabaseGroup => DbGroup.Payroll;
	}
}
