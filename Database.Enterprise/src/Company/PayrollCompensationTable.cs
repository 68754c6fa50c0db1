/*
 * Defines PERFILES_COMPENSACION, the per-profile compensation settings table of the payroll group.
 * Besides the flag columns and MinimoHoras, the IdPerfil key is defined three times. It is five
 * characters from 1.29 to 1.541, CodeLengths.ProfileId characters from 1.541 to 1.661, and not
 * null from 1.661 on. The two newer definitions name UpdateEmployeeCode as their after-update
 * step, which rewrites each stored id left-padded with zeros.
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
	/// Table with the compensation settings of each profile
	/// </summary>	
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PayrollCompensationTable : DbTable
	{
		/// <inheritdoc />
		public PayrollCompensationTable(SoftwareType software) : base(software)
		{
			// The list is created before the AddColumn calls. The table name is set before the
			// column methods copy it into SubtitutedTable.
			m_columns = new List<DBColumn>();

			m_tableName = "PERFILES_COMPENSACION";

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
				IsObsolete = true,
				ObsoletedInVersion = 1.541
			});
			// Publico forms the composite primary key together with IdPerfil.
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
				Name = "Periodo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.29
			});
			AddColumn(new DBColumn()
			{
				Name = "TipoCompensacion",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.29
			});
			// MinimoHoras is held as an eight-character string, not as a number.
			AddColumn(new DBColumn()
			{
				Name = "MinimoHoras",
				DataType = DbType.String,
				Length = 8,
				CurrentVersion = 1.29
			});
		}

		/// <inheritdoc />
		private void AddColumns1_512()
        {
            // Takes effect at 1.541, the same version at which the five-character definition
            // becomes obsolete, so the two version ranges meet without overlap.
            AddColumn(new DBColumn()
            {
                Name = "IdPerfil",
                DataType = DbType.String,
                Length = CodeLengths.ProfileId,
                CurrentVersion = 1.541,
                SubtitutedField = "IdPerfil",
                IsPrimaryKey = true,
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode,
                IsObsolete = true,
                ObsoletedInVersion = 1.661
            });
        }

		/// <inheritdoc />
		private void AddColumns1_661()
		{
			// From 1.661 IdPerfil is also not null, and the padding step runs again after this
			// change.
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
		/// Works in two passes. First it reads all ids and computes their padded forms, then it
		/// updates each row by its old id. Index i of oldEmployeeCodes and employeeCodes always
		/// refers to the same row. If ProfileId were 6, '42' would become '000042', and the UPDATE
		/// would match WHERE IdPerfil = '42'.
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
			// A failed SELECT leaves OK false, so no update runs and false is returned.
			OK = !transaction.HasErrors;
			while (transaction.Read())
			{
				oldEmployeeCodes.Add(transaction.GetString("IdPerfil"));
				employeeCodes.Add(transaction.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'));
			}

			transaction.CloseReader();
			// The loop ends at the first failed update. Quotes are doubled in both literals so
			// they stay inside the SQL strings.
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
