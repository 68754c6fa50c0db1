/*
 * Declares PETICIONES_CAMBIOS_ESTADO, the enterprise access table that records each change of
 * state through EstadoActual and EstadoAnterior. Up to 1.14 the key is IdUsuario, Fecha and Hora,
 * and IdLinea is a plain not-null column. At 1.14 IdLinea is redefined on the same table as part
 * of the key, and EstadoEnvio is added as a not-null flag outside the key.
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
	/// Table with petition status changes data
	/// </summary>
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PetitionStatusChangeTable : DbTable
	{
		/// <inheritdoc />
		public PetitionStatusChangeTable(SoftwareType software) : base(software)
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();

			m_tableName = "PETICIONES_CAMBIOS_ESTADO";

			AddDefaultColumns();
			AddColumns1_14();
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
				CurrentVersion = 1.0,
			});
			AddColumn(new DBColumn()
			{
				Name = "Hora",
				DataType = DbType.String,
				Length = 6,
				CurrentVersion = 1.0,
				IsPrimaryKey = true
			});
			// Obsoleted at 1.14, the version at which the keyed IdLinea below takes over.
			AddColumn(new DBColumn()
			{
				Name = "IdLinea",
				DataType = DbType.Int32,
				Length = 10,
				CurrentVersion = 1.0,
				IsNotNull = true,
				IsObsolete = true,
				ObsoletedInVersion = 1.14
			});
			AddColumn(new DBColumn()
			{
				Name = "EstadoActual",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
			AddColumn(new DBColumn()
			{
				Name = "EstadoAnterior",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0,
				IsNotNull = true
			});
		}

		/// <inheritdoc />
		private void AddColumns1_14()
		{
			// Has the same name, type and length as the obsolete IdLinea but joins the primary
			// key. From 1.14 a change is identified by IdUsuario, Fecha, Hora and IdLinea.
			AddColumn(new DBColumn()
			{
				Name = "IdLinea",
				DataType = DbType.Int32,
				Length = 10,
				CurrentVersion = 1.14,
				SubtitutedField = "IdLinea",
				SubtitutedTable = m_tableName,
				IsPrimaryKey = true
			});

			// EstadoEnvio is explicitly kept out of the key, so it does not affect row identity.
			AddColumn(new DBColumn()
			{
				Name = "EstadoEnvio",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.14,
				IsPrimaryKey = false,
				IsNotNull = true
			});
		}

		/// <inheritdoc />
		public override DbGroup DatabaseGroup => DbGroup.EnterpriseAccess;
	}
}
