/*
 * Declares the ZONAS table schema for the General database group: a two-character Codigo primary
 * key and a 130-character Descripcion, both present since version 1.00.
 */
using System;

using BD;

namespace TelneBex
{
	public class AccessZones : DbTable
	{
		public AccessZones()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "ZONAS";
			
			AddDefaultColumns();
		}
		
		private void AddDefaultColumns()
		{
			AddColumn(new DBColumn() {Name = "Codigo", DataType = DbType.Character, Length = 2, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn() {Name = "Descripcion", DataType = DbType.Character, Length = 130, Version = 1.00});
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.General; }
		}
	}
}
