/*
 * Describes the COSTES table of the company group as a list of versioned columns, and migrates its
 * key. The key column Codigo has a two-character definition up to version 1.58 and a
 * four-character, not-null definition from 1.58 on. When the schema reaches the newer definition,
 * UpdateToColumn1_58 reads every stored code and rewrites it left-padded with zeros. The
 * constructor adds the original definitions first and the 1.58 one after them.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using BD;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class Payroll : DbTable
	{
		public Payroll(SoftwareType software) : base(software)
		{
			// The column list is created before the AddColumn calls below. The table name is set
			// before AddColumn1_58, which copies it into SubtitutedTable.
			m_columns = new List<DBColumn>();

			m_tableName = "COSTES";

			AddDefaultColumns();
			AddColumn1_58();
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "Codigo",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1,
				IsPrimaryKey = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.58
			});

			AddColumn(new DBColumn()
			{
				Name = "Descripcion",
				DataType = DbType.String,
				Length = 30,
				CurrentVersion = 1
			});

			AddColumn(new DBColumn()
			{
				Name = "Redondeo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "Metodo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});
		}

		private void AddColumn1_58()
		{
			AddColumn(new DBColumn()
			{
				Name = "Codigo",
				DataType = DbType.String,
				Length = 4,
				CurrentVersion = 1.58,
				IsPrimaryKey = true,
				IsNotNull = true,
				SubtitutedField = "Codigo",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateToColumn1_58
			});
		}

		/// <summary>
		/// Reads all codes and closes the reader, then saves each row separately, stopping at the
		/// first failed save. Returns false on a read error or a failed save. PadLeft never
		/// truncates, so '7' becomes '0007' and a code already four characters long is saved
		/// unchanged.
		/// </summary>
		private bool UpdateToColumn1_58(double version, string companyId, IDB transaction)
		{
			string[] fields = { "Codigo" };
			string whereFormat = "Codigo = '{0}'";
			List<string> oldCodes = new List<string>();

			IDB auxTransaction = transaction;
			auxTransaction.Query($"SELECT Codigo FROM " + m_tableName + companyId, true);
			while (auxTransaction.Read())
				oldCodes.Add(auxTransaction.GetString("Codigo"));
			auxTransaction.CloseReader();

			bool OK = !auxTransaction.HasErrors;

			for (int i = 0; OK && i < oldCodes.Count; i++)
			{
				string[] values = { oldCodes[i].PadLeft(4, '0') };
				// Single quotes in the old code are doubled so it fits inside the quoted WHERE
				// literal: A'B is matched as 'A''B'.
				OK = transaction.TransactionSave(m_tableName + companyId, fields, values, string.Format(whereFormat, oldCodes[i].Replace("'", "''")), false);
			}
			return OK;
		}

		public override DbGroup DatabaseGroup => DbGroup.Company;
	}
}
