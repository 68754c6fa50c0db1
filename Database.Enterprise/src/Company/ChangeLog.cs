/*
 * Defines the HISTORICO_CAMBIOS table of change records. Each record has a forty-character code,
 * employee, date, time, message type, old and new values, remarks and user id. The 1.000
 * IdEmpleado is marked obsolete at 1.641 and redefined at the same length, with an after-update
 * hook that zero-pads stored employee ids. TipoMensaje carries a Transform that converts incoming
 * text to a number and accepts only two message types.
 */
using BD;
using System;
using System.Linq;
using CommonData.CodeLenghts;
using ExtensionMethods;

namespace Database.Enterprise.Company
{
    public class ChangeLog : DbTable
    {
        public ChangeLog(Shared.Common.SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "HISTORICO_CAMBIOS";

            AddDefaultColumns();
            AddColumns1_641();
        }

        #region Funciones privadas

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.CHAR, Length = 40, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn
            {
                Name = "IdEmpleado", DataType = DbType.CHAR, Length = CodeLengths.EmployeeId, CurrentVersion = 1.000,
                IsObsolete = true, ObsoletedInVersion = 1.641
            });

            AddColumn(new DBColumn { Name = "Fecha", DataType = DbType.CHAR, Length = 8, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Hora", DataType = DbType.CHAR, Length = 6, CurrentVersion = 1.000 });
            AddColumn(new DBColumn
            {
                Name = "TipoMensaje", DataType = DbType.INT, Length = 1, CurrentVersion = 1.000, Transform = (double v, string value, out object val) =>
                {
                    int[] validTypes = { 13, 14 };
                    int res = value.ToInt();
                    val = res;
                    return validTypes.Contains(res);
                }
            });

            // The three text columns are VARCHAR of 2000, unlike the fixed CHAR columns used
            // elsewhere in the table.
            AddColumn(new DBColumn { Name = "ValorViejo", DataType = DbType.VARCHAR, Length = 2000, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ValorNuevo", DataType = DbType.VARCHAR, Length = 2000, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Observaciones", DataType = DbType.VARCHAR, Length = 2000, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "IdUsuario", DataType = DbType.BIGINT, Length = 8, CurrentVersion = 1.000 });
        }

        private void AddColumns1_641()
        {
            AddColumn(new DBColumn
            {
                Name = "IdEmpleado", DataType = DbType.CHAR, Length = CodeLengths.EmployeeId, CurrentVersion = 1.641,
                SubtitutedTable = this.m_tableName,
                SubtitutedField = "IdEmpleado",
                AfterUpdateMethod = UpdateEmployeeCode
            });
        }

        /// <summary>
        /// Pads IdEmpleado in TableName plus companyId to nine characters with zeros, so 57 becomes
        /// 000000057. SQL Server uses STR and REPLACE, MySQL uses LPAD, and any other server runs
        /// no statement and returns true.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), " +
                                                             "SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId +
                                                             " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                default:
                    return true;
            }
        }
        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.INF_EMPLEADOS; }
        }
    }
}
