/*
 * Describes the per-company table that holds one Estado flag for each employee code and terminal.
 * The constructor adds the 1.45 columns, registers InsertDefaults as the table's insert method,
 * and then adds the later groups. Codigo becomes a string key at 1.641 and is padded by
 * UpdateEmployeeCode, and Enviado exists only from 1.774 to 1.778.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
	public class EmployeeStateTable : DbTable {
		#region Constructors and initializators
		public EmployeeStateTable() {
			this.m_columns = new List<BD.DBColumn>();
			this.m_tableName = "EMPLEADOS_ESTADO";

			this.AddDefaultColumns();
			this.m_insertUpdateMethod = InsertDefaults;

			this.AddColumns1_641();

			this.AddColumns1_774();
		}

		private void AddDefaultColumns() {
			this.AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.Integer, Length = 9, Version = 1.45, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
			this.AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.Integer, Length = 3, Version = 1.45, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Boolean, Length = 1, DefaultValue = 1, Version = 1.45 });
        }

		private void AddColumns1_641() {
            this.AddColumn(new DBColumn() { Name = "Codigo", DataType = DbType.String, Length = CodeLengths.EmployeeId, Version = 1.641, IsNotNull = true, IsPrimaryKey = true, 
                SubtitutedField = "Codigo", SubtitutedTable = this.m_tableName, AfterUpdateMethod = UpdateEmployeeCode});
		}

		/// <summary>
		/// Rewrites every Codigo as a zero-padded nine-character value on SQL Server or MySQL, so 7
		/// becomes 000000007. Other servers report success and change nothing.
		/// </summary>
		private bool UpdateEmployeeCode(string companyId, IDB transaction) {
			if (IDB.CurrentServer == ServerType.SqlServer) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
			} else if (IDB.CurrentServer == ServerType.MySql) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
			} else
				return true;
		}

		/// <summary>
		/// Seeds one row for each pair of employee and terminal through a cross join, copying the
		/// employee's Estado and skipping employees whose Estado is 2. For example, three employees
		/// (one with Estado 2) and two terminals give four rows. The table names are written out
		/// and suffixed with companyId rather than taken from m_tableName.
		/// </summary>
		public bool InsertDefaults(string companyId, IDB transaction) {
			bool result = transaction.TransactionalNonQuery(string.Format("INSERT INTO EMPLEADOS_ESTADO{0} (Codigo, Estado, IdTerminal) SELECT e.Codigo, e.Estado, t.Codigo IdTerminal FROM EMPLEADOS{0} e CROSS JOIN TERMINALES{0} t WHERE e.Estado <> 2", companyId));
			return result;
		}

		private void AddColumns1_774() {
			this.AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Boolean, Length = 1, Version = 1.774, IsObsolete = true, ObsoletedInVersion = 1.778 });
		}
		#endregion

		#region DbTable Members
		public override DbGroup DatabaseGroup {
			get { return DbGroup.General; }
		}
		#endregion
	}
}
