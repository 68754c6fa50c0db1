/*
 * Describes the per-company payroll compensation table of standard hours, which is renamed to
 * PERFILES_COMP_H_NORM at 1.48, with IdPerfil redeclared at 1.512 and at 1.661. Names go into
 * m_tableNames with their versions before any column is built, so SubtitutedTable captures the
 * renamed table. Both later IdPerfil definitions register UpdateEmployeeCode, which rewrites the
 * stored profile ids padded with zeros to CodeLengths.ProfileId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
    public class PayrollCompensationStandarHoursTable : DbTable {
        #region Constructors and initializators
        public PayrollCompensationStandarHoursTable() {
			m_tableNames = new List<DBTableName>();
			m_tableName = "PERFILES_COMPENSACION_HORAS_NORMALES";
			m_tableNames.Add(new DBTableName(m_tableName, 1.29));
			// Runs before the columns are built; moving it after them would leave SubtitutedTable
			// holding the 1.29 name.
			this.ChangeName1_48();

			this.m_columns = new List<BD.DBColumn>();
			this.AddDefaultColumns();
			this.AddColumns1_512();
			this.AddColumns1_661();
		}

        private void AddDefaultColumns() {
            // This first definition registers no AfterUpdateMethod; only the 1.512 and 1.661
            // definitions do.
            this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = 5, Version = 1.29, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.512 });
            this.AddColumn(new DBColumn() { Name = "Publico", DataType = DbType.Boolean, Length = 1, Version = 1.29, IsPrimaryKey = true });
            this.AddColumn(new DBColumn() { Name = "IdCosteConcepto", DataType = DbType.Integer, Length = 2, Version = 1.29, IsPrimaryKey = true });
        }

        private void ChangeName1_48() {
			m_tableName = "PERFILES_COMP_H_NORM";
			m_tableNames.Add(new DBTableName(m_tableName, 1.48));
		}

		private void AddColumns1_512() {
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, Version = 1.512, IsPrimaryKey = true, SubtitutedField="IdPerfil", SubtitutedTable=m_tableName, AfterUpdateMethod=UpdateEmployeeCode, IsObsolete = true, ObsoletedInVersion = 1.661 });
		}

		private void AddColumns1_661() {
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, Version = 1.661, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdPerfil", SubtitutedTable = m_tableName, 
				AfterUpdateMethod=UpdateEmployeeCode });
		}

        private bool UpdateProfileId(string companyId, IDB transaction) {
            if (IDB.CurrentServer == ServerType.SqlServer) {
                return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
            } else if (IDB.CurrentServer == ServerType.MySql) {
                return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
            } else
                return true;
        }
        #endregion

        #region Table Modified Methods
        #region Version 1.512 - 1.615 Methods

        /// <summary>
        /// Collects every IdPerfil and closes the reader, then sends one UPDATE per collected id,
        /// so no statement runs while the result set is open. Each new value is the old one
        /// left-padded with zeros: for a length of 5, 7 becomes 00007, while an id that is as long
        /// or longer is kept as it is. A failed update stops the loop and returns false.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction) {
			IDB iTransaction = transaction;
			bool bResult;
			string sTableName = this.TableName + companyId;

			List<string> aNewValues = new List<string>();
			List<string> aCriteria = new List<string>();

			iTransaction.Query("SELECT IdPerfil FROM " + sTableName, true);
			bResult = !iTransaction.HasErrors;

			while (iTransaction.Read()) {
				aCriteria.Add(iTransaction.GetString("IdPerfil"));
                aNewValues.Add(iTransaction.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'));
			}
			iTransaction.CloseReader();

			for (int i = 0; bResult && i < aCriteria.Count; i++) {
				bResult = transaction.TransactionalNonQuery(string.Format("UPDATE {0} SET IdPerfil = '{2}' WHERE IdPerfil = '{1}'", sTableName, aCriteria[i].Replace("'", "''"), aNewValues[i].Replace("'", "''")));
			}
			return bResult;
		}
		#endregion
		#endregion

		#region DbTable Members
		public override DbGroup DatabaseGroup {
			get { return DbGroup.TimeRecord; }
		}

		#endregion
	}
}
