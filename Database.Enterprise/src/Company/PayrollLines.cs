/*
 * Describes the COSTES_LINEAS table of the company group. It is keyed by IdCoste, Desde and
 * IdCosteConcepto, and also holds Hasta, TipoPrecio and a seven-character Precio string. IdCoste
 * widens from two to four characters at 1.551. The new definition names this table as its
 * substituted table and runs UpdateToColumn1_55, which left-pads every stored IdCoste with zeros
 * to four characters.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class PayrollLines : DbTable
	{
		public PayrollLines(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();

			m_tableName = "COSTES_LINEAS";

			AddDefaultColumns();
			AddColumn1_55();
		}

		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdCoste",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1,
				IsPrimaryKey = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.551
			});

			// Desde is part of the key but Hasta is not, so two lines with the same IdCoste and
			// IdCosteConcepto must differ in Desde.
			AddColumn(new DBColumn()
			{
				Name = "Desde",
				DataType = DbType.String,
				Length = 4,
				CurrentVersion = 1,
				IsPrimaryKey = true
			});

			AddColumn(new DBColumn()
			{
				Name = "Hasta",
				DataType = DbType.String,
				Length = 4,
				CurrentVersion = 1
			});

			AddColumn(new DBColumn()
			{
				Name = "IdCosteConcepto",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1,
				IsPrimaryKey = true
			});

			AddColumn(new DBColumn()
			{
				Name = "TipoPrecio",
				DataType = DbType.Boolean,
				Length = 2,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "Precio",
				DataType = DbType.String,
				Length = 7,
				CurrentVersion = 1.0
			});
		}

		private void AddColumn1_55()
		{
			// Four characters wide, the same width as the 1.58 Codigo of COSTES, and not null from
			// 1.551.
			AddColumn(new DBColumn()
			{
				Name = "IdCoste",
				DataType = DbType.String,
				Length = 4,
				CurrentVersion = 1.551,
				IsPrimaryKey = true,
				IsNotNull = true,
				SubtitutedField = "IdCoste",
				SubtitutedTable = m_tableName,
				AfterUpdateMethod = UpdateToColumn1_55
			});
		}

		/// <summary>
		/// Collects all IdCoste values and closes the reader. It then saves each padded value
		/// against the row that holds the old one. The first failed save stops the loop and the
		/// method returns false. '12' becomes '0012', and longer values are not truncated by
		/// PadLeft.
		/// </summary>
		private bool UpdateToColumn1_55(double version, string companyId, IDB transaction)
		{
			string[] fields = { "IdCoste" };
			string whereFormat = "IdCoste = '{0}'";
			List<string> oldCodes = new List<string>();

			IDB auxTransaction = transaction;
			auxTransaction.Query($"SELECT IdCoste FROM " + m_tableName + companyId, true);
			while (auxTransaction.Read())
				oldCodes.Add(auxTransaction.GetString("IdCoste"));
			auxTransaction.CloseReader();

			// The error flag is checked after the reader is closed, and a read error returns false
			// without any save.
			bool OK = !auxTransaction.HasErrors;

			for (int i = 0; OK && i < oldCodes.Count; i++)
			{
				string[] values = { oldCodes[i].PadLeft(4, '0') };
				OK = transaction.TransactionSave(m_tableName + companyId, fields, values, string.Format(whereFormat, oldCodes[i].Replace("'", "''")), false);
			}
			return OK;
		}

		public override DbGroup DatabaseGroup => DbGroup.Company;
	}
}
