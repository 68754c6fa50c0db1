/*
 * Declares the CIERRE_ACUMULADORES table, which stores accrual totals of time, count and
 * correction per employee, accrual code and date, along with week, month and year columns. At
 * version 1.11 the composite key of IdEmpleado, IdAcumulador and Fecha is dropped in favour of a
 * 32-character IdCierre. The three old columns return as non-key columns grouped in an index named
 * OldPrimary. TransferActionToPetitionLine fills IdCierre from a hash of those three values, and
 * at 1.661 and 1.681 the employee and accrual columns are redefined again with callbacks that pad
 * existing codes. The constructor adds the versions in ascending order, so each redefinition comes
 * after the column it replaces.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BD;
using Utils;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class ClosureAccrualsTable : DbTable
    {
        /// <summary>
        /// Holds the old three-part key of one row while TransferActionToPetitionLine rebuilds its
        /// IdCierre.
        /// </summary>
        public struct Data
        {
            public string EmployeeId;
            public string AccrualId;
            public string Date;

            /// <summary>
            /// Hashes the fields joined with a separator, so different splits of the same
            /// characters, for example 12 plus 3 and 1 plus 23, give different ids.
            /// </summary>
            public string Hash()
            {
                return Encryption.Hash(this.EmployeeId + "|" + this.AccrualId + "|" + this.Date);
            }
        }

        /// <summary>
        /// m_tableName and the SELECT in TransferActionToPetitionLine both use this constant, so
        /// they address the same table.
        /// </summary>
        public const string Name = "CIERRE_ACUMULADORES";

        public ClosureAccrualsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = ClosureAccrualsTable.Name;

            AddDefaultColumns();
            AddColumns1_1();
            AddColumns1_11();
            AddColumns1_661();
            AddColumns1_681();
        }
        private void AddDefaultColumns()
        {
            // The length here already comes from CodeLengths.EmployeeId. All three version 1 key
            // columns become obsolete at 1.11.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, IsPrimaryKey = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.11 });
            AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.Text, Length = 4, IsPrimaryKey = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.11 });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsPrimaryKey = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.11 });
            AddColumn(new DBColumn() { Name = "TotalTiempo", DataType = DbType.Numeric, Length = 4, DefaultValue = 0, Version = 1 });
            AddColumn(new DBColumn() { Name = "TotalVeces", DataType = DbType.Numeric, Length = 4, DefaultValue = 0, Version = 1 });
            AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.Integer, Length = 2, IsNotNull = true, Version = 1 });
            AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.Integer, Length = 2, IsNotNull = true, Version = 1 });
            AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.Text, Length = 4, IsNotNull = true, Version = 1 });
            AddColumn(new DBColumn() { Name = "Correccion", DataType = DbType.Numeric, Length = 4, Version = 1 });
            AddColumn(new DBColumn() { Name = "TipoCorreccion", DataType = DbType.Text, Length = 1, Version = 1 });
        }

        public void AddColumns1_1()
        {
            AddColumn(new DBColumn() { Name = "Contabilizado", DataType = DbType.Integer, Length = 1, Version = 1.1, DefaultValue = 0 });
        }

        public void AddColumns1_11()
        {
            // From this version on, IdCierre is the only key column that is not obsolete. Its
            // AfterUpdateMethod, TransferActionToPetitionLine, fills it for the rows that already
            // exist.
            AddColumn(new DBColumn() { Name = "IdCierre", DataType = DbType.Text, Length = 32, IsPrimaryKey = true, Version = 1.11, AfterUpdateMethod = new UpdateMethod(TransferActionToPetitionLine), DefaultValue = string.Empty, IsNotNull = true });
            // This IdEmpleado is itself obsoleted at 1.661, and IdAcumulador, two characters long
            // here, at 1.681; Fecha stays as declared here.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, IsNotNull = true, Version = 1.11, SubtitutedField = "IdEmpleado", SubtitutedTable = ClosureAccrualsTable.Name, ObsoletedInVersion = 1.661, IsObsolete = true, Indexes = new List<string> { "OldPrimary" } });
            AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.Text, Length = 2, IsNotNull = true, Version = 1.11, SubtitutedField = "IdAcumulador", SubtitutedTable = ClosureAccrualsTable.Name, Indexes = new List<string> { "OldPrimary" }, ObsoletedInVersion = 1.681, IsObsolete = true });
            AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.Text, Length = 8, IsNotNull = true, Version = 1.11, SubtitutedField = "Fecha", SubtitutedTable = ClosureAccrualsTable.Name, Indexes = new List<string> { "OldPrimary" } });
        }

        private void AddColumns1_661()
        {
            // This column is no longer a key, but it stays in OldPrimary, and UpdateEmployeeCode
            // pads the existing employee ids to nine digits.
            AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.Text, Length = CodeLengths.EmployeeId, Version = 1.661, SubtitutedField = "IdEmpleado", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateEmployeeCode), Indexes = new List<string> { "OldPrimary" } });
        }

        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                case ServerType.MySql:
                    return transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                default:
                    return true;
            }
        }

        private bool TransferActionToPetitionLine(string companyId, IDB transaction)
        {
            List<Data> dataCollection = new List<Data>();
            // All rows are read into dataCollection and the reader is closed before any save, so
            // no write runs while the reader is open.
            transaction.Query(string.Format("SELECT IdEmpleado, IdAcumulador, Fecha FROM {0}{1}", Name, companyId), true);

            // A failed query leaves sent false, which skips the read loop and the save loop and
            // returns false. An empty table returns true with no saves.
            bool sent = !transaction.HasErrors;
            while (sent && transaction.Read())
            {
                dataCollection.Add(new Data() { EmployeeId = transaction.GetString("IdEmpleado"), AccrualId = transaction.GetString("IdAcumulador"), Date = transaction.GetString("Fecha") });
            }
            transaction.CloseReader();

            for (int i = 0; i < dataCollection.Count && sent != false; i++)
            {
                // Each row gets IdCierre set to the Hash of its three fields, matched by a WHERE
                // clause on those fields with values passed through EscapeLiteral. The first
                // failing save stops the loop, and its false is returned.
                sent = transaction.TransactionSave(m_tableName + companyId, new string[] { "IdCierre" }, new string[] { dataCollection[i].Hash() }, "IdEmpleado = '" + EscapeLiteral(dataCollection[i].EmployeeId) + "' AND IdAcumulador = '" + EscapeLiteral(dataCollection[i].AccrualId) + "' AND Fecha = '" + EscapeLiteral(dataCollection[i].Date) + "'");
            }
            return sent;
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside a quoted SQL literal, so
        /// a'b becomes a''b; null becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private void AddColumns1_681()
        {
            // Widens IdAcumulador to CodeLengths.AccrualId and runs UpdateAccrualCodes over the
            // existing codes.
            AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.Text, Length = CodeLengths.AccrualId, Version = 1.681, SubtitutedField = "IdAcumulador", SubtitutedTable = m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateAccrualCodes), Indexes = new List<string> { "OldPrimary" } });
        }
        /// <summary>
        /// Rewrites the nine codes S1 to S9 as S001 to S009, one update each, stopping at the first
        /// failure. It then pads the remaining codes to four characters with leading zeros.
        /// </summary>
        private bool UpdateAccrualCodes(string companyId, IDB transaction)
        {
            bool sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'");
            if (sent)
                sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'");
            // This step runs only when all the S-code updates succeeded.
            if (!sent)
                return false;
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // The NOT LIKE 'S%' filter keeps S codes away from STR, which needs a number;
                    // a numeric code such as 12 becomes 0012.
                    sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'");
                    break;
                case ServerType.MySql:
                    // LPAD runs on every row here. After the renames above, the S codes already
                    // have four characters, so LPAD leaves them as they are.
                    sent = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdAcumulador = LPAD(IdAcumulador, 4, '0')");
                    return sent;
                default:
                    return true;
            }
            return sent;
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.UnitsEmployeesReportsProcess; }
        }
    }
}
