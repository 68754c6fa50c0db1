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
    }
}
