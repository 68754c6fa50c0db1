/*
 * Describes the per-company employee notes table, keyed by date, time and employee id, with a memo
 * text. Version 1.641 redefines IdEmpleado with the EmployeeId length; it stays in the key and is
 * now not null. Its after-update step pads existing ids with zeros to nine characters, using STR
 * and REPLACE on SQL Server and LPAD on Oracle. Other servers are left as they are, and the step
 * reports success.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class EmployeeNotesTable : DbTable
    {
        public EmployeeNotesTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "OBSERVACIONES";

            this.AddDefaultColumns();
            this.AddColumns1_641();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.STRING, Length = 8, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Hora", DataType = DbType.STRING, Length = 6, Version = 1, IsPrimaryKey = true });
            // The version 1 IdEmpleado is nine characters long and is part of the three-column key
            // until it is made obsolete in 1.641.
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado", DataType = DbType.STRING, Length = 9, Version = 1, IsPrimaryKey = true,
                IsObsolete = true, ObsoletedInVersion = 1.641
            });
            base.AddColumn(new DBColumn { Name = "Texto", DataType = DbType.MEMO, Length = 5, Version = 1 });
        }
        private void AddColumns1_641()
        {
            base.AddColumn(new DBColumn
            {
                Name = "IdEmpleado", DataType = DbType.STRING, Length = CodeLengths.EmployeeId, Version = 1.641,
                IsNotNull = true, IsPrimaryKey = true, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode)
            });
        }
        /// <summary>
        /// The caller receives the boolean from the single UPDATE; no rows are read beforehand.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
                case ServerType.MSSQL:
                    // For example, an id of '42' becomes '000000042' on either server.
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;
                case ServerType.ORACLE:
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;
                default:
                    flag = true;
                    break;
            }
            return flag;
        }
        
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.EMPLOYEES; }
        }
    }
}
