/*
 * Declares the CAMPOS_PERS_VALORES table of the payroll group, created at version 1.789 with no
 * later changes. Each row stores one Valor for a pair of IdCampo and IdTabla, which together form
 * the primary key. This means a field holds at most one value per IdTabla.
 */
using System.Collections.Generic;
using BD;
using DB;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table for managing personalized fields values
	/// </summary>	
	[TableConfiguration(SoftwareType.BioStar, "archivo")]
	public class PersonalizedFieldsValuesTable : DbTable
	{
		/// <inheritdoc />
		public PersonalizedFieldsValuesTable(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();

			m_tableName = "CAMPOS_PERS_VALORES";

			AddDefaultColumns();
		}

		/// <inheritdoc />
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn()
			{
				Name = "IdCampo",
				DataType = DbType.Int32,
				CurrentVersion = 1.789,
				IsNotNull = true,
				IsPrimaryKey = true
			});
			// IdTabla is a string of up to 255 characters, not an integer like IdCampo.
			AddColumn(new DBColumn()
			{
				Name = "IdTabla",
				DataType = DbType.String,
				Length = 255,
				CurrentVersion = 1.789,
				IsNotNull = true,
				IsPrimaryKey = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Valor",
				DataType = DbType.String,
				Length = 255,
				CurrentVersion = 1.789,
			});
		}

		/// <summary>
		/// The group of the database where this table should reside
		/// </summary>
		public override DbGroup DatabaseGroup => DbGroup.Payroll;
	}
}
