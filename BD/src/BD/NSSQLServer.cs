/*
 * Runs SQL Server commands for the shared database abstraction, building one connection string
 * from the settings and opening a fresh SqlConnection for each plain call, closed again in a
 * finally block. Every query first has the placeholder [c] replaced with the company id. Read
 * queries leave a live reader in m_dr, which GetLong, GetFieldName, FieldCount and HasRows then
 * read. Transactional calls open one shared connection and transaction on first use, and later
 * transactional calls reuse them. Failures are not thrown but recorded in Err, DBException and
 * HasErrors, and reported through the return value.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.IO;
using Shared.Common;

namespace BD
{
    class NSSQLServer : TELVORIA
    {
        /// <summary>
        /// The one connection string every connection of this instance is opened with; set by the
        /// constructor and replaceable through ConnectionString.
        /// </summary>
        private string connectionString = string.Empty;

        /// <summary>
        /// Keeps the settings so the navigation methods can build sibling instances from them, and
        /// caches the company id that replaces [c] in tables and queries.
        /// </summary>
        public NSSQLServer( DbSettings databaseSettings )
        {
            m_dbSettings = databaseSettings;
            m_companyId = databaseSettings.CompanyId;
            ObtainConnectionString( databaseSettings.User, databaseSettings.Password, databaseSettings.Database, (int) databaseSettings.DbAuthentificationSystem, databaseSettings.ServerAddress );
        }
        public override bool CreateDatabase( string databaseName )
        {
            return NonQuery( "CREATE DATABASE " + databaseName );
        }
        /// <summary>
        /// Builds and stores the connection string; any authentication value other than
        /// DatabaseLogin appends Trusted_Connection=Yes, so Windows credentials are used even
        /// though user and password are still written. Example: server srv, database db, user u,
        /// password p with DatabaseLogin give Data Source=srv;Database=db;User
        /// ID=u;Password=p;Pooling=true;Trusted_Connection=No;.
        /// </summary>
        private void ObtainConnectionString( string user, string password, string database, int AuthentificationType, string ServerAddress )
        {
            string connectionString = string.Empty;
            bool useWindowsAutentification = false;

            if( AuthentificationType !=  (int)AuthentificationSystem.DatabaseLogin  )
                useWindowsAutentification = true;

            connectionString = string.Format( "Data Source={0};Database=" + database + ";User ID={1};Password={2};Pooling=true;", ServerAddress, user, password );
            if( useWindowsAutentification )
                connectionString = connectionString + "Trusted_Connection=Yes;";
            else
                connectionString = connectionString + "Trusted_Connection=No;";

            // Only this assignment reaches the field; the local declared above shadows it while
            // the string is assembled.
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Builds a connection string the same way as ObtainConnectionString but returns it without
        /// changing this instance, so a caller can compose one for other settings.
        /// </summary>
        public string ReturnConnectionString( string user, string password, string database, int authentificationType, string serverAddress )
        {
            string[] aux = serverAddress.Split( ',' );

            string connectionString;
            bool useWindowsAutentification = false;

            if( authentificationType != (int)AuthentificationSystem.DatabaseLogin )
                useWindowsAutentification = true;

            connectionString = string.Format( "Data Source={0};Database={1};User ID={2};Password={3};Pooling=true;", serverAddress, database, user, password );
            if( useWindowsAutentification )
                connectionString = connectionString + "Trusted_Connection=Yes;";
            else
                connectionString = connectionString + "Trusted_Connection=No;";

            return connectionString;
        }

        /// <summary>
        /// Runs a statement that returns no rows on a connection opened just for this call, and
        /// reports success as true or false instead of throwing. A timeout of -1 keeps the
        /// command's default; zero or more replaces it, and in SqlClient zero means no limit.
        /// </summary>
        public override bool NonQuery( string query, int timeout = -1 )
        {
            bool success = false;
            m_cnn = new SqlConnection( connectionString );
            try
            {
                // Placeholder replacement happens first, so the text recorded in an error
                // description is the resolved query.
                ParseQuery( ref query );
                m_cnn.Open();
                using( SqlCommand cmd = new SqlCommand( query, (SqlConnection) m_cnn ) )
                {
                    if( timeout > -1 )
                    {
                        cmd.CommandTimeout = timeout;
                    }
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                success = true;
            }
            catch( SqlException ex )
            {
                // Err.Code takes the number of the first server error; the description is Query, a
                // carriage return, the query, then Sql Server error, a carriage return and the
                // message.
                DBException = ex;
                Err.Code = ex.Errors[0].Number.ToString();
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
            }
            catch( System.InvalidOperationException ex )
            {
                // These errors carry no server error number, so -1 marks them.
                Err.Code = "-1";
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
            }
            finally
            {
                // Close and Dispose run even after a failure, so no connection from this call
                // stays open; m_cnn is replaced on every call and holds nothing usable afterwards.
                this.m_cnn.Close();
                this.m_cnn.Dispose();
            }

            return success;
        }
        /// <summary>
        /// Opens and closes a connection to check the settings, returning false with details in Err
        /// when that fails.
        /// </summary>
        public override bool TestConnection()
        {
            try
            {
                using( m_cnn = new SqlConnection( connectionString ) )
                {
                    m_cnn.Open();
                    m_cnn.Close();
                    m_cnn.Dispose();
                }

                return true;

            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Code = ex.Errors[0].Number.ToString();
                // Server error 1 maps to code 1 and 4060 to code 6; other numbers are kept, so
                // number 53 leaves Err.Code as "53".
                if( ex.Errors[0].Number == 1 )
                    Err.Code = "1";
                else if( ex.Errors[0].Number == 4060 )
                    Err.Code = "6";
                Err.Description = ex.Message;
                return false;
            }
            catch( Exception ex )
            {
                // Any other failure returns false, with the full connection string, user and
                // password included, in the description.
                Err.Code = "-1";
                Err.Description = string.Format( "ConnectionString = {0} {2} {1}", connectionString, ex.Message, '\r' );
                return false;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a long. A NULL value and an empty result
        /// both give 0, since Convert.ToInt64 turns a null reference into 0, while any caught error
        /// leaves the initial -1.
        /// </summary>
        public override long Scalar( string query )
        {
            long value = -1;

            m_cnn = new SqlConnection( connectionString );

            try
            {
                ParseQuery( ref query );
                m_cnn.Open();
                using( SqlCommand cmd = new SqlCommand( query, (SqlConnection) m_cnn ) )
                {
                    object obj = cmd.ExecuteScalar();

                    if( obj == DBNull.Value )
                        value = 0;
                    else
                        value = Convert.ToInt64( obj );

                    cmd.Dispose();
                }
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Code = ex.Errors[0].Number.ToString();
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
            }
            catch( System.InvalidOperationException ex )
            {
                Err.Code = "-1";
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
            }
            finally
            {
                this.m_cnn.Close();
                this.m_cnn.Dispose();
            }

            return value;
        }

        /// <summary>
        /// Builds an INSERT with every column bracketed and every value a quoted literal, so all
        /// values are sent as text; the escaping is written back into the caller's values array.
        /// Example: columns A, B and values x, O'B give INSERT INTO T ([A],[B]) VALUES ('x',
        /// 'O''B').
        /// </summary>
        public override bool Save( string table, string[] columns, string[] values )
        {
            for( int i = 0; i < values.Length; i++ )
            {
                values[i] = values[i].Replace( "'", "''" );
            }
            string strSQL = string.Format( "INSERT INTO {0} ([{1}]) VALUES ('{2}')", table, string.Join( "],[", columns ), string.Join( "', '", values ) );
            bool result = NonQuery( strSQL );

            return result;
        }
        /// <summary>
        /// Updates columns with quoted, escaped values; values needs at least as many entries as
        /// columns. key is a raw condition placed after WHERE, and an empty key drops the WHERE so
        /// every row is updated. Example: column A, value 1, key Id = 5 give UPDATE T SET [A] = '1'
        /// WHERE Id = 5.
        /// </summary>
        public override bool Save( string table, string[] columns, string[] values, string key )
        {
            string strSQL;
            string[] pairs = new string[columns.Length];

            for( int i = 0; i < columns.Length; i++ )
            {
                pairs[i] = string.Format( "[{0}] = '{1}'", columns[i], values[i].Replace( "'", "''" ) );
            }

            if( key == string.Empty )
            {
                strSQL = string.Format( "UPDATE {0} SET {1}", table, string.Join( ", ", pairs ) );
            }
            else
            {
                strSQL = string.Format( "UPDATE {0} SET {1} WHERE {2}", table, string.Join( ", ", pairs ), key );
            }
            bool result = NonQuery( strSQL );

            return result;
        }
        /// <summary>
        /// Without a condition every row of the table is removed.
        /// </summary>
        public override bool Delete( string table )
        {
            string query = "DELETE FROM " + table;
            return NonQuery( query );
        }
        /// <summary>
        /// condition is inserted after WHERE as raw SQL, so any literals in it must already be
        /// escaped.
        /// </summary>
        public override bool Delete( string table, string condition )
        {
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return NonQuery( query );
        }

        /// <summary>
        /// Orders by the base type's DefaultKey.
        /// </summary>
        public override TELVORIA Previous( string table, string id )
        {
            return this.Previous( table, DefaultKey, id );
        }
        /// <summary>
        /// Finds the row just before idValue by ordering idField descending, running the query on a
        /// new instance so this instance's reader and connection stay untouched; the caller reads
        /// the returned one. If no earlier row exists it wraps to the last row: with ids 1, 2, 3,
        /// asking before 1 returns 3.
        /// </summary>
        public override TELVORIA Previous( string table, string idField, string idValue )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC", table, idField, EscapeLiteral( idValue ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            // The HasErrors check skips the wrap-around retry after a failed query, leaving that
            // error on the returned instance.
            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} ORDER BY {1} DESC", table, idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }
        /// <summary>
        /// Same navigation limited to rows whose constantKey equals constantValue; the wrap-around
        /// query keeps that filter, so it returns the last row of the same group.
        /// </summary>
        public override TELVORIA Previous( string table, string idField, string idValue, string constantKey, string constantValue )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC", table, idField, EscapeLiteral( idValue ), constantKey, EscapeLiteral( constantValue ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC", table, constantKey, EscapeLiteral( constantValue ), idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }
        /// <summary>
        /// Same navigation for rows with a given Tipo, a column fixed in the SQL; wrap-around stays
        /// within that Tipo.
        /// </summary>
        public override TELVORIA PreviousReport( string table, string idField, string idValue, string idType )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC", table, idField, EscapeLiteral( idValue ), EscapeLiteral( idType ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC", table, EscapeLiteral( idType ), idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }

        /// <summary>
        /// Forward counterpart of Previous, again ordered by DefaultKey.
        /// </summary>
        public override TELVORIA Next( string table, string id )
        {
            return this.Next( table, DefaultKey, id );
        }
        /// <summary>
        /// Finds the row just after idValue in ascending idField order, wrapping to the first row
        /// when none follows: with ids 1, 2, 3, asking after 3 returns 1.
        /// </summary>
        public override TELVORIA Next( string table, string idField, string idValue )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC", table, idField, EscapeLiteral( idValue ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} ORDER BY {1} ASC", table, idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }
        /// <summary>
        /// Forward navigation within the rows whose constantKey equals constantValue, wrapping to
        /// the first row of that group.
        /// </summary>
        public override TELVORIA Next( string table, string idField, string idValue, string constantKey, string constantValue )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC", table, idField, EscapeLiteral( idValue ), constantKey, EscapeLiteral( constantValue ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC", table, constantKey, EscapeLiteral( constantValue ), idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }
        /// <summary>
        /// Forward navigation within one Tipo value, wrapping to the first row of that Tipo.
        /// </summary>
        public override TELVORIA NextReport( string table, string idField, string idValue, string idType )
        {
            string strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC", table, idField, EscapeLiteral( idValue ), EscapeLiteral( idType ) );
            NSSQLServer nsdbf = new NSSQLServer( m_dbSettings );
            nsdbf.Query( strSql );

            if( !nsdbf.HasRows && !nsdbf.HasErrors )
            {
                strSql = string.Format( "SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC", table, EscapeLiteral( idType ), idField );
                nsdbf.Query( strSql );
            }

            return nsdbf;
        }

        public override bool SaveNewFaceToBD( string table, string[] fields, string[] data, byte[] photo )
        {
            this.m_cnn = new SqlConnection( connectionString );
            // Only the table name gets the company id here, because this statement does not go
            // through ParseQuery.
            table = table.Replace( "[c]", m_companyId );
            try
            {
                this.m_cnn.Open();
                string[] escapedData = new string[data.Length];
                for( int i = 0; i < data.Length; i++ )
                {
                    escapedData[i] = EscapeLiteral( data[i] );
                }
                SqlCommand cmd = new SqlCommand( string.Format( "INSERT INTO {0} ([{1}]) VALUES ('{2}',@image)", table, string.Join( "],[", fields ), string.Join( "','", escapedData ) ), (SqlConnection) this.m_cnn );
                
                // Declaring the parameter with the photo's length as its size sends the whole
                // array as one value.
                cmd.Parameters.Add("@image", SqlDbType.Binary, photo.Length);
                cmd.Parameters["@image"].Value = photo;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                return true;
            }
            catch( SqlException ex )
            {
                // Only SqlException is caught; other exceptions reach the caller after the finally
                // block closes the connection.
                DBException = ex;
                Err.Description = ex.Message;
                return false;
            }
            finally
            {
                this.m_cnn.Close();
                this.m_cnn.Dispose();
            }
        }

        /// <summary>
        /// Replaces one binary column. condition is appended verbatim after a space, so it must
        /// carry its own WHERE keyword, and an empty one updates every row. Uses a local
        /// connection, so m_cnn is left as it was.
        /// </summary>
        public override bool ModifyFaceInDB( string table, string field, string condition, byte[] image )
        {
            SqlConnection connection = new SqlConnection( connectionString );
            table = table.Replace( "[c]", m_companyId );
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand( "UPDATE " + table + " SET [" + field + "] = @image " + condition, connection );
                cmd.Parameters.Add( "@image", SqlDbType.Binary, image.Length );
                cmd.Parameters["@image"].Value = image;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                return true;
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Description = ex.Message;
                return false;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Encodes the image as JPEG and writes it into field; field is not bracketed here and
        /// condition, as in ModifyFaceInDB, must include WHERE itself.
        /// </summary>
        public override bool PictureBoxToBD( Image image, string table, string field, string condition )
        {
            this.m_cnn = new SqlConnection( connectionString );
            table = table.Replace( "[c]", m_companyId );
            try
            {
                this.m_cnn.Open();
                SqlCommand cmd = new SqlCommand( "UPDATE " + table + " SET " + field + "=@image " + condition, (SqlConnection) this.m_cnn );
                MemoryStream ms = new MemoryStream();

                image.Save( ms, System.Drawing.Imaging.ImageFormat.Jpeg );
                // The buffer is sized from the stream and the stream rewound before reading,
                // because Save leaves the position at the end.
                byte[] imageBuffer = new byte[ms.Length];
                ms.Position = 0;
                ms.Read( imageBuffer, 0, (int) ms.Length );

                // SqlDbType.Image is used here, unlike the Binary type of the face methods.
                cmd.Parameters.Add( "@image", SqlDbType.Image, (int) ms.Length );
                cmd.Parameters["@image"].Value = imageBuffer;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                return true;
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Description = ex.Message;
                return false;
            }
            finally
            {
                this.m_cnn.Close();
                this.m_cnn.Dispose();
            }
        }

        /// <summary>
        /// Opens a reader and stores it in m_dr for the read members rather than returning rows;
        /// HasErrors reflects only the latest call.
        /// </summary>
        protected override void ExecuteQuery( string query, bool useTransaction )
        {
            try
            {
                ParseQuery( ref query );
                if( !useTransaction )
                {
                    m_cnn = new SqlConnection( connectionString );
                    SqlCommand cmd = new SqlCommand( query, (SqlConnection) m_cnn );
                    try
                    {
                        m_cnn.Open();
                        // CloseConnection ties the connection to the reader, so closing m_dr later
                        // also closes it; that is why the connection is disposed here only when
                        // opening or executing fails.
                        m_dr = cmd.ExecuteReader( CommandBehavior.CloseConnection );
                    }
                    catch
                    {
                        m_cnn.Dispose();
                        throw;
                    }
                    cmd.Dispose();
                }
                else
                {
                    // The first transactional call opens the shared connection and transaction;
                    // later calls reuse them while IsTransactionOpen reports true.
                    if( !IsTransactionOpen() )
                    {
                        m_transactionCnn = new SqlConnection( connectionString );
                        m_transactionCnn.Open();
                        m_transaction = m_transactionCnn.BeginTransaction( m_transactionIsolationLevel );
                    }
                    SqlCommand cmd = new SqlCommand( query, (SqlConnection) m_transactionCnn, (SqlTransaction) m_transaction );
                    // No CloseConnection here, because the transaction connection must outlive
                    // this reader. The connection string does not enable multiple active result
                    // sets, so this reader must be closed before the next command runs on the same
                    // connection.
                    m_dr = cmd.ExecuteReader();
                }
                HasErrors = false;
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Code = ex.Errors[0].Number.ToString();
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
                HasErrors = true;
            }
            catch( System.InvalidOperationException ex )
            {
                Err.Code = "-1";
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
                HasErrors = true;
            }
        }

        /// <summary>
        /// Runs a statement inside the shared transaction, opening it on first use; nothing here
        /// commits or rolls back, so changes stay pending in that transaction. Returns the inverse
        /// of HasErrors.
        /// </summary>
        public override bool TransactionalNonQuery( string query )
        {
            try
            {
                ParseQuery( ref query );

                if( !IsTransactionOpen() )
                {
                    this.m_transactionCnn = new SqlConnection( connectionString );
                    this.m_transactionCnn.Open();
                    // This path names the transaction SqlTransaction while ExecuteQuery and
                    // TransactionScalar begin theirs unnamed, so the name depends on which method
                    // runs first.
                    this.m_transaction = ( (SqlConnection) m_transactionCnn ).BeginTransaction( m_transactionIsolationLevel, "SqlTransaction" );
                }
                using( SqlCommand strCmd = new SqlCommand( query, (SqlConnection) this.m_transactionCnn ) )
                {
                    strCmd.Transaction = (SqlTransaction) this.m_transaction;
                    strCmd.ExecuteNonQuery();
                    HasErrors = false;

                }
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Code = ex.Errors[0].Number.ToString();
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
                HasErrors = true;
            }
            catch( System.InvalidOperationException ex )
            {
                Err.Code = "-1";
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server error: {2}{1}", query, ex.Message, '\r' );
                HasErrors = true;
            }
            return !HasErrors;
        }

        /// <summary>
        /// Transactional counterpart of Scalar: NULL or no row gives 0 and a caught error gives -1.
        /// It leaves HasErrors unchanged, so failure is judged from the result or Err.
        /// </summary>
        public override long TransactionScalar( string query )
        {
            long value = -1;

            try
            {
                ParseQuery( ref query );
                if( !IsTransactionOpen() )
                {
                    this.m_transactionCnn = new SqlConnection( connectionString );
                    this.m_transactionCnn.Open();
                    this.m_transaction = m_transactionCnn.BeginTransaction( m_transactionIsolationLevel );
                }
                object obj;
                using( SqlCommand cmd = new SqlCommand( query, (SqlConnection) this.m_transactionCnn, (SqlTransaction) this.m_transaction ) )
                {
                  
                    obj = cmd.ExecuteScalar();
                }

                if( obj == DBNull.Value )
                    value = 0;
                else
                    value = Convert.ToInt64( obj );

            }
            catch( SqlException ex )
            {
                DBException = ex;
                // Err.Code here takes the exception's ErrorCode instead of the first error's
                // Number used elsewhere, and the description below has a shorter format.
                Err.Code = ex.ErrorCode.ToString();
                Err.Description = string.Format( "Query: {2}{0}\r\nSql Server Error: {2}{1}", query, ex.Message, '\r' );
            }
            catch( System.InvalidOperationException ex )
            {
                Err.Code = "-1";
                Err.Description = query + "\r" + ex.Message;
            }

            return value;
        }

        /// <summary>
        /// Writes a JPEG-encoded image inside the shared transaction. Only the execute step is
        /// inside the try, so failures while opening the connection or encoding the image propagate
        /// to the caller.
        /// </summary>
        public override bool TransactionalPictureBoxToBD( Image image, string table, string field, string condition )
        {
            table = table.Replace( "[c]", m_companyId );
            if( !IsTransactionOpen() )
            {
                this.m_transactionCnn = new SqlConnection( connectionString );
                this.m_transactionCnn.Open();
                this.m_transaction = ( (SqlConnection) m_transactionCnn ).BeginTransaction( m_transactionIsolationLevel, "SqlTransaction" );
            }
            SqlCommand Str_Cmd = new SqlCommand( "UPDATE " + table + " SET " + field + "=@image " + condition, (SqlConnection) this.m_transactionCnn, (SqlTransaction) this.m_transaction );
            MemoryStream ms = new MemoryStream();
            image.Save( ms, System.Drawing.Imaging.ImageFormat.Jpeg );
            byte[] Imagen = new byte[ms.Length];
            ms.Position = 0;
            ms.Read( Imagen, 0, (int) ms.Length );
            Str_Cmd.Parameters.Add( "@image", SqlDbType.Image, (int) ms.Length );
            Str_Cmd.Parameters["@image"].Value = Imagen;
            bool result = true;
            try
            {
                Str_Cmd.ExecuteNonQuery();
                Str_Cmd.Dispose();
            }
            catch( SqlException ex )
            {
                DBException = ex;
                Err.Description = ex.Message;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Reads a column name from the reader left by the last ExecuteQuery, so m_dr must already
        /// be set.
        /// </summary>
        public override string GetFieldName( int i )
        {
            return this.m_dr.GetName( i );
        }

        /// <summary>
        /// Zero only when no reader has been stored; a failed query leaves any earlier reader in
        /// place.
        /// </summary>
        public override int FieldCount
        {
            get
            {
                if( this.m_dr != null )
                {
                    return this.m_dr.FieldCount;
                }

                return 0;
            }
        }
        /// <summary>
        /// False when no reader is stored; otherwise reports whether the last result set has any
        /// row, however far it has been read.
        /// </summary>
        public override bool HasRows
        {
            get
            {
                if( this.m_dr != null )
                {
                    return this.m_dr.HasRows;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses 0 as the value for NULL.
        /// </summary>
        public override long GetLong( string column )
        {
            return this.GetLong( column, 0L );
        }
        /// <summary>
        /// Reads from the reader's current row, so Read must have advanced m_dr first. NULL gives
        /// Default; other values go through Convert.ToInt64, so a numeric string also converts.
        /// </summary>
        public override long GetLong( string Column, long Default )
        {
            if( m_dr[Column] == DBNull.Value )
            {
                return Default;
            }
            return Convert.ToInt64( this.m_dr[Column] );
        }

        public override bool TransactionTableExists( string tableName )
        {
            // Counts user tables (xtype U) with that name inside the transaction; an error gives
            // -1 and so reads as not existing.
            return this.TransactionScalar( "SELECT count(name) FROM sysobjects WHERE xtype = 'U' AND name='" + EscapeLiteral( tableName ) + "'" ) > 0L;
        }
        public override bool DatabaseExists( string name )
        {
            // Checks the server's database list through sysdatabases on a plain connection; an
            // error gives -1 and so false.
            return Scalar( "SELECT COUNT(*) FROM sysdatabases WHERE (name = '" + EscapeLiteral( name ) + "')" ) > 0L;
        }

        /// <summary>
        /// Always reports . as decimal and , as thousand separator and succeeds, without asking the
        /// server.
        /// </summary>
        public override bool GetNumericSeparators( out string decimalSeparator, out string thousandSeparator )
        {
            decimalSeparator = ".";
            thousandSeparator = ",";

            return true;
        }

        /// <summary>
        /// Replaces every [c] with the company id and writes the result back through ref. Example:
        /// Orders[c] with company id 07 becomes Orders07.
        /// </summary>
        string ParseQuery( ref string query )
        {
            query = query.Replace( "[c]", m_companyId );

            return query;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal: O'Brien becomes
        /// O''Brien; null passes through unchanged.
        /// </summary>
        static string EscapeLiteral( string value )
        {
            return value == null ? null : value.Replace( "'", "''" );
        }

        /// <summary>
        /// Calls a stored procedure on its own connection, adding each key and value as a parameter
        /// whose type is inferred from the value. Every exception is caught and turns into false,
        /// with the procedure name shown where other methods show the query.
        /// </summary>
        public override bool ExecuteProcedure( string procedureName, System.Collections.Generic.KeyValuePair<string, object>[] parameters )
        {
            bool success = true;
            // The using block disposes the connection whether the call succeeds or fails.
            using (m_cnn = new SqlConnection(connectionString))
            {
                try
                {
                    m_cnn.Open();
                    var cmd = new SqlCommand(procedureName, (SqlConnection)m_cnn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    foreach (var parameter in parameters)
                    {
                        cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    DBException = ex;
                    Err.Code = ex.Errors[0].Number.ToString();
                    Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", procedureName, ex.Message, '\r');
                    success = false;
                }
                catch (System.InvalidOperationException ex)
                {
                    Err.Code = "-1";
                    Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", procedureName, ex.Message, '\r');
                    success = false;
                }
                catch (Exception ex)
                {
                    Err.Code = "-1";
                    Err.Description = string.Format("Query: {2}{0}\r\nSql Server error: {2}{1}", procedureName, ex.Message, '\r');
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Replacing the string affects later calls on this instance only; Previous and Next build
        /// new instances from m_dbSettings and so use the string built from the settings.
        /// </summary>
        public string ConnectionString
        {
            get{ return connectionString; }
            set{ connectionString = value; }
        }
        /// <summary>
        /// Brackets are the SQL Server identifier delimiters, as in [Order Date].
        /// </summary>
        protected override string OpenColumnDelimiter
        {
            get
            {
                return "[";
            }
        }
        protected override string CloseColumnDelimiter
        {
            get
            {
                return "]";
            }
        }
    }
}
