// Stands in for SQL Server's SqlClient (System.Data.SqlClient) on MariaDB: the command, its parameters and their collection.
// The T-SQL text is translated by TSql; stored procedures run through MySqlConnector's CALL with the parameters
// put in the procedure's declared order, output values coming back into these parameters.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        readonly SqlParameterCollection parameters = new SqlParameterCollection();
        MySqlCommand running;

        public SqlCommand() { CommandTimeout = 30; }
        public SqlCommand(string cmdText) : this() { CommandText = cmdText; }
        public SqlCommand(string cmdText, SqlConnection connection) : this(cmdText) { Connection = connection; }
        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// Left unset, this returns 0, which is no CommandType member, where SqlClient returns
        /// Text; Build tests only for StoredProcedure, so both run the command as text.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlConnection Connection { get; set; }
        public new SqlTransaction Transaction { get; set; }
        public new SqlParameterCollection Parameters { get { return parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlConnection)value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        public new SqlParameter CreateParameter() { return new SqlParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }
        /// <summary>
        /// Both do nothing here; SqlClient's Cancel asks the server to stop a running command,
        /// while here a command runs until it ends or reaches CommandTimeout.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        public override int ExecuteNonQuery() { var c = Build(); try { return c.ExecuteNonQuery(); } finally { Done(); } }
        public override object ExecuteScalar() { var c = Build(); try { return c.ExecuteScalar(); } finally { Done(); } }
        public new SqlDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new SqlDataReader ExecuteReader(CommandBehavior behavior) { return new SqlDataReader(Build().ExecuteReader(behavior), this); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        MySqlCommand Build()
        {
            var c = new MySqlCommand { Connection = Connection.Inner, Transaction = Transaction == null ? null : Transaction.Inner, CommandTimeout = CommandTimeout };
            foreach (SqlParameter p in parameters) // MariaDB procedures return nothing; SQL Server's return 0 unless told otherwise
                if (p.Direction == ParameterDirection.ReturnValue || string.Equals(p.ParameterName, "@RETURN_VALUE", StringComparison.OrdinalIgnoreCase)) p.Value = 0;
            var declared = CommandType == CommandType.StoredProcedure || TSql.IsProcName(CommandText) ? Connection.ProcParams(TSql.Name(CommandText)) : null;
            if (declared != null)
            {
                c.CommandType = CommandType.StoredProcedure;
                c.CommandText = TSql.Name(CommandText);
                foreach (var d in declared)
                {
                    // Each declared parameter is sent by name in declared order; one the caller
                    // left out goes as NULL, where SQL Server would use the procedure's default or
                    // raise an error, and caller parameters the procedure does not declare are
                    // dropped instead of rejected.
                    var p = parameters.Find(d.Name);
                    c.Parameters.Add(new MySqlParameter(d.Name, p == null ? DBNull.Value : p.Send())
                    {
                        Direction = d.Mode == "OUT" ? ParameterDirection.Output : d.Mode == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input
                    });
                }
            }
            else
            {
                c.CommandText = TSql.Translate(CommandText, Connection.ProcParams, n => parameters.Find(n)?.IsString == true);
                // Only Input parameters reach a text command, so Output and InputOutput ones there
                // are never filled, unlike SqlClient, which returns them from a text batch too.
                foreach (SqlParameter p in parameters)
                    if (p.Direction == ParameterDirection.Input) c.Parameters.AddWithValue(p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName, p.Send());
            }
            return running = c;
        }

        // Called when the execution is over (reader closed): output values back into this command's parameters.
        internal void Done()
        {
            if (running == null || running.CommandType != CommandType.StoredProcedure) return;
            foreach (SqlParameter p in parameters)
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput)
                {
                    var m = running.Parameters.Cast<MySqlParameter>().FirstOrDefault(x => string.Equals(x.ParameterName, p.ParameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
                    if (m != null) p.Value = p.Receive(m.Value);
                }
        }
    }

    public sealed class SqlParameter : DbParameter
    {
        static readonly SqlDbType[] sqlTypes = { SqlDbType.Bit, SqlDbType.TinyInt, SqlDbType.SmallInt, SqlDbType.Int, SqlDbType.BigInt, SqlDbType.Decimal, SqlDbType.Money, SqlDbType.Float, SqlDbType.Real, SqlDbType.DateTime, SqlDbType.Date, SqlDbType.Time, SqlDbType.DateTime2, SqlDbType.UniqueIdentifier, SqlDbType.NVarChar, SqlDbType.VarChar, SqlDbType.NChar, SqlDbType.Char, SqlDbType.VarBinary };
        static readonly DbType[] dbTypes = { DbType.Boolean, DbType.Byte, DbType.Int16, DbType.Int32, DbType.Int64, DbType.Decimal, DbType.Currency, DbType.Double, DbType.Single, DbType.DateTime, DbType.Date, DbType.Time, DbType.DateTime2, DbType.Guid, DbType.String, DbType.AnsiString, DbType.StringFixedLength, DbType.AnsiStringFixedLength, DbType.Binary };
        SqlDbType? sqlDbType;

        public SqlParameter() { }
        public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        public SqlParameter(string parameterName, SqlDbType dbType, int size = 0) { ParameterName = parameterName; SqlDbType = dbType; Size = size; }

        /// <summary>
        /// Unset, the type stays NVarChar whatever the Value is, whereas SqlClient infers it from
        /// the Value, such as Int for an int.
        /// </summary>
        public SqlDbType SqlDbType { get { return sqlDbType ?? SqlDbType.NVarChar; } set { sqlDbType = value; } }
        public override DbType DbType
        {
            // Types outside the two tables, such as SmallDateTime or Text, give DbType.Object,
            // where SqlClient names a matching DbType.
            get { int i = Array.IndexOf(sqlTypes, SqlDbType); return i < 0 ? DbType.Object : dbTypes[i]; }
            set { int i = Array.IndexOf(dbTypes, value); sqlDbType = i < 0 ? (SqlDbType?)null : sqlTypes[i]; }
        }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { sqlDbType = null; }
        internal bool IsString { get { return Value is string && sqlDbType != null && DbType.ToString().Contains("String"); } }

        // The value as SQL Server would take it: 'True'/'False' for a bit as 1/0, a date string as a date,
        // a date to the millisecond (DATETIME(3) columns; LINQ to SQL compares dates in its update checks).
        internal object Send()
        {
            object v = Value ?? DBNull.Value;
            var s = v as string;
            var t = sqlDbType;
            if (s != null && (t == null || t == SqlDbType.Bit) && (s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase)))
                return s.Trim().Length == 4 ? 1 : 0;
            if (s != null && (t == SqlDbType.DateTime || t == SqlDbType.SmallDateTime || t == SqlDbType.Date || t == SqlDbType.DateTime2)) v = Convert.ToDateTime(s);
            if (v is DateTime) { var d = (DateTime)v; return new DateTime(d.Ticks - d.Ticks % TimeSpan.TicksPerMillisecond, d.Kind); }
            return v;
        }

        // An output value in the parameter's declared type.
        internal object Receive(object v)
        {
            if (v == null || v is DBNull || sqlDbType == null) return v;
            switch (sqlDbType.Value)
            {
                case SqlDbType.Bit: return Convert.ToBoolean(v);
                case SqlDbType.Int: return Convert.ToInt32(v);
                case SqlDbType.BigInt: return Convert.ToInt64(v);
                case SqlDbType.Decimal: case SqlDbType.Money: return Convert.ToDecimal(v);
                case SqlDbType.Float: return Convert.ToDouble(v);
                case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date: case SqlDbType.DateTime2: return Convert.ToDateTime(v);
                case SqlDbType.NVarChar: case SqlDbType.VarChar: case SqlDbType.NChar: case SqlDbType.Char: case SqlDbType.NText: case SqlDbType.Text: return Convert.ToString(v);
                default: return v;
            }
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        readonly List<SqlParameter> list = new List<SqlParameter>();

        public SqlParameter Add(SqlParameter value) { list.Add(value); return value; }
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType) { return Add(new SqlParameter(parameterName, sqlDbType)); }
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size) { return Add(new SqlParameter(parameterName, sqlDbType, size)); }
        public SqlParameter AddWithValue(string parameterName, object value) { return Add(new SqlParameter(parameterName, value)); }
        public new SqlParameter this[int index] { get { return list[index]; } set { list[index] = value; } }
        /// <summary>
        /// A missing name makes IndexOf return -1 and the list throw ArgumentOutOfRangeException,
        /// where SqlClient throws IndexOutOfRangeException.
        /// </summary>
        public new SqlParameter this[string parameterName] { get { return list[IndexOf(parameterName)]; } set { list[IndexOf(parameterName)] = value; } }
        internal SqlParameter Find(string name) { int i = IndexOf(name); return i < 0 ? null : list[i]; }

        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return list; } }
        public override int Add(object value) { list.Add((SqlParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains(value as SqlParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public override int IndexOf(object value) { return list.IndexOf(value as SqlParameter); }
        public override int IndexOf(string parameterName)
        {
            return list.FindIndex(p => string.Equals((p.ParameterName ?? "").TrimStart('@'), (parameterName ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { list.Insert(index, (SqlParameter)value); }
        public override void Remove(object value) { list.Remove(value as SqlParameter); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = (SqlParameter)value; }
    }
}
