// Stand-in for the SQL Server Compact 4.0 ADO.NET provider (invariant name
// "System.Data.SqlServerCe.4.0"), which does not exist for Mono on Linux. It hands every call on to
// SQLite through Mono.Data.Sqlite; the database file is an SQLite file made from the script in
// ObriRa.DALNOLOR.Simpati.Lib.UserManagment/src/DB. Register it in the App.config of each program that
// uses it (see README). Mono.Data.Sqlite's classes are sealed, so this wraps them:
// - the connection takes only the Data Source of the connection string, with "\" read as the
//   directory separator; "Encrypt Database" and "Password" are ignored (the file is not
//   encrypted), and a missing file is an error, as with SQL Server Compact;
// - the command rewrites the SQL Server Compact forms the library uses: 'true'/'false' compared
//   with bit columns become 1/0, and @@Identity becomes last_insert_rowid(); the rest passes
//   through unchanged;
// - the data adapter and command builder hand on to SqliteDataAdapter and SqliteCommandBuilder,
//   which read the select's schema with key information to make INSERT, UPDATE and DELETE.
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() => new SqlCeConnection();

        public override DbCommand CreateCommand() => new SqlCeCommand();

        public override DbDataAdapter CreateDataAdapter() => new SqlCeDataAdapter();

        public override DbCommandBuilder CreateCommandBuilder() => new SqlCeCommandBuilder();
    }

    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string _connectionString = string.Empty;

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value ?? string.Empty;
                var ce = new DbConnectionStringBuilder { ConnectionString = _connectionString };
                object dataSource;
                ce.TryGetValue("Data Source", out dataSource);
                Inner.ConnectionString = new SqliteConnectionStringBuilder
                {
                    DataSource = (dataSource as string ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar),
                    FailIfMissing = true
                }.ConnectionString;
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new SqlCeCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex BitLiteral = new Regex("'(true|false)'", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex("@@Identity", RegexOptions.IgnoreCase);

        internal readonly SqliteCommand Inner = new SqliteCommand();
        private SqlCeConnection _connection;

        public override string CommandText
        {
            get => Inner.CommandText;
            set => Inner.CommandText = value == null ? null : Identity.Replace(
                BitLiteral.Replace(value, m => m.Groups[1].Value.ToLowerInvariant() == "true" ? "1" : "0"),
                "last_insert_rowid()");
        }

        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
        public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get => _connection;
            set
            {
                _connection = (SqlCeConnection)value;
                Inner.Connection = _connection?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => Inner.Parameters;
        protected override DbTransaction DbTransaction { get => Inner.Transaction; set => Inner.Transaction = (SqliteTransaction)value; }
        public override void Cancel() => Inner.Cancel();
        protected override DbParameter CreateDbParameter() => Inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Inner.ExecuteReader(behavior);
        public override int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public override object ExecuteScalar() => Inner.ExecuteScalar();
        public override void Prepare() => Inner.Prepare();
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        internal readonly SqliteDataAdapter Inner = new SqliteDataAdapter();

        public override int Fill(DataSet dataSet)
        {
            Inner.SelectCommand = ((SqlCeCommand)SelectCommand).Inner;
            return Inner.Fill(dataSet);
        }

        protected override int Update(DataRow[] dataRows, DataTableMapping tableMapping)
        {
            Inner.SelectCommand = ((SqlCeCommand)SelectCommand).Inner;
            return Inner.Update(dataRows);
        }
    }

    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        private readonly SqliteCommandBuilder _inner = new SqliteCommandBuilder();

        // DbCommandBuilder calls this with the adapter it drops and with the one it takes.
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            _inner.DataAdapter = adapter == DataAdapter ? null : ((SqlCeDataAdapter)adapter).Inner;
        }

        // The statements are made by the SqliteCommandBuilder; these are never reached.
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal) => "@param" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@param" + parameterOrdinal;
    }
}
