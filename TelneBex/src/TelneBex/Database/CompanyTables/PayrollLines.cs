/*
 * Describes the per-company payroll lines table, keyed by IdCoste, Desde and IdCosteConcepto, with
 * an end value, a price type and a price. Version 1.551 widens IdCoste from two to four
 * characters, the same width the payroll codes get in 1.58. Its after-update step reads every
 * IdCoste and closes the reader. It then saves each zero-padded value back row by row in the given
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class PayrollLines : DbTable
    {
        public PayrollLines()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "COSTES_LINEAS";

            this.AddDefaultColumns();
            this.AddColumn1_55();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdCoste", DataType = DbType.STRING, Length = 2, Version = 1, IsPrimaryKey = true,
                IsObsolete = true, ObsoletedInVersion = 1.551 });
            base.AddColumn(new DBColumn { Name = "Desde", DataType = DbType.STRING, Length = 4, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.STRING, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "IdCosteConcepto", DataType = DbType.STRING, Length = 2, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "TipoPrecio", DataType = DbType.BOOL, Length = 2, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Precio", DataType = DbType.STRING, Length = 7, Version = 1 });
        }
        private void AddColumn1_55()
        {
            base.AddColumn(new DBColumn { Name = "IdCoste", DataType = DbType.STRING, Length = 4, Version = 1.551, IsPrimaryKey = true,
                IsNotNull = true, SubtitutedField = "IdCoste", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateToColumn1_55) });
        }
        /// <summary>
        /// Returns false as soon as the read reports errors or a save fails, and the remaining
        /// entries are not saved. With no rows and no read errors it returns true.
        /// </summary>
        private bool UpdateToColumn1_55(string companyId, IDB transaction)
        {
            string[] campos = { "IdCoste" };
            string criterio = "IdCoste = '{0}'";

            List<string> IDs = new List<string>();
            IDB intTransaction = transaction;
            intTransaction.Query("SELECT IdCoste FROM " + this.m_tableName +
                companyId, true);
            while (intTransaction.Read())
            {
                IDs.Add(intTransaction.GetString("IdCoste"));
            }
            intTransaction.CloseReader();
            bool success = !intTransaction.HasErrors;

            for (int i = 0; success && i < IDs.Count; i++)
            {
                // '12' becomes '0012', and a code that already has four characters is kept.
                string[] valores = { IDs[i].PadLeft(4, '0') };
                // Because IdCoste is only part of the key, the list may hold the same code once
                // per line. Each entry is saved with a criterion on that code alone, with single
                // quotes doubled.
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
