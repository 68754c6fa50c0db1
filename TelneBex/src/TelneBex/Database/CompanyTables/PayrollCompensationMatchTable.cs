/*
 * Describes a per-company payroll compensation table whose physical name changes at 1.49 and whose
 * IdPerfil key is redeclared at 1.512 and again at 1.661. The constructor records each name with
 * its version in m_tableNames before building any columns, so every column's SubtitutedTable holds
 * the latest name. UpdateEmployeeCode is registered on all three IdPerfil definitions and pads
 * existing ids to CodeLengths.ProfileId within the given transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
    public class PayrollCompensationMatchTable : DbTable {
        #region Constructors and initializators
        public PayrollCompensationMatchTable() {
            m_tableNames = new List<DBTableName>();
            m_tableName = "PERFILES_COMPENSACION_EQUIVALENCIA";
            m_tableNames.Add(new DBTableName(m_tableName, 1.29));
            // This must run before the column groups, because they copy m_tableName, which is
            // PERFILES_COMP_EQ after this call.
            this.ChangeName1_49();

			this.m_columns = new List<BD.DBColumn>();
			this.AddDefaultColumns();
            this.AddColumns1_512();
            this.AddColumns1_661();
		}

		private void AddDefaultColumns() {
			this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = 5, Version = 1.29, IsPrimaryKey = true, SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode, IsObsolete = true, ObsoletedInVersion = 1.512 });
            this.AddColumn(new DBColumn() { Name = "Publico", DataType = DbType.Boolean, Length = 1, Version = 1.29, IsPrimaryKey = true });
            this.AddColumn(new DBColumn() { Name = "IdCosteConceptoOrigen", DataType = DbType.Integer, Length = 2, Version = 1.29, IsPrimaryKey = true });
			this.AddColumn(new DBColumn() { Name = "IdCosteConceptoDestino", DataType = DbType.Integer, Length = 2, Version = 1.29, IsPrimaryKey = false });
			this.AddColumn(new DBColumn() { Name = "TiempoMinimo", DataType = DbType.Time, Length = 4, Version = 1.29, IsPrimaryKey = false });
        }

        private void ChangeName1_49() {
            m_tableName = "PERFILES_COMP_EQ";
            m_tableNames.Add(new DBTableName(m_tableName, 1.49));
        }

        private void AddColumns1_512() {
            this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, IsPrimaryKey = true, Version = 1.512, SubtitutedField = "IdPerfil", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode, IsObsolete = true, ObsoletedInVersion = 1.661 });
        }

        private void AddColumns1_661() {
            this.AddColumn(new DBColumn() { Name = "IdPerfil", DataType = DbType.Integer, Length = CodeLengths.ProfileId, Version = 1.661, IsNotNull = true, IsPrimaryKey = true, 
                SubtitutedField = "IdPerfil", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCode });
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
        /// Pads each profile id in two passes: it reads all the ids and closes the reader, then
        /// sends one UPDATE per id that sets the padded value where the old value matches. For a
        /// length of 5, id 42 becomes 00042, and PadLeft leaves an id that is already that long
        /// unchanged. The first failed update ends the loop and returns false, and an empty table
        /// returns whether the select succeeded.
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
				// Placeholder {2} holds the new value and {1} the old one, and both have their
				// single quotes doubled before they go into the SQL text.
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
