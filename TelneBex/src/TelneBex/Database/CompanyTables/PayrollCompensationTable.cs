/*
 * Declares the per-company PERFILES_COMPENSACION table as a list of versioned column definitions,
 * registered in order through AddColumn. IdPerfil is declared three times: the 1.29 key of width
 * 5, a 1.541 key of width CodeLengths.ProfileId, and the 1.661 key that is also not null. Each
 * earlier definition is marked obsolete at the Version of the next one. Both later definitions
 * name IdPerfil in this same table as the field they substitute and hook UpdateEmployeeCode, which
 * zero-pads the stored codes inside the upgrade transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
	public class PayrollCompensationTable : DbTable {
		#region Constructors and initializators
		/// <summary>
		/// The column list is created first, and the three Add steps then run from the oldest
		/// version to the newest.
		/// </summary>
		public PayrollCompensationTable() {
			this.m_columns = new List<BD.DBColumn>();
			// The table name is set before the Add steps because the later IdPerfil definitions
			// copy m_tableName into SubtitutedTable.
			this.m_tableName = "PERFILES_COMPENSACION";

			this.AddDefaultColumns();
			this.AddColumns1_512();
			this.AddColumns1_661();
		}

		private void AddDefaultColumns() {
			// Obsoleted at 1.541, matching the Version of the column added in AddColumns1_512, not
			// at 1.512.
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = 5, Version = 1.29, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.541 });
			// Publico is a primary key column in every version, next to whichever IdPerfil
			// definition is current.
			this.AddColumn(new DBColumn() { Name = "Publico", DataType = DbType.Boolean, Length = 1, Version = 1.29, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "Periodo", DataType = DbType.Boolean, Length = 1, Version = 1.29 });
			this.AddColumn(new DBColumn() { Name = "TipoCompensacion", DataType = DbType.Boolean, Length = 1, Version = 1.29 });
			this.AddColumn(new DBColumn() { Name = "MinimoHoras", DataType = DbType.Integer, Length = 8, Version = 1.29 });
		}

		private void AddColumns1_512() {
			// Declared at 1.541 despite the method name; replaced at 1.661.
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, Version = 1.541, SubtitutedField = "IdPerfil", IsPrimaryKey = true, SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode, IsObsolete = true, ObsoletedInVersion = 1.661 });
		}

		private void AddColumns1_661() {
			// Pads existing values again after the copy.
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, Version = 1.661, IsPrimaryKey = true, IsNotNull = true, SubtitutedField="IdPerfil", SubtitutedTable=this.m_tableName, AfterUpdateMethod=UpdateEmployeeCode});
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
		/// Works on the table named TableName followed by companyId. Each stored code is rewritten
		/// left-padded to CodeLengths.ProfileId characters; with a width of 6, "42" is saved as
		/// "000042". It returns false if the SELECT reported errors or any UPDATE failed.
		/// </summary>
		private bool UpdateEmployeeCode(string companyId, IDB transaction) {
			IDB iTransaction = transaction;
			bool bResult;
			string sTableName = this.TableName + companyId;

			List<string> aNewValues = new List<string>();
			List<string> aCriteria = new List<string>();

			// Collects old codes first and closes the reader before any UPDATE runs.
			iTransaction.Query("SELECT IdPerfil FROM " + sTableName, true);
			// An error on the SELECT leaves bResult false, so the loop below runs no UPDATE at
			// all.
			bResult = !iTransaction.HasErrors;

			while (iTransaction.Read()) {
				aCriteria.Add(iTransaction.GetString("IdPerfil"));
				// The value is left-padded with zeros up to ProfileId characters; longer values
				// are kept as they are.
				aNewValues.Add(iTransaction.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'));
			}
			iTransaction.CloseReader();

			// Any failure ends the loop and is returned; later rows stay unchanged.
			for (int i = 0; bResult && i < aCriteria.Count; i++) {
				// Rows are matched by their old value. When two rows share a code, the first
				// UPDATE sets both of them and the repeat matches no rows. A code already at full
				// width is written back unchanged.
				bResult = transaction.TransactionalNonQuery(string.Format("UPDATE {0} SET IdPerfil = '{2}' WHERE IdPerfil = '{1}'", sTableName, aCriteria[i].Replace("'", "''"), aNewValues[i].Replace("'", "''")));
			}
			return bResult;
		}
		#endregion
		#endregion

		#region DbTable Members
		/// <summary>
		/// Puts this table in the TimeRecord group.
		/// </summary>
		public override DbGroup DatabaseGroup {
			get { return DbGroup.TimeRecord; }
		}

		#endregion
	}
}
