// Stand-in for System.Data.SqlServerCe (SQL Server Compact, native Windows only): the classes and
// members the project calls, over Mono.Data.Sqlite. A .sdf file is an SQLite file here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
            Inner = new SqliteConnection(ToSqlite(connectionString));
        }

        public string ConnectionString { get; private set; }

        /// <summary>SQL CE writes "DataSource=" or "Data Source="; SQLite wants the latter.</summary>
        internal static string ToSqlite(string connectionString)
        {
            return System.Text.RegularExpressions.Regex.Replace(connectionString, @"(?i)\bData\s*Source\s*=", "Data Source=");
        }

        internal static string FilePath(string connectionString)
        {
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder(ToSqlite(connectionString));
            return b.DataSource;
        }

        public void Open()
        {
            string path = FilePath(ConnectionString);
            // SQL CE does not create a missing database on Open.
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. [ Data Source = " + path + " ]", null);
            SqlCeException.Wrap(() => Inner.Open());
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlCeParameterCollection
    {
        private SqliteParameterCollection inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public void AddWithValue(string parameterName, object value)
        {
            inner.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private SqliteCommand inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SqlCeParameterCollection(inner.Parameters);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(SqlCeException.Wrap(() => inner.ExecuteReader()));
        }

        public int ExecuteNonQuery()
        {
            return SqlCeException.Wrap(() => inner.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return SqlCeException.Wrap(() => inner.ExecuteScalar());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read() { return inner.Read(); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        /// <summary>
        /// GetInt32 and GetBoolean convert whatever value the column holds in this stub, whereas
        /// SQL Server Compact throws InvalidCastException for a column of another type.
        /// </summary>
        public int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }
        public string GetString(int i) { return inner.GetString(i); }
        public bool GetBoolean(int i) { return Convert.ToBoolean(inner.GetValue(i)); }
        public DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
        public object GetValue(int i) { return inner.GetValue(i); }
        public bool IsDBNull(int i) { return inner.IsDBNull(i); }
    }

    public class SqlCeEngine : IDisposable
    {
        private string connectionString;

        /// <summary>The engine holds nothing open here between calls.</summary>
        public void Dispose() { }

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>Creates a new, empty database file; fails if the file already exists.</summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(connectionString);
            if (File.Exists(path))
                throw new SqlCeException("File already exists. Try using a different database name. [ File name = " + path + " ]", null);
            SqliteConnection.CreateFile(path);
        }
    }

    public class SqlCeError
    {
        internal SqlCeError(string message, int nativeError)
        {
            Message = message;
            NativeError = nativeError;
            // Every error in this stub gets the fixed HResult 0x80004005, zero numeric parameters,
            // empty string parameters and the SQLite error code as NativeError; SQL Server Compact
            // fills these from the actual engine error.
            HResult = unchecked((int)0x80004005);
            Source = "SQL Server Compact ADO.NET Data Provider";
            NumericErrorParameters = new int[3];
            ErrorParameters = new string[] { "", "", "" };
        }

        public int HResult { get; private set; }
        public string Message { get; private set; }
        public int NativeError { get; private set; }
        public string Source { get; private set; }
        public int[] NumericErrorParameters { get; private set; }
        public string[] ErrorParameters { get; private set; }
    }

    public class SqlCeErrorCollection : IEnumerable
    {
        private List<SqlCeError> errors = new List<SqlCeError>();

        internal void Add(SqlCeError error) { errors.Add(error); }
        public int Count { get { return errors.Count; } }
        public SqlCeError this[int index] { get { return errors[index]; } }
        public IEnumerator GetEnumerator() { return errors.GetEnumerator(); }
    }

    public class SqlCeException : Exception
    {
        internal SqlCeException(string message, Exception inner) : base(message, inner)
        {
            Errors = new SqlCeErrorCollection();
            SqliteException se = inner as SqliteException;
            Errors.Add(new SqlCeError(message, se != null ? (int)se.ErrorCode : 0));
        }

        public SqlCeErrorCollection Errors { get; private set; }

        internal static T Wrap<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        internal static void Wrap(Action call)
        {
            Wrap<object>(() => { call(); return null; });
        }
    }
}
