/*
 * Defines the PERFILES profiles table in the Settings group. It has a 9-character text primary key
 * Codigo and a Descripcion column. At 1.641 that Codigo is retired and replaced by one sized by
 * the profile id length. When the replacement is applied, UpdateEmployeeCode zero-pads existing
 * codes, and InsertDefaults seeds a single "General" row.
 */
using CommonData;
using CodeLenghts = CommonData.CodeLenghts;
using DB;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
	public class ProfilesTable : BD.DbTable
	{
		public ProfilesTable(Shared.Common.SoftwareType software) : base(software)
		{
			m_columns = new List<BD.DBColumn>();
			m_tableName = "PERFILES";
			AddDefaultColumns();
			// Runs after AddDefaultColumns, so the obsolete Codigo is already in the column list
			// when the new Codigo names it as the field it substitutes in this same table.
			AddColumns1_641();
			m_insertDefaultsMethod = InsertDefaults;
		}

		private void AddDefaultColumns()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "Codigo",
				DataType = BD.DbType.Text,
				Length = 9,
				CurrentVersion = 1,
				IsPrimaryKey = true,
				ObsoletedInVersion = 1.641,
				IsObsolete = true
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Descripcion",
				DataType = BD.DbType.Text,
				Length = 50,
				CurrentVersion = 1
			});
		}

		private void AddColumns1_641()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "Codigo",
				DataType = BD.DbType.Text,
				Length = CodeLenghts.CodeLengths.ProfileId,
				CurrentVersion = 1.671,
				IsNotNull = true,
				IsPrimaryKey = true,
				SubtitutedField = "Codigo",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCode
			});
		}

		/// <summary>
		/// Rewrites every Codigo in the company's table as a 9-character zero-padded string, so 42
		/// becomes 000000042. On SQL Server, STR right-aligns the value in 9 characters and REPLACE
		/// turns the leading spaces into zeros. Servers other than the two handled return true and
		/// leave the data unchanged.
		/// </summary>
		private bool UpdateEmployeeCode(double version, string companyId, BD.IDB transaction)
		{
			bool success;
			switch (BD.IDB.CurrentServer)
			{
				case BD.ServerType.SqlServer:
					success = transaction.TransactionalNonQuery($"UPDATE {TableName}{companyId} SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
					break;
				case BD.ServerType.SQLite:
					success = transaction.TransactionalNonQuery($"UPDATE {TableName}{companyId} SET Codigo = LPAD(Codigo, 9, '0')");
					break;
				default:
					success = true;
					break;
			}
			return success;
		}

		private bool InsertDefaults(string companyId, BD.IDB transaction)
		{
			// The default code is "0" padded to the profile id length, so a length of 9 gives
			// "000000000".
			return SaveValue(transaction, companyId, new string[] { "Codigo", "Descripcion" },
				new string[2] { "0".PadLeft(CodeLenghts.CodeLengths.ProfileId, '0'), "General" });
		}
		public override BD.DbGroup DatabaseGroup => BD.DbGroup.Settings;
	}
}
