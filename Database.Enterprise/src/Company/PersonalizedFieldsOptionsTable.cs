/*
 * Declares the CAMPOS_PERS_OPCIONES table of the payroll group, whose columns all appear at
 * version 1.789. A row is identified by IdCampo and Valor together, so one field can list many
 * values but each value only once. Nombre holds up to 255 characters.
 */
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Table for managing personalized options values
	/// </summary>	
	public class PersonalizedFieldsOptionsTable : DbTable
	{
		/// <inheritdoc />
		public PersonalizedFieldsOptionsTable(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();

			m_tableName = "CAMPOS_PERS_OPCIONES";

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
			AddColumn(new DBColumn()
			{
				Name = "Valor",
				DataType = DbType.String,
				Length = 255,
				CurrentVersion = 1.789,
				IsNotNull = true,
				IsPrimaryKey = true
			});
			AddColumn(new DBColumn()
			{
				Name = "Nombre",
				DataType = DbType.String,
				Length = 255,
				CurrentVersion = 1.789,
			});
			// Rows saved without an explicit Norder get the default of 0.
			AddColumn(new DBColumn()
			{
				Name = "Norder",
				DataType = DbType.Int16,
				CurrentVersion = 1.789,
				DefaultValue = 0
			});
		}

		/// <summary>
		/// The group of the database where this table should reside
		/// </summary>
		public override DbGroup DatabaseGroup => DbGroup.Payroll;
	}
}
