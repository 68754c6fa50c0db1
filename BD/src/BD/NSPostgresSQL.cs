/*
 * Implements the shared database-access base class for PostgreSQL through Npgsql: it turns
 * DbSettings into a connection string and runs SQL text, scalars, stored procedures, functions and
 * image writes against it. Non-transactional calls create a fresh connection in m_cnn for each
 * operation and dispose it when done. The exception is reader-producing calls, which leave it open
 * until the reader closes. Transactional calls share one connection and transaction, opened lazily
 * on first use and kept until commit, rollback or CloseTransaction. Query text passes through
 * ParseQuery, which substitutes the company placeholder and logs it. Reader getters lower-case
 * column names before the base lookup. When database-event logging is on, connections,
 * transactions and readers get time-based ids and their events are printed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using static CommonData.ConditionalBehaviours;
using ExtensionMethods;
using Npgsql;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.GuidGeneration;
using Exception = System.Exception;
using ObjectDisposedException = System.ObjectDisposedException;

namespace BD
{
    /// <summary>
    /// Keeps per-instance state: the connection string, the current plain connection and reader,
    /// and the transactional connection and transaction. One instance should not be shared across
    /// concurrent operations.
    /// </summary>
    public class NSPostgresSQL : TELVORIA
    {
        /// <summary>
        /// Ids used only to tag log messages; they are assigned only when database-event logging is
        /// enabled and cleared again when the matching object is disposed or closed.
        /// </summary>
        private string m_idConnection;
        private string m_idTransactionalConnection;
        private string m_idTransaction;
        private string m_idReader;
        /// <summary>
        /// Connection string used by every CreateConnection and CreateTransactionalConnection call;
        /// rebuilt from settings by ObtainConnectionString, temporarily swapped by DatabaseExists,
        /// and replaceable through ConnectionString.
        /// </summary>
        private string connectionString = string.Empty;

        /// <summary>
        /// memberName defaults to the calling member and ends up as the suffix of the application
        /// name in the connection string, so m_caller must be set before ObtainConnectionString
        /// runs. EnablePool keeps its default here.
        /// </summary>
        public NSPostgresSQL(DbSettings databaseSettings, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            this.m_dbSettings = databaseSettings;
            this.m_companyId = databaseSettings.CompanyId;
            this.m_caller = memberName;
            this.ObtainConnectionString(databaseSettings);
            this.CurrentServer = ServerType.PostgreSQL;
        }

        /// <summary>
        /// EnablePool is assigned before ObtainConnectionString because ReturnConnectionString
        /// reads it to decide whether pooling options are added.
        /// </summary>
        public NSPostgresSQL(DbSettings databaseSettings, bool enablePool, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            this.m_dbSettings = databaseSettings;
            this.m_companyId = databaseSettings.CompanyId;
            this.EnablePool = enablePool;
            this.CurrentServer = ServerType.PostgreSQL;
            this.m_caller = memberName;
            this.ObtainConnectionString(databaseSettings);
        }

        /// <summary>
        /// PrepareQuery is set after the chained constructor, which is fine because the connection
        /// string does not depend on it; it only affects CreateAndGetCommand and CreateReader.
        /// </summary>
        public NSPostgresSQL(DbSettings databaseSettings, bool prepareQuery, bool enablePool, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "") : this(databaseSettings, enablePool, memberName)
        {
            this.PrepareQuery = prepareQuery;
        }

        /// <summary>
        /// The name is concatenated unquoted and the statement runs through NonQuery on a plain,
        /// non-transactional connection to the configured database. Success or failure is reported
        /// as its bool.
        /// </summary>
        public override bool CreateDatabase(string databaseName)
        {
            string query = "CREATE DATABASE " + databaseName;
            return this.NonQuery(query);
        }

        /// <summary>
        /// Rebuilds connectionString for the database named in the settings; DatabaseExists calls
        /// this to restore the normal target after querying the maintenance database.
        /// </summary>
        private void ObtainConnectionString(DbSettings databaseSettings)
        {
            this.ObtainConnectionString(databaseSettings.User, databaseSettings.Password, databaseSettings.Database, (int)databaseSettings.DbAuthentificationSystem, databaseSettings.ServerAddress, databaseSettings.Timeout, databaseSettings.CommandTimeout);
        }

        /// <summary>
        /// Same as the settings overload but targets PostgreSQL's standard "postgres" maintenance
        /// database, which exists even when the configured database does not.
        /// </summary>
        private void ObtainConnectionStringDefaultDatabase(DbSettings databaseSettings)
        {
            this.ObtainConnectionString(databaseSettings.User, databaseSettings.Password, "postgres", (int)databaseSettings.DbAuthentificationSystem, databaseSettings.ServerAddress, databaseSettings.Timeout, databaseSettings.CommandTimeout);
        }

        private void ObtainConnectionString(string user, string password, string database, int AuthentificationType, string ServerAddress, int timeout = 15, int commandTimeout = 30)
        {
            this.connectionString = this.ReturnConnectionString(user, password, database, AuthentificationType, ServerAddress, timeout, commandTimeout);
        }

        /// <summary>
        /// Returns, rather than stores, a connection string for the "postgres" database, so the
        /// instance's own connectionString stays untouched.
        /// </summary>
        private string ReturnConnectionStringDefaultDatabase(DbSettings databaseSettings)
        {
            return ReturnConnectionString(databaseSettings.User, databaseSettings.Password, "postgres",
                (int) databaseSettings.DbAuthentificationSystem, databaseSettings.ServerAddress,
                databaseSettings.Timeout, databaseSettings.CommandTimeout);
        }

        /// <summary>
        /// authentificationType is accepted but not read when building the string. Timeout and
        /// commandTimeout are seconds passed straight to the builder; the command timeout is the
        /// default later overridden per command by CreateAndGetCommand.
        /// </summary>
        public string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress, int timeout = 15, int commandTimeout = 30)
        {
            // serverAddress may be "host" or "host,port". For example "db01,5433" gives host db01
            // and port 5433, while "db01" gives port 5432, PostgreSQL's default. Any other comma
            // count also falls back to 5432, with split[0] as host.
            var split = serverAddress.Split(',');
            var serverIp = split[0];
            var serverPort = split.Length == 2 ? split[1] : "5432";
            // The application name looks like "<entry assembly> - <Type.Method>.<caller>", letting
            // server-side session listings show which code opened the connection.
            var application = GetApplicationName("GetTELVORIA");
            application += "." + this.m_caller;

            var builder = new NpgsqlConnectionStringBuilder()
            {
                Host = serverIp,
                Port = serverPort.ToInt(),
                Database = database,
                Username = user,
                Password = password,
                ApplicationName = application,
                ConnectionIdleLifetime = NSPostgreSQLConstants.ConnectionIdleLifetime,
                KeepAlive = NSPostgreSQLConstants.KeepAlive,
                Timeout = timeout,
                CommandTimeout = commandTimeout
            };

            // Pooling and the pool size are only set explicitly when EnablePool is true; otherwise
            // the builder's own defaults apply.
            if (EnablePool)
            {
                builder.Pooling = true;
                builder.MaxPoolSize = NSPostgreSQLConstants.MaxPoolSize;
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// Walks the current call stack from the innermost frame outward. It finds the first frame
        /// whose method is named nextTo, skips any further consecutive frames with that same name,
        /// and appends the next frame's type and method. If no frame matches, only the entry
        /// assembly name is returned.
        /// </summary>
        private string GetApplicationName(string nextTo)
        {
            var applicationName = Assembly.GetEntryAssembly().GetName().Name;
            StackTrace st = new StackTrace();
            bool found = false;
            foreach (var stackFrame in st.GetFrames())
            {
                MethodBase mb = stackFrame.GetMethod();
                var methodName = mb.Name;
                // Example: frames [GetApplicationName, ReturnConnectionString, GetTELVORIA,
                // GetTELVORIA, Orders.Load] give "App - Orders.Load": the first GetTELVORIA sets
                // found, the second is skipped here, Orders.Load is appended and the loop stops.
                if (methodName == nextTo && found)
                {
                    continue;
                }

                if (found)
                {
                    applicationName += " - " + mb.ReflectedType.ToTypeString() + "." + mb.Name;
                    break;
                }

                if (methodName == nextTo)
                {
                    found = true;
                }
            }

            return applicationName;
        }

        /// <summary>
        /// timeout -1 means no per-command override, so the CommandTimeout from the connection
        /// string applies. Errors are reported through SetDatabaseException and turned into false.
        /// HasErrors is not touched here, unlike NonQueryRes.
        /// </summary>
        public override bool NonQuery(string query, int timeout = -1)
        {
            var result = false;
            this.CreateConnection();

            // The using disposes the connection held in m_cnn when the block ends, so each
            // NonQuery call owns a fresh connection from CreateConnection.
            using (m_cnn)
                try
                {
                    this.ParseQuery(ref query);
                    this.m_cnn.Open();
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn, timeout: timeout))
                    {
                        command.ExecuteNonQuery();
                    }

                    result = true;
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, query);
                }

            return result;
        }

        /// <summary>
        /// Returns (success, affected rows); on failure the count is -1 and HasErrors is set.
        /// Unlike NonQuery, a 30-second command timeout is applied by default.
        /// </summary>
        public override (bool, int) NonQueryRes(string query, int timeout = 30)
        {
            var result = false;
            int retValue;
            this.CreateConnection();
            using (m_cnn)
                try
                {
                    this.ParseQuery(ref query);
                    this.m_cnn.Open();
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn, timeout: timeout))
                    {
                        retValue = command.ExecuteNonQuery();
                    }

                    result = true;
                    HasErrors = false;
                }
                catch (System.Exception ex)
                {
                    retValue = -1;
                    SetDatabaseException(ex, query);
                    HasErrors = true;
                }

            return (result, retValue);
        }

        /// <summary>
        /// Opens and closes a throwaway connection; any exception, including a bad connection
        /// string, is reported with the connection string as context and yields false. m_cnn is
        /// reset to null on success so later calls start clean.
        /// </summary>
        public override bool TestConnection()
        {
            try
            {
                this.CreateConnection();
                using (m_cnn)
                {
                    // opening connection
                    this.m_cnn.Open();
                    this.m_cnn.Close();
                }

                // null connection object for further tests
                m_cnn = null;
                return true;
            }
            catch (System.Exception ex)
            {
                SetDatabaseException(ex, connectionString);
            }

            return false;
        }

        /// <summary>
        /// Returns -1 when the query fails, 0 when the first column is NULL, and otherwise the
        /// value converted to long. A query returning no rows yields null from ExecuteScalar, which
        /// Convert.ToInt64 turns into 0. DatabaseExists depends on that.
        /// </summary>
        public override long Scalar(string query) 
        {
            var result = -1L;
            this.CreateConnection();
            using (m_cnn)
                try
                {
                    this.ParseQuery(ref query);
                    this.m_cnn.Open();
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        var scalarResult = command.ExecuteScalar();
                        // Example: "SELECT COUNT(*) FROM t" yielding 12 returns 12L; "SELECT
                        // MAX(id) FROM t" on an empty table yields DBNull and returns 0.
                        result = scalarResult == DBNull.Value ? 0 : Convert.ToInt64(scalarResult);
                    }
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, query);
                }

            return result;
        }

        /// <summary>
        /// The escaping below rewrites the caller's values array in place. Column names are wrapped
        /// in square brackets and passed on to NonQuery, where ParseQuery hands the text to
        /// PostgreSQL.RemoveBracketsOutsideLiterals.
        /// </summary>
        public override bool Save(string table, string[] columns, string[] values)
        {
            for (int index = 0; index < values.Length; index++)
            {
                // Doubling single quotes keeps a value inside its literal: O'Neil becomes O''Neil.
                // Null entries stay null and string.Join writes them as empty strings, so they are
                // inserted as ''.
                values[index] = values[index]?.Replace("'", "''");
            }

            // Example: table t, columns [a,b], values [x, O''k] produce INSERT INTO t ([a],[b])
            // VALUES ('x', 'O''k').
            var query = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')", table, string.Join("],[", columns), string.Join("', '", values));

            return this.NonQuery(query);
        }

        /// <summary>
        /// Builds "[col] = 'value'" pairs for an UPDATE. values must be at least as long as
        /// columns. A null value throws here, before NonQuery, so the exception reaches the caller
        /// instead of being reported.
        /// </summary>
        public override bool Save(string table, string[] columns, string[] values, string key)
        {
            string query;
            var sqlValues = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                sqlValues[i] = $"[{columns[i]}] = '{values[i].Replace("'", "''")}'";
            }

            // An empty key produces an UPDATE with no WHERE clause, changing every row. Otherwise
            // key is inserted verbatim as the WHERE condition, e.g. "id = 5".
            if (key == string.Empty)
            {
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", sqlValues));
            }
            else
            {
                query = $"UPDATE {table} SET {string.Join(", ", sqlValues)} WHERE {key}";
            }

            return this.NonQuery(query);
        }

        /// <summary>
        /// Deletes every row of the table; the other overload adds a verbatim WHERE condition.
        /// </summary>
        public override bool Delete(string table)
        {
            string query = "DELETE FROM " + table;
            return this.NonQuery(query);
        }

        public override bool Delete(string table, string condition)
        {
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return this.NonQuery(query);
        }

        /// <summary>
        /// Uses the base DefaultKey column as the ordering key.
        /// </summary>
        public override TELVORIA Previous(string table, string id)
        {
            return this.Previous(table, DefaultKey, id);
        }

        /// <summary>
        /// Returns a separate instance holding an open reader on the row just before idValue. Fresh
        /// instances keep the caller's own reader and connection intact; the caller must read from
        /// and close the returned object.
        /// </summary>
        public override TELVORIA Previous(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue));

            // Passing "Previous" explicitly as memberName makes the application name end in
            // ".Previous" instead of the calling member.
            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "Previous");

            temp_bd.Query(query);
            // Wrap-around: when nothing lies before idValue and the first query did not fail, the
            // last row by idField is returned instead. With ids 1, 2, 3, Previous from 1 yields 3.
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 1", table, idField);
                temp_bd.Query(query);
            }

            return temp_bd;
        }

        /// <summary>
        /// Same wrap-around navigation restricted to rows where constantKey equals constantValue;
        /// the fallback returns the highest idField within that group.
        /// </summary>
        public override TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));

            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "Previous");

            temp_bd.Query(query);
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 1", table, constantKey, EscapeLiteral(constantValue), idField);
                temp_bd.Query(query);
            }

            return temp_bd;
        }

        /// <summary>
        /// Navigation restricted to rows whose Tipo column matches idType; with no earlier row it
        /// wraps to the last row of that Tipo.
        /// </summary>
        public override TELVORIA PreviousReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 1", table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "PreviousReport");

            temp_bd.Query(query);
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 1", table, EscapeLiteral(idType), idField);
                temp_bd.Query(query);
            }

            return temp_bd;
        }

        public override TELVORIA Next(string table, string id)
        {
            return this.Next(table, DefaultKey, id);
        }

        /// <summary>
        /// Mirror of Previous: ascending order and "&gt;" comparison, falling back to the first
        /// row. With ids 1, 2, 3, Next from 3 yields 1.
        /// </summary>
        public override TELVORIA Next(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue));

            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "Next");

            temp_bd.Query(query);
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 1", table, idField);
                temp_bd.Query(query);
            }

            return temp_bd;
        }

        /// <summary>
        /// Next within the group where constantKey equals constantValue, wrapping to the group's
        /// lowest idField when nothing follows idValue.
        /// </summary>
        public override TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));

            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "Next");

            temp_bd.Query(query);
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 1", table, constantKey, EscapeLiteral(constantValue), idField);
                temp_bd.Query(query);
            }
            return temp_bd;
        }

        /// <summary>
        /// Next within the rows of one Tipo, wrapping to the lowest idField of that Tipo.
        /// </summary>
        public override TELVORIA NextReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 1", table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            var temp_bd = new NSPostgresSQL(this.m_dbSettings, "NextReport");

            temp_bd.Query(query);
            if (!temp_bd.HasRows && !temp_bd.HasErrors)
            {
                query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 1", table, EscapeLiteral(idType), idField);
                temp_bd.Query(query);
            }

            return temp_bd;
        }

        /// <summary>
        /// [c] is replaced only in the table name; the query does not go through ParseQuery. A null
        /// photo fails at photo.Length inside the try and is reported, returning false.
        /// </summary>
        public override bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            var result = false;
            string query = "";
            this.CreateConnection();
            using (m_cnn)
            {
                table = table.Replace("[c]", this.m_companyId);
                try
                {
                    this.m_cnn.Open();
                    // The image is always the last value, so fields must list the image column
                    // last. Example: fields [id,name,photo] and data [7, O'Neil] give VALUES
                    // ('7','O''Neil',@image).
                    query = string.Format("INSERT INTO {0} ({1}) VALUES ('{2}',@image)", table, string.Join(",", fields),
                        string.Join("','", data.Select(EscapeLiteral)));
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        // The bytes travel as a bytea parameter rather than inside the SQL text,
                        // so binary content needs no escaping.
                        command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, photo.Length);
                        command.Parameters["@image"].Value = photo;
                        command.ExecuteNonQuery();
                    }

                    result = true;
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, query);
                    result = false;
                }
            }

            return result;
        }

        public override bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            var result = false;
            string query = "";
            this.CreateConnection();
            using (m_cnn)
            {
                table = table.Replace("[c]", this.m_companyId);
                try
                {
                    this.m_cnn.Open();
                    query = "UPDATE " + table + " SET " + field + "=@image " + condition;
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, image.Length);
                        command.Parameters["@image"].Value = image;
                        this.LogQuery(query);
                        command.ExecuteNonQuery();
                    }

                    result = true;
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, query);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Encodes the image as JPEG and writes it into field with the same verbatim condition rule
        /// as ModifyFaceInDB; a null image stores SQL NULL.
        /// </summary>
        public override bool PictureBoxToBD(System.Drawing.Image image, string table, string field, string condition)
        {
            var result = false;
            string query = "";
            this.CreateConnection();
            using (m_cnn)
            {
                table = table.Replace("[c]", this.m_companyId);
                try
                {
                    this.m_cnn.Open();
                    query = "UPDATE " + table + " SET " + field + "=@image " + condition;
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        if (image != null)
                        {
                            // The stream is rewound to 0 before reading, because Save leaves the
                            // position at the end; the whole encoded length is copied into
                            // imageBytes.
                            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                            {
                                image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                                byte[] imageBytes = new byte[ms.Length];
                                ms.Position = 0;
                                ms.Read(imageBytes, 0, (int)ms.Length);

                                command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, (int)ms.Length);
                                command.Parameters["@image"].Value = imageBytes;
                            }
                        }
                        else
                        {
                            // Passing DBNull.Value is how a null image clears the column rather
                            // than storing an empty byte array.
                            command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, 0);
                            command.Parameters["@image"].Value = DBNull.Value;
                        }

                        this.LogQuery(query);
                        command.ExecuteNonQuery();
                    }

                    result = true;
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, query);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Close may raise ObjectDisposedException when a using block already disposed m_cnn; that
        /// is ignored. The finally disposes and nulls the field regardless, so the next
        /// CreateConnection starts fresh.
        /// </summary>
        protected override void CloseConnection()
        {
            try
            {
                this.m_cnn.Close();
            }
            catch (ObjectDisposedException)
            {
                 
            }
            finally
            {
                this.m_cnn.Dispose();
                m_cnn = null;
            }
        }

        /// <summary>
        /// Does nothing for a null pid. Otherwise it opens its own connection to the "postgres"
        /// maintenance database with the current settings and runs pg_terminate_backend for the
        /// given process id.
        /// </summary>
        private void TerminatePID(int? pid)
        {
            if (pid == null)
            {
                return;
            }

            using (var connection = new NpgsqlConnection(ReturnConnectionStringDefaultDatabase(DatabaseSettings)))
            {
                connection.Open();

                // The FROM pg_stat_activity clause makes the call evaluate once per row of that
                // view; the result set is discarded by ExecuteNonQuery.
                string query = $"SELECT pg_terminate_backend({pid}) FROM pg_stat_activity";
                using (var sqlCommand = new NpgsqlCommand(query, connection))
                {
                    sqlCommand.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Opens a reader into m_dr for the caller to read. Success clears HasErrors; failure sets
        /// it and reports through SetDatabaseException.
        /// </summary>
        protected override void ExecuteQuery(string query, bool useTransaction)
        {
            try
            {
                this.ParseQuery(ref query);
                if (!useTransaction)
                {
                    this.CreateConnection();
                    this.m_cnn.Open();
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        // m_cnn is not wrapped in a using here because the reader must outlive
                        // this method; CloseConnection behaviour closes the connection when the
                        // caller closes the reader.
                        this.CreateReader(command, behavior: CommandBehavior.CloseConnection);
                    }
                }
                else
                {
                    if (!this.IsTransactionOpen())
                    {
                        this.CreateTransactionalConnection();
                        this.m_transactionCnn.Open();
                        this.CreateTransaction();
                    }

                    // Inside a transaction the reader uses default behaviour so that closing it
                    // leaves the shared transactional connection open for later commands.
                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_transactionCnn, (NpgsqlTransaction)m_transaction))
                    {
                        this.CreateReader(command, behavior: CommandBehavior.Default);
                    }
                }

                HasErrors = false;
            }
            catch (System.Exception ex)
            {
                // Only the non-transactional connection is disposed on failure; the transactional
                // connection and transaction stay in place so the caller can still roll back.
                if (!useTransaction)
                    this.m_cnn?.Dispose();
                SetDatabaseException(ex, query);
                HasErrors = true;
            }
        }

        /// <summary>
        /// Runs a statement inside the shared transaction and returns !HasErrors. Nothing is
        /// committed here; CommitTransaction or RollbackTransaction ends the transaction.
        /// </summary>
        public override bool TransactionalNonQuery(string query)
        {
            try
            {
                this.ParseQuery(ref query);
                // Lazy start: the first transactional call opens m_transactionCnn and begins
                // m_transaction, and later calls reuse both. The same pattern appears in every
                // Transactional* method.
                if (!this.IsTransactionOpen())
                {
                    this.CreateTransactionalConnection();
                    this.m_transactionCnn.Open();
                    this.CreateTransaction();
                }

                using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_transactionCnn, (NpgsqlTransaction)m_transaction))
                {
                    command.ExecuteNonQuery();
                    HasErrors = false;
                }
            }
            catch (System.Exception ex)
            {
                SetDatabaseException(ex, query);
                HasErrors = true;
            }

            return !HasErrors;
        }

        /// <summary>
        /// Same value rules as Scalar: -1 on a reported failure, 0 for NULL or no rows. Only
        /// PostgresException is caught; any other exception, such as a failed connection open,
        /// propagates to the caller.
        /// </summary>
        public override long TransactionScalar(string query) 
        {
            var result = -1L;
            try
            {
                this.ParseQuery(ref query);
                if (!this.IsTransactionOpen())
                {
                    this.CreateTransactionalConnection();

                    this.m_transactionCnn.Open();
                    this.CreateTransaction();
                }

                object scalarResult;
                using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_transactionCnn, (NpgsqlTransaction)m_transaction))
                {
                    scalarResult = command.ExecuteScalar();
                }
                result = scalarResult == DBNull.Value? 0 : Convert.ToInt64(scalarResult);
            }
            catch (PostgresException ex)
            {
                SetDatabaseException(ex, query);
            }

            return result;
        }

        /// <summary>
        /// Writes the JPEG bytes, or NULL, inside the shared transaction. Unlike PictureBoxToBD,
        /// the table name is used as given, with no [c] substitution. Transaction setup and
        /// parameter building happen outside the try, so exceptions there reach the caller.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(System.Drawing.Image image, string table, string field, string condition)
        {
            if (!this.IsTransactionOpen())
            {
                this.CreateTransactionalConnection();
                this.m_transactionCnn.Open();
                this.CreateTransaction();
            }

            string query = "UPDATE " + table + " SET " + field + "=@image " + condition;
            NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_transactionCnn, (NpgsqlTransaction)m_transaction);
            if (image != null)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] imageBytes = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(imageBytes, 0, (int)ms.Length);

                command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, (int)ms.Length);
                command.Parameters["@image"].Value = imageBytes;
            }
            else
            {
                command.Parameters.Add("@image", NpgsqlTypes.NpgsqlDbType.Bytea, 0);
                command.Parameters["@image"].Value = DBNull.Value;
            }

            this.LogQuery(query);
            try
            {
                command.ExecuteNonQuery();
                command.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                SetDatabaseException(ex, query);
                return false;
            }
        }

        /// <summary>
        /// Stores the text inline as an escaped literal rather than as a parameter; condition
        /// follows the same verbatim WHERE rule as the image methods.
        /// </summary>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
        {
            if (!this.IsTransactionOpen())
            {
                this.CreateTransactionalConnection();
                this.m_transactionCnn.Open();
                this.CreateTransaction();
            }

            // Example: base64Image "AbC=", field foto and condition "WHERE id = 2" give UPDATE t
            // SET foto='AbC=' WHERE id = 2.
            string query = "UPDATE " + table + " SET " + field + "='" + EscapeLiteral(base64Image) + "' " + condition;
            NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_transactionCnn, (NpgsqlTransaction)m_transaction);

            this.LogQuery(query);
            try
            {
                command.ExecuteNonQuery();
                command.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                SetDatabaseException(ex, query);
                return false;
            }
        }

        /// <summary>
        /// i is the zero-based column ordinal of the current reader in m_dr.
        /// </summary>
        public override string GetFieldName(int i)
        {
            return m_dr.GetName(i);
        }

        /// <summary>
        /// Reports 0 rather than failing when no reader has been opened.
        /// </summary>
        public override int FieldCount
        {
            get { return this.m_dr != null ? this.m_dr.FieldCount : 0; }
        }

        /// <summary>
        /// False when no reader exists, which the navigation methods treat as "no row found".
        /// </summary>
        public override bool HasRows
        {
            get { return this.m_dr != null && this.m_dr.HasRows; }
        }

        /// <summary>
        /// Forwards to the base two-argument overload with false as the second argument.
        /// </summary>
        public override bool TransactionTableExists(string tableName)
        {
            return this.TransactionTableExists(tableName, false);
        }

        /// <summary>
        /// pg_database is visible from any database, so the lookup runs on the maintenance database
        /// and then restores the configured connection string. Scalar returns 1 on a match and 0
        /// for no row, so any positive result means the database exists.
        /// </summary>
        public override bool DatabaseExists(string name) 
        {
            this.ObtainConnectionStringDefaultDatabase(this.m_dbSettings);
            var scalarResult = this.Scalar("SELECT 1 from pg_database WHERE datname='" + name?.Replace("'", "''") + "'");
            this.ObtainConnectionString(this.m_dbSettings);
            return scalarResult > 0;
        }

        /// <summary>
        /// The separators do not depend on the server or culture: decimal is always "." and
        /// thousands is always ",", and the method always returns true.
        /// </summary>
        public override bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
        {
            var OSCultureIso = string.Empty;
            // Asigna a la variable los valores correspondientes.
            decimalSeparator = ".";
            thousandSeparator = ",";

            return true;
        }

        /// <summary>
        /// Tears down the shared transaction state so the next transactional call starts a new
        /// connection and transaction. Disposing an uncompleted Npgsql transaction rolls it back,
        /// and any error while disposing is ignored so the connection is still released.
        /// </summary>
        public override void CloseTransaction()
        {
            if (m_transaction != null)
            {
                try
                {
                    m_transaction.Dispose();

                }
                catch (Exception)
                {
                    
                }
                finally
                {
                    m_transaction = null;
                }
            }

            // Close then Dispose; with event logging on, the Disposed handler fires here and
            // unsubscribes the transactional handlers.
            if (m_transactionCnn != null)
            {
                m_transactionCnn.Close();
                m_transactionCnn.Dispose();
                m_transactionCnn = null;
            }

            if (TestingCommon.Database.LogDBEvents)
            {
                if (m_transaction != null)
                    PrintDBMessage($"Transaction Id: {m_idTransaction} - Closed transaction for database {m_dbSettings.GetCompanyInfo()}");
            }
        }

        /// <summary>
        /// The commit itself is done by the base class; this override only adds a log line when
        /// event logging is on.
        /// </summary>
        public override bool CommitTransaction()
        {
            var result = base.CommitTransaction();
            if (TestingCommon.Database.LogDBEvents)
            {
                if (m_transaction != null)
                    PrintDBMessage($"Transaction Id: {m_idTransaction} - Commit transaction for database {m_dbSettings.GetCompanyInfo()}");
            }

            return result;
        }

        /// <summary>
        /// The base check runs first, and &amp;&amp; short-circuits, so the cast to
        /// NpgsqlTransaction happens only when the base already wants a commit. IsCompleted then
        /// prevents committing a transaction that Npgsql already committed or rolled back.
        /// </summary>
        protected override bool MustCommitTransaction()
        {
            return base.MustCommitTransaction() && !((NpgsqlTransaction)this.m_transaction).IsCompleted;
        }

        /// <summary>
        /// Rollback is done by the base class; this only adds the logging.
        /// </summary>
        public override bool RollbackTransaction()
        {
            var result = base.RollbackTransaction();
            if (TestingCommon.Database.LogDBEvents)
            {
                if (m_transaction != null)
                    PrintDBMessage($"Transaction Id: {m_idTransaction} - Rollback transaction for database {m_dbSettings.GetCompanyInfo()}");
            }

            return result;
        }

        /// <summary>
        /// Mutates the caller's query through ref and also returns it. Every text path, including
        /// the transactional ones, runs it before execution.
        /// </summary>
        private string ParseQuery(ref string query)
        {
            // The check is case-sensitive. Text containing PROCEDURE or FUNCTION, such as a CREATE
            // FUNCTION body, is logged and run with no [c] substitution and no bracket processing.
            if (query.Contains("PROCEDURE") || query.Contains("FUNCTION"))
            {
                this.LogQuery(query);
                return query;
            }

            // [c] becomes the company id before bracket processing, so the placeholder is already
            // gone when RemoveBracketsOutsideLiterals sees the text. Example: company 01 turns
            // "SELECT * FROM [c]Clientes" into "SELECT * FROM 01Clientes" before brackets are
            // handled.
            query = query.Replace("[c]", m_companyId);
            query = PostgreSQL.RemoveBracketsOutsideLiterals(query);
            this.LogQuery(query);
            return query;
        }

        /// <summary>
        /// Calls a procedure with named parameters. Example: name p with parameters a=1, b="x"
        /// builds CALL p(:a,:b) and binds a and b by name. Returns false and reports the procedure
        /// name on failure.
        /// </summary>
        public override bool ExecuteProcedure(string procedureName, KeyValuePair<string, object>[] parameters)
        {
            var result = true;
            this.CreateConnection();
            using (m_cnn)
                try
                {
                    this.m_cnn.Open();

                    IEnumerable<string> parametersStr = parameters.Select(x => ":" + x.Key);

                    string query = "CALL " + procedureName + "(" + string.Join(",", parametersStr.ToArray()) + ")";

                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        command.CommandType = CommandType.Text;

                        foreach (var parameter in parameters)
                        {
                            command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        }

                        this.LogQuery(query);
                        // setResult is false, so the reader is executed but not stored in m_dr;
                        // the using then disposes m_cnn, so no result can be read afterwards.
                        this.CreateReader(command, false);
                    }
                }
                catch (System.Exception ex)
                {
                    SetDatabaseException(ex, procedureName);
                    result = false;
                }

            return result;
        }

        /// <summary>
        /// Calls a set-returning function and leaves its reader in m_dr for the caller. m_cnn is
        /// deliberately not in a using, because the reader must stay open after this method
        /// returns.
        /// </summary>
        public override bool ExecuteFunction(string functionName, KeyValuePair<string, object>[] parameters)
        {
            var result = true;
            this.CreateConnection();
                try
                {
                    this.m_cnn.Open();

                    IEnumerable<string> parametersStr = parameters.Select(x => ":" + x.Key);

                    // The function name doubles as the column selected. Example: calc with
                    // parameter x builds SELECT calc FROM calc(:x), reading the result column
                    // named after the function.
                    string query = "SELECT " + functionName + " FROM " + functionName + "(" + string.Join(",", parametersStr) + ")";

                    using (NpgsqlCommand command = this.CreateAndGetCommand(query, (NpgsqlConnection)m_cnn))
                    {
                        command.CommandType = CommandType.Text;

                        foreach (var parameter in parameters)
                        {
                            command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        }

                        this.LogQuery(query);
                        // CloseConnection behaviour ties the connection's lifetime to the reader:
                        // closing the reader closes m_cnn.
                        this.CreateReader(command, behavior: CommandBehavior.CloseConnection);
                    }
                }
                catch (System.Exception ex)
                {
                    // On failure the connection is disposed here, since no reader exists to close
                    // it later.
                    this.m_cnn?.Dispose();
                    SetDatabaseException(ex, functionName);
                    result = false;
                }

            return result;
        }

        /// <summary>
        /// Looks up procedures (prokind 'p') outside system schemas whose lower-cased name contains
        /// name. Returns null when none match, an empty string when more than one matches, and for
        /// a single match the comma-joined argument types.
        /// </summary>
        public override string TransactionalGetStoredProcedureArgumentsInfo(string name)
        {
            string argumentsInfo = null;
            var query = "SELECT n.nspname AS schema_name, p.proname AS specific_name,pg_get_function_arguments(p.oid) AS arguments FROM pg_proc p LEFT JOIN pg_namespace n ON p.pronamespace = n.oid LEFT JOIN pg_language l ON p.prolang = l.oid LEFT JOIN pg_type t ON t.oid = p.prorettype WHERE n.nspname NOT IN( 'pg_catalog','information_schema') AND p.prokind = 'p' AND LOWER(p.proname) like '%" + name.ToLowerInvariant().Replace("'", "''") + "%' ORDER BY schema_name,specific_name";

            this.Query(query);
            if (HasRows)
            {
                while (this.Read())
                {
                    // Reaching a second row with a result already built means the name is
                    // ambiguous, so the result is blanked and the loop stops.
                    if (!String.IsNullOrEmpty(argumentsInfo))
                    {
                        argumentsInfo = string.Empty;
                        break;
                    }
                    // Each argument drops everything up to its first space. Example: "p_id
                    // integer, p_name character varying" gives integer and character varying,
                    // later joined as "integer,varchar".
                    var argumentsStr = GetString("arguments").Trim().Split(',');
                    var argumentsString = argumentsStr.Select(arg =>
                        {
                            var fixedArg = arg.Trim();
                            var firstSpace = fixedArg.IndexOf(' ');
                            return new { RawArg = fixedArg, FirstSpace = firstSpace };
                        })
                        .Select(x => x.RawArg.Substring(x.FirstSpace + 1)).ToList();
                    this.ReplaceArgumentTypes(argumentsString);
                    argumentsInfo = string.Join("," , argumentsString);
                }
            }

            this.CloseReader();
            return argumentsInfo;
        }

        /// <summary>
        /// Normalises the PostgreSQL type name "character varying" to its short form varchar, in
        /// place; other types are left unchanged.
        /// </summary>
        private void ReplaceArgumentTypes(List<string> arguments)
        {
            for (int index = 0; index < arguments.Count; index++)
            {
                if (arguments[index] == "character varying")
                {
                    arguments[index] = "varchar";
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal; null stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Logs only when the LogSQL switch is on; the text is logged after placeholder
        /// substitution when called from ParseQuery.
        /// </summary>
        private void LogQuery(string query)
        {
            if (TestingCommon.Database.LogSQL)
            {
                query.HighlightedDatabase().LogInfo();
            }
        }

        /// <summary>
        /// exists is false only when a new connection had to be created, telling the caller it now
        /// owns that connection.
        /// </summary>
        private void CreateConnectionIfNotExists(out bool exists)
        {
            exists = true;
            if (this.m_cnn == null)
            {
                this.CreateConnection();
                exists = false;
            }
        }

        /// <summary>
        /// Always replaces m_cnn with a new unopened connection without disposing the previous one;
        /// callers release it through using blocks, reader close behaviour or CloseConnection.
        /// </summary>
        private void CreateConnection()
        {
            this.m_cnn = new NpgsqlConnection(connectionString);

            if (TestingCommon.Database.LogDBEvents)
            {
                this.SubscribeConnectionEvents();
                // The id is time-based so logged connections can be told apart and ordered.
                this.m_idConnection = GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow).ToString("N");
                PrintDBMessage($"Connection Id: {m_idConnection} - New connection for database {m_dbSettings.GetCompanyInfo()}");
            }
        }

        /// <summary>
        /// Leaves m_cnn open; the caller is responsible for closing it, e.g. through
        /// CloseConnection.
        /// </summary>
        public void CreateAndOpenConnection()
        {
            this.CreateConnection();
            m_cnn.Open();
        }

        /// <summary>
        /// Creates only the connection; callers open it and then call CreateTransaction.
        /// </summary>
        private void CreateTransactionalConnection()
        {
            this.m_transactionCnn = new NpgsqlConnection(connectionString);

            if (TestingCommon.Database.LogDBEvents)
            {
                this.SubscribeTransactionalConnectionEvents();
                this.m_idTransactionalConnection = GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow).ToString("N");
                PrintDBMessage($"TransactionalConnection Id: {m_idTransactionalConnection} - New transactional connection for database {m_dbSettings.GetCompanyInfo()}");
            }
        }

        /// <summary>
        /// When setResult is true the reader replaces m_dr; otherwise it is executed and not kept.
        /// Both paths pass a non-default behaviour explicitly to ExecuteReader.
        /// </summary>
        private void CreateReader(NpgsqlCommand command, bool setResult = true, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (this.PrepareQuery)
            {
                command.Prepare();
            }

            if (setResult)
            {
                m_dr = behavior == CommandBehavior.Default ?
                    command.ExecuteReader() :
                    command.ExecuteReader(behavior);
            }
            else
            {
                if (behavior == CommandBehavior.Default)
                {   
                    command.ExecuteReader();
                }
                else
                {
                    command.ExecuteReader(behavior);
                }
            }

            if (TestingCommon.Database.LogDBEvents)
            {
                this.SubscribeReaderEvents();
                this.m_idReader = GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow).ToString("N");
                PrintDBMessage($"Reader Id: {m_idReader} - New reader for database {m_dbSettings.GetCompanyInfo()}");
            }
        }

        /// <summary>
        /// Attaches the transaction when given, because Npgsql commands on a connection with an
        /// active transaction must use it.
        /// </summary>
        private NpgsqlCommand CreateAndGetCommand(string query, NpgsqlConnection cnn, NpgsqlTransaction tx = null, int? timeout = null)
        {
            NpgsqlCommand command;
            if (tx == null)
            {
                command = new NpgsqlCommand(query, cnn);
            }
            else
            {
                command = new NpgsqlCommand(query, cnn, tx);
            }

            // Null and -1 both mean "keep the connection string's CommandTimeout"; any other
            // value, such as 30 from NonQueryRes, overrides it for this command.
            if (timeout.GetValueOrDefault(-1) != -1)
            {
                command.CommandTimeout = timeout.Value;
            }

            if (this.PrepareQuery)
            {
                command.Prepare();
            }

            return command;
        }

        /// <summary>
        /// Uses the isolation level held in m_transactionIsolationLevel; m_transactionCnn must
        /// already be open.
        /// </summary>
        private void CreateTransaction()
        {
            this.m_transaction = this.m_transactionCnn.BeginTransaction(this.m_transactionIsolationLevel);
            if (TestingCommon.Database.LogDBEvents)
            {
                this.m_idTransaction = GuidGenerator.GenerateTimeBasedGuid(HiResDateTime.UtcNow).ToString("N");
                PrintDBMessage($"Transaction Id: {m_idTransaction} - New transaction for database {m_dbSettings.GetCompanyInfo()}");
            }
        }

        /// <summary>
        /// Unquoted identifiers in PostgreSQL are folded to lower case, so result columns come back
        /// lower-case. Lowering the requested name lets callers pass "IdCliente" and still find
        /// idcliente.
        /// </summary>
        public override int GetOrdinal(string Column)
        {
            return base.GetOrdinal(Column.ToLower());
        }

        /// <summary>
        /// Every typed getter below funnels through this override, so all of them get the
        /// lower-casing.
        /// </summary>
        public override TType Get<TType>(string Column, TType Default)
        {
            return base.Get(Column.ToLower(), Default);
        }

        /// <summary>
        /// The default passed to Get is an empty string.
        /// </summary>
        public override object GetData(string Column)
        {
            return this.GetData(Column, string.Empty);
        }

        public override object GetData(string Column, object Default)
        {
            return this.Get(Column, Default);
        }

        public override string GetString(string Column)
        {
            return this.GetString(Column, string.Empty);
        }

        /// <summary>
        /// HasField is checked first, so a missing column yields an empty string instead of an
        /// error. A present column is read with a null default.
        /// </summary>
        public override string SafeGetString(string Column)
        {
            return !HasField(Column) ? string.Empty : this.GetString(Column, null);
        }

        /// <summary>
        /// Trims the value; the null-conditional keeps a null default from throwing.
        /// </summary>
        public override string GetString(string Column, string Default)
        {
            return this.Get(Column, Default)?.Trim();
        }

        public override int GetInt(string Column)
        {
            return this.GetInt(Column, 0);
        }

        public override int SafeGetInt(string Column)
        {
            return !HasField(Column) ? 0 : this.GetInt(Column, 0);
        }

        public override int GetInt(string Column, int Default)
        {
            return this.Get(Column, Default);
        }

        public override long GetLong(string column)
        {
            return this.GetLong(column, 0);
        }

        public override long SafeGetLong(string Column)
        {
            return !HasField(Column) ? 0 : this.GetLong(Column, 0);
        }

        public override long GetLong(string Column, long Default)
        {
            return this.Get(Column, Default);
        }

        public override decimal GetDecimal(string Column)
        {
            return this.GetDecimal(Column, decimal.Zero);
        }

        public override decimal SafeGetDecimal(string Column)
        {
            return !HasField(Column) ? decimal.Zero : this.GetDecimal(Column, decimal.Zero);
        }

        public override decimal GetDecimal(string Column, decimal Default)
        {
            return this.Get(Column, Default);
        }

        /// <summary>
        /// Reads through GetDouble and narrows to float, while the two-argument overload reads a
        /// float directly.
        /// </summary>
        public override float GetFloat(string Column)
        {
            return (float) this.GetDouble(Column, 0);
        }

        public override float SafeGetFloat(string Column)
        {
            return !HasField(Column) ? 0 : this.GetFloat(Column, 0);
        }

        public override float GetFloat(string Column, float Default)
        {
            return this.Get(Column, Default);
        }

        public override double GetDouble(string Column)
        {
            return this.GetDouble(Column, 0);
        }

        /// <summary>
        /// Returns 0 for a missing column, like the other Safe getters.
        /// </summary>
        public override double SafeGetDouble(string Column)
        {
            return this.HasField(Column) ? this.GetDouble(Column, 0) : 0;
        }

        public override double GetDouble(string Column, double Default)
        {
            return this.Get(Column, Default);
        }

        public override bool GetBool(string Column)
        {
            return GetBool(Column, false);
        }

        public override bool SafeGetBool(string Column)
        {
            return this.HasField(Column) && this.GetBool(Column, false);
        }

        /// <summary>
        /// The column is read as an int, with the default converted by ToInt. The resulting
        /// number's text is then handed to ToBool, so the column must be numeric-compatible for the
        /// read to succeed.
        /// </summary>
        public override bool GetBool(string Column, bool Default)
        {
            return this.GetInt(Column, Default.ToInt()).ToString().ToBool();
        }

        public override byte[] GetBytes(string Column)
        {
            return this.GetBytes(Column, null);
        }

        public override byte[] SafeGetBytes(string Column)
        {
            return !this.HasField(Column) ? null : this.GetBytes(Column, null);
        }

        public override byte[] GetBytes(string Column, byte[] Default)
        {
            return this.Get(Column, Default);
        }

        /// <summary>
        /// Setting this redirects all later connections; DatabaseExists and ObtainConnectionString
        /// also overwrite it.
        /// </summary>
        public string ConnectionString
        {
            set { connectionString = value; }
            get { return connectionString; }
        }

        /// <summary>
        /// Both delimiters are empty, so column names wrapped with them stay unquoted.
        /// </summary>
        protected override string OpenColumnDelimiter => string.Empty;

        protected override string CloseColumnDelimiter => string.Empty;

        /// <summary>
        /// Called only when event logging is on, right after m_cnn is created, so the handlers
        /// belong to that specific connection.
        /// </summary>
        private void SubscribeConnectionEvents()
        {
            ((NpgsqlConnection)m_cnn).StateChange += OnConnectionStateChange;
            ((NpgsqlConnection)m_cnn).Disposed += OnConnectionDisposed;
            ((NpgsqlConnection)m_cnn).Notice += OnConnectionNotice;
            ((NpgsqlConnection)m_cnn).Notification += OnConnectionNotification;
        }

        /// <summary>
        /// Also clears m_idConnection, which is why disposal is logged before this runs.
        /// </summary>
        private void UnsubscribeConnectionEvents()
        {
            ((NpgsqlConnection)m_cnn).StateChange -= OnConnectionStateChange;
            ((NpgsqlConnection)m_cnn).Disposed -= OnConnectionDisposed;
            ((NpgsqlConnection)m_cnn).Notice -= OnConnectionNotice;
            ((NpgsqlConnection)m_cnn).Notification -= OnConnectionNotification;
            m_idConnection = null;
        }

        /// <summary>
        /// The transactional connection gets its own handler set so its messages carry
        /// m_idTransactionalConnection.
        /// </summary>
        private void SubscribeTransactionalConnectionEvents()
        {
            ((NpgsqlConnection)m_transactionCnn).StateChange += OnTransactionalConnectionStateChange;
            ((NpgsqlConnection)m_transactionCnn).Disposed += OnTransactionalConnectionDisposed;
            ((NpgsqlConnection)m_transactionCnn).Notice += OnTransactionalConnectionNotice;
            ((NpgsqlConnection)m_transactionCnn).Notification += OnTransactionalConnectionNotification;
        }

        private void UnsubscribeTransactionalConnectionEvents()
        {
            ((NpgsqlConnection)m_transactionCnn).StateChange -= OnConnectionStateChange;
            ((NpgsqlConnection)m_transactionCnn).Disposed -= OnConnectionDisposed;
            ((NpgsqlConnection)m_transactionCnn).Notice -= OnTransactionalConnectionNotice;
            ((NpgsqlConnection)m_transactionCnn).Notification -= OnTransactionalConnectionNotification;
            m_idConnection = null;
        }

        /// <summary>
        /// The cast requires m_dr to be an Npgsql reader, which it is whenever CreateReader stored
        /// one.
        /// </summary>
        private void SubscribeReaderEvents()
        {
            ((NpgsqlDataReader)m_dr).ReaderClosed += OnReaderClosed;
        }

        private void UnsubscribeReaderEvents()
        {
            ((NpgsqlDataReader)m_dr).ReaderClosed -= OnReaderClosed;
            m_idReader = null;
        }

        private void OnConnectionStateChange(object sender, StateChangeEventArgs e)
        {
            PrintDBMessage(
                $"{sender.GetType().Name} Id: {m_idConnection} - Connection state change from {e.OriginalState} to {e.CurrentState} for database {m_dbSettings.GetCompanyInfo()}");
        }

        private void OnConnectionDisposed(object sender, EventArgs e)
        {
            // Printed before unsubscribing because unsubscribing clears the id used in this
            // message.
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idConnection} - Disposed connection for database {m_dbSettings.GetCompanyInfo()}");
            this.UnsubscribeConnectionEvents();
        }

        private void OnConnectionNotice(object sender, NpgsqlNoticeEventArgs e)
        {
            var eventMessage = HumanizeNoticeMessage(e);
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idConnection} - Connection notice for database {m_dbSettings.GetCompanyInfo()}{Environment.NewLine}{eventMessage}");
        }
        
        private void OnConnectionNotification(object sender, NpgsqlNotificationEventArgs e)
        {
            var eventMessage = HumanizeNotificationMessage(e);
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idConnection} - Connection notification for database {m_dbSettings.GetCompanyInfo()}{Environment.NewLine}{eventMessage}");
        }

        private void OnTransactionalConnectionStateChange(object sender, StateChangeEventArgs e)
        {
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idTransactionalConnection} - Transactional connection state change from {e.OriginalState} to {e.CurrentState} for database {m_dbSettings.GetCompanyInfo()}");
        }

        private void OnTransactionalConnectionNotice(object sender, NpgsqlNoticeEventArgs e)
        {
            var eventMessage = HumanizeNoticeMessage(e);
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idTransactionalConnection} - Transactional connection notice for database {m_dbSettings.GetCompanyInfo()}{Environment.NewLine}{eventMessage}");
        }

        private void OnTransactionalConnectionNotification(object sender, NpgsqlNotificationEventArgs e)
        {
            var eventMessage = HumanizeNotificationMessage(e);
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idTransactionalConnection} - Transactional connection notification for database {m_dbSettings.GetCompanyInfo()}{Environment.NewLine}{eventMessage}");
        }

        private void OnTransactionalConnectionDisposed(object sender, EventArgs e)
        {
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idTransactionalConnection} - Disposed transactional connection for database {m_dbSettings.GetCompanyInfo()}");
            this.UnsubscribeTransactionalConnectionEvents();
        }

        /// <summary>
        /// Logs first, then unsubscribes, which clears m_idReader.
        /// </summary>
        private void OnReaderClosed(object sender, EventArgs e)
        {
            PrintDBMessage($"{sender.GetType().Name} Id: {m_idReader} - Closed reader for database {m_dbSettings.GetCompanyInfo()}");
            this.UnsubscribeReaderEvents();
        }

        /// <summary>
        /// Each notice field is passed through IfNullAndQuoted with its label, and schema, table
        /// and column share one line with "." as the second argument. The pieces are joined with
        /// newlines into a multi-line log entry.
        /// </summary>
        private static string HumanizeNoticeMessage(NpgsqlNoticeEventArgs e)
        {
            var severityInfo = e.Notice.Severity.IfNullAndQuoted("Severity: ");
            var queryInfo = e.Notice.InternalQuery.IfNullAndQuoted("Query: ");
            var sourceInfo = e.Notice.SchemaName.IfNullAndQuoted(null, ".") +
                             e.Notice.TableName.IfNullAndQuoted(null, ".") + e.Notice.ColumnName.IfNullAndQuoted(null, ".");
            var messageInfo = e.Notice.MessageText.IfNullAndQuoted("Message: ");
            var detailInfo = e.Notice.Detail.IfNullAndQuoted("Detail: ");
            return string.Join(Environment.NewLine, new []{ severityInfo, queryInfo, sourceInfo, messageInfo, detailInfo });
        }

        /// <summary>
        /// Condition holds the LISTEN/NOTIFY channel name and AdditionalInformation the payload;
        /// the PID identifies the notifying server process.
        /// </summary>
        private static string HumanizeNotificationMessage(NpgsqlNotificationEventArgs e)
        {
            var pidInfo = e.PID.ToString().IfNullAndQuoted("PID: ");
            var channelInfo = e.Condition.IfNullAndQuoted("Channel: ");
            var messageInfo = e.AdditionalInformation.IfNullAndQuoted("Message: ");
            return string.Join(Environment.NewLine, new[] { pidInfo, channelInfo, messageInfo });
        }

        /// <summary>
        /// Every event message gets the same fixed prefix before highlighting and logging.
        /// </summary>
        private static void PrintDBMessage(string message)
        {
            $"°BBDD°{message}".HighlightedDatabase().LogInfo();
        }
    }
}
