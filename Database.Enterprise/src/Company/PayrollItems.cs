/*
 * Declares the COSTES_CONCEPTOS table of the company group. It has a two-character Codigo key, a
 * description, and pairs of a flag column and an Int16 time column. All columns date from version
 * 1.0 and none is migrated, so the constructor only sets the name and adds them.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	public class PayrollItems : DbTable
	{
		public PayrollItems(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();

			m_tableName = "COSTES_CONCEPTOS";

			AddDefaultColumns();
		}

		private void AddDefaultColumns()
		{
			// Codigo stays two characters long, the same width as the IdCosteConcepto columns in
			// COSTES_LINEAS and PERFILES_COMP_H_NORM.
			AddColumn(new DBColumn()
			{
				Name = "Codigo",
				DataType = DbType.String,
				Length = 2,
				CurrentVersion = 1.0,
				IsPrimaryKey = true
			});

			AddColumn(new DBColumn()
			{
				Name = "Descripcion",
				DataType = DbType.String,
				Length = 30,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "TiempoReal",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});

			// Each Int16 time column is added right after a flag column: Tiempo after TiempoReal,
			// TiempoAccion after Accion, and TiempoMinimo after Minimo.
			AddColumn(new DBColumn()
			{
				Name = "Tiempo",
				DataType = DbType.Int16,
				Length = 4,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "Accion",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "TiempoAccion",
				DataType = DbType.Int16,
				Length = 4,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "Minimo",
				DataType = DbType.Boolean,
				Length = 1,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "TiempoMinimo",
				DataType = DbType.Int16,
				Length = 4,
				CurrentVersion = 1.0
			});

			AddColumn(new DBColumn()
			{
				Name = "Peso",
				DataType = DbType.Boolean,
				Length = 4,
				CurrentVersion = 1.0
			});
		}

		public override DbGroup DatabaseGroup => DbGroup.Company;
	}
}
