/*
 * Wraps a Jet OLE DB database behind the IDB base class, using plain SQL text for every command.
 * Static members build the connection string and run one-off commands, scalar queries, inserts,
 * updates, deletes and record-navigation lookups. Instance members hold one data reader and an
 * optional transaction. Static commands share the static ConnectionString and the static cnn
 * connection. Transactional instance calls open transactionCnn and a transaction on first use and
 * reuse them until CommitTransaction or CloseTransaction. OLE DB and invalid-operation failures do
 * not propagate: they fill Err.Code and Err.Description and return false or -1, or set HasErrors.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Utils;

namespace BD
{
    /// <summary>
    /// Carries two counts that are fixed at construction and exposed read-only: how many tables are
    /// to be updated and how many are done.
    /// </summary>
    public sealed class UpdateDatabaseProgressEventArgs
    {
        private int m_tablesToUpdate;
        private int m_tablesUpdated;
        public UpdateDatabaseProgressEventArgs(int tablesToUpdate, int tablesUpdated)
        {
            m_tablesToUpdate = tablesToUpdate;
            m_tablesUpdated = tablesUpdated;
        }
        public int TablesToUpdate { get { return m_tablesToUpdate; } }
        public int TablesUpdated { get { return m_tablesUpdated; } }
    }

    public class Access : IDB
    {
        /// <summary>
        /// Shared by every static and instance call. It stays empty until one of the
        /// ObtainConnectionString overloads runs, so that must happen before any query, and each
        /// call replaces it.
        /// </summary>
        private static string ConnectionString = string.Empty;
        /// <summary>
        /// The single shared connection used by NonQuery and PictureBoxToBD. Both reopen it from
        /// ConnectionString whenever IsOpen reports it is not open.
        /// </summary>
        private static OleDbConnection cnn;

        /// <summary>
        /// Per-instance connection that carries the transaction. It is created by the first
        /// transactional call and released by CloseTransaction.
        /// </summary>
        private OleDbConnection transactionCnn;
        /// <summary>
        /// Begun on transactionCnn by the first transactional call, or by IsTransactionOpen when
        /// the connection is open but no transaction exists.
        /// </summary>
        private OleDbTransaction transaction;
        /// <summary>
        /// Last command created by Query or a transactional call. CloseReader and CloseTransaction
        /// dispose it.
        /// </summary>
        private OleDbCommand command;

        public Access() {}
        /// <summary>
        /// Runs the query at construction so callers can check HasRows and HasErrors at once; the
        /// navigation methods below depend on this.
        /// </summary>
        public Access(string SQLQuery)
        {
            Query(SQLQuery);
        }
        /// <summary>
        /// Returns false before the first static command ever runs, because cnn is still null then.
        /// </summary>
        public static bool IsOpen()
        {
            if (cnn != null && cnn.State == ConnectionState.Open)
                return true;
            else
                return false;
        }

        #region Connection
        /// <summary>
        /// Always takes the data source from ConnectionSettings.ServerAddress and always appends
        /// the user and password.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database)
        {
            var serverAddress = ConnectionSettings.ServerAddress;
            ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id={1};Password={2};", serverAddress, user, password);
        }
        /// <summary>
        /// Appends User Id and Password only when AuthentificationType equals DatabaseLogin; any
        /// other value yields a string with the data source alone. For example, with address
        /// D:\a.mdb and a non-login type the result is "Provider=Microsoft.Jet.OLEDB.4.0;Data
        /// Source=D:\a.mdb;".
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, int AuthentificationType, string ServerAddress)
        {
            ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", ServerAddress);
            if (AuthentificationType == (int)AuthentificationSystem.DatabaseLogin)
                ConnectionString += string.Format("User Id={0};Password={1};", user, password);
        }
        /// <summary>
        /// Builds the same string as the overload above but returns it without touching the static
        /// ConnectionString, so a connection to another address can be prepared while the current
        /// one stays in effect.
        /// </summary>
        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            var conString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", serverAddress);
            if (authentificationType == (int)AuthentificationSystem.DatabaseLogin)
                conString += string.Format("User Id={0};Password={1};", user, password);

            return conString;
        }
        #endregion

        #region Functions and actions
        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal
        /// </summary>
        private static string EscapeValue(string value)
        {
            // O'Brien becomes O''Brien. A null value passes through as null, and string.Format
            // then renders it as nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Formats a value as a numeric SQL literal, or as a quoted literal when it is not a number
        /// </summary>
        private static string NumericLiteral(string value)
        {
            decimal number;
            // Parsing uses the invariant culture with NumberStyles.Number, so "1,000" yields the
            // literal 1000 and "12.50" yields 12.50. A value such as "A1" falls through to the
            // quoted form 'A1'.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "'" + EscapeValue(value) + "'";
        }
        /// <summary>
        /// Executes a no result query
        /// </summary>
        /// <param name="Query">Query String</param>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool NonQuery(string Query)
        {
            // Each call runs one command on the shared cnn. The connection is then closed after
            // success and after failure alike, so the next call opens it again.
            try
            {
                if (!IsOpen()) // preserves a single opened connection. if using transactions, call closeConnection() to close underlying connection
                {
                    cnn = new OleDbConnection(ConnectionString);
                    cnn.Open();
                }

                OleDbCommand command = new OleDbCommand(Query, cnn);
                command.ExecuteNonQuery();
                command.Dispose();
                CloseConnection();
                return true;
            }
            catch (OleDbException err)
            {
                CloseConnection();
                // Records the SQLSTATE of the first provider error. The description puts a
                // carriage return before the query and before the provider message, because format
                // argument 2 is the '\r' character.
                Err.Code = err.Errors[0].SQLState;
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", Query, err.Message, '\r');
                return false;
            }
            catch (System.InvalidOperationException ex)
            {
                CloseConnection();
                Err.Code = "-1";
                Err.Description = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Test if current db connection is working
        /// </summary>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool TestConnection()
        {
            try
            {
                // Uses a local connection that hides the static cnn, so a test never opens, closes
                // or replaces the shared connection.
                OleDbConnection cnn = new OleDbConnection(ConnectionString);
                cnn.Open();
                cnn.Close();
                return true;
            }
            catch (OleDbException err)
            {
                Err.Code = err.Errors[0].SQLState;
                Err.Description = err.Message;
                return false;
            }
            catch (System.InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Executes a scalar query without using transactions
        /// </summary>
        /// <param name="Query">Query string</param>
        /// <returns>Scalar value of executed Query</returns>
        public static long Scalar(string Query)
        {
            // Stays -1 when the query fails, so -1 means failure.
            long Value = -1;

            using (OleDbConnection cnn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    cnn.Open();
                    object id = new OleDbCommand(Query, cnn).ExecuteScalar();

                    // A DBNull result, such as MAX over no rows, gives 0. Any other result is
                    // converted with Convert.ToInt64; for example, a count of 7 returns 7.
                    if (id == System.DBNull.Value)
                        Value = 0;
                    else
                        Value = Convert.ToInt64(id);

                    cnn.Close();
                    cnn.Dispose();
                }
                catch (OleDbException sqlErr)
                {
                    // Unlike NonQuery, this stores the exception's numeric ErrorCode rather than
                    // the SQLSTATE text.
                    Err.Code = sqlErr.ErrorCode.ToString();
                    Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", Query, sqlErr.Message, '\r');
                }
                catch (System.InvalidOperationException ex)
                {
                    Err.Code = "-1";
                    Err.Description = Query + "\r" + ex.Message;
                }

                return Value;
            }
        }
        /// <summary>
        /// Writes a table row
        /// </summary>
        /// <param name="table">Table to write</param>
        /// <param name="columns">Columns</param>
        /// <param name="values">Values</param>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {
            // Quotes are doubled in place, so the caller's array is changed. Every value, numbers
            // included, becomes a quoted literal, and values needs exactly one entry per column.
            for (int i = 0; i < values.Length; i++)
                values[i] = values[i].Replace("'", "''");
            // For example, columns {Name, City} and values {O'Neil, Rome} give INSERT INTO T
            // ([Name],[City]) VALUES ('O''Neil', 'Rome').
            return NonQuery(string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')", table, string.Join("],[", columns), string.Join("', '", values)));
        }
        /// <summary>
        /// Overwrites a table row
        /// </summary>
        /// <param name="table">Table to write</param>
        /// <param name="columns">Columns</param>
        /// <param name="values">Values</param>
        /// <param name="key">Row Key</param>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;
            string[] newMatch = new string[columns.Length];
            // Pairs columns with values by index, so values must have at least as many entries as
            // columns. Each value is written as a quoted literal with its quotes doubled.
            for (int i = 0; i < columns.Length; i++)
                newMatch[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));

            // key is raw WHERE text. An empty key drops the WHERE clause, so every row of the
            // table is updated.
            if (key == string.Empty)
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", newMatch));
            else
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", newMatch), key);

            return NonQuery(query);
        }
        /// <summary>
        /// Deletes a table rows
        /// </summary>
        /// <param name="table">Name of non view table</param>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool Delete(string table)
        {
            // Without a condition, every row in the table is removed.
            return NonQuery("DELETE FROM " + table);
        }
        /// <summary>
        /// Deletes a table rows with condition query
        /// </summary>
        /// <param name="table">Name of non view table</param>
        /// <param name="condition">Condition query</param>
        /// <returns>True if succeded, false otherwise</returns>
        public static bool Delete(string table, string condition)
        {
            // condition is inserted as raw SQL text after WHERE.
            return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }

        /// <summary>
        /// Obtains the previous element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="id">Key id name</param>
        /// <returns>Access class reader</returns>
        public static IDB Previous(string table, string id)
        {
            // Uses DefaultKey as the key field name and id as the key value.
            return Previous(table, DefaultKey, id);
        }
        /// <summary>
        /// Obtains the previous element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <returns>Access class reader</returns>
        public static IDB Previous(string table, string idField, string idValue)
        {
            // Finds the row with the largest key below idValue. The value is compared as a quoted
            // literal with its quotes doubled.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC", table, idField, EscapeValue(idValue));
            Access anteriorDataReader = new Access(query);

            // When the lookup succeeds but finds nothing (idValue is already the first row), it
            // wraps around to the row with the largest key. For example, with keys 1 to 5 and
            // idValue 1 it returns row 5. A failed query is returned unchanged so the caller sees
            // HasErrors.
            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} DESC", table, idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Obtains the previous element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <param name="constantKey">Constant database field name</param>
        /// <param name="constantValue">Constant database field name</param>
        /// <returns>Access class reader</returns>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // Same as the overload above, but only rows whose constantKey equals constantValue are
            // searched.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            Access anteriorDataReader = new Access(query);

            // The wrap-around stays inside the same constantKey group, returning that group's last
            // row.
            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC", table, constantKey, EscapeValue(constantValue), idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Obtains the previous element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <param name="idType">Report type</param>
        /// <returns>Access class reader</returns>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {
            // NumericLiteral lets a numeric idValue be compared as a number rather than as text,
            // and only rows whose Tipo column equals idType are considered.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < {2} AND Tipo = '{3}' ORDER BY {1} DESC", table, idField, NumericLiteral(idValue), EscapeValue(idType));
            Access anteriorDataReader = new Access(query);

            // With no smaller key of this Tipo, it returns the last row of that Tipo.
            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC", table, EscapeValue(idType), idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Obtains the next element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="id">Key id name</param>
        /// <returns>Access class reader</returns>
        public static IDB Next(string table, string id)
        {
            // Uses DefaultKey as the key field name and id as the key value.
            return Next(table, DefaultKey, id);
        }
        /// <summary>
        /// Obtains the next element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <returns>Access class reader</returns>
        public static IDB Next(string table, string idField, string idValue)
        {
            // Finds the row with the smallest key above idValue, compared as a quoted literal.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC", table, idField, EscapeValue(idValue));
            Access anteriorDataReader = new Access(query);

            // When the current row is already the last one, it wraps around to the first row. For
            // example, with keys 1 to 5 and idValue 5 it returns row 1.
            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} ASC", table, idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Obtains the next element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <param name="constantKey">Constant database field name</param>
        /// <param name="constantValue">Constant database field name</param>
        /// <returns>Access class reader</returns>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // Searches only rows whose constantKey equals constantValue, and the fallback below
            // wraps to that group's first row.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            Access anteriorDataReader = new Access(query);

            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC", table, constantKey, EscapeValue(constantValue), idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Obtains the next element in relation to an ID
        /// </summary>
        /// <param name="table">Table to select</param>
        /// <param name="idField">Key id name</param>
        /// <param name="idValue">Key value</param>
        /// <param name="idType">Report type</param>
        /// <returns>Access class reader</returns>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            // Uses a numeric comparison when idValue parses as a number and is limited to the
            // given Tipo. With no larger key, the fallback returns the first row of that Tipo.
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} > {2} AND Tipo = '{3}' ORDER BY {1} ASC", table, idField, NumericLiteral(idValue), EscapeValue(idType));
            Access anteriorDataReader = new Access(query);

            if (!anteriorDataReader.HasRows && !anteriorDataReader.HasErrors)
            {
                anteriorDataReader.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC", table, EscapeValue(idType), idField);
                anteriorDataReader.Query(query);
            }
            return anteriorDataReader;
        }
        /// <summary>
        /// Converts a Picture Box to a Binary JPEG type of image
        /// Ready for DB store
        /// </summary>
        /// <param name="image">Image to convert</param>
        /// <returns></returns>
        public static bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            // Runs on the shared cnn and opens it when needed.
            if (!IsOpen())
            {
                cnn = new OleDbConnection(ConnectionString);
                cnn.Open();
            }

            // condition is appended directly after the parameter marker, so it must carry its own
            // WHERE keyword, as in "WHERE Id = 3".
            string query = "UPDATE " + table + " SET " + field + "=? " + condition;
            OleDbCommand cmd = new OleDbCommand(query, cnn);

            // Encodes the image as JPEG in memory, then copies the encoded bytes into an array
            // sized to the stream length.
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Jpeg);

            byte[] data = new Byte[stream.Length];
            stream.Position = 0;
            stream.Read(data, 0, (int)stream.Length);

            // OLE DB binds parameters by position, so this single parameter fills the one ? marker
            // whatever its name.
            cmd.Parameters.Add("@Imagen", OleDbType.Binary, (int)stream.Length);
            cmd.Parameters["@Imagen"].Value = data;
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (OleDbException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Finalizes current DB connection
        /// </summary>
        public static void CloseConnection()
        {
            // Does nothing when the shared connection was never opened or is already closed.
            if (IsOpen())
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Compacts the database file through the JRO.JetEngine COM component, using late binding
        /// by reflection. It reads through the current ConnectionString and writes a compacted copy
        /// to TempDB.mdb in IniFiles.AppPath. The original file at ConnectionSettings.ServerAddress
        /// is then deleted and the copy moved into its place. Any exception along the way returns
        /// false with the message in Err.Description.
        /// </summary>
        public static bool CompactDataBase()
        {
            try
            {
                var tempDatabase = IniFiles.AppPath + "TempDB.mdb";
                var normalDatabase = ConnectionSettings.ServerAddress;
                object objJetService = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                object[] source = new object[] {
                    ConnectionString,
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tempDatabase + ";Jet OLEDB:Engine Type=5"
                };
                objJetService.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, objJetService, source);
                System.IO.File.Delete(normalDatabase);
                System.IO.File.Move(tempDatabase, normalDatabase);
                Marshal.ReleaseComObject(objJetService);
                objJetService = null;
                return true;
            }
            catch (Exception exp)
            {
                Err.Description = exp.Message;
                return false;
            }
        }
        #endregion

        #region Getting Data
        public override object GetData(string Column)
        {
            // A null column comes back as an empty string rather than null or DBNull.
            return GetData(Column, string.Empty);
        }
        public override object GetData(string Column, object Default)
        {
            // Reads the column from the current row, so Read must have returned true first.
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else
                return m_dr[Column];
        }
        public override string GetString(string Column)
        {
            return GetString(Column, string.Empty);
        }
        public override string GetString(string Column, string Default)
        {
            // The cast requires a text column. Surrounding spaces are trimmed, and DBNull gives
            // Default.
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else
                return ((string)m_dr[Column]).Trim();
        }
        public override int GetInt(string Column)
        {
            return GetInt(Column, 0);
        }
        public override int GetInt(string Column, int Default)
        {
            // DBNull gives Default. Any other value goes through Convert.ToInt32, so a stored 12.7
            // becomes 13.
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else
                return Convert.ToInt32(m_dr[Column]);
        }
        public override long GetLong(string column)
        {
            return GetLong(column, 0);
        }
        /// <summary>
        /// Default is typed int, and it is widened to long when returned.
        /// </summary>
        public override long GetLong(string Column, int Default)
        {
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else
                return Convert.ToInt64(m_dr[Column]);
        }
        public override decimal GetDecimal(string Column)
        {
            return GetDecimal(Column, 0);
        }
        public override decimal GetDecimal(string Column, decimal Default)
        {
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else
                return Convert.ToDecimal(m_dr[Column]);
        }
        public override bool GetBool(string Column)
        {
            return GetBool(Column, false);
        }
        /// <summary>
        /// A text value counts as true only when it is exactly "1"; "true" or "0" give false.
        /// Non-text values, such as a Yes/No field or a number, go through Convert.ToBoolean, where
        /// any nonzero number is true.
        /// </summary>
        public override bool GetBool(string Column, bool Default)
        {
            if (m_dr[Column] == System.DBNull.Value)
                return Default;
            else if (m_dr[Column] as string != null)
            {
                if ((string)m_dr[Column] == "1")
                    return true;
                else
                    return false;
            }
            else
                return Convert.ToBoolean(m_dr[Column]);
        }
        #endregion

        #region IDB
        /// <summary>
        /// Access reader has rows
        /// </summary>
        public override bool HasRows
        {
            get
            {
                // Returns false when there is no reader, which is the case after a failed query or
                // after CloseReader.
                if (m_dr != null && m_dr.HasRows)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Moves reader to next row key
        /// </summary>
        /// <returns>True if next row is not null, false otherwise</returns>
        public override bool Read()
        {
            // Returns false without a reader, so loops over a failed query end at once.
            if (m_dr != null)
                return m_dr.Read();
            else
                return false;
        }
        /// <summary>
        /// Closes current data reader and underlying command
        /// </summary>
        public override void CloseReader()
        {
            // For a non-transactional query, closing the reader also closes its connection,
            // because the reader was opened with CommandBehavior.CloseConnection.
            if (m_dr != null)
            {
                m_dr.Close();
                m_dr.Dispose();
                m_dr = null;
            }
            if (command != null)
            {
                command.Dispose();
                command = null;
            }
        }
        /// <summary>
        /// Executes a table Query to return a table row
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="useTransaction">Runs the query inside the current transaction</param>
        public override void Query(string query, bool useTransaction)
        {
            // Replaces every "[c]" marker in the text with m_companyId before the query runs.
            query = query.Replace("[c]", m_companyId);

            // Only one reader is kept per instance, so the previous reader and command are
            // released first.
            CloseReader();
            OleDbConnection readerCnn = null;

            try
            {
                // Outside a transaction, each query gets a fresh connection, and that connection
                // lives exactly as long as the reader.
                if (!useTransaction) // preserves a single opened connection per reader instance
                {
                    readerCnn = new OleDbConnection(ConnectionString);
                    command = new OleDbCommand(query, readerCnn);
                    readerCnn.Open();
                    m_dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    // Inside a transaction, the command must be enlisted in the pending
                    // transaction. ADO.NET rejects commands on a connection with a pending local
                    // transaction when they lack it.
                    if (!IsTransactionOpen())
                    {
                        transactionCnn = new OleDbConnection(ConnectionString);
                        transactionCnn.Open();
                        transaction = transactionCnn.BeginTransaction();
                    }
                    command = new OleDbCommand(query, transactionCnn, transaction);
                    m_dr = command.ExecuteReader();
                }
                // Cleared only on success, so a failure leaves HasErrors true until the next
                // successful query.
                HasErrors = false;
            }
            catch (OleDbException sqlErr)
            {
                // Only the non-transactional connection is closed here; a failure leaves the
                // transaction connection open for rollback.
                if (readerCnn != null)
                {
                    readerCnn.Close();
                    readerCnn.Dispose();
                }
                Err.Code = sqlErr.Errors[0].SQLState;
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, sqlErr.Message, '\r');
                HasErrors = true;
            }
            catch (System.InvalidOperationException ex)
            {
                if (readerCnn != null)
                {
                    readerCnn.Close();
                    readerCnn.Dispose();
                }
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, ex.Message, '\r');
                HasErrors = true;
            }
        }
        /// <summary>
        /// Gets the field name of a columns index
        /// </summary>
        /// <param name="i">Index</param>
        /// <returns>Field Name</returns>
        public override string GetFieldName(int i)
        {
            // Requires an open reader, and i must be a column index from 0 to FieldCount - 1.
            return m_dr.GetName(i);
        }
        /// <summary>
        /// Gets the number of fields in the current object
        /// </summary>
        /// <returns></returns>
        public override int FieldCount
        {
            get
            {
                return m_dr.FieldCount;
            }
        }
        /// <summary>
        /// Releases the current transaction and disposes current underlying database connection
        /// </summary>
        public override void CloseTransaction()
        {
            // Disposes the transaction without committing it, then closes the connection. It does
            // nothing when no transaction exists, even if transactionCnn is open.
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
                transactionCnn.Close();
                transactionCnn.Dispose();
                transactionCnn = null;
                if (command != null)
                    command.Dispose();
                command = null;
            }
        }
        /// <summary>
        /// Executes current transaction rollback
        /// </summary>
        /// <returns>True if successfully rolled back, false otherwise</returns>
        public override bool RollbackTransaction()
        {
            try
            {
                // IsTransactionOpen may begin a new transaction on an open connection, which is
                // then rolled back at once. With no connection open, the call still returns true.
                if (IsTransactionOpen())
                {
                    // The connection and transaction objects stay in place after the rollback;
                    // CloseTransaction releases them.
                    transaction.Rollback();
                }
                return true;
            }
            catch (System.InvalidOperationException ex)
            {
                Err.Description = ex.Message;
                transaction.Dispose();
                return false;
            }
            catch (ArgumentException ex)
            {
                Err.Description = ex.Message;
                transaction.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Executes current transaction commit
        /// Terminates and closes open transaction
        /// </summary>
        /// <returns></returns>
        public override bool CommitTransaction()
        {
            try
            {
                // Returns true when no transaction exists.
                if (transaction != null)
                {
                    transaction.Commit();
                    // Releasing everything after the commit makes the next transactional call open
                    // a new connection and transaction.
                    CloseTransaction();
                }
                return true;
            }
            catch (System.InvalidOperationException ex)
            {
                Err.Description = ex.Message;
                transaction.Dispose();
                return false;
            }
            catch (ArgumentException ex)
            {
                Err.Description = ex.Message;
                transaction.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Tests if current underlying transaction is open, creates new if needed
        /// </summary>
        private bool IsTransactionOpen()
        {
            // Returns true only when transactionCnn is open. It has a side effect: if that
            // connection is open but has no transaction, one is begun here.
            if (transactionCnn != null && transactionCnn.State == ConnectionState.Open)
            {
                if (transaction == null)
                    transaction = transactionCnn.BeginTransaction();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Inserts a non query row into table with transaction
        /// </summary>
        /// <param name="table">Table to write to</param>
        /// <param name="columns">Columns to write</param>
        /// <param name="values">Column related values to write</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
        {
            // Quotes are doubled in the caller's array, and every value is inserted as a quoted
            // literal. The "[c]" marker in the table name is replaced with m_companyId.
            for (int i = 0; i < values.Length; i++)
                values[i] = values[i].Replace("'", "''");
            var query = string.Format("INSERT INTO {0}\r\n([{1}]) VALUES ('{2}')", table.Replace("[c]", m_companyId), string.Join("],[", columns), string.Join("', '", values));
            return TransactionalNonQuery(query);
        }
        /// <summary>
        /// Saves a row into table with transaction
        /// </summary>
        /// <param name="table">Table to write to</param>
        /// <param name="columns">Columns to write</param>
        /// <param name="values">Column related values to write</param>
        /// <param name="key">Condition of the rows to update</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;
            string[] newMatch = new string[columns.Length];
            // Pairs each column with the value at the same index. An empty key updates every row
            // of the table within the transaction.
            for (int i = 0; i < columns.Length; i++)
                newMatch[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
            if (key == string.Empty)
                query = string.Format("UPDATE {0} SET {1}", table.Replace("[c]", m_companyId), string.Join(", ", newMatch));
            else
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table.Replace("[c]", m_companyId), string.Join(", ", newMatch), key);
            return TransactionalNonQuery(query);
        }
        /// <summary>
        /// Executes an sql non query with transaction opened
        /// </summary>
        /// <param name="query">Query string</param>
        /// <returns>true if succeded, false otherwise</returns>
        public override bool TransactionalNonQuery(string query)
        {
            // The "[c]" marker is replaced across the whole query text, not just the table name.
            query = query.Replace("[c]", m_companyId);
            try
            {
                // The first transactional call on an instance opens the connection and begins the
                // transaction; later calls reuse both.
                if (!IsTransactionOpen())
                {
                    transactionCnn = new OleDbConnection(ConnectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction();
                }
                command = new OleDbCommand(query, transactionCnn, transaction);
                command.CommandText = query;
                command.ExecuteNonQuery();
                // On failure it returns false and leaves the transaction open, so the caller can
                // choose between RollbackTransaction and continuing.
                return true;
            }
            catch (OleDbException sqlErr)
            {
                Err.Code = sqlErr.Errors[0].SQLState;
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, sqlErr.Message, '\r');
            }
            catch (System.InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, ex.Message, '\r');
            }
            return false;
        }
        /// <summary>
        /// Executes a row count requesting query that requieres
        /// previous transaction Deletes/Truncation/Non query command.
        /// </summary>
        /// <param name="query">Query string</param>
        /// <returns>Scalar value of identity query or 0 if no rows, -1 on Err</returns>
        public override long TransactionScalar(string query)
        {
            // Stays -1 on failure. DBNull gives 0, and any other result is converted with
            // Convert.ToInt64.
            long Value = -1;
            query = query.Replace("[c]", m_companyId);
            try
            {
                if (!IsTransactionOpen())
                {
                    transactionCnn = new OleDbConnection(ConnectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction();
                }
                // Running on the transaction connection lets the query see rows written earlier in
                // the same uncommitted transaction.
                command = new OleDbCommand(query, transactionCnn, transaction);
                command.CommandText = query;
                object id = command.ExecuteScalar();

                if (id == System.DBNull.Value)
                    Value = 0;
                else
                    Value = Convert.ToInt64(id);
            }
            catch (OleDbException sqlErr)
            {
                Err.Code = sqlErr.ErrorCode.ToString();
                Err.Description = string.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, sqlErr.Message, '\r');
            }
            catch (System.InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = query + "\r" + ex.Message;
            }
            return Value;
        }
        /// <summary>
        /// Deletes table rows under transaction
        /// </summary>
        /// <param name="table">Table to delete</param>
        /// <returns>True if succeded, false otherwise</returns>
        public override bool TransactionDelete(string table)
        {
            // When TransactionTableExists reports the table as missing, nothing is deleted and the
            // call still returns true.
            if (!TransactionTableExists(table))
                return true;
            string query = "DELETE FROM " + table.Replace("[c]", m_companyId);
            return TransactionalNonQuery(query);
        }
        /// <summary>
        /// Deletes a table rows with condition under transaction
        /// </summary>
        /// <param name="table">Table to delete</param>
        /// <param name="condition">Condition</param>
        /// <returns>True if succeded, false otherwise</returns>
        public override bool TransactionDelete(string table, string condition)
        {
            // Same missing-table rule as above; condition is raw WHERE text.
            if (!TransactionTableExists(table))
                return true;
            string query = "DELETE FROM " + table.Replace("[c]", m_companyId) + " WHERE " + condition;
            return TransactionalNonQuery(query);
        }
        /// <summary>
        /// Converts a Picture Box to a Binary JPEG type of image
        /// Ready for DB store inside a transaction
        /// </summary>
        /// <param name="image">Image to convert</param>
        /// <returns></returns>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            // Opening the transaction here also creates a bare command bound to it. Otherwise the
            // existing command is reused; earlier transactional calls created it on transactionCnn
            // with the transaction.
            if (!IsTransactionOpen())
            {
                transactionCnn = new OleDbConnection(ConnectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction();
                command = new OleDbCommand();
                command.Connection = transactionCnn;
                command.Transaction = transaction;
            }

            // condition follows the ? marker directly, so it must include its own WHERE keyword.
            string query = "UPDATE " + table + " SET " + field + "=? " + condition;

            MemoryStream stream = new MemoryStream();
            command.CommandText = query;

            image.Save(stream, ImageFormat.Jpeg);

            byte[] data = new Byte[stream.Length];
            stream.Position = 0;
            stream.Read(data, 0, (int)stream.Length);

            // Parameters are cleared first because a reused command may still hold the image
            // parameter from a previous call.
            command.Parameters.Clear();
            command.Parameters.Add("@Imagen", OleDbType.Binary, (int)stream.Length);
            command.Parameters["@Imagen"].Value = data;
            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (OleDbException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes a string of 64 base encoded bits to current binary type of field
        /// inside a transaction context
        /// </summary>
        /// <param name="base64Image">The image representation encoded to a 64 bit string</param>
        /// <param name="table">Table to update</param>
        /// <param name="field">Field to write</param>
        /// <param name="condition">Condition</param>
        /// <returns>True if query executed succefully, false otherwise</returns>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                transactionCnn = new OleDbConnection(ConnectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction();
            }

            // The value is placed inside quotes unescaped. Base64 text uses only letters, digits,
            // '+', '/' and '=', so it contains no quote character.
            string query = "UPDATE " + table + " SET " + field + "='" + base64Image + "' " + condition;
            command = new OleDbCommand(query, transactionCnn, transaction);
            // The full statement is logged before it runs, so it is recorded even when execution
            // fails.
            IDB.LogQuery(query);
            try
            {
                command.ExecuteNonQuery();
                command.Dispose();
                return true;
            }
            catch (System.Exception ex)
            {
                Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Exposes the transaction connection so other code can share it.
        /// </summary>
        public override IDbConnection TransactionalConnection
        {
            get
            {
                return transactionCnn;
            }
            set
            {
                // The cast throws InvalidCastException for anything other than an OleDbConnection.
                // If the connection set here is open, the next transactional call begins a
                // transaction on it instead of opening a new one.
                transactionCnn = (OleDbConnection)value;
            }
        }
        #endregion
    }
}
