/*
 * Describes the per-company profile breaks table, with the short name PERF_INT: index, profile id,
 * public flag, break id and day type id. The version 1 IdPerfil is marked obsolete in 1.641. A
 * replacement with the ProfileId length is registered at version 1.671. Its after-update step
 * zero-pads existing profile ids to nine characters with the same SQL as the other profile tables.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesBreaksTable : DbTable
    {
        public ProfilesBreaksTable()
        {
            // The names are set before m_columns is created, but the column list still exists
            // before any AddColumn call.
            this.m_tableName = "PERFILES_INTERRUPCIONES";
            this.m_ShortTableName = "PERF_INT";
            this.m_columns = new List<DBColumn>();

            this.AddDefaultColumns();
            this.AddColumns1_641();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.LONG, Length = 2, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.STRING, Length = 9, Version = 1,
                ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Publico", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdInterrupcion", DataType = DbType.STRING, Length = 2, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.STRING, Length = 1, Version = 1 });
        }
        private void AddColumns1_641()
        {
            // The replacement carries version 1.671, while the obsolete column lists 1.641 as its
            // ObsoletedInVersion.
            base.AddColumn(new DBColumn
                {
                    Name = "IdPerfil", DataType = DbType.STRING, Length = CodeLengths.ProfileId, Version = 1.671,
                    SubtitutedField = "IdPerfil", SubtitutedTable = this.m_tableName,
                    AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode)
                });
        }
        /// <summary>
        /// Returns the UPDATE's result on SQL Server and Oracle. On other servers it returns true
        /// and leaves IdPerfil unchanged.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
                case ServerType.MSSQL:
                    // STR prints '7' as eight spaces followed by '7', and REPLACE turns the spaces
                    // into zeros, giving '000000007'.
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                    break;
                case ServerType.ORACLE:
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                    break;
                default:
                    flag = true;
                    break;
            }
            return flag;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.WORK_PROFILES; }
        }
    }
}
