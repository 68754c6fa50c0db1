/*
 * Declares the ACUMULADORES_CONFIGURACION table schema. The constructor creates an empty column
 * list, sets the name and registers seven columns, all at version 1, and the table is grouped
 * under DbGroup.Latenesses.
 */
using System.Collections.Generic;
using Shared.Common;
using BD;

namespace Database.Enterprise.Company
{
	public class AccrualAutomaticReport : DbTable
	{
		public AccrualAutomaticReport(SoftwareType software) : base(software)
		{
			m_columns = new List<DBColumn>();
			m_tableName = "ACUMULADORES_CONFIGURACION";

			AddDefaultColumns();
		}

        private void AddDefaultColumns()
        {
            // The composite key is IdEmpleadoGeneraAviso plus Periodo, so each pair has at most
            // one configuration row. IdEmpleadoRecibeAviso is not part of the key.
            AddColumn(new DBColumn() { Name = "IdEmpleadoGeneraAviso", DataType = DbType.Text, Length = 5, CurrentVersion = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "Periodo", DataType = DbType.Numeric, Length = 3, CurrentVersion = 1, IsPrimaryKey = true });
            AddColumn(new DBColumn() { Name = "IdEmpleadoRecibeAviso", DataType = DbType.Text, Length = 5, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "AvisoMensual", DataType = DbType.Numeric, Length = 3, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "AvisoSemanal", DataType = DbType.Numeric, Length = 3, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "AvisoAutomatico", DataType = DbType.Bit, Length = 1, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "MomentoEnvio", DataType = DbType.Text, Length = 4, CurrentVersion = 1 });
        }

        public override DbGroup DatabaseGroup => DbGroup.Latenesses;
    }
}
