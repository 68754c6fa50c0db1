/*
 * Declares the versioned column set of the company table PERFILES_E_S for the ENTERPRISE software.
 * The constructor adds the original columns first and then a replacement IdPerfil sized by
 * CodeLengths.ProfileId. That replacement names the 9-character original, obsolete from 1.641, in
 * SubtitutedField and carries an AfterUpdateMethod that zero-pads existing profile codes through
 * the transaction it is given.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfileRoundingsTable : DbTable {
        public ProfileRoundingsTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_E_S";
            m_ShortTableName = "PERF_E_S";

            // Columns
            AddDefaultColumns();
            // Runs after AddDefaultColumns, which registers the obsolete IdPerfil that this
            // group's column substitutes.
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

            // Original profile key, obsolete from 1.641 and kept only as the substituted field.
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

            this.AddColumn(new DBColumn() {
                Name = "Tipo",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion
            });

            // Desde, Hasta and Redondeada stay 4-character text columns in every version here, and
            // nothing in this class converts their contents.
            this.AddColumn(new DBColumn() {
                Name = "Desde",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion
            });

            this.AddColumn(new DBColumn() {
                Name = "Hasta",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion
            });

            this.AddColumn(new DBColumn() {
                Name = "Redondeada",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion
            });

            this.AddColumn(new DBColumn() {
                Name = "IdTipoDia",
                DataType = DbType.Character,
                Length = 1,
                CurrentVersion = InitialVersion
            });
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
        /// Zero-pads each IdPerfil to 9 characters with server-specific SQL. SQL Server builds a
        /// right-justified 9-character string with STR and replaces its spaces with zeros, while
        /// MySQL uses LPAD, so 305 becomes 000000305.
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
                // Servers other than SQL Server and MySQL run no statement, and the step is
                // reported as done although no rows changed.
                ok = true;
                break;
            }

            return ok;
        }

        /// <summary>
        /// Statements in this class address TableName with companyId appended.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
