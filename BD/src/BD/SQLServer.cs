/*
 * Implements the IDB database interface for SQL Server in two ways. The static helpers each open a
 * short-lived connection from the shared static connection string, run one statement and close it
 * again, so ObtainConnectionString or the ConnectionString setter must run before any of them. The
 * instance methods keep one open data reader in m_dr: Query fills it, Read moves through its rows,
 * the typed getters read the current row, and CloseReader releases it. The transactional methods
 * share one connection and one transaction per instance, which the first call opens lazily and
 * CommitTransaction or RollbackTransaction ends. Failures are mostly recorded in IDB.Err and
 * reported through false, -1 or HasErrors rather than by throwing.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;


namespace BD
{
    /// <summary>
    /// Each instance holds at most one open reader and at most one transaction at a time, because
    /// both live in per-instance fields that each new Query or transactional call reuses or
    /// replaces.
    /// </summary>
    public class SQLServer : IDB
    {
        /// <summary>
        /// This connection is opened by the first transactional call and stays open until
        /// CloseTransaction. IsTransactionOpen decides whether a transaction is in progress from
        /// this connection's state alone.
        /// </summary>
        private SqlConnection transactionCnn;
        /// <summary>
        /// This transaction is bound to transactionCnn. Every command sent on that connection
        /// carries it, because SqlClient rejects a command without it while a local transaction is
        /// pending.
        /// </summary>
        private SqlTransaction transaction;

        /// <summary>
        /// The connection string is static, so every instance and every static helper shares it. It
        /// stays empty until ObtainConnectionString or the ConnectionString setter runs. Each new
        /// SqlConnection reads it at call time, so a change only affects connections opened
        /// afterwards.
        /// </summary>
        private static string connectionString = string.Empty;

        #region Atributos

        /// <summary>
        /// Holds the connection timeout in milliseconds. Only Query sets it, by converting from the
        /// connection's timeout in seconds.
        /// </summary>
        private int m_connectionTimeOut;
        /// <summary>
        /// Holds the last non-transactional query text after ParseQuery has run. Read reruns
        /// exactly this text when a deadlock interrupts reading.
        /// </summary>
        private string m_query;

        #endregion

        #region Constructores

        /// <summary>
        /// No reader exists until Query is called, so Read returns false and HasRows returns false
        /// until then.
        /// </summary>
        public SQLServer()
        {

        }

        /// <summary>
        /// The query runs at once. A SQL failure does not throw; it leaves HasErrors set to true
        /// and fills IDB.Err, so callers check HasErrors before calling Read.
        /// </summary>
        public SQLServer(string query)
        {
            Query(query);
        }

        #endregion

        #region Funciones Estáticas

        /// <summary>
        /// Takes the server address and the authentication mode from ConnectionSettings. It stores
        /// the result in the shared static string instead of returning it.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, bool encryptConnection, bool AcceptAnyCertificate)
        {
            string connString = string.Empty;

            string serverAddress = ConnectionSettings.ServerAddress;

            // The database name is concatenated into the format text, so the placeholders run {0}
            // server, {1} user, {2} password, {3} encrypt, {4} trust. The bools format as True or
            // False. For example, server srv, database db1, user u, password p, encryption on and
            // certificate trust off give "Data Source=srv;Database=db1;User
            // ID=u;Password=p;Pooling=true;Encrypt=True;TrustServerCertificate=False;".
            connString = string.Format("Data Source={0};Database=" + database + ";User ID={1};" +
                                       "Password={2};Pooling=true;Encrypt={3};TrustServerCertificate={4};",
                                       serverAddress, user, password, encryptConnection, AcceptAnyCertificate);

            // Trusted_Connection is appended last. When it is Yes, SqlClient signs in with the
            // Windows identity of the process and does not use the User ID and Password in the
            // string.
            if (ConnectionSettings.AuthentificationSystem == AuthentificationSystem.TrustedConnection)
            {
                connString += "Trusted_Connection=Yes;";
            }
            else
            {
                connString += "Trusted_Connection=No;";
            }

            connectionString = connString;
        }

        /// <summary>
        /// Works like the overload above, but the server address and the authentication mode come
        /// from the parameters instead of ConnectionSettings.
        /// </summary>
        public static void ObtainConnectionString(string user, string password, string database, int AuthentificationType, string ServerAddress, bool encryptConnection, bool AcceptAnyCertificate)
        {
            string connString = string.Empty;
            bool trustedConnection = false;

            // Only DatabaseLogin selects SQL sign-in. Any other int turns the trusted connection
            // on, including a value outside the enum.
            if (AuthentificationType != (int)AuthentificationSystem.DatabaseLogin)
            {
                trustedConnection = true;
            }

            connString = string.Format("Data Source={0};Database=" + database + ";User ID={1};" +
                                       "Password={2};Pooling=true;Encrypt={3};TrustServerCertificate={4};"
                                       , ServerAddress, user, password, encryptConnection, AcceptAnyCertificate);

            if (trustedConnection == true)
            {
                connString += "Trusted_Connection=Yes;";
            }
            else
            {
                connString += "Trusted_Connection=No;";
            }

            connectionString = connString;
        }

        /// <summary>
        /// Builds the same string as the ObtainConnectionString overloads but returns it and leaves
        /// the shared static string untouched. It is useful for testing other settings without
        /// switching the whole program.
        /// </summary>
        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
        {
            serverAddress.Split(new char[] { ',' });

            string connString;
            bool trustedConnection = false;

            if (authentificationType != (int)AuthentificationSystem.DatabaseLogin)
            {
                trustedConnection = true;
            }

            // Here the database is a real placeholder, so the argument order shifts to {0} server,
            // {1} database, {2} user, {3} password, {4} encrypt and {5} trust.
            connString = string.Format("Data Source={0};Database={1};User ID={2};" +
                                       "Password={3};Pooling=true;Encrypt={4};TrustServerCertificate={5};"
                                       , serverAddress, database, user, password, encryptConnection, AcceptAnyCertificate);

            if (trustedConnection == true)
            {
                connString += "Trusted_Connection=Yes;";
            }
            else
            {
                connString += "Trusted_Connection=No;";
            }

            return connString;
        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery completes. A SqlException or an
        /// InvalidOperationException is recorded in IDB.Err and gives false. Any other exception
        /// propagates, but the finally block still closes the connection.
        /// </summary>
        public static bool NonQuery(string query)
        {
            bool succeeded = false;
            SqlConnection cnn = new SqlConnection(connectionString);
            
            try
            {
                // ParseQuery receives the query by ref, so the logged and executed text is
                // whatever it leaves behind, not necessarily the caller's original string.
                IDB.ParseQuery(ref query);
                IDB.LogQuery(query);
                cnn.Open();

                using (SqlCommand cmd = new SqlCommand(query, cnn))
                {
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                succeeded = true;
            }
            catch (SqlException se)
            {
                IDB.Err.Code = se.Errors[0].Number.ToString();
                // Placeholder {1} is a carriage return, so the description reads "Query: ", CR,
                // the query, CR LF, "Sql Server error: ", CR, then the server message.
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, se.Message);
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, ex.Message);
            }
            finally
            {
                // The finally block also runs when Open itself threw. Closing a SqlConnection that
                // never opened does not throw.
                cnn.Close();
                cnn.Dispose();
            }

            return succeeded;
        }

        /// <summary>
        /// Opens and immediately closes a connection with the shared string to prove that the
        /// server, database and credentials are accepted. The method returns false after recording
        /// the reason in IDB.Err.
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();
                    cnn.Close();
                    cnn.Dispose();
                }

                return true;
            }
            catch (SqlException se)
            {
                IDB.Err.Code = se.Errors[0].Number.ToString();

                // Error number 1 keeps the code "1" and 4060 is stored as "6". Every other number
                // is stored as its own text, as set just above.
                if (se.Errors[0].Number == 1)
                {
                    IDB.Err.Code = "1";
                }

                else if (se.Errors[0].Number == 4060)
                {
                    IDB.Err.Code = "6";
                }

                IDB.Err.Description = se.Message;
            }
            catch (Exception ex)
            {
                IDB.Err.Code = "-1";
                // Any non-SQL failure, such as a malformed connection string, stores "-1". The
                // description holds the connection string, a space, a CR, a space, then the
                // message.
                IDB.Err.Description = string.Format("ConnectionString = {0} {2} {1}", connectionString, ex.Message, (char)13);
            }

            return false;
        }

        /// <summary>
        /// Returns the first column of the first row as a long. A DBNull gives 0, and an empty
        /// result also gives 0 because ExecuteScalar returns null and Convert.ToInt64(null) is 0. A
        /// recorded error gives -1, so a genuine -1 in the data looks the same as a failure. A
        /// non-numeric value makes Convert throw, and that exception is not caught here.
        /// </summary>
        public static long Scalar(string query)
        {
            long result = -1;
            SqlConnection cnn = new SqlConnection(connectionString);

            try
            {
                IDB.ParseQuery(ref query);
                IDB.LogQuery(query);
                cnn.Open();

                using (SqlCommand cmd = new SqlCommand(query, cnn))
                {
                    object obj = cmd.ExecuteScalar();

                    if (obj == DBNull.Value)
                        result = 0;
                    else
                        result = Convert.ToInt64(obj);
                    cmd.Dispose();
                }
            }
            catch (SqlException se)
            {
                IDB.Err.Code = se.Errors[0].Number.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, se.Message);
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, ex.Message);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Funcion estática que inserta un nuevo registro.
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="columns">Arreglo del nombre de las columnas.</param>
        /// <param name="values">Arreglo de los valores de las columnas.</param>
        /// <param name="ignore">Sin uso.</param>
        /// <returns>TRUE si se puede guardar.</returns>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {
            // The quotes are doubled in place, so the caller's array is changed. A null element
            // throws at Replace. Every value becomes a quoted literal, and SQL Server converts it
            // to the column's type.
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i].Replace("'", "''");
            }

            // Columns are bracketed but the table is not. For example, table T, columns {Name,
            // Qty} and values {O'Neil, 5} give INSERT INTO T ([Name],[Qty]) VALUES ('O''Neil',
            // '5').
            string finalQuery = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')"
                                              , table
                                              , string.Join("],[", columns), string.Join("', '", values));

            return NonQuery(finalQuery);
        }

        /// <summary>
        /// Función estática que actualiza un registro de una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Arreglo de nombres</param>
        /// <param name="values">Arreglo de valores</param>
        /// <param name="key">Condición</param>
        /// <param name="ignore">Sin uso</param>
        /// <returns>TRUE si fue exitoso</returns>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string finalQuery;
            // Columns and values are paired by index, so values needs at least columns.Length
            // entries and any extra values are ignored. Unlike the insert overload, this one
            // leaves the caller's array unchanged.
            string[] assignments = new string[columns.Length];

            for (int i = 0; i < columns.Length; i++)
            {
                assignments[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
            }

            // An empty key leaves out the WHERE clause, so every row of the table is updated.
            // Otherwise the key is used as written, without the WHERE keyword.
            if (key == string.Empty)
            {
                finalQuery = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", assignments));
            }
            else
            {
                finalQuery = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", assignments), key);
            }

            return NonQuery(finalQuery);
        }

        /// <summary>
        /// Funcion estática que elimina TODOS los registros de la tabla enviada por parámetro.
        /// </summary>
        /// <param name="table">Nombre de la tabla a eliminar.</param>
        /// <returns>TRUE si se puede eliminar.</returns>
        public static bool Delete(string table)
        {
            // There is no WHERE clause, so every row in the table is removed.
            return NonQuery("DELETE FROM " + table);
        }

        /// <summary>
        /// Funcion que elimina el registro de la tabla enviada por parámetro
        /// </summary>
        /// <param name="table">Nombre de la tabla a eliminar</param>
        /// <param name="condition">Condición para eliminar</param>
        /// <returns>TRUE si se puede eliminar</returns>
        public static bool Delete(string table, string condition)
        {
            // The condition goes in verbatim after WHERE, so the caller supplies only the
            // predicate and any quoting it needs.
            return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }

        #region Previous / Next

        /// <summary>
        /// Uses DefaultKey as the key column.
        /// </summary>
        public static IDB Previous(string table, string id)
        {
            return Previous(table, DefaultKey, id);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside '...'. Null stays null, and both
        /// string.Format and string.Join render null as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns an open instance that is positioned before the row holding the largest key
        /// strictly below idValue. The key is compared against a quoted literal, so SQL Server
        /// converts it to the column's type. On an int column '10' compares as 10, but on a varchar
        /// column '10' sorts before '9'.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC"
                                         , table, idField, EscapeLiteral(idValue));

            // This local is named IDB, so inside this method IDB.HasRows and IDB.Query refer to
            // the instance and not to the IDB type.
            SQLServer IDB = new SQLServer(query);

            // Si no hay datos, evaluar el principio de la tabla
            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                // With no smaller key, navigation wraps around to the highest key. For example,
                // with keys 1, 2 and 3 and idValue 1, the result is row 3.
                query = string.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} DESC"
                                      , table, idField);
                IDB.Query(query);
            }

            return IDB;
        }

        /// <summary>
        /// Both the step and the wrap-around stay within the rows where constantKey equals
        /// constantValue. For example, with keys 1 to 5, the value A on keys 2 and 4, and idValue
        /// 2, the result is row 4.
        /// </summary>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC"
                                         , table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));

            SQLServer IDB = new SQLServer(query);

            // Si no hay datos, evaluar el principio de la tabla
            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC"
                                      , table, constantKey, EscapeLiteral(constantValue), idField);
                IDB.Query(query);
            }

            return IDB;
        }

        /// <summary>
        /// Matches the scoped Previous, with the group column fixed to Tipo. The caller gives only
        /// its value in idType.
        /// </summary>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC"
                                         , table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            SQLServer IDB = new SQLServer(query);

            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC"
                                      , table, EscapeLiteral(idType), idField);
                IDB.Query(query);
            }

            return IDB;
        }

        /// <summary>
        /// Uses DefaultKey as the key column.
        /// </summary>
        public static IDB Next(string table, string id)
        {
            return Next(table, DefaultKey, id);
        }

        /// <summary>
        /// Finds the smallest key strictly above idValue and wraps to the lowest key when none
        /// exists. For example, with keys 1, 2 and 3 and idValue 3, the result is row 1. The
        /// returned reader has not been advanced, so the caller calls Read before any getter and
        /// later calls CloseReader.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC"
                                         , table, idField, EscapeLiteral(idValue));

            SQLServer IDB = new SQLServer(query);

            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} ASC"
                                      , table, idField);
                IDB.Query(query);
            }

            return IDB;
        }

        /// <summary>
        /// Both the step and the wrap-around stay within the rows where constantKey equals
        /// constantValue. The fallback orders by idField ascending, so it lands on the group's
        /// lowest key.
        /// </summary>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC"
                                         , table, idField, EscapeLiteral(idValue), constantKey, EscapeLiteral(constantValue));
            SQLServer IDB = new SQLServer(query);

            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC"
                                      , table, constantKey, EscapeLiteral(constantValue), idField);
                IDB.Query(query);
            }

            return IDB;
        }

        /// <summary>
        /// Matches the scoped Next, with the group column fixed to Tipo.
        /// </summary>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            string query = string.Format("SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC"
                                         , table, idField, EscapeLiteral(idValue), EscapeLiteral(idType));

            SQLServer IDB = new SQLServer(query);

            if (!IDB.HasRows && !IDB.HasErrors)
            {
                IDB.CloseReader();
                query = string.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC"
                                      , table, EscapeLiteral(idType), idField);
                IDB.Query(query);
            }

            return IDB;
        }

        #endregion

        #region Modificacion Imagenes

        /// <summary>
        /// Función que guarda una cara en la base de datos
        /// </summary>
        /// <param name="table">Tabla de la base de datos</param>
        /// <param name="fields">Campos que se guardan</param>
        /// <param name="data">Datos de los campos correspondientes</param>
        /// <param name="photo">Foto en formato binario</param>
        /// <returns>Retorna TRUE si fue exitoso</returns>
        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            bool result;

            SqlConnection cnn = new SqlConnection(connectionString);

            try
            {
                cnn.Open();

                // The escaped data values are joined with "','" without spaces. A null entry
                // becomes an empty literal.
                string query = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}',@image)"
                                             , table, string.Join("],[", fields), string.Join("','", data.Select(EscapeLiteral)));

                IDB.LogQuery(query);

                // The parameter is typed Binary with a size equal to the photo's byte count. A
                // null photo throws here, and that exception is not caught, although the finally
                // block still closes the connection.
                SqlCommand cmd = new SqlCommand(query, cnn)
                {
                    Parameters = { { "@image", SqlDbType.Binary, photo.Length } }
                };

                cmd.Parameters["@image"].Value = photo;
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            }
            catch (SqlException se)
            {
                IDB.Err.Description = se.Message;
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
        /// Función que modifica una cara en la BD
        /// </summary>
        /// <param name="table">Tabla donde se modifican los datos</param>
        /// <param name="field">Imagen que se modifica</param>
        /// <param name="condition">Condición</param>
        /// <param name="image">Imagen en binario</param>
        /// <returns>TRUE si fue exitoso</returns>
        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            bool result;

            SqlConnection cnn = new SqlConnection(connectionString);

            try
            {
                cnn.Open();

                string query = "UPDATE " + table + " SET [" + field + "] = @image " + condition;

                IDB.LogQuery(query);

                SqlCommand cmd = new SqlCommand(query, cnn)
                {
                    Parameters = { { "@image", SqlDbType.Binary, image.Length } }
                };

                cmd.Parameters["@image"].Value = image;
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            }
            catch (SqlException se)
            {
                IDB.Err.Description = se.Message;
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
        /// Re-encodes the image as JPEG whatever its original format was and writes the bytes to
        /// field. The field name is not bracketed here, and the condition must include WHERE.
        /// </summary>
        public static bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            bool result;

            SqlConnection cnn = new SqlConnection(connectionString);

            try
            {
                cnn.Open();

                string query = "UPDATE " + table + " SET " + field + "=@image " + condition;

                IDB.LogQuery(query);

                SqlCommand cmd = new SqlCommand(query, cnn);

                MemoryStream MS = new MemoryStream();
                // Image.Save leaves the stream at its end. Position is reset to 0 so that Read
                // copies the encoded bytes from the start instead of reading nothing.
                image.Save(MS, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] fotoRotada = new byte[MS.Length];
                MS.Position = 0;
                MS.Read(fotoRotada, 0, (int)MS.Length);

                // The Image parameter is sized to the exact encoded length.
                cmd.Parameters.Add("@image", SqlDbType.Image, (int)MS.Length);
                cmd.Parameters["@image"].Value = fotoRotada;
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            }
            catch (SqlException se)
            {
                IDB.Err.Description = se.Message;
                result = false;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            return result;
        }

        #endregion

        #endregion

        #region Funciones

        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <returns>Objeto de lo que contiene la columna</returns>
        public override object GetData(string Column)
        {
            return GetData(Column, string.Empty);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <param name="Default">Objeto de lo que se inicializa en caso de NULL</param>
        /// <returns>Objeto de lo que contiene la columna</returns>
        public override object GetData(string Column, object Default)
        {
            // The reader must be on a row, which means Read returned true. An unknown column name
            // makes the reader throw IndexOutOfRangeException.
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return m_dr[Column];
        }

        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <returns>String de lo que contiene la columna</returns>
        public override string GetString(string Column)
        {
            return GetString(Column, string.Empty);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <param name="Default">String de lo que se inicializa en caso de NULL</param>
        /// <returns>String de lo que contiene la columna</returns>
        public override string GetString(string Column, string Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            // The cast requires a string column; any other type throws InvalidCastException. Trim
            // removes the padding that fixed-width char columns add, so "abc       " from a
            // char(10) column comes back as "abc".
            return ((string)m_dr[Column]).Trim();
        }

        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <returns>Entero de lo que contiene la columna</returns>
        public override int GetInt(string Column)
        {
            return GetInt(Column, 0);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <param name="Default">Entero de lo que se inicializa en caso de NULL</param>
        /// <returns>Entero de lo que contiene la columna</returns>
        public override int GetInt(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            // Convert.ToInt32 accepts other numeric types and numeric strings. A bigint or decimal
            // outside the int range throws OverflowException.
            return Convert.ToInt32(m_dr[Column]);
        }

        /// <summary>
        /// Que obtiene un Long de la columna enviada por parámetro
        /// </summary>
        /// <param name="column">Columna a evaluar</param>
        /// <returns>Long de lo que contiene la columna</returns>
        public override long GetLong(string column)
        {
            return GetLong(column, 0);
        }

        /// <summary>
        /// The default is declared as an int and widened to long on return.
        /// </summary>
        public override long GetLong(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            return Convert.ToInt64(m_dr[Column]);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <returns>Decimal de lo que contiene la columna</returns>
        public override decimal GetDecimal(string Column)
        {
            return GetDecimal(Column, 0);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <param name="Default">Decimal de lo que se inicializa en caso de NULL</param>
        /// <returns>Decimal de lo que contiene la columna</returns>
        public override decimal GetDecimal(string Column, decimal Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            // Integers and floats convert to decimal. A string must parse as a number under the
            // current culture.
            return Convert.ToDecimal(m_dr[Column]);
        }

        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <returns>Bool de lo que contiene la columna</returns>
        public override bool GetBool(string Column)
        {
            return GetBool(Column, false);
        }


        /// <summary>
        /// Función que va a la fila actual en el registro y de la columna enviada por parámetro
        /// </summary>
        /// <param name="Column">Columna a evaluar</param>
        /// <param name="Default">Bool de lo que se inicializa en caso de NULL</param>
        /// <returns>Bool de lo que contiene la columna</returns>
        public override bool GetBool(string Column, bool Default)
        {
            if (m_dr[Column] == DBNull.Value)
                return Default;

            // A bit column already arrives as a bool. Any non-zero number gives true, and a string
            // must read True or False.
            return Convert.ToBoolean(m_dr[Column]);
        }

        /// <summary>
        /// Función que va a la siguiente fila. Si la fila es inválida, regresa FALSE.
        /// </summary>
        public override bool Read()
        {
            // When there is no reader, because Query never ran, failed or was closed, the method
            // returns false. It does not throw.
            try
            {
                if (m_dr != null)
                {
                    return m_dr.Read();
                }
            }
            catch (SqlException ex)
            {
                // After a deadlock the saved query runs again and reading starts over from its
                // first row, so rows consumed before the deadlock come back again. The retry
                // repeats for as long as deadlocks recur. If the rerun fails, m_dr stays null and
                // Read returns false.
                if (ex.Number == 1205) // Fallo por deadlock
                {
                    CloseReader();
                    Query(m_query);
                    return Read();
                }
                else
                    throw;
            }

            return false;
        }


        /// <summary>
        /// Función que cierra la conexión que se abrio con Query(string query)
        /// </summary>
        public override void CloseReader()
        {
            if (m_dr != null)
            {
                m_dr.Close();
                m_dr = null;
            }
        }


        /// <summary>
        /// Procedimiento que manda la consulta a la BD. Indicando si se usará un Transaction.
        /// </summary>
        /// <param name="query">Sentencia SQL</param>
        /// <param name="useTransaction">Indica si la consulta se ejecuta dentro de la transacción</param>
        public override void Query(string query, bool useTransaction)
        {
            // Only SqlException and InvalidOperationException are turned into HasErrors. Any other
            // exception reaches the caller.
            try
            {
                IDB.ParseQuery(ref query);
                IDB.LogQuery(query);

                if (!useTransaction)
                {
                    SqlConnection cnn = new SqlConnection(connectionString);

                    SqlCommand cmd = new SqlCommand(query, cnn);

                    #region Codigo necesario para comprobar un query lento

                    // ConnectionTimeout is in seconds, so a string with "Connect Timeout=30"
                    // stores 30000. Without that setting SqlClient's default of 15 stores 15000.
                    m_connectionTimeOut = (cnn.ConnectionTimeout * 1000);
                    m_query = query;

                    #endregion

                    cnn.Open();

                    try
                    {
                        // CloseConnection ties the connection's life to the reader, so the
                        // connection is not disposed on success and is only closed later by
                        // CloseReader. If execution fails, the command and the connection are
                        // disposed here and the exception is rethrown into the outer handlers.
                        m_dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    catch
                    {
                        cmd.Dispose();
                        cnn.Dispose();
                        throw;
                    }
                    cmd.Dispose();
                }
                else
                {
                    // Si el transaction no está abierto, iniciar uno nuevo.
                    if (!IsTransactionOpen())
                    {
                        // A new connection and transaction start only when the shared connection
                        // is not open. Otherwise this query joins the pending transaction.
                        transactionCnn = new SqlConnection(connectionString);
                        transactionCnn.Open();

                        transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                        //Se deja como readcommited para que se puedan realizar SELECT fuera del transaction. Por seguridad, la aplicación debería evitar
                        // discriminar información basado en la hora. Si algo se guardó antes de la transacción, y después la transacción se cancela, el pago
                        // se aplicaría sin existir. Ya que la transacción se cancelaría pero el pago se mantendría en la en BD.
                    }

                    // This reader has no CloseConnection behaviour, so closing it leaves the
                    // transaction's connection open. The connection strings built here do not
                    // enable MultipleActiveResultSets, so this reader must be closed before any
                    // other command runs on transactionCnn.
                    SqlCommand cmd = new SqlCommand(query, transactionCnn, transaction);
                    m_dr = cmd.ExecuteReader();
                }

                // Success clears HasErrors, so an earlier failure on the same instance does not
                // linger.
                HasErrors = false;
            }
            catch (SqlException se)
            {
                IDB.Err.Code = se.Errors[0].Number.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, se.Message);

                HasErrors = true;
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, ex.Message);

                HasErrors = true;
            }
        }

        /// <summary>
        /// Cierra la transacción sin generar cambios en la BD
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
        /// Función que envía a Rollback a la Transacción activa. Luego de cerrarla.
        /// </summary>
        /// <returns>TRUE si se pudo hacer Rollback a la transacción</returns>
        public override bool RollbackTransaction()
        {
            try
            {
                // When no transaction is open, nothing is rolled back and the method still returns
                // true. Other exception types, including a SqlException from Rollback, propagate,
                // but the finally block still closes everything.
                if (IsTransactionOpen())
                {
                    transaction.Rollback();
                }

                return true;
            }
            catch (InvalidOperationException e)
            {
                IDB.Err.Description = e.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        /// <summary>
        /// Función que envía a Commit a la Transacción activa. Luego de cerrarla.
        /// </summary>
        /// <returns>TRUE si se pudo hacer Commit a la Transacción</returns>
        public override bool CommitTransaction()
        {
            // With no transaction the method returns true. Whether the commit succeeds or fails,
            // the finally block closes the transaction and its connection, so every call ends the
            // unit of work.
            try
            {
                if (transaction != null)
                {
                    transaction.Commit();
                    CloseTransaction();
                }

                return true;
            }
            catch (InvalidOperationException e)
            {
                IDB.Err.Description = e.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        /// <summary>
        /// Only the connection state counts. A Closed or Broken connection reads as no transaction,
        /// so the next transactional call begins a new one instead of continuing the old one.
        /// </summary>
        private bool IsTransactionOpen()
        {
            if (transactionCnn != null && transactionCnn.State == ConnectionState.Open)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Función que inserta un registro. Los registros que se inserten, quedarán pendientes hasta hacer CommitTransaction
        /// </summary>
        /// <param name="table">Tabla en la que se hace el INSERT</param>
        /// <param name="columns">Arreglo de columnas a las que se colocan datos</param>
        /// <param name="values">Arreglo de valores que serán insertados</param>
        /// <param name="ignore">Sin uso.</param>
        /// <returns>TRUE si la inserción fue exitosa</returns>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
        {
            // Values are trimmed and their quotes doubled in the caller's array. A null value
            // stays null and joins as an empty string, so {" a ", null} gives VALUES ('a', '').
            // The first transactional call opens the transaction if none is open.
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i]?.Trim().Replace("'", "''");
            }

            string finalQuery = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')"
                                              , table, string.Join("],[", columns), string.Join("', '", values));
            return TransactionalNonQuery(finalQuery);
        }

        /// <summary>
        /// Función que actualiza un registro. Los registros que se actualicen, quedarán pendientes hasta hacer CommitTransaction
        /// </summary>
        /// <param name="table">Tabla en la que se hace el UPDATE</param>
        /// <param name="columns">Arreglo de columnas a las que se colocan datos</param>
        /// <param name="values">Arreglo de valores que serán insertados</param>
        /// <param name="key">El WHERE de el UPDATE</param>
        /// <param name="ignore">Sin uso.</param>
        /// <returns>TRUE si la actualización fue exitosa</returns>
        public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string finalQuery;
            string[] assignments = new string[columns.Length];

            // Columns and values are paired by index, and a null value becomes ''. As in the
            // static Save, an empty key updates every row of the table.
            for (int i = 0; i < columns.Length; i++)
            {
                assignments[i] = string.Format("[{0}] = '{1}'", columns[i], values[i]?.Trim().Replace("'", "''"));
            }

            if (key == string.Empty)
            {
                finalQuery = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", assignments));
            }
            else
            {
                finalQuery = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", assignments), key);
            }
            return TransactionalNonQuery(finalQuery);
        }

        public override bool TransactionDelete(string table)
        {
            // When TransactionTableExists returns false for the table, the method reports success
            // without running any statement.
            if (!TransactionTableExists(table))
                return true;

            string query = "DELETE FROM " + table;
            return TransactionalNonQuery(query);
        }

        /// <summary>
        /// Función que elimina registros. Los registros que se eliminen, quedarán pendientes hasta hacer CommitTransaction
        /// </summary>
        /// <param name="table">Tabla en la que se hace el DELETE</param>
        /// <param name="condition">Condición</param>
        /// <returns>TRUE si la eliminación fue exitosa</returns>
        public override bool TransactionDelete(string table, string condition)
        {
            // The condition goes in verbatim after WHERE, and the rows stay deleted only if
            // CommitTransaction follows.
            if (!TransactionTableExists(table))
                return true;

            string query = "DELETE FROM " + table + " WHERE " + condition;
            return TransactionalNonQuery(query);
        }

        /// <summary>
        /// Función que envía un Query como Transaccional. Con esta función se pueden hacer operaciones INSERT, UPDATE y DELETE
        /// </summary>
        /// <param name="query">El query que se utilizará.</param>
        /// <returns>TRUE si fue exitoso</returns>
        public override bool TransactionalNonQuery(string query)
        {
            try
            {
                IDB.ParseQuery(ref query);
                IDB.LogQuery(query);

                if (!IsTransactionOpen())
                {
                    transactionCnn = new SqlConnection(connectionString);
                    transactionCnn.Open();

                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted, "SqlTransaction");
                }

                using (SqlCommand cmd = new SqlCommand(query, transactionCnn))
                {
                    // Setting Transaction is required because SqlClient throws
                    // InvalidOperationException for a command on a connection with a pending local
                    // transaction that does not carry it.
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (SqlException se)
            {
                IDB.Err.Code = se.Errors[0].Number.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, se.Message);
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server error: {1}{2}", query, (char)13, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Función que envía un Query escalar como Transaccional.
        /// </summary>
        /// <param name="query">El query que se utilizará.</param>
        /// <returns>Valor obtenido, 0 si es NULL, -1 si hubo error</returns>
        public override long TransactionScalar(string query)
        {
            long result = -1;
            try
            {
                IDB.ParseQuery(ref query);

                if (!IsTransactionOpen())
                {
                    transactionCnn = new SqlConnection(connectionString);
                    transactionCnn.Open();

                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                object obj;

                using (SqlCommand cmd = new SqlCommand(query, transactionCnn, transaction))
                {
                    obj = cmd.ExecuteScalar();
                }

                if (obj == DBNull.Value)
                    result = 0;
                else
                    result = Convert.ToInt64(obj);
            }
            catch (SqlException se)
            {
                // ErrorCode is used here instead of Errors[0].Number, so the stored code is not
                // the SQL Server error number that the other methods store.
                IDB.Err.Code = se.ErrorCode.ToString();
                IDB.Err.Description = string.Format("Query: {1}{0}\r\nSql Server Error: {1}{2}", query, (char)13, se.Message);
            }
            catch (InvalidOperationException ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = query + "\r" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Función que envía a transacción un cambio en la foto
        /// </summary>
        /// <param name="image">Nueva imagen</param>
        /// <param name="table">Tabla de la BD</param>
        /// <param name="field">Campo de la BD</param>
        /// <param name="condition">Condición</param>
        /// <returns>TRUE si fue exitoso</returns>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            // Si no hay transacción abierta, iniciar una
            if (!IsTransactionOpen())
            {
                transactionCnn = new SqlConnection(connectionString);
                transactionCnn.Open();

                transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted, "SqlTransaction");
            }

            bool result;

            // Database commands
            SqlCommand cmd = new SqlCommand("UPDATE " + table + " SET " + field + "=@image " + condition, transactionCnn, transaction);

            MemoryStream MS = new MemoryStream();
            image.Save(MS, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] fotoRotada = new byte[MS.Length];
            // The stream is rewound because Image.Save leaves it positioned at its end.
            MS.Position = 0;
            MS.Read(fotoRotada, 0, (int)MS.Length);

            // Variable bit binary with a size that is equal to the Length of our memory stream
            cmd.Parameters.Add("@image", SqlDbType.Image, (int)MS.Length);
            cmd.Parameters["@image"].Value = fotoRotada;

            try
            {
                // Execute the update
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            }
            catch (SqlException se)
            {
                IDB.Err.Description = se.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// FUnción que envía a transacción un cambio en la foto en formato Base64
        /// </summary>
        /// <param name="base64Image">Imagen en formato Base64</param>
        /// <param name="table">Tabla de la BD</param>
        /// <param name="field">Campo de la BD</param>
        /// <param name="condition">Condición</param>
        /// <returns>TRUE si fue exitoso</returns>
        public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
        {
            // If transaction is not yet open, start it.
            if (!IsTransactionOpen())
            {
                // When this call opens the transaction itself, it uses Serializable. When a
                // transaction is already open, the call joins it at that transaction's level,
                // ReadCommitted for the other paths.
                transactionCnn = new SqlConnection(connectionString);
                transactionCnn.Open();

                transaction = transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }

            // The Base64 text is stored as a quoted literal. The Base64 alphabet has no single
            // quote, so escaping leaves valid input unchanged. The condition must include WHERE.
            string query = "UPDATE " + table + " SET " + field + "='" + EscapeLiteral(base64Image) + "' " + condition;
            bool result;

            // Database commands
            SqlCommand cmd = new SqlCommand(query, transactionCnn, transaction);

            IDB.LogQuery(query);

            try
            {
                // Execute the update
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                result = true;
            }
            catch (Exception se)
            {
                IDB.Err.Description = se.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The setter replaces only the connection and leaves the transaction field as it is.
        /// IsTransactionOpen then judges by the new connection's state. A connection that is not a
        /// SqlConnection throws InvalidCastException.
        /// </summary>
        public override IDbConnection TransactionalConnection
        {
            get
            {
                return transactionCnn;
            }
            set
            {
                transactionCnn = (SqlConnection)value;
            }
        }

        /// <summary>
        /// Función para obtener el nombre de un Field de la Base de Datos
        /// </summary>
        /// <param name="i">Index de la columna</param>
        /// <returns>String con el nombre de la columna</returns>
        public override string GetFieldName(int i)
        {
            return m_dr.GetName(i);
        }

        /// <summary>
        /// Returns only the query text, and another part of the code runs it. Both names are
        /// upper-cased on both sides, so the match ignores case. LIKE '%CONSTRAINT' covers the
        /// sys.objects kinds such as PRIMARY_KEY_CONSTRAINT, FOREIGN_KEY_CONSTRAINT and
        /// DEFAULT_CONSTRAINT.
        /// </summary>
        protected override string GetConstraintExistsQuery(string table, string constraint)
        {
            return "SELECT OBJECT_NAME(OBJECT_ID) AS NameofConstraint,SCHEMA_NAME(schema_id) AS SchemaName,OBJECT_NAME(parent_object_id) AS TableName,type_desc AS ConstraintType FROM sys.objects WHERE type_desc LIKE '%CONSTRAINT' AND UPPER(OBJECT_NAME(parent_object_id))='" + table.ToUpper() + "' AND UPPER(OBJECT_NAME(OBJECT_ID))='" + constraint.ToUpper() + "'";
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

        /// <summary>
        /// Reports whether the result had any rows at all, however many Read has already consumed.
        /// Previous and Next rely on this to decide whether to fall back to the wrap-around query.
        /// </summary>
        public override bool HasRows
        {
            get
            {
                if (m_dr != null)
                {
                    return m_dr.HasRows;
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces the shared string wholesale, bypassing the builders above. A transaction
        /// connection that is already open keeps the string it was opened with.
        /// </summary>
        public static string ConnectionString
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

        #endregion

        /// <summary>
        /// The plus sign is T-SQL's operator for joining strings.
        /// </summary>
        public override string StringDelimiter => "+";
    }
}
