/*
 * Describes the per-company table that holds one Estado flag for each event code and terminal, and
 * registers InsertDefaults to fill it.
 */
using System;
using System.Collections.Generic;
using BD;

namespace TelneBex.Database.CompanyTables {
	public class EventsStateTable : DbTable {
		#region Constructors and initializators
		public EventsStateTable() {
			this.m_columns = new List<BD.DBColumn>();
			this.m_tableName = "INCIDENCIAS_ESTADO";

			this.AddDefaultColumns();
			this.m_insertUpdateMethod = InsertDefaults;
		}

		private void AddDefaultColumns() {
			this.AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Integer, Length = 5, Version = 1.45, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.Integer, Length = 3, Version = 1.45, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Boolean, Length = 1, DefaultValue = 1, Version = 1.45 });
		}

		/// <summary>
		/// Cross joins INCIDENCIAS with TERMINALES for the company, so every event whose Estado is
		/// not 2 gets one row per terminal carrying that event's Estado. With no terminals, nothing
		/// is inserted.
		/// </summary>
		public bool InsertDefaults(string companyId, IDB transaction) {
			bool result = transaction.TransactionalNonQuery(string.Format("INSERT INTO INCIDENCIAS_ESTADO{0} (Codigo, Estado, IdTerminal) SELECT e.Codigo, e.Estado, t.Codigo IdTerminal FROM INCIDENCIAS{0} e CROSS JOIN TERMINALES{0} t WHERE e.Estado <> 2", companyId));
			return result;
		}
		#endregion

		#region DbTable Members
		public override DbGroup DatabaseGroup {
			get { return DbGroup.Packages; }
		}
		#endregion
	}
}
