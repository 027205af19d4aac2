// Stand-in for Mono.Data.Sqlite (the SQLite ADO.NET provider bundled with Unity): its connection, handing on to Microsoft.Data.Sqlite.
using System.Data.Common;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        Microsoft.Data.Sqlite.SqliteTransaction transaction;

        static SqliteConnection()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        public SqliteConnection(string connectionString) : base(ToMicrosoft(connectionString))
        {
        }

        // Mono's keywords that Microsoft.Data.Sqlite names otherwise: "Read Only=True" is its Mode=ReadOnly;
        // "Version=3" is the only version there is.
        static string ToMicrosoft(string connectionString)
        {
            var mono = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var result = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
            foreach (string key in mono.Keys)
            {
                var value = mono[key];
                if (string.Equals(key, "read only", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (bool.TryParse(value.ToString(), out var readOnly) && readOnly)
                        result.Mode = Microsoft.Data.Sqlite.SqliteOpenMode.ReadOnly;
                }
                else if (!string.Equals(key, "version", System.StringComparison.OrdinalIgnoreCase))
                {
                    result[key] = value;
                }
            }
            return result.ConnectionString;
        }

        // The SQLite that Mono.Data.Sqlite brings takes a double-quoted string as a string literal where no
        // column has that name (SQLITE_DBCONFIG_DQS_DML); the one Microsoft.Data.Sqlite brings is built without.
        public override void Open()
        {
            base.Open();
            SQLitePCL.raw.sqlite3_db_config(Handle, 1013, 1, out _);
        }

        // Microsoft.Data.Sqlite runs a command only inside the connection's open transaction, which Mono's
        // commands join by themselves.
        public new Microsoft.Data.Sqlite.SqliteTransaction BeginTransaction()
        {
            transaction = base.BeginTransaction();
            return transaction;
        }

        public new SqliteCommand CreateCommand()
        {
            var command = new SqliteCommand { Connection = this, CommandTimeout = DefaultTimeout };
            if (transaction != null && transaction.Connection != null)
                command.Transaction = transaction;
            return command;
        }
    }
}
