/*
 * Runs SQL against a MySQL server for the TELVORIA base type. The constructor builds a pooled
 * connection string from DbSettings, and most operations then open their own MySqlConnection, run
 * text built from the caller's table names, columns and conditions, and close it again. Before
 * execution, ParseQuery replaces the "[c]" and "[Virtual]" placeholders in the query text.
 * Failures are not thrown to the caller; they are recorded in Err, DBException and HasErrors, and
 * the method returns false or -1. Reads leave an open reader in m_dr, which FieldCount, HasRows,
 * GetFieldName and GetLong then use. The transactional methods share m_transactionCnn,
 * m_transaction and transactionCmd, so the first call opens the transaction and later calls join
 * it while IsTransactionOpen reports it open.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

//Agregar referencias --> Browse
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.ComponentModel;

namespace BD
{
    /// <summary>
    /// Supplies the MySQL-specific parts of TELVORIA: backtick column delimiters, LIMIT 1
    /// navigation queries and information_schema lookups.
    /// </summary>
    public class NSMySQL : TELVORIA
    {
        /// <summary>
        /// Set once by the constructor through ObtainConnectionString and the ConnectionString
        /// property. Every non-transactional call opens a fresh connection from it, so changing it
        /// affects only later calls.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Kept across TransactionalNonQuery calls and reused while it is still bound to the
        /// current m_transaction. TransactionalPictureBoxToBD replaces it with its own command.
        /// </summary>
        private MySqlCommand transactionCmd;

        /// <summary>
        /// Settings and company id are stored before the connection string is built, so ParseQuery
        /// and the Previous/Next helpers can later create sibling instances from the same
        /// m_dbSettings.
        /// </summary>
        public NSMySQL(DbSettings databaseSettings)
        {
            this.m_dbSettings = databaseSettings;
            m_companyId = databaseSettings.CompanyId;
            this.CurrentServer = ServerType.MySql;
            ObtainConnectionString(databaseSettings.User,
                                              databaseSettings.Password,
                                              databaseSettings.Database,
                                              (int)databaseSettings.DbAuthentificationSystem,
                                              databaseSettings.ServerAddress);
        }

        public override bool CreateDatabase(string databaseName)
        {
            // The name goes into the statement text exactly as given. The outcome and any error
            // text come from NonQuery.
            return NonQuery(string.Format("CREATE DATABASE {0}", databaseName));
        }

        private void ObtainConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            // A comma in ServerAddress separates host and port. For example, "server,3307" gives
            // Data Source=server;Port=3307, while "server" alone leaves the driver's default port.
            // Only the first two pieces are used.
            var strSplit = serverAddress.Split(',');
            if (strSplit.Length == 1)//forma normal de conexion
            {
                // Options: pooling is on, SslMode is none, pooled connections live for 300
                // seconds, TINYINT columns are read as numbers instead of booleans, and the
                // character set is utf8.
                this.ConnectionString = string.Format("Data Source={0};Database={1};User ID={2};Password={3};pooling=true;SslMode=none;connection lifetime = 300; Treat Tiny As Boolean = false; character set=utf8",
                                                                            serverAddress, database, user, password);
            }
            else //conexion con puerto
            {
                this.ConnectionString = string.Format("Data Source={0};Port={1}; Database={2};User ID={3};Password={4};pooling=true;SslMode=none;connection lifetime = 300; Treat Tiny As Boolean = false; character set=utf8",
                                                                            strSplit[0], strSplit[1], database, user, password);
            }
            // Drops every pooled MySQL connection in the process, not only those for this string,
            // so later opens start from new physical connections.
            MySqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Builds the same two string formats as ObtainConnectionString but only returns the
        /// result. It stores nothing and leaves the pools alone, so keep the two formats in step
        /// when editing either.
        /// </summary>
        public string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            var strSplit = serverAddress.Split(',');
            return strSplit.Length == 1 ? string.Format("Data Source={0};Database={1};User ID={2};Password={3};pooling=true;SslMode=none;connection lifetime = 300; Treat Tiny As Boolean = false; character set=utf8",
                                                                            serverAddress, database, user, password)
                : string.Format("Data Source={0};Port={1}; Database={2};User ID={3};Password={4};pooling=true;SslMode=none;connection lifetime = 300; Treat Tiny As Boolean = false; character set=utf8",
                                                                            strSplit[0], strSplit[1], database, user, password);
        }

        //ejecute que no regresa dataset
        public override bool NonQuery(string query, int timeout = -1)
        {
            // Stays false unless ExecuteNonQuery completes, so every caught exception below
            // becomes a false return.
            bool resultOK = false;
            m_cnn = new MySqlConnection(connectionString);
            try
            {
                // ParseQuery rewrites the query by reference, so the error text below shows the
                // substituted SQL once this step has run.
                ParseQuery(ref query);
                m_cnn.Open();
                MySqlCommand cmd = new MySqlCommand(query, (MySqlConnection)m_cnn);
                // The default of -1 keeps the driver's command timeout. Any value of 0 or more
                // replaces it.
                if (timeout > -1)
                {
                    cmd.CommandTimeout = timeout;
                }
                cmd.ExecuteNonQuery();
                resultOK = true;
            }
            catch (MySqlException ex)
            {
                DBException = ex;
                this.Err.Code = ex.ErrorCode.ToString();
                // Placeholder {2} is '\r', so the text reads "Query: \r<query>\r\nSql Server
                // error: \r<message>". DBException is set only for MySqlException.
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r');
            }
            catch (InvalidOperationException e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, e.Message, '\r');
            }
            catch (Exception e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, e.Message, '\r');
            }
            finally
            {
                // Runs even when Open failed, so no connection from this call stays open.
                m_cnn.Close();
                m_cnn.Dispose();
            }
            return resultOK;
        }

        //prueba la conexion
        public override bool TestConnection()
        {
            try
            {
                // Success means only that the server accepted the credentials and database. The
                // connection is closed immediately and returns to the pool.
                using (this.m_cnn = new MySqlConnection(connectionString))
                {
                    m_cnn.Open();
                    m_cnn.Close();
                    m_cnn.Dispose();
                }
                return true;
            }
            catch (MySqlException e)
            {
                DBException = e;
                //se traduce el error retornado por mysql a codigo para el framework

                this.Err.Code = e.ErrorCode.ToString();

                //// este es el codigo error en mysql
                if (e.ErrorCode == 1)
                {
                    this.Err.Code = "1";
                }
                else if (e.ErrorCode == 4060)
                {
                    this.Err.Code = "6";
                }
                this.Err.Description = e.Message;
            }
            catch (Exception e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("ConnectionString = {0} {2} {1}", connectionString, e.Message, '\r');
            }
            return false;
        }

        //ejecuta un query y regresa el valor de la primera celda
        public override long Scalar(string query)
        {
            // -1 is the failure value, and it survives only when an exception was caught.
            long result = -1;
            m_cnn = new MySqlConnection(connectionString);
            try
            {
                ParseQuery(ref query);
                m_cnn.Open();
                MySqlCommand cmd = new MySqlCommand(query, (MySqlConnection)m_cnn);
                object rs = cmd.ExecuteScalar();
                // A NULL cell, such as MAX over an empty table, gives 0. A query with no rows
                // makes ExecuteScalar return null, and Convert.ToInt64(null) is also 0, so callers
                // cannot tell these cases apart from a real zero.
                if (rs == System.DBNull.Value)
                {
                    result = 0;
                }
                else
                {
                    // Convert.ToInt64 accepts numeric and numeric-string results. For example, a
                    // DECIMAL 42 or the string "42" both become 42.
                    result = Convert.ToInt64(rs);
                }
            }
            catch (MySqlException ex)
            {
                DBException = ex;
                this.Err.Code = ex.ErrorCode.ToString();
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r');
            }
            catch (InvalidOperationException e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, e.Message, '\r');
            }
            finally
            {
                m_cnn.Close();
                m_cnn.Dispose();
            }
            return result;
        }

        //inserta en table los campos coresp a los values
        public override bool Save(string table, string[] columns, string[] values)
        {
            // Doubles single quotes inside the caller's own array, so the caller sees the escaped
            // values afterwards. For example, O'Brien becomes O''Brien.
            for (int i = 0; i < values.Length; ++i) values[i] = values[i].Replace("'", "''");
            // With columns {a,b} and values {1,x} this gives INSERT INTO t (`a`,`b`) VALUES ('1',
            // 'x'). The column and value counts must match for MySQL to accept the statement.
            string SQL = string.Format("INSERT INTO {0} (`{1}`) VALUES ('{2}')", table, string.Join("`,`", columns), string.Join("', '", values));

            return NonQuery(SQL);
        }
        //actualiza en table los campos coresp a los values de los registros que cumplan la condicion key
        public override bool Save(string table, string[] columns, string[] values, string key)
        {
            string SQL;
            // One "`col` = 'value'" pair per column. values needs at least as many entries as
            // columns. Unlike the insert overload, the caller's array is not modified.
            string[] insertValues = new string[columns.Length];
            for (int j = 0; j < columns.Length; ++j)
            {
                insertValues[j] = string.Format("`{0}` = '{1}'", columns[j], values[j].Replace("'", "''"));
            }
            // key is a raw WHERE condition. An empty key builds an UPDATE with no WHERE clause,
            // which changes every row of the table.
            if (key == string.Empty)
            {
                SQL = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", insertValues));
            }
            else
            {
                SQL = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", insertValues), key);
            }

            return NonQuery(SQL);
        }

        //borra todos los registros de table
        public override bool Delete(string table)
        {
            // No condition, so every row of table is removed.
            string query = "DELETE FROM " + table;
            return NonQuery(query);
        }

        //borra todos los registros de table que cumpla la condicion condition
        public override bool Delete(string table, string condition)
        {
            // condition is used as raw SQL after WHERE.
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return NonQuery(query);
        }

        // previous, este regresa el registro anterior a la entrada, pero que cumpla con las condiciones

        //regresa el valor anterior ordenado alfabeticamente
        public override TELVORIA Previous(string table, string id)
        {
            // DefaultKey comes from the base type and names the column used for ordering.
            return this.Previous(table, DefaultKey, id);
        }

        //compara sobre el campo id
        public override TELVORIA Previous(string table, string idField, string idValue)
        {

            // Finds the largest idField value below idValue. The comparison is against a quoted
            // literal, so MySQL orders by the column's own type.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue));
            // The rows go to a new instance with its own reader, so this instance's m_dr and
            // connection are left untouched.
            NSMySQL result = new NSMySQL(m_dbSettings);
            result.Query(SQL);
            // Wraps around: if nothing is smaller and the first query did not fail, the last row
            // is returned. For example, with ids A, B and C, Previous from A returns C. After an
            // error the failed result is returned as it is.
            if (!result.HasRows && !result.HasErrors)
            {
                SQL = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 1", table, idField);
                result.Query(SQL);
            }
            return result;
        }

        //compara sobre dos campos
        public override TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // The same search as above, but limited to rows whose constantKey equals
            // constantValue.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));
            NSMySQL result = new NSMySQL(m_dbSettings);

            result.Query(SQL);
            if (!result.HasRows && !result.HasErrors)
            {
                // The wrap-around query keeps the constantKey filter, so it returns the last row
                // inside that group rather than in the whole table.
                SQL = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 1", table, constantKey, EscapeLiteral(constantValue), idField);
                result.Query(SQL);
            }
            return result;
        }

        public override TELVORIA PreviousReport(string table, string idField, string idValue, string idType)
        {
            // The grouping column is fixed to Tipo, and idType is the value it must match.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            NSMySQL result = new NSMySQL(m_dbSettings);
            result.Query(SQL);
            if (!result.HasRows && !result.HasErrors)
            {
                // Wraps around to the last row of the same Tipo.
                SQL = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 1", table, EscapeLiteral(idType), idField);
                result.Query(SQL);
            }
            return result;
        }

        public override TELVORIA Next(string table, string id)
        {
            // Mirrors Previous and orders on DefaultKey.
            return this.Next(table, DefaultKey, id);
        }

        public override TELVORIA Next(string table, string idField, string idValue)
        {
            // Finds the smallest idField value above idValue.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue));
            
            NSMySQL result = new NSMySQL(m_dbSettings);
            result.Query(SQL);
            // Wraps around to the first row. For example, with ids A, B and C, Next from C returns
            // A.
            if (!result.HasRows && !result.HasErrors)
            {
                SQL = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 1", table, idField);
                result.Query(SQL);
            }
            return result;
        }

        public override TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // Ascending counterpart of the two-field Previous.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));
            NSMySQL result = new NSMySQL(m_dbSettings);

            result.Query(SQL);
            if (!result.HasRows && !result.HasErrors)
            {
                // Wraps around to the first row within the constantKey group.
                SQL = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 1", table, constantKey, EscapeLiteral(constantValue), idField);
                result.Query(SQL);
            }
            return result;
        }

        public override TELVORIA NextReport(string table, string idField, string idValue, string idType)
        {
            // Ascending counterpart of PreviousReport, fixed to the Tipo column.
            string SQL = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            NSMySQL result = new NSMySQL(m_dbSettings);
            result.Query(SQL);
            if (!result.HasRows && !result.HasErrors)
            {
                // Wraps around to the first row of the same Tipo.
                SQL = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 1", table, EscapeLiteral(idType), idField);
                result.Query(SQL);
            }
            return result;
        }

        //guarda una nueva cara en la base de datos
        public override bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            bool resultOK;
            using (m_cnn = new MySqlConnection(ConnectionString))
            {
                m_cnn.Open();
                // The data values are sent as parameters ?p0, ?p1, and so on, so they need no
                // quote escaping.
                string[] valueNames = new string[data.Length];
                for (int i = 0; i < data.Length; ++i)
                {
                    valueNames[i] = "?p" + i;
                }
                // The image is always the last value, so fields must list one more name than data,
                // the last being the image column. For example, fields {Name, Foto} with data
                // {"x"} gives INSERT INTO t (`Name`,`Foto`) VALUES (?p0, ?Imagen).
                MySqlCommand cmd = new MySqlCommand(string.Format("INSERT INTO {0} (`{1}`) VALUES ({2}, ?Imagen)", table,
                                                                            string.Join("`,`", fields),
                                                                            string.Join(", ", valueNames)), (MySqlConnection)m_cnn);
                for (int i = 0; i < data.Length; ++i)
                {
                    cmd.Parameters.AddWithValue(valueNames[i], data[i]);
                }
                //Campos query INSERT
                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, photo.Length);
                cmd.Parameters["?Imagen"].Value = photo;

                try
                {
                    cmd.ExecuteNonQuery();
                    resultOK = true;
                }
                catch (MySqlException e)
                {
                    DBException = e;
                    // Only Description is set here. Err.Code keeps whatever an earlier call left
                    // in it.
                    this.Err.Description = e.Message;
                    resultOK = false;
                }

                m_cnn.Close();
                m_cnn.Dispose();
                return resultOK;
            }

        }

        public override bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            bool resultOK;
            using (MySqlConnection conexion = new MySqlConnection(ConnectionString))
            {
                conexion.Open();

                // condition is appended after a space, so it must carry its own WHERE keyword, as
                // in "WHERE Id = 5". An empty condition updates every row.
                MySqlCommand cmd = new MySqlCommand("UPDATE " + table + " SET " + field + "=?Imagen " + condition, conexion);
                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, image.Length);
                cmd.Parameters["?Imagen"].Value = image;
                try
                {
                    cmd.ExecuteNonQuery();
                    resultOK = true;
                }
                catch (MySqlException e)
                {
                    DBException = e;
                    this.Err.Description = e.Message;
                    resultOK = false;
                }

                conexion.Close();
                conexion.Dispose();
                return resultOK;
            }
        }

        public override bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            bool resultOK;
            using (m_cnn = new MySqlConnection(ConnectionString))
            {
                m_cnn.Open();
                // Same UPDATE shape as ModifyFaceInDB. The condition must include WHERE.
                MySqlCommand cmd = new MySqlCommand("UPDATE " + table + " SET " + field + "=?Imagen " + condition, (MySqlConnection)m_cnn);
                MemoryStream memoryStream = new MemoryStream();
                // The image is always re-encoded as JPEG, whatever its source format.
                image.Save(memoryStream, ImageFormat.Jpeg);
                byte[] byteImageData = new byte[memoryStream.Length];
                // Save leaves the stream positioned at its end, so the position is reset before
                // the bytes are copied into the array.
                memoryStream.Position = 0;
                memoryStream.Read(byteImageData, 0, (int)memoryStream.Length);

                cmd.Parameters.Add("?Imagen", MySqlDbType.Blob, (int)memoryStream.Length);
                cmd.Parameters["?Imagen"].Value = byteImageData;
                try
                {
                    cmd.ExecuteNonQuery();
                    resultOK = true;
                }
                catch (MySqlException e)
                {
                    DBException = e;
                    this.Err.Description = e.Message;
                    resultOK = false;
                }

                m_cnn.Close();
                m_cnn.Dispose();
                return resultOK;
            }
        }

        //ejecuta el query consults -> dataset
        protected override void ExecuteQuery(string query, bool useTransaction)
        {
            // Either path leaves the result in m_dr. On failure HasErrors becomes true and m_dr is
            // not replaced.
            try
            {
                ParseQuery(ref query);
                if (!useTransaction)
                {
                    m_cnn = new MySqlConnection(connectionString);
                    MySqlCommand cmd = new MySqlCommand(query, (MySqlConnection)m_cnn);
                    try
                    {
                        m_cnn.Open();
                        // CloseConnection ties the connection's life to the reader. The connection
                        // stays open while m_dr is read and closes when the reader is closed.
                        m_dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    catch
                    {
                        // Releases the connection that the reader never took over, then rethrows
                        // so the outer catch records the error.
                        m_cnn.Dispose();
                        throw;
                    }
                }
                else
                {
                    // The first transactional call opens the connection and transaction, and later
                    // calls join it. The driver allows only one open reader per connection, so
                    // m_dr must be closed before another command runs in the transaction.
                    if (!IsTransactionOpen())
                    {
                        m_transactionCnn = new MySqlConnection(connectionString);
                        m_transactionCnn.Open();
                        // Uses m_transactionIsolationLevel. TransactionalNonQuery opens with the
                        // server default instead, so the level depends on which method starts the
                        // transaction.
                        m_transaction = m_transactionCnn.BeginTransaction(this.m_transactionIsolationLevel);
                    }
                    MySqlCommand cmd = new MySqlCommand(query, (MySqlConnection)m_transactionCnn, (MySqlTransaction)m_transaction);
                    m_dr = cmd.ExecuteReader();
                }
                // Cleared on success so an error from an earlier query does not linger.
                this.HasErrors = false;
            }
            catch (MySqlException ex)
            {
                DBException = ex;
                this.Err.Code = ex.ErrorCode.ToString();
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r');
                this.HasErrors = true;
            }
            catch (InvalidOperationException e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", query, e.Message, '\r');
                this.HasErrors = true;
            }
        }

        //ejecuta el query considerando una transaccion
        public override bool TransactionalNonQuery(string query)
        {
            try
            {
                ParseQuery(ref query);
                if (!IsTransactionOpen())
                {
                    m_transactionCnn = new MySqlConnection(ConnectionString);
                    m_transactionCnn.Open();
                    // No isolation level is given here, so the server default applies when this
                    // method is the one that opens the transaction.
                    m_transaction = m_transactionCnn.BeginTransaction();
                    transactionCmd = new MySqlCommand(query, (MySqlConnection)m_transactionCnn, (MySqlTransaction)m_transaction);
                }
                // Rebuilds the command when there is none yet, or when the saved one belongs to an
                // earlier transaction that has since been replaced.
                if (transactionCmd == null || transactionCmd.Transaction != m_transaction)
                {
                    transactionCmd = new MySqlCommand(query, (MySqlConnection)m_transactionCnn, (MySqlTransaction)m_transaction);
                }
                // The command is reused across calls, so its text is reset every time.
                transactionCmd.CommandText = query;
                transactionCmd.ExecuteNonQuery();
                this.HasErrors = false;
            }
            catch (MySqlException ex)
            {
                DBException = ex;
                // Uses the server error Number, while the other handlers store ErrorCode.
                this.Err.Code = ex.Number.ToString();
                this.Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
                this.HasErrors = true;
            }
            catch (InvalidOperationException e)
            {
                this.Err.Code = "-1";
                this.Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, e.Message, '\r');
                this.HasErrors = true;
            }
            // The same outcome is also left in HasErrors for the caller.
            return !this.HasErrors;
        }

        //ejecuta el query considerando una transaccion
        public override long TransactionScalar(string query)
        {
            // Returns -1 on error, 0 for NULL or no row, and otherwise the first cell as a long.
            // HasErrors is not changed by this method.
            long result = -1;
            try
            {
                ParseQuery(ref query);
                if (!IsTransactionOpen())
                {
                    m_transactionCnn = new MySqlConnection(connectionString);
                    m_transactionCnn.Open();
                    m_transaction = m_transactionCnn.BeginTransaction(this.m_transactionIsolationLevel);
                }

                object temp;
                // Only the command is disposed. The transaction and its connection stay open for
                // later calls.
                using (MySqlCommand cmd = new MySqlCommand(query, (MySqlConnection)m_transactionCnn, (MySqlTransaction)m_transaction))
                {
                    temp = cmd.ExecuteScalar();
                }

                if (temp == System.DBNull.Value)
                {
                    result = 0;
                }
                else
                {
                    result = Convert.ToInt64(temp);
                }


            }
            catch (MySqlException ex)
            {
                DBException = ex;
                this.Err.Code = ex.ErrorCode.ToString();
                this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server Error: {2}{1}", query, ex.Message, '\r');
            }
            catch (InvalidOperationException e)
            {
                this.Err.Code = "-1";
                this.Err.Description = query + "\r" + e.Message;
            }
            return result;
        }

        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                m_transactionCnn = new MySqlConnection(ConnectionString);
                m_transactionCnn.Open();
                // When this method opens the transaction it uses Serializable. The other
                // transactional methods then join at that level.
                m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }
            bool resultOK;
            string query = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;
            // Replaces the shared command. A following TransactionalNonQuery in the same
            // transaction reuses this object and changes only its CommandText.
            transactionCmd = new MySqlCommand(query, (MySqlConnection)m_transactionCnn, (MySqlTransaction)m_transaction);
            MemoryStream memoryStream = new MemoryStream();
            // JPEG encoding and the rewind before Read work as in PictureBoxToBD. Nothing is
            // committed here; the transaction stays open.
            image.Save(memoryStream, ImageFormat.Jpeg);
            byte[] byteImageData = new byte[memoryStream.Length];
            memoryStream.Position = 0;
            memoryStream.Read(byteImageData, 0, (int)memoryStream.Length);

            transactionCmd.Parameters.Add("?Imagen", MySqlDbType.Blob, (int)memoryStream.Length);
            transactionCmd.Parameters["?Imagen"].Value = byteImageData;
            try
            {
                transactionCmd.ExecuteNonQuery();
                resultOK = true;
            }
            catch (MySqlException e)
            {
                DBException = e;
                this.Err.Description = e.Message;
                resultOK = false;
            }
            return resultOK;
        }

        protected override string GetFieldExistQuery(string table, string field)
        {
            // field is a LIKE pattern, so % or _ in the name act as wildcards. The query returns
            // one row per matching column.
            return "SHOW COLUMNS FROM " + table + " LIKE '" + field + "'";
        }

        public override string GetFieldName(int i)
        {
            // i is zero-based and refers to the reader from the last ExecuteQuery, which must
            // exist.
            return m_dr.GetName(i);
        }

        public override int FieldCount
        {
            get
            {
                // 0 when no query has produced a reader yet, or when the last one failed before
                // producing one.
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
                // False both for an empty result and for a query that failed before producing a
                // reader.
                return m_dr != null && m_dr.HasRows;
            }
        }

        public override long GetLong(string column)
        {
            return this.GetLong(column, 0);
        }

        public override long GetLong(string Column, long Default)
        {
            // Reads the row the reader is currently on, so Read must already have succeeded. A
            // NULL cell returns Default.
            if (m_dr[Column] == System.DBNull.Value)
            {
                return Default;
            }
            return Convert.ToInt64(m_dr[Column]);
        }

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        public override bool TransactionTableExists(string tableName)
        {
            // DATABASE() is the schema named in the connection string. The check runs inside the
            // transaction and opens one if none is open. An error gives -1, so the result is
            // false.
            return this.TransactionScalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name='" + tableName + "'") > 0;
        }

        public override bool DatabaseExists(string name)
        {
            // A query error makes Scalar return -1, so an unreachable server reports the database
            // as missing.
            return this.Scalar("SELECT COUNT(*) FROM information_schema.schemata WHERE (schema_name = '" + name + "')") > 0;
        }

        public override bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
        {
            //para mysql nunca se ocupa exconcio en los querys de esa razon esto se dejan constantes
            decimalSeparator = ".";
            thousandSeparator = ",";
            // Always succeeds, and the separators are the same whatever the culture.
            return true;
        }
        #region ConexionParameters

        private string ParseQuery(ref string query)
        {
            // Every "[c]" becomes the company id. For example, with id 01, "SELECT * FROM t[c]"
            // becomes "SELECT * FROM t01".
            query = query.Replace("[c]", m_companyId);
            // VIRTUAL is a reserved word in MySQL, so this placeholder is replaced with the
            // backtick-quoted column name.
            query = query.Replace("[Virtual]", "`Virtual`");
            return query;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for use inside '...' literals. null stays null, and
            // string.Format then writes it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        public override bool ExecuteProcedure(string procedureName, System.Collections.Generic.KeyValuePair<string, object>[] parameters)
        {
            bool success = true;
            // Each call uses its own connection, which the using block closes when the call ends.
            using (m_cnn = new MySqlConnection(connectionString))
            {
                try
                {
                    m_cnn.Open();
                    // StoredProcedure makes the driver call procedureName by name, so it must not
                    // contain SQL text.
                    var cmd = new MySqlCommand(procedureName, (MySqlConnection)m_cnn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    foreach (var parameter in parameters)
                    {
                        // Parameters are matched to the procedure by Key. An empty array passes
                        // none.
                        cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
                catch (MySqlException ex)
                {
                    DBException = ex;
                    this.Err.Code = ex.ErrorCode.ToString();
                    this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", procedureName, ex.Message, '\r');
                    success = false;
                }
                catch (InvalidOperationException ex)
                {
                    this.Err.Code = "-1";
                    this.Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", procedureName, ex.Message, '\r');
                    success = false;
                }
            }

            // Stays true unless a MySqlException or InvalidOperationException was caught.
            return success;
        }

        protected override string OpenColumnDelimiter
        {
            get
            {
                // MySQL quotes identifiers with backticks, and the base type uses this value when
                // it quotes column names.
                return "`";
            }
        }

        protected override string CloseColumnDelimiter
        {
            get
            {
                // Opening and closing delimiters are the same character, so this simply returns
                // the opening one.
                return this.OpenColumnDelimiter;
            }
        }
    }
}
