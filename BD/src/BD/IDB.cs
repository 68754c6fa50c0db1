namespace BD
{
    using Shared.Common.Cryptography.Extensions;
    using CommonData;
    using static CommonData.ConditionalBehaviours;
    using static CommonData.ConditionalBehaviours.Standalone;
    using ExtensionMethods;
    using ExtensionMethods.Clases;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using DB.Texts;

    /// <summary>
    /// Nos valdrá para establecer cual es el motor base de datos por defecto
    /// </summary>
    public abstract class IDB : IDisposable, IEquatable<IDB>, IComparable<IDB>, IComparable
    {
        public static string DefaultKey = "Codigo";

        public static ServerType CurrentServer = ServerType.SqlServer;

        /// <summary>
        /// Para saber si el usuario tiene suficientes permisos
        /// </summary>
        public static string User;

        private bool m_hasErrors;

        public static Shared.Exceptions.ExtendedError Err;

        internal static string m_companyId;

        public DbDataReader m_dr;

        private bool m_isDisposed;

        /// <summary>
        /// Llave univoca del singleton
        /// </summary>
        private string m_key;

        protected static object m_fileLock = new object();

        #region Abstract methods
        /// <summary>
        /// Ejecuta una consulta que utiliza la transacción activa para realizarse
        /// <para>
        /// Si se hace desde el motor de base datos Access, éstea creará una conexión en el momento en que se llame a ésta función, aunque no se haya llamado a StartTransaction()
        /// </para>
        /// </summary>
        /// <param name="query"></param>
        public abstract void Query(string query, bool useTransaction);

        /*! Ya que el motor de base de datos nunca sabrá el tipo de objeto que necesitas de la consulta,
        lo mejor es que sea tu el que haga la conversión por tí cuando uses GetData.
        Lo mejor será cada vez cuando uses GetData( campo ) hagas un casting.
        Ejemplo: int valor = (int)miIDB.GetData("campoEntero");
        */
        public abstract object GetData(string Column);

        /// <param name="Default">Si la columna es DBNull lo cambiará por el parámetro default</param>
        public abstract object GetData(string Column, object Default);

        public abstract string GetString(string Column);

        public abstract string GetString(string Column, string Default);

        public abstract int GetInt(string Column);

        public abstract int GetInt(string Column, int Default);

        public abstract decimal GetDecimal(string Column);

        public abstract decimal GetDecimal(string Column, decimal Default);

        public abstract bool GetBool(string Column);

        public abstract bool GetBool(string Column, bool Default);

        public abstract bool Read();

        public abstract void CloseReader();

        public abstract bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false);

        /// <summary>
        /// Inserta o actualiza en una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a rellenar</param>
        /// <param name="values">Valores que contendrán éstas colunamas</param>
        /// <param name="key">Condición normalmente de id</param>
        /// <param name="ignore">Ignora errores</param>
        /// <example>
        ///  MySQL.Save("TipoDescuentos", new string[] { "Descuento", "Concepto" }, new string[] { "15", "Lunes por la tarde" }, "id_TipoDescuento='1'");
        /// </example>
        public abstract bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false);

        /// <summary>
        /// Devuelve el nombre de la columna a través de su índice
        /// </summary>
        /// <param name="i">Índice <c>i</c> de la columna</param>
        /// <returns>Nombre de la columna</returns>
        public abstract string GetFieldName(int i);

        public abstract void CloseTransaction();

        /// <summary>
        /// Ejecuta una consulta sin resultados dentro de la transacción activa
        /// </summary>
        public abstract bool TransactionalNonQuery(string query);

        /// <summary>
        /// Ejecuta una consulta escalar dentro de la transacción activa
        /// </summary>
        public abstract long TransactionScalar(string query);

        public abstract bool CommitTransaction();

        public abstract bool RollbackTransaction();

        public abstract bool TransactionDelete(string table);

        public abstract bool TransactionDelete(string table, string condition);

        public abstract bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition);

        public abstract bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition);

        public abstract long GetLong(string column);

        /// <summary>
        /// Gets a long value at the specified column of the current record
        /// </summary>
        /// <param name="Column">The name of the column to obtain the value from</param>
        /// <param name="Default">Defaults to this value if the specified column is a legitimate <see cref="DBNull"/></param>
        public abstract long GetLong(string Column, int Default);

        public abstract bool HasRows { get; }

        ///<summary>
        /// Return the total count of fields
        ///</summary>
        public abstract int FieldCount { get; }

        public abstract IDbConnection TransactionalConnection { get; set; }

        #endregion

        /// <summary>
        /// Una clave a extraer de las consultas (opcional)
        /// </summary>
        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        /// <summary>
        /// Booleano que nos dice si tenemos errores relacionada con la base de datos actual
        /// </summary>
        public bool HasErrors
        {
            get { return m_hasErrors; }
            set { m_hasErrors = value; }
        }

        /// <summary>
        /// Esta propiedad nos permitirá cambiar la subconsulta de la base de datos
        /// </summary>
        /// <remarks>
        /// Generalmente se deberá cambiar cuando se añade el número de base de datos (1)
        /// </remarks>
        public static string CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        /// <summary>
        /// True cuando se ha llamado a <see cref="Dispose"/>
        /// </summary>
        public bool IsDisposed
        {
            get { return m_isDisposed; }
            protected set { m_isDisposed = value; }
        }

        /// <summary>
        /// La cadena de conexión actual
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                switch (CurrentServer)
                {
                    case ServerType.SqlServer:
                        return SQLServer.ConnectionString;
                    case ServerType.MySql:
                        return MySQL.ConnectionString;
                    case ServerType.Oracle:
                        return Oracle.ConnectionString;
                    case ServerType.Access:
                        throw new InvalidOperationException("Esto no es un motor de base de datos, usa algo de verdad");
                    case ServerType.PostgreSQL:
                        return PostgreSQL.ConnectionString;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Motor concreto de base de datos que veremos
        /// </summary>
        public static IDB Create()
        {
            switch (CurrentServer)
            {
                case ServerType.SqlServer: return new SQLServer();
                case ServerType.MySql: return new MySQL();
                case ServerType.Access: return new Access();
                case ServerType.Oracle: return new Oracle();
                case ServerType.SQLite: return new SQLite();
                case ServerType.PostgreSQL: return new PostgreSQL();
            }

            return null;
        }

        public static IDB Create(string Query)
        {
            switch (CurrentServer)
            {
                case ServerType.SqlServer: return new SQLServer(Query);
                case ServerType.MySql: return new MySQL(Query);
                case ServerType.Access: return new Access(Query);
                case ServerType.Oracle: return new Oracle(Query);
                case ServerType.PostgreSQL: return new PostgreSQL(Query);
            }

            return null;
        }

        public virtual string StringDelimiter
        {
            get { return null; }
        }

        /// <summary>
        /// Devuelve la consulta <paramref name="query"/> parseada.
        /// </summary>
        /// <param name="query">La consulta original</param>
        /// <returns>La consulta parseada</returns>
        public static string GetQuery(string query)
        {
            switch (CurrentServer)
            {
                case ServerType.MySql: MySQL.ParseQuery(ref query); break;
                case ServerType.Oracle: Oracle.ParseQuery(ref query, true); break;
                case ServerType.PostgreSQL: PostgreSQL.ParseQuery(ref query); break;
                default: ParseQuery(ref query); break;
            }

            return query;
        }

        /// <summary>
        /// Devuelve una consulta insert, u update...
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columns"></param>
        /// <param name="values"></param>
        /// <param name="key"></param>
        /// <param name="ignore"></param>
        /// <returns></returns>
        public static string GetInsertOrUpdateQuery(string table, string[] columns, string[] values, string key = null, bool ignore = false)
        {
            string query;

            if (key == null)
            {
                // Primero eliminamos espacios en blanco y escapamos las comillas
                for (int i = 0, cnt = values.Length; i < cnt; i++)
                {
                    values[i] = values[i]?.Trim().Replace("'", "''");
                }

                // Si se especifica null como key, se hará una inserción
                query = "INSERT INTO " + table +
                    " (" + string.Join(",", columns) +
                    ") VALUES ('" + string.Join("', '", values) + "')";
            }
            else
            {
                string[] queryParams = new string[columns.Length];

                for (int i = 0; i < columns.Length; i++)
                {
                    queryParams[i] = "[" + columns[i] + "] = '" + values[i].Replace("'", "''") + "'";
                }

                if (key == string.Empty)
                {
                    query =
                    "UPDATE " + table +
                    " SET " + string.Join(", ", queryParams);
                }
                else
                {
                    query =
                        "UPDATE " + table +
                        " SET " + string.Join(", ", queryParams) +
                        " WHERE " + key;
                }
            }

            ParseQuery(ref query);

            return query;
        }

        /// <summary>
        /// Devuelve una consulta DELETE
        /// </summary>
        /// <returns></returns>
        public static string GetDeleteQuery(string table, string condition = null)
        {
            return "DELETE FROM " + table +
                    (!string.IsNullOrEmpty(condition) ? " WHERE " + condition : string.Empty);
        }

        /// <summary>
        /// NO CONTEMPLADO EN TODOS LOS TIPOS DE BBDD
        /// </summary>
        /// <param name="image"></param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static string GetImageQuery(Image image, string table, string field, string condition)
        {
            // Se guarda la imagen como array de bytes
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Jpeg);
            var output = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(output, 0, (int)stream.Length);

            // Convertimos la imagen a string base64
            string base64 = output.ToBase64String(Base64FormattingOptions.None);

            return string.Format("UPDATE {0} SET {1}='{2}' {3}", table, field, base64, condition);
        }

        /// <summary>
        /// Parsea la consulta SQL [c] por <see cref="CompanyId"/> para que se pueda ejecutar correctamente en el motor de base de datos
        /// </summary>
        /// <param name="query">La consulta a cambiar</param>
        /// <param name="select">True cuando haya que añadirle TABLE ALIAS, importante para cuando hacemos SELECTS por ejemplo</param>
        public static string ParseQuery(ref string query, bool select = false)
        {
            query = query.Replace("[c]", m_companyId);

            return query;
        }

        /// <summary>
        /// Dará un nuevo valor a <see cref="CurrentServer"/>
        /// </summary>
        /// <param name="newServer"></param>
        public static void SetCurrentServer(string newServer)
        {
            switch (newServer)
            {
                case "SQL Server":
                    CurrentServer = ServerType.SqlServer;
                    break;
                case "MySQL":
                    CurrentServer = ServerType.MySql;
                    break;
                case "Access":
                    CurrentServer = ServerType.Access;
                    break;
                case "PostgreSQL":
                    CurrentServer = ServerType.PostgreSQL;
                    break;
                default:
                    CurrentServer = ServerType.Oracle;
                    break;
            }
        }

        /// <summary>
        /// Carga el String de conexión a servidor dato el usuario y password.
        /// Cada motor implementa una versión de éste método.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        public static void ObtainConnectionString(string user, string password, bool encryptConnection, bool acceptAllCertificates)
        {
            switch (CurrentServer)
            {
                case ServerType.SqlServer: SQLServer.ObtainConnectionString(user, password, "master", encryptConnection, acceptAllCertificates); break;
                case ServerType.MySql: MySQL.ObtainConnectionString(user, password, "mysql", encryptConnection, acceptAllCertificates); break;
                case ServerType.Access: Access.ObtainConnectionString(user, password, string.Empty); break;
                case ServerType.Oracle: Oracle.ObtainConnectionString(user, password, ConnectionSettings.ServerAddress); break;
                case ServerType.PostgreSQL: PostgreSQL.ObtainConnectionString(user, password, "postgres", encryptConnection, acceptAllCertificates); break;
            }
        }

        public static void ObtainConnectionString(string user, string password, string database, bool encryptConnection, bool acceptAllCertificates)
        {
            switch (ConnectionSettings.ServerType)
            {
                case ServerType.SqlServer: SQLServer.ObtainConnectionString(user, password, database, encryptConnection, acceptAllCertificates); break;
                case ServerType.MySql: MySQL.ObtainConnectionString(user, password, database, encryptConnection, acceptAllCertificates); break;
                case ServerType.Access: Access.ObtainConnectionString(user, password, database); break;
                case ServerType.Oracle: Oracle.ObtainConnectionString(user, password, database); break;
                case ServerType.SQLite: SQLite.ObtainConnectionString(user, password, database); break;
                case ServerType.PostgreSQL: PostgreSQL.ObtainConnectionString(user, password, database, encryptConnection, acceptAllCertificates); break;
            }
        }

        public static void ObtainConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool acceptAllCertificates)
        {
            User = user;

            switch (CurrentServer)
            {
                case ServerType.SqlServer: SQLServer.ObtainConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, acceptAllCertificates); break;
                case ServerType.MySql: MySQL.ObtainConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, acceptAllCertificates); break;
                case ServerType.Access: Access.ObtainConnectionString(user, password, database, authentificationType, serverAddress); break;
                case ServerType.Oracle: Oracle.ObtainConnectionString(user, password, database, authentificationType, serverAddress); break;
                case ServerType.SQLite: SQLite.ObtainConnectionString(user, password, database); break;
                case ServerType.PostgreSQL: PostgreSQL.ObtainConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, acceptAllCertificates); break;
            }
        }

        public static void ObtainConnectionString(DbSettings dbSettings, string database = null)
        {
            var user = dbSettings.User;
            var pass = dbSettings.Password;
            database = string.IsNullOrEmpty(database) ? dbSettings.Database : database;
            var options = (int)dbSettings.DbAuthentificationSystem;
            var serverAddress = dbSettings.ServerAddress;
            var encryptConnection = dbSettings.EncryptConnection;
            var acceptAnyCertificate = dbSettings.AcceptAnyCertificate;

            ObtainConnectionString(user, pass, database, options, serverAddress, encryptConnection, acceptAnyCertificate);
        }

        public static string ReturnConnectionString(ServerType server, string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
        {
            switch (server)
            {
                case ServerType.SqlServer: return SQLServer.ReturnConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, AcceptAnyCertificate);
                case ServerType.MySql: return MySQL.ReturnConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, AcceptAnyCertificate);
                case ServerType.Access: return Access.ReturnConnectionString(user, password, database, authentificationType, serverAddress);
                case ServerType.Oracle: return Oracle.ReturnConnectionString(user, password, database, authentificationType, serverAddress);
                case ServerType.SQLite: return SQLite.ReturnConnectionString(user, password, database, authentificationType, serverAddress);
                case ServerType.PostgreSQL: return PostgreSQL.ReturnConnectionString(user, password, database, authentificationType, serverAddress, encryptConnection, AcceptAnyCertificate);

                default: return string.Empty;
            }
        }

        /// <summary>
        /// Ejecuta una consulta sin resultados
        /// </summary>
        /// <param name="query">Consulta</param>
        /// <example>IDB.NonQuery("INSERT * INTO NasPlanTrim ( Leyenda , Tipo , Año ) VALUES ( '[Leyenda]' , {nPlanTrim} , [Año] )");</example>
        public static bool NonQuery(string query)
        {
            query = query.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.NonQuery(query);
                case ServerType.MySql: return MySQL.NonQuery(query);
                case ServerType.Access: return Access.NonQuery(query);
                case ServerType.Oracle: return Oracle.NonQuery(query);
                case ServerType.SQLite: return SQLite.NonQuery(query);
                case ServerType.PostgreSQL: return PostgreSQL.NonQuery(query);

                default: return true;
            }
        }

        /// <summary>
        /// Testea la conexión con el motor de base de datos actual
        /// </summary>
        public static bool TestConnection()
        {
            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.TestConnection();
                case ServerType.MySql: return MySQL.TestConnection();
                case ServerType.Access: return Access.TestConnection();
                case ServerType.Oracle: return Oracle.TestConnection();
                case ServerType.SQLite: return SQLite.TestConnection();
                case ServerType.PostgreSQL: return PostgreSQL.TestConnection();

                default: return false;
            }
        }

        /// <summary>
        /// Ejecuta una consulta escalar
        /// </summary>
        /// <param name="query">Consulta</param>
        /// <returns>El long en caso de éxito, -1 en caso de error o vacío</returns>
        public static long Scalar(string query)
        {
            query = query.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Scalar(query);
                case ServerType.MySql: return MySQL.Scalar(query);
                case ServerType.Oracle: return Oracle.Scalar(query);
                case ServerType.Access: return Access.Scalar(query);
                case ServerType.PostgreSQL: return PostgreSQL.Scalar(query);
                case ServerType.SQLite: return SQLite.Scalar(query);

                default: return 0;
            }
        }

        /// <summary>
        /// Inserta en una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a rellenar</param>
        /// <param name="values">Valores que contendrán éstas columnas</param>
        public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Save(table, columns, values, ignore);
                case ServerType.MySql: return MySQL.Save(table, columns, values, ignore);
                case ServerType.Oracle: return Oracle.Save(table, columns, values, ignore);
                case ServerType.Access: return Access.Save(table, columns, values, ignore);
                case ServerType.PostgreSQL: return PostgreSQL.Save(table, columns, values, ignore);

                default: return true;
            }
        }

        /// <summary>
        /// Inserta o actualiza en una tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="columns">Columnas a rellenar</param>
        /// <param name="values">Valores que contendrán éstas columnas</param>
        /// <param name="key">Condición normalmente de id</param>
        /// <example>
        ///  MySQL.Save("TipoDescuentos", new string[] { "Descuento", "Concepto" }, new string[] { "15", "Lunes por la tarde" }, "id_TipoDescuento='1'");
        /// </example>
        public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Save(table, columns, values, key, ignore);
                case ServerType.MySql: return MySQL.Save(table, columns, values, key, ignore);
                case ServerType.Oracle: return Oracle.Save(table, columns, values, key, ignore);
                case ServerType.Access: return Access.Save(table, columns, values, key, ignore);
                case ServerType.PostgreSQL: return PostgreSQL.Save(table, columns, values, key, ignore);

                default: return true;
            }
        }

        ///<summary>
        ///<para>Eliminará los registros de la tabla</para>
        ///</summary>
        public static bool Delete(string table)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Delete(table);
                case ServerType.MySql: return MySQL.Delete(table);
                case ServerType.Access: return Access.Delete(table);
                case ServerType.Oracle: return Oracle.Delete(table);
                case ServerType.PostgreSQL: return PostgreSQL.Delete(table);

                default: return true;
            }
        }

        ///<summary>
        ///<para>Eliminará los registros de la tabla que cumplan la condición</para>
        ///</summary>
        public static bool Delete(string table, string condition)
        {
            table = table.Replace("[c]", m_companyId);
            condition = condition.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Delete(table, condition);
                case ServerType.MySql: return MySQL.Delete(table, condition);
                case ServerType.Access: return Access.Delete(table, condition);
                case ServerType.Oracle: return Oracle.Delete(table, condition);
                case ServerType.PostgreSQL: return PostgreSQL.Delete(table, condition);

                default: return true;
            }
        }

        /// <summary>
        /// Devuelve el BD anterior filado por <paramref name="id"/>
        /// </summary>
        /// <param name="id">Obtiene el cliente anterior</param>
        public static IDB Previous(string table, string id)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Previous(table, id);
                case ServerType.MySql: return MySQL.Previous(table, id);
                case ServerType.Access: return Access.Previous(table, id);
                case ServerType.Oracle: return Oracle.Previous(table, id);
                case ServerType.PostgreSQL: return PostgreSQL.Previous(table, id);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD anterior filado por <paramref name="idValue"/>
        /// </summary>
        /// <param name="idField">El nombre de la columna de id, "Codigo" por ejemplo (si se introdujera un cadena vacía, se regresaría al valor por defecto "Codigo")</param>
        /// <param name="idValue">El valor de la columna, "40" por ejemplo, cuidado porque no puede filarse por nulos</param>
        public static IDB Previous(string table, string idField, string idValue)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Previous(table, idField, idValue);
                case ServerType.MySql: return MySQL.Previous(table, idField, idValue);
                case ServerType.Access: return Access.Previous(table, idField, idValue);
                case ServerType.Oracle: return Oracle.Previous(table, idField, idValue);
                case ServerType.PostgreSQL: return PostgreSQL.Previous(table, idField, idValue);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD anterior filado por <paramref name="idValue"/>
        /// </summary>
        /// <param name="idField">El nombre de la columna de id, "Codigo" por ejemplo (si se introdujera un cadena vacía, se regresaría al valor por defecto "Codigo")</param>
        /// <param name="idValue">El valor de la columna, "40" por ejemplo, cuidado porque no puede filarse por nulos</param>
        /// <param name="constantKey">La clave que se deberá mirar, habrá que hacer OR para filarse sólo por un id</param>
        /// <param name="constantValue">El valor que deberá concordar constantKey</param>
        public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Previous(table, idField, idValue, constantKey, constantValue);
                case ServerType.MySql: return MySQL.Previous(table, idField, idValue, constantKey, constantValue);
                case ServerType.Access: return Access.Previous(table, idField, idValue, constantKey, constantValue);
                case ServerType.Oracle: return Oracle.Previous(table, idField, idValue, constantKey, constantValue);
                case ServerType.PostgreSQL: return PostgreSQL.Previous(table, idField, idValue, constantKey, constantValue);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD anterior filado por <paramref name="idType"/>
        /// </summary>
        /// <param name="idField">El nombre de la columna de id, "idTipo_documento" por ejemplo (si se introdujera un cadena vacía, se regresaría al valor por defecto "Codigo")</param>
        /// <param name="idValue">El valor de la columna, "40" por ejemplo, cuidado porque no puede filarse por nulos</param>
        /// <param name="idType">La clave que se deberá mirar (compara por numérico), habrá que hacer OR para filarse sólo por un id</param>
        public static IDB PreviousReport(string table, string idField, string idValue, string idType)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.PreviousReport(table, idField, idValue, idType);
                case ServerType.MySql: return MySQL.PreviousReport(table, idField, idValue, idType);
                case ServerType.Access: return Access.PreviousReport(table, idField, idValue, idType);
                case ServerType.Oracle: return Oracle.PreviousReport(table, idField, idValue, idType);
                case ServerType.PostgreSQL: return PostgreSQL.PreviousReport(table, idField, idValue, idType);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD siguiente filado por <paramref name="id"/>
        /// </summary>
        public static IDB Next(string table, string id)
        {
            table = table.Replace("[c]", m_companyId);

            switch(CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Next(table, id);
                case ServerType.MySql: return MySQL.Next(table, id);
                case ServerType.Access: return Access.Next(table, id);
                case ServerType.Oracle: return Oracle.Next(table, id);
                case ServerType.PostgreSQL: return PostgreSQL.Next(table, id);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD siguiente filado por <paramref name="idValue"/>
        /// </summary>
        public static IDB Next(string table, string idField, string idValue)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Next(table, idField, idValue);
                case ServerType.MySql: return MySQL.Next(table, idField, idValue);
                case ServerType.Access: return Access.Next(table, idField, idValue);
                case ServerType.Oracle: return Oracle.Next(table, idField, idValue);
                case ServerType.PostgreSQL: return PostgreSQL.Next(table, idField, idValue);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD siguiente filado por <paramref name="idValue"/>
        /// </summary>
        public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.Next(table, idField, idValue, constantKey, constantValue);
                case ServerType.MySql: return MySQL.Next(table, idField, idValue, constantKey, constantValue);
                case ServerType.Access: return Access.Next(table, idField, idValue, constantKey, constantValue);
                case ServerType.Oracle: return Oracle.Next(table, idField, idValue, constantKey, constantValue);
                case ServerType.PostgreSQL: return PostgreSQL.Next(table, idField, idValue, constantKey, constantValue);
            }

            return null;
        }

        /// <summary>
        /// Devuelve el BD siguiente filado por <paramref name="idType"/>
        /// </summary>
        public static IDB NextReport(string table, string idField, string idValue, string idType)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.NextReport(table, idField, idValue, idType);
                case ServerType.MySql: return MySQL.NextReport(table, idField, idValue, idType);
                case ServerType.Access: return Access.NextReport(table, idField, idValue, idType);
                case ServerType.Oracle: return Oracle.NextReport(table, idField, idValue, idType);
                case ServerType.PostgreSQL: return PostgreSQL.NextReport(table, idField, idValue, idType);
            }

            return null;
        }

        /// <summary>
        /// Comprueba la existencia de una tabla
        /// </summary>
        /// <param name="tableName"></param>
        public static bool TableExists(string tableName)
        {
            bool exists = true;

            tableName = tableName.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    exists = (Scalar("SELECT COUNT(OBJECT_ID('" + EscapeLiteral(tableName) + "', 'U'))") > 0);
                    break;
                case ServerType.MySql:
                    MySQL mySql = new MySQL("SHOW TABLES LIKE '" + EscapeLiteral(tableName) + "'");
                    exists = mySql.HasRows;
                    mySql.CloseReader();
                    break;
                case ServerType.Access:
                    Access access = new Access("SELECT TOP 1 * FROM " + tableName);
                    exists = !access.HasErrors;
                    access.CloseReader();
                    break;
                case ServerType.Oracle:
                    exists = (Scalar("SELECT COUNT(*) FROM USER_TABLES WHERE TABLE_NAME = '" + EscapeLiteral(tableName.ToUpper()) + "'") > 0);
                    break;
                case ServerType.PostgreSQL:
                    // Note: information_schema.tables will return all schemas names, but cannot remove or execute them, the public schema is the one we want
                    exists = (Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'public' AND table_name = '" + EscapeLiteral(tableName) + "'") > 0);
                    break;
            }

            return exists;
        }

        /// <summary>
        /// Comprueba la existencia de una tabla, <paramref name="like"/> nos dirá si eso si chequeamos por SIMILTUD
        /// </summary>
        /// <param name="tableName">Nombre de la tabla</param>
        /// <param name="like">True para chequeo falto de congruencia, líbre</param>
        /// <returns>True si existe</returns>
        public static bool TableExists(string tableName, bool like)
        {
            bool exists = true;
            var relationalOperator = like ? "LIKE " : "=";
            string percentage = like ? "%" : string.Empty;

            tableName = tableName.Replace("[c]", m_companyId);

            string query;
            string tableLiteral = EscapeLiteral(tableName);
            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    query = "SELECT COUNT(name) FROM SYSOBJECTS WHERE XTYPE = 'U' AND UPPER(name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (Scalar(query) > 0);
                    break;
                case ServerType.MySql:
                    query = "SHOW TABLES LIKE '" + tableLiteral + percentage + "'";
                    MySQL mySql = new MySQL(query);
                    mySql.Query(query);
                    exists = mySql.HasRows;
                    mySql.CloseReader();
                    break;
                case ServerType.Access:
                    Access access = new Access();
                    access.Query("SELECT TOP 1 * FROM " + tableName, true);
                    exists = !access.HasErrors;
                    access.CloseReader();
                    break;
                case ServerType.Oracle:
                    query = "SELECT COUNT(*) FROM ALL_TABLES WHERE UPPER(TABLE_NAME) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (Scalar(query) > 0);
                    break;
                case ServerType.SQLite:
                    query = "SELECT COUNT(*) FROM SQLITE_MASTER WHERE type='table' AND UPPER(name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (Scalar(query) > 0);
                    break;
                case ServerType.PostgreSQL:
                    query = "SELECT COUNT(table_name) FROM INFORMATION_SCHEMA.TABLES WHERE UPPER(table_name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (Scalar(query) > 0);
                    break;
            }

            return exists;
        }

        /// <summary>
        /// Comprueba si existe la base de datos
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool DatabaseExists(string name)
        {
            bool exists = true;

            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    exists = (Scalar("SELECT COUNT(*) FROM sysdatabases WHERE (name = '" + EscapeLiteral(name) + "')") > 0);
                    break;
                case ServerType.MySql:
                    MySQL mySql = new MySQL("SHOW DATABASES LIKE '" + EscapeLiteral(name) + "'");
                    if (!mySql.HasRows && !mySql.HasErrors)// Linux se comporta diferente, ¿Por qué? ni idea.
                    {
                        mySql.CloseReader();
                        mySql.Query("SHOW DATABASES LIKE '" + EscapeLiteral(name.ToLower()) + "'");
                    }
                    exists = mySql.HasRows;
                    mySql.CloseReader();
                    break;
                case ServerType.Oracle: break;
                case ServerType.Access:
                    Access access = new Access("SELECT Codigo FROM Empresas");
                    access.CloseReader();
                    exists = !access.HasErrors;
                    break;
                case ServerType.PostgreSQL:
                    exists = (Scalar("SELECT 1 from pg_database WHERE datname='" + EscapeLiteral(name) + "'") > 0);
                    break;
            }

            return exists;
        }

        /// <summary>
        /// Escapa <paramref name="value"/> para usarlo dentro de un literal de cadena SQL del motor actual
        /// </summary>
        internal static string EscapeLiteral(string value)
        {
            if (value == null) return null;

            if (CurrentServer == ServerType.MySql)
            {
                value = value.Replace("\\", "\\\\");
            }

            return value.Replace("'", "''");
        }

        /// <summary>
        /// Llamamos para ejecutar las consultas alojadas en el motor de base de datos actual.
        /// </summary>
        /// <param name="query"></param>
        public void Query(string query)
        {
            Query(query, false);
        }

        /// <summary>
        /// Cierra la conexión para seguir usando MDB
        /// </summary>
        public static void CloseConnection()
        {
            switch (CurrentServer)
            {
                case ServerType.Access:
                    {
                        Access.CloseConnection();
                        return;
                    }
            }
        }

        /// <summary>
        /// Obtiene la imagen <paramref name="image"/> y la añade a <paramref name="table"/> en el campo <paramref name="field"/>
        /// </summary>
        /// <param name="image">imagen a añadir en la entidad</param>
        /// <param name="table">Tabla donde se guardará la imagen</param>
        /// <param name="field">Campo donde será guardada la imagen</param>
        /// <param name="condition">Condición de la consulta SQL</param>
        public static bool PictureBoxToBD(Image image, string table, string field, string condition)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.PictureBoxToBD(image, table, field, condition);
                case ServerType.MySql: return MySQL.PictureBoxToBD(image, table, field, condition);
                case ServerType.Access: return true;
                case ServerType.Oracle: return Oracle.PictureBoxToBD(image, table, field, condition);
                case ServerType.PostgreSQL: return PostgreSQL.PictureBoxToBD(image, table, field, condition);

                default: return false;
            }
        }

        /// <summary>
        /// Salva nueva Face en base de datos con diferente sistema
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fields"></param>
        /// <param name="data"></param>
        /// <param name="photo"></param>
        /// <returns></returns>
        public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.SaveNewFaceToBD(table, fields, data, photo);
                case ServerType.MySql: return MySQL.SaveNewFaceToBD(table, fields, data, photo);
                case ServerType.Access: throw new NotSupportedException(ExceptionTexts.OperationNotSupportedInDatabaseManager);
                case ServerType.Oracle: return Oracle.SaveNewFaceToBD(table, fields, data, photo);
                case ServerType.PostgreSQL: return PostgreSQL.SaveNewFaceToBD(table, fields, data, photo);

                default: return false;
            }
        }

        /// <summary>
        /// Modifica una imagen determinada que ya existe en base de datos
        /// </summary>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <param name="condition"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
        {
            table = table.Replace("[c]", m_companyId);

            switch (CurrentServer)
            {
                case ServerType.SqlServer: return SQLServer.ModifyFaceInDB(table, field, condition, image);
                case ServerType.MySql: return MySQL.ModifyFaceInDB(table, field, condition, image);
                case ServerType.Access: return true;
                case ServerType.Oracle: return true;
                case ServerType.PostgreSQL: return true;

                default: return false;
            }
        }

        /// <summary>
        /// Comprueba la existencia de <paramref name="field"/> en <paramref name="table"/>
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <param name="field">Nombre de la columna</param>
        /// <returns>Si existe o no, verdad o falso</returns>
        public static FieldExists FieldExits(string table, string field)
        {
            IDB idb = IDB.Create();
            FieldExists cResult = FieldExists.NotExist;

            idb.Query("SELECT * FROM " + table.ToUpper());

            var columns = Enumerable.Range(0, idb.FieldCount)
                                    .Select(idb.GetFieldName);

            cResult = idb.HasErrors
                ? FieldExists.Error
                : columns.Contains(field, StringComparer.InvariantCultureIgnoreCase)
                    ? FieldExists.Exist
                    : FieldExists.NotExist;

            idb.CloseReader();

            if (idb.HasErrors)
            {
                cResult = FieldExists.Error;
            }

            return cResult;
        }

        /// <summary>
        /// Intenta eliminar tableName de todos los esquemas, luego sin esquema
        /// </summary>
        /// <param name="schemas"></param>
        /// <param name="tableName"></param>
        /// <returns>bool o null en caso de que no haya encontrado la tabla</returns>
        public virtual bool? DropTable(string[] schemas, string tableName)
        {
            bool? dropped = null;

            if (schemas == null || !schemas.Any())
            {
                if (TransactionTableExists(tableName))
                {
                    dropped = TransactionalNonQuery("DROP TABLE " + tableName);
                }
            }
            else
            {
                for (int i = 0, tot = schemas.Length; i < tot; i++)
                {
                    // The default schema (null) keeps the table under its own name.
                    var tableNameSchema = schemas[i] == null ? tableName : schemas[i] + "." + tableName;

                    if (TransactionTableExists(tableNameSchema))
                    {
                        dropped = TransactionalNonQuery("DROP TABLE " + tableNameSchema);
                    }
                }
            }

            return dropped;
        }

        /// <summary>
        /// Concatena una lista de strings en una SqlString dependiendo del motor
        /// </summary>
        /// <param name="args"></param>
        /// <returns>Una cadena de SQL válida</returns>
        public string Concat(params string[] args)
        {
            string sqlString;
            if (string.IsNullOrEmpty(StringDelimiter))
            {
                sqlString = "CONCAT(" + string.Join(", ", args) + ")";
            }
            else
            {
                sqlString = string.Join(" " + StringDelimiter + " ", args);
            }

            return sqlString;
        }

        /// <summary>
        /// Selecciona los <paramref name="columns"/> de la tabla <paramref name="table"/>
        /// </summary>
        /// <param name="top">Número de filas para el take</param>
        /// <param name="columns">Las columnas a seleccionar</param>
        /// <param name="table">La tabla a seleccionar</param>
        /// <param name="condition">Sin WHERE, sólo con la condición</param>
        /// <param name="order">Sin ORDER BY, sólo con lo que se ordenará</param>
        public void QueryTop(int top, string columns, string table, string condition = null, string order = null)
        {
            // Por defecto "WHERE "
            string where = string.IsNullOrEmpty(condition) ? string.Empty : string.Format(" WHERE {0}", condition);
            // Por defecto "ORDER BY"
            string sortKey = string.IsNullOrEmpty(order) ? string.Empty : " ORDER BY " + order;
            string query;

            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    query = string.Format("SELECT TOP ({0}) {1} FROM {2}{3}{4}", top, columns, table, where, sortKey);
                    Query(query);
                    break;
                case ServerType.MySql:
                case ServerType.PostgreSQL:
                    query = string.Format("SELECT {0} FROM {1}{2}{3} LIMIT {4}", columns, table, where, sortKey, top);
                    Query(query);
                    break;
                case ServerType.Access:
                    break;
                case ServerType.Oracle:
                    query = string.IsNullOrEmpty(condition)
                        ? string.Format("SELECT * FROM (SELECT {0} FROM {1}{3}) WHERE ROWNUM <= {2}", columns, table, top, sortKey)
                        : string.Format("SELECT * FROM (SELECT {0} FROM {1}{2}{4}) WHERE ROWNUM <= {3}", columns, table, where, top, sortKey);
                    Query(query);
                    break;
                case ServerType.Xml:
                    break;
                case ServerType.SQLite:
                    break;
            }
        }

        public virtual bool IsDBNull(string Column)
        {
            return m_dr.IsDBNull(m_dr.GetOrdinal(Column));
        }

        public virtual TType Get<TType>(string Column)
        {
            return Get(Column, default(TType));
        }

        public virtual TType Get<TType>(string Column, TType Default)
        {
            if (IsDBNull(Column))
            {
                return Default;
            }

            return m_dr.GetFieldValue<TType>(m_dr.GetOrdinal(Column));
        }

        public virtual float GetFloat(string Column)
        {
            return GetFloat(Column, 0);
        }

        public virtual float GetFloat(string Column, float Default)
        {
            if (m_dr[Column] == DBNull.Value) return Default;

            string number = m_dr[Column].ToString().Trim().ReplaceOcurrences(",", ".");

            float value;
            if (!float.TryParse(number,
                                NumberStyles.AllowLeadingSign |
                                NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture.NumberFormat,
                                out value))
            {
                throw new ApplicationException("Error parsing " + number + " to float");
            }

            return value;
        }

        /// <summary>
        /// Obtiene la foto del cliente referenciado por BD
        /// </summary>
        public Image GetFoto(string column)
        {
            char[] charsToTrim = { ' ', '\t', '\r', '\n' };
            Image img = null;

            if (m_dr[column] != DBNull.Value)
            {
                byte[] photoBytes = (byte[])m_dr[column];
                try
                {
                    if (photoBytes.Length > 0)
                    {
                        // Es una imagen en base64
                        //Se recibe la cadena, se elimina todo espacio en blanco a la derecha y se elimina el encabezado original.
                        string cadena = Encoding.UTF8.GetString(photoBytes);
                        cadena = cadena.TrimEnd(charsToTrim);
                        StringExtensions.Scratch(ref cadena, "data:image/jpeg;base64,", true);

                        var isBase64 = cadena.IsBase64();

                        if (isBase64)
                        {
                            img = cadena.Base64ToImage();
                        }

                        // Es una imagen en formato binario
                        else
                        {
                            var mspictures = new MemoryStream(photoBytes);
                            img = Image.FromStream(mspictures);
                            mspictures.Position = 0;
                        }
                    }
                }
                catch
                {
                    Err.Code = "4";
                }
            }

            return img;
        }

        /// <summary>
        /// Comprueba la existencia de una columna en una tabla
        /// </summary>
        /// <param name="Column"></param>
        public virtual bool HasField(string Column)
        {
            for (int i = 0; i < m_dr.FieldCount; i++)
            {
                if (m_dr.GetName(i).Equals(Column, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Comprueba si un fiels es NULO
        /// </summary>
        /// <param name="Column">El campo</param>
        /// <returns>True si <paramref name="Column"/> es NULL</returns>
        public virtual bool IsNull(string Column)
        {
            for (int i = 0; i < m_dr.FieldCount; i++)
            {
                if (m_dr.GetName(i).Equals(Column, StringComparison.InvariantCultureIgnoreCase)
                    && !m_dr.IsDBNull(i)) return false;
            }

            return true;
        }

        /// <param name="table"></param>
        /// <param name="fields"></param>
        /// <param name="valuesTuples"></param>
        public virtual bool TransactionBulkSave(string table, DBColumn[] fields, List<object[]> valuesTuples)
        {
            throw new NotImplementedException();
        }

        public virtual void CloseConn(bool checkOpenState)
        {

        }

        /// <summary>
        /// Comprueba la existencia de <paramref name="field"/> en la tabla <paramref name="table"/>
        /// </summary>
        /// <param name="table">La tabla a la que se le comprobará el campo</param>
        /// <param name="field">El campo que se comprorbará</param>
        public FieldExists TransactionFieldExist(string table, string field)
        {
            FieldExists result = FieldExists.NotExist;

            Query(GetFieldExistQuery(table, field), true);

            if (HasErrors)
            {
                result = FieldExists.Error;
            }
            else
            {
                result = HasRows ? FieldExists.Exist : FieldExists.NotExist;
            }

            CloseReader();

            return result;
        }

        protected virtual string GetFieldExistQuery(string table, string field)
        {
            return "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE UPPER(TABLE_NAME) = UPPER('" + EscapeLiteral(table) + "') AND UPPER(COLUMN_NAME) = UPPER('" + EscapeLiteral(field) + "')";
        }

        public virtual FieldExists TransactionConstraintExists(string companyId, string table, string constraint)
        {
            var query = GetConstraintExistsQuery(table + companyId, constraint);

            if (string.IsNullOrEmpty(query))
            {
                return FieldExists.Exist;
            }

            FieldExists result = FieldExists.NotExist;

            Query(query, true);

            if (HasErrors)
            {
                result = FieldExists.Error;
            }
            else
            {
                result = HasRows ? FieldExists.Exist : FieldExists.NotExist;
            }

            CloseReader();

            return result;
        }

        protected virtual string GetConstraintExistsQuery(string table, string constraint)
        {
            return null;
        }

        public virtual string TransactionalGetStoredProcedureArgumentsInfo(string name)
        {
            return string.Empty;
        }

        public bool GetNumericSeparators(out string decimalSeparator, out string thousandSeparator)
        {
            var numericSeparators = string.Empty;

            decimalSeparator = ".";
            thousandSeparator = ",";

            if (CurrentServer == ServerType.Oracle)
            {
                string query = "SELECT * FROM nls_session_parameters WHERE parameter = 'NLS_NUMERIC_CHARACTERS'";
                Query(query);

                if (Read())
                {
                    numericSeparators = GetString("VALUE");
                    decimalSeparator = numericSeparators[0].ToString();
                    thousandSeparator = numericSeparators[1].ToString();
                }
                CloseReader();
            }
            return !HasErrors;
        }

        /// <summary>
        /// Comprueba la existencia de una tabla, <paramref name="like"/> nos dirá si eso si chequeamos por SIMILTUD
        /// </summary>
        /// <param name="tableName">Nombre de la tabla</param>
        /// <param name="like">True para chequeo falto de congruencia, líbre</param>
        /// <returns>True si existe</returns>
        public bool TransactionTableExists(string tableName, bool like = false)
        {
            bool exists = true;
            var relationalOperator = like ? "LIKE " : "=";
            string percentage = like ? "%" : string.Empty;

            tableName = tableName.Replace("[c]", m_companyId);

            string query;
            string tableLiteral = EscapeLiteral(tableName);

            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    query = "SELECT COUNT(name) FROM SYSOBJECTS WHERE XTYPE = 'U' AND UPPER(name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (TransactionScalar(query) > 0);
                    break;
                case ServerType.MySql:
                    // A table of another schema ("archivo.X") is looked for in that schema.
                    query = (tableName.Contains(".") ? "SHOW TABLES FROM " + tableName.Substring(0, tableName.IndexOf('.')) : "SHOW TABLES")
                        + " LIKE '" + EscapeLiteral(tableName.Substring(tableName.IndexOf('.') + 1)) + percentage + "'";
                    Query(query, true);
                    exists = HasRows;
                    CloseReader();
                    break;
                case ServerType.Access:
                    Query("SELECT TOP 1 * FROM " + tableName, true);
                    exists = !HasErrors;
                    CloseReader();
                    break;
                case ServerType.Oracle:
                    query = "SELECT COUNT(*) FROM ALL_TABLES WHERE UPPER(TABLE_NAME) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (TransactionScalar(query) > 0);
                    break;
                case ServerType.SQLite:
                    query = "SELECT COUNT(*) FROM SQLITE_MASTER WHERE type='table' AND UPPER(name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (TransactionScalar(query) > 0);
                    break;
                case ServerType.PostgreSQL:
                    query = "SELECT COUNT(table_name) FROM INFORMATION_SCHEMA.TABLES WHERE UPPER(" + (tableName.Contains(".") ? "table_schema || '.' || " : string.Empty)
                        + "table_name) " + relationalOperator + " UPPER('" + tableLiteral + percentage + "')";
                    exists = (TransactionScalar(query) > 0);
                    break;
            }

            return exists;
        }

        public static string GetLPAD(string field, int length, string pad)
        {
            string lPAD = "";

            switch (CurrentServer)
            {
                case ServerType.SqlServer:
                    lPAD = "REPLACE(STR(" + field + ", " + length + "), ' ', '" + pad + "')";
                    break;
                case ServerType.MySql:
                case ServerType.PostgreSQL:
                    lPAD = string.Format("LPAD({0}, {1}, '{2}')", field, length, pad);
                    break;
                default:
                    var paddingChain = Enumerable.Repeat(pad, length).Aggregate(string.Empty, string.Concat);
                    lPAD = string.Format("SUBSTR(CONCAT('{0}', {1}), -{2}, {3})",
                        paddingChain, field, length, length);
                    break;
            }
            return lPAD;
        }

        public void Dispose()
        {
            CloseReader();
            CloseTransaction();
            CloseConn(false);
            IsDisposed = true;
        }

        protected static void LogQuery(string query)
        {
            lock (m_fileLock)
            {
                if (Standalone.Database.LogSQL || TestingCommon.Database.LogSQL)
                {
                    string assemblyDir = ExtensionMethods.CommonExtensions.GetAssemblyDirectory();
                    string fileName = string.Format("{0}Queries.sql", CurrentServer);
                    var queryFile = Path.Combine(assemblyDir, fileName);

                    string query2 = string.Format("{0}{1,-25} : {2}", Environment.NewLine, DateTime.Now.ToString("G") + " " + Process.GetCurrentProcess().ProcessName, query);
                    File.AppendAllText(queryFile, query2);
                }
            }
        }

        #region equality members

        /// <inheritdoc />
        public bool Equals(IDB other)
        {
            if (ReferenceEquals(null, other)) return false;

            if (ReferenceEquals(this, other)) return true;

            return m_key == other.m_key;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;

            if (ReferenceEquals(this, obj)) return true;

            return obj.GetType() == GetType() && Equals((IDB)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return m_key.GetHashCode();
        }

        #endregion

        #region comparison members

        /// <inheritdoc />
        public int CompareTo(IDB other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (ReferenceEquals(null, other)) return 1;
            return string.Compare(m_key, other.m_key, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj)) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            var db = obj as IDB;

            if (db == null)
            {
                throw new ArgumentException("Object must be of type IDB");
            }

            return CompareTo(db);
        }
        #endregion
    }
}
