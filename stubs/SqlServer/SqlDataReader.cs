// Stands in for SQL Server's SqlClient (System.Data.SqlClient) on MariaDB: the data reader, handing on to MySqlConnector's
// (TINYINT(1) comes back as bool, DATETIME as DateTime, LONGTEXT as string; integer getters convert the width).
using System.Collections;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlDataReader : DbDataReader
    {
        readonly MySqlDataReader r;
        readonly SqlCommand command;
        internal SqlDataReader(MySqlDataReader reader, SqlCommand command) { r = reader; this.command = command; }

        public override void Close() { if (!r.IsClosed) { r.Close(); command.Done(); } }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override object this[int ordinal] { get { return r[ordinal]; } }
        public override object this[string name] { get { return r[name]; } }
        public override bool Read() { return r.Read(); }
        public override bool NextResult() { return r.NextResult(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override string GetName(int ordinal) { return r.GetName(ordinal); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        /// <summary>
        /// Names are MariaDB's as MySqlConnector gives them, such as VARCHAR for a column SQL
        /// Server would call nvarchar.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return r.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return r.GetFieldType(ordinal); }
        public override object GetValue(int ordinal) { return r.GetValue(ordinal); }
        public override int GetValues(object[] values) { return r.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return r.IsDBNull(ordinal); }
        public override bool GetBoolean(int ordinal) { return r.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return r.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return r.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return r.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return r.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return r.GetDouble(ordinal); }
        public override float GetFloat(int ordinal) { return r.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return r.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return r.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return r.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return r.GetInt64(ordinal); }
        public override string GetString(int ordinal) { return r.GetString(ordinal); }
    }
}
