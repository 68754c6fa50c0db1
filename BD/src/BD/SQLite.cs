/*
 * Implements the database layer on SQLite, using one static connection string shared by every
 * caller. Static helpers open a short-lived connection per call, build SQL text by formatting
 * table, column and condition strings, and write any failure into IDB.Err instead of throwing.
 * Instance members hold one open reader in m_dr, which the typed getters read from, and a lazily
 * opened connection and transaction that the Transaction* methods share until CommitTransaction or
 * RollbackTransaction closes them. Before running, query text has each "[c]" replaced with
 * m_companyId; Query, TransactionalNonQuery and TransactionScalar do this, and the Transaction*
 * save and delete helpers apply it to the table name.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace BD
{
    class SQLite : IDB
    {
        /// <summary>
        /// Static, so every instance and every static helper connects to the same database; it must
        /// be set through ObtainConnectionString or the ConnectionString setter before any query
        /// runs.
        /// </summary>
        static string connectionString = string.Empty;

        /// <summary>
        /// Per-instance connection owned by the transaction methods; once closed it stays
        /// referenced, and IsTransactionOpen checks its State, so the next transactional call opens
        /// a fresh one.
        /// </summary>
        private SQLiteConnection transactionCnn;
        private SQLiteTransaction transaction;

        #region "Constructor"
        public SQLite()
        {
        }

        /// <summary>
        /// Runs the given SQL at once through the single-argument Query overload, so the new
        /// instance can be read right away.
        /// </summary>
        public SQLite(string SQLQuery)
        {
            Query(SQLQuery);
        }
        #endregion

        #region "IDB"

        /// <summary>
        /// Any failure from CreateFile propagates as an exception; the method itself only ever
        /// returns true.
        /// </summary>
        public static bool CreateDatabase(string databaseName)
        {
            SQLiteConnection.CreateFile(databaseName);
            return true;
        }

        public static void ObtainConnectionString(string user, string password, string database)
        {
            // FailIfMissing=True makes opening fail when the database file is absent instead of
            // creating an empty one.
            connectionString = string.Format("data source={0};FailIfMissing=True", database);
        }

        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            return string.Format("data source={0};FailIfMissing=True", database);
        }

        /// <summary>
        /// Opens a new connection for this one statement and always closes it in finally; it
        /// returns true only when ExecuteNonQuery finished without throwing.
        /// </summary>
        public static bool NonQuery(string query)
        {
            bool hr = false;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);

            try
            {
                cnn.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(query, cnn))
                {
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                hr = true;
            }
            catch (SQLiteException ex)
            {
                IDB.Err.Code = ex.ErrorCode.ToString();
                // Format argument {1} is a carriage return, so the text reads "Query: ", CR, the
                // query, CRLF, "SQLite error: ", CR, the message; other methods reuse this layout.
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ex.Message);
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ioe.Message);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            return hr;
        }

        /// <summary>
        /// Reports success by opening and closing a connection with the current ConnectionString;
        /// failure details go to IDB.Err and the method returns false.
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    cnn.Close();
                    cnn.Dispose();
                }
                return true;
            }
            catch (SQLiteException e)
            {
                IDB.Err.Code = e.ErrorCode.ToString();
                // Error code 1 stays "1" and code 4060 is reported as "6"; any other code is
                // stored as its number in text form.
                if (e.ErrorCode == 1)
                    IDB.Err.Code = "1";
                else if (e.ErrorCode == 4060)
                    IDB.Err.Code = "6";
                IDB.Err.Description = e.Message;
            }
            catch (Exception ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("ConnectionString = {0} {2} {1}", ConnectionString, ex.Message, (char)13);
            }

            return false;
        }

        /// <summary>
        /// Returns -1 when the query fails and 0 when the scalar is DBNull; an empty result set
        /// yields null, which Convert.ToInt64 also turns into 0.
        /// </summary>
        public static Int64 Scalar(string query)
        {
            Int64 hr = -1;
            SQLiteConnection cnn = new SQLiteConnection(connectionString);

            try
            {
                cnn.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(query, cnn))
                {
                    object obj = cmd.ExecuteScalar();

                    if (obj == DBNull.Value)
                        hr = 0;
                    else
                        hr = Convert.ToInt64(obj);

                    cmd.Dispose();
                }
            }
            catch (SQLiteException ex)
            {
                IDB.Err.Code = ex.ErrorCode.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ex.Message);
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ioe.Message);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            return hr;
        }

        /// <summary>
        /// Quotes are doubled in the caller's array itself, so the caller sees the escaped values
        /// afterwards. Example: table "T", columns {"A","B"}, values {"x","O'k"} gives INSERT INTO
        /// T ([A],[B]) VALUES ('x', 'O''k').
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i].Replace("'", "''");
            }

            string query = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')", table, string.Join("],[", columns), string.Join("', '", values));

            return NonQuery(query);
        }

        /// <summary>
        /// Builds "[col] = 'value'" pairs; columns and values must be the same length or indexing
        /// values throws. Here the escaped copies go into updates, leaving the caller's array
        /// unchanged.
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;
            string[] updates = new string[columns.Length];

            for (int i = 0; i < columns.Length; i++)
            {
                updates[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
            }

            // An empty key updates every row of the table; otherwise key is appended verbatim as
            // the WHERE clause.
            if (key == string.Empty)
            {
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", updates));
            }
            else
            {
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", updates), key);
            }

            return NonQuery(query);
        }

        public static bool Delete(string table)
        {
            // With no condition every row of the table is removed.
            return NonQuery("DELETE FROM " + table);
        }

        public static bool Delete(string table, string condition)
        {
            return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }

        public static IDB Previous(string table, string id)
        {
            return Previous(table, IDB.DefaultKey, id);
        }

        /// <summary>
        /// Returns the row with the largest idField below idValue, wrapping around to the last row
        /// when none is smaller. Example: ids 1, 2, 3 and idValue "1": the first query finds
        /// nothing, so the fallback returns id 3.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 1", table, idField, Escape(idValue));
            SQLite cnn = new SQLite();
            cnn.Query(query);

            // Fallback runs only when the first query succeeded with no rows; after an error the
            // failed instance is returned with HasErrors set.
            if (!cnn.HasRows && !cnn.HasErrors)
            {
                // The first reader is closed before its field m_dr is replaced, which also closes
                // its connection because Query opens it with CommandBehavior.CloseConnection.
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 1", table, idField);
                cnn.Query(query);
            }

            return cnn;
        }

        /// <summary>
        /// Same wrap-around navigation as above, restricted to rows whose constantKey column equals
        /// constantValue; the fallback keeps that filter and returns the last matching row.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 1",
                                                        table, idField, Escape(idValue), constantKey, Escape(constantValue));

            SQLite cnn = new SQLite();
            cnn.Query(query);

            if (!cnn.HasRows && !cnn.HasErrors)
            {
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 1", table, constantKey, Escape(constantValue), idField);
                cnn.Query(query);
            }

            return cnn;
        }

        /// <summary>
        /// Like the filtered Previous, with the filter fixed to the Tipo column, so the table must
        /// have that column.
        /// </summary>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 1",
                                                        table, idField, Escape(idValue), Escape(idType));

            SQLite cnn = new SQLite();
            cnn.Query(query);

            if (!cnn.HasRows && !cnn.HasErrors)
            {
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 1", table, Escape(idType), idField);
                cnn.Query(query);
            }

            return cnn;
        }

        public static IDB Next(string table, string id)
        {
            return Next(table, IDB.DefaultKey, id);
        }

        /// <summary>
        /// Mirror of Previous: the smallest idField above idValue, wrapping to the first row.
        /// Example: ids 1, 2, 3 and idValue "3" returns id 1.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC LIMIT 1", table, idField, Escape(idValue));
            SQLite cnn = new SQLite();
            cnn.Query(query);

            if (!cnn.HasRows && !cnn.HasErrors)
            {
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 1", table, idField);
                cnn.Query(query);
            }

            return cnn;
        }

        /// <summary>
        /// Filtered forward navigation; when no later matching row exists the first row with
        /// constantKey = constantValue is returned.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 1",
                                                         table, idField, Escape(idValue), constantKey, Escape(constantValue));
            SQLite cnn = new SQLite();
            cnn.Query(query);

            if (!cnn.HasRows && !cnn.HasErrors)
            {
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 1", table, constantKey, Escape(constantValue), idField);
                cnn.Query(query);
            }

            return cnn;
        }

        /// <summary>
        /// Forward navigation within one Tipo value, wrapping to the first row of that type.
        /// </summary>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 1",
                                                         table, idField, Escape(idValue), Escape(idType));
            SQLite cnn = new SQLite();
            cnn.Query(query);

            if (!cnn.HasRows && !cnn.HasErrors)
            {
                cnn.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 1", table, Escape(idType), idField);
                cnn.Query(query);
            }

            return cnn;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal; null is passed back
        /// unchanged instead of throwing.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            return false;
        }

        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            return false;
        }

        public static bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            return false;
        }

        #endregion

        #region "IDataReader"
        public override Object GetData(String Column)
        {
            return GetData(Column, string.Empty);
        }

        /// <summary>
        /// DBNull yields Default; a column name the reader lacks, or a call with no open reader,
        /// throws rather than returning Default.
        /// </summary>
        public override Object GetData(String Column, Object Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                return m_dr[Column];
            }
        }

        public override String GetString(String Column)
        {
            return GetString(Column, string.Empty);
        }

        /// <summary>
        /// Non-null values are cast to string, so a column holding a number throws
        /// InvalidCastException; strings come back trimmed at both ends.
        /// </summary>
        public override String GetString(String Column, String Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                return ((string)m_dr[Column]).Trim();
            }
        }

        public override Int32 GetInt(String Column)
        {
            return GetInt(Column, 0);
        }

        public override Int32 GetInt(String Column, Int32 Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                // Convert.ToInt32 accepts numeric or numeric-text values; values beyond the Int32
                // range throw OverflowException.
                return Convert.ToInt32(m_dr[Column]);
            }
        }

        public override Decimal GetDecimal(String Column)
        {
            return GetDecimal(Column, Decimal.Zero);
        }

        public override Decimal GetDecimal(String Column, Decimal Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                return Convert.ToDecimal(m_dr[Column]);
            }
        }

        public override Boolean GetBool(String Column)
        {
            return GetBool(Column, false);
        }

        public override Boolean GetBool(String Column, Boolean Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                return Convert.ToBoolean(m_dr[Column]);
            }
        }

        public override Boolean Read()
        {
            // Returns false when no query has produced a reader, so loops over Read end quietly
            // after a failed Query.
            return (m_dr != null) && m_dr.Read();
        }

        public override void CloseReader()
        {
            if (m_dr != null)
            {
                m_dr.Close();
                // Clearing the field makes HasRows, FieldCount and Read report an empty result
                // until the next Query.
                m_dr = null;
            }
        }
        #endregion

        #region "Transactions"

        /// <summary>
        /// Without a transaction the reader owns a fresh connection; with one it runs on the shared
        /// transaction connection. Only SQLite and invalid-operation errors are caught and
        /// recorded; anything else propagates to the caller.
        /// </summary>
        public override void Query(string query, bool useTransaction)
        {
            query = query.Replace("[c]", m_companyId);

            try
            {

                if (!useTransaction)
                {
                    SQLiteConnection cnn = new SQLiteConnection(connectionString);
                    SQLiteCommand cmd = new SQLiteCommand(query, cnn);

                    try
                    {
                        cnn.Open();
                        // CommandBehavior.CloseConnection ties the connection to the reader, so
                        // CloseReader is what releases this connection.
                        m_dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    catch
                    {
                        cmd.Dispose();
                        cnn.Dispose();
                        // Disposes the command and connection that would otherwise leak, then
                        // rethrows so the outer handlers record the error and set HasErrors.
                        throw;
                    }
                    cmd.Dispose();
                }
                else
                {
                    if (!IsTransactionOpen())
                    {
                        // First transactional call on this instance opens the connection and
                        // starts a ReadCommitted transaction that later calls share.
                        transactionCnn = new SQLiteConnection(ConnectionString);
                        transactionCnn.Open();
                        transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                    }

                    SQLiteCommand cmd = new SQLiteCommand(query, transactionCnn, transaction);
                    // The reader is not opened with CloseConnection here, so closing it leaves the
                    // transaction connection open for further statements.
                    m_dr = cmd.ExecuteReader();
                }

                HasErrors = false;
            }
            catch (SQLiteException ex)
            {
                IDB.Err.Code = ex.ErrorCode.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ex.Message);
                HasErrors = true;
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ioe.Message);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Used from the finally blocks of commit and rollback; transaction is set to null but
        /// transactionCnn keeps the closed connection, which IsTransactionOpen then reports as not
        /// open.
        /// </summary>
        public override void CloseTransaction()
        {
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }

            if (transactionCnn != null)
            {
                transactionCnn.Close();
                transactionCnn.Dispose();
            }
        }

        /// <summary>
        /// Rolls back only while the connection is open, returns true when there was nothing to
        /// undo, and always ends the transaction through CloseTransaction.
        /// </summary>
        public override bool RollbackTransaction()
        {
            try
            {
                if (IsTransactionOpen())
                {
                    transaction.Rollback();
                }
                return true;
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Description = ioe.Message;
                return false;
            }
            catch (ArgumentException e)
            {
                IDB.Err.Description = e.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }

        }

        /// <summary>
        /// Commits whenever a transaction object exists; the finally block closes the transaction
        /// and its connection whether the commit succeeded or not.
        /// </summary>
        public override bool CommitTransaction()
        {
            try
            {
                if (transaction != null)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Description = ioe.Message;
                return false;
            }
            catch (ArgumentException e)
            {
                IDB.Err.Description = e.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        protected bool IsTransactionOpen()
        {
            if (transactionCnn != null && transactionCnn.State == ConnectionState.Open)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Transactional counterpart of the static INSERT Save; the caller's values array is
        /// escaped in place, and "[c]" in the table name becomes m_companyId.
        /// </summary>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
        {
            string query;

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i].Replace("'", "''");
            }

            query = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')", table.Replace("[c]", m_companyId), string.Join("],[", columns), string.Join("', '", values));

            return TransactionalNonQuery(query);
        }

        public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;
            string[] updates = new string[columns.Length];

            for (int i = 0; i < columns.Length; i++)
            {
                updates[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
            }

            // An empty key updates every row; otherwise key is used verbatim as the WHERE clause.
            if (key == string.Empty)
            {
                query = string.Format("UPDATE {0} SET {1}", table.Replace("[c]", m_companyId), string.Join(", ", updates));
            }
            else
            {
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table.Replace("[c]", m_companyId), string.Join(", ", updates), key);
            }

            return TransactionalNonQuery(query);
        }

        public override bool TransactionDelete(string table)
        {
            // A missing table counts as success, so there is nothing to delete. When the existence
            // check itself fails it returns false here too, and the call still reports true.
            if (!TransactionTableExists(table))
                return true;

            string query = "DELETE FROM " + table.Replace("[c]", m_companyId);

            return TransactionalNonQuery(query);
        }

        public override bool TransactionDelete(string table, string condition)
        {
            if (!TransactionTableExists(table))
                return true;

            string query = "DELETE FROM " + table.Replace("[c]", m_companyId) + " WHERE " + condition;

            return TransactionalNonQuery(query);
        }


        /// <summary>
        /// Opens the shared transaction on first use and runs the statement in it. On error it
        /// returns false and leaves the transaction open, so the caller decides whether to roll
        /// back.
        /// </summary>
        public override bool TransactionalNonQuery(string query)
        {
            query = query.Replace("[c]", m_companyId);

            try
            {
                if (!IsTransactionOpen())
                {
                    transactionCnn = new SQLiteConnection(ConnectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                using (SQLiteCommand cmd = new SQLiteCommand(query, transactionCnn))
                {
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    return true;
                }

            }
            catch (SQLiteException ex)
            {
                IDB.Err.Code = ex.ErrorCode.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ex.Message);
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite error: {1}{2}", query, (char)13, ioe.Message);
            }

            return false;
        }

        /// <summary>
        /// Same -1, 0 and value results as the static Scalar, but run inside the shared
        /// transaction.
        /// </summary>
        public override Int64 TransactionScalar(string query)
        {
            query = query.Replace("[c]", m_companyId);

            Int64 hr = -1;

            try
            {
                if (!IsTransactionOpen())
                {
                    transactionCnn = new SQLiteConnection(ConnectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                object obj;
                using (SQLiteCommand cmd = new SQLiteCommand(query, transactionCnn, transaction))
                {
                    obj = cmd.ExecuteScalar();
                }

                if (obj == DBNull.Value)
                    hr = 0;
                else
                    hr = Convert.ToInt64(obj);
            }
            catch (SQLiteException ex)
            {
                IDB.Err.Code = ex.ErrorCode.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSQLite Error: {1}{2}", query, (char)13, ex.Message);
            }
            catch (InvalidOperationException ioe)
            {
                IDB.Err.Code = "-1";
                // This path stores only the query, a carriage return and the message, not the
                // labelled layout used elsewhere.
                IDB.Err.Description = query + "\r" + ioe.Message;
            }

            return hr;
        }

        /// <summary>
        /// Starts a Serializable transaction when none is open, unlike the ReadCommitted one the
        /// other transactional methods start.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                transactionCnn = new SQLiteConnection(ConnectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }

            // condition is appended right after the parameter, so it must carry its own WHERE
            // keyword, e.g. "WHERE Id = 5".
            string query = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
            IDB.LogQuery(query);

            bool hr;

            SQLiteCommand cmd = new SQLiteCommand(query, transactionCnn, transaction);


            MemoryStream mStream = new MemoryStream();
            // The image is re-encoded as JPEG into memory, then copied from position 0 into a byte
            // array bound as a binary parameter.
            image.Save(mStream, ImageFormat.Jpeg);

            Byte[] data = new Byte[mStream.Length];

            mStream.Position = 0;
            mStream.Read(data, 0, (int)mStream.Length);

            cmd.Parameters.Add("?Imagen", System.Data.DbType.Binary, (int)mStream.Length);
            cmd.Parameters["?Imagen"].Value = data;

            try
            {
                cmd.ExecuteNonQuery();
                hr = true;
            }
            catch (SQLiteException ex)
            {
                IDB.Err.Description = ex.Message;
                hr = false;
            }

            IDB.CloseConnection();

            return hr;
        }

        /// <summary>
        /// Stores the text as a bound parameter, so quotes in base64Image need no escaping;
        /// condition must include its own WHERE keyword.
        /// </summary>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                transactionCnn = new SQLiteConnection(ConnectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }

            string query = "UPDATE " + table + " SET " + field + "=@base64Image " + condition;
            bool hr;
            SQLiteCommand cmd = new SQLiteCommand(query, transactionCnn, transaction);
            cmd.Parameters.AddWithValue("@base64Image", base64Image);

            IDB.LogQuery(query);

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                hr = true;
            }
            catch (Exception e)
            {
                IDB.Err.Description = e.Message;
                hr = false;
            }

            return hr;
        }

        /// <summary>
        /// The setter casts to SQLiteConnection, so assigning any other IDbConnection throws
        /// InvalidCastException.
        /// </summary>
        public override System.Data.IDbConnection TransactionalConnection
        {
            get { return transactionCnn; }
            set { transactionCnn = (SQLiteConnection)value; }
        }
        #endregion

        #region "IDataReader2"
        public override string GetFieldName(int i)
        {
            // Requires an open reader; i runs from 0 to FieldCount - 1.
            return m_dr.GetName(i);
        }

        public override int FieldCount
        {
            get
            {
                if (m_dr != null)
                {
                    return m_dr.FieldCount;
                }

                return 0;
            }
        }

        public override bool HasRows
        {
            get
            {
                return (m_dr != null) && m_dr.HasRows;
            }
        }

        public override Int64 GetLong(string column)
        {
            return GetLong(column, 0);
        }

        /// <summary>
        /// Default is an Int32 that widens to the Int64 result when the column is DBNull.
        /// </summary>
        public override Int64 GetLong(String Column, Int32 Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            else
            {
                return Convert.ToInt64(m_dr[Column]);
            }
        }
        #endregion

        /// <summary>
        /// Counts sqlite_master entries of type 'table' with that name; because TransactionScalar
        /// replaces "[c]", a name like "[c]Items" is checked with the company id filled in.
        /// </summary>
        public bool TransactionTableExists(string tableName)
        {
            return (TransactionScalar("SELECT count(name) FROM sqlite_master WHERE type='table' AND name='" + Escape(tableName) + "'") > 0);
        }

        public static bool DatabaseExists(string name)
        {
            return File.Exists(name);
        }

        /// <summary>
        /// Opens the table with SELECT * inside the transaction only to read its column names; the
        /// match ignores case and stops at the first hit, and the reader is closed on every path.
        /// </summary>
        public FieldExists TransactionFieldExits(string table, string field)
        {
            FieldExists hr = FieldExists.NotExist;

            Query("SELECT * FROM " + table, true);

            if (HasErrors)
            {
                CloseReader();
                return FieldExists.Error;
            }

            for (int i = 0; (hr == FieldExists.NotExist) && (i < FieldCount); i++)
            {
                if (GetFieldName(i).ToUpper() == field.ToUpper())
                {
                    hr = FieldExists.Exist;
                }
            }

            CloseReader();

            return hr;
        }

        /// <summary>
        /// Always returns true with "." as the decimal separator and "," as the thousands
        /// separator.
        /// </summary>
        public bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
        {
            decimalSeparator = ".";
            thousandSeparator = ",";
            return true;
        }

        /// <summary>
        /// Reads and writes the same static field that ObtainConnectionString sets, so a change
        /// affects every instance.
        /// </summary>
        public static string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }
    }
}
