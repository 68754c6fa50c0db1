/*
 * Declares PETICIONES, the enterprise access table of requests, keyed by a 32-character
 * IdPeticion. Version 1.1 obsoletes Tipo and Accion. Familia replaces Tipo, Clave is defined with
 * IdUsuario as its substituted field, and Accion moves to PETICIONES_LINEAS, whose own
 * after-update step reads it from here. Version 1.12 obsoletes Codigo and adds EstadoEnvio, and
 * version 1.793 adds IdCambio.
 */
using BD;
using DB;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table with petitions data
	/// </summary>
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PetitionsTable : DbTable
	{
		/// <summary>
		/// Table name
		/// </summary>
		public const string Name = "PETICIONES";

		/// <inheritdoc />
		/// <param name="software">Software in use</param>
		public PetitionsTable(SoftwareType software) : base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			// Name is public so PetitionLinesTable can build its SELECT from the table name plus
			// the company id, as in PETICIONES01 for a companyId of 01.
			m_tableName = Name;

			AddDefaultColumns();
			AddColumns1_1();
			AddColumns1_12();
			AddColumns1_793();
		}

		/// <summary>
		/// Create default columns of the table
		/// </summary>
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdPeticion",
				DataType = DbType.String,
				Length = 32,
				IsPrimaryKey = true,
				CurrentVersion = 1.0
			});
			AddColumn(new DBColumn()
			{
				Name = "IdUsuario",
				DataType = DbType.Int32,
				Length = 10,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Fecha",
				DataType = DbType.String,
				Length = 8,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Hora",
				DataType = DbType.String,
				Length = 6,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			// Tipo and Accion both become obsolete at 1.1. Familia takes Tipo's place here, and
			// Accion is read from here by PETICIONES_LINEAS.
			AddColumn(new DBColumn()
			{
				Name = "Tipo",
				DataType = DbType.Boolean,
				Length = 8,
				CurrentVersion = 1.0,
				IsNotNull = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.1
			});
			AddColumn(new DBColumn()
			{
				Name = "Accion",
				DataType = DbType.Boolean,
				Length = 2,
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
			// Codigo stays until 1.12, the same version in which EstadoEnvio is added.
			AddColumn(new DBColumn()
			{
				Name = "Codigo",
				DataType = DbType.String,
				Length = 5,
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
			// Clave is a ten-character string that takes IdUsuario as its substituted field.
			// IdUsuario itself stays defined and not null.
			AddColumn(new DBColumn()
			{
				Name = "Clave",
				DataType = DbType.String,
				Length = 10,
				CurrentVersion = 1.1,
				IsNotNull = true,
				SubtitutedField = "IdUsuario",
				SubtitutedTable = Name
			});
			// Familia is a Byte of length 3 that takes over Tipo, which is obsoleted in the same
			// version.
			AddColumn(new DBColumn()
			{
				Name = "Familia",
				DataType = DbType.Byte,
				Length = 3,
				CurrentVersion = 1.1,
				IsNotNull = true,
				SubtitutedField = "Tipo",
				SubtitutedTable = Name
			});
		}

		/// <inheritdoc />
		private void AddColumns1_12()
		{
			AddColumn(new DBColumn()
			{
				Name = "EstadoEnvio",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.12,
				IsNotNull = true
			});
		}

		/// <inheritdoc />
		private void AddColumns1_793()
        {
	        // IdCambio is not marked not null, unlike the columns added in versions 1.1 and 1.12.
	        AddColumn(new DBColumn()
	        {
		        Name = "IdCambio",
		        DataType = DbType.Int32,
		        Length = 2,
		        CurrentVersion = 1.793
	        });
        }

		/// <inheritdoc />
		public override DbGroup DatabaseGroup => DbGroup.EnterpriseAccess;
	}
}
