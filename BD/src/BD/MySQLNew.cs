/*
 * Wraps a MySQL database behind the IDB interface using MySql.Data, with static one-shot helpers
 * and per-instance readers and transactions. ObtainConnectionString builds one static connection
 * string from the user, server and TLS settings, and every call shares it; each static helper
 * opens, uses and closes its own pooled connection. Query fills a data reader, the typed getters
 * read its current row after Read, and CloseReader must release it before the instance is reused.
 * The Transaction* methods open one connection and transaction per instance on first use, and
 * later calls reuse it until CommitTransaction or RollbackTransaction closes both. Most failures
 * are not thrown: they are recorded in Err.Code and Err.Description and signalled by a false, -1
 * or HasErrors result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.IO;

using Shared.Common;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Shared.Exceptions;
using System.Drawing;
using Newtonsoft.Json;

namespace BD {
    /// <summary>
    /// Each instance holds at most one open reader (m_dr) and at most one transactional connection
    /// with its transaction; the static members share only the connection string.
    /// </summary>
    public class MySQLNew : IDB {
        public MySQLNew()
            : base() {
        }
        /// <summary>
        /// Runs the query during construction. The caller gets back an instance whose reader is
        /// already open, or whose HasErrors is set with the cause in Err, and must check before
        /// calling Read.
        /// </summary>
        public MySQLNew(string query)
            : this() {
            Query(query);
        }

        #region Static methods

        /// <summary>
        /// Takes the server address from ConnectionSettings.ServerAddress and otherwise builds the
        /// same string as the overload that receives the address explicitly.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, bool encryptConnection, bool AcceptAnyCertificate) {
            string serverAddress = ConnectionSettings.ServerAddress;

            ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);
        }

        /// <summary>
        /// Maps the two flags to a MySQL SslMode value. Encrypting with any certificate gives
        /// Required, encrypting with certificate checks gives VerifyFull, and no encryption gives
        /// None whatever the second flag. In the first test == binds tighter than &amp;, so it
        /// reads as encryptConnection &amp; (acceptAnyCertificate == true), which for bools means
        /// both are true.
        /// </summary>
        static string GetSSLMode(bool encryptConnection, bool acceptAnyCertificate) {
            String sslMode = "None";
            if (encryptConnection & acceptAnyCertificate == true) {
                sslMode = "Required";
            }
            if (encryptConnection && (acceptAnyCertificate == false)) {
                sslMode = "VerifyFull";
            }
            return sslMode;
        }
        /// <summary>
        /// Same as the other overload, but the caller supplies the server address instead of it
        /// being read from ConnectionSettings.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate) {

            ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);
        }

        /// <summary>
        /// Sets the shared ConnectionString as a side effect and then returns it, so calling this
        /// also changes the connection used by every later query in the process.
        /// </summary>
        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate) {
            ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);

            return ConnectionString;
        }
        /// <summary>
        /// A comma in the address is read as host,port and rewritten to host:port, so "db1,3306"
        /// becomes "db1:3306". An address without a comma is used unchanged, and anything after a
        /// second comma is dropped. Clearing all pools afterwards discards pooled connections, so
        /// no later call reuses a connection opened with the previous credentials or database.
        /// </summary>
        private static void ObtainConnectionStringBase(string user, string password, string database, int? authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate) {

            var serverInfo = serverAddress.Split(',');
            string sslModeSetting = GetSSLMode(encryptConnection, AcceptAnyCertificate);

            if (serverInfo.Length > 1) { //When we set a specific serveradress into servers file, we are interested to send a specific connectionstring with IP and Port.
                serverAddress = serverInfo[0] + ":" + serverInfo[1];
            } 

            ConnectionString = ConnectionStringBase(serverAddress, database, user, password, sslModeSetting);
            MySqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Builds the key=value text with pooling capped at 50 connections, a 30-second connect
        /// timeout, utf8 and TreatTinyAsBoolean=false. With that last setting TINYINT columns reach
        /// the getters as numbers, not booleans, and GetBool converts them with nonzero meaning
        /// true.
        /// </summary>
        private static string ConnectionStringBase(string serverAddress, string database, string user, string password, string sslMode) {
            string NpgsqlConnectionString = "Server=" + serverAddress + ";Username=" + user + ";Password=" + password +
                                            ";Database=" + database + ";SslMode=" + sslMode +
                                                ";Pooling=true;MaximumPoolsize=50;ConnectionLifetime=60;ConnectionTimeout=30;CharacterSet=utf8;TreatTinyAsBoolean=false;AllowPublicKeyRetrieval=true;";
            return NpgsqlConnectionString;
        }

        /// <summary>
        /// Returns the simple name of the process entry assembly, without version or culture.
        /// </summary>
        private static string GetApplicationName() {
            return Assembly.GetEntryAssembly().GetName().Name;
        }

        /// <summary>
        /// Executes a statement on a fresh pooled connection and reports only success or failure.
        /// It returns true when ExecuteNonQuery returned and false after any exception. Err.Code
        /// gets the driver's ErrorCode for MySQL errors and "-1" otherwise, and Err.Description
        /// holds the query and the message, each preceded by a carriage return. The connection is
        /// closed in finally on both paths.
        /// </summary>
        public static bool NonQuery(string query) {
            var result = false;
            var cnn = new MySqlConnection(connectionString);
            try {
                // Placeholders are substituted before logging, so the log shows the exact text
                // sent to the server.
                ParseQuery(ref query);
                LogQuery(query);
                cnn.Open();
                using (var cmd = new MySqlCommand(query, cnn)) {
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                result = true;
            } catch (MySqlException fail) {
                Err.Code = fail.ErrorCode.ToString();
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
            } catch (InvalidOperationException fail) {
                Err.Code = "-1";
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
            } catch (Exception fail) {
                Err.Code = "-1";
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
            } finally {
                cnn.Close();
                cnn.Dispose();

            }
            return result;
        }

        /// <summary>
        /// Succeeds only when two connections open with the current ConnectionString: the first,
        /// then a second while the first is still open. Any failure returns false with the message
        /// in Err.Description.
        /// </summary>
        public static bool TestConnection() {
            using (MySqlConnection cnn = new
                MySqlConnection(ConnectionString)) {
                try {
                    cnn.Open();
                    if (cnn.State == System.Data.ConnectionState.Open) {
                        using (var testCnn = new MySqlConnection(ConnectionString)) {
                            testCnn.Open();
                            testCnn.Close();
                            testCnn.Dispose();
                        }
                        
                    }
                    cnn.Close();
                    cnn.Dispose();
                    return true;
                } catch (MySqlException fail) {
                    // For these two specific codes Err.Code is set to "6" instead of the driver's
                    // ErrorCode; every other MySQL error keeps its ErrorCode as text.
                    if (fail.ErrorCode != -2147467259 && fail.Number != 1049)
                        Err.Code = fail.ErrorCode.ToString();
                    else
                        Err.Code = "6"; //Some other error happened. Unable to determine incorrect user name/password or inexistent database/NO CONNECTION_BD
                    Err.Description = fail.Message;
                } catch (Exception fail) {
                    Err.Code = "-1";
                    Err.Description = fail.Message;
                }
            }
            return false;

        }

        /// <summary>
        /// Returns the first column of the first row as a long. The result is -1 on a caught
        /// failure, 0 for a NULL value, and also 0 when no row comes back, because Convert.ToInt64
        /// maps a null object to 0. Only MySQL and InvalidOperation errors are caught. Others, such
        /// as a FormatException from a non-numeric value, leave the method after the connection is
        /// closed.
        /// </summary>
        public static long Scalar(string query) {
            var value = -1L;
            var cnn = new MySqlConnection(connectionString);
            try {
                ParseQuery(ref query);
                LogQuery(query);
                cnn.Open();
                using (var cmd = new MySqlCommand(query, cnn)) {
                    var result = cmd.ExecuteScalar();
                    if (result == DBNull.Value)
                        value = 0;
                    else
                        value = Convert.ToInt64(result);
                    cmd.Dispose();
                }
            } catch (MySqlException fail) {

                Err.Code = fail.ErrorCode.ToString();
                Err.Description =
                    string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
            } catch (InvalidOperationException fail) {
                Err.Code = "-1";
                Err.Description = query + "\r" +
                                  fail.Message;
            } finally {
                cnn.Close();
                cnn.Dispose();
            }
            return value;
        }
        #endregion
        /// <summary>
        /// Inserts one row, quoting column names with backticks and every value as a string literal
        /// after doubling single quotes and backslashes, so it's becomes 'it''s'. The escaped
        /// values are written back into the caller's array. A null value throws
        /// NullReferenceException here, whereas TransactionSave turns it into ''. With ignore set
        /// the statement becomes INSERT IGNORE, so the server skips a row that would break a unique
        /// key instead of failing.
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false) {
            for (int i = values.Length - 1; i >= 0; i--) {
                values[i] = values[i].Replace("'", "''").Replace(@"\", @"\\");
            }
            return NonQuery(string.Format("INSERT " + (ignore ? "IGNORE" : string.Empty) + " INTO " + table + " (`" + string.Join("`,`", columns) + "`) VALUES ('" + string.Join("', '", values) + "')"));
        }
        /// <summary>
        /// Updates rows with `col` = 'value' pairs escaped as in the insert, built in a separate
        /// array so the caller's values are left unchanged; values needs at least as many entries
        /// as columns. key is pasted after WHERE as written, so it must be a complete condition
        /// such as Id = '5'. An empty key leaves out WHERE and updates every row of the table.
        /// </summary>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false) {
            string query;
            string[] columnValues = new string[columns.Length];
            for (int i = columns.Length - 1; i >= 0; i--) {
                columnValues[i] = string.Format("`{0}` = '{1}'", columns[i], values[i].Replace("'", "''").Replace(@"\", @"\\"));
            }
            if (key == string.Empty) {
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", columnValues));
            }
            else {
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", columnValues), key);
            }
            return NonQuery(query);
        }
        /// <summary>
        /// With no condition this empties the whole table.
        /// </summary>
        public static bool Delete(string table) {
            return NonQuery("DELETE FROM " + table);
        }
        /// <summary>
        /// condition follows WHERE exactly as passed, so the caller supplies complete SQL.
        /// </summary>
        public static bool Delete(string table, string condition) {
            return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }

        public static IDB Previous(string table, string id) {
            return Previous(table, DefaultKey, id);
        }
        /// <summary>
        /// Fetches the row just before idValue, meaning the highest id below it. If there is none
        /// and the first query did not fail, the reader is closed and the query reruns without the
        /// filter, wrapping round to the highest id. For a numeric id column with ids 3, 7 and 9,
        /// idValue 3 gives 9 and idValue 8 gives 7. The returned instance holds the open reader, so
        /// the caller must Read and later CloseReader.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 0,1", table, idField, EscapeValue(idValue));
            var qr = new MySQLNew(query);
            // HasRows is tested before any Read, so no row is consumed to decide on the
            // wrap-around. An error in the first query is returned as is rather than masked by the
            // second query.
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 0,1", table, idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }
        /// <summary>
        /// Same wrap-around navigation, limited to rows where constantKey equals constantValue. The
        /// fallback returns the highest id within that group, not in the whole table, and an empty
        /// group yields an instance with no rows.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 0, 1", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            var qr = new MySQLNew(query);
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 0,1", table, constantKey, EscapeValue(constantValue), idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }
        /// <summary>
        /// Like the grouped Previous, with the group column fixed to Tipo and idType as its value.
        /// </summary>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 0,1", table, idField, EscapeValue(idValue), EscapeValue(idType));
            var qr = new MySQLNew(query);
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 0,1", table, EscapeValue(idType), idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }
        public static IDB Next(string table, string id) {
            return Next(table, DefaultKey, id);
        }
        /// <summary>
        /// Mirror of Previous: finds the lowest id above idValue and wraps to the lowest id in the
        /// table. With ids 3, 7 and 9, idValue 9 gives 3 and idValue 4 gives 7.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' ORDER BY {1} ASC LIMIT 0,1", table, idField, EscapeValue(idValue));
            var qr = new MySQLNew(query);
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 0, 1", table, idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }
        /// <summary>
        /// Grouped Next; the fallback returns the lowest id among rows whose constantKey equals
        /// constantValue.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 0, 1", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            var qr = new MySQLNew(query);
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 0, 1", table, constantKey, EscapeValue(constantValue), idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }
        /// <summary>
        /// Next limited to rows whose Tipo equals idType, wrapping to the lowest id of that type.
        /// </summary>
        public static IDB NextReport(string table, string idField, string idValue, string idType) {
            var query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 0, 1", table, idField, EscapeValue(idValue), EscapeValue(idType));
            var qr = new MySQLNew(query);
            if (!qr.HasRows && !qr.HasErrors) {
                qr.CloseReader();
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 0, 1", table, EscapeValue(idType), idField);
                qr.Query(query);
                LogQuery(query);
            }
            return qr;
        }

        /// <summary>
        /// Inserts a row whose last column is binary. fields lists every column, data holds one
        /// value fewer, and the image is bound as the ?Imagen parameter after them. For example,
        /// fields {"Id","Name","Photo"} with data {"5","x"} builds INSERT INTO t
        /// (`Id`,`Name`,`Photo`) VALUES ('5','x', ?Imagen). The text skips ParseQuery, so [c] is
        /// not replaced. Only MySqlException is caught; other exceptions leave after the connection
        /// is closed.
        /// </summary>
        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo) {
            var result = false;

            var cnn = new MySqlConnection(connectionString);

            try {
                cnn.Open();

                var sqlquery = string.Format("INSERT INTO {0} (`{1}`) VALUES ('{2}', ?Imagen)", table, string.Join("`,`", fields), string.Join("','", data.Select(EscapeValue)));
                LogQuery(sqlquery);
                var cmd = new MySqlCommand(sqlquery, cnn);
                // The size argument is the image's byte length, so the parameter is declared large
                // enough for the whole image.
                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, photo.Length);
                cmd.Parameters["?Imagen"].Value = photo;

                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            } catch (MySqlException e) {
                Err.Description = e.Message;
                result = false;
            } finally {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// condition is appended right after the parameter, so it must carry its own WHERE keyword:
        /// "WHERE Id = 5" gives UPDATE t SET Photo=?Imagen WHERE Id = 5. An empty condition updates
        /// every row.
        /// </summary>
        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image) {
            var result = false;

            var cnn = new MySqlConnection(connectionString);

            try {
                cnn.Open();

                var sqlquery = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
                LogQuery(sqlquery);
                var cmd = new MySqlCommand(sqlquery, cnn);
                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, image.Length);
                cmd.Parameters["?Imagen"].Value = image;

                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            } catch (MySqlException e) {
                Err.Description = e.Message;
                result = false;
            } finally {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Re-encodes the image as JPEG, whatever its source format, and stores the bytes in field.
        /// The UPDATE has the same shape as in ModifyFaceInDB, so condition again includes WHERE.
        /// </summary>
        public static bool PictureBoxToBD(System.Drawing.Image image, string table, string field, string condition) {
            var result = false;

            var cnn = new MySqlConnection(connectionString);

            try {
                cnn.Open();

                var sqlquery = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
                LogQuery(sqlquery);

                var cmd = new MySqlCommand(sqlquery, cnn);

                var ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                var fs = new byte[ms.Length];
                // Saving leaves the stream positioned at its end, so it is rewound before the
                // bytes are copied into the array that becomes the parameter value.
                ms.Position = 0;
                ms.Read(fs, 0, (int)ms.Length);

                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, (int)ms.Length);
                cmd.Parameters["?Imagen"].Value = fs;

                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            } catch (MySqlException e) {
                Err.Description = e.Message;
                result = false;
            } finally {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Changes the query in place through ref and also returns it. [c] becomes m_companyId, and
        /// [Virtual] is wrapped in backticks so it is read as an identifier. With m_companyId "12",
        /// SELECT * FROM t[c] turns into SELECT * FROM t12.
        /// </summary>
        private static string ParseQuery(ref string query) {
            query = query.Replace("[c]", m_companyId);
            query = query.Replace("[Virtual]", @"`Virtual`");
            return query;
        }

        /// <summary>
        /// Doubles single quotes and backslashes so the value stays inside a '...' literal. A null
        /// passes through, and string.Format and string.Join then render it as an empty string,
        /// giving ''.
        /// </summary>
        private static string EscapeValue(string value) {
            return value == null ? null : value.Replace("'", "''").Replace(@"\", @"\\");
        }

        /// <summary>
        /// The default returned for NULL here is an empty string, not null.
        /// </summary>
        public override object GetData(string Column) {
            return GetData(Column, string.Empty);
        }
        /// <summary>
        /// Reads from the current row, so Read must have returned true first. A SQL NULL yields
        /// Default, and an unknown column name makes the reader throw.
        /// </summary>
        public override object GetData(string Column, object Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return m_dr[Column];
        }
        public override string GetString(string Column) {
            return GetString(Column, string.Empty);
        }
        /// <summary>
        /// Trims both ends of the value. The direct cast means a non-string column, such as a
        /// number, throws InvalidCastException instead of being converted.
        /// </summary>
        public override string GetString(string Column, string Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return ((string)m_dr[Column]).Trim();
        }
        public override int GetInt(string Column) {
            return GetInt(Column, 0);
        }
        /// <summary>
        /// Convert.ToInt32 accepts numeric or numeric-text values and throws OverflowException
        /// beyond the int range, for example on a BIGINT of 3000000000.
        /// </summary>
        public override int GetInt(string Column, int Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return Convert.ToInt32(m_dr[Column]);
        }
        public override decimal GetDecimal(string Column) {
            return GetDecimal(Column, decimal.Zero);
        }
        public override decimal GetDecimal(string Column, decimal Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return Convert.ToDecimal(m_dr[Column]);
        }
        public override bool GetBool(string Column) {
            return GetBool(Column, false);
        }
        /// <summary>
        /// Because the connection string sets TreatTinyAsBoolean=false, TINYINT flags arrive as
        /// numbers, and Convert.ToBoolean turns 0 into false and any other number into true.
        /// </summary>
        public override bool GetBool(string Column, bool Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return Convert.ToBoolean(m_dr[Column]);
        }
        /// <summary>
        /// Returns false instead of throwing when there is no reader, such as after a failed Query
        /// or after CloseReader.
        /// </summary>
        public override bool Read() {
            return m_dr != null && m_dr.Read();
        }
        /// <summary>
        /// Setting m_dr to null makes Read, HasRows and FieldCount report an empty result
        /// afterwards. For a reader opened outside a transaction, closing it also closes its
        /// connection, because Query asked for CommandBehavior.CloseConnection.
        /// </summary>
        public override void CloseReader() {
            if (m_dr != null) {
                m_dr.Close();
                m_dr.Dispose();
                m_dr = null;
            }
        }
        /// <summary>
        /// Without a transaction, each call opens its own connection and hands it to the reader,
        /// which closes it when the reader closes. With a transaction, the shared connection is
        /// opened on first use at ReadCommitted and the reader runs on it. That reader must be
        /// closed before another command uses the connection, since MySql.Data allows one open
        /// reader per connection. Errors fill Err and set HasErrors; success resets HasErrors to
        /// false.
        /// </summary>
        public override void Query(string query, bool useTransaction) {
            try {
                ParseQuery(ref query);
                LogQuery(query);
                if (!useTransaction) {
                    var cnn = new MySqlConnection(connectionString);
                    var cmd = new MySqlCommand(query, cnn);
                    m_query = query;
                    try {
                        cnn.Open();
                        m_dr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    } catch {
                        cmd.Dispose();
                        cnn.Dispose();
                        throw;
                    }
                } else {
                    // Checks the connection state, so a transaction started by an earlier Query,
                    // TransactionalNonQuery or TransactionScalar call on this instance is reused.
                    if (!IsTransactionOpen()) {
                        transactionCnn = new MySqlConnection(connectionString);
                        transactionCnn.Open();
                        transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    }
                    var cmd = new MySqlCommand(query, transactionCnn, transaction);
                    m_dr = cmd.ExecuteReader();
                }
                HasErrors = false;
            } catch (MySqlException fail) {
                Err.Code = fail.ErrorCode.ToString();
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
                HasErrors = true;
            } catch (InvalidOperationException fail) {
                Err.Code = "-1";
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
                HasErrors = true;
            } catch (Exception fail) {
                Err.Code = "-1";
                Err.Description =
                    string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');
                HasErrors = true;
            }
        }
        /// <summary>
        /// Releases the transaction and its connection and nulls both fields. A second call
        /// therefore does nothing, and the next transactional call starts a new transaction.
        /// Exceptions from disposing the transaction are swallowed so the connection is still
        /// closed.
        /// </summary>
        public override void CloseTransaction() {

            if (transaction != null) {
                try {
                    transaction.Dispose();
                } catch (Exception) {

                } finally {
                    transaction = null;
                }
            }
            if (transactionCnn != null) {
                transactionCnn.Close();
                transactionCnn.Dispose();
                transactionCnn = null;
            }
        }
        /// <summary>
        /// Rolls back only when the transactional connection is open. Both objects are always
        /// released through CloseTransaction in finally, whether the rollback succeeded or threw.
        /// Exceptions other than InvalidOperationException and ArgumentException still propagate
        /// after that cleanup.
        /// </summary>
        public override bool RollbackTransaction() {
            try {
                if (IsTransactionOpen()) transaction.Rollback();
                /*Why we return true if transaction is not open at db level? basically because that method is called always even if there wasn't
                 * any query impact*/
                return true;
            }
            catch (System.InvalidOperationException fail) {
                Err.Description = fail.Message;
                return false;
            } catch (System.ArgumentException fail) {
                Err.Description = fail.Message;
                return false;
            } finally {
                CloseTransaction();
            }
        }

        /// <summary>
        /// Commits and closes; the finally then calls CloseTransaction again, which has nothing
        /// left to release. If Commit throws one of the caught exceptions, false is returned and
        /// the transaction is still disposed.
        /// </summary>
        public override bool CommitTransaction() {
            try {
                if (transaction != null) {
                    transaction.Commit();
                    CloseTransaction();
                }
                //Why we return true if transaction is not open at db level? basically because that method is called always even if there wasn't
                //any query impact
                return true;
            }
            catch (System.InvalidOperationException fail) {
                Err.Description = fail.Message;
                return false;
            } catch (System.ArgumentException fail) {
                Err.Description = fail.Message;
                return false;
            } finally {
                CloseTransaction();
            }
        }

        /// <summary>
        /// Looks only at the connection, not the transaction field, so a connection supplied
        /// through TransactionalConnection counts as an open transaction.
        /// </summary>
        private bool IsTransactionOpen() {
            if (transactionCnn != null && transactionCnn.State == ConnectionState.Open) return true;
            return false;
        }

        /// <summary>
        /// Transactional form of the insert Save. Null values become empty strings, so they are
        /// stored as '' rather than NULL, and the escaped values are written back into the caller's
        /// array.
        /// </summary>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false) {
            for (int i = values.Length - 1; i >= 0; i--) {
                if (values[i] != null) {
                    values[i] = values[i].Replace("'", "''").Replace(@"\", @"\\");
                }
                else {
                    values[i] = string.Empty;
                }
            }
            var query = string.Format("INSERT " + (ignore ? "IGNORE" : string.Empty) + " INTO " + table + " (`" + string.Join("`,`", columns) + "`) VALUES ('" + string.Join("', '", values) + "')");
            return TransactionalNonQuery(query);
        }
        /// <summary>
        /// Transactional form of the update Save. Nulls become '' and are written back into values
        /// before escaping, and an empty key again updates every row.
        /// </summary>
        public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false) {
            string query;
            string[] columnValues = new string[columns.Length];
            for (int i = columns.Length - 1; i >= 0; i--) {
                if (values[i] == null) {
                    values[i] = string.Empty;
                }
                columnValues[i] = string.Format("`{0}` = '{1}'", columns[i], values[i].Replace("'", "''").Replace(@"\", @"\\"));
            }
            if (key == string.Empty) {
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", columnValues));
            }
            else {
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", columnValues), key);
            }
            return TransactionalNonQuery(query);
        }
        public override bool TransactionDelete(string table) {
            // When TransactionTableExists reports the table missing, nothing runs and true is
            // returned, so deleting from an absent table counts as success.
            if (!TransactionTableExists(table, false)) return true;
            var query = "DELETE FROM " + table;
            return TransactionalNonQuery(query);
        }
        public override bool TransactionDelete(string table, string condition) {
            if (!TransactionTableExists(table, false)) return true;
            var query = "DELETE FROM " + table + " WHERE " + condition;
            return TransactionalNonQuery(query);
        }

        /// <summary>
        /// Runs a statement inside this instance's transaction, starting one at ReadCommitted if
        /// none is open. On failure it returns false and leaves the transaction open, so the caller
        /// decides whether to roll back. Unlike the non-transactional methods, Err.Code here is the
        /// server error Number rather than the driver's ErrorCode.
        /// </summary>
        public override bool TransactionalNonQuery(string query) {
            try {
                ParseQuery(ref query);
                LogQuery(query);

                if (!IsTransactionOpen()) {
                    transactionCnn = new MySqlConnection(connectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                }
                using (var cmd = new MySqlCommand(query, transactionCnn)) {
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            } catch (MySqlException fail) {
                Err.Code = fail.Number.ToString();
                Err.Description =
                  string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}",
                                query,
                                fail.Message,
                                '\r');
            } catch (InvalidOperationException fail) {
                Err.Code = "-1";
                Err.Description =
                    string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}",
                                query,
                                fail.Message,
                                '\r');
            }
            return false;
        }


        /// <summary>
        /// Follows the same result rules as Scalar: -1 on a caught failure, 0 for NULL or no row.
        /// The read happens inside the shared transaction, so it sees rows written earlier in that
        /// transaction before commit.
        /// </summary>
        public override long TransactionScalar(string query) {
            var value = -1L;

            try {
                ParseQuery(ref query);
                LogQuery(query);
                if (!IsTransactionOpen()) {
                    transactionCnn = new MySqlConnection(connectionString);
                    transactionCnn.Open();
                    transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                }
                object result;
                using (var cmd = new MySqlCommand(query, transactionCnn, transaction)) {
                    result = cmd.ExecuteScalar();
                }
                if (result == DBNull.Value)
                    value = 0;
                else
                    value = Convert.ToInt64(result);
            }
            catch (MySqlException fail) {

                Err.Code = fail.ErrorCode.ToString();
                Err.Description =
                    string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}",
                                  query,
                                  fail.Message,
                                  '\r');

            }
            catch (InvalidOperationException fail) {
                Err.Code = "-1";
                Err.Description = query + "\r" +
                                  fail.Message;
            }
            return value;
        }
        /// <summary>
        /// Starts the transaction if needed and encodes the image as JPEG before the try. A failure
        /// to open the connection or encode the image is therefore thrown to the caller rather than
        /// recorded in Err; only a MySqlException from the update is caught.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(System.Drawing.Image image, string table, string field, string condition) {
            if (!IsTransactionOpen()) {
                transactionCnn = new MySqlConnection(connectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            }
            var sqlquery = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
            LogQuery(sqlquery);
            var result = false;
            var cmd = new MySqlCommand(sqlquery, transactionCnn, transaction);
            var ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            var fs = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(fs, 0, (int)ms.Length);
            cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, (int)ms.Length);
            cmd.Parameters["?Imagen"].Value = fs;
            try {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            } catch (MySqlException e) {
                Err.Description = e.Message;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Stores the text as given, with null stored as an empty string. When this call starts the
        /// transaction it uses Serializable, but a transaction already opened by another method
        /// keeps its ReadCommitted level. Any exception during execution is caught and reported
        /// through Err.Description with a false result.
        /// </summary>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition) {
            if (!IsTransactionOpen()) {
                transactionCnn = new MySqlConnection(connectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.Serializable); //added Serializable as isolation level to avoid dirty reads.
            }
            var sqlquery = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
            var result = false;
            var cmd = new MySqlCommand(sqlquery, transactionCnn, transaction);
            cmd.Parameters.AddWithValue("?Imagen", base64Image ?? string.Empty);
            LogQuery(sqlquery);
            try {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            } catch (Exception e) {
                Err.Description = e.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Lets a caller read or replace the shared transactional connection. The setter casts, so
        /// a connection from another provider throws InvalidCastException, and it leaves the
        /// transaction field unchanged.
        /// </summary>
        public override IDbConnection TransactionalConnection {
            get {
                return transactionCnn;
            }
            set {
                transactionCnn = (MySqlConnection)value;
            }
        }


        /// <summary>
        /// Takes a zero-based column index into the current reader and throws when no query has
        /// produced a reader.
        /// </summary>
        public override string GetFieldName(int i) {
            return m_dr.GetName(i);
        }
        /// <summary>
        /// Returns text that lists the column of table whose name equals the upper-cased field.
        /// </summary>
        protected override string GetFieldExistQuery(string table, string field) {
            return "SHOW COLUMNS FROM " + table + " WHERE Field=UPPER('" + field + "')";
        }
        /// <summary>
        /// The table name is lower-cased before comparison, while the constraint name is used as
        /// given.
        /// </summary>
        protected override string GetConstraintExistsQuery(string table, string constraint) {
            /*schema/database is the same. this code works for a connection instande with default (predefined in connectionstring) database. Database sign (.) is used the same way
             * as server, it separates (server/database/.object) or (database/.object) because the default database is already configured in connection. 
             * To createa a valid query, it's posibble to use schema/database name , or schema/database() function which retrieves the actual default/configured database*/
            return "SELECT * FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA=schema() AND TABLE_NAME='" + table.ToLower() + "' AND CONSTRAINT_NAME='" + constraint + "'";
        }

        /// <summary>
        /// Reports 0 instead of throwing when there is no reader.
        /// </summary>
        public override int FieldCount {
            get {
                if (m_dr != null) return m_dr.FieldCount;
                return 0;
            }
        }

        /// <summary>
        /// The navigation methods check this before any Read to decide whether to fall back to the
        /// wrap-around query.
        /// </summary>
        public override bool HasRows {
            get {
                return m_dr != null && m_dr.HasRows;
            }
        }
        public override long GetLong(string column) {
            return GetLong(column, 0);
        }
        /// <summary>
        /// The int default is widened to long; non-NULL values go through Convert.ToInt64.
        /// </summary>
        public override long GetLong(string Column, int Default) {
            if (m_dr[Column] == DBNull.Value) return Default;
            return Convert.ToInt64(m_dr[Column]);
        }

        /// <summary>
        /// Static, so every instance and helper in the process shares one connection string. A
        /// change affects the next connection opened, while an already open transactional
        /// connection keeps the settings it was opened with.
        /// </summary>
        private static string connectionString = string.Empty;
        private MySqlConnection transactionCnn;
        private MySqlTransaction transaction;
        private int m_connectionTimeOut;
        /// <summary>
        /// Holds the last query text run without a transaction; transactional queries do not update
        /// it.
        /// </summary>
        private string m_query;

        /// <summary>
        /// Assigning directly skips the pool clearing that ObtainConnectionStringBase does.
        /// </summary>
        public static string ConnectionString {
            set { connectionString = value; }
            get { return connectionString; }
        }
        /// <summary>
        /// Magically divides connectionString into key-value pairs.
        /// </summary>
        /// <example>Server=SERVER;Database=DATABASE;User ID=USER;Password=PASSWORD;
        /// outputs
        /// { "server" : "SERVER", "database" : "DATABASE", "user id" : "USER", "password" : "PASSWORD", }
        /// 
        /// Server     SERVER
        /// Database   DATABASE
        /// UserId     USER
        /// Password   PASSWORD
        /// 
        /// </example>
        public static IDictionary<string, string> ConnectionStringPairs {
            // Rebuilt from the current ConnectionString on every read, with keys lower-cased. For
            // the string built here, Server=db1:3306 yields "server" → "db1:3306" and
            // SslMode=VerifyFull yields "sslmode" → "VerifyFull". The length check drops any pair
            // whose value itself contains '=', and two keys that differ only in case make
            // ToDictionary throw ArgumentException.
            get {
                return ConnectionString
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(kv => kv.Split(new[] { '=' }))
                    .Where(kv => kv.Length == 2)
                    .ToDictionary(kv => kv.ElementAt(0).ToLowerInvariant(), kv => kv.ElementAt(1));
            }
        }

        public override string StringDelimiter {
            get { return "+"; }
        }
    }
}
