/*
 * Describes the per-company profile access table, keyed by a long Indice. It holds a profile id, a
 * public flag, a terminal id, access and type flags, and three two-character options, and it also
 * has the short name PERF_ACC. The version 1 IdPerfil is obsolete from 1.541, and a replacement
 * with the ProfileId length is added at version 1.541. That replacement's after-update step,
 * UpdateEmployeeCode, pads existing IdPerfil values with zeros on the left to nine characters.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesAccessTable : DbTable
    {
        public ProfilesAccessTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "PERFILES_ACCESOS";
            this.m_ShortTableName = "PERF_ACC";

            this.AddDefaultColumns();
            this.AddColumns1_641();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.LONG, Length = 8, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.STRING, Length = 9, Version = 1,
                ObsoletedInVersion = 1.541, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Publico", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.STRING, Length = 3, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Acceso", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Opcion1", DataType = DbType.STRING, Length = 2, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Opcion2", DataType = DbType.STRING, Length = 2, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Opcion3", DataType = DbType.STRING, Length = 2, Version = 1 });
        }
        private void AddColumns1_641()
        {
            // Its version, 1.541, equals the ObsoletedInVersion of the version 1 IdPerfil, even
            // though the method name carries 1_641.
            base.AddColumn(new DBColumn
                {
                    Name = "IdPerfil", DataType = DbType.STRING, Length = CodeLengths.ProfileId, Version = 1.541,
                    SubtitutedField = "IdPerfil", SubtitutedTable = this.m_tableName,
                    AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode)
                });
        }
        /// <summary>
        /// On SQL Server, STR and REPLACE turn '15' into '000000015', and on Oracle LPAD gives the
        /// same result. Any other server skips the UPDATE and returns true.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
                case ServerType.MSSQL:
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
