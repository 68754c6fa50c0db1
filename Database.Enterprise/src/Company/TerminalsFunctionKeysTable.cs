/*
 * Declares the terminal function key table added at 1.786, and registers InsertDefaultFunctionKeys
 * as its default-row routine. That routine writes eight rows, F1 to F8, into the company's copy of
 * the table within the given transaction. The id column lengths come from CodeLengths rather than
 * literals.
 */
using BD;
using CommonData.CodeLenghts;
using Shared;
using Shared.Common;
using System;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
    public class TerminalsFunctionKeysTable : DbTable
    {
        public TerminalsFunctionKeysTable(SoftwareType software) : base(software)
        {
            m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES_TECLAS_FUNCION";

            AddDefaultColumns();

            // The base type receives the default-row routine through InsertDefaultsMethod.
            InsertDefaultsMethod = InsertDefaultFunctionKeys;
        }

        /// <summary>
        /// Saves eight rows in sequence, one per key F1 to F8, each with "###" in both id columns.
        /// Each save runs only if the previous one succeeded, and the first failure is returned.
        /// </summary>
        private bool InsertDefaultFunctionKeys(string companyId, IDB transaction)
        {
            // Appends companyId to the base name, so each company writes to its own table.
            string tableName = string.Format("{0}{1}", m_tableName, companyId);

            string[] fields = new[] { "IdTerminal", "IdIncidencia", "TeclaFuncion" };
            bool ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F1" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F2" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F3" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F4" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F5" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F6" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F7" }, false);

            if (ok)
                ok = transaction.TransactionSave(tableName, fields, new[] { "###", "###", "F8" }, false);

            return ok;
        }

        private void AddDefaultColumns()
        {
            // All three columns form the key, so each key appears once per terminal and incidence.
            // The default rows therefore cannot be inserted twice.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = CodeLengths.DeviceId, CurrentVersion = 1.786, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.String, Length = CodeLengths.EventId, IsPrimaryKey = true, CurrentVersion = 1.786 });
            // Length 3 leaves room for the longest default value, "F8".
            AddColumn(new DBColumn { Name = "TeclaFuncion", DataType = DbType.String, Length = 3, IsPrimaryKey = true, CurrentVersion = 1.786 });
        }

        public override DbGroup DatabaseGroup => DbGroup.Company;
    }
}
