using System;
using System.Data.Common;

namespace BD
{
    /// <summary>
    /// Statements whose values all go as parameters, on a connection of its own to the database the
    /// program is connected to (IDB.CurrentServer, IDB.ConnectionString): the new SQL of the forms
    /// and managers that the IDB layer, which takes no parameters, cannot carry.
    /// </summary>
    public static class ParameterizedCommand
    {
        /// <summary>An open connection to the program's database.</summary>
        public static DbConnection Open()
        {
            DbConnection connection;
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer: connection = new System.Data.SqlClient.SqlConnection(IDB.ConnectionString); break;
                case ServerType.MySql: connection = new MySql.Data.MySqlClient.MySqlConnection(IDB.ConnectionString); break;
                case ServerType.PostgreSQL: connection = new Npgsql.NpgsqlConnection(IDB.ConnectionString); break;
                case ServerType.Oracle: connection = new global::Oracle.ManagedDataAccess.Client.OracleConnection(IDB.ConnectionString); break;
                default: throw new NotSupportedException(IDB.CurrentServer.ToString());
            }
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The statement <paramref name="sql"/>, whose @p0, @p1 … (:p0 … on Oracle) take
        /// <paramref name="values"/> in order.
        /// </summary>
        public static DbCommand Create(DbConnection connection, DbTransaction transaction, string sql, params object[] values)
        {
            string prefix = IDB.CurrentServer == ServerType.Oracle ? ":" : "@";
            DbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql.Replace("@", prefix);
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = prefix + "p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Runs the query <paramref name="sql"/> (values as in Create) on a connection of its own and
        /// hands each row on; on a database error IDB.Err holds it and the result is false.
        /// </summary>
        public static bool Read(string sql, Action<DbDataReader> row, params object[] values)
        {
            try
            {
                using (DbConnection connection = Open())
                using (DbCommand command = Create(connection, null, sql, values))
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        row(reader);
                }
                return true;
            }
            catch (DbException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }

        /// <summary>The column's text as IDB.GetString gives it: trimmed, empty for null.</summary>
        public static string GetString(this DbDataReader row, string column)
        {
            return row[column] == DBNull.Value ? string.Empty : Convert.ToString(row[column]).Trim();
        }

        /// <summary>The column's number as IDB.GetInt gives it: 0 for null.</summary>
        public static int GetInt(this DbDataReader row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToInt32(row[column]);
        }
    }
}
