// Stand-in for the Jet OLE DB provider (System.Data.OleDb over Microsoft Jet), which Mono does not
// implement and which can't be had here. It offers the OleDb classes and members that 015 calls
// and hands the work on to SQLite through Mono.Data.Sqlite; the connection string's Data Source
// names the database file. It is compiled into 015's assembly, in the namespace that encloses 011,
// 014 and 015, so their OleDb names find these classes before the framework's same-named ones
// and their code and SQL stay as given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Rensato.Jaltetia
{
    /// <summary>
    /// A command's Build makes a SqliteCommand on its connection's inner SqliteConnection and, when
    /// a transaction is set, that transaction's inner SqliteTransaction, adding each parameter's
    /// Value in list order with null sent as DBNull; parameter names and OleDbType are not passed
    /// on. Open, the Execute methods and both Fill overloads run through Wrap, which rethrows a
    /// SqliteException as an OleDbException holding one OleDbError.
    /// </summary>
    public enum OleDbType
    {
        UnsignedTinyInt,
        VarWChar,
        VarChar
    }

    public class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
            OleDbType = type;
        }

        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public object Value { get; set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
    }

    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = builder.ContainsKey("Data Source") ? builder["Data Source"].ToString().Trim() : string.Empty;
            // Only Data Source is kept and other keys are dropped; a missing file fails on Open,
            // as FailIfMissing stops SQLite from creating it.
            Inner = new SqliteConnection($"Data Source={file};FailIfMissing=True");
        }

        public ConnectionState State => Inner.State;

        public void Open() => OleDbException.Wrap(() => Inner.Open());

        public void Close() => Inner.Close();

        public void Dispose() => Inner.Dispose();
    }

    public class OleDbTransaction : IDisposable
    {
        internal SqliteTransaction Inner;

        public OleDbConnection Connection { get; internal set; }

        public void Commit() => Inner.Commit();

        public void Rollback() => Inner.Rollback();

        public void Dispose() => Inner.Dispose();
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText { get; set; }

        /// <summary>
        /// Ignored: the text always runs as SQL, where OleDbCommand treats StoredProcedure and
        /// TableDirect differently.
        /// </summary>
        public CommandType CommandType { get; set; }

        public int CommandTimeout { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        // Jet's positional ? parameters become SQLite's, in the same order. A leading SQL Server
        // SET DATEFORMAT has no SQLite counterpart (the helper writes dates month first itself),
        // so the rest of the text runs without it.
        internal SqliteCommand Build()
        {
            string text = Regex.Replace(CommandText, @"^\s*SET\s+DATEFORMAT\s+\w+\s*;\s*", string.Empty, RegexOptions.IgnoreCase);
            // With no Connection set this throws NullReferenceException, which Wrap lets through,
            // where OleDbCommand throws InvalidOperationException.
            var command = new SqliteCommand(text, Connection.Inner, Transaction?.Inner);
            foreach (var parameter in Parameters)
            {
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value ?? DBNull.Value });
            }
            return command;
        }

        public int ExecuteNonQuery() => OleDbException.Wrap(() => Build().ExecuteNonQuery());

        public object ExecuteScalar() => OleDbException.Wrap(() => Build().ExecuteScalar());

        public OleDbDataReader ExecuteReader(CommandBehavior behavior) => OleDbException.Wrap(() => new OleDbDataReader(Build().ExecuteReader(behavior)));

        public void Dispose()
        {
        }
    }

    public class OleDbDataReader : DbDataReader
    {
        private readonly DbDataReader _inner;

        internal OleDbDataReader(DbDataReader inner)
        {
            _inner = inner;
        }

        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;
        public override object this[int ordinal] => _inner[ordinal];
        public override object this[string name] => _inner[name];
        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long offset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, offset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long offset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, offset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);
        public override System.Collections.IEnumerator GetEnumerator() => _inner.GetEnumerator();
        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override string GetString(int ordinal) => _inner.GetString(ordinal);
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override bool NextResult() => _inner.NextResult();
        public override bool Read() => _inner.Read();
        public override void Close() => _inner.Close();
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand _command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            _command = command;
        }

        public int Fill(DataTable table) => OleDbException.Wrap(() => new SqliteDataAdapter(_command.Build()).Fill(table));

        public int Fill(DataSet dataSet) => OleDbException.Wrap(() => new SqliteDataAdapter(_command.Build()).Fill(dataSet));

        public void Dispose()
        {
        }
    }

    public class OleDbError
    {
        public string Message { get; internal set; }

        public int NativeError { get; internal set; }

        public string Source { get; internal set; }

        public string SQLState { get; internal set; }
    }

    public class OleDbErrorCollection : List<OleDbError>
    {
    }

    /// <summary>The provider's error, carrying SQLite's message and result code.</summary>
    public sealed class OleDbException : DbException
    {
        private OleDbException(string message, Exception inner, OleDbErrorCollection errors) : base(message, inner)
        {
            Errors = errors;
        }

        public OleDbErrorCollection Errors { get; }

        internal static T Wrap<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                var error = new OleDbError { Message = ex.Message, NativeError = (int)ex.ErrorCode, Source = "Mono.Data.Sqlite", SQLState = string.Empty };
                throw new OleDbException(ex.Message, ex, new OleDbErrorCollection { error });
            }
        }

        internal static void Wrap(Action work) => Wrap(() => { work(); return 0; });
    }
}
