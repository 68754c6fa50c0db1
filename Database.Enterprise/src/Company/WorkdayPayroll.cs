/*
 * Declares the schema of the HORARIO_COSTES table, keyed by IdTipoDia, IdCoste and IdHorario. At
 * 1.58 IdCoste is widened from 3 to 4 characters, becomes NOT NULL and names its own obsolete
 * definition as substituted. Its AfterUpdateMethod, UpdateToColumn1_55, then left-pads each stored
 * value with zeros, using the caller's transaction on the company's table.
 */
using System.Collections.Generic;
using System.Text;
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.Company
{
    public class WorkdayPayroll : DbTable
    {
        public WorkdayPayroll(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_COSTES";
            AddDefaultColumns();
            AddColumn1_55();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.TEXT, Length = 1, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdCoste", DataType = DbType.TEXT, Length = 3, CurrentVersion = 1.000, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.58 });
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000, IsPrimaryKey = true });
        }

        private void AddColumn1_55()
        {
            // The hook runs after the column change, so the 4-character column can hold the padded
            // values it writes.
            AddColumn(new DBColumn { Name = "IdCoste", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.58, IsPrimaryKey = true, IsNotNull = true, SubtitutedField = "IdCoste", SubtitutedTable = m_tableName, AfterUpdateMethod = UpdateToColumn1_55 });
        }

        /// <summary>
        /// Collects every IdCoste value first, so the reader is closed before any write starts. If
        /// the read reported errors, nothing is written. Each value is then saved zero-padded to 4
        /// characters, stopping at the first failed save.
        /// </summary>
        private bool UpdateToColumn1_55(double version, string companyId, IDB transaction)
        {
            string[] fields = { "IdCoste" }, queries;
            string table = $"{m_tableName}{companyId}", where = "IdCoste = '{0}'", command = $"SELECT IdCoste FROM {m_tableName}{companyId}";
            var IdCostes = new List<string>();
            var result = transaction;
            result.Query(command, true);
            while (result.Read()) IdCostes.Add(result.GetString("IdCoste"));
            result.CloseReader();
            var success = !result.HasErrors;

            for (int i = 0; success && i < IdCostes.Count; i++)
            {
                // For example, "12" becomes "0012" and "123" becomes "0123", while a value that
                // already has 4 characters is saved unchanged.
                queries = new[] { IdCostes[i].PadLeft(4, '0') };
                // The row is matched by its old value, with single quotes doubled so the value
                // stays literal in the WHERE text.
                success = transaction.TransactionSave(table, fields, queries, string.Format(where, IdCostes[i].Replace("'", "''")), false);
            }
            return success;
        }

        public override DbGroup DatabaseGroup => (DbGroup.WorkdayTable);
    }
}
