using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
namespace BD
{
	public class MySQL : IDB
	{
		private MySqlConnection cnn;
		private MySqlCommand command;
		private MySqlCommand transactionCmd;
		private MySqlConnection transactionCnn;
		private MySqlTransaction transaction;

		const int TimeOutExpiredPoolError = -2147467259;

		static int retries;
		public MySQL()
		{
			retries = -1;
		}

		private static void tmr_Tick(object sender, EventArgs e)
		{
			CloseConnection();
		}


		#region Constructor

		/// <summary>
		/// Create IDB instance and run the query in the appropriate connection
		/// </summary>
		/// <param name="query">Query to be runned after the instance creation</param>
		public MySQL(string query)
		{
			retries = -1;
			Query(query);
		}
		#endregion

		/// <summary>
		/// Change the connectionString to the specified connection string
		/// </summary>
		/// <param name="user">User to be logged in</param>
		/// <param name="password">Password of logged in user</param>
		/// <param name="database">Database to be logged in</param>
		/// <param name="encryptConnection">Check this settings to encrypt the used connection</param>
		/// <param name="AcceptAnyCertificate">Check this settings to accept any server certificate</param>
		public static void ObtainConnectionString(string user, string password, string database, bool encryptConnection, bool AcceptAnyCertificate)
		{
			string serverAddress = ConnectionSettings.ServerAddress;
			ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);
		}

		/// <summary>
		/// Get the SSL mode depending on the current boolean settings
		/// </summary>
		/// <param name="encryptConnection">Check this settings to encrypt the used connection</param>
		/// <param name="acceptAnyCertificate">Check this settings to accept any server certificate</param>
		/// <returns>Returns the SSLMode depending on the selected options</returns>
		private static string GetSSLMode(bool encryptConnection, bool acceptAnyCertificate)
		{
			string sslMode = "None";

			if (encryptConnection && acceptAnyCertificate)
			{
				sslMode = "Required";
			}

			if (encryptConnection && !acceptAnyCertificate)
			{
				sslMode = "VerifyFull";
			}
			return sslMode;
		}


		/// <summary>
		/// Change the connectionString to the specified connection string
		/// </summary>
		/// <param name="user">User to be logged in</param>
		/// <param name="password">Password of logged in user</param>
		/// <param name="database">Database to be logged in</param>
		/// <param name="authentificationType">MySql connection authentification type</param>
		/// <param name="serverAddress">Server address where the database is hosted</param>
		/// <param name="encryptConnection">Check this settings to encrypt the used connection</param>
		/// <param name="AcceptAnyCertificate">Check this settings to accept any server certificate</param>
		public static void ObtainConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
		{
			ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);
		}


		/// <summary>
		/// Return the connectionString to the specified connection string
		/// </summary>
		/// <param name="user">User to be logged in</param>
		/// <param name="password">Password of logged in user</param>
		/// <param name="database">Database to be logged in</param>
		/// <param name="authentificationType">MySql connection authentification type</param>
		/// <param name="serverAddress">Server address where the data base is hosted</param>
		/// <param name="encryptConnection">Check this settings to encrypt the used connection</param>
		/// <param name="AcceptAnyCertificate">Check this settings to accept any server certificate</param>
		/// <returns>Complete connection string with the specified data</returns>
		public static string ReturnConnectionString(string user, string password, string database, int authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
		{
			ObtainConnectionStringBase(user, password, database, null, serverAddress, encryptConnection, AcceptAnyCertificate);
			return ConnectionString;
		}

		/// <summary>
		/// Store in the static variable connectionString the entire connection string with the given parameters
		/// </summary>
		/// <param name="user">User to be logged in</param>
		/// <param name="password">Password of logged in user</param>
		/// <param name="database">Database to be logged in</param>
		/// <param name="authentificationType">MySql connection authentification type</param>
		/// <param name="serverAddress">Server address where the data base is hosted</param>
		/// <param name="encryptConnection">Check this settings to encrypt the used connection</param>
		/// <param name="AcceptAnyCertificate">Check this settings to accept any server certificate</param>
		private static void ObtainConnectionStringBase(string user, string password, string database, int? authentificationType, string serverAddress, bool encryptConnection, bool AcceptAnyCertificate)
		{
			string[] serverAndPort = serverAddress.Split(',');
			string sslMode = GetSSLMode(encryptConnection, AcceptAnyCertificate);

			if (serverAndPort.Length > 1)
			{
				serverAddress = serverAndPort[0] + ";Port=" + serverAndPort[1];
			}

			ConnectionString = ConnectionStringBase(serverAddress, database, user, password, sslMode);
			MySqlConnection.ClearAllPools();
		}

		/// <summary>
		/// Return all the connection string
		/// </summary>
		/// <param name="serverAddress">Address where the server is hosted</param>
		/// <param name="database">Database to be logged in</param>
		/// <param name="user">User to be logged in</param>
		/// <param name="password">Password of logged in user</param>
		/// <param name="sslMode">Check this settings to encrypt the used connection</param>
		/// <returns>A string containing the complete authentification string</returns>
		private static string ConnectionStringBase(string serverAddress, string database, string user, string password, string sslMode)
		{
			return "Server=" + serverAddress + ";"
				+ "Username=" + user + ";"
				+ "Password=" + password + ";"
				+ "Database=" + database + ";"
				+ "SslMode=" + sslMode + ";"
				+ "Pooling=true;"
				+ "MaximumPoolsize=50;"
				+ "ConnectionLifetime=60;"
				+ "ConnectionTimeout=30;"
				+ "CharacterSet=utf8mb4;"
				+ "TreatTinyAsBoolean=false;"
				+ "AllowPublicKeyRetrieval=true;";
		}

		private static string GetApplicationName()
		{
			return System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
		}

		/// <summary>
		/// Escapes a value to be written inside a quoted SQL literal
		/// </summary>
		/// <param name="value">Value to be escaped</param>
		/// <returns>The escaped value, or null when the value is null</returns>
		private static string EscapeValue(string value)
		{
			return value == null ? null : value.Replace("'", "''").Replace("\\", "\\\\");
		}


		/// <summary>
		/// Executes queries that don't return a value from the table
		/// </summary>
		/// <param name="query">Query to be runned</param>
		/// <returns>true when execute properly, false when some error occur</returns>
		public static bool NonQuery(string query)
		{
			using (var dbconn = new MySqlConnection(ConnectionString))
			{
				try
				{
					string q = ParseQuery(ref query);
					LogQuery(q);
					dbconn.Open();
					new MySqlCommand(q, dbconn).ExecuteNonQuery();
					dbconn.Close();
					dbconn.Dispose();
					return true;
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Code = ex.ErrorCode.ToString();
					Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
				}
				catch (InvalidOperationException ex)
				{
					Err.Code = "-1";
					Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
				}
				catch (Exception ex)
				{
					Err.Code = "-1";
					Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
				}

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = NonQuery(query);
					retries = -1;
					return retried;
				}

				return false;
			}
		}

		/// <summary>
		/// Executes a query that returns a single numeric value
		/// </summary>
		/// <param name="Query">Query to be runned</param>
		/// <returns>The value returned by the query, 0 when it is null, -1 when some error occur</returns>
		public static long Scalar(string Query)
		{
			long result = -1;
			using (MySqlConnection dbconn = new MySqlConnection(ConnectionString))
			{
				try
				{
					string query = ParseQuery(ref Query);
					LogQuery(query);
					dbconn.Open();
					object r = new MySqlCommand(query, dbconn).ExecuteScalar();
					if (r == DBNull.Value)
					{
						result = 0;
					}
					else
					{
						result = Convert.ToInt64(r);
					}
					dbconn.Close();
					dbconn.Dispose();
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Code = ex.ErrorCode.ToString();
					Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", Query, ex.Message, '\r');
				}
				catch (InvalidOperationException ex)
				{
					Err.Code = "-1";
					Err.Description = Query + '\r' + ex.Message;
				}
				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					long retried = Scalar(Query);
					retries = -1;
					return retried;
				}
				return result;
			}
		}



		/// <summary>
		/// Query the previous record of the current in a certain table. This method will use a field as an index.
		/// </summary>
		/// <param name="table">Table to be for previous</param>
		/// <param name="id">Current record index value</param>
		/// <returns>A new instance IDB class with the new query loaded</returns>
		public static IDB Previous(string table, string id)
		{
			return Previous(table, DefaultKey, id);
		}

		/// <summary>
		/// Query the previous record of the current in a certain table.
		/// </summary>
		/// <param name="table">Table to be for previous</param>
		/// <param name="idField">Field to be field for previous</param>
		/// <param name="idValue">Current record field value</param>
		/// <returns>A new instance IDB class with the new query loaded</returns>
		public static IDB Previous(string table, string idField, string idValue)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' ORDER BY {1} DESC LIMIT 0,1", table, idField, EscapeValue(idValue));
			MySQL db = new MySQL(query);
			if (!db.HasRows && !db.HasErrors)
			{
				db.CloseReader();
				query = string.Format("SELECT * FROM {0} ORDER BY {1} DESC LIMIT 0,1", table, idField);
				db.Query(query);
				LogQuery(query);
			}
			return db;
		}

		/// <summary>
		/// Query the previous record of the current in a certain table filter by a constant value.
		/// </summary>
		/// <param name="table">Table to be query for record</param>
		/// <param name="idField">Field to be manage the record navigation</param>
		/// <param name="idValue">Current record <paramref name="idField"/> value</param>
		/// <param name="constantKey">Constant field</param>
		/// <param name="constantValue">Constant value field</param>
		/// <returns>A new instance IDB class with the new query loaded</returns>
		public static IDB Previous(string table, string idField, string idValue, string constantKey, string constantValue)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND {3} = '{4}' ORDER BY {1} DESC LIMIT 0, 1", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
			MySQL result = new MySQL(query);
			if (!result.HasRows && !result.HasErrors)
			{
				result.CloseReader();
				query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} DESC LIMIT 0,1", table, constantKey, EscapeValue(constantValue), idField);
				result.Query(query);
				LogQuery(query);
			}
			return result;
		}

		/// <summary>
		/// Search for the previous report of the given type
		/// </summary>
		/// <param name="table">Table to query for</param>
		/// <param name="idField">Field that acts as Index</param>
		/// <param name="idValue">Current value's index field</param>
		/// <param name="idType">Report's ID type</param>
		/// <returns>A new IDB instance executing the query of the previous record</returns>
		public static IDB PreviousReport(string table, string idField, string idValue, string idType)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} < '{2}' AND Tipo = '{3}' ORDER BY {1} DESC LIMIT 0,1", table, idField, EscapeValue(idValue), EscapeValue(idType));
			MySQL result = new MySQL(query);
			if (!result.HasRows && !result.HasErrors)
			{
				result.CloseReader();
				query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} DESC LIMIT 0,1", table, EscapeValue(idType), idField);
				result.Query(query);
				LogQuery(query);
			}
			return result;
		}

		/// <summary>
		/// Obtains the next record in a given table. This method applies <see cref="DefaultKey"/> as the field for indexation.
		/// </summary>
		/// <param name="table">Table to be queried for next</param>
		/// <param name="id">Current record <see cref="DefaultKey"/> value.</param>
		/// <returns>An MySQL object with the next record</returns>
		public static MySQL Next(string table, string id)
		{
			return Next(table, DefaultKey, id);
		}

		/// <summary>
		/// Obtains the next record in a given table.
		/// </summary>
		/// <param name="table">Table to be queried for next</param>
		/// <param name="idField">Field used to index the record of the table</param>
		/// <param name="idValue">Value of the current record in the given <paramref name="idField"/></param>
		/// <returns>An IDB object set to query the next record in a given table</returns>
		public static MySQL Next(string table, string idField, string idValue)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' ORDER BY {1} ASC LIMIT 0,1", table, idField, EscapeValue(idValue));
			MySQL result = new MySQL(query);
			if (!result.HasRows && !result.HasErrors)
			{
				result.CloseReader();
				query = string.Format("SELECT * FROM {0} ORDER BY {1} ASC LIMIT 0, 1", table, idField);
				result.Query(query);
				LogQuery(query);
			}
			return result;
		}

		/// <summary>
		/// Obtains the next record in a given table.
		/// </summary>
		/// <param name="table">Table to be queried to</param>
		/// <param name="idField">Field used to index the record of the table</param>
		/// <param name="idValue">Value of the current record in the given <paramref name="idField"/></param>
		/// <param name="constantKey">Field to be field for constant data</param>
		/// <param name="constantValue">Value in which <paramref name="constantKey"/> must match</param>
		/// <returns>An IDB object set to query the next record in a given table</returns>
		public static IDB Next(string table, string idField, string idValue, string constantKey, string constantValue)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND {3} = '{4}' ORDER BY {1} ASC LIMIT 0, 1", table, idField, EscapeValue(idValue), constantKey, EscapeValue(constantValue));
			MySQL result = new MySQL(query);
			if (!result.HasRows && !result.HasErrors)
			{
				result.CloseReader();
				query = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3} ASC LIMIT 0, 1", table, constantKey, EscapeValue(constantValue), idField);
				result.Query(query);
				LogQuery(query);
			}
			return result;
		}

		/// <summary>
		/// Search for the next report of the given type
		/// </summary>
		/// <param name="table">Table to query for</param>
		/// <param name="idField">Field that acts as Index</param>
		/// <param name="idValue">Current value's index field</param>
		/// <param name="idType">Report's ID type</param>
		/// <returns>A new IDB instance executing the query of the next record</returns>
		public static IDB NextReport(string table, string idField, string idValue, string idType)
		{
			string query = string.Format("SELECT * FROM {0} WHERE {1} > '{2}' AND Tipo = '{3}' ORDER BY {1} ASC LIMIT 0, 1", table, idField, EscapeValue(idValue), EscapeValue(idType));
			MySQL result = new MySQL(query);
			if (!result.HasRows && !result.HasErrors)
			{
				result.CloseReader();
				query = string.Format("SELECT * FROM {0} WHERE Tipo = '{1}' ORDER BY {2} ASC LIMIT 0, 1", table, EscapeValue(idType), idField);
				result.Query(query);
				LogQuery(query);
			}
			return result;
		}

		/// <summary>
		/// Método predefinido para guardar un nuevo registro dentro de una tabla.
		/// </summary>
		/// <param name="table">Tabla donde se guardarán los datos</param>
		/// <param name="columns">Columnas donde se guardarán los datos. Deberán de coincidir el orden y cantidad con el respectivo al de <paramref name="values"/></param>
		/// <param name="values">Valores para guardar. Deberán de coincidir el orden con el del arreglo <paramref name="columns"/></param>
		/// <param name="ignore">Dependiendo del valor se usará la sentencia de "INSERT IGNORE" para ignorar las llaves duplicadas</param>
		/// <returns>Verdadero si la inserción resultó exitosa</returns>
		public static bool Save(string table, string[] columns, string[] values, bool ignore = false)
		{
			for (int i = 0; i < values.Length; i++)
				values[i] = values[i].Replace("'", "''").Replace("\\", "\\\\");

			return NonQuery("INSERT " + (ignore ? "IGNORE" : string.Empty) + " INTO " + table + " (`" + string.Join("`,`", columns) + "`) VALUES ('" + string.Join("', '", values) + "')");
		}

		/// <summary>
		/// Método predefinido para actualizar un registro en la base de datos.
		/// </summary>
		/// <param name="table">Tabla que será actualizada.</param>
		/// <param name="columns">Columnas que serán actualizadas. Deberán de coincidir en orden y cantidad con el del array <paramref name="values"/></param>
		/// <param name="values">Valores para actualizar. Deberán de coincidir en orden y cantidad con el del arrat <paramref name="columns"/></param>
		/// <param name="key">Key que será usada para iterar el query de actualización</param>
		/// <returns>True si se actualizó sin ningún error</returns>
		public static bool Save(string table, string[] columns, string[] values, string key, bool ignore = false)
		{
			string query;
			string[] sColumnasValores = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
				sColumnasValores[i] = string.Format("`{0}` = '{1}'", columns[i], values[i].Replace("'", "''").Replace("\\", "\\\\"));
			if (key == string.Empty)
				query = string.Format("UPDATE {0} SET {1}", table, string.Join(", ", sColumnasValores));
			else
				query = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", sColumnasValores), key);
			return NonQuery(query);
		}

		/// <summary>
		/// Elimina las filas de una tabla de acuerdo a una condición
		/// </summary>
		/// <param name="table">tabla a la cual se le eliminarán renglones</param>
		/// <returns>True si pudo eliminar sin ningún problema</returns>
		public static bool Delete(string table)
		{
			return NonQuery("DELETE FROM " + table);
		}

		/// <summary>
		/// Elimina las filas de una tabla de acuerdo a una condición
		/// </summary>
		/// <param name="table">Tabla a la cual se le eliminarán renglones</param>
		/// <param name="condition">Condición que delimita los regitro a eliminar</param>
		/// <returns>True si pudo eliminar sin ningún problema</returns>
		public static bool Delete(string table, string condition)
		{
			return NonQuery("DELETE FROM " + table + " WHERE " + condition);
		}

		/// <summary>
		/// Prueba la conexión con el servidor y la base de datos
		/// </summary>
		/// <returns>True si la conexión se pudo hacer, false si se falló en alguna parte.</returns>
		public static bool TestConnection()
		{
			using (var dbconn = new MySqlConnection(ConnectionString))
			{
				try
				{
					dbconn.Open();
					if (dbconn.State == ConnectionState.Open)
					{
						using (var dbconn2 = new MySqlConnection(ConnectionString))
						{
							dbconn2.Open();
							dbconn2.Close();
							dbconn2.Dispose();
						}
					}
					dbconn.Close();
					dbconn.Dispose();
					return true;
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					if (ex.ErrorCode == TimeOutExpiredPoolError || ex.Number == 1049)
						Err.Code = "6";
					else
						Err.Code = ex.ErrorCode.ToString();
					Err.Description = ex.Message;
				}
				catch (Exception ex)
				{
					Err.Code = "-1";
					Err.Description = ex.Message;
				}

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = TestConnection();
					retries = -1;
					return retried;
				}
			}

			return false;
		}

		/// <summary>
		/// Store new face image to the database
		/// </summary>
		/// <param name="table">Table name owner</param>
		/// <param name="fields">Columns where params must be done</param>
		/// <param name="data">Array of values in database</param>
		/// <param name="photo">Raw information of image</param>
		/// <returns>True if the record was saved successfully</returns>
		public static bool SaveNewFaceToBD(string table, string[] fields, string[] data, byte[] photo)
		{
			bool result;
			using (MySqlConnection dbconn = new MySqlConnection(ConnectionString))
			{
				dbconn.Open();

				string query = string.Format("INSERT INTO {0} (`{1}`) VALUES ('{2}', ?Imagen)", table, string.Join("`,`", fields), string.Join("','", data.Select(d => EscapeValue(d))));

				MySqlCommand cmd = new MySqlCommand(query, dbconn);

				LogQuery(query);

				cmd.Parameters.Add("?Imagen", MySqlDbType.LongBlob, photo.Length);
				cmd.Parameters["?Imagen"].Value = photo;

				try
				{
					cmd.ExecuteNonQuery();
					result = true;
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Description = ex.Message;
					result = false;
				}

				dbconn.Close();
				dbconn.Dispose();

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = SaveNewFaceToBD(table, fields, data, photo);
					retries = -1;
					return retried;
				}
				return result;
			}
		}

		/// <summary>
		/// Ejecuta un query para modificar una imagen en la base de datos
		/// </summary>
		/// <param name="table">Tabla donde se guardará la imagen</param>
		/// <param name="field">Campo donde se guardará la imagen dentro de la tabla</param>
		/// <param name="condition">Condición para ejecutar la modificación de la imagen</param>
		/// <param name="image">Bytes de la imagen a modificar en la base de datos</param>
		/// <returns>Verdadero si la imagen se modificó correctamente</returns>
		public static bool ModifyFaceInDB(string table, string field, string condition, byte[] image)
		{
			bool result;
			using (MySqlConnection dbconn = new MySqlConnection(ConnectionString))
			{
				dbconn.Open();

				string query = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;

				LogQuery(query);

				MySqlCommand cmd = new MySqlCommand(query, dbconn);

				cmd.Parameters.Add("?Imagen", MySqlDbType.LongBlob, image.Length);
				cmd.Parameters["?Imagen"].Value = image;

				try
				{
					cmd.ExecuteNonQuery();
					result = true;
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Description = ex.Message;
					result = false;
				}

				dbconn.Close();
				dbconn.Dispose();

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = ModifyFaceInDB(table, field, condition, image);
					retries = -1;
					return retried;
				}
				return result;
			}
		}

		/// <summary>
		/// Guarda una imagen proveniente de un Picture box en la base de datos
		/// </summary>
		/// <param name="image">Imagen del Picture box a guardar en la base de datos</param>
		/// <param name="table">Tabla donde se guardará la imagen</param>
		/// <param name="field">Campo donde se guardará la imagen en la tabla designada</param>
		/// <param name="condition">Condición de el query de donde se guardará la imagen</param>
		/// <returns>Verdadero si la imagen se guardó correctamente</returns>
		public static bool PictureBoxToBD(Image image, string table, string field, string condition)
		{
			bool result;
			using (MySqlConnection dbconn = new MySqlConnection(ConnectionString))
			{
				dbconn.Open();

				string query = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;

				LogQuery(query);

				MySqlCommand cmd = new MySqlCommand(query, dbconn);

				MemoryStream ms = new MemoryStream();
				image.Save(ms, ImageFormat.Jpeg);
				byte[] imageBytes = new byte[ms.Length];
				ms.Position = 0;
				ms.Read(imageBytes, 0, (int)ms.Length);
				cmd.Parameters.Add("?Imagen", MySqlDbType.LongBlob, (int)ms.Length);
				cmd.Parameters["?Imagen"].Value = imageBytes;
				try
				{
					cmd.ExecuteNonQuery();
					result = true;
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Description = ex.Message;
					result = false;
				}

				dbconn.Close();
				dbconn.Dispose();

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = PictureBoxToBD(image, table, field, condition);
					retries = -1;
					return retried;
				}
				return result;
			}
		}

		/// <summary>
		/// Parsea la consulta para coincidir con mysql
		/// </summary>
		/// <param name="query">Consulta a ser parseada</param>
		/// <param name="select">true para parsear una consulta de selección</param>
		/// <returns>La consulta parseada</returns>
		public static string ParseQuery(ref string query, bool select = false)
		{
			IDB.ParseQuery(ref query, false);
			query = query.Replace("[Virtual]", "`Virtual`");

			return query;
		}


		#region Classes members

		/// <summary>
		/// Gets the specified column of the inner query in its object form.
		/// </summary>
		/// <param name="Column">Field to be queried</param>
		/// <returns>An object containing the data in the field</returns>
		public override object GetData(string Column)
		{
			return GetData(Column, string.Empty);
		}

		public override object GetData(string Column, object Default)
		{
			if (m_dr[Column] == DBNull.Value)
			{
				return Default;
			}
			return m_dr[Column];
		}

		/// <summary>
		/// Get the string value of the current query row in the specified column
		/// </summary>
		/// <param name="Column">Column to query for the value</param>
		/// <returns>The string value of the specified column in the current query</returns>
		public override string GetString(string Column)
		{
			return GetString(Column, string.Empty);
		}

		public override string GetString(string Column, string Default)
		{
			if (m_dr[Column] == DBNull.Value)
			{
				return Default;
			}

			return m_dr[Column].ToString().Trim();
		}


		/// <summary>
		/// Get the integer value of the current query row in the specified column
		/// </summary>
		/// <param name="Column">Column to query for the value</param>
		/// <returns>The integer value of the specified column in the current query</returns>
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

			return Convert.ToInt32(m_dr[Column]);
		}

		/// <summary>
		/// Get the decimal value of the current query row in the specified column
		/// </summary>
		/// <param name="Column">Column to query for the value</param>
		/// <returns>The decimal value of the specified column in the current query</returns>
		public override decimal GetDecimal(string Column)
		{
			return GetDecimal(Column, 0.00m);
		}

		public override decimal GetDecimal(string Column, decimal Default)
		{
			if (m_dr[Column] == DBNull.Value)
			{
				return Default;
			}

			return Convert.ToDecimal(m_dr[Column]);
		}

		/// <summary>
		/// Get the boolean value of the current query row in the specified column
		/// </summary>
		/// <param name="Column">Column to query for the value</param>
		/// <returns>True if the value Equals 1 in the current query in the specified column</returns>
		public override bool GetBool(string Column)
		{
			return GetBool(Column, false);
		}

		public override bool GetBool(string Column, bool Default)
		{
			if (m_dr[Column] == DBNull.Value)
			{
				return Default;
			}

			if (m_dr[Column] is string)
			{
				return (string)m_dr[Column] == "1";
			}

			return Convert.ToBoolean(m_dr[Column]);
		}

		/// <summary>
		/// Returns states if current query has any row.
		/// </summary>
		public override bool HasRows { get { return m_dr != null && m_dr.HasRows; } }


		/// <summary>
		/// Obtains the next row of query in the current instance.
		/// </summary>
		/// <returns>True if row are available; false if there is no more information</returns>
		public override bool Read()
		{
			return m_dr != null && Convert.ToBoolean(m_dr.Read());
		}

		/// <summary>
		/// Closes the reader.
		/// </summary>
		public override void CloseReader()
		{
			if (m_dr != null)
			{
				m_dr.Close();
				m_dr.Dispose();
				m_dr = null;
			}
			if (command != null)
			{
				try
				{
					command.Dispose();
				}
				catch (Exception)
				{ }
				finally
				{
					command = null;
				}
			}
		}

		/// <summary>
		/// Closes current query connection
		/// Call when a DataReader is being used via Query(...)
		/// </summary>
		public override void CloseConn(bool checkOpenState)
		{
			bool mustClose = cnn != null;
			if (checkOpenState && IsOpen())
				mustClose = true;

			if (mustClose)
			{
				try
				{
					cnn.Close();
				}
				catch (ObjectDisposedException) { }
				finally
				{
					cnn.Dispose();
					cnn = null;
				}
			}
		}

		protected virtual bool IsOpen()
		{
			if ((cnn != null) && (cnn.State == ConnectionState.Open))
				return true;
			return false;
		}

		public override void Query(string query, bool useTransaction)
		{
			try
			{
				ParseQuery(ref query);
				LogQuery(query);
				
				if (!useTransaction)
				{
					CloseReader();
					cnn = new MySqlConnection(ConnectionString);
					command = new MySqlCommand(query, cnn);
					cnn.Open();

					m_dr = command.ExecuteReader(CommandBehavior.CloseConnection);
				}
				else
				{
					if (!IsTransactionOpen())
					{
						transactionCnn = new MySqlConnection(ConnectionString);
						transactionCnn.Open();
						transaction = transactionCnn.BeginTransaction();
					}

					transactionCmd = new MySqlCommand(query, transactionCnn, transaction);
					m_dr = transactionCmd.ExecuteReader();
				}

				HasErrors = false;
				return;
			}
			catch (MySqlException ex)
			{
				CheckPool(ex);
				if (cnn != null)
				{
					cnn.Close();
					cnn.Dispose();
				}

				Err.Code = ex.ErrorCode.ToString();
				Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}
			catch (InvalidOperationException ex)
			{
				if (cnn != null)
				{
					cnn.Close();
					cnn.Dispose();
				}
				Err.Code = "-1";
				Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}
			catch (Exception ex)
			{
				if (cnn != null)
				{
					cnn.Close();
					cnn.Dispose();
				}
				Err.Code = "-1";
				Err.Description = string.Format("Query: {2}{0}{2}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}

			if (retries == 0)
			{
				ApplyPoolSolution();
				retries = 1;
				Query(query, useTransaction);
				retries = -1;
				return;
			}

			HasErrors = true;
		}

		public override string GetFieldName(int i)
		{
			return m_dr.GetName(i);
		}

		#endregion

		protected override string GetConstraintExistsQuery(string table, string constraint)
		{
			return "SELECT * FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA=schema() AND TABLE_NAME='" + EscapeValue(table.ToLower()) + "' AND CONSTRAINT_NAME='" + EscapeValue(constraint) + "'";
		}
		#region Get data

		public override int FieldCount
		{
			get { return m_dr.FieldCount; }
		}

		#endregion

		#region Transactional

		/// <summary>
		/// Close the transaction connection and dispose
		/// </summary>
		public override void CloseTransaction()
		{
			if (transaction != null)
			{
				try
				{
					transaction.Dispose();
				}
				catch (Exception) { }
				finally
				{
					transaction = null;
				}
			}

			//Cerramos la conexion
			if (transactionCnn != null)
			{
				transactionCnn.Close();
				transactionCnn.Dispose();
				transactionCnn = null;
			}
		}

		/// <summary>
		/// Terminates the transaction operation by canceling it.
		/// </summary>
		/// <returns>True if no errors are prompted in the operation</returns>
		public override bool RollbackTransaction()
		{
			try
			{
				if (IsTransactionOpen())
					transaction.Rollback();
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
		/// Saves the current transaction connection and set changes to the database.
		/// </summary>
		/// <returns>True if no errors are prompted in the operation</returns>
		public override bool CommitTransaction()
		{
			try
			{
				if (transaction != null)
				{
					transaction.Commit();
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
		/// Executes a delete statement in the given table.
		/// </summary>
		/// <returns>True if record was successfully deleted in the table</returns>
		public override bool TransactionDelete(string table)
		{
			//Primero debemos validar que exista la tabla
			if (!TransactionTableExists(table, false))
				return true;

			//Si la lleva entonces hacemos el query de eliminacion
			string query = "DELETE FROM " + table;
			return TransactionalNonQuery(query);
		}

		/// <summary>
		/// Deletes a record in the given table filtering with the given condition.
		/// </summary>
		/// <param name="condition">Condition to filter the records. Just write the condition without the "where" statement</param>
		/// <returns>True if record was successfully deleted in the table</returns>
		public override bool TransactionDelete(string table, string condition)
		{
			//Primero debemos validar que exista la tabla
			if (!TransactionTableExists(table, false))
				return true;

			//Si la lleva entonces hacemos el query de eliminacion con un condicional
			string query = "DELETE FROM " + table + " WHERE " + condition;
			return TransactionalNonQuery(query);
		}

		/// <summary>
		/// Check whether the selected transaction is open or not
		/// </summary>
		/// <returns>True if transaction is open, false otherwise</returns>
		private bool IsTransactionOpen()
		{
			if ((transactionCnn != null) && (transactionCnn.State == ConnectionState.Open))
				return true;
			return false;
		}

		/// <summary>
		/// Inserts the rows in the open transaction, several rows to a statement, each value as a parameter.
		/// </summary>
		public override bool TransactionBulkSave(string table, DBColumn[] fields, List<object[]> valuesTuples)
		{
			const int rowsByStatement = 500;
			string columns = "(`" + string.Join("`,`", fields.Select(f => f.Name)) + "`)";
			for (int start = 0; start < valuesTuples.Count; start += rowsByStatement)
			{
				var rows = valuesTuples.Skip(start).Take(rowsByStatement).ToList();
				string query = "INSERT INTO " + table + " " + columns + " VALUES " +
					string.Join(",", rows.Select((r, i) => "(" + string.Join(",", fields.Select((f, j) => "@p" + i + "_" + j)) + ")"));
				try
				{
					LogQuery(query);
					if (!IsTransactionOpen())
					{
						transactionCnn = new MySqlConnection(ConnectionString);
						transactionCnn.Open();
						transaction = transactionCnn.BeginTransaction();
						transactionCmd = new MySqlCommand(query, transactionCnn, transaction);
					}

					transactionCmd.CommandText = query;
					transactionCmd.Parameters.Clear();
					for (int i = 0; i < rows.Count; i++)
						for (int j = 0; j < fields.Length; j++)
							transactionCmd.Parameters.AddWithValue("@p" + i + "_" + j, rows[i][j] ?? DBNull.Value);
					transactionCmd.ExecuteNonQuery();
					transactionCmd.Parameters.Clear();
				}
				catch (Exception ex) when (ex is MySqlException || ex is InvalidOperationException)
				{
					transactionCmd?.Parameters.Clear();
					Err.Code = (ex as MySqlException)?.Number.ToString() ?? "-1";
					Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Metodo predefinido para guardar informacion en una tabla transaccional
		/// </summary>
		/// <param name="table">Tabla donde se guardara la informacion</param>
		/// <param name="columns">Columnas donde se guardara la informacion, deberan de coincidir en cantidad y orden con el array de "values"</param>
		/// <param name="values">Valores a insertar, deberan de coincidir en cantidad y orden con el array de "columns"</param>
		/// <returns>True si la insercion fue exitosa</returns>
		public override bool TransactionSave(string table, string[] columns, string[] values, bool ignore = false)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] != null)
					values[i] = values[i].Replace("'", "''").Replace("\\", "\\\\");
				else
					values[i] = string.Empty;
			}
			string query = "INSERT " + (ignore ? "IGNORE" : string.Empty) + " INTO " + table + " (`" + string.Join("`,`", columns) + "`) VALUES ('" + string.Join("', '", values) + "')";

			return TransactionalNonQuery(query);
		}

		/// <summary>
		/// Metodo predefinido para actualizar un registro transaccional en la base de datos
		/// </summary>
		/// <param name="table">Tabla que se actualizara</param>
		/// <param name="columns">Columnas del registro que se actualizaran, deberan de coincidir en numero y orden con las del array "values"</param>
		/// <param name="values">Valores del registro que se actualizaran, deberan de coincidir en numero y orden con las del array "columns"</param>
		/// <param name="key">Condicion para actualizar el registro</param>
		/// <returns>True si la actualizacion fue exitosa</returns>
		public override bool TransactionSave(string table, string[] columns, string[] values, string key, bool ignore = false)
		{
			string query;

			string[] columnasValores = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
			{
				if (values[i] == null)
					values[i] = string.Empty;

				columnasValores[i] = "`" + columns[i] + "` = '" + values[i].Replace("'", "''").Replace("\\", "\\\\") + "'";
			}

			if (key == string.Empty)
				query = "UPDATE " + table + " SET " + string.Join(", ", columnasValores);
			else
				query = "UPDATE " + table + " SET " + string.Join(", ", columnasValores) + " WHERE " + key;

			return TransactionalNonQuery(query);
		}

		/// <summary>
		/// Ejecuta un query que no devuelve parametros transaccionalmente
		/// </summary>
		/// <param name="query">Query a ser ejecutado</param>
		/// <returns>Verdadero si la operacion no regreso algun error</returns>
		public override bool TransactionalNonQuery(string query)
		{
			try
			{
				ParseQuery(ref query);
				LogQuery(query);

				if (!IsTransactionOpen())
				{
					transactionCnn = new MySqlConnection(ConnectionString);
					transactionCnn.Open();
					transaction = transactionCnn.BeginTransaction();

					transactionCmd = new MySqlCommand(query, transactionCnn, transaction);
				}

				if (transactionCmd == null || transactionCmd.Transaction != transaction)
					transactionCmd = new MySqlCommand(query, transactionCnn, transaction);

				transactionCmd.CommandText = query;
				transactionCmd.ExecuteNonQuery();
				return true;
			}
			catch (MySqlException ex)
			{
				CheckPool(ex);
				Err.Code = ex.Number.ToString();
				Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}
			catch (InvalidOperationException ex)
			{
				Err.Code = "-1";
				Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}
			if (retries == 0)
			{
				ApplyPoolSolution();
				retries = 1;
				bool retried = TransactionalNonQuery(query);
				retries = -1;
				return retried;
			}
			return false;
		}

		/// <summary>
		/// Ejecuta transaccionalmente un query que devuelve un valor numerico
		/// </summary>
		/// <param name="query">Query a ser ejecutado</param>
		/// <returns>El valor devuelto por el query, 0 si es nulo, -1 si ocurrio algun error</returns>
		public override long TransactionScalar(string query)
		{
			long result = -1;
			try
			{
				ParseQuery(ref query);
				LogQuery(query);

				if (!IsTransactionOpen())
				{
					transactionCnn = new MySqlConnection(ConnectionString);
					transactionCnn.Open();
					transaction = transactionCnn.BeginTransaction();

					transactionCmd = new MySqlCommand(query, transactionCnn, transaction);
				}

				if (transactionCmd == null || transactionCmd.Transaction != transaction)
					transactionCmd = new MySqlCommand(query, transactionCnn, transaction);

				transactionCmd.CommandText = query;
				object r = transactionCmd.ExecuteScalar();
				if (r == DBNull.Value)
				{
					result = 0;
				}
				else
				{
					result = Convert.ToInt64(r);
				}
			}
			catch (MySqlException ex)
			{
				CheckPool(ex);
				Err.Code = ex.ErrorCode.ToString();
				Err.Description = string.Format("Query: {2}{0}\r\nMySQL Error: {2}{1}", query, ex.Message, '\r');
			}
			catch (InvalidOperationException ex)
			{
				Err.Code = "-1";
				Err.Description = query + "\r" + ex.Message;
			}
			if (retries == 0)
			{
				ApplyPoolSolution();
				retries = 1;
				long retried = TransactionScalar(query);
				retries = -1;
				return retried;
			}
			return (result);
		}

		/// <summary>
		/// Guarda una imagen en la base de datos transaccionalmente
		/// </summary>
		/// <param name="image">Imagen del Picture box a guardar en la base de datos</param>
		/// <param name="table">Tabla donde se guardará la imagen</param>
		/// <param name="field">Campo donde se guardará la imagen en la tabla designada</param>
		/// <param name="condition">Condición de el query de donde se guardará la imagen</param>
		/// <returns>Verdadero si la imagen se guardó correctamente</returns>
		public override bool TransactionalPictureBoxToBD(Image image, string table, string field, string condition)
		{
			if (!IsTransactionOpen())
			{
				transactionCnn = new MySqlConnection(ConnectionString);
				transactionCnn.Open();
				transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.Serializable);
			}

			bool result;
			string query = "UPDATE " + table + " SET " + field + "=?Imagen " + condition;

			LogQuery(query);

			transactionCmd = new MySqlCommand(query, transactionCnn, transaction);

			MemoryStream ms = new MemoryStream();
			image.Save(ms, ImageFormat.Jpeg);
			byte[] imageBytes = new byte[ms.Length];
			ms.Position = 0;
			ms.Read(imageBytes, 0, (int)ms.Length);
			transactionCmd.Parameters.Add("?Imagen", MySqlDbType.LongBlob, (int)ms.Length);
			transactionCmd.Parameters["?Imagen"].Value = imageBytes;
			try
			{
				transactionCmd.ExecuteNonQuery();
				result = true;
			}
			catch (MySqlException ex)
			{
				CheckPool(ex);
				Err.Description = ex.Message;
				result = false;
			}

			if (retries == 0)
			{
				ApplyPoolSolution();
				retries = 1;
				bool retried = TransactionalPictureBoxToBD(image, table, field, condition);
				retries = -1;
				return retried;
			}
			CloseConnection();
			return result;
		}

		/// <summary>
		/// Save an image in base64 to the database
		/// </summary>
		/// <param name="base64Image">Image in base64</param>
		/// <param name="table">Table to add the new record</param>
		/// <param name="field">Field to be changed in the new table</param>
		/// <param name="condition">Condition to locate the record to be changed</param>
		/// <returns>true if the insert statement was ran successfully, false otherwise</returns>
		public override bool TransactionalBase64ToBD(string base64Image, string table, string field, string condition)
		{
			if (!IsTransactionOpen())
			{
				transactionCnn = new MySqlConnection(connectionString);
				try
				{
					transactionCnn.Open();
					transaction = transactionCnn.BeginTransaction(System.Data.IsolationLevel.Serializable);
				}
				catch (MySqlException ex)
				{
					CheckPool(ex);
					Err.Description = ex.Message;
				}

				if (retries == 0)
				{
					ApplyPoolSolution();
					retries = 1;
					bool retried = TransactionalBase64ToBD(base64Image, table, field, condition);
					retries = -1;
					return retried;
				}
			}

			string query = "UPDATE " + table + " SET " + field + "=?Base64 " + condition;

			MySqlCommand command = new MySqlCommand(query, transactionCnn, transaction);
			command.Parameters.AddWithValue("?Base64", base64Image ?? string.Empty);

			LogQuery(query);

			try
			{
				command.ExecuteNonQuery();
				command.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				Err.Description = ex.Message;
				return false;
			}
		}

		protected override string GetFieldExistQuery(string table, string field)
		{
			return "SHOW COLUMNS FROM " + table + " WHERE Field=UPPER('" + EscapeValue(field) + "')";
		}

		public override IDbConnection TransactionalConnection
		{
			get
			{
				return transactionCnn;
			}
			set
			{
				transactionCnn = (MySqlConnection)value;
			}
		}

		#endregion

		#region Metodos de la clase

		public override long GetLong(string column)
		{
			return GetLong(column, 0);
		}

		public override long GetLong(string Column, int Default)
		{
			if (m_dr[Column] == DBNull.Value)
			{
				return Default;
			}

			return Convert.ToInt64(m_dr[Column]);
		}

		/// <summary>
		/// Checks the pool error code after catching an exception
		/// </summary>
		/// <param name="err">Exception returned by the database after the attempt of execute a statement</param>
		private static void CheckPool(MySqlException err)
		{
			if (retries == -1)
			{
				if (err.ErrorCode == TimeOutExpiredPoolError)
					retries++;
			}
			else
				retries = -1;
		}

		/// <summary>
		/// Executes either ClearPool or killing sleeping connections
		/// </summary>
		/// <param name="criteria">Criteria to be applied:
		/// <para>clearpool -> Calls the static method ClearAllpool contained in the MySqlConnection class.</para>
		/// <para>killconnections -> Kills all connections in sleeping by obtaining its id through a query to the INFORMATION_SCHEMA with a given criteria</para>
		/// </param>
		private static void ApplyPoolSolution(string criteria = "clearpools")
		{
			switch (criteria)
			{
				case "clearpools":
					MySqlConnection.ClearAllPools();
					return;
				case "killconnections":
					MySqlConnection.ClearAllPools();
					break;
				default:
					return;
			}

			string dbName = ConnectionStringPairs["database"];
			string dbUser = ConnectionStringPairs["user id"];
			string conLifetime = ConnectionStringPairs["connection lifetime"];

			string killConsQuery = "SELECT id FROM information_schema.processlist WHERE DB='" + dbName + "' AND USER='" + dbUser + "' AND Command='Sleep' AND Time>" + conLifetime;

			bool killResult = true;

			IDB db = IDB.Create();
			db.Query(killConsQuery);

			while (killResult && db.Read())
			{
				killResult = IDB.NonQuery("KILL " + db.GetString("id"));
			}

			db.Dispose();
		}
		#endregion

		public static new string ConnectionString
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

		private static string connectionString;
		public static new IDictionary<string, string> ConnectionStringPairs => ConnectionString
			.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
						.Select(kv => kv.Split(new[] { '=' }))
						.Where(kv => kv.Length == 2)
						.ToDictionary(kv => kv.ElementAt(0).ToLowerInvariant(), kv => kv.ElementAt(1));
	}

}
