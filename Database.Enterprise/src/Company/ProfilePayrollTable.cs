/*
 * Declares the versioned column set of the company table PERFILES_COSTES for the ENTERPRISE
 * software. The constructor names the table, adds the original columns, then adds two replacements
 * in version order: a 4-character IdCoste at 1.55 and an IdPerfil sized by CodeLengths.ProfileId.
 * Each replacement uses a name already registered as an obsolete column, lists that name in
 * SubtitutedField, and carries an AfterUpdateMethod. Those methods rewrite the stored codes to the
 * new width through the transaction they receive and return false when a step fails.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilePayrollTable : DbTable {
        public ProfilePayrollTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_COSTES";
            m_ShortTableName = "PERF_COST";

            // Columns
            AddDefaultColumns();
            // The version groups are added oldest first, after the base columns whose obsolete
            // IdCoste and IdPerfil entries they substitute.
            AddColumn1_55();
            AddColumns1_641();
        }

        private void AddDefaultColumns() {
            this.AddColumn(new DBColumn() {
                Name = "Indice",
                DataType = DbType.Integer,
                Length = 8,
                CurrentVersion = InitialVersion,
                IsPrimaryKey = true
            });

            // Original 9-character profile key, flagged obsolete from 1.641; the IdPerfil added in
            // AddColumns1_641 names it as its SubtitutedField.
            this.AddColumn(new DBColumn() {
                Name = "IdPerfil",
                DataType = DbType.Character,
                Length = 9,
                CurrentVersion = 1,
                ObsoletedInVersion = 1.641,
                IsObsolete = true
            });

            this.AddColumn(new DBColumn() {
                Name = "Publico",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion
            });

            // Original 3-character IdCoste, obsolete from 1.55, when AddColumn1_55 adds the
            // 4-character column of the same name.
            this.AddColumn(new DBColumn() {
                Name = "IdCoste",
                DataType = DbType.Character,
                Length = 3,
                CurrentVersion = InitialVersion,
                IsObsolete = true,
                ObsoletedInVersion = 1.55
            });

            this.AddColumn(new DBColumn() {
                Name = "IdTipoDia",
                DataType = DbType.Character,
                Length = 1,
                CurrentVersion = InitialVersion
            });
        }

        private void AddColumn1_55() {
            // UpdateToColumn1_55 is the AfterUpdateMethod that brings the old 3-character codes up
            // to this 4-character width.
            this.AddColumn(new DBColumn() {
                Name = "IdCoste",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = 1.55,
                SubtitutedField = "IdCoste",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = this.UpdateToColumn1_55
            });
        }

        /// <summary>
        /// Reads every IdCoste value of the table named m_tableName plus companyId, then writes
        /// each one back left-padded with zeros to 4 characters, matching rows by the old value;
        /// '7' becomes '0007' and '123' becomes '0123', while a value already 4 long is written
        /// unchanged.
        /// </summary>
        private bool UpdateToColumn1_55(double version, string companyId, IDB transaction) {
            const string COLUMN_TO_UPDATE = "IdCoste";
            const string CONDITIONS = COLUMN_TO_UPDATE + " = '{0}'";

            IDB auxdb = transaction;

            // All values are collected and the reader is closed before any write, because the
            // writes go through the same transaction object that ran the query.
            var ocurrencesIdCoste = new List<string>();
            auxdb.Query("SELECT IdCoste FROM " + m_tableName + companyId, true);
            while (auxdb.Read()) {
                ocurrencesIdCoste.Add(auxdb.GetString(COLUMN_TO_UPDATE));
            }

            auxdb.CloseReader();
            // A failed read stops the method before any write, and the loop ends at the first
            // TransactionSave that returns false, which is then returned.
            bool ok = !auxdb.HasErrors;
            for (int i = 0; ok && i < ocurrencesIdCoste.Count; i++) {
                // Single quotes in the old value are doubled for the SQL literal in the condition,
                // so A'B is matched as 'A''B'.
                ok = transaction.TransactionSave(m_tableName + companyId,
                                                 new[] { COLUMN_TO_UPDATE },
                                                 new[] { ocurrencesIdCoste[i].PadLeft(4, '0') },
                                                 string.Format(CONDITIONS, ocurrencesIdCoste[i].Replace("'", "''")),
                                                 false);
            }

            return ok;
        }

        private void AddColumns1_641() {
            // We can't insert the default values as the table may not be empty
            this.AddColumn(new DBColumn() {
                Name = "IdPerfil",
                DataType = DbType.Character,
                Length = CodeLengths.ProfileId,
                CurrentVersion = 1.671,
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = this.UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Left-pads every IdPerfil with zeros to 9 characters using the current server's SQL. On
        /// SQL Server STR right-justifies the value in 9 characters and REPLACE turns the leading
        /// spaces into zeros; on MySQL LPAD pads directly, so 42 becomes 000000042 either way. Any
        /// other server gets no statement and the step reports success.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction) {
            bool ok;
            switch (IDB.CurrentServer) {
            case ServerType.SqlServer:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                break;
            case ServerType.MySql:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                break;
            default:
                ok = true;
                break;
            }

            return ok;
        }

        /// <summary>
        /// The update statements target TableName with companyId appended.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
