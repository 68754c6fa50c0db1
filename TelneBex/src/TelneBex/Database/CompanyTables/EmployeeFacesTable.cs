/*
 * Describes the per-company employee face table. Its IdEmpleado key is redeclared at 1.641 with a
 * CodeLengths.EmployeeId length, and the 1.42 definition is marked obsolete at that version. The
 * new definition registers UpdateEmployeeCode, which zero-pads existing ids to nine characters in
 * the company's table.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
	public class EmployeeFacesTable : DbTable {
		#region Constructors and initializators
		public EmployeeFacesTable() {
			this.m_columns = new List<BD.DBColumn>();
			this.m_tableName = "EMPLEADOS_CARAS";

			this.AddDefaultColumns();
			this.AddColumns1_641();
		}

		private void AddDefaultColumns() {
			this.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Integer, Length = CodeLengths.EmployeeId, Version = 1.42, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
			this.AddColumn(new DBColumn() { Name = "Cara", DataType = DbType.Binary, Length = 2, Version = 1.42 });
		}

		private void AddColumns1_641() {
			this.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Integer, Length = CodeLengths.EmployeeId, Version = 1.641, IsNotNull = true, IsPrimaryKey = true,
                SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, AfterUpdateMethod = UpdateEmployeeCode});
		}

        /// <summary>
        /// Uses the same padding as the other tables: STR plus REPLACE on SQL Server and LPAD on
        /// MySQL, so 42 becomes 000000042. Other server types return true and leave the data
        /// untouched.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction) {
			if (IDB.CurrentServer == ServerType.SqlServer) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
			} else if (IDB.CurrentServer == ServerType.MySql) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
			} else
				return true;
		}
		#endregion

		#region DbTable Members
		public override DbGroup DatabaseGroup {
			get { return DbGroup.General; }
		}
		#endregion

	}
}
