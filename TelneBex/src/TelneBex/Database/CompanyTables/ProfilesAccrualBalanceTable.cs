/*
 * Declares the per-company PERFILES_SALDOS table as versioned column definitions. Two columns
 * change width through substitution: IdPerfil becomes CodeLengths.ProfileId wide and IdAcumulador
 * becomes CodeLengths.AccrualId wide. Each new definition hooks an after-update method that
 * rewrites the stored codes in the upgrade transaction. UpdateEmployeeCode and UpdateAccrualCodes
 * both build the physical table name as TableName followed by companyId. Both pick their SQL by
 * IDB.CurrentServer, and on a server they do not handle they leave the data untouched and report
 * success.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesAccrualBalanceTable : DbTable
    {
        /// <summary>
        /// Declares the PERFILES_SALDOS table. Rows are keyed by Indice alone, so the profile and
        /// accrual ids are plain columns that can be rebuilt without touching the key.
        /// </summary>
        public ProfilesAccrualBalanceTable()
        {
            // The column list is created before the Add steps fill it.
            this.m_columns = new List<DBColumn>();
            // The name must be set first, since AddColumns1_641 and AddColumns1_681 copy
            // m_tableName into SubtitutedTable.
            this.m_tableName = "PERFILES_SALDOS";
            // The short name is kept alongside the full name.
            this.m_ShortTableName = "PERF_SALD";

            // The default columns must come before the versioned ones, so each obsolete column
            // precedes the same-named column that substitutes it.
            this.AddDefaultColumns();
            this.AddColumns1_641();
            this.AddColumns1_681();
            this.AddColumns1_761();
        }
        private void AddDefaultColumns()
        {
            // Indice is the only column declared as a primary key in any version.
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.LONG, Length = 8, Version = 1, IsPrimaryKey = true });
            // This is superseded by the CodeLengths.ProfileId version declared in AddColumns1_641.
            base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.STRING, Length = 9, Version = 1,
                ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Publico", DataType = DbType.BOOL, Length = 1, Version = 1 });
            // This four-character accrual id is replaced at 1.681 by one of width
            // CodeLengths.AccrualId.
            base.AddColumn(new DBColumn { Name = "IdAcumulador", DataType = DbType.STRING, Length = 4, Version = 1,
                ObsoletedInVersion = 1.681, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "VecesPermitidas", DataType = DbType.SHORT, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "TiempoPermitido", DataType = DbType.SHORT, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Periodo", DataType = DbType.BOOL, Length = 1, Version = 1 });
        }
        private void AddColumns1_641()
        {
            // UpdateEmployeeCode runs after this definition takes over the 9-character IdPerfil.
            base.AddColumn(new DBColumn
                {
                    Name = "IdPerfil", DataType = DbType.STRING, Length = CodeLengths.ProfileId, Version = 1.671,
                    SubtitutedField = "IdPerfil", SubtitutedTable = this.m_tableName,
                    AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode)
                });
        }
        private void AddColumns1_681()
        {
            // After the wider IdAcumulador takes over the 4-character one, UpdateAccrualCodes
            // rewrites the codes already stored.
            base.AddColumn(new DBColumn
                {
                    Name = "IdAcumulador", DataType = DbType.STRING, Length = CodeLengths.AccrualId, Version = 1.681,
                    SubtitutedField = "IdAcumulador", SubtitutedTable = this.m_tableName,
                    AfterUpdateMethod = new UpdateMethod(this.UpdateAccrualCodes)
                });
        }
        /// <summary>
        /// Anho is a four-character year column added at 1.761 with no data migration, so rows that
        /// existed before the upgrade start without a value.
        /// </summary>
        private void AddColumns1_761()
        {
            base.AddColumn(new DBColumn
            {
                Name = "Anho", DataType = DbType.STRING, Length = 4, Version = 1.761
            });
        }
        /// <summary>
        /// Rewrites the accrual codes S1 to S9 as S001 to S009. Each of the nine UPDATEs runs only
        /// if every earlier one succeeded. Only exact matches change, so "S1" becomes "S001" while
        /// "S10" matches none of these statements. After that, a server-specific statement pads the
        /// remaining codes.
        /// </summary>
        private bool UpdateAccrualCodes(string companyId, IDB transaction)
        {
            bool success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                " SET IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'");
            if (success)
                success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                    " SET IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'");

            switch (IDB.CurrentServer)
            {
                // Codes starting with S are skipped here, so S001 to S009 are kept. STR
                // right-aligns any other value in 4 characters and REPLACE turns the leading
                // spaces into zeros, so "7" becomes "0007".
                case ServerType.MSSQL:
                    success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'");
                    break;
                // LPAD pads every row to 4 characters, so "7" becomes "0007" and "S001" stays the
                // same. A value longer than 4 is cut to its first 4 characters.
                case ServerType.ORACLE:
                    success = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdAcumulador = LPAD(IdAcumulador, 4, '0')");
                    break;
                // On any other server the codes are not padded, and the method reports success.
                default:
                    success = true;
                    break;
            }
            return success;
        }
        /// <summary>
        /// Zero-pads IdPerfil to 9 characters, so "88" becomes "000000088". It returns the
        /// statement result on SQL Server and Oracle, and true elsewhere.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
                // STR right-aligns the value in 9 characters, and REPLACE then turns the spaces
                // into zeros.
                case ServerType.MSSQL:
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                    break;
                // LPAD pads to 9 characters with zeros and cuts a longer value to its first 9.
                case ServerType.ORACLE:
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                    break;
                // No statement runs on other servers, so IdPerfil keeps its stored values.
                default:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Puts this table in the WORK_PROFILES group.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.WORK_PROFILES; }
        }
    }
}
