/*
 * Describes the per-company payroll table with a code, a description and two flags. In version
 * 1.58 the primary key Codigo widens from two to four characters. UpdateToColumn1_58 then rewrites
 * each existing code, padded with zeros on the left, through the same transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class Payroll : DbTable
    {
        public Payroll()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "COSTES";

            this.AddDefaultColumns();
            this.AddColumn1_58();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = 2, Version = 1, IsPrimaryKey = true,
                IsObsolete = true, ObsoletedInVersion = 1.58 });
            base.AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.STRING, Length = 30, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Redondeo", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Metodo", DataType = DbType.BOOL, Length = 1, Version = 1 });
        }
        private void AddColumn1_58()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = 4, Version = 1.58, IsPrimaryKey = true,
                IsNotNull = true, SubtitutedField = "Codigo", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateToColumn1_58) });
        }
        /// <summary>
        /// First collects every Codigo with the reader, closes it and checks for errors, then saves
        /// each row one at a time. The loop stops at the first failed save and returns that
        /// failure. An empty table returns true when the query had no errors.
        /// </summary>
        private bool UpdateToColumn1_58(string companyId, IDB transaction)
        {
            string[] campos = { "Codigo" };
            string criterio = "Codigo = '{0}'";

            List<string> IDs = new List<string>();
            IDB intTransaction = transaction;
            intTransaction.Query("SELECT Codigo FROM " + this.m_tableName +
                companyId, true);
            while (intTransaction.Read())
            {
                IDs.Add(intTransaction.GetString("Codigo"));
            }
            intTransaction.CloseReader();
            bool success = !intTransaction.HasErrors;

            for (int i = 0; success && i < IDs.Count; i++)
            {
                // PadLeft(4, '0') turns '7' into '0007' and leaves a four-character code as it is.
                string[] valores = { IDs[i].PadLeft(4, '0') };
                success = transaction.TransactionSave(m_tableName + companyId, campos, valores,
                    string.Format(criterio, IDs[i] == null ? null : IDs[i].Replace("'", "''")));
            }
            return success;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.PAYROLL; }
        }
    }
}
