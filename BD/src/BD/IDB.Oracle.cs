/*
 * Wraps an Oracle database behind the IDB interface using the ODP.NET managed client. Static
 * members build the connection string and run one-off statements on one shared static connection,
 * which is opened on demand and closed after each call. Instance members read query results
 * through the inherited m_dr reader and group statements into a per-instance transaction
 * connection. Most failures are caught and reported through Err.Code and Err.Description, with a
 * false, -1 or HasErrors result instead of an exception. Navigation helpers find the previous or
 * next row by a key column and wrap around at the ends. SQL is built by string concatenation, with
 * single quotes doubled inside values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Oracle.ManagedDataAccess.Client;
using System.Linq;

namespace BD
{
  /// <summary>
  /// Oracle implementation of IDB. Connection-string handling and the non-transactional helpers are
  /// static and share state across all instances. Reading rows and transactions are per instance.
  /// </summary>
  public class Oracle : IDB
    {        
        /// <summary>
        /// Shared by NonQuery, Scalar and the picture and face helpers. It is recreated whenever
        /// IsOpen reports it is not open. CloseConnection closes and disposes it but leaves the
        /// reference in place, so the next IsOpen check fails and a fresh connection is made.
        /// </summary>
        private static OracleConnection cnn;
        /// <summary>
        /// Per-instance connection used by every Transaction* method. While it is open,
        /// IsTransactionOpen treats the current transaction as still alive and reuses both.
        /// </summary>
        private OracleConnection transactionCnn;
        /// <summary>
        /// Started on transactionCnn the first time a transactional call finds no open connection.
        /// CommitTransaction, RollbackTransaction and CloseTransaction end it.
        /// </summary>
        private OracleTransaction transaction;
        /// <summary>
        /// Static, so one connection string serves every instance and every static helper. It is
        /// set directly here, or by ObtainConnectionString when setValue is true.
        /// </summary>
        public static string ConnectionString
        {
            get { return Oracle.connectionString; }
            set { Oracle.connectionString = value; }
        }
        /// <summary>
        /// Starts empty, so every database call fails until a connection string has been assigned.
        /// </summary>
        private static string connectionString = String.Empty;

        public Oracle() : base() // Para usar Property
        { }

        /// <summary>
        /// Runs the query at construction, so HasRows, HasErrors and Read can be used as soon as
        /// the object exists. The Previous and Next helpers depend on this.
        /// </summary>
        public Oracle(string Consulta) : base()
        {
            Query(Consulta);
        }
        /// <summary>
        /// Determina si la conexion a la base de datos esta abierta que requiere.
        /// </summary>
        private static bool IsOpen()
        {
            // Both conditions are needed: the field may be null before first use, or may hold a
            // connection that CloseConnection already closed and disposed.
            if ((cnn != null) && (cnn.State == ConnectionState.Open)) 
              return(true);
            else
              return(false);
        }

        /// <summary>
        /// Reportar la cadena de conexion a la base de datos. El valor de retorno se toma como base para definir la conexion en sesion.
        /// </summary>
        /// <param name="user">Usuario de la BD</param>
        /// <param name="password">Contrasena del Usuario</param>
        /// <param name="database">Nombre de la Base de datos</param>
        /// <param name="setValue">Establece la variable estática de la clase con el valor de la cadena de conexión</param>
        public static string ObtainConnectionString(string user, string password, string database, bool setValue = true)
        {
            // Fills in the authentication mode and server address from ConnectionSettings. The
            // enum's GetHashCode gives its integer value, which the other overload casts back to
            // AuthentificationSystem.
            return ObtainConnectionString(user, password, database, ConnectionSettings.AuthentificationSystem.GetHashCode(),
                                          ConnectionSettings.ServerAddress, setValue);
        }

        /// <summary>
        /// Reportar la cadena de conexion a la base de datos. El valor de retorno se toma como base para definir la conexion en sesion.
        /// </summary>
        /// <param name="user">Usuario de la BD</param>
        /// <param name="password">Contrasena del Usuario</param>
        /// <param name="database">Nombre de la Base de datos</param>
        /// <param name="authentification">Tipo de conexion a usar</param>
        /// <param name="address">Direccion IP/Nombre del servidor de BD</param>
        public static string ObtainConnectionString(string user, string password, string database, int authentification, string address, bool setValue = true)
        {
            // Pooling is fixed at a minimum of 10 pooled connections with a connection lifetime of
            // 120, whatever authentication mode is chosen.
            OracleConnectionStringBuilder sb = new OracleConnectionStringBuilder
            {
                UserID = user,
                Password = password,
                MinPoolSize = 10,
                ConnectionLifeTime = 120
            };

            string dataSource;
            string connectionString;
            AuthentificationSystem aut = (AuthentificationSystem)authentification;

            // For TrustedConnection and TNS, the address is used unchanged as the data source, for
            // example a TNS alias. For every other mode, a full descriptor is built from host,
            // port and service name.
            if ((aut == AuthentificationSystem.TrustedConnection) || (aut == AuthentificationSystem.TNS))
            {
                dataSource = address;
            }
            else
            {
                // The address is "host" or "host,port". For example, "dbhost,1522" gives server
                // dbhost and port 1522. Plain "dbhost" has no second part, so ElementAtOrDefault
                // returns null and the port falls back to 1521. The database argument becomes the
                // SERVICE_NAME.
                string[] addressParts = address.Split(',');
                string server = addressParts.ElementAt( 0);
                string port = addressParts.ElementAtOrDefault( 1) ?? "1521";

                dataSource = string.Format(@"(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = {0})(PORT = {1})))(CONNECT_DATA =(SERVICE_NAME = {2})))", server, port, database);
            }

            sb.DataSource = dataSource;
            // Stays null if the builder rejects a value. In that case the method returns null and,
            // when setValue is true, also clears the shared static connection string.
            connectionString = null;
            try
            {
                connectionString = sb.ConnectionString;
            }
            catch (ArgumentException ArgE)
            {
                // For an ArgumentException, the name of the rejected parameter is stored as the
                // error code, not a number.
                Err.Code = ArgE.ParamName;
                Err.Description = string.Format("ConnectionString: {0}{1}", ArgE.Message, '\r');
            }
            catch (Exception ex)
            {
                Err.Code = ex.HResult.ToString();
                Err.Description = string.Format("ConnectionString: {0} - {1}{2}", ex.GetType().Name, ex.Message, '\r');
            }

            // ReturnConnectionString passes false here, so it can build a string for another
            // database without changing the connection the rest of the class uses.
            if(setValue)
              Oracle.connectionString = connectionString;

            return connectionString;
        }

        // Devolver la cadena de conexión sin incorporar la conexión en sesión
        public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress)
        {
            // Same result as ObtainConnectionString, except that the static connection string is
            // left untouched.
            return( ObtainConnectionString(user, password, database, authentificationType, serverAddress, false));
        }

        /// <summary>
        /// Permite ejecutar una instruccion que no regresar un conjunto de registros 
        /// INSERT, DELETE, UPDATE
        /// </summary>
        /// <param name="Query">Instruccion a ejecutar</param>
        /// <returns>true = si se pudo ejecutar. false = no procedio la instruccion</returns>
        public static bool NonQuery(string Query)
        {
          try
          {
            // ParseQuery is called without select, so the =='' to is null rewrite applied to
            // SELECT statements is not done here. Only the IDB and [Virtual] adjustments apply.
            ParseQuery(ref Query);                           // Modificar el query para incluir los parámetros de seguridad
            if (! IsOpen())
            {
              cnn = new OracleConnection(connectionString);  // Nueva conexion
              cnn.Open();
            }
            // Each call opens the shared connection if needed and closes it again once the
            // statement runs. Nothing is kept open between calls, so consecutive NonQuery calls
            // are not part of one transaction.
            using (OracleCommand cmd = new OracleCommand(Query, cnn))
            {
              cmd.ExecuteNonQuery();
              cmd.Dispose();
              CloseConnection();
              return true;
            }
          }
          catch (OracleException Ex)
          {
            CloseConnection();
            Err.Code = Ex.ErrorCode.ToString();
            // The error text includes the full statement that failed. A carriage return separates
            // the query from the Oracle message.
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, Ex.Message, '\r');
          }
          catch (System.InvalidOperationException IOEx)
          {
            CloseConnection();
            Err.Code = "-1";
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, IOEx.Message, '\r');
          }
          // Reached only after a caught OracleException or InvalidOperationException. Any other
          // exception type propagates to the caller.
          return false;
        }

        /// <summary>
        /// Verificar que la conexion a la BD es valida
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                // Uses its own local connection, not the shared static one, so a connection test
                // never disturbs a statement in progress. Success means the current static
                // connection string can open a session.
                using (OracleConnection cnn = new OracleConnection(connectionString))
                {           // Nueva conexion
                    cnn.Open();
                    cnn.Close();
                    cnn.Dispose();
                }
                return true;
            }
            catch (OracleException Ex)
            {
                Err.Code = Ex.ErrorCode.ToString();
                // The raw error code is compared as a string. The matching case is remapped to "1"
                // so callers can recognise it.
                if (Err.Code == "42000")
                    Err.Code = "1";  //Esto indica error de autentificacion de UserId/Password
                Err.Description = Ex.Message;
            }
            catch (Exception Ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("ConnectionString {1}{0}", Ex.Message, '\r');
            }

            return false;
        }

        /// <summary>
        /// Ejecutar operacion que devuelve como resultado el primer regitro encontrado.  SELECT, COUNT
        /// </summary>
        /// <param name="Query">Instruccion a ejecutar</param>
        /// <returns>El primer valor resultado del query.</returns>
        public static long Scalar(string Query)
        {
            // -1 is kept only when an Oracle or invalid-operation error is caught, so callers can
            // tell a failure apart from a real zero.
            long result = -1;
          try
          {
            if (! IsOpen())
            {
              cnn = new OracleConnection(connectionString);
              cnn.Open();
            }
            using (OracleCommand cmd = new OracleCommand(Query, cnn))
            {
              object value = cmd.ExecuteScalar();

              // A NULL column value gives 0. ExecuteScalar returns null when no row comes back,
              // and Convert.ToInt64(null) is also 0. So both "SELECT COUNT(*)" on an empty table
              // and a query with no rows report 0.
              if (value == DBNull.Value)
                  result = 0;
              else
                  result = Convert.ToInt64(value);
              cmd.Dispose();
            }
          }
          catch (OracleException Ex)
          {
            Err.Code = Ex.ErrorCode.ToString();
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, Ex.Message, '\r');
          }
          catch (System.InvalidOperationException IOEx)
          {
            Err.Code = "-1";
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", Query, IOEx.Message, '\r');
          }
          // Runs after both success and a caught error, so the shared connection is released
          // whichever way the try block ends.
          CloseConnection();
            return result;
        }

        /// <summary>
        /// Inserta en una tabla, los valores especificados
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a llenar</param>
        /// <param name="values">Valores a guardar en las columnas</param>
        /// <returns>true = todo ok. false = possible error</returns>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {
            //Escapar caracteres CRÍTICOS.
            for (int i = 0; i < values.Length; i++)
            {
                // Escapes the caller's array in place, so the caller sees the doubled quotes
                // afterwards. For example, O'Neil becomes O''Neil. A null element stays null, and
                // String.Join then writes it as an empty string between the quotes.
                values[i] = values[i]?.Replace("'", "''");
            }

            // Every value is sent as a quoted string literal, whatever the column type, and Oracle
            // converts it. Columns and values must match in count and order. For example, columns
            // {A,B} and values {1,x} produce INSERT INTO t (A,B) VALUES ('1', 'x').
            return NonQuery("INSERT INTO " + table + " (" + String.Join(",", columns) + ") VALUES ('" + String.Join("', '", values) + "')");

        }
        /// <summary>
        /// Actualiza en una tabla, los valores especificados
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a llenar</param>
        /// <param name="values">Valores a guardar en las columnas</param>
        /// <returns>true = todo ok. false = possible error</returns>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            string query;
            string[] sets = new string[columns.Length];

            // Meter todo explicito para que no quede UPDATE TABLE SET () WHERE ()
            for (int i = 0; i < columns.Length; ++i)
            {
                // Builds one "col = 'value'" pair per column, doubling any single quotes in the
                // value. values must have at least as many elements as columns. A null value
                // becomes col = ''.
                sets[i] = columns[i] + " = '" + values[i]?.Replace("'", "''") + "'";
            }

            // An empty key makes the UPDATE run without a WHERE clause, so every row in the table
            // is changed.
            if (key == String.Empty)
            {
                query = "UPDATE " + table + " SET " + String.Join(", ", sets);
            }
            else
            {
                // The key is appended as raw SQL. Empty-string comparisons in it are turned into
                // null tests, because Oracle stores '' as NULL. For example, "CODE=''" becomes
                // "CODE is null". Both spacing variants are handled.
                query = "UPDATE " + table + " SET " + String.Join(", ", sets) + " WHERE " + key.Replace("=''", " is null").Replace("= ''", " is null"); ;
            }

            return NonQuery(query);
        }
        public static bool Delete(string table)
        {
          // With no condition, every row in the table is deleted.
          return NonQuery("DELETE FROM " + table);
        }
        /// <summary>
        /// Elimina el contenido de una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla a limpiar</param>
        /// <param name="condition">Condicion a cumplir</param>
        public static bool Delete(string table, string condition)
        {
          // The condition is inserted after WHERE exactly as given and must be valid SQL.
          return NonQuery("DELETE FROM " + table + " WHERE " + condition);
        }
        /// <summary> Permite obtener el registro anterior de la tabla que se entrega
        /// </summary>
        /// <param name="TableName">Nombre de la tabla requerida</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        public static IDB Previous(string table, string id)
        {
            // Uses the key column name inherited as DefaultKey.
            return Previous(table, DefaultKey, id);
        }
        /// <summary>
        /// Permite obtener el registro anterior de la tabla que se entrega
        /// </summary>
        /// <param name="table">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        public static IDB Previous(string table, string idField, string idValue)
        {
            // The inner query sorts the rows below idValue in descending order, and ROWNUM = 1
            // takes the first, giving the nearest smaller key. idValue is compared as a quoted
            // literal.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC) WHERE ROWNUM = 1", table, idField, idValue?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            // If nothing is smaller and the query did not fail, the search wraps around to the
            // largest key. For example, with ids 1 to 5, Previous from 1 returns the row with 5.
            // The reader is closed first because the same instance then runs the second query.
            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} ORDER BY {1} DESC) WHERE ROWNUM = 1", table, idField);
                result.Query(Query);
            }

            return result;
        }

        /// <summary>
        /// Permite obtener el registro anterior de la tabla que se entrega con una constante de control
        /// </summary>
        /// <param name="table">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // Same nearest-smaller search, but only among rows where constantKey equals
            // constantValue. constantKey and idField are inserted as raw column names.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC) WHERE ROWNUM = 1 ", table, idField, idValue?.Replace("'", "''"), constantKey, constantValue?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                // The wrap-around stays inside the same constantKey group and returns its largest
                // key. A row from outside the group is never returned.
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC) WHERE ROWNUM = 1", table, constantKey, constantValue?.Replace("'", "''"), idField);
                result.Query(Query);
            }

            return result;
        }

        /// <summary>
        /// Permite obtener el registro anterior de la tabla que se entrega con una constante de control, para el caso del Reporte de Reporte de clases
        /// </summary>
        /// <param name="table">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        /// <param name="idType">Tipo de Reporte</param>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {

            // Like the constrained Previous, but the grouping column is always the column named
            // Tipo, and idType gives its value.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC) WHERE ROWNUM = 1 ", table, idField, idValue?.Replace("'", "''"), idType?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                // Wraps to the largest key within the same Tipo value when no smaller key exists.
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC) WHERE ROWNUM = 1", table, idType?.Replace("'", "''"), idField);
                result.Query(Query);
            }
            return result;

        }

        /// <summary>
        /// Permite obtener el registro anterior de la tabla que se entrega con una constante de control
        /// </summary>
        /// <param name="table">Nombre de la tabla requerida</param>
        /// <param name="id">Variable tipo QWORD con el valor del indice que se identificara</param>
        public static IDB Next(string table, string id)
        {
            // Uses the inherited DefaultKey as the key column.
            return Next(table, DefaultKey, id);
        }

        /// <summary>
        /// Permite obtener el registro siguiente de la tabla que se entrega
        /// </summary>
        /// <param name="TableName">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        public static IDB Next(string table, string idField, string idValue)
        {
            // Sorts ascending and takes the first row greater than idValue, giving the nearest
            // larger key.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, idValue?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            // When nothing is larger, wraps to the smallest key. For example, with ids 1 to 5,
            // Next from 5 returns the row with 1. An error result is returned as is, without the
            // second query.
            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField);
                result.Query(Query);
            }

            return result;
        }

        /// <summary>
        /// Permite obtener el registro siguiente de la tabla que se entrega
        /// </summary>
        /// <param name="TableName">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        /// <param name="constantKey">Columna a comparar</param>
        /// <param name="constantValue">Valor constante a comparar</param>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            // Nearest larger key among rows where constantKey equals constantValue.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, idValue?.Replace("'", "''"), constantKey, constantValue?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                // The wrap-around is limited to the same constantKey group and returns that
                // group's smallest key.
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC) WHERE ROWNUM = 1", table, constantKey, constantValue?.Replace("'", "''"), idField);
                result.Query(Query);
            }
            return result;
        }
        /// <summary>
        /// Permite obtener el registro siguiente de la tabla que se entrega con constante de control
        /// </summary>
        /// <param name="TableName">Nombre de la tabla requerida</param>
        /// <param name="idField">Campo a identificar</param>
        /// <param name="idValue">Variable tipo QWORD con el valor del indice que se identificara</param>
        /// <param name="idType">Tipo de Reporte</param>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            // Nearest larger key among rows with the given Tipo value.
            string Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC) WHERE ROWNUM = 1", table, idField, idValue?.Replace("'", "''"), idType?.Replace("'", "''"));
            IDB result = new Oracle(Query);

            if ((!result.HasRows) && (!result.HasErrors))
            {
                result.CloseReader();
                // Wraps to the smallest key within the same Tipo value.
                Query = string.Format("SELECT * FROM (SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC) WHERE ROWNUM = 1", table, idType?.Replace("'", "''"), idField);
                result.Query(Query);
            }

            return result;
        }

        /// <summary>
        /// Called at the end of each static helper, so every static operation opens and closes its
        /// own session. It does nothing when the shared connection is already closed or was never
        /// created.
        /// </summary>
        public static void CloseConnection()
        {
          if(IsOpen())
          {
            cnn.Close();
            cnn.Dispose();
          }
        } //public static void CloseConnection()

        /// <summary>
        /// Inserts one row whose text values are quoted literals and whose last column is the
        /// photo, bound as a BLOB parameter. fields must list the photo column last. For example,
        /// fields {ID,NAME,PHOTO} with data {7,A} gives VALUES ('7','A',:1).
        /// </summary>
        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            // The connection is opened outside the try block, so a failure to connect is thrown to
            // the caller, not reported through Err.
            if (!IsOpen())
            {
                cnn = new OracleConnection(connectionString);
                cnn.Open();
            }
            bool result;

            string query = "INSERT INTO " + table + " (" + String.Join(",", fields) + ") VALUES ('" + String.Join("','", data.Select(value => value?.Replace("'", "''"))) + "',:1)";
            OracleCommand cmd = new OracleCommand(query, cnn);

            OracleParameter param = cmd.Parameters.Add("1", OracleDbType.Blob);
            param.Direction = ParameterDirection.Input;
            param.Value = photo;

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException exc)
            {
                // Only the description is set here. Err.Code keeps whatever value an earlier call
                // left in it.
                Err.Description = exc.Message;
                result = false;
            }
            CloseConnection();
            return result;
        }

        /// <summary>
        /// Replaces one BLOB column with the given bytes. condition is appended directly after the
        /// SET clause, so it must carry its own WHERE keyword, for example "WHERE ID = 7". An empty
        /// condition updates every row.
        /// </summary>
        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            if (!IsOpen())
            {
                cnn = new OracleConnection(connectionString);
                cnn.Open();
            }
            bool result;
            OracleCommand cmd = new OracleCommand("UPDATE " + table + " SET " + field + "=:Foto " + condition, cnn);
            // The parameter size is the byte count of the image. A null image throws on
            // image.Length before anything runs.
            cmd.Parameters.Add(":Foto", OracleDbType.Blob, image.Length);
            cmd.Parameters[":Foto"].Value = image;

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            CloseConnection();
            return result;
    }

    /// <summary>
    /// Stores an Image as JPEG bytes in a BLOB column. As in ModifyFaceInDB, condition must include
    /// its own WHERE keyword.
    /// </summary>
    public static bool PictureBoxToBD(Image image, string table, string field, string condition)
    {
      if(! IsOpen())
      {
        cnn = new OracleConnection(connectionString);
        cnn.Open();
      }
      bool result;
      OracleCommand cmd = new OracleCommand("UPDATE " + table + " SET " + field + "=:Foto " + condition, cnn);
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      // Re-encodes the image as JPEG whatever its original format, so the stored bytes are always
      // JPEG.
      image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
      byte[] imagen = new byte[ms.Length];
      // The stream position sits at the end after Save, so it is rewound before the bytes are
      // copied into the array that is bound to :Foto.
      ms.Position = 0;
      ms.Read(imagen, 0, (int)ms.Length);
      cmd.Parameters.Add(":Foto", OracleDbType.Blob, (int)ms.Length);
      cmd.Parameters[":Foto"].Value = imagen;

      try
      {
        cmd.ExecuteNonQuery();
        cmd.Dispose();
        result = true;
      }
      catch (OracleException exc)
      {
        Err.Description = exc.Message;
        result = false;
      }
      CloseConnection();
      return result;
    }

        /// <summary>
        /// Corrige o sustituye el query para evitar inyecciones SQL, ejecuta instrucciones previous a la ejecución final del query
        /// Cuando se envían un Nvarchar grande, de 32K aproximadamente, se orta el stack y regresa un error.
        /// </summary>
        /// <param name="query">Instruccion a corregir</param>
        public static string ParseQuery(ref string query, bool select = false)
        {
            // Runs the shared IDB adjustments first, then strips the square brackets from
            // [Virtual] so the identifier reaches Oracle as plain Virtual.
            IDB.ParseQuery(ref query);
            query = query.Replace("[Virtual]", "Virtual");

            // Only SELECTs passed through Query get this rewrite, because Oracle stores '' as NULL
            // and "= ''" never matches. For example, "WHERE NAME=''" becomes "WHERE NAME is null".
            if (select)
            {
                query = query.Replace("=''", " is null");
                query = query.Replace("= ''", " is null");
            }
            // The result is both written back through ref and returned, so callers can use either.
            return query;
        }

        #region IDB members
        public override object GetData(string Column)
        {
            return GetData(Column, string.Empty);
        }
        /// <summary>
        /// Reads the named column of the current reader row, so Read must already have returned
        /// true. A database NULL is replaced by Default.
        /// </summary>
        public override object GetData(string Column, object Default)
        {
          if (m_dr[Column] == DBNull.Value)
          {
            return Default;
          }
          return m_dr[Column];
        }

        public override string GetString(string Column)
        {
            return GetString(Column, string.Empty);
        }
        /// <summary>
        /// A NULL value gives Default. Any other value is cast to string and trimmed at both ends,
        /// so the column must hold text, or the cast throws.
        /// </summary>
        public override string GetString(string Column, string Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            return ((string)m_dr[Column]).Trim();
        }

        public override int GetInt(string Column)
        {
            return GetInt(Column, 0);
        }
        public override int GetInt(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            // Convert.ToInt32 accepts the numeric type Oracle returns and throws if the value does
            // not fit in 32 bits.
            return Convert.ToInt32(m_dr[Column]);
        }

        public override long GetLong(string column)
        {
            return GetLong(column, 0);
        }
        /// <summary>
        /// The default is an int, widened to long when returned.
        /// </summary>
        public override long GetLong(string Column, int Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            return Convert.ToInt64(m_dr[Column]);
        }

        public override decimal GetDecimal(string Column)
        {
            return GetDecimal(Column, 0);
        }
        public override decimal GetDecimal(string Column, decimal Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            return Convert.ToDecimal(m_dr[Column]);
        }

        public override Boolean GetBool(string Column)
        {
            return GetBool(Column, false);
        }
        public override Boolean GetBool(string Column, Boolean Default)
        {
            if (m_dr[Column] == DBNull.Value)
            {
                return Default;
            }
            // Convert.ToBoolean on an Oracle number gives true for any non-zero value. For
            // example, 1 gives true and 0 gives false.
            return Convert.ToBoolean(m_dr[Column]);
        }

        /// <summary>
        /// Mueve la posicion del cursor de ADO un renglon hacia adelante
        /// </summary>
        public override bool Read()
        {
          // Returns false when no reader is open, for example after CloseReader. Callers can loop
          // on Read without checking for null.
          if(m_dr != null)
            return (m_dr.Read());
          return false;
        }

        /// <summary>
        /// Cierra el cursor de posicionamiento de ADO
        /// </summary>
        public override void CloseReader()
        {
          // Setting m_dr to null makes HasRows and Read report false until the next Query opens a
          // new reader.
          if (m_dr != null)
          {
            m_dr.Close();
            m_dr = null;
          }
        }

        /// <summary>
        /// Ejecutar instruccion Query
        /// </summary>
        /// <param name="query">Instruccion a ejecutar</param>
        public override void Query(string query, bool useTransaction)
        {
            
        try
        {
            // Called with select = true, so empty-string comparisons in WHERE clauses become null
            // tests before the query runs.
            ParseQuery(ref query, true);
            if (!useTransaction)
            {
                // Each non-transactional query gets its own connection.
                // CommandBehavior.CloseConnection closes that connection when the reader is
                // closed, so CloseReader also releases it.
                OracleConnection cnn = new OracleConnection(connectionString);  // Usar una nueva conexion
                OracleCommand cmd = new OracleCommand(query, cnn);
                try
                {
                    cnn.Open();
                    m_dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch
                {
                    // If opening or executing fails, the command and connection are disposed here.
                    // The exception is then rethrown to the outer handlers, which record it.
                    cmd.Dispose();
                    cnn.Dispose();
                    throw;
                }
                cmd.Dispose();
            }
            else
            {
                // Joins the instance's open transaction, or starts a ReadCommitted one on a new
                // connection. Rows read here therefore see uncommitted changes made earlier in the
                // same transaction.
                if (!IsTransactionOpen())
                {
                    // Realizar la conexion a la base de datos y aglutinar los querys para realizar
                    // un commit una vez completado el conjunto.
                    transactionCnn = new OracleConnection(connectionString);  // Usar una nueva conexion 
                    transactionCnn.Open();

                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                using (OracleCommand cmd = new OracleCommand(query, transactionCnn))
                {
                     m_dr = cmd.ExecuteReader();
                    cmd.Dispose();
                }

            }
            // Cleared only when the query succeeds. It is set only by the two handlers below, so
            // any other exception propagates and leaves HasErrors unchanged.
            HasErrors = false;
        }
        catch (OracleException Ex)
        {
            Err.Code = Ex.ErrorCode.ToString();
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", query, Ex.Message, '\r');
            HasErrors = true;
        }
        catch (System.InvalidOperationException IOEx)
        {
            Err.Code = "-1";
            Err.Description = string.Format("Query: {2}{0} Oracle Error: {2}{1}", query, IOEx.Message, '\r');
            HasErrors = true;
        }
    }
        /// <summary>
        /// Regresar el nombre del Campo
        /// </summary>
        /// <param name="i">Indice del campo / Posicion</param>
        public override string GetFieldName(int i)
        {
            // Needs a reader opened by Query. The index runs from 0 to FieldCount - 1.
            return (m_dr.GetName(i));
        }
        /// <summary>
        /// Indica la cantidad de campos regresados por una instruccion SELECT
        /// </summary>
        public override int FieldCount
        {
            get
            {
                // Reads from the current reader, so Query must have opened one first.
                return m_dr.FieldCount;
            }
        }
        /// <summary>
        /// Indica si se regresaron registros
        /// </summary>
        public override Boolean HasRows
        {
            get
            {
                // Tells whether the result has any rows at all, whatever the current read
                // position. It is false when no reader is open.
                if (m_dr != null)
                    return (m_dr.HasRows);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Se marca la transacción como cerrada
        /// </summary>
        public override void CloseTransaction()
    {
        // Disposes the transaction without committing or rolling back. Callers are expected to
        // have done one of those first.
        if (transaction != null)
        {
            transaction.Dispose();
            transaction = null;
        }
        if (transactionCnn != null)
        {
            // The connection is closed but the reference is kept. IsTransactionOpen then reports
            // false, so the next transactional call opens a new connection and transaction.
            transactionCnn.Close();
        }
    }

    /// <summary>
    /// Se aborta la transaccion en curso que posiblemente incluia mas de una instruccion SQL. Se cierra la conexion a BD
    /// </summary>
    public override bool RollbackTransaction()
    {
        bool result = true;
        try
        {
            // Rolls back only when there is a live transaction. Either way it ends with
            // CloseTransaction, so calling it with nothing pending still returns true.
            if (IsTransactionOpen() && transaction != null)
            {
                transaction.Rollback();
            }
            CloseTransaction();

        }
        catch (System.InvalidOperationException IOEx)
        {
            Err.Description = IOEx.Message;
            result = false;
        }
        catch (ArgumentException AEx)
        {
            Err.Description = AEx.Message;
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Ejecuta commit de la transacción en curso. Se finaliza la transaccion con la ejecucion exitosa delos queries que conforman esta.
    /// </summary>
    public override bool CommitTransaction()
    {
        bool result = true;
        try
        {
            // With no transaction in progress, nothing is done and the result is true. The
            // connection is closed only after a successful commit.
            if (transaction != null)
            {
              transaction.Commit();
              CloseTransaction();
            }

            return result;
        }
        catch (System.InvalidOperationException IOEx)
        {
            // If the commit fails, CloseTransaction is skipped, so the transaction and its
            // connection stay in place and the caller can still roll back.
            Err.Description = IOEx.Message;
            result = false;
        }
        catch (ArgumentException AEx)
        {
            Err.Description = AEx.Message;
            result = false;
        }
        return result;
    }
        /// <summary>
        /// Inserta en una tabla, los valores especificados
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a llenar</param>
        /// <param name="values">Valores a guardar en las columnas</param>
        /// <returns>true = todo ok. false = possible error</returns>
        public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
        {
            //Escapar caracteres CRÍTICOS.
            for (int i = 0; i < values.Length; i++)
            {
                // Escapes the caller's array in place, like the non-transactional insert. Nulls
                // become '' once joined.
                values[i] = values[i]?.Replace("'", "''");
            }
            string query = "INSERT INTO " + table + " (" + String.Join(",", columns) + ") VALUES ('" + String.Join("', '", values) + "')";
            // Runs inside the instance transaction, so the row is only kept once CommitTransaction
            // is called.
            return TransactionalNonQuery(query);

        }
        /// <summary>
        /// Inserta en una tabla, los valores de las tuplas especificadas
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a llenar</param>
        /// <param name="valuesTupleList">Valores a guardar en las columnas</param>
        /// <returns>true = todo ok. false = possible error</returns>
        public override bool TransactionBulkSave(string table, DBColumn[] fields, List<object[]> valuesTuples)
        {
            // Turns row-wise tuples into one array per column. A column is kept only if it is not
            // binary, has at least one non-null value, and TransactionFieldExist reports it
            // exists. The schema check runs only when the first two conditions hold. Every tuple
            // needs an element for each field, or ElementAt throws here, outside the try block.
            List<BulkSaveColumn<DBColumn, object[], bool>> columnValuesTuples = // Tuples of (DBColumn, values[], validForSave)
                fields.Select((column, index) => new BulkSaveColumn<DBColumn, object[], bool>(column, // Return tuple of <validatedColumns, columnValues>
                                valuesTuples.Select(v => v.ElementAt(index)).ToArray(),  // Return column values for code below
                                ((column.DataType != DbType.Binary) &&                                                     // Discard binary columns
                                    valuesTuples.Select(v => v.ElementAt(index)).ToArray().Any(v => v != null)) ?        // Ignore if all values for this column are null
                                    TransactionFieldExist(table, column.Name) == FieldExists.Exist : false))              // Column exists in table
                    .ToList()
                    .Where(an => an.IsValid)
                    .ToList();                                                                                             // Valid Columns

            int countColumns = columnValuesTuples.Count;
            int rowsNumber = valuesTuples.Count;


            // Columns names
            string columns = string.Join(",", columnValuesTuples.Select(an => an.Column.Name.ToUpperInvariant()));
            // Builds positional placeholders. For example, three valid columns give ":1,:2,:3".
            // The parameters are unnamed and bind by position, so the order must match the column
            // list.
            string values = string.Join(",", Enumerable.Range(0, countColumns)
                                             .Select(i => string.Format(":{0}", i + 1)));
            string sql = "INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")";

            try
            {
                // Starts a ReadCommitted transaction on a new connection unless one is already
                // open, so a bulk insert can share a transaction with other transactional calls.
                if (!IsTransactionOpen())
                {
                    transactionCnn = new OracleConnection(connectionString);  // Usar una nueva conexion 
                    transactionCnn.Open();

                    transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                OracleParameter[] parameterArray = new OracleParameter[countColumns];

                for (int j = 0; j < countColumns; j++)
                {
                    var tuple = columnValuesTuples.ElementAt(j);
                    DBColumn column = tuple.Column;
                    Object[] values2 = tuple.Values;

                    OracleParameter parameter = new OracleParameter();
                    // GetDataType throws InvalidOperationException for an unmapped type. That
                    // exception is caught below and makes the method return false. Binary columns
                    // were dropped earlier, so Blob is not used here.
                    parameter.OracleDbType = GetDataType(column.DataType);
                    // Each parameter's value is the whole column array, not a single value. Array
                    // binding then takes element i of each array for row i.
                    parameter.Value = values2;

                    parameterArray[j] = parameter;
                }


                using (OracleCommand cmd = new OracleCommand(sql, transactionCnn))
                {
                    cmd.CommandText = sql; // filling the command text.
                    // Inserts every tuple in one execution. For example, with 100 tuples and 3
                    // valid columns, each parameter holds 100 values and one round trip adds 100
                    // rows.
                    cmd.ArrayBindCount = rowsNumber;

                    cmd.Parameters.AddRange(parameterArray);
                    int rowsAffected = cmd.ExecuteNonQuery();

                    cmd.Dispose();
                    return true;
                }
            }
            catch (OracleException Ex)
            {
                // Uses the Oracle error number here, unlike the non-transactional handlers, which
                // use ErrorCode.
                Err.Code = Ex.Number.ToString();
                Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", sql, Ex.Message, '\r');
            }
            catch (System.InvalidOperationException IOEx)
            {
                Err.Code = "-1";
                Err.Description =string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", sql, IOEx.Message, '\r');
            }
            catch (Exception Ex)
            {
                Err.Code = "-1";
                Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", sql, Ex.Message, '\r');
            }
            // The transaction is not rolled back on failure. The caller decides whether to call
            // RollbackTransaction.
            return false;
        }
    /// <summary>
    /// Actualiza en una tabla, los valores especificados
    /// </summary>
    /// <param name="table">Nombre de la tabla</param>
    /// <param name="columns">Columnas a llenar</param>
    /// <param name="values">Valores a guardar en las columnas</param>
    /// <returns>true = todo ok. false = possible error</returns>
    public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
    {
        string query;
        string[] sets = new string[columns.Length];
        
        // Meter todo explicito para que no quede UPDATE TABLE SET () WHERE ()
        for (int i = 0; i < columns.Length; ++i)
        {
            // Same "col = 'value'" building as the static update: single quotes are doubled, and a
            // null value becomes ''.
            sets[i] = columns[i] + " = '" + values[i]?.Replace("'", "''") + "'";
        }

        // An empty key updates every row of the table inside the current transaction.
        if (key == String.Empty)
        {
            query = "UPDATE " + table + " SET " + String.Join(", ", sets);
        }
        else
        {
            // Empty-string comparisons in the raw key become null tests, as in the static Save.
            query = "UPDATE " + table + " SET " + String.Join(", ", sets) + " WHERE " + key.Replace("=''", " is null").Replace("= ''", " is null"); ;
        }

        return TransactionalNonQuery(query);
    }


    /// <summary>
    /// Elimina el contenido de una tabla
    /// </summary>
    /// <param name="table">Nombre de la tabla a limpiar</param>
    public override bool TransactionDelete(string table)
    {
      // When TransactionTableExists reports false, the method returns success without deleting
      // anything, so clearing a missing table does not break a batch.
      if (!TransactionTableExists( table, false)) 
        return true;

      string query = "DELETE FROM " + table;
      return TransactionalNonQuery(query);
    }
        /// <summary>
        /// Elimina el contenido de una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla a limpiar</param>
        /// <param name="condition">Condicion a cumplir</param>
        public override bool TransactionDelete(string table, string condition)
    {
        // Same existence check as the single-argument overload, before a conditional delete.
        if (!TransactionTableExists(table, false))
            return true;
        string query = "DELETE FROM " + table + " WHERE " + condition;
      return TransactionalNonQuery(query);
    }

    private bool IsTransactionOpen()
    {
      // Only the connection state is checked. An open connection is taken to mean the transaction
      // field is still usable.
      if((transactionCnn != null) && (transactionCnn.State == ConnectionState.Open)) 
        return(true);
      else
        return(false);
    }

    /// <summary>
    /// Efectua la instruccion recibida utilizando una transaccion debido a que los querys originales son procesados a Stored procedures
    /// </summary>
    /// <param name="query">Instruccion/Query a ejecutar</param>
    public override bool TransactionalNonQuery(string query)
    {
        // Public entry point, starting with no retries used.
        return TransactionalNonQuery(query, 0);
    }

    /// <summary>
    /// Efectua la instruccion recibida utilizando una transaccion debido a que los querys originales son procesados a Stored procedures
    /// </summary>
    /// <param name="query">Instruccion/Query a ejecutar</param>
    private bool TransactionalNonQuery(string query, int retries)
    {
      try
      {
        // Adjusts the query for Oracle with ParseQuery before the transaction connection is
        // opened.
        ParseQuery(ref query);                      // Modificar el query para incluir los parámetros de seguridad
          // The first transactional statement opens the connection and starts a ReadCommitted
          // transaction. Later statements reuse them until commit or rollback.
          if (!IsTransactionOpen())
          {
              // Realizar la conexion a la base de datos y aglutinar los querys para realizar
              // un commit una vez completado el conjunto.
              transactionCnn = new OracleConnection(connectionString);  // Usar una nueva conexion 
              transactionCnn.Open();

              transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
          }

          using (OracleCommand cmd = new OracleCommand(query, transactionCnn))
          {
              cmd.ExecuteNonQuery();
              cmd.Dispose();
              return true;
          }
      }
        catch (OracleException Ex)
        {
            // Reintentar ante error de serializacion
            if(Ex.Number == 8177 && retries < 3)
            {
                // Retries the same statement on that error number. retries goes 0, 1, 2, 3, so a
                // statement runs at most four times before the error is recorded.
                return TransactionalNonQuery(query, retries += 1);
            }

            // Stores the Oracle error number as the code, with the query and message as the
            // description.
            Err.Code = Ex.Number.ToString();
            Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", query, Ex.Message, '\r');
        }
        catch (System.InvalidOperationException IOEx)
        {
            Err.Code = "-1";
            Err.Description = string.Format("Query: {2}{0}/r/nOracle Error: {2}{1}", query, IOEx.Message, '\r');
        }
        return false;
    }

    /// <summary>
    /// Execute operation with query that result in the first map found. Use in transactional queries.
    /// </summary>
    /// <param name="query">Instruccion/Query a ejecutar</param>
    public override long TransactionScalar(string query)
    {
      // Keeps -1 only when a caught error happens. As in Scalar, NULL and no rows both give 0.
      long result = -1;

      try
      {
        ParseQuery(ref query);

        if (!IsTransactionOpen())
        {
            transactionCnn = new OracleConnection(connectionString);
            transactionCnn.Open();
            transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        object value;

          using (OracleCommand cmd = new OracleCommand(query, transactionCnn))
          {
              // The transaction is assigned to the command explicitly before it executes.
              cmd.Transaction = transaction;
              value = cmd.ExecuteScalar();

              if (value == DBNull.Value)
                  result = 0;
              else
                  result = Convert.ToInt64(value);

              cmd.Dispose();
          }
        }
      catch (OracleException Ex)
      {
        Err.Code = Ex.ErrorCode.ToString();
        Err.Description = string.Format("Query: {2}{0}\r\nSql Server Error: {2}{1}", query, Ex.Message, '\r');
      }
      catch (System.InvalidOperationException IOEx)
      {
        Err.Code = "-1";
        Err.Description = query + "\r" + IOEx.Message;
      }
      return result;
    }

        /// <summary>
        /// Same JPEG-to-BLOB update as PictureBoxToBD, but run on the instance transaction
        /// connection. condition must carry its own WHERE keyword.
        /// </summary>
        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                transactionCnn = new OracleConnection(connectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            bool result;
            OracleCommand cmd = new OracleCommand("UPDATE " + table + " SET " + field + "=:Foto " + condition, transactionCnn);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] imagen = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(imagen, 0, (int)ms.Length);
            cmd.Parameters.Add(":Foto", OracleDbType.Blob, (int)ms.Length);
            cmd.Parameters[":Foto"].Value = imagen;

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (OracleException exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            // CloseConnection acts on the shared static connection, not transactionCnn, so the
            // transaction stays open until it is committed or rolled back.
            CloseConnection();
            return result;
    }

        /// <summary>
        /// Writes the text as a quoted literal, doubling any single quotes. Unlike the other
        /// transactional helpers, a transaction started here uses Serializable isolation.
        /// </summary>
        public override bool TransactionalBase64ToBD(String base64Image, string table, string field, string condition)
        {
            if (!IsTransactionOpen())
            {
                transactionCnn = new OracleConnection(connectionString);
                transactionCnn.Open();
                transaction = transactionCnn.BeginTransaction(IsolationLevel.Serializable);
            }
            string consulta = "UPDATE " + table + " SET " + field + "='" + base64Image?.Replace("'", "''") + "' " + condition;
            bool result;
            OracleCommand cmd = new OracleCommand(consulta, transactionCnn);

            // The statement is passed to IDB.LogQuery before it runs, so it is logged even if
            // execution fails.
            IDB.LogQuery(consulta);
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (Exception exc)
            {
                Err.Description = exc.Message;
                result = false;
            }
            return result;
        }

        #region SchemaInformation

        protected override String GetFieldExistQuery(string table, string field)
        {
            // Compares upper-cased names on both sides, so the lookup ignores case.
            // USER_TAB_COLUMNS covers only tables owned by the connected user.
            return "SELECT * FROM USER_TAB_COLUMNS WHERE UPPER(TABLE_NAME) = UPPER('" + table + "') AND UPPER(COLUMN_NAME) = UPPER('" + field + "')";
        }

        protected override String GetConstraintExistsQuery(string table, string constraint)
        {
            // Looks for a primary-key constraint (type 'P') by name on the given table, across all
            // constraints visible to the user. It returns one row per key column, ordered by
            // column position.
            return "SELECT cols.table_name, cols.column_name, cols.position, cons.status, cons.owner FROM all_constraints cons INNER JOIN all_cons_columns cols ON cons.constraint_name = cols.constraint_name AND cons.owner = cols.owner WHERE UPPER(cols.table_name) = '" + table.ToUpper() + "' AND UPPER(cons.constraint_name) = '" + constraint.ToUpper() + "' AND cons.constraint_type = 'P' ORDER BY cols.table_name, cols.position";
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Maps the library's column types to ODP.NET parameter types for array binding. Boolean
        /// and the small integer types all become Int16, and both text types become Varchar2.
        /// </summary>
        private OracleDbType GetDataType(DbType type)
        {
            switch (type)
            {
                case DbType.Text:
                case DbType.LongText:

                    return OracleDbType.Varchar2;
                case DbType.TinyInt:
                case DbType.Boolean:
                case DbType.SmallInt:

                    return OracleDbType.Int16;
                case DbType.Int:
                    return OracleDbType.Int32;
                case DbType.BigInt:
                case DbType.Autonumeric:
                    return OracleDbType.Int64;
                case DbType.Float:
                    return OracleDbType.Single;
                case DbType.Binary:
                    return OracleDbType.Blob;
                case DbType.Decimal:
                    return OracleDbType.Decimal;
                default:
                    // Any type without a mapping throws, with the type name as the message.
                    throw new InvalidOperationException(string.Format("{0}", type));
            }
        }
        #endregion

        public override IDbConnection TransactionalConnection
        {
            get { return transactionCnn; } 
            // The setter casts the value to OracleConnection, so any other connection type throws
            // InvalidCastException. Later transactional calls reuse the assigned connection while
            // it is open.
            set { transactionCnn = (OracleConnection)value; }
        }
    } //public class Oracle
}// namespace BD
