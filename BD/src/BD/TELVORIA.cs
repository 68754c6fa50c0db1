/*
 * Serves as the engine-neutral base for database access objects. Subclasses supply connections,
 * statement execution and engine-specific SQL, while this class builds INSERT, UPDATE and DELETE
 * text, runs existence checks and reads typed values from the current reader. Reads follow a fixed
 * order: Query closes any previous reader and calls ExecuteQuery, then Read moves through rows,
 * the Get and SafeGet accessors read m_dr, and CloseReader releases it. Writes go either through
 * NonQuery or through the Transaction methods, which share m_transaction and m_transactionCnn
 * until CommitTransaction or RollbackTransaction closes them. Failures are recorded in Err,
 * HasErrors and DBException, and many methods return a flag instead of throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using System.Drawing;
using System.Collections;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Npgsql;
using MySql.Data.MySqlClient;
using System.Net.Sockets;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using ExtensionMethods.Clases;

namespace BD
{
    public abstract class TELVORIA:IEquatable<TELVORIA>,IDisposable
    {
        #region Propiedades
        /// <summary>
        /// Largest number of rows put into one multi-row INSERT by SaveWithOptions and
        /// TransactionSaveWithOptions; bigger inputs are split into several statements of at most
        /// this many row tuples.
        /// </summary>
        private const Int32 ValuesSetBatch = 20000;
        /// <summary>
        /// Selects the branch in TransactionTableExists and GetNumericSeparators; any server type
        /// not listed in those switches falls through to their defaults.
        /// </summary>
        public ServerType CurrentServer;
        private bool m_hasErrors = false;
        public abstract bool HasRows { get; }
        public abstract int FieldCount { get; }
        /// <summary>
        /// Never assigned in this class, yet CommitTransaction, RollbackTransaction, GetFoto and
        /// SetDatabaseException write to it, so it must be set before any of those paths runs.
        /// </summary>
        public ExtendedError Err;
        public string DefaultKey = "Codigo";
        /// <summary>
        /// Text that replaces every "[c]" placeholder in table names passed to the save, delete and
        /// table-exists methods. It is separate from CompanyId, which reads m_dbSettings.
        /// </summary>
        internal string m_companyId;
        /// <summary>
        /// The single active reader shared by Query, Read, CloseReader and every accessor; only one
        /// result set can be open at a time because each new Query closes it first.
        /// </summary>
        public DbDataReader m_dr;
        /// <summary>
        /// Connection used outside transactions; CloseConnection disposes it and sets it back to
        /// null.
        /// </summary>
        protected IDbConnection m_cnn;
        protected IDbTransaction m_transaction;
        /// <summary>
        /// Separate connection owned by the transaction; CloseTransaction closes and disposes it
        /// after disposing m_transaction.
        /// </summary>
        protected IDbConnection m_transactionCnn;
        protected DbSettings m_dbSettings;
        /// <summary>
        /// Default isolation level, exposed and changed through TransactionIsolationLevel.
        /// </summary>
        protected IsolationLevel m_transactionIsolationLevel = IsolationLevel.RepeatableRead;
        private DbException m_dbException;
        private bool m_isDisposed = false;
        protected string m_caller;
        #region Indica que los comandos para SQL Server y PostgreSQL usaran Prepare opción para optimizar el rendimiento de BD 

        public bool PrepareQuery { get; protected set; } = false;
        public bool EnablePool { get; protected set; } = false;

        #endregion
        #endregion

        #region Abstract Properties

        /// <summary>
        /// Quote characters placed around column names. Columns are joined with
        /// CloseColumnDelimiter + "," + OpenColumnDelimiter and wrapped once, so with [ and ] the
        /// columns A and B become [A],[B].
        /// </summary>
        protected abstract string OpenColumnDelimiter { get; }
        protected abstract string CloseColumnDelimiter { get; }

        #endregion

        /* Declaración de interacciones abstractas  con la BD, lista de métodos a implementar por cada subclase de TELVORIA para
		 gestionar la interacción de la aplicación con la base de datos en cada uno de los formatos y/o motores soportados*/

        #region Abstract Methods

        public abstract bool NonQuery(string query, int timeout = 30);
        /// <summary>
        /// Base version runs nothing and always reports success with zero rows; only an override
        /// executes the query.
        /// </summary>
        public virtual (bool Ok,int RowsAffected) NonQueryRes(string query, int timeout=30) { return (true,0); }
        public abstract bool TestConnection();
        public abstract bool CreateDatabase(string databaseName);
        public abstract Int64 Scalar(string query);

        /// <summary>
        /// Ejecuta un SAVE a la base de datos, para ello usa el comando NonQuery
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columns"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public abstract bool Save(string table, string[] columns, string[] values);

        /// <summary>
        /// Ejecuta un UPDATS
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columns"></param>
        /// <param name="values"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract bool Save(string table, string[] columns, string[] values, string key);
        public abstract bool Delete(string table);
        public abstract bool Delete(string table, string condition);
        public abstract TELVORIA Previous(string table, string id);
        public abstract TELVORIA Previous(string table, string idField, string idValue);
        public abstract TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue);
        public abstract TELVORIA PreviousReport(string table, string idField, string idValue, string idType);
        public abstract TELVORIA Next(string table, string id);
        public abstract TELVORIA Next(string table, string idField, string idValue);
        public abstract TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue);
        public abstract TELVORIA NextReport(string table, string idField, string idValue, string idType);
        public abstract bool DatabaseExists(string name);
        public abstract bool PictureBoxToBD(Image image, string table, string field, string condition);
        public abstract bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo);
        public abstract string GetFieldName(int i);

        #endregion

        /// <summary>
        /// Bulk insert with no trailing options; the null insertOptions goes to SaveWithOptions.
        /// </summary>
        public virtual bool Save(string table,string[] columns, IEnumerable<string[]> valuesCollection, Int32? commandTimeout=null)
        {
            return this.SaveWithOptions(table, columns, valuesCollection, null, commandTimeout);
        }

        /// <summary>
        /// Builds one escaped value tuple per row, then sends them in groups from Batch sized by
        /// ValuesSetBatch. Each group becomes one multi-row INSERT run through NonQuery. For
        /// example, 45,000 rows go out as statements of 20,000, 20,000 and 5,000 rows. Every row
        /// must have as many values as there are columns, because nothing checks this.
        /// </summary>
        public virtual bool SaveWithOptions(string table,string[] columns,IEnumerable<String[]> valuesCollection, String insertOptions, Int32? commandTimeout=null)
        {
            var valuesList = valuesCollection.ToList();
            // Empty input sends no statement and counts as success.
            if(valuesList.Count==0)
            {
                return true;
            }

            List<string> valuesStrings = new List<string>();

            for (int i=0;i<valuesList.Count;i++)
            {
                var iVal = valuesList[i];
                // SanitizeValue doubles quotes and backslashes; a null value comes back null, and
                // string.Join writes it as nothing, so it is stored as an empty string literal.
                string strVals = string.Join("', '", iVal.Select(SanitizeValue));
                // Ejemplo valoresString: ('var1','var2','var3')
                valuesStrings.Add("'" + strVals + "'");
            }

            string cleanTable = table.Replace("[c]", this.m_companyId);
            string columnsClean = string.Join(CloseColumnDelimiter + "," + OpenColumnDelimiter, columns);
            bool allOk = true;

            String strQry;
            // Statements already sent are not undone here when a later group fails; the loop just
            // stops.
            foreach(var vals in valuesStrings.Batch(ValuesSetBatch))
            {
                if(allOk==false)
                {
                    break;
                }

                var values = string.Join(",", vals.Select(val => $"({val})"));
                // The result looks like INSERT INTO T ([A],[B]) VALUES ('a', 'b'),('c', 'd'),
                // followed by whatever IfNullAndQuoted produces from insertOptions.
                strQry=$"INSERT INTO {cleanTable} ({OpenColumnDelimiter + columnsClean + CloseColumnDelimiter}) VALUES {values}" + insertOptions.IfNullAndQuoted(" ");
                // Uses the NonQuery default timeout of 30 unless a timeout was given.
                allOk = commandTimeout != null ? NonQuery(strQry, commandTimeout.Value) : NonQuery(strQry);
            }

            return allOk;
        }
        /// <summary>
        /// Ejecuta una query, usando la transacción manejada por la clase. (SIN OFFSET NI FETCH FIRST)
        /// </summary>
        /// <param name="query">Query a ejecutar</param>
        public void Query(string query) => Query(query, null, null);
        /// <summary>
        /// Ejecuta una query, usando la transacción manejada por la clase. (SIN OFFSET NI FETCH FIRST)
        /// </summary>
        /// <param name="query">Query a ejecutar</param>
        public void Query(string query, int? offSet, int? fetchFirst, bool useTransaction = false)
        {
            // Zero or negative offSet and fetchFirst are ignored by ApplyOffSetFetchCriteria.
            QueryInternal(query, useTransaction, offSet: offSet, fetchFisrt: fetchFirst);
        }

        /// <summary>
        /// Ejecuta una query, según el valor del parámetro useTransaction,
        /// si useTransaction = True, la query será ejecutada dentro de una transacción.
        /// De lo contrario, la query será ejecutada usando la transacción manejada por la clase. (SIN OFFSET NI FETCH FIRST)
        /// </summary>
        /// <param name="query">Query a ejecutar</param>
        /// <param name="useTransaction">Indica si se debe ejecutar la consulta en una transacción</param>
        private void QueryInternal(string query, bool useTransaction, int? offSet, int? fetchFisrt)
        {
            // Paging clauses are appended before the reader is replaced, so the executed text
            // already includes them.
            ApplyOffSetFetchCriteria(ref query, offSet, fetchFisrt);

            // The previous reader must be closed before ExecuteQuery runs; otherwise the old m_dr
            // would be overwritten while still open.
            CloseReader();

            ExecuteQuery(query, useTransaction);
        }

        /// <summary>
        /// Ejecuta una query, según el valor del parámetro useTransaction,
        /// si useTransaction = True, la query será ejecutada dentro de una transacción.
        /// De lo contrario, la query será ejecutada usando la transacción manejada por la clase. (SIN OFFSET NI FETCH FIRST)
        /// </summary>
        /// <param name="query">Query a ejecutar</param>
        /// <param name="useTransaction">Indica si se debe ejecutar la consulta en una transacción</param>
        public void Query(string query, bool useTransaction)
        {
            // No paging is applied on this path.
            QueryInternal(query, useTransaction,null,null);
        }

        /// <summary>
        /// Implementations run the query on the normal or transactional connection and leave the
        /// results where the accessors read them, through m_dr.
        /// </summary>
        protected abstract void ExecuteQuery(string query, bool useTransaction);

        /// <summary>
        /// Cierra la conexión inicializada por la instancia.
        /// </summary>
        /// <param name="ckeckOpenState">Indica si se realiza una verificación de la conexión abierta para solo cerrarla en caso de que lo esté.</param>
        public virtual void CloseConnection(bool ckeckOpenState)
        {
            // Any existing connection is closed. An open connection always qualifies, so
            // ckeckOpenState does not change the outcome.
            var closeConn = m_cnn != null;
            if (ckeckOpenState && IsOpen())
                closeConn = true;

            if (closeConn)
                CloseConnection();
        }

        /// <summary>
        /// Cierra la conexión de la instancia. Resuelve el objeto asociado.
        /// </summary>
        protected virtual void CloseConnection()
        {
            // Precondition: m_cnn is not null, because both Close and Dispose are called on it.
            try
            {
                m_cnn.Close();
            }
            catch (ObjectDisposedException) { }
            finally
            {
                m_cnn.Dispose();
                m_cnn = null;
            }
        }

        /// <summary>
        ///  Valida si la conexión de la instancia actual está abierta.
        /// </summary>
        /// <returns>Retorna si la conexión de la instancia actual está abierta.</returns>
        protected virtual bool IsOpen()
        {
            // A null connection counts as closed.
            if (m_cnn != null && m_cnn.State == ConnectionState.Open) return true;
            return false;
        }

        /// <summary>
        ///  Valida si la conexión de la transacción de la instancia actual está abierta.
        /// </summary>
        /// <returns>Retorna si la conexión de la transacción de la instancia actual está abierta.</returns>
        protected virtual bool IsTransactionalConnectionOpen()
        {
            // Same test as IsTransactionOpen; both check only the transaction's connection, not
            // m_transaction.
            if (m_transactionCnn != null && m_transactionCnn.State == ConnectionState.Open) return true;
            return false;
        }

        #region Abstract Transacction Methods

        /// <summary>
        /// Ejecuta una query dentro de una transacción
        /// </summary>
        /// <param name="query">Query a ejecutar</param>
        /// <returns>Indica si la operación se ejecutó correctamente o NO</returns>
        public abstract bool TransactionalNonQuery(string query);

        /// <summary>
        /// Ejecuta una query que retorna un valor numerico, dentro de una transacción.
        /// </summary>
        /// <param name="query">Query que será ejecutada</param>
        /// <returns></returns>
        public abstract Int64 TransactionScalar(string query);

        /// <summary>
        /// Ejecuta una transacción y guarda la imagen en el campo que corresponda.
        /// </summary>
        /// <param name="image">Imagen que se almacenará</param>
        /// <param name="table">Tabla donde se va a almacenar</param>
        /// <param name="field">Campo donde se va a almacenar</param>
        /// <param name="condition">Condición que se va a realizar sobre la tabla para encontrar el registro correcto.</param>
        /// <returns>Indica si la operación se ejecutó correctamente o NO</returns>
        public abstract bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition);

        #endregion

        #region Transaction Methods

        /// <summary>
        /// Inserta un registro dentro de la transacción.
        /// </summary>
        public virtual bool TransactionSave(string table, string[] columns, string[] values)
        {
            // Passes a null insertOptions, so nothing is appended beyond what IfNullAndQuoted
            // returns for null.
            return TransactionSaveWithOptions(table, columns, values, null);
        }

        /// <summary>
        /// Inserta un registro dentro de la transacción, agregando las opciones indicadas al final de la sentencia.
        /// </summary>
        public virtual bool TransactionSaveWithOptions(string table, string[] columns, string[] values, string insertOptions)
        {
            // Values are replaced in place with their escaped form, so the caller's array changes,
            // and passing the same array again escapes it twice: O'B becomes O''B, then O''''B.
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = SanitizeValue(values[i]);
            }

            string cleanTable = table.Replace("[c]", m_companyId);
            string columnsClean = string.Join(CloseColumnDelimiter + "," + OpenColumnDelimiter, columns);
            string valuesClean = string.Join("', '", values);
            // Produces one row, such as INSERT INTO T ([A],[B]) VALUES ('x', 'y'), run on the
            // transaction through TransactionalNonQuery.
            string strQry = $"INSERT INTO {cleanTable} ({OpenColumnDelimiter + columnsClean + CloseColumnDelimiter}) VALUES ('{valuesClean}')" + insertOptions.IfNullAndQuoted(" ");
            return TransactionalNonQuery(strQry);
        }

        /// <summary>
        /// Inserta varios registros dentro de la transacción.
        /// </summary>
        public virtual bool TransactionSave(string table, string[] columns, IEnumerable<string[]> valuesCollection)
        {
            // Forwards with null insertOptions to the batched transactional insert.
            return TransactionSaveWithOptions(table, columns, valuesCollection, null);
        }

        /// <summary>
        /// Inserta varios registros dentro de la transacción por lotes, agregando las opciones indicadas al final de cada sentencia.
        /// </summary>
        public virtual bool TransactionSaveWithOptions(string table, string[] columns, IEnumerable<string[]> valuesCollection, string insertOptions)
        {
            var rows = valuesCollection.ToList();
            // An empty collection sends nothing and returns true.
            if (rows.Count == 0)
            {
                return true;
            }

            List<string> rowStrings = new List<string>();
            for (int i = 0; i < rows.Count; i++)
            {
                string joined = string.Join("', '", rows[i].Select(SanitizeValue));
                rowStrings.Add("'" + joined + "'");
            }

            string cleanTable = table.Replace("[c]", m_companyId);
            string columnsClean = string.Join(CloseColumnDelimiter + "," + OpenColumnDelimiter, columns);
            bool allOk = true;

            // Groups come from Batch with ValuesSetBatch, so at most 20,000 row tuples go into
            // each INSERT.
            foreach (var batch in rowStrings.Batch(ValuesSetBatch))
            {
                if (!allOk)
                {
                    break;
                }

                var tuples = string.Join(",", batch.Select(row => $"({row})"));
                string strQry = $"INSERT INTO {cleanTable} ({OpenColumnDelimiter + columnsClean + CloseColumnDelimiter}) VALUES {tuples}" + insertOptions.IfNullAndQuoted(" ");
                allOk = TransactionalNonQuery(strQry);
            }

            return allOk;
        }

        /// <summary>
        /// Actualiza registros dentro de la transacción.
        /// </summary>
        public virtual bool TransactionSave(string table, string[] columns, string[] values, string key)
        {
            // Forwards with null updateOptions.
            return TransactionSaveWithOptions(table, columns, values, key, null);
        }

        /// <summary>
        /// Actualiza registros dentro de la transacción, agregando las opciones indicadas al final de la sentencia.
        /// </summary>
        public virtual bool TransactionSaveWithOptions(string table, string[] columns, string[] values, string key, string updateOptions)
        {
            string strQry;
            string cleanTable = table.Replace("[c]", m_companyId);
            string[] assignments = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                assignments[i] = OpenColumnDelimiter + columns[i] + CloseColumnDelimiter + " = '" + SanitizeValue(values[i]) + "'";
            }

            // An empty key leaves out the WHERE clause, so the UPDATE changes every row of the
            // table.
            if (key == string.Empty)
            {
                strQry = "UPDATE " + cleanTable + " SET " + string.Join(", ", assignments);
            }
            else
            {
                // key is inserted as raw SQL after WHERE, for example Codigo = '5'.
                strQry = "UPDATE " + cleanTable + " SET " + string.Join(", ", assignments) + " WHERE " + key;
            }

            strQry += updateOptions.IfNullAndQuoted(" ");
            return TransactionalNonQuery(strQry);
        }

        /// <summary>
        /// Libera la transacción y cierra su conexión.
        /// </summary>
        public virtual void CloseTransaction()
        {
            // The transaction is disposed before its connection is closed. Any exception from
            // Dispose is swallowed, and the field is cleared either way.
            if (m_transaction != null)
            {
                try
                {
                    m_transaction.Dispose();
                }
                catch (Exception) { }
                finally
                {
                    m_transaction = null;
                }
            }

            // Close and Dispose here are not guarded, so an exception from them reaches the
            // caller.
            if (m_transactionCnn != null)
            {
                m_transactionCnn.Close();
                m_transactionCnn.Dispose();
                m_transactionCnn = null;
            }
        }

        /// <summary>
        /// Confirma la transacción actual y la cierra.
        /// </summary>
        /// <returns>Indica si la operación se ejecutó correctamente o NO</returns>
        public virtual bool CommitTransaction()
        {
            // Returns true even when there was no transaction to commit. CloseTransaction runs
            // again in finally, which is harmless because it first checks for null fields.
            try
            {
                if (MustCommitTransaction())
                {
                    m_transaction.Commit();
                    CloseTransaction();
                }
                return true;
            }
            catch (InvalidOperationException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        /// <summary>
        /// Overridable test that decides whether Commit is called; the base version only requires a
        /// transaction object.
        /// </summary>
        protected virtual bool MustCommitTransaction()
        {
            return m_transaction != null;
        }

        /// <summary>
        /// Revierte la transacción actual y la cierra.
        /// </summary>
        /// <returns>Indica si la operación se ejecutó correctamente o NO</returns>
        public virtual bool RollbackTransaction()
        {
            try
            {
                // Rollback is attempted only while the transaction's connection is open. Whatever
                // happens, finally disposes the transaction and its connection.
                if (IsTransactionOpen())
                {
                    m_transaction.Rollback();
                }
                return true;
            }
            catch (InvalidOperationException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                Err.Description = ex.Message;
                return false;
            }
            finally
            {
                CloseTransaction();
            }
        }

        protected virtual bool IsTransactionOpen()
        {
            if (m_transactionCnn != null && m_transactionCnn.State == ConnectionState.Open) return true;
            return false;
        }

        /// <summary>
        /// Without a condition every row of the table is deleted inside the transaction.
        /// </summary>
        public virtual bool TransactionDelete(string table)
        {
            string strQry = "DELETE FROM " + table.Replace("[c]", m_companyId);
            return TransactionalNonQuery(strQry);
        }

        public virtual bool TransactionDelete(string table, string condition)
        {
            // condition is used as raw SQL after WHERE.
            string strQry = "DELETE FROM " + table.Replace("[c]", m_companyId) + " WHERE " + condition;
            return TransactionalNonQuery(strQry);
        }

        #endregion

        /// <summary>
        /// Guarda una imagen en la base de datos en la ubicación correspondiente usando formato Base64.
        /// </summary>
        /// <param name="base64Image">Imagen a almacenar</param>
        /// <param name="table">Tabla donde se va a almacenar</param>
        /// <param name="field">Campo donde se va a almacenar</param>
        /// <param name="condition">Condición que se va a realizar sobre la tabla para encontrar el registro correcto.</param>
        /// <returns>Indica si la operación se ejecutó correctamente o NO</returns>
        public virtual bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition) => true;

        /// <summary>
        /// Ejecuta un Procedimiento almacenado
        /// </summary>
        /// <param name="procedureName">Nombre del procedimiento almacenado</param>
        /// <param name="parameters">Lista de parametros</param>
        /// <returns>Indica si el procedimiento se ejecuto sin errores o no</returns>
        public abstract bool ExecuteProcedure(string procedureName, KeyValuePair<string, object>[] parameters);

        /// <summary>
        /// Ejecuta una Consulta sobre la base de datos para comprobar si existe determinado campo en una tabla en especifico.
        /// </summary>
        /// <param name="table">Tabla sobre la que se realizará la búsqueda.</param>
        /// <param name="field">El campo que se buscará.</param>
        /// <returns>Retorna True en caso de que exista el campo, de lo contrario retorna False</returns>
        public virtual FieldExists TransactionFieldExits(string table, string field)
        {
            Query(GetFieldExistQuery(table, field));

            if (HasErrors)
            {
                CloseReader();
                return FieldExists.Error;
            }
            // HasRows is read while the reader from the query is still open, just before it is
            // closed.
            var result = (int)(HasRows ? FieldExists.Exist : FieldExists.NotExist);
            CloseReader();
            return (FieldExists)result;
        }

        /// <summary>
        /// Compares table and column names case-insensitively through UPPER and doubles single
        /// quotes in both. The text is left unchanged when a name is null.
        /// </summary>
        protected virtual string GetFieldExistQuery(string table, string field)
        {
            return "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE UPPER(TABLE_NAME) = UPPER('" + table?.Replace("'", "''") + "') AND UPPER(COLUMN_NAME) = UPPER('" + field?.Replace("'", "''") + "')";
        }

        /// <summary>
        /// Ejecuta una Consulta sobre la base de datos para comprobar si existe determinada tabla en especifico.
        /// </summary>
        /// <param name="tableName">Tabla sobre la que se realizará la búsqueda.</param>        
        /// <returns>Retorna True en caso de que exista el campo, de lo contrario retorna False</returns>
        public virtual bool TransactionTableExists(string tableName)
        {
            // Server types without a case keep the initial true, so PostgreSQL and any other
            // unlisted engine report every table as existing here.
            var exists = true;
            // "[c]" is replaced before quoting, so ORDERS[c] with company 01 is looked up as
            // ORDERS01.
            tableName = tableName.Replace("[c]", m_companyId);
            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    // The count form returns 0 or more, and only a positive count means the table
                    // exists.
                    exists = TransactionScalar("SELECT count(name) FROM sysobjects WHERE xtype = 'U' AND name='" + tableName.Replace("'", "''") + "'") > 0;
                    break;
                case ServerType.MySql:
                    // MySQL is checked through the rows of SHOW TABLES LIKE on the transaction; a
                    // name containing _ or % acts as a LIKE wildcard.
                    Query("SHOW TABLES LIKE '" + tableName.Replace("'", "''") + "'",true);
                    exists = HasRows;
                    CloseReader();
                    break;
                case ServerType.Access:
                    // Access has no catalog query here, so the table counts as present when
                    // selecting from it leaves HasErrors false.
                    Query("SELECT TOP 1 * FROM " + tableName,true);
                    exists = !HasErrors;
                    CloseReader();
                    break;
                case ServerType.Oracle:
                    exists = TransactionScalar("SELECT COUNT(*) FROM ALL_TABLES WHERE TABLE_NAME = '" + tableName.Replace("'", "''") + "'") > 0;
                    break;
                case ServerType.SQLite:
                    exists = TransactionScalar("SELECT count(name) FROM sqlite_master WHERE type='table' AND name='" + tableName.Replace("'", "''") + "'") > 0;
                    break;
            }

            return exists;
        }

        /// <summary>
        /// A call with only a table name binds to the one-parameter virtual overload above, because
        /// C# prefers the candidate that needs no default argument; this version is reached only
        /// when like is passed explicitly.
        /// </summary>
        public bool TransactionTableExists(string tableName, bool like = false)
        {
            var exists = true;
            // With like set, the test becomes a prefix match: ORD compares as UPPER(name) LIKE
            // UPPER('ORD%').
            var connectionLike = like ? "LIKE " : "=";
            var tableNameLike = like ? "%" : string.Empty;
            tableName = tableName.Replace("[c]", m_companyId);
            var escapedTableName = tableName.Replace("'", "''");

            string query;
            // Only SQL Server, SQLite and PostgreSQL are checked; every other server type returns
            // true.
            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    query = "SELECT COUNT(name) FROM SYSOBJECTS WHERE XTYPE = 'U' AND UPPER(name) " + connectionLike + " UPPER('" + escapedTableName + tableNameLike + "')";
                    exists = TransactionScalar(query) > 0;
                    break;
                case ServerType.SQLite:
                    query = "SELECT COUNT(*) FROM SQLITE_MASTER WHERE type='table' AND UPPER(name) " + connectionLike + " UPPER('" + escapedTableName + tableNameLike + "')";
                    exists = TransactionScalar(query) > 0;
                    break;
                case ServerType.PostgreSQL:
                    query = "SELECT COUNT(table_name) FROM INFORMATION_SCHEMA.TABLES WHERE UPPER(table_name) " + connectionLike + " UPPER('" + escapedTableName + tableNameLike + "')";
                    exists = TransactionScalar(query) > 0;
                    break;
            }
            return exists;
        }

        /// <summary>
        /// Ejecuta una consulta para compronar si existe una constraint
        /// </summary>
        /// <param name="companyId">Id de la empresa</param>
        /// <param name="table">Tabla a evaluar</param>
        /// <param name="constraint">Constraint a comprobar</param>
        /// <returns>Indica si existe o no x constraint</returns>
        public virtual FieldExists TransactionConstraintExists(string companyId, string table, string constraint)
        {
            // companyId is appended to the table name instead of replacing a "[c]" placeholder, so
            // table ORDERS and company 01 give ORDERS01.
            var query = GetConstraintExistsQuery(table + companyId, constraint);
            // The base GetConstraintExistsQuery returns null, so without an override every
            // constraint is reported as existing and no query runs.
            if (string.IsNullOrEmpty(query))
            {
                return FieldExists.Exist;
            }

            var existConstraint = FieldExists.NotExist;
            // Runs on the transaction; an error takes precedence over the row check, and the
            // reader is closed on every path.
            Query(query,true);

            if (HasErrors)
            {
                existConstraint = FieldExists.Error;
            }
            else
            {
                existConstraint = (FieldExists)(HasRows ? FieldExists.Exist : FieldExists.NotExist);
            }

            CloseReader();
            return existConstraint;
        }

        /// <summary>
        /// Same check as TransactionFieldExits, but the query runs with useTransaction set, so it
        /// sees uncommitted changes in the open transaction.
        /// </summary>
        public FieldExists TransactionFieldExist(string table, string field)
        {
            var exist = FieldExists.NotExist;
            Query(GetFieldExistQuery(table, field), true);

            if (HasErrors)
            {
                exist = FieldExists.Error;
            }
            else
            {
                exist = HasRows ? FieldExists.Exist : FieldExists.NotExist;
            }

            CloseReader();
            return exist;
        }

        /// <summary>
        /// Retorna la cadena de consutla para conocer si existe x constraint
        /// </summary>
        /// <param name="table">Tabla que contiene la constraint</param>
        /// <param name="constraint">Constraint a consultar</param>
        protected virtual string GetConstraintExistsQuery(string table, string constraint)
        {
            // Subclasses return engine-specific SQL whose rows signal an existing constraint; null
            // means "assume it exists".
            return null;
        }
        public abstract bool ModifyFaceInDB(string table, string field, string condition, byte[] image);

        /// <summary>
        /// Consulta el numero de tablas del esquema asociado a la companyia provista, si dichas tablas no existen settea el indicador de error
        /// </summary>
        /// <param name="schemas">esquemas asociados a la compañia (placas,linea de caja, etc)</param>
        /// <param name="tableName">nombre de la tabla</param>
        /// <returns>indica cuando la  compañia es soportada por el servidor, falso si no lo es.</returns>
        public virtual bool? DropTable( string[] schemas, string tableName)
        {
            // Stays null when no matching table was found. Otherwise it holds the result of the
            // last DROP executed, so earlier schemas' results are not combined.
            bool? result= null;
            if (schemas == null || schemas.Any() == false)
            {
                // Null or empty schemas drop the bare table name. The existence check replaces
                // "[c]", but the DROP statement uses tableName unchanged.
                if (TransactionTableExists(tableName))
                {
                    result = TransactionalNonQuery($"DROP TABLE {tableName}");
                }
            }
            else
            {
                for (var i = 0; i < schemas.Length; i++)
                {
                    // Each schema is tried as schema.table, for example PLACAS.TABLA, and dropped
                    // only if TransactionTableExists finds it.
                    var newTableName = schemas[i] + "." + tableName;
                    if (TransactionTableExists(newTableName))
                    {
                        result = TransactionalNonQuery($"DROP TABLE {newTableName}");
                    }
                }
            }
            return result;
        }
        #region Get Transaction Methods

        /// <summary>
        /// Avanza el cursor del resultado de la consulta.
        /// </summary>
        /// <returns>Retorna Verdadero en caso de que exitan más filas, Falso si no hay más filas</returns>
        public virtual bool Read()
        {
            // Returns false when no query has produced a reader, instead of throwing.
            return m_dr != null ? m_dr.Read() : false;
        }

        /// <summary>
        /// Cierra el <see cref="m_dr"/> actual
        /// </summary>
        public virtual void CloseReader()
        {
            // Safe to call repeatedly; after the first call m_dr is null and later calls do
            // nothing.
            if (m_dr != null)
            {
                m_dr.Close();
                m_dr.Dispose();
                m_dr = null;
            }
        }

        /// <summary>
        /// Método para saber si el valor de una columna es Nulo o no.
        /// </summary>
        /// <param name="Column">Nombre de la columna para saber si es Nula</param>
        /// <returns><see cref="Boolean"/> que retorna True si es Nula, False si no lo es.</returns>
        protected virtual bool IsDBNull(string Column)
        {
            // Requires a reader positioned on a row. An unknown column makes GetOrdinal throw, and
            // a null m_dr throws as well.
            return m_dr.IsDBNull(GetOrdinal(Column));
        }

        /// <summary>
        /// Retorna un valor por defecto sí el valor de type es igual al valor por defecto del tipo
        /// </summary>
        /// <param name="result">valor a verificar</param>
        /// <param name="Default">valor por defecto</param>
        /// <typeparam name="TType">Tipo del Valor</typeparam>
        /// <returns>el mismo valor de result o default si result es igual al valor por defecto del tipo</returns>
        protected virtual TType ValueOrDefault<TType>(TType result, TType Default)
        {
            // A value equal to the type's default is replaced by Default. For example,
            // Get<int>("Qty", 5) on a stored 0 returns 5, and Get<string> on a stored null
            // reference returns Default.
            return EqualityComparer<TType>.Default.Equals(result, default(TType))
                ? Default
                : result;
        }

        /// <summary>
        ///  Método para obtener el numero de orden de la columna <paramref name="Column"/> especificada.
        /// </summary>
        /// <param name="Column">Columna que se busca obtener su orden</param>
        /// <returns><see cref="Int32"/> con el orden de la columna <paramref name="Column"/> especificada.</returns>
        public virtual Int32 GetOrdinal(string Column)
        {
            // Throws when the column is not in the current result set; HasField relies on this
            // exception to answer false.
            return m_dr.GetOrdinal(Column);
        }

        /// <summary>
        /// Obtiene el valor de x campo referenciado por su nombre
        /// </summary>
        /// <param name="Column">Nombre de la columna a obtener su valor (Se definirá un tipo por defecto para la columna)</param>
        /// <typeparam name="TType">Tipo de dato esperado</typeparam>
        /// <returns>El valor del campo</returns>
        public virtual TType Get<TType>(string Column)
        {
            // With no explicit default, ValueOrDefault returns the value unchanged, since the
            // default it substitutes is default(TType) again.
            return Get<TType>(Column, default(TType));
        }

        /// <summary>
        /// Obtiene el valor del campo solicitado. En caso de error retorna el valor por defecto y setea <see cref="TELVORIA.HasErrors"/>
        /// </summary>
        /// <typeparam name="TType"><see cref="Type"/> que retorna.</typeparam>
        /// <param name="Column"> Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado en caso de error.</param>
        /// <returns>Valor de acuerdo al tipo de retorno declarado. Valor por defecto <paramref name="Default"/>.</returns>
        public virtual TType Get<TType>(string Column, TType Default)
        {
            // A database NULL returns Default before any conversion is attempted.
            if (this.IsDBNull(Column))
            {
                return Default;
            }

            // GetFieldValue<TType> performs no conversion, so the column type must match TType, or
            // the reader throws InvalidCastException.
            var result = m_dr.GetFieldValue<TType>(GetOrdinal(Column));
            return ValueOrDefault(result, Default);
        }

        /// <summary>
        /// Obtiene el valor del campo solicitado.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns></returns>
        public virtual object GetData(string Column)
        {
            // Uses an empty string as the result for NULL, so GetData returns either the raw
            // provider value or "".
            return GetData(Column, String.Empty);
        }

        /// <summary>
        /// Obtiene el valor del campo solicitado.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns></returns>
        public virtual object GetData(string Column, object Default)
        {
            if (IsDBNull(Column))
                return Default;
            return m_dr[Column];
        }

        /// <summary>
        /// Método para obtener el valor de una columna como cadena de texto.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.String"/> Retorna el valor de la columna como <see cref="System.String"/>; de lo contrario retorna <see cref="System.String.Empty"/>.</returns>
        public virtual String GetString(string Column)
        {
            return GetString(Column, String.Empty);
        }

        /// <summary>
        /// A missing column yields an empty string, but a NULL in an existing column yields null,
        /// because the default passed on is null.
        /// </summary>
        public virtual String SafeGetString(string Column)
        {
            if (!HasField(Column))
                return string.Empty;

            return GetString(Column, null);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como cadena de texto.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.String"/> Retorna el valor de la columna como <see cref="System.String"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual String GetString(string Column, String Default)
        {
            if (IsDBNull(Column))
                return Default;
            // The value is converted with ToString and trimmed of leading and trailing whitespace,
            // so fixed-width CHAR values lose their padding.
            return m_dr[Column].ToString().Trim();
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Int (Entero).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.Int32"/> Retorna el valor de la columna como <see cref="System.Int32"/>; de lo contrario retorna <see cref="System.Int32">0</see>.</returns>
        public virtual Int32 GetInt(string Column)
        {
            return GetInt(Column, 0);
        }

        /// <summary>
        /// A missing column and a NULL both give 0.
        /// </summary>
        public virtual Int32 SafeGetInt(string Column)
        {
            if (!HasField(Column))
                return 0;

            return GetInt(Column, 0);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Int (Entero).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Int32"/> Retorna el valor de la columna como <see cref="System.Int32"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual Int32 GetInt(string Column, Int32 Default)
        {
            if (IsDBNull(Column))
                return Default;
            // Convert.ToInt32 rounds fractional values to the nearest even integer (2.5 gives 2,
            // 3.5 gives 4) and throws OverflowException outside the Int32 range.
            return Convert.ToInt32(m_dr[Column]);
        }

        public virtual long GetLong(string column)
        {
            return GetLong(column, 0);
        }

        /// <summary>
        /// A missing column and a NULL both give 0.
        /// </summary>
        public virtual long SafeGetLong(string Column)
        {
            if (!HasField(Column))
                return 0;

            return GetLong(Column, 0);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Long (Entero).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Int64"/>Retorna el valor de la columna como <see cref="System.Int64"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual long GetLong(string Column, long Default)
        {
            if (IsDBNull(Column))
                return Default;
            // Convert.ToInt64 applies the same round-half-to-even rule and throws
            // OverflowException when the value does not fit.
            return Convert.ToInt64(m_dr[Column]);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo decimal.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.Decimal"/> Retorna el valor de la columna como <see cref="System.Decimal"/>; de lo contrario retorna <see cref="System.Decimal.Zero">0</see>.</returns>
        public virtual decimal GetDecimal(string Column)
        {
            return GetDecimal(Column, decimal.Zero);
        }

        /// <summary>
        /// A missing column and a NULL both give decimal.Zero.
        /// </summary>
        public virtual decimal SafeGetDecimal(string Column)
        {
            if (!HasField(Column))
                return decimal.Zero;

            return GetDecimal(Column, decimal.Zero);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo decimal.
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Decimal"/> Retorna el valor de la columna como <see cref="System.Decimal"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual decimal GetDecimal(string Column, decimal Default)
        {
            if (IsDBNull(Column))
                return Default;
            // Convert.ToDecimal depends on the provider's runtime type; strings are parsed with
            // the current culture.
            return Convert.ToDecimal(m_dr[Column]);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Single (Decimal).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.Single"/> Retorna el valor de la columna como <see cref="System.Single"/>; de lo contrario retorna <see cref="System.Single">0.0</see>.</returns>
        public virtual Single GetFloat(string Column)
        {
            return GetFloat(Column, 0F);
        }

        /// <summary>
        /// A missing column and a NULL both give 0.
        /// </summary>
        public virtual Single SafeGetFloat(string Column)
        {
            if (!HasField(Column))
                return 0F;

            return GetFloat(Column, 0F);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Single (Decimal).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Single">Retorna el valor de la columna como <see cref="System.Single"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual Single GetFloat(string Column, Single Default)
        {
            if (IsDBNull(Column))
                return Default;
            String floatString;
            // The value is read as text, trimmed, and passed through ReplaceOcurrences with ","
            // and "." before parsing, rather than converted from its numeric type.
            floatString = m_dr[Column].ToString().Trim().ReplaceOcurrences(",", ".");
            Single result;
            // Parsing uses the invariant culture with only a leading sign and a decimal point
            // allowed, so exponents or group separators fail and throw ApplicationException
            // instead of returning Default.
            if (!Single.TryParse(floatString,
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                NumberFormatInfo.InvariantInfo, out result))
                throw new ApplicationException("Error parsing " + floatString + " to float");
            return result;
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Double (Decimal).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.Double"/> Retorna el valor de la columna como <see cref="System.Double"/>; de lo contrario retorna <see cref="System.Double">0.0</see>.</returns>
        public virtual double GetDouble(string Column)
        {
            return GetDouble(Column, 0D);
        }

        /// <summary>
        /// A missing column and a NULL both give 0.
        /// </summary>
        public virtual double SafeGetDouble(string Column)
        {
            if (!HasField(Column))
                return 0D;

            return GetDouble(Column, 0D);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Double (Decimal).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Double"/> Retorna el valor de la columna como <see cref="System.Double"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual double GetDouble(string Column, double Default)
        {
            if (IsDBNull(Column))
                return Default;
            String floatString;
            // Same text-based route as GetFloat, so the same parsing rules apply to double.
            floatString = m_dr[Column].ToString().Trim().ReplaceOcurrences(",", ".");
            Double result;
            // A value whose text uses scientific notation, such as 1E-05, is rejected because
            // exponents are not allowed, and ApplicationException is thrown.
            if (!Double.TryParse(floatString,
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                NumberFormatInfo.InvariantInfo, out result))
                throw new ApplicationException("Error parsing " + floatString + " to double");
            return result;
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Boolean (Verdadero/Falso).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="System.Boolean"/> Retorna el valor de la columna como <see cref="System.Boolean"/>; de lo contrario retorna <see langword="false"/>.</returns>
        public virtual bool GetBool(string Column)
        {
            return GetBool(Column, false);
        }

        public virtual bool SafeGetBool(string Column)
        {
            // Short-circuits, so a missing column returns false without reading the reader.
            return HasField(Column) && GetBool(Column, false);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo Boolean (Verdadero/Falso).
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="System.Boolean"/> Retorna el valor de la columna como <see cref="System.Boolean"/>; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual bool GetBool(string Column, bool Default)
        {
            if (IsDBNull(Column))
                return Default;
            // Convert.ToBoolean treats any nonzero number as true but accepts only the strings
            // "True" and "False" in any case; a string such as "1" throws FormatException.
            return Convert.ToBoolean(m_dr[Column]);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo <see cref="Byte"/>[].
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <returns><see cref="Byte">byte</see>[] Retorna el valor de la columna como <see cref="Byte">byte</see>[]; de lo contrario retorna <see langword="null"/>.</returns>
        public virtual byte[] GetBytes(string Column)
        {
            return GetBytes(Column, null);
        }

        /// <summary>
        /// A missing column and a NULL both give null.
        /// </summary>
        public virtual byte[] SafeGetBytes(string Column)
        {
            if (!HasField(Column))
                return null;

            return GetBytes(Column, null);
        }

        /// <summary>
        /// Método para obtener el valor de una columna como tipo <see cref="Byte"/>[].
        /// </summary>
        /// <param name="Column">Nombre de la columna.</param>
        /// <param name="Default">Valor por defecto que será retornado.</param>
        /// <returns><see cref="Byte">byte</see>[] Retorna el valor de la columna como <see cref="Byte">byte</see>[]; de lo contrario retorna <paramref name="Default"/>.</returns>
        public virtual byte[] GetBytes(string Column, byte[] Default)
        {
            if (IsDBNull(Column))
                return Default;
            // The value is cast directly, so any column type other than byte[] throws
            // InvalidCastException.
            return (byte[])m_dr[Column];
        }

        /// <summary>
        /// Obtiene la imagen de un campo específico en la tabla y condición asignada. Utilizado para imágenes que no
        /// vienen en un formato BASE64.
        /// </summary>
        /// <param name="column">Columna a leer.</param>
        /// <returns><see cref="System.Drawing.Image"/> en caso de éxito, de lo contrario <see langword="null"/>.</returns>
        /// <exception cref="System.TypeInitializationException">Tipo de dato incompatible.</exception>
        public Image GetFoto(string column)
        {
            // Trailing whitespace is trimmed from the decoded text before checking whether it is
            // Base64.
            char[] charsToTrim = { ' ', '\t', '\r', '\n' };
            Image result = null;

            if (!IsDBNull(column))
            {
                Byte[] image = (byte[])m_dr[column];
                // Any failure while decoding leaves result null and sets Err.Code to "4"; a NULL
                // column returns null without touching Err.
                try
                {
                    // The bytes are read as UTF-8 text first, so a column that stores Base64 text,
                    // with or without a JPEG data-URI prefix, is recognised before it is treated
                    // as raw image data.
                    var imgArr=System.Text.Encoding.UTF8.GetString(image);
                    imgArr = imgArr.TrimEnd(charsToTrim);
                    // StringExtensions.Scratch receives the text by reference with the JPEG
                    // data-URI prefix, before the Base64 test.
                    StringExtensions.Scratch(ref imgArr,"data:image/jpeg;base64,");
                    if (imgArr.IsBase64())
                    {
                        result = imgArr.Base64ToImage();
                    }
                    else
                    {
                        // The stream is left open on purpose: an image made by Image.FromStream
                        // needs its stream for as long as the image is in use.
                        var stream = new MemoryStream(image);
                        result = Image.FromStream(stream);
                        stream.Position = 0;
                    }
                }
                catch
                {
                    Err.Code = "4";
                }
            }
            return result;
        }

    /// <summary>
    /// Obtiene la imagen en texto plano en codificación UTF-8, asumiendo que está en codificación Base64
    /// </summary>
    /// <param name="column">Nombre de la columna de la imagen</param>
    /// <returns>Imagen en base64</returns>
    public virtual string GetFotoBase64(string column)
        {
            // Returns null for a NULL or empty column. Otherwise it returns the Base64 encoding of
            // the trimmed text's UTF-8 bytes, so the text is encoded even if it is already Base64.
            string result = null;
            if (!IsDBNull(column))
            {
                var strImgB64Code = GetString(column);
                if (!string.IsNullOrEmpty(strImgB64Code))
                {
                    byte[] b64ImgB64Bytes = System.Text.Encoding.UTF8.GetBytes(strImgB64Code);

                    try
                    {
                        result = Convert.ToBase64String(b64ImgB64Bytes);
                    }
                    catch (Exception)
                    {
                        //no hago nada
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Obtiene la imagen en texto plano en codificación UTF-8 asumiendo que ya está en codificación Base64
        /// </summary>
        /// <param name="column">Nombre de la columna de la imagen</param>
        /// <returns>Imagen en Base64</returns>
        public virtual string SafeGetFoto(string Column)
        {
            // A missing column gives null, the same as a NULL value.
            if (!HasField(Column))
                return null;

            return GetFotoBase64(Column);
        }

        // ejemplo query que retorna imagen en BASE64: SELECT CONVERT_FROM(DECODE(imagen, 'BASE64'), 'UTF-8') FROM conductores WHERE codigo = '1';
        public virtual string GetFotoNew(string table, string column, string conditions)
        {
            string result = null;
            // CONVERT_FROM and DECODE are PostgreSQL functions, so this query only runs on that
            // engine. column, table and conditions are inserted as raw SQL, and the result keeps
            // the column's name.
            string query = "SELECT CONVERT_FROM(DECODE(" + column + ", 'BASE64'), 'UTF-8') AS " + column + " FROM " + table + " WHERE " + conditions;
            Query(query);
            // Only the first row is used, and the reader is closed whether or not a row was found.
            if (Read() && !IsDBNull(column))
            {
                // A conversion failure is swallowed and the method returns null.
                try
                {
                    var strImgB64Code = GetBytes(column);
                    result = Convert.ToBase64String(strImgB64Code);
                }
                catch (Exception)
                {
                    //no hago nada
                }
            }
            CloseReader();
            return result;
        }

        /// <summary>
        /// Indica la existencia o no de un campo por su nombre.
        /// </summary>
        /// <param name="Column">Nombre del campo a evaluar.</param>
        /// <returns><see cref="Boolean">Verdadero</see> si el campo existe en el resultset, de lo contrario retorna <see cref="Boolean">Falso</see>.</returns>
        public virtual bool HasField(string Column)
        {
            // Any exception from GetOrdinal counts as absence, including the one thrown when no
            // reader is open.
            try
            {
                GetOrdinal(Column);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Indica si el campo correspondiente al nombre tiene el valor nulo.
        /// </summary>
        /// <param name="Column">Nombre del campo a evaluar.</param>
        /// <returns><see cref="Boolean">Verdadero</see> si el campo es nulo, de lo contrario retorna <see cref="Boolean">Falso</see>.</returns>
        public virtual bool IsNull(string Column)
        {
            // A column missing from the result set counts as null, so this never throws for an
            // unknown name.
            return !HasField(Column) || IsDBNull(Column);
        }
        #endregion Get Transaction Methods
        /// <summary>
        /// Base version runs nothing and always reports success.
        /// </summary>
        public virtual bool ExecuteFunction(string functionName, KeyValuePair<string, object>[] parameters)
        {
            return true;
        }

        /// <summary>
        /// Base version returns an empty string; only an override queries argument information.
        /// </summary>
        public virtual string TransactionalGetStoredProcedureArgumentsInfo(string name)
        {
            return string.Empty;
        }

        /// <summary>
        /// Asigna el valor de los campos <see cref="DBException"/> y <see cref="Err"/>
        /// </summary>
        /// <param name="e"></param>
        /// <param name="value"></param>
        protected void SetDatabaseException(Exception e, string value = "")
        {
            // Code stays empty for exceptions that are neither DbException nor SocketException,
            // but Err.Description is still written.
            string code = string.Empty;
            if (e is DbException dbe)
            {
                DBException = dbe;
                // The same exception instance must not be passed in twice, because adding a second
                // "Stack" key to Exception.Data throws ArgumentException.
                DBException.Data.Add("Stack", ReflectionExtensions.GetStackTrace(null, 1));

                if (DBException is PostgresException pgE)
                {
                    switch (pgE.SqlState)
                    {
                        case "1":
                            code = "1";//asignacion de esta excepcion para revision mas abajo del codigo
                            break;
                        // PostgreSQL state 3D000 is mapped to code "6", while "1" and every other
                        // state are copied as they are, for example "42P01".
                        case "3D000": //esta excepcion es la asignada cuando la base de datos no existe
                            code = "6";
                            break;
                        default:
                            code = pgE.SqlState;//retorno de esta excepcion para posterior revision
                            break;
                    }
                }
                else
                    code = DBException.ErrorCode.ToString();
            }
            else if (e is SocketException sde)
                code = sde.SocketErrorCode.ToString();

            Err.Code = code;
            // Produces "Query: \r<query>\r\n\t<server type> error: \r<message>"; m_dbSettings must
            // be set, or this line throws.
            Err.Description = string.Format("Query: {2}{0}\r\n\t{3} error: {2}{1}", value, e.Message, '\r', m_dbSettings.DbServerType);
        }

        /// <summary>
        /// Modifica la query para poder ser ejecutada. (Actualmente agrega los clausulas 'OffSet y FetchFirst')
        /// </summary>
        protected virtual void ApplyOffSetFetchCriteria(ref string query, int? offSet = null, int? fetchFisrt = null)
        {
            // Only positive values are applied. OFFSET is appended before FETCH FIRST, so offSet
            // 10 and fetchFisrt 5 add " OFFSET 10 FETCH FIRST 5 ROWS ONLY" to the end of the
            // query.
            if (offSet != null && offSet.Value > 0)
            {
                query += string.Format(" OFFSET {0}", offSet.Value);
            }

            if (fetchFisrt != null && fetchFisrt.Value > 0)
            {
                query += string.Format(" FETCH FIRST {0} ROWS ONLY", fetchFisrt.Value);
            }
        }

        public virtual bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
        {
            var number_decimal = String.Empty;
            // Non-Oracle servers always get "." and ",". Only Oracle reads the session setting.
            decimalSeparator = ".";
            thousandSeparator = ",";

            if (CurrentServer == ServerType.Oracle)
            {
                var DecimalSepApikation = "SELECT * FROM nls_session_parameters WHERE parameter = 'NLS_NUMERIC_CHARACTERS'";
                Query(DecimalSepApikation);
                if (Read())
                {
                    number_decimal = GetString("VALUE");
                    // The first character of NLS_NUMERIC_CHARACTERS is the decimal separator and
                    // the second the group separator, so ",." gives decimal "," and thousands ".".
                    // The value must have at least two characters.
                    decimalSeparator = number_decimal[0].ToString();
                    thousandSeparator = number_decimal[1].ToString();
                }
                CloseReader();
            }
            // The result reflects HasErrors as it stands after the lookup, including an error flag
            // left by an earlier operation.
            return !HasErrors;
        }

        /// <summary>
        /// Doubles single quotes and backslashes, so O'Brien becomes O''Brien and a\b becomes a\\b;
        /// null stays null.
        /// </summary>
        protected virtual string SanitizeValue(string value) =>
            value?.Replace("'", "''").Replace("\\", "\\\\");

        /// <summary>
        /// Cierra la conexión y la transacción.
        /// </summary>
        public void Dispose()
        {
            // Closes the reader first, then the transaction and its connection, then the plain
            // connection, and only then marks the instance disposed. A repeated call finds the
            // fields already null.
            this.CloseReader();
            this.CloseTransaction();
            this.CloseConnection(false);
            this.IsDisposed = true;
        }

        #region Propiedades - GetSet

        /// <summary>
        /// Retorna la excepción resultado de algún SQLException al ejecutar una consulta o comando en la base de datos.
        /// </summary>
        public virtual DbException DBException
        {
            get
            {
                return m_dbException;
            }
            protected set
            {
                m_dbException = value;
            }
        }

        /// <summary>
        /// Indica si la instancia es disposed.
        /// </summary>
        public bool IsDisposed { get => m_isDisposed; protected set => m_isDisposed = value; }

        /// <summary>
        /// Indica si la operación actual genero algún error.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return m_hasErrors;
            }
            set
            {
                m_hasErrors = value;
            }
        }

        /// <summary>
        /// Read from m_dbSettings, not from m_companyId, which is what the "[c]" replacement uses.
        /// </summary>
        public String CompanyId => m_dbSettings.CompanyId;
        public String DbId => m_dbSettings.Id;
        public DbSettings DatabaseSettings => m_dbSettings;
        public IsolationLevel TransactionIsolationLevel { get => m_transactionIsolationLevel; set => m_transactionIsolationLevel = value; }
        #endregion Propiedades - GetSet

        #region Equals / GetHash Code
        /// <summary>
        /// Two instances are equal when their DbSettings are equal; this typed overload does not
        /// compare runtime types.
        /// </summary>
        public bool Equals(TELVORIA other)
        {
            if (other == null) return false;
            if (object.ReferenceEquals(this, other)) return true;
            return m_dbSettings.Equals(other.m_dbSettings);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            // Through object.Equals, instances of different subclasses are never equal, even with
            // equal settings.
            if (obj.GetType() != GetType()) return false;
            return Equals((TELVORIA)obj);
        }

        public override int GetHashCode()
        {
            // Hashes only m_dbSettings, matching Equals; m_dbSettings must not be null.
            return m_dbSettings.GetHashCode();
        }
        #endregion
    }
}
