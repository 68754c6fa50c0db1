/*
 * Declares the versioned column set of the company table PERFILES_VARIOS for the ENTERPRISE
 * software and registers a routine that inserts its default row. The constructor adds the current
 * base columns, three columns retired at 1.3, and a replacement IdPerfil sized by
 * CodeLengths.ProfileId whose UpdateEmployeeCode callback zero-pads existing profile codes. It
 * then assigns InsertDefaults to m_insertDefaultsMethod. That method writes one row through
 * base.SaveValue with a profile code made of zeros.
 */
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesMiscTable : DbTable {
        public ProfilesMiscTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_VARIOS";
            m_ShortTableName = "PERF_VAR";

            // Columns
            AddDefaultColumns();
            // The retired columns are still registered, with their default values, so their
            // obsolescence at 1.3 is part of the column list.
            AddObsoletedColumns();
            AddColumns1_641();

            // Default values
            m_insertDefaultsMethod = this.InsertDefaults;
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

            this.AddColumn(new DBColumn() {
                Name = "AsignacionCostes",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion
            });

            // The S004 default matches the value InsertDefaults writes for AusenciaIncidencia.
            this.AddColumn(new DBColumn() {
                Name = "AusenciaIncidencia",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = InitialVersion,
                DefaultValue = "S004"
            });
        }

        /// <summary>
        /// AusenciaAsociar, TrimCascada and TrimCostes exist from InitialVersion and are obsolete
        /// from 1.3, keeping defaults of 1, 0 and 0.
        /// </summary>
        private void AddObsoletedColumns() {
            this.AddColumn(new DBColumn() {
                Name = "AusenciaAsociar",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion,
                DefaultValue = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.3
            });

            this.AddColumn(new DBColumn() {
                Name = "TrimCascada",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion,
                DefaultValue = 0,
                IsObsolete = true,
                ObsoletedInVersion = 1.3
            });

            this.AddColumn(new DBColumn() {
                Name = "TrimCostes",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion,
                DefaultValue = 0,
                IsObsolete = true,
                ObsoletedInVersion = 1.3
            });
        }

        /// <summary>
        /// The IdPerfil written by InsertDefaults is padded to CodeLengths.ProfileId, the same
        /// length given to this column.
        /// </summary>
        private void AddColumns1_641() {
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
        /// Zero-pads IdPerfil to 9 characters with STR and REPLACE on SQL Server or LPAD on MySQL,
        /// so 5 becomes 000000005. Other servers run nothing and get true.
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
        /// Writes the default profile row. IdPerfil is 0 left-padded with zeros to
        /// CodeLengths.ProfileId characters, so a length of 9 gives 000000000; Publico and
        /// AsignacionCostes are "1"; and AusenciaIncidencia is S004. Names and values are given in
        /// matching order, and the result is whatever SaveValue returns.
        /// </summary>
        private bool InsertDefaults(string companyId, IDB transaction) {
            return base.SaveValue(transaction,
                                  companyId,
                                  new[] {
                                      "IdPerfil",
                                      "Publico",
                                      "AsignacionCostes",
                                      "AusenciaIncidencia"
                                  },
                                  new[] {
                                      0.ToString().PadLeft(CodeLengths.ProfileId, '0'),
                                      "1",
                                      "1",
                                      "S004"
                                  });
        }

        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
