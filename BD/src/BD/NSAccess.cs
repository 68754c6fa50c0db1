using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Data.OleDb;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Reflection;
using Utils;

namespace BD {
    public class NSAccess : TELVORIA {
        private OleDbCommand command;
        private string ConnectionString = string.Empty;

        #region | – – –  C o n n e c t i o n    E s t a b l i s h m e n t  – – – |
        public NSAccess(DbSettings databaseSettings) {
            m_dbSettings = databaseSettings;
            m_companyId = databaseSettings.CompanyId;
            ObtainConnectionString(
                databaseSettings.User,
                databaseSettings.Password,
                databaseSettings.Database,
                (int)databaseSettings.DbAuthentificationSystem,
                databaseSettings.ServerAddress
            );
        }

        /// <summary>
        /// Genera cadena de conexión para Access.
        /// </summary>
        /// <param name="user">Variable que contiene el usuario.</param>
        /// <param name="password">Variable que contiene la contraseña.</param>
        /// <param name="database">Variable que contiene la BD.</param>
        public void ObtainConnectionString(string user, string password, string database) {
            var byDirectory = ConnectionSettings.ServerAddress;
            ConnectionString = string.Format(
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source={0};" +
                "User Id={1};" +
                "Password={2};"
                , byDirectory, user, password);
        }

        /// <summary>
        /// Genera Cadena de conexión para Access.
        /// </summary>
        /// <param name="user">Nombre de usuario.</param>
        /// <param name="password">Contraseña de acceso.</param>
        /// <param name="database">Nombre de la BD.</param>
        /// <param name="AuthentificationType">Tipo de autentificación.</param>
        /// <param name="ServerAddress">Nombre del servidor.</param>
        public void ObtainConnectionString(string user, string password, string database, int AuthentificationType, string ServerAddress) {
            ConnectionString = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", ServerAddress);
            if (AuthentificationType == (int)AuthentificationSystem.DatabaseLogin) {
                ConnectionString = ConnectionString + String.Format("User Id={0};Password={1};", user, password);
            }
        }
        public string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress) {
            string connectionString = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", serverAddress);
            if (authentificationType == (int)AuthentificationSystem.DatabaseLogin) {
                connectionString = connectionString + String.Format("User Id={0};Password={1};", user, password);
            }
            return connectionString;
        }

        #endregion | – – –  C o n n e c t i o n    E s t a b l i s h m e n t  – – – |

        #region | – – –  M o d i f i c a t i o n    Q u e r i e s  – – – |

        /// <summary>
        /// Ejecuta consultas que no tienen retorno de valores.
        /// </summary>
        /// <param name="Query">Variable que contiene la cadena de consulta.</param>
        /// <returns>Devuelve el resultado de la transaccion: TRUE = exito, FALSE = no exito.</returns>
        public override bool NonQuery(string Query, int timeout = -1) {
            try {
                if (!IsOpen()) {
                    m_cnn = new OleDbConnection(ConnectionString);
                    m_cnn.Open();
                }
                #region Test && Debug
#if (TESTCONNECTION || DEBUG)
                Console.WriteLine(Query + "\n");
#endif
                #endregion Test && Debug
                OleDbCommand cmd = new OleDbCommand(Query, (OleDbConnection)m_cnn);
                if (timeout > -1) cmd.CommandTimeout = timeout;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                CloseConnection(true);
                return true;
            }
            catch (OleDbException e) {
                CloseConnection(true);
                Err.Code = e.Errors[0].SQLState;
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", Query, e.Message, '\r');
            }
            catch (InvalidOperationException e) {
                CloseConnection(true);
                Err.Code = "-1";
                Err.Description = e.Message;
            }
            return false;
        }

        #endregion | – – –  M o d i f i c a t i o n    Q u e r i e s  – – – |

        #region | – – –  T e s t i n g – – – |

        public override bool TestConnection() {
            try {
                OleDbConnection ocon = new OleDbConnection(ConnectionString);
                ocon.Open();
                ocon.Close();
                return true;
            }
            catch (OleDbException e) {
                Err.Code = e.Errors[0].SQLState;
                Err.Description = e.Message;
            }
            catch (InvalidOperationException e) {
                Err.Code = "-1";
                Err.Description = e.Message;
            }
            return false;
        }

        #endregion | – – –   T e s t i n g – – – |

        #region | – – –  S c a l a r   M e t h o d – – – |

        /// <summary>
        /// Método para obtener valores de columnas que tienen resultado de toda la consulta
        /// </summary>
        /// <param name="Query">Variable que contiene la cadena de consulta SQL</param> 
        /// <returns>Devuelve un valor tipo long con el resultado de la consulta.</returns>
        public override long Scalar(string Query) {
            long retorno = -1;
            IDbConnection conn = m_cnn = new OleDbConnection(ConnectionString);

            #region Test && Debug
#if (TESTCONNECTION || DEBUG)
            Console.WriteLine(Query + "\n");
#endif
            #endregion Test && Debug
            try {
                m_cnn.Open();
                var result = new OleDbCommand(Query, (OleDbConnection)m_cnn).ExecuteScalar();

                retorno = result == DBNull.Value
                    ? 0
                    : Convert.ToInt64(result);

                m_cnn.Close();
                m_cnn.Dispose();
                return retorno;
            }
            catch (OleDbException err) {
                Err.Code = err.ErrorCode.ToString();
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", Query, err.Message, '\r');
            }
            catch (InvalidOperationException err) {
                Err.Code = "-1";
                Err.Description = Query + "\r" + err.Message;
            }
            finally {
                conn?.Dispose();
            }
            return retorno;
        }

        #endregion | – – –  S c a l a r   M e t h o d – – – |

        #region | – – –   S T A N D A R T    M E T H O D S   I M P L E M E N T A T I O N   – – –  |

        /// <summary>
        /// Método para guardar datos en la BD.
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="columns">Arreglo de columnas.</param>
        /// <param name="values">Arreglo de valores.</param>
        /// <returns>TRUE: Si la clave primaria no existe - FALSE: Si la clave primaria existe.</returns>
        public override bool Save(string table, string[] columns, string[] values) {
            for (int i = 0; i < values.Length; i++) {
                values[i] = values[i].Replace("'", "''");
            }
            string queryFormat = "INSERT INTO {0} ([{1}]) VALUES ('{2}')";
            string Query = String.Format(queryFormat, table, String.Join("],[", columns), String.Join("', '", values));
            return NonQuery(Query);
        }

        /// <summary>
        /// Método para actualizar valores en la BD.
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="columns">Arreglo de columnas.</param>
        /// <param name="values">Arreglo de valores.</param>
        /// <param name="key">Campo llave para actualizar</param>
        /// <returns>TRUE: Si la clave primaria no existe - FALSE: Si la clave primaria existe.</returns>
        public override bool Save(string table, string[] columns, string[] values, string key) {
            string queryFormat;
            string[] variables = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++) {
                variables[i] = string.Format("[{0}] = '{1}'", columns[i], values[i].Replace("'", "''"));
            }
            if (key == string.Empty) {
                queryFormat = "UPDATE {0} SET {1}";
            } else {
                queryFormat = "UPDATE {0} SET {1} WHERE {2}";
            }
            string query = String.Format(queryFormat, table, String.Join(", ", variables), key);
            return NonQuery(query);
        }

        /// <summary>
        /// Método para eliminar datos en la BD.
        /// [D]
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <returns>TRUE: Si la clave primaria no existe - FALSE: Si la clave primaria existe.</returns>
        public override bool Delete(string table) {
            string query = "DELETE FROM " + table;
            return NonQuery(query);
        }

        /// <summary>
        /// Método para eliminar datos en la BD.
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="condition">Condiciones WHERE.</param>
        /// <returns>TRUE: Si la clave primaria no existe - FALSE: Si la clave primaria existe.</returns>
        public override bool Delete(string table, string condition) {
            string query = "DELETE FROM " + table + " WHERE " + condition;
            return NonQuery(query);
        }

        #endregion | – – –   S T A N D A R T    M E T H O D S   I M P L E M E N T A T I O N   – – –  |

        #region | – – –   I I   M E T H O D S   I M P L E M E N T A T I O N   – – –  |

        /// <summary>
        /// Método para ir al registro previo en la tabla (dependiendo de su llave primaria).
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="id">Valor del ID.</param>
        public override TELVORIA Previous(string table, string id) {
            return Previous(table, DefaultKey, id);
        }

        /// <summary>
        /// Método para ir al registro previo en la tabla (dependiendo de su llave primaria).
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        public override TELVORIA Previous(string table, string idField, string idValue) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC", table, idField, idValue?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} DESC", table, idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }

        /// <summary>
        /// Método para ir al registro previo en la tabla (dependiendo de su llave primaria).
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        public override TELVORIA Previous(string table, string idField, string idValue, string constantKey, string constantValue) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC",
                table, idField, idValue?.Replace("'", "''"), constantKey, constantValue?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC",
                table, constantKey, constantValue?.Replace("'", "''"), idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }


        /// <summary>
        /// Método para ir al registro previo en la tabla (dependiendo de su llave primaria).
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="id">Valor del ID.</param>
        public override TELVORIA PreviousReport(string table, string idField, string idValue, string idType) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} < {2} AND Tipo = '{3}' ORDER BY {1} DESC", table, idField, NumericLiteral(idValue), idType?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC", table, idType?.Replace("'", "''"), idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }

        /// <summary>
        /// Método para ir al registro sub-siguiente en la tabla (dependiendo de su llave primaria).
        /// [D]
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="id">Valor del ID.</param>
        /// <returns>TELVORIA indicando el registro.</returns>
        public override TELVORIA Next(string table, string id) {
            return Next(table, DefaultKey, id);
        }

        /// <summary>
        /// Método para ir al registro sub-siguiente en la tabla (dependiendo de su llave primaria).
        /// [D]
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        public override TELVORIA Next(string table, string idField, string idValue) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} >'{2}' ORDER BY {1} ASC", table, idField, idValue?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} ORDER BY {1} ASC", table, idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }

        /// <summary>
        /// Método para ir al registro sub-siguiente en la tabla (dependiendo de su llave primaria).
        /// [D]
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        public override TELVORIA Next(string table, string idField, string idValue, string constantKey, string constantValue) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC",
                table, idField, idValue?.Replace("'", "''"), constantKey, constantValue?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC",
                table, constantKey, constantValue?.Replace("'", "''"), idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }

        /// <summary>
        /// Método para ir al registro sub-siguiente en la tabla (dependiendo de su llave primaria).
        /// [D]
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <param name="id">Valor del ID.</param>
        /// <returns>TELVORIA indicando el registro.</returns>
        public override TELVORIA NextReport(string table, string idField, string idValue, string idType) {
            string Query = String.Format("SELECT TOP 1 * FROM {0} WHERE {1} > {2} AND Tipo = '{3}' ORDER BY {1} ASC", table, idField, NumericLiteral(idValue), idType?.Replace("'", "''"));
            NSAccess mdp = new NSAccess(m_dbSettings);
            mdp.Query(Query);
            if (!mdp.HasRows) {
                if (!mdp.HasErrors) {
                    Query = String.Format("SELECT TOP 1 * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC", table, idType?.Replace("'", "''"), idField);
                    mdp.Query(Query);
                }
            }
            return mdp;
        }

        public override bool PictureBoxToBD(Image image, String table, String field, String condition) {
            if (!IsOpen()) {
                m_cnn = new OleDbConnection(ConnectionString);
                m_cnn.Open();
            }
            OleDbCommand myCommand = new OleDbCommand("UPDATE " + table + " SET " + field + "=? " + condition, (OleDbConnection)m_cnn);
            MemoryStream MyStream = new MemoryStream();
            image.Save(MyStream, ImageFormat.Jpeg);
            byte[] MyData = new byte[MyStream.Length];
            MyStream.Position = 0;
            MyStream.Read(MyData, 0, (int)MyStream.Length);
            myCommand.Parameters.Add("@Imagen", OleDbType.Binary, ((int)MyStream.Length));
            myCommand.Parameters["@Imagen"].Value = MyData;
            try {
                myCommand.ExecuteNonQuery();
                return true;
            }
            catch (System.Data.OleDb.OleDbException err) {
                Err.Description = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Utiliza el componente para compactar la BD, crea una BD temporal y luego
        /// borra la original para remplazarla por la ya compactada.
        /// </summary>
        public bool CompactDataBase() {
            try {
                var dbFile = IniFiles.AppPath + "TempDB.mdb";
                var newServerAddress = ConnectionSettings.ServerAddress;
                Object MyJet;
                MyJet = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                Object[] oParam = new Object[] {
                    ConnectionString,
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFile + ";Jet OLEDB:Engine Type=5"
                };
                MyJet.GetType().InvokeMember("CompactDatabase",
                    BindingFlags.InvokeMethod, null, MyJet, oParam);
                File.Delete(newServerAddress);
                File.Move(dbFile, newServerAddress);
                Marshal.ReleaseComObject(MyJet);
                MyJet = null;
                return true;
            }
            catch (System.Exception e) {
                Err.Description = e.Message;
                return false;
            }
        }
        #endregion | – – –   I I   M E T H O D S   I M P L E M E N T A T I O N   – – –  |

        #region | – – – D a t a   R e c o v e r y   R e l a t e d – – – |

        public override bool HasRows {
            get => m_dr != null && m_dr.HasRows;
        }

        /// <summary>
        /// Cierra el lector y cierra la conexión temporal con la BD si es que existe alguna.
        /// </summary>
        public override void CloseReader() {
            base.CloseReader();
            if (command != null) {
                command.Dispose();
                command = null;
            }
        }

        protected override void ExecuteQuery(string query, bool useTransaction) {
            query = query.Replace("[c]", m_companyId);
            try {
                #region Test && Debug
#if (TESTCONNECTION || DEBUG)
                Console.WriteLine(query + "\n");
#endif
                #endregion Test && Debug
                if (!useTransaction) {
                    m_cnn = new OleDbConnection(ConnectionString);
                    command = new OleDbCommand(query, (OleDbConnection)m_cnn);
                    m_cnn.Open();
                    m_dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else {
                    if (!IsTransactionOpen()) {
                        m_transactionCnn = new OleDbConnection(ConnectionString);
                        m_transactionCnn.Open();
                        m_transaction = m_transactionCnn.BeginTransaction();
                    }
                    command = new OleDbCommand(query, (OleDbConnection)m_transactionCnn, (OleDbTransaction)m_transaction);
                    m_dr = command.ExecuteReader();
                }
                HasErrors = false;
            }
            catch (OleDbException err) {
                DBException = err;
                m_cnn?.Close();
                m_cnn?.Dispose();
                Err.Code = err.Errors[0].SQLState;
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, err.Message, '\r');
                HasErrors = true;
            }
            catch (InvalidOperationException err) {
                m_cnn?.Close();
                m_cnn?.Dispose();
                Err.Code = "-1";
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, err.Message, '\r');
                HasErrors = true;
            }
        }

        public override string GetFieldName(int i) {
            return m_dr.GetName(i);
        }

        public override int FieldCount {
            get => m_dr.FieldCount;
        }
        #endregion | – – – D a t a   R e c o v e r y   R e l a t e d – – – |

        #region | – – –  T r a n s a c t i o n a l   O p e r a t i o n s  – – – |

        public override void CloseTransaction() {
            if (m_transaction != null) {
                m_transaction.Dispose();
                m_transaction = null;
                m_transactionCnn.Close();
                m_transactionCnn.Dispose();
                m_transactionCnn = null;
                command?.Dispose();
                command = null;
            }
        }

        /// <summary>
        /// Descartar todas las transacciones pendientes.
        /// </summary>
        public override bool RollbackTransaction() {
            try {
                if (IsTransactionOpen()) {
                    m_transaction.Rollback();
                }
                return true;
            }
            catch (InvalidOperationException e) {
                IDB.Err.Description = e.Message;
                m_transaction.Dispose();
                return false;
            }
            catch (ArgumentException e) {
                IDB.Err.Description = e.Message;
                m_transaction.Dispose();
                return false;
            }
        }

        protected override bool IsTransactionOpen() {
            if (m_transactionCnn != null && m_transactionCnn.State == ConnectionState.Open) {
                if (m_transaction == null) {
                    m_transaction = m_transactionCnn.BeginTransaction();
                }
                return true;
            }
            else {
                return false;
            }
        }

        public override bool TransactionalNonQuery(string query) {
            query = query.Replace("[c]", m_companyId);
            try {
                if (!IsTransactionOpen()) {
                    m_transactionCnn = new OleDbConnection(ConnectionString);
                    m_transactionCnn.Open();
                    m_transaction = m_transactionCnn.BeginTransaction();
                }
                command = new OleDbCommand(query, (OleDbConnection)m_transactionCnn, (OleDbTransaction)m_transaction);
                command.CommandText = query;
                #region Test && Debug
#if (TESTCONNECTION || DEBUG)
                Console.WriteLine(query + "\n");
#endif
                #endregion Test && Debug
                command.ExecuteNonQuery();
                return true;
            }
            catch (OleDbException e) {
                DBException = e;
                IDB.Err.Code = e.Errors[0].SQLState;
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, e.Message, '\r');
            }
            catch (InvalidOperationException e) {
                Err.Code = "-1";
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, e.Message, '\r');
            }
            return false;
        }

        /// <summary>
        /// Utiliza el mismo metodo que Scalar, pero utilizando una transaccion
        /// </summary>
        public override long TransactionScalar(string query) {
            long retorno = -1;
            query = query.Replace("[c]", m_companyId);
            try {
                if (!IsTransactionOpen()) {
                    m_transactionCnn = new OleDbConnection(ConnectionString);
                    m_transactionCnn.Open();
                    m_transaction = m_transactionCnn.BeginTransaction();
                }
                command = new OleDbCommand(query, (OleDbConnection)m_transactionCnn, (OleDbTransaction)m_transaction);
                command.CommandText = query;

                #region Test && Debug
#if (TESTCONNECTION || DEBUG)
                Console.WriteLine(query + "\n");
#endif
                #endregion Test && Debug
                var result = command.ExecuteScalar();

                retorno = (result == DBNull.Value) ? 0 : Convert.ToInt64(result);

            }
            catch (OleDbException err) {
                DBException = err;
                Err.Code = err.ErrorCode.ToString();
                Err.Description = String.Format("Query: {2}{0}\r\nAccess Error: {2}{1}", query, err.Message, '\r');
            }
            catch (InvalidOperationException err) {
                Err.Code = "-1";
                Err.Description = query + "\r" + err.Message;
            }
            return retorno;
        }

        public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition) {
            if (!IsTransactionOpen()) {
                m_transactionCnn = new OleDbConnection(ConnectionString);
                m_transactionCnn.Open();
                m_transaction = m_transactionCnn.BeginTransaction();
                command = new OleDbCommand();
                command.Connection = (OleDbConnection)m_transactionCnn;
                command.Transaction = (OleDbTransaction)m_transaction;
            }
            string query = "UPDATE " + table + " SET " + field + "=? " + condition;
            MemoryStream MyStream = new MemoryStream();
            command.CommandText = query;
            image.Save(MyStream, ImageFormat.Jpeg);
            byte[] MyData = new byte[MyStream.Length];
            MyStream.Position = 0;
            MyStream.Read(MyData, 0, (int)MyStream.Length);
            command.Parameters.Clear();
            command.Parameters.Add("@Imagen", OleDbType.Binary, ((int)MyStream.Length));
            command.Parameters["@Imagen"].Value = MyData;
            try {
                command.ExecuteNonQuery();
                return true;
            }
            catch (OleDbException err) {
                DBException = err;
                Err.Description = err.Message;
                return false;
            }
        }
        #endregion | – – –  T r a n s a c t i o n a l   O p e r a t i o n s  – – – |

        #region | – – –   S T O R A G E   P R O C E D U R E S – – –  |

        public override bool CreateDatabase(string databaseName) {
            throw new NotSupportedException();
        }
        
        public override bool DatabaseExists(string name) {
            throw new NotSupportedException();
        }

        public override bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo) {
            throw new NotSupportedException();
        }

        public override bool ModifyFaceInDB(string table, string field, string condition, byte[] image) {
            throw new NotSupportedException();
        }
        
        public override bool ExecuteProcedure(string procedureName, KeyValuePair<string, object>[] parameters) {
            throw new NotSupportedException();
        }

        #endregion | – – –   S T O R A G E   P R O C E D U R E S – – –  |

        private static string NumericLiteral(string value) {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number)) {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + value?.Replace("'", "''") + "'";
        }

        protected override string OpenColumnDelimiter => "[";

        protected override string CloseColumnDelimiter => "]";
    }
}
