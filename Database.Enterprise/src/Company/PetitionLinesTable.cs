/*
 * Declares PETICIONES_LINEAS, the enterprise access table of request lines, with short name
 * PET_LIN and an auto-increment Indice key. Version 1.1 replaces Tipo with SubFamilia and adds
 * Accion, which names the Accion column of PETICIONES as its substituted field. After Accion is
 * added, TransferActionToPetitionLine copies each request's Accion onto all of its lines. Version
 * 1.12 widens Valor from an eight-character string to a 2000-character memo.
 */
using System;
using BD;
using DB;
using CommonData.CodeLenghts;
using Database.Enterprise.Company;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table with petition lines data
	/// </summary>
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PetitionLinesTable : DbTable
	{
		/// <summary>
		/// Table name
		/// </summary>
		public const string Name = "PETICIONES_LINEAS";

		/// <inheritdoc />
		/// <param name="software">Software in use</param>
		public PetitionLinesTable(SoftwareType software) : base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			// Name is a public constant, so other classes can use the table name without an
			// instance.
			m_tableName = Name;
			m_ShortTableName = "PET_LIN";

			AddDefaultColumns();
			AddColumns1_1();
			AddColumns1_12();
		}

		/// <summary>
		/// Create default columns of the table
		/// </summary>
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "Indice",
				DataType = DbType.AutoIncrement,
				Length = 10,
				IsPrimaryKey = true,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "IdPeticion",
				DataType = DbType.String,
				Length = 32,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Tipo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0,
				IsNotNull = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.1
			});
			AddColumn(new DBColumn()
			{
				Name = "Estado",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Valor",
				DataType = DbType.String,
				Length = 8,
				CurrentVersion = 1.0,
				IsNotNull = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.12
			});
		}

		/// <summary>
		/// Add columns of version 1.1
		/// </summary>
		private void AddColumns1_1()
		{
			// SubFamilia names Tipo of this table as its substituted field, and Tipo is obsoleted
			// in the same version 1.1.
			AddColumn(new DBColumn()
			{
				Name = "SubFamilia",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.1,
				IsNotNull = true,
				SubtitutedField = "Tipo",
				SubtitutedTable = Name,
			});
			// SubtitutedTable points at PETICIONES rather than this table. PETICIONES drops its
			// own Accion at the same version 1.1, and the after-update step copies the values
			// across.
			AddColumn(new DBColumn()
			{
				Name = "Accion",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.1,
				IsNotNull = true,
				SubtitutedField = "Accion",
				SubtitutedTable = "PETICIONES",
				AfterUpdateMethod = TransferActionToPetitionLine
			});
		}

		/// <summary>
		/// Add columns of version 1.12
		/// </summary>
		private void AddColumns1_12()
		{
			AddColumn(new DBColumn()
			{
				Name = "Valor",
				DataType = DbType.MemoString,
				Length = 2000,
				CurrentVersion = 1.12,
				IsNotNull = true,
				SubtitutedField = "Valor",
				SubtitutedTable = Name
			});
		}

		/// <summary>
		/// Reads IdPeticion and Accion from PETICIONES for the company through a separate IDB
		/// obtained from IDB.Create. For each row, it saves Accion as a number string on every line
		/// with that IdPeticion, through transaction. It stops at the first failed save and returns
		/// false if the SELECT or any save fails.
		/// </summary>
		private bool TransferActionToPetitionLine(double version, string companyId, IDB transaction)
		{
			IDB db = IDB.Create();
			db.Query($"SELECT IdPeticion, Accion FROM {Database.Enterprise.Company.PetitionsTable.Name}{companyId}");
			bool OK = !db.HasErrors;

			// Read runs before OK is tested, so after a failure one more row is read but not
			// saved.
			while (db.Read() && OK)
				OK = transaction.TransactionSave(
					m_tableName + companyId,
					new string[] { "Accion" },
					new string[] { db.GetInt("Accion").ToString() },
					"IdPeticion = '" + db.GetString("IdPeticion")?.Replace("'", "''") + "'",
					false);

			// The separate reader is closed only after the loop finishes.
			db.CloseReader();
			return OK;
		}

		/// <inheritdoc />
		public override DbGroup DatabaseGroup => DbGroup.EnterpriseAccess;
	}
}
