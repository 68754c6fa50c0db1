/*
 * Declares the versioned column set of the company table PERFILES_FORZAR_ACCESO for the ENTERPRISE
 * software. Its structure mirrors PERFILES_SIN_ACCESO without the 1.16 widening: Desde and Hasta
 * stay at 4 characters. The only later change is a replacement IdPerfil sized by
 * CodeLengths.ProfileId, whose UpdateEmployeeCode callback zero-pads existing profile codes with
 * the SQL for the current server.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesOnlyAccessTable : DbTable {
        public ProfilesOnlyAccessTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_FORZAR_ACCESO";
            m_ShortTableName = "PERF_FORZ_ACC";

            // Columns
            AddDefaultColumns();
            // Follows AddDefaultColumns, which registers the obsolete 9-character IdPerfil this
            // group substitutes.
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
                Name = "IdTipoDia",
                DataType = DbType.Character,
                Length = 1,
                CurrentVersion = InitialVersion
            });

            // Desde and Hasta keep this 4-character definition in every version of this table.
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
        /// Zero-pads IdPerfil to 9 characters, through STR and REPLACE on SQL Server and through
        /// LPAD on MySQL, so 27 becomes 000000027. Servers other than these two leave the rows
        /// untouched, and the method returns true, so the step is not reported as failed.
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

        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
