/*
 * Describes the per-company change history table: a key, date and time strings, old and new
 * values, notes and a user id. The constructor registers the version 1 columns, then a version
 * 1.641 IdEmpleado that replaces the obsolete one and has UpdateEmployeeCode attached as its
 * after-update step. That step runs one server-specific UPDATE on the company's copy of the table,
 * named by the table name followed by the company id. The UPDATE left-pads existing employee ids
 * with zeros to nine characters.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ChangeLog : DbTable
    {
        public ChangeLog()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "HISTORICO_CAMBIOS";

            // The version 1 definitions, including the IdEmpleado marked obsolete in 1.641, are
            // registered before their 1.641 replacement with the same name.
            this.AddDefaultColumns();
            this.AddColumns1_641();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = 40, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.STRING, Length = CodeLengths.EmployeeId,
                Version = 1, IsObsolete = true, ObsoletedInVersion = 1.641 });
            base.AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.STRING, Length = 8, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Hora", DataType = DbType.STRING, Length = 6, Version = 1 });
            base.AddColumn(new DBColumn { Name = "TipoMensaje", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "ValorViejo", DataType = DbType.MEMO, Length = 2000, Version = 1 });
            base.AddColumn(new DBColumn { Name = "ValorNuevo", DataType = DbType.MEMO, Length = 2000, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Observaciones", DataType = DbType.MEMO, Length = 2000, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdUsuario", DataType = DbType.INT, Length = 8, Version = 1 });
        }
        private void AddColumns1_641()
        {
            base.AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.STRING, Length = CodeLengths.EmployeeId,
                Version = 1.641, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateEmployeeCode) });
        }
        /// <summary>
        /// Returns the result of the single UPDATE. Servers other than MSSQL and ORACLE are not
        /// rewritten, and the method reports success for them.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            bool flag;
            switch (IDB.CurrentServer)
            {
 	            // STR right-aligns the value in nine characters with leading spaces, and REPLACE
 	            // turns those spaces into zeros, so '123' becomes '      123' and then
 	            // '000000123'.
 	            case ServerType.MSSQL:
                    flag = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId +
                        " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;
                // LPAD pads on the left with '0' up to nine characters, so '123' becomes
                // '000000123'.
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
            get { return DbGroup.CHANGE_LOG; }
        }
    }
}
