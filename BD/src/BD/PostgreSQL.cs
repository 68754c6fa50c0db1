/*
 * Wraps a PostgreSQL database through Npgsql and answers the IDB contract. Static helpers build
 * one shared connection string and run single statements, each on its own short-lived connection.
 * Instances hold the current data reader, plus an optional transaction connection that all
 * Transaction* methods share. Most SQL passes through ParseQuery first, which applies
 * IDB.ParseQuery and then strips square brackets outside quoted literals, so bracketed column
 * names also run on PostgreSQL. Handled failures are not thrown; they are written to Err.Code and
 * Err.Description and reported as false, -1 or HasErrors. Callers end a transaction with
 * CommitTransaction or RollbackTransaction, and both of these close it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;

namespace BD
{
    public class PostgreSQL : IDB
    {
        /// <summary>
        /// Shared by every instance and every static method. It stays empty until an
        /// ObtainConnectionString overload or the ConnectionString setter assigns it.
        /// </summary>
        private static string connectionString = string.Empty;
        public static string ConnectionString { get => connectionString; set => connectionString = value; }
        /// <summary>
        /// The transaction connection and the transaction travel together. The first transactional
        /// call creates both whenever IsTransactionOpen is false, and CloseTransaction releases
        /// them.
        /// </summary>
        private Npgsql.NpgsqlConnection transactionCnn = null;
        private Npgsql.NpgsqlTransaction transaction = null;
        /// <summary>
        /// Set by Query to the connection's ConnectionTimeout multiplied by 1000, so a 15-second
        /// timeout is stored as 15000.
        /// </summary>
        private int m_connectionTimeOut = 0;
        /// <summary>
        /// Holds the last query run without a transaction, after parsing. Read re-runs it when it
        /// retries.
        /// </summary>
        private string m_query = null;

        public PostgreSQL()
        {
        }

        /// <summary>
        /// Passes the query to Query straight away, so the new instance already holds a reader on
        /// the result, or has HasErrors set.
        /// </summary>
        public PostgreSQL(string query)
        {
            Query(query);
        }

        /// <summary>
        /// The address may be "host" or "host,port". "db1,5433" gives Server=db1 and Port=5433,
        /// while "db1" gives port 5432. With more than one comma, as in "a,b,c", the host is "a"
        /// and the port falls back to 5432 because the split has three parts.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, bool encryptConnection, bool AcceptAnyCertificate)
        {
            var serverAddress = ConnectionSettings.ServerAddress;
            var serverAddressArray = serverAddress.Split(',');
            serverAddress = serverAddressArray[0];
            var port = serverAddressArray.Length == 2 ? serverAddressArray[1] : "5432";

            connectionString =
                $"Server={serverAddress}; Port={port}; Database={database}; User Id={user}; Password={password}; Pooling=true;" + SslOptions(encryptConnection, AcceptAnyCertificate);
        }

        /// <summary>
        /// Gives "" when encryption is off, and in that case acceptAnyCertificate has no effect.
        /// When encryption is on it gives " SSL Mode=Require;", followed by " Trust Server
        /// Certificate=true;" if acceptAnyCertificate is set.
        /// </summary>
        private static string SslOptions(bool encryptConnection, bool acceptAnyCertificate)
        {
            return encryptConnection ? " SSL Mode=Require;" + (acceptAnyCertificate ? " Trust Server Certificate=true;" : "") : "";
        }

        /// <summary>
        /// Same as the first overload, except that the "host[,port]" address comes from the caller
        /// instead of ConnectionSettings.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, int AuthentificationType, string ServerAddress, bool encryptConnection, bool AcceptAnyCertificate)
        {
            var sa = ServerAddress.Split(',');
            ServerAddress = sa[0];
            var port = sa.Length == 2 ? sa[1] : "5432";

            connectionString
                = $"Server={ServerAddress}; Port={port}; Database={database}; User Id={user}; Password={password}; Pooling=true;" + SslOptions(encryptConnection, AcceptAnyCertificate);
        }

        /// <summary>
        /// Builds the same string as ObtainConnectionString but returns it, leaving the shared
        /// static connectionString untouched.
        /// </summary>
        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
        {
            var sa = serverAddress.Split(',');
            serverAddress = sa[0];
            var port = sa.Length == 2 ? sa[1] : "5432";

            var GeneratedconnectionString
                = $"Server={serverAddress}; Port={port}; Database={database}; User Id={user}; Password={password}; Pooling=true;" + SslOptions(encryptConnection, AcceptAnyCertificate);

            return GeneratedconnectionString;
        }

        /// <summary>
        /// Returns true only when the statement runs without an exception. Only PostgresException
        /// and InvalidOperationException are recorded in Err; any other exception propagates, and
        /// the finally block still closes the connection.
        /// </summary>
        public static bool NonQuery(string query)
        {
            var result = false;

            var cnn = new Npgsql.NpgsqlConnection(connectionString);
            try
            {
                // ParseQuery rewrites query by reference before anything runs, so the logged text
                // and Err.Description both show the rewritten SQL.
                ParseQuery(ref query, false);
                cnn.Open();
                LogQuery(query);
                using (Npgsql.NpgsqlCommand cm = new Npgsql.NpgsqlCommand(query, cnn))
                {
                    cm.ExecuteNonQuery();
                    cm.Dispose();
                }
                result = true;
            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Code = exc.ErrorCode.ToString();
                Err.Description = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }
            catch (InvalidOperationException exc)
            {
                Err.Code = "-1";
                Err.Description = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }


            return result;
        }

        /// <summary>
        /// Success means a connection could open and close. Err.Code receives the raw ErrorCode,
        /// except for two specific values that are mapped to "1" and "6". Any other exception is
        /// recorded as "-1".
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                using (var cnn = new Npgsql.NpgsqlConnection(connectionString))
                {
                    cnn.Open();
                    cnn.Close();
                    cnn.Dispose();
                }
                return true;
            }
            catch (Npgsql.PostgresException ex)
            {
                Err.Code = ex.ErrorCode.ToString();
                //Tiempo de espera agotado
                if (ex.ErrorCode == 1)
                    Err.Code = "1";
                else if (ex.ErrorCode == -2147467259)
                    Err.Code = "6";
                Err.Description = ex.Message;
            }
            catch (Exception ex)
            {
                Err.Code = "-1";
                Err.Description = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 on any error and 0 for a database null. An empty result also gives 0, because
        /// ExecuteScalar returns null and Convert.ToInt64(null) returns 0. A value that cannot
        /// convert to long is caught by the general catch, so it also gives -1.
        /// </summary>
        public static long Scalar(string query)
        {
            long result = -1;
            var cnn = new Npgsql.NpgsqlConnection(connectionString);

            try
            {
                // This method catches every exception, unlike NonQuery, so a parse failure here
                // also becomes -1.
                ParseQuery(ref query, false);
                cnn.Open();
                LogQuery(query);
                using (Npgsql.NpgsqlCommand cm = new Npgsql.NpgsqlCommand(query, cnn))
                {
                    var value = cm.ExecuteScalar();
                    if (value == DBNull.Value)
                        result = 0;
                    else
                        result = Convert.ToInt64(value);
                    cm.Dispose();
                }

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Code = exc.ErrorCode.ToString();
                Err.Description = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }
            catch ( Exception exc )
            {
                Err.Code = "-1";
                Err.Description = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Escapes quotes in place, which changes the caller's values array. The bracketed column
        /// list is removed later by ParseQuery. Example: columns {"a","b"} with values
        /// {"x","O'Neil"} give INSERT INTO t ([a],[b]) VALUES ('x', 'O''Neil'), which runs as
        /// INSERT INTO t (a,b) VALUES ('x', 'O''Neil'). A null value joins as an empty string and
        /// is stored as ''.
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i]?.Replace("'", "''");

            }

            var query = $"INSERT INTO {table} ([{string.Join("],[", columns)}]) VALUES ('{string.Join("', '", values)}')";

            return NonQuery(query);
        }

        /// <summary>
        /// Builds "[col] = 'value'" pairs from columns and values matched by index. key is the raw
        /// WHERE condition, and an empty key updates every row. The values array is not modified
        /// here. If values is shorter than columns, an IndexOutOfRangeException is thrown before
        /// NonQuery runs.
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;

            var columnValueTuple = new string[columns.Length];

            for (var i = 0; i < columns.Length; i++)
            {
                columnValueTuple[i] = $"[{columns[i]}] = '{values[i]?.Replace("'", "''")}'";
            }

            if (key == string.Empty)
                query = $"UPDATE {table} SET {string.Join(", ", columnValueTuple)}";
            else
                query = $"UPDATE {table} SET {string.Join(", ", columnValueTuple)} WHERE {key}";

            return NonQuery(query);
        }

        /// <summary>
        /// With no condition, every row of the table is deleted.
        /// </summary>
        public static bool Delete(string table)
        {
            return NonQuery("DELETE FROM " + table);

        }

        public static bool Delete(string table, string condition)
        {
            return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }

        /// <summary>
        /// Uses the DefaultKey field as the id column.
        /// </summary>
        public static IDB Previous(string table, string id)
        {
            return Previous(table, DefaultKey, id);
        }

        /// <summary>
        /// Fetches the row with the largest idField below idValue. If there is none and no error
        /// occurred, it wraps to the last row. With ids 1, 2 and 3 and idValue 1, the first query
        /// is empty, so row 3 is returned. CloseReader runs first so the first reader and its
        /// connection are released before the second query.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} < '{idValue?.Replace("'", "''")}' ORDER BY {idField} DESC LIMIT 1";
            var records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} ORDER BY {idField} DESC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        /// <summary>
        /// Same stepping as Previous, but both the first lookup and the wrap-around keep only rows
        /// where constantKey equals constantValue.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} < '{idValue?.Replace("'", "''")}' AND {constantKey} = '{constantValue?.Replace("'", "''")}' ORDER BY {idField} DESC LIMIT 1";
            IDB records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} WHERE {constantKey} = '{constantValue?.Replace("'", "''")}' ORDER BY {idField} DESC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        /// <summary>
        /// Same as the constrained Previous, with the constant column fixed to Tipo.
        /// </summary>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} < '{idValue?.Replace("'", "''")}' AND Tipo = '{idType?.Replace("'", "''")}' ORDER BY {idField} DESC LIMIT 1";
            var records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} WHERE Tipo = '{idType?.Replace("'", "''")}' ORDER BY {idField} DESC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        /// <summary>
        /// Uses the DefaultKey field as the id column.
        /// </summary>
        public static IDB Next(string table, string id)
        {
            return Next(table, DefaultKey, id);
        }

        /// <summary>
        /// Mirror of Previous: takes the smallest idField above idValue. At the end it wraps to the
        /// first row, so with ids 1, 2 and 3 and idValue 3, row 1 is returned.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} >'{idValue?.Replace("'", "''")}' ORDER BY {idField} ASC LIMIT 1";
            var records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} ORDER BY {idField} ASC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        /// <summary>
        /// Same as Next, with both queries restricted to constantKey equal to constantValue.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} > '{idValue?.Replace("'", "''")}' AND {constantKey} = '{constantValue?.Replace("'", "''")}' ORDER BY {idField} ASC LIMIT 1";
            var records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} WHERE {constantKey} = '{constantValue?.Replace("'", "''")}' ORDER BY {idField} ASC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        /// <summary>
        /// Same as the constrained Next, with the constant column fixed to Tipo.
        /// </summary>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            var query = $"SELECT * FROM {table} WHERE {idField} > '{idValue?.Replace("'", "''")}' AND Tipo = '{idType?.Replace("'", "''")}' ORDER BY {idField} ASC LIMIT 1";
            var records = new PostgreSQL(query);
            if (!records.HasRows && !records.HasErrors)
            {
                records.CloseReader();
                query = $"SELECT * FROM {table} WHERE Tipo = '{idType?.Replace("'", "''")}' ORDER BY {idField} ASC LIMIT 1";
                records.Query(query);
            }
            return records;
        }

        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            var result = false;

            var cnn = new Npgsql.NpgsqlConnection(connectionString);
            try
            {
                cnn.Open();
                var sql_insert = $"INSERT INTO {table} ({string.Join(",", fields)}) VALUES ('{string.Join("','", data.Select(d => d?.Replace("'", "''")))}',@image)";
                LogQuery(sql_insert);
                Npgsql.NpgsqlCommand cm;
                cm = new Npgsql.NpgsqlCommand(sql_insert, cnn);
                cm.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, photo.Length).Value = photo;
                cm.ExecuteNonQuery();
                cm.Dispose();
                result = true;

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }


            return result;

        }

        /// <summary>
        /// condition is appended right after the parameter, so it must carry its own WHERE keyword.
        /// An empty condition updates every row.
        /// </summary>
        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            var result = false;

            var cnn = new Npgsql.NpgsqlConnection(connectionString);

            try
            {
                cnn.Open();
                var sql_update = "UPDATE " + table + " SET " + field + " = @image " + condition;
                LogQuery(sql_update);
                Npgsql.NpgsqlCommand cm_2 = new Npgsql.NpgsqlCommand(sql_update, cnn);
                cm_2.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, image.Length).Value = image;
                cm_2.ExecuteNonQuery();
                cm_2.Dispose();
                result = true;

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }


            return result;
        }

        /// <summary>
        /// Encodes the image as JPEG in memory and stores the bytes as bytea. condition must
        /// include its own WHERE. Only PostgresException is caught, so encoding errors propagate,
        /// while the finally block still closes the connection.
        /// </summary>
        public static bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            var result = false;

            var cnn = new Npgsql.NpgsqlConnection(connectionString);
            try
            {
                cnn.Open();
                var query = "UPDATE " + table + " SET " + field + "=@image " + condition;
                var cm = new Npgsql.NpgsqlCommand(query, cnn);

                MemoryStream ms = new MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] data = new byte[ms.Length];
                // Image.Save leaves the stream position at the end. Without rewinding, Read would
                // copy nothing and the stored array would stay all zeros.
                ms.Position = 0;
                ms.Read(data, 0, Convert.ToInt32(ms.Length));
                cm.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, Convert.ToInt32(ms.Length)).Value = data;
                LogQuery(query);
                cm.ExecuteNonQuery();
                cm.Dispose();
                result = true;

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }


            return result;
        }

        // Remove SQL Server brackets [] ---

        public static string ParseQuery(ref string query, bool select = false)
        {
            // The check is case-sensitive and looks anywhere in the text, even inside literals. A
            // query containing "PROCEDURE" or "FUNCTION" skips both IDB.ParseQuery and bracket
            // removal. The result is returned and also written back through ref.
            if (query.Contains("PROCEDURE") || query.Contains("FUNCTION"))
            {
                return query;//Query can't be parsed
            }
            else
            {
                IDB.ParseQuery(ref query, false);
                query = RemoveBracketsOutsideLiterals(query);
                return query;
            }
        }

        /// <summary>
        /// Works in one pass, toggling inLiteral at each apostrophe; the apostrophe itself is
        /// always kept. A doubled '' toggles twice, so the state is unchanged after it. "SELECT [a]
        /// FROM t WHERE b = '[x]'" becomes "SELECT a FROM t WHERE b = '[x]'". An unmatched quote
        /// makes the rest of the text count as literal, so its brackets stay.
        /// </summary>
        internal static string RemoveBracketsOutsideLiterals(string query)
        {
            var sb = new System.Text.StringBuilder(query.Length);
            var inLiteral = false;
            foreach (var c in query)
            {
                if (c == '\'')
                    inLiteral = !inLiteral;
                if (inLiteral || (c != '[' && c != ']'))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        // Get Data ----
        public override object GetData(string Column)
        {
            return GetData(Column, string.Empty);
        }

        // Get Data ----
        public override object GetData(string Column, object Default)
        {
            // DBNull maps to the caller's default. Any other value is returned as the provider
            // object.
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return m_dr[Column];
        }
        // OBTIENE EL STRING CON DEFAULT VACIO
        public override string GetString(string Column)
        {
            return GetString(Column, string.Empty);
        }

        // OBTIENE EL STRING CON DEFAULT
        public override string GetString(string Column, string Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return ((String)m_dr[Column]).Trim();
        }
        // OBTIENE UN INT CON DEFAULT 0
        public override int GetInt(string Column)
        {
            return GetInt(Column, 0);
        }
        // OBTIENE UN INT CON DEFAULT
        public override int GetInt(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return Convert.ToInt32(m_dr[Column]);
        }
        // OBTIENE UN DECIMAL CON DEFAULT 0
        public override decimal GetDecimal(string Column)
        {
            return GetDecimal(Column, 0.0M);
        }
        // OBTIENE UN DECIMAL CON DEFAULT
        public override decimal GetDecimal(string Column, decimal Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return Convert.ToDecimal(m_dr[Column]);
        }
        // OBTIENE UN BOOL CON DEFAULT
        public override bool GetBool(string Column)
        {
            return GetBool(Column, false);
        }
        // OBTIENE UN BOOL CON DEFAULT
        public override bool GetBool(string Column, bool Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return Convert.ToBoolean(m_dr[Column]);
        }

        // READ ----
        public override bool Read()
        {

            try
            {
                if (m_dr != null)
                    return m_dr.Read();
            }
            catch (Npgsql.PostgresException exc)
            {
                if (exc.ErrorCode == 1205)
                {
                    CloseReader();
                    Query(m_query);
                    return Read();
                }
                throw;
            }

            return false;
        }

        /// <summary>
        /// Setting m_dr to null makes HasRows false, FieldCount 0 and Read false. A
        /// non-transactional reader also closes its own connection here, because of
        /// CommandBehavior.CloseConnection.
        /// </summary>
        public override void CloseReader()
        {
            if (m_dr != null)
            {
                m_dr.Close();
                m_dr = null;
            }
        }

        // Query ----
        public override void Query(string query, bool useTransaction)
        {
            try
            {
                //Remover dependencia de MSSQL
                ParseQuery(ref query);

                LogQuery(query);

                if (!useTransaction)
                {
                    var cnn = new Npgsql.NpgsqlConnection(connectionString);
                    var cm = new Npgsql.NpgsqlCommand(query, cnn);
                    m_connectionTimeOut = cnn.ConnectionTimeout * 1000;
                    m_query = query;
                    cnn.Open();
                    try
                    {
                        // CloseConnection makes closing the reader also close this connection,
                        // which is why cnn is not disposed when the call succeeds.
                        m_dr = cm.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    catch
                    {
                        // If ExecuteReader fails, no reader owns the connection, so it is released
                        // here before the outer catch records the error.
                        cm.Dispose();
                        cnn.Dispose();
                        throw;
                    }
                    // The reader stays usable after its command is disposed.
                    cm.Dispose();
                }
                else
                {
                    if (!IsTransactionOpen())
                    {
                        this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                        this.transactionCnn.Open();
                        this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                    }
                    var cm = new Npgsql.NpgsqlCommand(query, transactionCnn, transaction);
                    m_dr = cm.ExecuteReader();
                }

                HasErrors = false;
            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Code = exc.ErrorCode.ToString();
                Err.Description
                    = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";

                HasErrors = true;
            }
            catch (InvalidOperationException exc)
            {
                Err.Code = "-1";
                Err.Description
                    = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
                HasErrors = true;
            }

        }

        /// <summary>
        /// Disposes the transaction and nulls it. The connection is closed and disposed but the
        /// field keeps it. Because IsTransactionOpen tests State == Open, the next transactional
        /// call still creates a fresh connection.
        /// </summary>
        public override void CloseTransaction()
        {
            if (this.transaction != null)
            {
                this.transaction.Dispose();
                this.transaction = null;
            }
            if (this.transactionCnn != null)
            {
                this.transactionCnn.Close();
                this.transactionCnn.Dispose();
            }
        }

        /// <summary>
        /// Returns true even when nothing was open. The finally block always releases the
        /// transaction and its connection, whether the rollback succeeds or fails.
        /// </summary>
        public override bool RollbackTransaction()
        {
            try
            {
                if (IsTransactionOpen())
                    this.transaction.Rollback();
                return true;
            }
            catch (InvalidOperationException exc)
            {
                Err.Description = exc.Message;
                return false;
            }
            catch (ArgumentException exc)
            {
                Err.Description = exc.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        /// <summary>
        /// The IsCompleted check avoids a second Commit on a finished transaction. CloseTransaction
        /// runs twice on success; the second call finds transaction null and only closes the
        /// already closed connection again. With no transaction at all it returns true.
        /// </summary>
        public override bool CommitTransaction()
        {
            try
            {
                if (this.transaction != null)
                {
                    if (!this.transaction.IsCompleted)
                    {
                        this.transaction.Commit();
                    }
                    CloseTransaction();
                }
                return true;
            }
            catch (InvalidOperationException exc)
            {
                Err.Description = exc.Message;
                return false;
            }
            catch (ArgumentException exc)
            {
                Err.Description = exc.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }

        }

        /// <summary>
        /// Judges by the connection state only, not by the transaction object.
        /// </summary>
        private bool IsTransactionOpen()
        {
            if (this.transactionCnn != null && this.transactionCnn.State == ConnectionState.Open)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same INSERT as the static Save, run inside the shared transaction, and it also escapes
        /// the caller's values array in place.
        /// </summary>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i]?.Replace("'", "''");

            }

            var query = $"INSERT INTO {table} ([{string.Join("],[", columns)}]) VALUES ('{string.Join("', '", values)}')";

            return TransactionalNonQuery(query);
        }

        /// <summary>
        /// Same UPDATE as the static Save, run inside the shared transaction. An empty key updates
        /// every row.
        /// </summary>
        public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;

            var columnValueTuplesArray = new string[columns.Length];
            for (var i = 0; i < columns.Length; i++)
            {
                columnValueTuplesArray[i] = $"[{columns[i]}] = '{values[i]?.Replace("'", "''")}'";
            }

            if (key == string.Empty)
                query = $"UPDATE {table} SET {string.Join(", ", columnValueTuplesArray)}";
            else
                query = $"UPDATE {table} SET {string.Join(", ", columnValueTuplesArray)} WHERE {key}";

            return TransactionalNonQuery(query);
        }

        /// <summary>
        /// When TransactionTableExists reports that the table is absent, nothing is deleted and the
        /// result is still true.
        /// </summary>
        public override bool TransactionDelete(string table)
        {
            if (!TransactionTableExists(table, false))
                return true;

            var query = "DELETE FROM " + table;
            return TransactionalNonQuery(query);

        }

        /// <summary>
        /// Same rule as above: a missing table counts as success and the condition is never
        /// applied.
        /// </summary>
        public override bool TransactionDelete(string table, string condition)
        {
            if (!TransactionTableExists(table, false))
                return true;

            var query = "DELETE FROM " + table + " WHERE " + condition;
            return TransactionalNonQuery(query);
        }

        // Transactional NonQuery ---
        public override bool TransactionalNonQuery(string query)
        {
            try
            {
                //Remover dependencia de MSSQL
                ParseQuery(ref query);

                LogQuery(query);

                if (!IsTransactionOpen())
                {
                    this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                    this.transactionCnn.Open();
                    this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                using (var cm = new Npgsql.NpgsqlCommand(query, this.transactionCnn))
                {
                    cm.Transaction = this.transaction;
                    cm.ExecuteNonQuery();
                    return true;
                }

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Code = exc.ErrorCode.ToString();
                Err.Description
                    = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }
            catch (InvalidOperationException exc)
            {
                Err.Code = "-1";
                Err.Description
                    = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
            }


            return false;
        }

        // Constraint lookup on the transaction, as IDB.TransactionConstraintExists does; unquoted names
        // are kept in lower case, and a "schema." prefix names the schema.
        public override FieldExists TransactionConstraintExists(string companyId, string table, string constraint)
        {
            var query = "SELECT * FROM information_schema.table_constraints WHERE table_schema = COALESCE(NULLIF(@schema, ''), current_schema()) AND table_name = @table AND constraint_name = @constraint";
            // Example: "Sales.Orders" with companyId "01" becomes ["sales","orders01"], so the
            // schema is sales and the table orders01. "Orders" with "01" gives an empty schema,
            // which COALESCE(NULLIF) turns into current_schema(). For "a.b.c", the schema is "a"
            // and the table "c".
            var name = (table + companyId).ToLowerInvariant().Split('.');
            try
            {
                LogQuery(query);
                if (!IsTransactionOpen())
                {
                    this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                    this.transactionCnn.Open();
                    this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                var cm = new Npgsql.NpgsqlCommand(query, this.transactionCnn, this.transaction);
                cm.Parameters.AddWithValue("schema", name.Length > 1 ? name[0] : string.Empty);
                cm.Parameters.AddWithValue("table", name[name.Length - 1]);
                cm.Parameters.AddWithValue("constraint", constraint.ToLowerInvariant());
                m_dr = cm.ExecuteReader();
                HasErrors = false;
            }
            catch (Exception exc) when (exc is Npgsql.PostgresException || exc is InvalidOperationException)
            {
                Err.Code = (exc as Npgsql.PostgresException)?.ErrorCode.ToString() ?? "-1";
                Err.Description = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL error: {'\r'}{exc.Message}";
                HasErrors = true;
            }
            // The result must be taken before CloseReader, because HasRows reads m_dr and is
            // always false once it is closed.
            var result = HasErrors ? FieldExists.Error : HasRows ? FieldExists.Exist : FieldExists.NotExist;
            CloseReader();
            return result;
        }

        // Transactional Scalar ---
        public override long TransactionScalar(string query)
        {
            long result = -1;

            try
            {
                //Remover dependencia de MSSQL
                ParseQuery(ref query);
                LogQuery(query);

                if (!IsTransactionOpen())
                {
                    this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                    this.transactionCnn.Open();
                    this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                object value;
                using (var cm = new Npgsql.NpgsqlCommand(query, this.transactionCnn, this.transaction))
                {
                    value = cm.ExecuteScalar();
                }
                if (value == DBNull.Value)
                    result = 0;
                else
                    result = Convert.ToInt64(value);

            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Code = exc.ErrorCode.ToString();
                Err.Description
                    = $"Query: {'\r'}{query}\r\n" + $"PostgreSQL Error: {'\r'}{exc.Message}";
            }
            catch (InvalidOperationException exc)
            {
                Err.Code = "-1";
                Err.Description
                    = query + '\r' + exc.Message;
            }
            catch (Exception exc)
            {
                Err.Description = exc.Message;
            }

            return result;
        }

        /// <summary>
        /// The transaction is opened before the JPEG is encoded. Only PostgresException is caught,
        /// so an encoding failure propagates while the transaction is left open. condition must
        /// include its own WHERE.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {

            if (!IsTransactionOpen())
            {
                this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                this.transactionCnn.Open();
                this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
            }

            var sql = "UPDATE " + table + " SET " + field + "=@image " + condition;
            LogQuery(sql);

            var result = false;
            var cm = new Npgsql.NpgsqlCommand(sql, this.transactionCnn, this.transaction);

            MemoryStream ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] data = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(data, 0, Convert.ToInt32(ms.Length));
            cm.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, Convert.ToInt32(ms.Length)).Value = data;

            try
            {
                cm.ExecuteNonQuery();
                cm.Dispose();
                result = true;
            }
            catch (Npgsql.PostgresException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }



            return result;

        }

        /// <summary>
        /// Stores the string as a text parameter, with null sent as an empty string. When this is
        /// the first transactional call, it opens the transaction as Serializable rather than
        /// ReadCommitted, so the isolation level of the whole transaction depends on which method
        /// ran first. Every exception is caught.
        /// </summary>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
        {

            if (!IsTransactionOpen())
            {
                this.transactionCnn = new Npgsql.NpgsqlConnection(connectionString);
                this.transactionCnn.Open();
                this.transaction = this.transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }
            var sql = "UPDATE " + table + " SET " + field + "=@image " + condition;
            var result = false;
            var cm = new Npgsql.NpgsqlCommand(sql, this.transactionCnn, this.transaction);
            cm.Parameters.AddWithValue("@image", base64Image ?? string.Empty);
            LogQuery(sql);
            try
            {
                cm.ExecuteNonQuery();
                cm.Dispose();
                result = true;
            }
            catch (Exception ex)
            {
                Err.Description = ex.Message;
                result = false;
            }

            return result;

        }

        // Get Transactional Connection ---
        public override IDbConnection TransactionalConnection
        {
            set { this.transactionCnn = (Npgsql.NpgsqlConnection)value; }
            get { return this.transactionCnn; }
        }

        /// <summary>
        /// Indexes the current reader directly, without the null check that FieldCount has.
        /// </summary>
        public override string GetFieldName(int i)
        {
            return m_dr.GetName(i);
        }
        public override int FieldCount
        {
            get
            {
                if (m_dr != null)
                    return m_dr.FieldCount;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Reflects whether the result has any rows at all, not whether rows remain to be read.
        /// </summary>
        public override bool HasRows
        {
            get
            {
                return m_dr != null && m_dr.HasRows;
            }
        }

        public override long GetLong(string column)
        {
            return GetLong(column, 0);
        }

        /// <summary>
        /// The default is typed int and widened to long when returned.
        /// </summary>
        public override long GetLong(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return Convert.ToInt64(m_dr[Column]);
        }

        /// <summary>
        /// Searches pg_proc for procedures (prokind 'p') whose lowercased name contains name. It
        /// returns null when none match and the comma-joined argument types when exactly one
        /// matches. When a second row arrives after a non-empty result, it returns an empty string.
        /// Example: "p_id integer, p_name character varying" becomes "integer,varchar".
        /// </summary>
        public override string TransactionalGetStoredProcedureArgumentsInfo(string name)
        {
            string result = null;
            var query = "SELECT n.nspname AS schema_name, p.proname AS specific_name," +
                       "pg_get_function_arguments(p.oid) AS arguments " +
                       "FROM pg_proc p " +
                       "LEFT JOIN pg_namespace n ON p.pronamespace = n.oid " +
                       "LEFT JOIN pg_language l ON p.prolang = l.oid " +
                       "LEFT JOIN pg_type t ON t.oid = p.prorettype " +
                       "WHERE n.nspname NOT IN( 'pg_catalog','information_schema') " +
                       "AND p.prokind = 'p' " +
                       "AND LOWER(p.proname) like '%" + name.ToLowerInvariant().Replace("'", "''") + "%' " +
                       "ORDER BY schema_name,specific_name";

            Query(query);

            if (this.HasRows)
            {
                while(this.Read())
                {
                    if(!string.IsNullOrEmpty(result))
                    {
                        result = string.Empty;
                        break;
                    }
                    var arguments = this.GetString("arguments").Trim();
                    var argumentsList = arguments.Split(',');
                    // The text after the first space of each trimmed argument is kept as its type.
                    // An empty argument list has no space (IndexOf gives -1), so Substring(0)
                    // yields "" and the result stays empty.
                    var argumentsSplitted = argumentsList.Select(arg => new { RawArg = arg.Trim(), FirstSpace = arg.Trim().IndexOf(' ') });
                    var argumentsTypes = argumentsSplitted.Select(arg => arg.RawArg.Substring(arg.FirstSpace + 1)).ToList();
                    ReplaceArgumentTypes(argumentsTypes);
                    result = string.Join(",", argumentsTypes);
                }
            }

            CloseReader();
            return result;

        }

        /// <summary>
        /// Rewrites only entries that exactly equal "character varying", changing the list in
        /// place.
        /// </summary>
        private void ReplaceArgumentTypes(List<string> arguments)
        {
            for(int i = 0; i < arguments.Count; i++)
            {
                if(arguments[i] == "character varying")
                {
                    arguments[i] = "varchar";
                }
            }
        }
    }
}
