/*
 * Declares PETICIONES_COMENTARIOS, an enterprise access table unchanged since version 1.0. A
 * comment is keyed by IdUsuario, Fecha and Hora together, so a user can store one comment for each
 * Fecha and Hora pair. IdPeticion is a not-null 32-character string, the same width as the key of
 * PETICIONES, and Texto is a not-null memo column.
 */
using System;
using BD;
using DB;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table with petition comments data
	/// </summary>
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PetitionCommentsTable : DbTable
	{
		/// <inheritdoc />
		public PetitionCommentsTable(SoftwareType software) : base(software)
		{
			// The List type is fully qualified because this file has no using directive for
			// System.Collections.Generic.
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "PETICIONES_COMENTARIOS";

			AddDefaultColumns();
		}

		/// <summary>
		/// Create default columns of the table
		/// </summary>
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdUsuario",
				DataType = DbType.Int32,
				Length = 10,
				IsPrimaryKey = true,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Fecha",
				DataType = DbType.String,
				Length = 8,
				IsPrimaryKey = true,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "Hora",
				DataType = DbType.String,
				Length = 6,
				CurrentVersion = 1.0,
				IsPrimaryKey = true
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
				Name = "Texto",
				DataType = DbType.MemoString,
				Length = 255,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
		}

		/// <inheritdoc />
		public override DbGroup DatabaseGroup => DbGroup.EnterpriseAccess;
	}
}
