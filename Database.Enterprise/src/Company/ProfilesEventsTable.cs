/*
 * Declares the versioned column set of the company table PERFILES_INCIDENCIAS for the ENTERPRISE
 * software. The original columns come first, then a replacement IdPerfil with the
 * CodeLengths.ProfileId length that substitutes the 9-character original, obsolete from 1.641. The
 * replacement's AfterUpdateMethod, UpdateEmployeeCode, zero-pads the stored profile codes with the
 * SQL Server or MySQL statement that matches IDB.CurrentServer.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesEventsTable : DbTable {
        public ProfilesEventsTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_INCIDENCIAS";
            m_ShortTableName = "PERF_INC";

            // Columns
            AddDefaultColumns();
            // Follows AddDefaultColumns, which registers the obsolete IdPerfil this group
            // substitutes.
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
                Name = "Tipo",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion
            });

            // IdIncidencia is 4 characters from the start and gets no conversion in any version.
            this.AddColumn(new DBColumn() {
                Name = "IdIncidencia",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion
            });

            // Desde and Hasta stay 4-character text columns in this table; nothing here widens
            // them.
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
        /// Rewrites each IdPerfil as 9 characters with leading zeros. SQL Server formats the value
        /// with STR and swaps the spaces for zeros, and MySQL pads with LPAD, so 88 becomes
        /// 000000088. With neither server, the method changes nothing and returns true.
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
