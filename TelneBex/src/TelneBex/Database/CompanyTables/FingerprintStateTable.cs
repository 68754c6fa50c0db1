/*
 * Describes the per-company table keyed by employee, terminal, fingerprint number and, from 1.775,
 * Algoritmo, with an Estado flag for each key. Column groups are added in version order. The
 * IdEmpleado key is redeclared with a CodeLengths.EmployeeId length at 1.711, when the first
 * definition becomes obsolete, and UpdateEmployeeCode then zero-pads the stored ids.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
	public class FingerprintStateTable : DbTable {
		#region Constructors and initializators
		public FingerprintStateTable() {
			this.m_columns = new List<BD.DBColumn>();
			this.m_tableName = "HUELLAS_ESTADO";

			this.AddDefaultColumns();

			this.AddColumns1_671();

			this.AddColumns1_774();

			this.AddColumns1_775();
		}

		private void AddDefaultColumns() {
            this.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Integer, Length = 5, Version = 1.57, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.711});
            this.AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.Integer, Length = 3, Version = 1.57, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "IdHuella", DataType = DbType.Integer, Length = 3, Version = 1.57, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "Estado", DataType = DbType.Boolean, Length = 1, DefaultValue = 1, Version = 1.59 });
		}

        private void AddColumns1_671() {
            this.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Integer, Length = CodeLengths.EmployeeId, Version = 1.711, IsNotNull = true, IsPrimaryKey = true, 
                SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, AfterUpdateMethod = UpdateEmployeeCode});
        }

        /// <summary>
        /// Pads IdEmpleado to nine characters with leading zeros, using STR and REPLACE on SQL
        /// Server or LPAD on MySQL, so 315 becomes 000000315. Any other server returns true and
        /// changes nothing.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction) {
			if (IDB.CurrentServer == ServerType.SqlServer) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
			} else if (IDB.CurrentServer == ServerType.MySql) {
				return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
			} else
				return true;
		}

        private void AddColumns1_774() {
            this.AddColumn(new DBColumn() { Name = "Enviado", DataType = DbType.Boolean, Length = 1, Version = 1.774, IsObsolete = true, ObsoletedInVersion = 1.778 });
        }

        private void AddColumns1_775() {
            // Because Algoritmo joins the primary key, the same employee, terminal and fingerprint
            // can appear once for each algorithm value.
            this.AddColumn(new DBColumn() { Name = "Algoritmo", DataType = DbType.EnumValue, DefaultValue = 9, Length = 2, IsPrimaryKey = true, IsNotNull = true, Version = 1.775 });
        }
        #endregion

        #region DbTable Members
        public override DbGroup DatabaseGroup {
			get { return DbGroup.General; }
		}
		#endregion
	}
}
