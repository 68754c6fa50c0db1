/*
 * Declares the versioned column set of the company table PERFILES_INTERRUPCIONES for the
 * ENTERPRISE software, with Length 2 on its Indice key. Unlike the sibling tables, the constructor
 * sets the names before creating the column list. It then adds the original columns and a
 * replacement IdPerfil sized by CodeLengths.ProfileId. That replacement carries
 * UpdateEmployeeCode, which zero-pads existing profile codes inside the transaction it is given.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesBreaksTable : DbTable {
        public ProfilesBreaksTable(SoftwareType software) : base(software) {
            // Names
            m_tableName = "PERFILES_INTERRUPCIONES";
            m_ShortTableName = "PERF_INT";
            
            // Columns
            m_columns = new List<DBColumn>();
            // m_columns is created just above, before the first AddColumn call fills it.
            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns() {
            this.AddColumn(new DBColumn() {
                Name = "Indice",
                DataType = DbType.Integer,
                Length = 2,
                CurrentVersion = InitialVersion,
                IsPrimaryKey = true
            });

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

            // IdInterrupcion keeps its original 2 characters; no group in this class widens it.
            this.AddColumn(new DBColumn() {
                Name = "IdInterrupcion",
                DataType = DbType.Character,
                Length = 2,
                CurrentVersion = InitialVersion
            });

            this.AddColumn(new DBColumn() {
                Name = "IdTipoDia",
                DataType = DbType.Character,
                Length = 1,
                CurrentVersion = InitialVersion
            });
        }

        /// <summary>
        /// Follows AddDefaultColumns, whose obsolete 9-character IdPerfil this column names in
        /// SubtitutedField.
        /// </summary>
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
        /// Zero-pads IdPerfil to 9 characters, through STR and REPLACE on SQL Server and through
        /// LPAD on MySQL, so 1234 becomes 000001234. Any other server leaves the data alone and
        /// gets true.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, BD.IDB transaction) {
            bool ok;
            switch (BD.IDB.CurrentServer) {
            case BD.ServerType.SqlServer:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                break;
            case BD.ServerType.MySql:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                break;
            default:
                ok = true;
                break;
            }

            return ok;
        }

        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
