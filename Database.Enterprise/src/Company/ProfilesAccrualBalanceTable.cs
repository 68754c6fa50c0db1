/*
 * Declares the versioned column set of the company table PERFILES_SALDOS for the ENTERPRISE
 * software. The constructor adds the original columns, then groups for a resized IdPerfil, a
 * resized IdAcumulador, Anho and Numero, in that order. When DatabaseCommon.Use1813 is true for
 * m_software, Publico, Periodo, Anho, Numero and the resized IdPerfil are marked obsolete at
 * 1.813, and AddIndexes1_813 adds them again under the ProfilePublic index. When it is false,
 * those obsolete marks are off and the indexed columns are never added. Two AfterUpdateMethod
 * callbacks rewrite the stored profile and accrual codes to their padded widths.
 */
using System;
using System.Collections.Generic;

using BD;

using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;

using DB;

using Shared.Common;

namespace Database.Enterprise.Company {
    [TableConfiguration(SoftwareType.ENTERPRISE, "archivo")]
    public class ProfilesAccrualBalanceTable : DbTable {
        public ProfilesAccrualBalanceTable(SoftwareType software) : base(software) {
            // Names
            m_columns = new List<DBColumn>();
            m_tableName = "PERFILES_SALDOS";
            m_ShortTableName = "PERF_SALD";

            // Columns
            AddDefaultColumns();
            // Each group follows the columns it replaces, so the obsolete entries are registered
            // before a substitute names them.
            AddColumns1_641();
            AddColumns1_681();
            AddColumns1_761();
            AddColumns1_804();
            // Use1813 is asked again inside every column it retires, so the 1.813 obsolete marks
            // and the columns added here switch on or off together.
            if (DatabaseCommon.Use1813(m_software)) {
                AddIndexes1_813();
            }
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

            // With Use1813 false, IsObsolete is false and ObsoletedInVersion is 0, leaving the
            // column current. With it true, the column is retired at 1.813 and replaced by the
            // indexed Publico.
            this.AddColumn(new DBColumn() {
                Name = "Publico",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion,
                IsObsolete = DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = DatabaseCommon.Use1813(m_software) ? 1.813 : 0
            });

            // Original 4-character IdAcumulador, obsolete from 1.681, when AddColumns1_681 adds
            // the one sized by CodeLengths.AccrualId.
            this.AddColumn(new DBColumn() {
                Name = "IdAcumulador",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = 1,
                ObsoletedInVersion = 1.681,
                IsObsolete = true
            });

            // VecesPermitidas and TiempoPermitido keep this first definition; no later group
            // redefines them.
            this.AddColumn(new DBColumn() {
                Name = "VecesPermitidas",
                DataType = DbType.Double,
                Length = 4,
                CurrentVersion = 1
            });

            this.AddColumn(new DBColumn() {
                Name = "TiempoPermitido",
                DataType = DbType.Double,
                Length = 4,
                CurrentVersion = 1
            });

            // Retired under the same Use1813 condition as Publico; its 1.813 form is listed in
            // IndexesIncludes of ProfilePublic rather than in Indexes.
            this.AddColumn(new DBColumn() {
                Name = "Periodo",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = InitialVersion,
                IsObsolete = DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = DatabaseCommon.Use1813(m_software) ? 1.813 : 0
            });
        }

        /// <summary>
        /// Under Use1813 this IdPerfil is itself retired at 1.813. The indexed IdPerfil that
        /// replaces it keeps the CodeLengths.ProfileId length but has no AfterUpdateMethod, so the
        /// padding by UpdateEmployeeCode is attached only here.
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
                IsObsolete = DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = DatabaseCommon.Use1813(m_software) ? 1.813 : 0,
                AfterUpdateMethod = this.UpdateEmployeeCode
            });
        }

        /// <summary>
        /// The widened IdAcumulador gets its codes converted and zero-padded after the copy by
        /// UpdateAccrualCodes.
        /// </summary>
        private void AddColumns1_681() {
            // We can't insert the default values as the table may not be empty
            this.AddColumn(new DBColumn() {
                Name = "IdAcumulador",
                DataType = DbType.Character,
                Length = CodeLengths.AccrualId,
                CurrentVersion = 1.681,
                SubtitutedField = "IdAcumulador",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = this.UpdateAccrualCodes
            });
        }

        /// <summary>
        /// Anho is a 4-character text column added at 1.761 with no data conversion. Under Use1813
        /// it is retired at 1.813 and added again as an included column of ProfilePublic.
        /// </summary>
        private void AddColumns1_761() {
            this.AddColumn(new DBColumn() {
                Name = "Anho",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = 1.761,
                IsObsolete = DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = DatabaseCommon.Use1813(m_software) ? 1.813 : 0
            });
        }

        /// <summary>
        /// No Length is given for this Double column, either here or in its 1.813 form.
        /// </summary>
        private void AddColumns1_804() {
            this.AddColumn(new DBColumn() {
                Name = "Numero",
                DataType = DbType.Double,
                CurrentVersion = 1.804,
                IsObsolete = DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = DatabaseCommon.Use1813(m_software) ? 1.813 : 0
            });
        }

        /// <summary>
        /// Called only when Use1813 is true. Re-adds IdPerfil, Publico, Periodo, Numero and Anho at
        /// 1.813, each substituting the same-named field of this table with the same type and
        /// length as before. IdPerfil and Publico go into Indexes and the other three into
        /// IndexesIncludes, all under the name ProfilePublic, and none carries an
        /// AfterUpdateMethod.
        /// </summary>
        private void AddIndexes1_813() {
            this.AddColumn(new DBColumn() {
                Name = "IdPerfil",
                DataType = DbType.Character,
                Length = CodeLengths.ProfileId,
                CurrentVersion = 1.813,
                Indexes = new List<string> { "ProfilePublic" },
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName
            });

            this.AddColumn(new DBColumn() {
                Name = "Publico",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = 1.813,
                Indexes = new List<string> { "ProfilePublic" },
                SubtitutedField = "Publico",
                SubtitutedTable = m_tableName
            });

            this.AddColumn(new DBColumn() {
                Name = "Periodo",
                DataType = DbType.Bool,
                Length = 1,
                CurrentVersion = 1.813,
                IndexesIncludes = new List<string> { "ProfilePublic" },
                SubtitutedField = "Periodo",
                SubtitutedTable = m_tableName
            });

            this.AddColumn(new DBColumn() {
                Name = "Numero",
                DataType = DbType.Double,
                CurrentVersion = 1.813,
                IndexesIncludes = new List<string> { "ProfilePublic" },
                SubtitutedField = "Numero",
                SubtitutedTable = m_tableName
            });

            this.AddColumn(new DBColumn() {
                Name = "Anho",
                DataType = DbType.Character,
                Length = 4,
                CurrentVersion = 1.813,
                IndexesIncludes = new List<string> { "ProfilePublic" },
                SubtitutedField = "Anho",
                SubtitutedTable = m_tableName
            });
        }

        /// <summary>
        /// Maps the short codes S1 to S9 to S001 to S009, then left-pads the other codes to 4
        /// characters with zeros.
        /// </summary>
        private bool UpdateAccrualCodes(double version, string companyId, IDB transaction) {

            // Each fixed mapping runs only while every previous statement succeeded. Codes other
            // than S1 to S9 are left for the padding step below.
            bool ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                        + "IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'");
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'");
            }
            if (ok) {
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET "
                                                       + "IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'");
            }
            // The S mapping runs first because, on MySQL, LPAD would otherwise turn S1 into 00S1.
            // STR on SQL Server needs a numeric value, so that statement skips every code starting
            // with S. With both in place, 12 becomes 0012 on either server and S004 stays as it
            // is.
            switch (IDB.CurrentServer) {
            case ServerType.SqlServer:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'");
                break;
            case ServerType.MySql:
                ok = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
                                                       + " SET IdAcumulador = LPAD(IdAcumulador, 4, '0')");
                break;
            // Other servers get no padding statement, and this step reports success.
            default:
                ok = true;
                break;
            }

            return ok;
        }

        /// <summary>
        /// Pads IdPerfil with zeros to 9 characters, using REPLACE over STR on SQL Server and LPAD
        /// on MySQL, so 7 becomes 000000007. Other servers are left as they are, and true is
        /// returned. Runs as the AfterUpdateMethod of the IdPerfil added in AddColumns1_641.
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
        /// The update statements above all address TableName with companyId appended.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
