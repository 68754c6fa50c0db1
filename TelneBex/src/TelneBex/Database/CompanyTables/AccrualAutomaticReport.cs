/*
 * Declares the ACUMULADORES_CONFIGURACION table schema in the Companies group, with all seven
 * columns present since version 1.00.
 */
using System;

using BD;

namespace TelneBex.Database.CompanyTables
{
	public class AccrualAutomaticReport : DbTable
	{
		public AccrualAutomaticReport()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "ACUMULADORES_CONFIGURACION";
			
			AddDefaultColumns();
		}
		
		private void AddDefaultColumns()
		{
			// The primary key is composite, made of the five-character IdEmpleadoGeneraAviso and
			// the integer Periodo, so there is one row per pair of those values.
			AddColumn(new DBColumn() {Name = "IdEmpleadoGeneraAviso", DataType = DbType.Character, Length = 5, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn() {Name = "Periodo", DataType = DbType.Integer, Length = 3, Version = 1.00, IsPrimaryKey = true});
			// IdEmpleadoRecibeAviso is not part of the key, so many rows may share the same value.
			AddColumn(new DBColumn() {Name = "IdEmpleadoRecibeAviso", DataType = DbType.Character, Length = 5, Version = 1.00});
			AddColumn(new DBColumn() {Name = "AvisoMensual", DataType = DbType.Integer, Length = 3, Version = 1.00});
			AddColumn(new DBColumn() {Name = "AvisoSemanal", DataType = DbType.Integer, Length = 3, Version = 1.00});
			AddColumn(new DBColumn() {Name = "AvisoAutomatico", DataType = DbType.Boolean, Length = 1, Version = 1.00});
			AddColumn(new DBColumn() {Name = "MomentoEnvio", DataType = DbType.Character, Length = 4, Version = 1.00});
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.Companies; }
		}
	}
}
