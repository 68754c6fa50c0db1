/*
 * Declares the FICHAJES_ACCESO table schema as a list of DBColumn entries. Each entry is tagged
 * with the version that introduces it and, when replaced, the version that obsoletes it. The
 * constructor adds the batches in ascending version order, and the 1.817 batch is added only when
 * DatabaseCommon.Use1817 returns true for m_software. IdEmpleado, IdUbicacion and IdCentro are
 * declared more than once. Each later entry names the earlier field in SubtitutedField and, in the
 * 1.641 and 1.784 batches, carries an AfterUpdateMethod that rewrites existing codes in the
 * company table inside the given transaction.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using BD;
using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;
using DB;

namespace Database.Enterprise.Company
{
    [TableConfiguration(SoftwareType.Enterprise, "archivo")]
    public class AccessPunchesTable : DbTable
    {
        public AccessPunchesTable(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "FICHAJES_ACCESO";

            AddDefaultColumns();
            AddColumn1_22();
            AddColumns1_641();
            Addcolumns1_784();
            AddColumns1_808();
            // IdFoto is added only for software types where Use1817 is true, so from that version
            // on the column list differs between software types.
            if (DatabaseCommon.Use1817(m_software))
            {
                AddColumns1_817();
            }
        }

        private void AddDefaultColumns()
        {
            // This is the first IdEmpleado definition: five-character text in the key. It is
            // marked obsolete at 1.641, where AddColumns1_641 declares its replacement, sized by
            // CodeLengths.EmployeeId.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = 5, CurrentVersion = 1, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "Hora", DataType = DbType.Text, Length = 6, IsPrimaryKey = true, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "Tarjeta", DataType = DbType.Text, Length = 10, CurrentVersion = 1 });
            // IdUbicacion and IdCentro start as NOT NULL two-character columns. Version 1.22
            // redeclares them as nullable, and 1.784 resizes them to CodeLengths.DepartmentId and
            // CodeLengths.CenterId.
            AddColumn(new DBColumn() { Name = "IdUbicacion", DataType = DbType.Text, Length = 2, IsNotNull = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.22 });
            AddColumn(new DBColumn() { Name = "IdCentro", DataType = DbType.Text, Length = 2, IsNotNull = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.22 });
            AddColumn(new DBColumn() { Name = "IdIncidencia", DataType = DbType.Text, Length = 4, IsNotNull = true, CurrentVersion = 1 });
            AddColumn(new DBColumn() { Name = "IdTerminal", DataType = DbType.Text, Length = 3, CurrentVersion = 1, IsNotNull = true });
            AddColumn(new DBColumn() { Name = "Denegado", DataType = DbType.Bit, Length = 1, DefaultValue = 0, CurrentVersion = 1 });
        }
        /// <summary>
        /// Se añaden columnas que deben ser añadidas en la version 1.22 
        /// </summary>
        private void AddColumn1_22()
        {
            // These keep the same two-character size as the version 1 columns; the only change at
            // 1.22 is IsNotNull = false. These entries become obsolete again at 1.784.
            AddColumn(new DBColumn() { Name = "IdUbicacion", DataType = DbType.Text, Length = 2, CurrentVersion = 1.22, SubtitutedField = "IdUbicacion", SubtitutedTable = TableName, IsNotNull = false, IsObsolete = true, ObsoletedInVersion = 1.784});
            AddColumn(new DBColumn() { Name = "IdCentro", DataType = DbType.Text, Length = 2, CurrentVersion = 1.22, SubtitutedField = "IdCentro", SubtitutedTable = TableName, IsNotNull = false, IsObsolete = true, ObsoletedInVersion = 1.784});
        }
        private void AddColumns1_641()
        {
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, CurrentVersion = 1.641, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateEmployeeCodes });
        }

        private void AddColumns1_808()
        {
            // UTC joins Fecha, Hora and IdEmpleado in the primary key, so two punches with the
            // same date and hour text are told apart only by their UTC value.
            AddColumn(new DBColumn() { Name = "UTC", DataType = DbType.DateTime, CurrentVersion = 1.808, IsPrimaryKey = true, IsNotNull = true, DefaultValue = 0 });
        }


        /// <summary>
        /// Pads IdEmpleado to nine characters with leading zeros after the 1.641 column change. On
        /// SQL Server, STR(IdEmpleado, 9) right-aligns '123' to '      123', and REPLACE turns the
        /// spaces into zeros to give '000000123'. MySQL's LPAD gives the same result. Other servers
        /// run nothing and report success. The target table is TableName plus companyId.
        /// </summary>
        private bool UpdateEmployeeCodes(double version, string companyId, IDB transaction)
        {
            bool executed;

            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    executed = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;
                case ServerType.MySql:
                    executed = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;
                default:
                    executed = true;
                    break;
            }
            return executed;
        }

        private void Addcolumns1_784()
        {
            AddColumn(new DBColumn() { Name = "IdUbicacion", DataType = DbType.Text, Length = CodeLengths.DepartmentId, CurrentVersion = 1.784, SubtitutedField = "IdUbicacion", SubtitutedTable = TableName, IsNotNull = false, AfterUpdateMethod = UpdateDepartment1_784 });
            AddColumn(new DBColumn() { Name = "IdCentro", DataType = DbType.Text, Length = CodeLengths.CenterId, CurrentVersion = 1.784, SubtitutedField = "IdCentro", SubtitutedTable = TableName, IsNotNull = false, AfterUpdateMethod = UpdateCenter1_784 });
        }

        private void AddColumns1_817()
        {
            AddColumn(new DBColumn() { Name = "IdFoto", DataType = DbType.Long, Length = 32, CurrentVersion = 1.817 });
        }

        /// <summary>
        /// Pads IdUbicacion to CodeLengths.DepartmentId through the base LPADColumn helper, within
        /// the caller's transaction. UpdateCenter1_784 does the same for IdCentro with
        /// CodeLengths.CenterId.
        /// </summary>
        private bool UpdateDepartment1_784(double version, string companyId, IDB transaction)
        {
            return LPADColumn("IdUbicacion", CodeLengths.DepartmentId, companyId, transaction);
        }

        private bool UpdateCenter1_784(double version, string companyId, IDB transaction)
        {
            return LPADColumn("IdCentro", CodeLengths.CenterId, companyId, transaction);
        }

        public override DbGroup DatabaseGroup => DbGroup.Activity;
    }
}
