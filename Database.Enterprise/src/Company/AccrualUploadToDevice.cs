/*
 * Declares the ACUMULADORES_TERMINAL table schema with two columns, both in the primary key and
 * both introduced at version 0.99. A row is therefore one IdAcumulador and Periodo pair, grouped
 * under DbGroup.LaborRules.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using BD;

namespace Database.Enterprise.Company
{
	public class AccrualUploadToDevice : DbTable
	{
		public AccrualUploadToDevice(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();
			m_tableName = "ACUMULADORES_TERMINAL";

			AddDefaultColumns();
		}

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.Text, Length = 4, CurrentVersion = 0.99, IsPrimaryKey = true});
            AddColumn(new DBColumn() { Name = "Periodo", DataType = DbType.Byte, Length = 2, CurrentVersion = 0.99, IsPrimaryKey = true});
        }

        public override DbGroup DatabaseGroup => DbGroup.LaborRules;
    }
}
