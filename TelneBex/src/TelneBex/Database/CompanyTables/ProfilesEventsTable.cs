/*
 * Describes the per-company profile events table, keyed by a long Indice, with the short name
 * PERF_INC. It holds a profile id, public and type flags, an event id, Desde and Hasta values and
 * a day type id. The version 1 IdPerfil is obsolete from 1.641, and a replacement with the
 * ProfileId length at version 1.671 runs UpdateEmployeeCode after the update. That method
 * zero-pads IdPerfil in the company's copy of the table to nine characters on SQL Server and
 * Oracle. It does nothing on other servers.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesEventsTable : DbTable
    {
        public ProfilesEventsTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "PERFILES_INCIDENCIAS";
            this.m_ShortTableName = "PERF_INC";

            this.AddDefaultColumns();
            this.AddColumns1_641();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.LONG, Length = 8, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.STRING, Length = 9, Version = 1,
                ObsoletedInVersion = 1.641, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Publico", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.STRING, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Desde", DataType = DbType.STRING, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.STRING, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.STRING, Length = 1, Version = 1 });
        }
        private void AddColumns1_641()
        {
            // As in the breaks table, the replacement is at version 1.671, while the method that
            // adds it is named for 1.641.
            base.AddColumn(new DBColumn
                {
                    Name = "IdPerfil", DataType = DbType.STRING, Length = CodeLengths.ProfileId, Version = 1.671,
                    SubtitutedField = "IdPerfil", SubtitutedTable = this.m_tableName,
                    AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode)
                });
        }
        /// <summary>
        /// A single UPDATE covers every row, so there is no per-row loop like the one in the
        /// payroll tables, and its boolean is returned as it is.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
                case ServerType.MSSQL:
                    // For example, '300' becomes '000000300'.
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
