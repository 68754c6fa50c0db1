/*
 * Describes the accruals closure table as a list of column definitions tagged by version, and
 * attaches the data migrations that rewrite stored rows when columns change. The constructor adds
 * the version 1 columns first, then each later version's redefinitions in ascending order; the
 * 1.813 index columns are added only when Use1813 is true for the software type. Several
 * definitions carry an AfterUpdateMethod callback that works through the supplied transaction. One
 * fills the new IdCierre key from a hash of the old key columns; the others zero-pad employee and
 * accrual codes in the SQL dialect of the current server.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using DB;
    using Shared.Common;
    using System;
    using System.Collections.Generic;

    [TableConfiguration(SoftwareType.Enterprise, "archivo")]
    public class ClosureAccrualsTable : DbTable
    {
        /// <summary>
        /// Serves as the table name set in the constructor and as the table named in the SELECT of
        /// TransferActionToPetitionLine.
        /// </summary>
        public const string Name = "CIERRE_ACUMULADORES";

        public ClosureAccrualsTable(SoftwareType software) : base(software)
        {
            // Each instance starts with an empty column list, and the calls below fill it oldest
            // definition first, so later versions of a column follow their predecessors.
            this.m_columns = new List<DBColumn>();
            base.m_tableName = ClosureAccrualsTable.Name;
            this.AddDefaultColumns();
            this.AddColumns1_1();
            this.AddColumns1_11();
            this.AddColumns1_661();
            this.AddColumns1_681();
            #region v1.8.1.3
            // The Anho definition and the 1.661 IdEmpleado definition read Use1813 too, and mark
            // themselves obsolete at 1.813 only in the same case. The replacement definitions in
            // AddIndexes1_813 therefore exist exactly when the older ones are retired.
            if (CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software))
                AddIndexes1_813();
            #endregion
        }

        /// <summary>
        /// In version 1 the key is IdEmpleado, IdAcumulador and Fecha. All three key definitions
        /// are flagged obsolete at 1.11, where IdCierre becomes the key and the three are
        /// redeclared as plain NOT NULL columns.
        /// </summary>
        private void AddDefaultColumns()
        {
            ///
            /// Primary key
            /// 
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, IsPrimaryKey = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.11 });
            base.AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.TEXT, Length = 4, IsPrimaryKey = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.11 });
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsPrimaryKey = true, CurrentVersion = 1, IsObsolete = true,ObsoletedInVersion = 1.11 });
            ///
            /// Columnas de datos
            /// 
            base.AddColumn(new DBColumn() { Name = "TotalTiempo", DataType = DbType.INT, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "TotalVeces", DataType = DbType.INT, Length = 4, DefaultValue = 0, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Semana", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "Mes", DataType = DbType.INT16, Length = 2, IsNotNull = true, CurrentVersion = 1 });
            // When Use1813 is false, IsObsolete is false and ObsoletedInVersion is 0, so this
            // version 1 definition of Anho stays current. When it is true, the indexed definition
            // in AddIndexes1_813 replaces it at 1.813.
            base.AddColumn(new DBColumn() { Name = "Anho", DataType = DbType.TEXT, Length = 4, IsNotNull = true, CurrentVersion = 1, IsObsolete = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software), ObsoletedInVersion = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software) ? 1.813 : 0 });
            base.AddColumn(new DBColumn() { Name = "Correccion", DataType = DbType.INT, Length = 4, CurrentVersion = 1 });
            base.AddColumn(new DBColumn() { Name = "TipoCorreccion", DataType = DbType.TEXT, Length = 1, CurrentVersion = 1 });
        }

        public void AddColumns1_1()
        {
            base.AddColumn(new DBColumn() { Name = "Contabilizado", DataType = DbType.INT16, Length = 1, CurrentVersion = 1.1, DefaultValue = 0});
        }

        /// <summary>
        /// At 1.11 the key moves to IdCierre, a 32-character NOT NULL text column defaulting to an
        /// empty string, and TransferActionToPetitionLine fills it for the existing rows. The three
        /// old key columns are redeclared as NOT NULL non-key columns listed in the index
        /// OldPrimary; the migration's WHERE clause filters on exactly these three.
        /// </summary>
        public void AddColumns1_11()
        {
            // Se necesita un PrimaryKey para el segundo cierre
            base.AddColumn(new DBColumn() { Name = "IdCierre", DataType = DbType.TEXT, Length = 32, IsPrimaryKey = true, CurrentVersion = 1.11, AfterUpdateMethod = new UpdateMethod(TransferActionToPetitionLine), DefaultValue = string.Empty, IsNotNull = true });

            // This IdEmpleado definition is retired at 1.661, and the IdAcumulador definition on
            // the next line at 1.681, when each is redeclared with a configured length and its
            // stored codes are padded.
            base.AddColumn(new DBColumn() { Name = "IdEmpleado", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, IsNotNull = true, CurrentVersion = 1.11, SubtitutedField = "IdEmpleado", SubtitutedTable = Name, ObsoletedInVersion = 1.661, IsObsolete = true, Indexes = new List<string>() { "OldPrimary" } });
            base.AddColumn(new DBColumn() { Name = "IdAcumulador", DataType = DbType.TEXT, Length = 2, IsNotNull = true, CurrentVersion = 1.11, SubtitutedField = "IdAcumulador", SubtitutedTable = Name, Indexes = new List<string>() { "OldPrimary" }, ObsoletedInVersion = 1.681, IsObsolete = true });
            base.AddColumn(new DBColumn() { Name = "Fecha", DataType = DbType.TEXT, Length = 8, IsNotNull = true, CurrentVersion = 1.11, SubtitutedField = "Fecha", SubtitutedTable = Name, Indexes = new List<string>() { "OldPrimary" } });
        }

        private void AddColumns1_661()
        {
            // From 1.661, IdEmpleado takes the configured EmployeeId length, and
            // UpdateEmployeeCode pads the existing codes. SubtitutedField and SubtitutedTable are
            // set only under Use1813 and are null otherwise.
            base.AddColumn(new BD.DBColumn
            {
                Name = "IdEmpleado",
                DataType = BD.DbType.TEXT,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.661,
                SubtitutedField = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software) ? "IdEmpleado" : null,
                SubtitutedTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software) ? m_tableName : null,
                AfterUpdateMethod = new BD.UpdateMethod(this.UpdateEmployeeCode),
                Indexes = new System.Collections.Generic.List<string> { "OldPrimary" },
                IsObsolete = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software),
                ObsoletedInVersion = CommonData.ConditionalBehaviours.DatabaseCommon.Use1813(m_software) ? 1.813 : 0
            });
        }

        /// <summary>
        /// Zero-pads every IdEmpleado to 9 characters in the table named by appending companyId to
        /// the base name, and returns the statement's result. On SQL Server, STR of 123 with width
        /// 9 gives six spaces followed by 123, and REPLACE turns that into 000000123; MySQL's LPAD
        /// gives the same result. Any other server returns true without touching the rows.
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, BD.IDB transaction)
        {
            bool res;
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.SqlServer:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
                    break;

                case BD.ServerType.MySql:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
                    break;

                default:
                    res = true;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Fills IdCierre for rows that existed before 1.11. All rows are first read into a list,
        /// and the reader is closed before any save goes through the same transaction. Each row
        /// then gets Data.Hash of its three old key values, located by a WHERE on those values. The
        /// method stops at the first failed query or save and returns false; an empty table returns
        /// true if the SELECT reported no errors.
        /// </summary>
        private bool TransferActionToPetitionLine(double version, string companyId, BD.IDB transaction)
        {
            List<Data> data = new List<Data>();
            // Name and m_tableName hold the same string, so this SELECT and the saves below
            // address the same company table.
            transaction.Query($"SELECT IdEmpleado, IdAcumulador, Fecha FROM {Name}{companyId}", true);
            // If the SELECT failed, result is false, the read loop never starts, the reader is
            // still closed, and the method returns false.
            bool result = !transaction.HasErrors;

            while (result && transaction.Read())
            {
                data.Add(new Data() { EmployeeId = transaction.GetString("IdEmpleado"), AccrualId = transaction.GetString("IdAcumulador"), Date = transaction.GetString("Fecha") });
            }
            transaction.CloseReader();

            for (int i = 0; i < data.Count && result; i++)
            {
                // Each value goes into the WHERE text through EscapeSql, so a code written O'B
                // becomes O''B and matches the stored value.
                result = transaction.TransactionSave(m_tableName + companyId, new string[] { "IdCierre" },
                    new string[] { data[i].Hash() }, $"IdEmpleado = '{EscapeSql(data[i].EmployeeId)}' AND IdAcumulador = '{EscapeSql(data[i].AccrualId)}' AND Fecha = '{EscapeSql(data[i].Date)}'", false);
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote for use inside a SQL string literal. Null returns null, which
        /// string interpolation writes as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        private void AddColumns1_681()
        {
            // From 1.681, IdAcumulador uses the configured AccrualId length, and
            // UpdateAccrualCodes rewrites the existing codes to four characters.
            base.AddColumn(new DBColumn { Name = "IdAcumulador", DataType = DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.AccrualId, CurrentVersion = 1.681, SubtitutedField = "IdAcumulador", SubtitutedTable = this.m_tableName, AfterUpdateMethod = new UpdateMethod(UpdateAccrualCodes), Indexes = new List<string> { "OldPrimary" } });
        }

        /// <summary>
        /// Renames S1 through S9 to S001 through S009, each UPDATE running only if the previous one
        /// succeeded, then pads the remaining codes per server. The renames must come first: the
        /// MySQL LPAD below has no filter and would turn S1 into 00S1, whereas S001 is already four
        /// long and stays as it is.
        /// </summary>
        private bool UpdateAccrualCodes(double version, string companyId, BD.IDB transaction)
        {
            bool res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S001' WHERE IdAcumulador = 'S1'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S002' WHERE IdAcumulador = 'S2'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S003' WHERE IdAcumulador = 'S3'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S004' WHERE IdAcumulador = 'S4'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S005' WHERE IdAcumulador = 'S5'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S006' WHERE IdAcumulador = 'S6'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S007' WHERE IdAcumulador = 'S7'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S008' WHERE IdAcumulador = 'S8'");
            if (res) res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = 'S009' WHERE IdAcumulador = 'S9'");
            // The server-specific padding below runs only when all the S-code renames succeeded.
            if (!res)
                return false;
            // SQL Server keeps S codes out of the update because STR converts its argument to a
            // number, and pads the rest, so 12 becomes 0012. PostgreSQL trims spaces before
            // padding, so 7 followed by spaces becomes 0007. Any other server returns true and
            // leaves the codes as they are.
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.SqlServer:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = REPLACE(STR(IdAcumulador, 4), SPACE(1), '0') WHERE IdAcumulador NOT LIKE 'S%'");
                    break;

                case BD.ServerType.MySql:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = LPAD(IdAcumulador, 4, '0')");
                    break;

                case BD.ServerType.PostgreSQL:
                    res = transaction.TransactionalNonQuery($@"UPDATE {base.TableName}{companyId} SET IdAcumulador = LPAD(TRIM(IdAcumulador), 4, '0')");
                    break;

                default:
                    res = true;
                    break;
            }

            return res;
        }

        #region v1.8.1.3
        /// <summary>
        /// Called only under Use1813. Redeclares IdEmpleado and Anho at 1.813, with both listed in
        /// the index named EmpleadoAnho.
        /// </summary>
        private void AddIndexes1_813()
        {
            base.AddColumn(new BD.DBColumn { Name = "IdEmpleado", DataType = BD.DbType.TEXT, Length = CommonData.CodeLenghts.CodeLengths.EmployeeId, CurrentVersion = 1.813, SubtitutedField = "IdEmpleado", SubtitutedTable = this.m_tableName, Indexes = new List<string> { "EmpleadoAnho" } });
            base.AddColumn(new BD.DBColumn { Name = "Anho", DataType = BD.DbType.TEXT, Length = 4, IsNotNull = true, CurrentVersion = 1.813, SubtitutedField = "Anho", SubtitutedTable = this.m_tableName, Indexes = new List<string> { "EmpleadoAnho" } });
        }
        #endregion

        /// <summary>
        /// Holds one row's old key values as read by TransferActionToPetitionLine; Hash turns them
        /// into that row's IdCierre value.
        /// </summary>
        public struct Data
        {
            /// <summary>
            /// The values are kept exactly as GetString returned them, so Hash and the WHERE clause
            /// work on the same text.
            /// </summary>
            public string EmployeeId, AccrualId, Date;

            /// <summary>
            /// Joins the fields with a separator, so different splits of the same characters, for
            /// example 12 plus 3 and 1 plus 23, produce different hashes.
            /// </summary>
            public string Hash()
            {
                return Utils.Encryption.Hash(EmployeeId + "|" + AccrualId + "|" + Date);
            }
        }

        /// <summary>
        /// Places the table in the Closures group, like the other closure tables in this namespace.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Closures;
            }
        }
    }
}
