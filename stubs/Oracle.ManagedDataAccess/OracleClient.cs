// Stand-in for Oracle.ManagedDataAccess.Client (Oracle's ADO.NET client), written from the calls of the
// database layer (BD). There is no Oracle server to reach, so Open() always fails with an
// OracleException; commands, parameters and connection strings otherwise behave as plain ADO.NET objects.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Blob,
        Decimal,
        Int16,
        Int32,
        Int64,
        Single,
        Varchar2
    }

    public sealed class OracleException : DbException
    {
        public OracleException(int number, string message) : base(message)
        {
            Number = number;
        }

        public int Number { get; }
    }

    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string UserID { get => Get("User Id"); set => this["User Id"] = value; }
        public string Password { get => Get("Password"); set => this["Password"] = value; }
        public string DataSource { get => Get("Data Source"); set => this["Data Source"] = value; }
        /// <summary>
        /// Gives 0 when the key is not set, while the Oracle client's default for Min Pool Size is
        /// 1.
        /// </summary>
        public int MinPoolSize { get => int.Parse(Get("Min Pool Size") ?? "0"); set => this["Min Pool Size"] = value; }
        public int ConnectionLifeTime { get => int.Parse(Get("Connection Lifetime") ?? "0"); set => this["Connection Lifetime"] = value; }

        private string Get(string key) => TryGetValue(key, out var value) ? value?.ToString() : null;
    }

    public sealed class OracleConnection : DbConnection
    {
        /// <summary>
        /// Nothing sets this to Open, so BeginTransaction and every Execute call always throw, even
        /// after Open has been tried.
        /// </summary>
        private ConnectionState m_state = ConnectionState.Closed;

        public OracleConnection() { }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database => string.Empty;
        public override string DataSource => new OracleConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty }.DataSource;
        public override string ServerVersion => string.Empty;
        public override ConnectionState State => m_state;

        public override void Open()
        {
            throw new OracleException(12541, "ORA-12541: no Oracle server can be reached from this machine (" + DataSource + ")");
        }

        public override void Close() => m_state = ConnectionState.Closed;

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public new OracleTransaction BeginTransaction() => (OracleTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);

        public new OracleTransaction BeginTransaction(IsolationLevel isolationLevel) => (OracleTransaction)BeginDbTransaction(isolationLevel);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (m_state != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            return new OracleTransaction(this, isolationLevel);
        }

        protected override DbCommand CreateDbCommand() => new OracleCommand(null, this);
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection m_connection;

        internal OracleTransaction(OracleConnection connection, IsolationLevel isolationLevel)
        {
            m_connection = connection;
            IsolationLevel = isolationLevel;
        }

        public override IsolationLevel IsolationLevel { get; }
        protected override DbConnection DbConnection => m_connection;
        /// <summary>
        /// Both do nothing here; the real transaction commits or rolls back its work on the server.
        /// </summary>
        public override void Commit() { }
        public override void Rollback() { }
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter() { }

        public OracleParameter(string name, OracleDbType type)
        {
            ParameterName = name;
            OracleDbType = type;
        }

        public OracleDbType OracleDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.Object;
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> m_items = new List<OracleParameter>();

        public OracleParameter Add(string name, OracleDbType type)
        {
            var parameter = new OracleParameter(name, type);
            m_items.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, OracleDbType type, int size)
        {
            var parameter = Add(name, type);
            parameter.Size = size;
            return parameter;
        }

        public void AddRange(OracleParameter[] values) => m_items.AddRange(values);

        public override int Count => m_items.Count;
        public override object SyncRoot => m_items;
        public override int Add(object value) { m_items.Add((OracleParameter)value); return m_items.Count - 1; }
        public override void AddRange(Array values) { foreach (var value in values) Add(value); }
        public override void Clear() => m_items.Clear();
        public override bool Contains(object value) => m_items.Contains(value as OracleParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((System.Collections.ICollection)m_items).CopyTo(array, index);
        public override System.Collections.IEnumerator GetEnumerator() => m_items.GetEnumerator();
        public override int IndexOf(object value) => m_items.IndexOf(value as OracleParameter);
        public override int IndexOf(string parameterName) => m_items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => m_items.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => m_items.Remove(value as OracleParameter);
        public override void RemoveAt(int index) => m_items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => m_items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => m_items[index];
        protected override DbParameter GetParameter(string parameterName) => m_items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => m_items[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => m_items[IndexOf(parameterName)] = (OracleParameter)value;
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection m_parameters = new OracleParameterCollection();

        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public new OracleConnection Connection { get; set; }
        public new OracleTransaction Transaction { get; set; }
        public new OracleParameterCollection Parameters => m_parameters;
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        /// <summary>
        /// Stored but never used; the real command binds arrays of this length and runs the
        /// statement once for each element.
        /// </summary>
        public int ArrayBindCount { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OracleConnection)value; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OracleTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => m_parameters;

        /// <summary>
        /// Does nothing here; the real Cancel asks the server to stop the running command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OracleParameter();

        public override int ExecuteNonQuery() { EnsureOpen(); return 0; }
        public override object ExecuteScalar() { EnsureOpen(); return null; }
        public new DbDataReader ExecuteReader() => ExecuteDbDataReader(CommandBehavior.Default);
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { EnsureOpen(); return null; }

        private void EnsureOpen()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new OracleException(3114, "ORA-03114: not connected to ORACLE");
        }
    }
}
