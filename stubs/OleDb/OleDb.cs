// Stand-in for System.Data.OleDb. Mono's OLE DB provider throws NotImplementedException, and
// neither Jet nor SQL Server runs here. These classes keep only the members that the program
// calls and run the same SQL on a SQLite file through Mono.Data.Sqlite: the connection string's
// Data Source is the file. It must be compiled into the same assembly as the code that uses it.
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        VarChar = 200
    }

    public sealed class OleDbConnection
    {
        private SqliteConnection _connection;
        private readonly List<IDisposable> _opened = new List<IDisposable>();

        public OleDbConnection()
            : this("")
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal SqliteConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Opens the Data Source file (quotes stripped); a missing file fails as a missing database
        /// does, instead of being created.
        /// </summary>
        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            _connection = new SqliteConnection("Data Source=" + builder["Data Source"] + ";FailIfMissing=True");
            try
            {
                _connection.Open();
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }

        /// <summary>
        /// Keeps the commands and readers run on this connection, so that Close releases them.
        /// </summary>
        internal T Track<T>(T resource) where T : IDisposable
        {
            _opened.Add(resource);
            return resource;
        }

        /// <summary>
        /// Releases the readers and commands, newest first, then the file, as a closed OLE DB
        /// connection does. Does nothing on a connection that was never opened.
        /// </summary>
        public void Close()
        {
            for (int i = _opened.Count - 1; i >= 0; i--)
                _opened[i].Dispose();
            _opened.Clear();
            if (_connection != null)
                _connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(this);
        }
    }

    public sealed class OleDbCommand
    {
        private static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly OleDbConnection _connection;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        internal OleDbCommand(OleDbConnection connection)
        {
            _connection = connection;
        }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            try
            {
                return new OleDbDataReader(_connection.Track(ToSqlite().ExecuteReader(behavior)));
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }

        /// <summary>
        /// "SELECT TOP n ..." becomes "SELECT ... LIMIT n", the one Jet form SQLite lacks. The
        /// parameters are left unnamed, so they bind to the "?" marks in order.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            string sql = CommandText;
            Match top = Top.Match(sql);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;

            SqliteCommand command = _connection.Track(new SqliteCommand(sql, _connection.Connection));
            foreach (OleDbParameter parameter in _parameters)
            {
                SqliteParameter sqliteParameter = new SqliteParameter(parameter.DbType, parameter.Value ?? DBNull.Value);
                sqliteParameter.Size = parameter.Size;
                sqliteParameter.Direction = parameter.Direction;
                command.Parameters.Add(sqliteParameter);
            }
            return command;
        }
    }

    public sealed class OleDbParameter
    {
        /// <summary>
        /// The name is not used: the parameters bind by position.
        /// </summary>
        public OleDbParameter(string name, OleDbType dataType)
        {
            DbType = DbType.String;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
            : this(name, dataType)
        {
            Size = size;
        }

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public DbType DbType { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }

        public ParameterDirection Direction { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
    }

    public sealed class OleDbDataReader
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public bool HasRows
        {
            get { return _reader.HasRows; }
        }

        public bool IsClosed
        {
            get { return _reader.IsClosed; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Close()
        {
            _reader.Close();
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand _selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            _selectCommand = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            try
            {
                return new SqliteDataAdapter(_selectCommand.ToSqlite()).Fill(dataTable);
            }
            catch (SqliteException ex)
            {
                throw OleDbException.From(ex);
            }
        }
    }

    public sealed class OleDbException : ExternalException
    {
        private OleDbException(string message, int errorCode)
            : base(message, errorCode)
        {
        }

        /// <summary>
        /// An unknown column gets the code Jet reports for it; any other error gets E_FAIL.
        /// </summary>
        internal static OleDbException From(SqliteException ex)
        {
            return new OleDbException(ex.Message, ex.Message.Contains("no such column") ? -2147217904 : -2147467259);
        }
    }
}
