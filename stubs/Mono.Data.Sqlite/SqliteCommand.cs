// Stand-in for Mono.Data.Sqlite (the SQLite ADO.NET provider bundled with Unity): its command, handing on to Microsoft.Data.Sqlite.
namespace Mono.Data.Sqlite
{
    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
    }
}
