/*
 * Defines the per-profile standard-hours cost concept table of the payroll group, tracking its
 * name history and the widening of its IdPerfil key. The table is first named at 1.29 and renamed
 * at 1.48. IdPerfil is redefined at 1.512 and again at 1.661. Each IdPerfil definition names
 * UpdateEmployeeCode as its after-update step, which pads every stored profile id with zeros to
 * CodeLengths.ProfileId characters. The constructor renames the table before building the columns,
 * so every column's SubtitutedTable holds the 1.48 name.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table with the standard hours cost concepts of each compensation profile
	/// </summary>	
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PayrollCompensationStandarHoursTable : DbTable
	{
		/// <inheritdoc />
		public PayrollCompensationStandarHoursTable(SoftwareType software) : base(software)
		{
			// The name list must exist before the first Add. Each entry pairs a name with the
			// version from which it applies.
			m_tableNames = new List<DBTableName>();

			m_tableName = "PERFILES_COMPENSACION_HORAS_NORMALES";
			m_tableNames.Add(new DBTableName(m_tableName, 1.29, IsSystemTable, DatabaseGroup));
			// Runs before AddDefaultColumns, so m_tableName already holds the short name when the
			// columns copy it.
			ChangeName1_48();

			m_columns = new List<DBColumn>();
			AddDefaultColumns();

			AddColumns1_512();
			AddColumns1_661();
		}

		/// <inheritdoc />
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdPerfil",
				DataType = DbType.String,
				Length = 5,
				CurrentVersion = 1.29,
				IsPrimaryKey = true,
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCode,
				IsObsolete = true,
				ObsoletedInVersion = 1.512
			});
			// Publico and IdCosteConcepto form the composite primary key together with IdPerfil.
			AddColumn(new DBColumn()
			{
				Name = "Publico",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.29,
				IsPrimaryKey = true
			});
			AddColumn(new DBColumn()
			{
				Name = "IdCosteConcepto",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1.29,
				IsPrimaryKey = true
			});
		}

		/// <inheritdoc />
		private void ChangeName1_48()
		{
			m_tableName = "PERFILES_COMP_H_NORM";
			m_tableNames.Add(new DBTableName(m_tableName, 1.48, IsSystemTable, DatabaseGroup));
		}

		/// <inheritdoc />
		private void AddColumns1_512()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdPerfil",
				DataType = DbType.String,
				Length = CodeLengths.ProfileId,
				CurrentVersion = 1.512,
				IsPrimaryKey = true,
				SubtitutedField = "IdPerfil",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCode,
				IsObsolete = true,
				ObsoletedInVersion = 1.661
			});
		}

		/// <inheritdoc />
		private void AddColumns1_661()
		{
			// The latest IdPerfil definition has the same length as the 1.512 one but is not null.
			// UpdateEmployeeCode pads the ids again after this change.
			AddColumn(new DBColumn()
			{
				Name = "IdPerfil",
				DataType = DbType.String,
				Length = CodeLengths.ProfileId,
				CurrentVersion = 1.661,
				IsPrimaryKey = true,
				IsNotNull = true,
				SubtitutedField = "IdPerfil",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateEmployeeCode
			});
		}

		/// <inheritdoc />
		/// <param name="companyId">Company Id</param>
		/// <param name="transaction">Transaction</param>
		private bool UpdateProfileId(string companyId, IDB transaction)
		{
			switch (IDB.CurrentServer)
			{
				case ServerType.SqlServer:
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
				case ServerType.MySql:
					return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
			}
			return true;
		}

		/// <summary>
		/// Reads every IdPerfil and keeps the raw and padded values in parallel lists, so index i
		/// of both lists refers to the same row. It then updates each row whose key equals the raw
		/// value, stopping at the first failure. If ProfileId were 6, '42' would become '000042'.
		/// An id that is already that long is written back unchanged.
		/// </summary>
		private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
		{
			bool OK;
			string table = TableName + companyId;
			List<string> employeeCodes = new List<string>();
			List<string> oldEmployeeCodes = new List<string>();

			transaction.Query(
				$"SELECT IdPerfil FROM {table}",
				true);
			// A failed SELECT sets OK to false, which skips the update loop entirely.
			OK = !transaction.HasErrors;
			while (transaction.Read())
			{
				oldEmployeeCodes.Add(transaction.GetString("IdPerfil"));
				employeeCodes.Add(transaction.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'));
			}

			// The reader is closed before the updates are sent through the same transaction
			// object.
			transaction.CloseReader();
			for (int i = 0; OK && i < oldEmployeeCodes.Count; i++)
				OK = transaction.TransactionalNonQuery($"UPDATE {table} SET IdPerfil = '{employeeCodes[i].Replace("'", "''")}' WHERE IdPerfil = '{oldEmployeeCodes[i].Replace("'", "''")}'");

			return OK;
		}

		/// <summary>
		/// The group of the database where this table should reside
		/// </summary>
		public override DbGroup DatabaseGroup => DbGroup.Payroll;
	}
}
