/*
 * Implements the Oracle version of the TELVORIA data-access base on the ODP.NET managed client. It
 * builds a connection string from settings, runs text SQL as commands, scalars and readers, and
 * writes image bytes as BLOB parameters. Plain calls open the shared m_cnn on demand and close it
 * through CloseConnection afterwards. The Transaction* methods instead open m_transactionCnn with
 * a ReadCommitted transaction on first use and keep it open across calls until RollbackTransaction
 * or CloseTransaction. Most failures are not thrown: they are recorded in Err, DBException and
 * HasErrors and signalled by a false or -1 return.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;


using Oracle.ManagedDataAccess.Client;

namespace BD
{
    /// <summary>
    /// Each instance keeps its own connection string; m_dbSettings and m_companyId are kept so
    /// helper instances and [c] substitution use the same database and company.
    /// </summary>
    public class NSOracle : TELVORIA
    {

        /// <summary>
        /// Empty until the constructor runs, and null when the builder rejects the settings,
        /// because ObtainConnectionString stores whatever it produced.
        /// </summary>
        private string connectionString = string.Empty;
        public NSOracle(DbSettings settings)
        {
            m_dbSettings = settings;
            m_companyId = settings.CompanyId;
            // The authentication enum is cast to int for the shared overload, and the result is
            // stored because setValue defaults to true.
            ObtainConnectionString( settings.User, settings.Password, settings.Database, (int)settings.DbAuthentificationSystem, settings.ServerAddress );
        }

        /// <summary>
        /// Takes authentication and address from the global ConnectionSettings; GetHashCode on an
        /// int-based enum yields its underlying value, which the full overload casts back.
        /// </summary>
        public string ObtainConnectionString(string user, string password, string database, bool setValue = true) => ObtainConnectionString(user, password, database, ConnectionSettings.AuthentificationSystem.GetHashCode(), ConnectionSettings.ServerAddress, setValue);

        /// <summary>
        /// Returns the built string, or null after recording Err when the builder throws; with
        /// setValue false, only Err can change on this instance.
        /// </summary>
        public string ObtainConnectionString(string user, string password, string database, int authentification, string address, bool setValue=true)
        {
            // The pool keeps at least ten connections, and ConnectionLifeTime of 120 seconds
            // retires pooled connections older than that when they are returned; this matters
            // because the methods below open and close connections on nearly every call.
            var stringBuilder = new OracleConnectionStringBuilder { UserID = user, Password = password, MinPoolSize = 10, ConnectionLifeTime = 120 };

            AuthentificationSystem autentification = (AuthentificationSystem)authentification;
            string dataSource;
            // In these two modes the address is already a complete data source, such as a TNS
            // alias, so it is passed through unchanged.
            if ( autentification == AuthentificationSystem.TrustedConnection || autentification == AuthentificationSystem.TNS) {
                dataSource = address;
            } else {
                // Otherwise the address is "host" or "host,port". "srv,1530" gives HOST = srv and
                // PORT = 1530, while "srv" alone gives PORT = 1521, and the database argument
                // becomes SERVICE_NAME in an inline descriptor.
                var Adress = address.Split(',');
                string host = Adress.ElementAt(0);
                string port = Adress.ElementAtOrDefault(1) ?? "1521";
                dataSource = String.Format("(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = {0})(PORT = {1})))(CONNECT_DATA =(SERVICE_NAME = {2})))", host, port, database);
            }
            stringBuilder.DataSource = dataSource;
            string conString=null;
            try
            {
                // Reading ConnectionString is where invalid builder values surface; an
                // ArgumentException reports the offending parameter name as the error code.
                conString = stringBuilder.ConnectionString;
            }
            catch (ArgumentException ex)
            {
                Err.Code = ex.ParamName;
                Err.Description = string.Format("ConnectionString: {0}{1}", ex.Message,'\r');
            }
            catch (Exception ex)
            {
                Err.Code = ex.HResult.ToString();
                Err.Description = string.Format("ConnectionString: {0} - {1}{2}", ex.GetType().Name, ex.Message, '\r');
            }
            // conString may still be null here, so a failed build also clears the stored string
            // when setValue is true.
            if (setValue)
            {
                this.connectionString = conString;
            }
            return conString;
        }
        /// <summary>
        /// Builds a string for arbitrary credentials without replacing the one this instance uses.
        /// </summary>
        public string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            return ObtainConnectionString(user, password, database, authentificationType, serverAddress,false);
        }
        /// <summary>
        /// Returns true on success. On an OracleException or InvalidOperationException it closes
        /// the connection, records the parsed query and message in Err and returns false; other
        /// exception types propagate.
        /// </summary>
        public override bool NonQuery(string Query, int timeout=-1)
        {
            try
            {
                // ParseQuery runs without select mode, so comparisons with '' are left as written.
                ParseQuery(ref Query);
                // Reuses m_cnn when it is already open; otherwise it opens a new one from
                // connectionString.
                if (!IsOpen())
                {
                    m_cnn = new OracleConnection(connectionString);
                    m_cnn.Open();
                }
                using (OracleCommand cmd = new OracleCommand(Query, (OracleConnection)m_cnn))
                {
                    // -1 keeps the provider default; any other value, including 0, is assigned as
                    // the timeout in seconds.
                    if (timeout > -1) { cmd.CommandTimeout = timeout; }
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // The connection is closed after every successful statement, so consecutive
                    // NonQuery calls each reopen it and are not grouped in a transaction.
                    this.CloseConnection(true);
                    return true;
                }                    
            }
            catch (OracleException ex)
            {
                CloseConnection(true);
                DBException = ex;
                Err.Code = ex.ErrorCode.ToString();
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, ex.Message, '\r');
            }
            catch (InvalidOperationException ex)
            {
                CloseConnection(true);
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, ex.Message, '\r');
            }
            return false;
        }

        /// <summary>
        /// Opens and closes a connection only to prove the string works; m_cnn is left holding that
        /// disposed connection object.
        /// </summary>
        public override bool TestConnection()
        {
            try
            {
                using (this.m_cnn = new OracleConnection(this.connectionString))
                {
                    this.m_cnn.Open();
                    this.m_cnn.Close();
                    this.m_cnn.Dispose();
                }                
                return true;
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.ErrorCode.ToString();
                if (Err.Code == "42000") { Err.Code = "1"; } //acceso denegado
                Err.Description = ex.Message;

            }
            catch (Exception ex)
            {
                // Any other exception, for example from a malformed or null connection string, is
                // reported with code -1.
                Err.Code = "-1";
                Err.Description = string.Format("Connection error {1} {0}", ex.Message, '\r');
            }
                return false;
        }
        /// <summary>
        /// Returns the first column of the first row as a long. DBNull gives 0, an empty result
        /// (null) also converts to 0 through Convert.ToInt64, and -1 means a recorded failure. A
        /// non-numeric value makes Convert throw, and that exception propagates to the caller.
        /// </summary>
        public override long Scalar(string Query)
        {
            long ret = -1;
            try
            {
                ParseQuery(ref Query);
                if (!IsOpen())
                {
                    m_cnn = new OracleConnection(connectionString);
                    m_cnn.Open();
                }
                using (OracleCommand cmd = new OracleCommand(Query, (OracleConnection)m_cnn))
                {
                    object scalar = cmd.ExecuteScalar();
                    if (scalar == DBNull.Value)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = Convert.ToInt64(scalar);
                    }
                    cmd.Dispose();
                }                
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.ErrorCode.ToString();
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, ex.Message, '\r');
            }
            catch (InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, ex.Message, '\r');
            }
            // Runs on both the success and the recorded-failure paths, after ret is settled.
            CloseConnection(true);
            return ret;
        }
        /// <summary>
        /// Every value becomes a quoted literal with single quotes doubled, so it's becomes
        /// 'it''s', and Oracle converts it for numeric columns. A null value joins as '', which
        /// Oracle stores as NULL. columns and values must match in count and order.
        /// </summary>
        public override bool Save(string table, string[] columns, string[] values)
        {
            for (int n = 0; n < values.Length; n++) { values[n] = values[n]?.Replace("'", "''"); }
            string query = string.Format("INSERT INTO {0} ({1}) VALUES ('{2}')", table, string.Join(",", columns), string.Join("', '", values));
            return NonQuery(query);
        }
        /// <summary>
        /// Builds col = 'value' pairs for every column. An empty key updates every row; otherwise
        /// key is the WHERE text, where ='' or = '' is rewritten to is null, so Code='' becomes
        /// Code is null, since Oracle treats '' as NULL and equality with it matches nothing. key
        /// must not be null.
        /// </summary>
        public override bool Save(string table, string[] columns, string[] values, string key)
        {
            string query;
            string[] set = new string[columns.Length];
            for (int n=0; n<columns.Length; n++)
            {
                set[n] = string.Format("{0} = '{1}'", columns[n], (values[n]?.Replace("'", "''")));
            }
            if (key == string.Empty)
            {
                query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", set));
            }
            else
            {
                query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", set), key.Replace("=''", " is null").Replace("= ''", " is null"));
            }
            return NonQuery(query);
        }
        /// <summary>
        /// Removes every row of the table; the overload below appends its condition verbatim after
        /// WHERE.
        /// </summary>
        public override bool Delete(string table)
        {
            string query = "DELETE FROM " + table;
            return NonQuery(query);
        }
        public override bool Delete(string table, string condition)
        {
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return NonQuery(query);
        }
        #region "Previous & Next functions"
        /// <summary>
        /// Uses DefaultKey as the ordering column.
        /// </summary>
        public override TELVORIA Previous(string table, string id)
        {
            return Previous(table, this.DefaultKey, id);
        }
        /// <summary>
        /// Finds the row whose idField sorts just below idValue. ROWNUM is applied to an ordered
        /// subquery because Oracle numbers rows before ORDER BY at the same level. When nothing is
        /// smaller and no error occurred, it wraps to the largest row, so with keys 3 and 5 a call
        /// for 3 returns 5.
        /// </summary>
        public override TELVORIA Previous(string table, string idField, string idValue)
        {
            string query =
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC) WHERE ROWNUM = 1", table, idField, EscapeValue(idValue));
            // A separate instance holds the result reader, so this object's own reader and
            // connection are left untouched; the caller reads the row from the returned object.
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} ORDER BY {1} DESC) WHERE ROWNUM = 1", table, idField);
                nData.Query(query);
            }
            return nData;
        }
        /// <summary>
        /// Same as the three-argument Previous, but limited to rows where constantKey equals
        /// constantValue; the wraparound query stays inside that group.
        /// </summary>
        public override TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = 
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC) WHERE ROWNUM = 1 ", 
                table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC) WHERE ROWNUM = 1", table, constantKey, EscapeValue(constantValue), idField);
                nData.Query(query);
            }
            return nData;
        }
        /// <summary>
        /// Constrained Previous with the group column fixed to Tipo.
        /// </summary>
        public override TELVORIA PreviousReport(string table, string idField, string idValue, string idType)
        {
            string query =
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC) WHERE ROWNUM = 1 ", table, idField, EscapeValue(idValue), EscapeValue(idType));
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC) WHERE ROWNUM = 1", table, EscapeValue(idType), idField);
                nData.Query(query);
            }
            return nData;
        }
        /// <summary>
        /// Uses DefaultKey as the ordering column.
        /// </summary>
        public override TELVORIA Next(string table, string id)
        {
            return Next(table, this.DefaultKey, id);
        }
        /// <summary>
        /// Mirror of Previous: the first row above idValue in ascending order, wrapping to the
        /// smallest row when idValue is already the largest.
        /// </summary>
        public override TELVORIA Next(string table, string idField, string idValue)
        {
            string query =
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, EscapeValue(idValue));
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField);
                nData.Query(query);
            }
            return nData;
        }
        /// <summary>
        /// Constrained Next; both the search and the wraparound stay within rows where constantKey
        /// equals constantValue.
        /// </summary>
        public override TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query =
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC) WHERE ROWNUM = 1", table, constantKey, EscapeValue(constantValue), idField);
                nData.Query(query);
            }
            return nData;
        }
         /// <summary>
         /// Constrained Next with the group column fixed to Tipo.
         /// </summary>
         public override TELVORIA NextReport(string table, string idField, string idValue, string idType)
        {
            string query =
                string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, EscapeValue(idValue), EscapeValue(idType));
            NSOracle nData = new NSOracle(this.m_dbSettings);
            nData.Query(query);
            if (!nData.HasRows && !nData.HasErrors)
            {
                query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC) WHERE ROWNUM = 1", table, EscapeValue(idType), idField);
                nData.Query(query);
            }
            return nData;
        }
        #endregion
        /// <summary>
        /// Inserts one row whose last column is the photo. The data values are escaped and joined
        /// into one quoted list, and :1 binds photo as a BLOB, so fields must name data.Length + 1
        /// columns with the blob column last. For fields Code, Label, Photo and data 7, A the text
        /// becomes VALUES ('7','A',:1).
        /// </summary>
        public override bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            // This runs before the try, so a connection failure here throws to the caller instead
            // of being recorded in Err.
            if (!this.IsOpen())
            {
                this.m_cnn = new OracleConnection(this.connectionString);
                this.m_cnn.Open();
            }
            bool result;
            OracleCommand cmd = new OracleCommand(
                string.Format("INSERT INTO {0} ({1}) VALUES ('{2}',:1)", table, string.Join(",", fields), string.Join("','", data.Select(EscapeValue))), 
                (OracleConnection)this.m_cnn);
            DbParameter dbParameter =
                            cmd.Parameters.Add(
                                "1", 
                                OracleDbType.Blob);
            dbParameter.Direction = ParameterDirection.Input;
            dbParameter.Value = photo;
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException ex)
            {
                this.DBException = ex;
                Err.Description = ex.Message;
                result = false;
            }
            // Closes whether or not the insert succeeded; on failure only Err.Description and
            // DBException are set, and Err.Code keeps its previous value.
            this.CloseConnection(true);
            return result;
        }
        /// <summary>
        /// condition is appended right after the SET clause, so it must carry its own WHERE, for
        /// example "WHERE Id = 3"; an empty condition updates the column in every row. The byte
        /// length is passed as the parameter size.
        /// </summary>
        public override bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            if (!this.IsOpen())
            {
                this.m_cnn = new OracleConnection(this.connectionString);
                this.m_cnn.Open();
            }
            bool result;
            OracleCommand cmd = new OracleCommand(
                "UPDATE " + table + " SET " + field + "=:Foto " + condition, 
                (OracleConnection)this.m_cnn);
            cmd.Parameters.Add(":Foto", OracleDbType.Blob, image.Length);
            cmd.Parameters[":Foto"].Value = image;
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException ex)
            {
                this.DBException = ex;
                Err.Description = ex.Message;
                result = false;
            }
            this.CloseConnection(true);
            return result;
        }
        /// <summary>
        /// Re-encodes the image as JPEG whatever its source format; otherwise it follows the same
        /// pattern as ModifyFaceInDB.
        /// </summary>
        public override bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            if (!IsOpen())
            {
                m_cnn = new OracleConnection(connectionString);
                m_cnn.Open();
            }
            bool result;
            OracleCommand cmd = new
                OracleCommand("UPDATE " + table + " SET " + field + "=:Foto " + condition, (OracleConnection)m_cnn);
            MemoryStream memoryStream = new MemoryStream();
            image.Save(memoryStream, ImageFormat.Jpeg);
            byte[] imageBytes = new byte[memoryStream.Length];
            // Save leaves the stream position at the end, where Read would return no bytes, so the
            // position is reset first. The length is cast to int, so the encoded image must stay
            // below 2 GB.
            memoryStream.Position = 0L;
            _ = memoryStream.Read(imageBytes, 0, (int)memoryStream.Length);
            _ = cmd.Parameters.Add(":Foto", OracleDbType.Blob, (int)memoryStream.Length);
            cmd.Parameters[":Foto"].Value = imageBytes;
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Description = ex.Message;
                result = false;
            }
            CloseConnection(true);
            return result;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal; null stays null.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the [c] placeholder with the company id and [Virtual] with Virtual, and in
        /// select mode rewrites ='' to is null as Save does for keys. The change is made through
        /// ref; the return value is the same text.
        /// </summary>
        private string ParseQuery(ref string query, bool select = false)
        {
            query = query.Replace("[c]", this.m_companyId);
            query = query.Replace("[Virtual]", "Virtual");
            if (select)
            {
                query = query.Replace("=''", " is null");
                query = query.Replace("= ''", " is null");
            }
            return query;
        }
        /// <summary>
        /// Fills m_dr with a reader. Outside a transaction it opens a fresh m_cnn and uses
        /// CommandBehavior.CloseConnection, so closing the reader also closes that connection.
        /// Inside a transaction the reader runs on m_transactionCnn, first opening it and a
        /// ReadCommitted transaction if needed. Errors set HasErrors and Err instead of throwing.
        /// </summary>
        protected override void ExecuteQuery(string query, bool useTransaction)
        {
            try
            {
                ParseQuery(ref query, true);
                if (!useTransaction)
                {
                    m_cnn = new OracleConnection(connectionString);
                    OracleCommand cmd;
                    cmd = new OracleCommand(query, (OracleConnection)m_cnn);
                    try
                    {
                        m_cnn.Open();
                        m_dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    catch
                    {
                        // Disposes the command and connection when opening or executing fails,
                        // then rethrows so the outer handlers record the error.
                        cmd.Dispose();
                        m_cnn.Dispose();
                        throw;
                    }
                    cmd.Dispose();
                }
                else
                {
                    if (!this.IsTransactionOpen())
                    {
                        this.m_transactionCnn = new OracleConnection(connectionString);                        
                        m_transactionCnn.Open();
                        m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                    }
                    using (OracleCommand cmd = new OracleCommand(query, (OracleConnection)this.m_transactionCnn))
                    {                       
                        m_dr = cmd.ExecuteReader();
                        cmd.Dispose();
                    }
                }
                // Reached only after a reader was obtained, and it clears any earlier failure
                // flag.
                HasErrors = false;
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.ErrorCode.ToString();
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", query, ex.Message, '\r');
                HasErrors = true;
            }
            catch (InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", query, ex.Message, '\r');
                HasErrors = true;
            }
        }
        /// <summary>
        /// GetFieldName and FieldCount read m_dr directly, so they need a reader from a successful
        /// query; HasRows instead returns false when m_dr is null.
        /// </summary>
        public override string GetFieldName(int i)
        {
            return m_dr.GetName(i);
        }
        public override int FieldCount { get { return m_dr.FieldCount; } }
        public override bool HasRows { get { return (m_dr !=null && m_dr.HasRows); } }
        /// <summary>
        /// Disposes and forgets the transaction without committing, then closes the transaction
        /// connection but keeps the object in the field.
        /// </summary>
        public override void CloseTransaction()
        {
            if ( m_transaction != null )
            {
                m_transaction.Dispose();
                m_transaction = null;
            }
            if ( m_transactionCnn != null )
            {
                m_transactionCnn.Close();
            }
        }
        /// <summary>
        /// Rolls back only when a transaction is open and present, and calls CloseTransaction in
        /// both cases; failures are reported through IDB.Err and a false return.
        /// </summary>
        public override bool RollbackTransaction()
        {
            try
            {
                if (IsTransactionOpen() && m_transaction != null ) { m_transaction.Rollback(); }
                CloseTransaction();
                return true;
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Deletes within the shared transaction; nothing is made permanent by this call.
        /// </summary>
        public override bool TransactionDelete(string table)
        {
            string query = "DELETE FROM " + table;
            return this.TransactionalNonQuery(query);
        }
        public override bool TransactionDelete(string table, string condition)
        {
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return this.TransactionalNonQuery(query);
        }

        public override bool TransactionalNonQuery(string query) => this.TransactionalNonQuery(query, 0);

        /// <summary>
        /// Runs the query on the shared transaction, creating the connection and a ReadCommitted
        /// transaction on first use and leaving them open for later calls. When Oracle reports
        /// error number 8177 it retries: retries 0, 1 and 2 lead to calls with 1, 2 and 3, so there
        /// are four attempts before the error is recorded. ParseQuery repeats on each retry with no
        /// further effect, because the placeholders are already replaced.
        /// </summary>
        private bool TransactionalNonQuery(string query, int retries)
        {
            try
            {
                ParseQuery(ref query);
                if (!IsTransactionOpen())
                {
                    m_transactionCnn = new OracleConnection(connectionString);                    
                    m_transactionCnn.Open();
                    m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                using (OracleCommand cmd = new OracleCommand(query, (OracleConnection)m_transactionCnn))
                {
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    HasErrors = false;
                }
            }
            catch (OracleException ex)
            {
                if (ex.Number == 8177 && retries < 3) { return TransactionalNonQuery(query, ++retries); }
                DBException = ex;
                Err.Code = ex.Number.ToString();
                Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", query, ex.Message, '\r');
                HasErrors = true;
            }
            catch (InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", query, ex.Message, '\r');
                HasErrors = true;
            }
            return !HasErrors;
        }

        /// <summary>
        /// Same result rules as Scalar, but on the transaction connection, with the command
        /// explicitly enlisted in the transaction. The connection is not closed, so the transaction
        /// continues; -1 signals a recorded failure and DBNull gives 0.
        /// </summary>
        public override long TransactionScalar(string query)
        {
            long ret = -1;
            try
            {
                ParseQuery(ref query);
                if (!this.IsTransactionOpen())
                {
                    this.m_transactionCnn = new OracleConnection(connectionString);
                    this.m_transactionCnn.Open();
                    m_transaction = this.m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                object scalar;
                using (OracleCommand cmd = new OracleCommand(query, (OracleConnection)this.m_transactionCnn))
                {
                    cmd.Transaction = (OracleTransaction)this.m_transaction;
                    scalar = cmd.ExecuteScalar();
                    cmd.Dispose();
                }
                if (scalar == DBNull.Value)
                {
                    ret = 0;
                }
                else
                {
                    ret = Convert.ToInt64(scalar);
                }                
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.ErrorCode.ToString();
                Err.Description = string.Format("Query: {2}{0}\r\nSql Server Error: {2}{1}", query, ex.Message, '\r');
            }
            catch (InvalidOperationException ex)
            {
                Err.Code = "-1";
                Err.Description = query + "\r" + ex.Message;
            }
            return ret;
        }
        /// <summary>
        /// Uses the same JPEG conversion as PictureBoxToBD, but the UPDATE runs on the transaction
        /// connection, opening it and a ReadCommitted transaction if none is open.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            if (!this.IsTransactionOpen())
            {
                this.m_transactionCnn = new OracleConnection(connectionString);
                 m_transactionCnn.Open();
                 m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            bool result;
            OracleCommand cmd = new OracleCommand(
                "UPDATE " + table + " SET " + field + "=:Foto " + condition,
                (OracleConnection)this.m_transactionCnn);
            MemoryStream memoryStream = new MemoryStream();
            image.Save(memoryStream, ImageFormat.Jpeg);
            byte[] imageBytes = new byte[memoryStream.Length];
            memoryStream.Position = 0L;
            _ = memoryStream.Read(imageBytes, 0, (int)memoryStream.Length);
            _ = cmd.Parameters.Add(":Foto", OracleDbType.Blob, (int)memoryStream.Length);
            cmd.Parameters[":Foto"].Value = imageBytes;
            try
            {
                _ = cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Description = ex.Message;
                result = false;
            }
            CloseConnection(true);
            return result;
        }

        /// <summary>
        /// Looks the column up in the current user's data dictionary, comparing table and column
        /// names case-insensitively; the query returns a row only when that column exists.
        /// </summary>
        protected override string GetFieldExistQuery(string table, string field)
        {
            return string.Format("SELECT * FROM USER_TAB_COLUMNS WHERE UPPER(TABLE_NAME) = UPPER('{0}') AND UPPER(COLUMN_NAME) = UPPER('{1}')", EscapeValue(table), EscapeValue(field));
        }

        /// <summary>
        /// The setter replaces the string used by every later connection; it does not open or close
        /// anything.
        /// </summary>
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

        /// <summary>
        /// The name is appended unquoted and executed through NonQuery, with its usual error
        /// recording.
        /// </summary>
        public override bool CreateDatabase(string databaseName)
        {
            return NonQuery("CREATE DATABASE " + databaseName);
        }

        /// <summary>
        /// Uses its own connection and a bind parameter, so the name needs no escaping. Reading
        /// V$DATABASE requires the user to be allowed to query that view. Returns false both when
        /// there is no match and when Oracle reports an error.
        /// </summary>
        public override bool DatabaseExists(string name)
        {
            try
            {
                using (var cnn = new OracleConnection(connectionString))
                {
                    cnn.Open();
                    var cmd = new OracleCommand("SELECT COUNT(*) FROM V$DATABASE WHERE UPPER(NAME) = UPPER(:name)", cnn);
                    cmd.Parameters.Add(new OracleParameter { ParameterName = "name", Value = name });
                    return Convert.ToInt64(cmd.ExecuteScalar()) > 0L;
                }
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.Number.ToString();
                Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Calls a stored procedure on a separate connection that is disposed at the end. Each pair
        /// becomes an input parameter whose type is inferred from its value. OracleCommand binds by
        /// position unless BindByName is set, so the array order must match the procedure's
        /// parameter order. Only OracleException is caught.
        /// </summary>
        public override bool ExecuteProcedure(string procedureName, System.Collections.Generic.KeyValuePair<string, object>[] parameters)
        {
            bool success = true;
            try
            {
                using (var cnn = new OracleConnection(connectionString))
                {
                    cnn.Open();
                    var cmd = new OracleCommand(procedureName, cnn) { CommandType = CommandType.StoredProcedure };
                    foreach (var parameter in parameters)
                    {
                        cmd.Parameters.Add(new OracleParameter { ParameterName = parameter.Key, Value = parameter.Value });
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (OracleException ex)
            {
                DBException = ex;
                Err.Code = ex.Number.ToString();
                Err.Description = ex.Message;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Both delimiters are empty, so no quoting characters surround column names.
        /// </summary>
        protected override string OpenColumnDelimiter
        {
            get { return string.Empty; }
        }

        protected override string CloseColumnDelimiter
        {
            get { return string.Empty; }
        }
    }
}
