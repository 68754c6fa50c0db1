/*
 * Describes the per-company petition comments table, one row per user, date and time, holding a
 * petition id of up to 32 characters and a memo text. It has only version 1 columns and no
 * migration step.
 */
using System;
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables {
	public class PetitionCommentsTable : DbTable {
		public PetitionCommentsTable() {
			
			m_columns = new List<DBColumn>();
			m_tableName = "PETICIONES_COMENTARIOS";
			AddDefaultColumns();
		}
		
		private void AddDefaultColumns() {
		    // The key is the three columns IdUsuario, Fecha and Hora. IdPeticion and Texto are
		    // required but not part of it.
		    base.AddColumn(new DBColumn { Name = "IdUsuario", DataType = DbType.INT, Length = 10, IsPrimaryKey = true, Version = 1 });
		    base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.STRING, Length = 8, IsPrimaryKey = true, Version = 1 });
		    base.AddColumn(new DBColumn { Name = "Hora", DataType = DbType.STRING, Length = 6, Version = 1, IsPrimaryKey = true });
		    base.AddColumn(new DBColumn { Name = "IdPeticion", DataType = DbType.STRING, Length = 32, Version = 1, IsNotNull = true });
		    base.AddColumn(new DBColumn { Name = "Texto", DataType = DbType.MEMO, Length = 255, Version = 1, IsNotNull = true });
		}
		
		public override DbGroup DatabaseGroup {
			get { return DbGroup.AUTHORIZATION_SYSTEM; }
		}
	}
}
