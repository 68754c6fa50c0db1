/*
 * Provides the SQLite implementation of the TELVORIA connector, turning each operation into SQL
 * text run through System.Data.SQLite. NonQuery and Scalar, and the Save and Delete helpers that
 * build a statement and pass it to NonQuery, each open a fresh connection from the static
 * connection string and close it before returning. Queries instead leave an open data reader in
 * m_dr, which HasRows, FieldCount, GetFieldName and GetLong then read. The transactional members
 * share one connection and transaction, opened on first use and kept in m_transactionCnn and
 * m_transaction across calls. Errors are caught and recorded in Err, DBException and HasErrors
 * rather than thrown, and image and stored-procedure members are not supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DB;
using Microsoft.Win32;

namespace BD
{
  internal class NSSQLite : TELVORIA
  {

    #region Attributes
    /// <summary>
    /// Static, so every NSSQLite instance and the static ConnectionString property share this one
    /// value; each constructor call replaces it for all instances.
    /// </summary>
    private static string connectionString = string.Empty;
    #endregion

    /// <summary>
    /// The settings are kept so that Previous and Next can build sibling instances on the same
    /// database, and the company id is what ExecuteQuery and the transactional members substitute
    /// for the "[c]" placeholder.
    /// </summary>
    public NSSQLite(DbSettings databaseSettings)
    {
      m_dbSettings = databaseSettings;
      
      m_companyId  = databaseSettings.CompanyId;

      // This writes the shared static field, so the most recently constructed instance decides the
      // database that every instance connects to.
      ObtainConnectionString(databaseSettings.Database);

      CurrentServer = ServerType.SQLite;

    }

    #region Methods

    /// <summary>
    /// Creates an empty database file at the given path. The return is always true; a failure
    /// surfaces only as an exception from CreateFile.
    /// </summary>
    public override bool CreateDatabase( string databaseName )
    {
      SQLiteConnection.CreateFile( string.Format( databaseName ) );

      return true;
    }

    private void ObtainConnectionString(string database)
    {
      // FailIfMissing=True makes Open fail when the file does not exist instead of creating an
      // empty database, so a wrong path appears as an error in TestConnection or the query
      // methods.
      connectionString = string.Format("data source={0};FailIfMissing=True", database);
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
    /// O'Neil becomes O''Neil; a null value is returned as null.
    /// </summary>
    private static string QuoteLiteral(string value)
    {
      return value?.Replace("'", "''");
    }

    /// <summary>
    /// Calcula la cadena de conexión para abrir la Base de Datos
    /// </summary>
    /// <returns></returns>
    public string ReturnConnectionString( string user , string password , string database , int authentificationType , string serverAddress )
    {
      // Only the database path is used; user, password, authentication type and server address are
      // ignored, and the static connection string is left unchanged.
      return string.Format("data source={0};FailIfMissing=True", database);
    }
    
    /// <summary>
    /// Ejecuta una sentencia sobre la Base de datos.
    /// No retorna ningún dato
    /// </summary>
    /// <param name="Query">Sentencia que se ejecutaraá</param>
    public override bool NonQuery(string query , int timeout = -1)
    {
      // Stays false unless ExecuteNonQuery returns, so any caught error makes the method return
      // false, with details left in Err.
      bool succeeded = false;
      // A new connection is made on every call and stored in the m_cnn field, which the finally
      // block closes and disposes whether or not the statement succeeded.
      m_cnn = new SQLiteConnection(connectionString);
      try
      {
        m_cnn.Open();
        using (SQLiteCommand c = new SQLiteCommand(query, (SQLiteConnection)m_cnn))
        {
          // Only a timeout of zero or more is applied; the default -1 keeps the command's own
          // timeout.
          if( timeout > -1 )
          {
            c.CommandTimeout = timeout;
          }
          c.ExecuteNonQuery();
          c.Dispose();
        }
        succeeded = true;
      }
      catch (SQLiteException f)
      {
        // For SQLite errors the exception itself is also kept in DBException; the
        // InvalidOperationException branch below records only Err. Any other exception type is not
        // caught and propagates after the finally block runs.
        DBException = f;
        Err.Code = f.ErrorCode.ToString();
        // Argument {2} is a carriage return, so the text reads "Query: " then CR and the query,
        // and "SQLite error: " then CR and the message.
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, f.Message, Convert.ToChar(13));
      }
      catch (InvalidOperationException o)
      {
        Err.Code = "-1";
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, o.Message, Convert.ToChar(13));
      }
      finally
      {
        // Runs on success and on failure, so no connection outlives the call.
        m_cnn.Close();
        m_cnn.Dispose();
      }
      // Unlike ExecuteQuery, the query is sent as given; no "[c]" substitution happens here.
      return succeeded;

    }

    /// <summary>
    /// Prueba la conexión con la Base de Datos
    /// </summary>
    /// <returns>TRUE - Conexión correcta</returns>
    public override bool TestConnection()
    {
      // Opening and closing a throwaway connection is the whole test; it proves the file exists
      // and can be opened with the current static connection string.
      try
      {
        // The using block disposes the connection, and m_cnn is then cleared so the field does not
        // keep a disposed object after a successful test.
        using (m_cnn = new SQLiteConnection(connectionString))
        {
          m_cnn.Open();
          m_cnn.Close();
        }
        m_cnn = null;
        return true;
      }
      catch (SQLiteException h)
      {
        DBException = h;
        Err.Code = h.ErrorCode.ToString();
        // Error code 1 is stored as "1" and 4060 is stored as "6"; every other SQLite code is
        // stored as its own number, as set on the line above.
        if (h.ErrorCode == 1)
          Err.Code = "1";
        else if (h.ErrorCode == 4060)
          Err.Code = "6";
        Err.Description = h.Message;
      }
      catch (Exception h)
      {
        Err.Code = "-1";
        // Non-SQLite failures report the full connection string, with a carriage return between it
        // and the message.
        Err.Description = string.Format("ConnectionString = {0} {2} {1}", connectionString, h.Message, Convert.ToChar(13));
      }
      return false;

    }

    /// <summary>
    /// Ejecuta una sentencia y devuelve su valor principal
    /// </summary>
    /// <param name="Query">Sentencia a ejecutar</param>
    /// <returns>Valor dela sentencia</returns>
    public override long Scalar(string query)
    {
      // Returns -1 when a caught error occurs, so callers cannot tell a failed query from a query
      // whose value really is -1.
      long scalar = -1;
      // Same connection life cycle as NonQuery: a fresh connection per call, always closed and
      // disposed in the finally block.
      m_cnn = new SQLiteConnection(connectionString);
      try
      {
        m_cnn.Open();
        using (SQLiteCommand c = new SQLiteCommand(query, (SQLiteConnection)m_cnn))
        {
          Object obj = c.ExecuteScalar();
          // A NULL result gives 0. When the query returns no rows, ExecuteScalar returns null, and
          // Convert.ToInt64(null) also gives 0; so, for example, SELECT MAX(Id) on an empty table
          // yields 0.
          if (obj == DBNull.Value)
            scalar = 0;
          else
            scalar = Convert.ToInt64(obj);
          c.Dispose();
        }
      }
      catch (SQLiteException h)
      {
        DBException = h;
        Err.Code = h.ErrorCode.ToString();
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, h.Message, Convert.ToChar(13));
      }
      catch (InvalidOperationException o)
      {
        Err.Code = "-1";
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, o.Message, Convert.ToChar(13));
      }
      finally
      {
        m_cnn.Close();
        m_cnn.Dispose();
      }
      return scalar;
    }
    
    /// <summary>
    /// Salvar. Realiza un sentencia de inserción a partir de una tabla, los nombres de los campos y sus datos
    /// </summary>
    /// <param name="Table">Nombre de al tabla afectada por la sentencia</param>
    /// <param name="Columns">Nombres de los campos que conforman la tabla</param>
    /// <param name="Values">Datos que se adjuntaran a los campos</param>
    public override bool Save(string table, string[] columns , string[] values)
    {
      // Quotes are doubled in the caller's own array, so after the call the values passed in
      // contain '' wherever they had '. A null element throws before any SQL is sent.
      for (int i=0; i < values.Length; i++)
        values[i] = values[i].Replace("'", "''");

      // Example: table T, columns {Name, Code}, values {O'Neil, 7} give INSERT INTO T
      // ([Name],[Code]) VALUES ('O''Neil', '7'). Every value is sent as a text literal, and the
      // table name is inserted as given.
      string Signature = string.Format("INSERT INTO {0} ([{1}]) VALUES ('{2}')", table, string.Join("],[", columns), string.Join("', '", values));
      return NonQuery(Signature);
    }

    /// <summary>
    /// Salvar. Realiza un sentencia de actualización a partir de una tabla, los nombres de los campos y sus datos
    /// </summary>
    /// <param name="Table">Nombre de al tabla afectada por la sentencia</param>
    /// <param name="Columns">Nombres de los campos que conforman la tabla</param>
    /// <param name="Values">Datos que se adjuntaran a los campos</param>
    /// <param name="Key">Clave que debe existir en la Tabla para realizar la actualización</param>
    public override bool Save(string table, string[] columns, string[] values, string key)
    {
      // One "[column] = 'value'" pair per column. Values must have at least as many entries as
      // columns, and the values are not changed in place here, unlike the insert overload.
      string[] assignments = new string[columns.Length];
      for (int i = 0; i < columns.Length; i++)
        assignments[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
      string signature;
      // An empty key updates every row of the table. Otherwise the key is used as the whole WHERE
      // clause text, so it must be a complete SQL condition such as Id = '5'.
      if (key == string.Empty)
        signature = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", assignments));
      else
        signature = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", assignments), key);
      return NonQuery(signature);
    }

    /// <summary> 
    /// Borra de una tabla todos los registros existentes 
    /// </summary> 
    /// <param name="Table">Nombre de la tabla a borrar</param>
    public override bool Delete(string table)
    {
      // With no condition every row of the table is removed; the table itself remains.
      string signature = "DELETE FROM " + table;
      return NonQuery(signature);
    }

    /// <summary> 
    /// Borra de una tabla una serie de registros dependiendo de una condición
    /// </summary> 
    /// <param name="Table">Nombre de la tabla a borrar</param>
    /// <param name="Condition">Condición de borrado</param>
    /// <returns></returns>
    public override bool Delete(string table, string condition)
    {
      // The condition is inserted as given after WHERE, so it must already be valid SQL with any
      // literals quoted.
      string signature = "DELETE FROM " + table + " WHERE " + condition;
      return NonQuery(signature);
    }

    /// <summary>
    /// Anterior. Clase que recupera el registro anterior al que se pasa por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="Id">Identificativo del registro al que se quiere obtener su anterior</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Previous(string table, string id)
    {
      // Uses the base class's DefaultKey as the ordering and comparison column.
      return Previous(table, DefaultKey, id);
    }

    /// <summary>
    /// Anterior. Clase que recupera el registro anterior al que se pasa por identificador
    /// filtrado por Planta
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su anterior</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Previous(string table, string idField, string idValue)
    {

      // Picks the row with the largest idField value below idValue. For example, with ids 1, 3 and
      // 7 and idValue 3, it returns the row with id 1.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 1", table, idField, QuoteLiteral(idValue));

      // The result is a new instance that owns its own reader, so the navigation query does not
      // disturb a reader held by this instance; constructing it also resets the shared connection
      // string from the same settings.
      NSSQLite prev = new NSSQLite(m_dbSettings);

      prev.Query( Signature );
      // When there is no earlier row and no error, the search wraps around to the last row, so
      // from id 1 in the example above Previous returns id 7. After an error the first result is
      // returned as is, with HasErrors set.
      if (!prev.HasRows && !prev.HasErrors)
      {
        Signature = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 1", table, idField);
        prev.Query(Signature);
      }

      // The caller receives the instance with its reader still open and reads the record through
      // it.
      return prev;
    }

    /// <summary>
    /// Anterior. Clase que recupera el registro anterior al que se pasa por identificador
    /// filtrado por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su anterior</param>
    /// <param name="constantKey">Condición de filtrado</param>
    /// <param name="constantValue">Valor de la condición de filtrado</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue)
    {
      // Same as the three-argument overload, but only rows whose constantKey column equals
      // constantValue are considered; the constantKey column name itself is inserted as given.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 1", table, idField, QuoteLiteral(idValue), constantKey, QuoteLiteral(constantValue));
      NSSQLite prev = new NSSQLite(m_dbSettings);
      prev.Query( Signature );
      if (!prev.HasRows && !prev.HasErrors)
      {
        // The wrap-around keeps the filter, so it returns the last row within the same constantKey
        // group rather than the last row of the table.
        Signature = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 1", table, constantKey, QuoteLiteral(constantValue), idField);
        prev.Query(Signature);
      }
      return prev;
    }

    /// <summary>
    /// Anterior. Clase que recupera el registro anterior al que se pasa por identificador
    /// filtrado por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su anterior</param>
    /// <param name="IdType">Tipo del registro actual</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA PreviousReport(string table, string idField, string idValue, string idType)
    {
      // Restricts the search to rows whose Tipo column equals idType, so navigation moves only
      // among records of the current record's type.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 1", table, idField, QuoteLiteral(idValue), QuoteLiteral(idType));
      NSSQLite prev = new NSSQLite(m_dbSettings);
      prev.Query( Signature );
      if (!prev.HasRows && !prev.HasErrors)
      {
        // Wraps to the last record of the same Tipo when there is no earlier one.
        Signature = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 1", table, QuoteLiteral(idType), idField);
        prev.Query(Signature);
      }
      return prev;
    }


    /// <summary>
    /// Siguiente. Clase que recupera el registro siguiente al que se pasa por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="Id">Identificativo del registro al que se quiere obtener su siguiente</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Next(string table, string id)
    {
      // Mirrors Previous(table, id) and compares against DefaultKey.
      return Next(table, DefaultKey, id);
    }

    /// <summary>
    /// Siguiente. Clase que recupera el registro siguiente al que se pasa por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su siguiente</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Next(string table, string idField, string idValue)
    {

      // Picks the row with the smallest idField value above idValue. With ids 1, 3 and 7 and
      // idValue 3, it returns id 7.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC LIMIT 1", table, idField, QuoteLiteral(idValue));

      NSSQLite next = new NSSQLite(m_dbSettings);

      next.Query( Signature );
      // When there is no later row and no error, the search wraps to the first row, so Next from
      // id 7 returns id 1.
      if (!next.HasRows && !next.HasErrors)
      {
        Signature = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 1", table, idField);
        next.Query(Signature);
      }

      return next;
    }

    /// <summary>
    /// Siguiente. Clase que recupera el registro siguiente al que se pasa por identificador
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su siguiente</param>
    /// <param name="constantKey">Condición de filtrado</param>
    /// <param name="constantValue">Valor de la condición de filtrado</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue)
    {
      // Looks for the next row within the rows whose constantKey equals constantValue.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 1", table, idField, QuoteLiteral(idValue), constantKey, QuoteLiteral(constantValue));
      NSSQLite next = new NSSQLite(m_dbSettings);
      next.Query( Signature );
      if (!next.HasRows && !next.HasErrors)
      {
        // Wraps to the first row of the same constantKey group.
        Signature = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 1", table, constantKey, QuoteLiteral(constantValue), idField);
        next.Query(Signature);
      }
      return next;

    }

    /// <summary>
    /// Siguiente. Clase que recupera el registro siguiente al que se pasa por identificador
    /// filtrado por tipo
    /// </summary>
    /// <param name="Table">Nombre de la tabla a la que pertence el registro</param>
    /// <param name="IdField">Nombre del campo que contiene el identificador</param>
    /// <param name="IdValue">Identificativo del registro al que se quiere obtener su siguiente</param>
    /// <param name="IdType">Tipo del registro actual</param>
    /// <returns>Registro obtenido</returns>
    public override TELVORIA NextReport(string table, string idField, string idValue, string idType)
    {
      // Moves to the next record with the same Tipo value as idType.
      string Signature = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 1", table, idField, QuoteLiteral(idValue), QuoteLiteral(idType));
      NSSQLite next = new NSSQLite(m_dbSettings);
      next.Query( Signature );
      if (!next.HasRows && !next.HasErrors)
      {
        Signature = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 1", table, QuoteLiteral(idType), idField);
        next.Query(Signature);
      }
      return next;
    }

    /// <summary>
    /// Salvar Nueva cara del Usuario. No soportado en SQLite
    /// </summary>
    /// <param name="table">Nombre de la tabla a donde se dirige el registro</param>
    /// <param name="fields">Nombres de los campos de los que se facilitan datos</param>
    /// <param name="data">Datos de los campos</param>
    /// <param name="photo">fichero a asignar a la cara</param>
    /// <returns>Siempre false</returns>
    public override bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
    {
      // No face data is written; callers always get false and Err is not changed.
      return false;
    }


    /// <summary>
    /// Modificar Cara del Usuario. No soportado en SQLite
    /// </summary>
    /// <param name="table">Nombre de la tabla a donde se dirige el registro</param>
    /// <param name="field">Nombre del campo que contiene la cara</param>
    /// <param name="condition">Condición del registro que modificar</param>
    /// <param name="image">Imagen a asignar a la cara</param>
    /// <returns>Siempre false</returns>
    public override bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
    {
      // Always false with no database access.
      return false;
    }

    /// <summary>
    /// Modificar Foto. No soportado en SQLite
    /// </summary>
    /// <param name="image">Imagen a guardar en la Base de Datos</param>
    /// <param name="table">Nombre de la tabla que contien el campo imagen</param>
    /// <param name="field">Nombre del campo que contiene la imagen</param>
    /// <param name="condition">Condición del registro que modificar</param>
    /// <returns>Siempre false</returns>
    public override bool PictureBoxToBD(Image image, string table, string field, string condition)
    {
      // Always false with no database access.
      return false;
    }

    /// <summary>
    /// Consulta. Realiza una consulta de la Base de Datos
    /// </summary>
    /// <param name="Query">Consulta a realizar en la Base de Datos</param>
    protected override void ExecuteQuery(string query, bool useTransaction)
    {
      // Every "[c]" in the query becomes the company id captured in the constructor, for example
      // "SELECT * FROM T[c]" with company 01 becomes "SELECT * FROM T01".
      query = query.Replace("[c]", m_companyId);
      try
      {

          // Without a transaction, each query gets its own connection, and the reader is
          // responsible for closing it.
          if (!useTransaction)
          {
            m_cnn = new SQLiteConnection(connectionString);
            var cmd = new SQLiteCommand(query, (SQLiteConnection)m_cnn);
            try
            {
              m_cnn.Open();
              // CloseConnection ties the connection's lifetime to m_dr: closing the reader closes
              // this connection, so the reader must be closed once the rows have been read.
              m_dr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            }
            catch
            {
              // If opening or executing fails, no reader owns the connection, so it is disposed
              // here before the exception is rethrown to the outer handlers that record it.
              m_cnn.Dispose();
              throw;
            }
            // Disposing the command does not end the reader, which keeps the connection open until
            // the reader is closed.
            cmd.Dispose();
          }
          else
          {
            // The first transactional call opens the shared transaction connection; later calls
            // reuse it until it is ended elsewhere.
            if (!IsTransactionOpen())
            {
              m_transactionCnn = new SQLiteConnection(connectionString);

              m_transactionCnn.Open();

              // The transaction is always begun at ReadCommitted here, whatever
              // TransactionIsolationLevel holds.
              m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
            }

            var cmd = new SQLiteCommand(query, (SQLiteConnection)m_transactionCnn, (SQLiteTransaction)m_transaction);
            // Inside a transaction the reader is opened without CloseConnection, so closing it
            // leaves the transaction connection open for the next statement.
            m_dr = cmd.ExecuteReader();
          }

          // Reached only when the reader was obtained, so HasErrors reflects the outcome of the
          // latest query on this instance.
          HasErrors = false;

      }
      catch (SQLiteException ex)
      {
        DBException = ex;
        Err.Code = ex.ErrorCode.ToString();
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, ex.Message, Convert.ToChar(13));
        HasErrors = true;
      }
      catch (InvalidOperationException ex)
      {

        // Here Err.Code is "-1" and DBException keeps its previous value, since only SQLite errors
        // are stored there.
        Err.Code = "-1";
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, ex.Message, Convert.ToChar(13));
        HasErrors = true;
      }

    }

    /// <summary>
    /// Ejecuta una sentencia dentro de una transacción.
    /// No retorna ningún dato
    /// </summary>
    /// <param name="query">Sentencia a ejecutar</param>
    /// <returns>TRUE - Ejecución sin errores</returns>
    public override bool TransactionalNonQuery(string query)
    {
      // Applies the same "[c]" company substitution as ExecuteQuery before running the statement.
      query = query.Replace("[c]", m_companyId);
      try
      {
        // Shares the lazily opened connection and transaction with ExecuteQuery and
        // TransactionScalar, so statements from all three are part of one transaction. Nothing
        // here commits or rolls it back.
        if (!IsTransactionOpen())
        {
          m_transactionCnn = new SQLiteConnection(connectionString);

          m_transactionCnn.Open();

          m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        using (var cmd = new SQLiteCommand(query, (SQLiteConnection)m_transactionCnn))
        {
          // Enlists the command in the open transaction; the command is disposed at the end of the
          // using block, but the connection and transaction stay open.
          cmd.Transaction = (SQLiteTransaction)m_transaction;
          cmd.ExecuteNonQuery();

          HasErrors = false;
        }

      }
      catch (SQLiteException ex)
      {
        DBException = ex;
        Err.Code = ex.ErrorCode.ToString();
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, ex.Message, Convert.ToChar(13));
        HasErrors = true;
      }
      catch (InvalidOperationException ex)
      {
        Err.Code = "-1";
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite error: {2}{1}", query, ex.Message, Convert.ToChar(13));
        HasErrors = true;
      }

      // True only when the statement ran without a caught error; the failure details are in Err.
      return !HasErrors;
    }

    /// <summary>
    /// Ejecuta una sentencia y devuelve su valor principal en una transacción
    /// </summary>
    /// <param name="Query">Sentencia a ejecutar</param>
    /// <returns>Valor dela sentencia</returns>
    public override long TransactionScalar(string query)
    {
      query = query.Replace("[c]", m_companyId);
      // Returns -1 after a caught error, 0 for a NULL result, and otherwise the value converted to
      // a long.
      long scalar = -1;
      try
      {
        // Joins the shared transaction, opening the connection and beginning it at ReadCommitted
        // if this is the first transactional call.
        if (!IsTransactionOpen())
        {
          m_transactionCnn = new SQLiteConnection(connectionString);

          m_transactionCnn.Open();

          m_transaction = m_transactionCnn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        object auxData;

        // Unlike ExecuteQuery, the scalar is read inside a using block, so the command is disposed
        // before the value is converted.
        using (SQLiteCommand c = new SQLiteCommand(query, (SQLiteConnection)m_transactionCnn, (SQLiteTransaction)m_transaction))
        {
          auxData = c.ExecuteScalar();
        }

        // A NULL result gives 0, and an empty result set, which ExecuteScalar returns as null,
        // also converts to 0.
        if (auxData == DBNull.Value)
          scalar = 0;
        else
          scalar = Convert.ToInt64(auxData);


      }
      catch (SQLiteException ex)
      {
        DBException = ex;
        Err.Code = ex.ErrorCode.ToString();
        Err.Description = string.Format("Query: {2}{0}\r\nSQLite Error: {2}{1}", query, ex.Message, Convert.ToChar(13));
      }
      catch (InvalidOperationException ex)
      {
        Err.Code = "-1";
        // This branch formats the description as the query, a carriage return and the message,
        // without the "Query:" prefix used in the other handlers, and HasErrors is not changed by
        // either handler.
        Err.Description = query + "\r" + ex.Message;
      }

      return scalar;
    }

    /// <summary>
    /// Modificar Fotografía en transacción. No soportado en SQLite
    /// </summary>
    /// <param name="image">Imagen a guardar en la Base de Datos</param>
    /// <param name="table">Nombre del campo que recivira la imagen</param>
    /// <param name="condition">Condición para salvar la imagen en la BD</param>
    /// <returns>Siempre false</returns>
    public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
    {
      return false;
    }

    /// <summary>
    /// Recupera el nombre de un campo en la consulta
    /// </summary>
    /// <param name="i">Número del campo</param>
    /// <returns>Nombre del campo</returns>
    public override string GetFieldName(int i)
    {
      // Reads the column name from the reader left by the latest query; it requires that a query
      // has run and that its reader is still open.
      return m_dr.GetName(i);
    }
    
    /// <summary>
    /// Recupera el número total de campos 
    /// </summary>
    public override int FieldCount
    {
      get 
      {
        // Returns 0 when no query has produced a reader, instead of throwing.
        if (m_dr != null)
          return m_dr.FieldCount;
        else
          return 0;
      }
    }

    /// <summary>
    /// Indica si existen datos en la consulta
    /// </summary>
    public override bool HasRows
    {
      // False both when no query has run and when the latest query returned no rows; the Previous
      // and Next wrap-around checks rely on this.
      get { return m_dr != null && m_dr.HasRows; }
    }

    /// <summary>
    /// Permite obtener un campo de tipo Long de un registro
    /// </summary>
    /// <param name="column">Nombre del campo</param>
    public override long GetLong(string column)
    {
      return GetLong(column, 0);
    }

    /// <summary>
    /// Permite obtener un campo de tipo Long de un registro determinando un valor por defecto si este fuese nulo
    /// </summary>
    /// <param name="Column">Nombre del campo</param>
    /// <param name="Default">Valor por defecto</param>
    public override long GetLong(string Column, long Default)
    {
      // Reads from the reader's current row, so the reader must already be positioned on a row. A
      // NULL column gives the supplied default, and GetLong(column) uses 0 as the default.
      if (m_dr[Column] == DBNull.Value)
        return Default;
      else
        return Convert.ToInt64(m_dr[Column]);
    }

    /// <summary>
    /// Square brackets are the column quoting used by this connector, matching the [column] form
    /// that the Save overloads build.
    /// </summary>
    protected override string OpenColumnDelimiter
    {
      get { return "["; }
    }

    protected override string CloseColumnDelimiter
    {
      get { return "]"; }
    }

    /// <summary>
    /// Comprueba en transacción si existe una tabla en la Base de Datos
    /// </summary>
    /// <returns>TRUE - La tabla existe</returns>
    public override bool TransactionTableExists(string tableName)
    {
      // Counts sqlite_master entries of type table with exactly this name, quotes doubled. Because
      // it runs through TransactionScalar, it opens the shared transaction if none is open, and an
      // error result of -1 reads as false.
      return TransactionScalar(String.Format("SELECT count(name) FROM sqlite_master WHERE type='table' AND name='{0}'", tableName?.Replace("'", "''"))) > 0;
    }

    public override bool DatabaseExists(string name)
    {
      // For SQLite the name is a file path, so a database exists exactly when its file exists; no
      // connection is opened.
      return File.Exists(name);
    }


    /// <summary>
    /// Permite obtener los tipos de separadores de Miles y Decimales del servidor de BD
    /// </summary>
    /// <param name="decimalSeparator">Separador de decimales</param>
    /// <param name="thousandSeparator">Seperador de miles</param>
    /// <returns>Indica si pudo obtenerse la configuración del servidor de BD</returns>
    public override bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
    {
      // Fixed values with no database access, so the call always reports success.
      decimalSeparator = ".";
      thousandSeparator = ",";
      return true;
    }

    /// <summary>
    /// Permite leer y Asignar la cadena de Conexión a la Base de Datos
    /// </summary>
    public static string ConnectionString
    {
      get {
        return connectionString;
      }
      set
      { 
        // Changes the connection string used by every instance until the next NSSQLite constructor
        // overwrites it from its own settings.
        connectionString = value;
      }
    }

    public override bool ExecuteProcedure( string procedureName , KeyValuePair<string , object>[] parameters )
    {
      // Stored procedures are not available on this connector; any call throws.
      throw new NotSupportedException();
    }


    #endregion

  }
}
