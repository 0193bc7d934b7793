// Stands in for SQL Server's SqlClient (System.Data.SqlClient) on MariaDB: the connection, its transaction,
// the provider factory (web.config maps "LANVOVEX.SqlClient" to it for SqlDataSource) and the data adapter,
// handing on to MySqlConnector. Connection strings are MySqlConnector strings.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        static readonly Dictionary<string, (string Name, string Mode)[]> procs = new Dictionary<string, (string, string)[]>();
        string connectionString;
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            // The string comes back as it was set, password included, whereas SqlClient drops the
            // password once the connection is open unless Persist Security Info is set.
            get { return connectionString; }
            set
            {
                connectionString = value;
                Inner.ConnectionString = new MySqlConnectionStringBuilder(value ?? "") { AllowUserVariables = true, IgnoreCommandTransaction = true, ConvertZeroDateTime = true }.ConnectionString;
            }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return "10.50.1600"; } } // SQL Server 2008 R2: LINQ to SQL writes its 2008 dialect
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        public override void Open()
        {
            // Every Open also runs TSql.SessionSql on the new session, a round trip SqlClient does
            // not make.
            Inner.Open();
            using (var c = new MySqlCommand(TSql.SessionSql, Inner)) c.ExecuteNonQuery();
        }

        public new SqlTransaction BeginTransaction() { return (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return new SqlTransaction(this, Inner.BeginTransaction(isolationLevel)); }
        public new SqlCommand CreateCommand() { return new SqlCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }

        // The declared parameters (name, IN/OUT/INOUT) of a stored procedure, in order; null when there is no such procedure.
        internal (string Name, string Mode)[] ProcParams(string proc)
        {
            string key = Inner.Database + "." + proc.ToLowerInvariant();
            lock (procs) if (procs.ContainsKey(key)) return procs[key];
            var list = new List<(string, string)>();
            using (var c = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", Inner))
            {
                c.Parameters.AddWithValue("@n", proc);
                using (var r = c.ExecuteReader()) while (r.Read()) list.Add((r.GetString(0), r.GetString(1)));
            }
            (string, string)[] result = null;
            if (list.Count > 0) result = list.ToArray();
            else using (var c = new MySqlCommand("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE'", Inner))
                {
                    c.Parameters.AddWithValue("@n", proc);
                    if (Convert.ToInt64(c.ExecuteScalar()) > 0) result = new (string, string)[0];
                }
            lock (procs) procs[key] = result;
            return result;
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        readonly SqlConnection connection;
        internal readonly MySqlTransaction Inner;
        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner) { this.connection = connection; Inner = inner; }
        public new SqlConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// Other members, such as CreateCommandBuilder, keep DbProviderFactory's defaults and give
    /// null, where SqlClientFactory returns SqlClient objects.
    /// </summary>
    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();
        SqlClientFactory() { }
        public override DbConnection CreateConnection() { return new SqlConnection(); }
        public override DbCommand CreateCommand() { return new SqlCommand(); }
        public override DbParameter CreateParameter() { return new SqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlDataAdapter(); }
    }

    /// <summary>
    /// Only these two constructors exist; SqlClient also takes a select text with a connection or
    /// with a connection string.
    /// </summary>
    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter() { }
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
