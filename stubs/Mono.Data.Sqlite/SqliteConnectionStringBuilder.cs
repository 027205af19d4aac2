// Stand-in for Mono.Data.Sqlite (the SQLite ADO.NET provider bundled with Unity): its connection-string builder, handing on to Microsoft.Data.Sqlite.
namespace Mono.Data.Sqlite
{
    public class SqliteConnectionStringBuilder : Microsoft.Data.Sqlite.SqliteConnectionStringBuilder
    {
    }
}
