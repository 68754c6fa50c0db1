/*
 * Declares the versioned column set of the company table PERFILES_SIN_ACCESO for the ENTERPRISE
 * software. Besides the IdPerfil replacement shared with the other profile tables, it widens Desde
 * and Hasta from 4 to 8 characters at 1.16 by retiring the originals and adding same-named columns
 * that substitute them. Only the IdPerfil replacement carries an AfterUpdateMethod,
 * UpdateEmployeeCode, which zero-pads the stored profile codes. The widened Desde and Hasta get no
 * data conversion in this class.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesNoAccessTable : DbTable {
        public ProfilesNoAccessTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_SIN_ACCESO";
            m_ShortTableName = "PERF_SIN_ACC";

            // Columns
            AddDefaultColumns();
            // Version groups are added oldest first: the 1.16 widening comes before the IdPerfil
            // group.
            AddColumns1_16();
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

            // Original 9-character profile key, obsolete from 1.641 and substituted by the
            // IdPerfil of AddColumns1_641.
            this.AddColumn(new DBColumn() {
                Name = "IdPerfil",
                DataType = DbType.Character,
                Length = 9,
                CurrentVersion = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.641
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


            // Original 4-character Desde and Hasta, obsolete from 1.16, when AddColumns1_16 adds
            // 8-character columns of the same names.
            this.AddColumn(new DBColumn() {
                Name = "Desde",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion,
                ObsoletedInVersion = 1.16,
                IsObsolete = true
            });

            this.AddColumn(new DBColumn() {
                Name = "Hasta",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion,
                ObsoletedInVersion = 1.16,
                IsObsolete = true
            });
        }

        /// <summary>
        /// The 8-character Desde and Hasta take over the same names with no AfterUpdateMethod, so
        /// this class does not rewrite their existing values.
        /// </summary>
        private void AddColumns1_16() {
            this.AddColumn(new DBColumn() {
                Name = "Desde",
                DataType = DbType.Character,
                Length = 8,
                CurrentVersion = 1.16,
                SubtitutedField = "Desde",
                SubtitutedTable = m_tableName
            });

            this.AddColumn(new DBColumn() {
                Name = "Hasta",
                DataType = DbType.Character,
                Length = 8,
                CurrentVersion = 1.16,
                SubtitutedField = "Hasta",
                SubtitutedTable = m_tableName
            });
        }

        /// <summary>
        /// Follows AddColumns1_16; its column names the obsolete 9-character IdPerfil in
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
        /// Brings every IdPerfil to 9 characters with leading zeros. On SQL Server, STR
        /// right-aligns the value in a 9-character field and REPLACE turns the spaces into zeros;
        /// on MySQL, LPAD pads it, so 610 becomes 000000610. Other servers get no statement, and
        /// the method returns true.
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
