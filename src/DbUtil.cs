/*
 * Wraps SQLite access to a database file in the streaming assets folder. The static active
 * property lazily opens one shared connection to sws.sqlite, which Read and Execute then reuse
 * until Close disposes it. ReadAsync instead opens and closes its own connection on each call,
 * against whatever path it is given. Read hands each row to a callback, and Execute runs a
 * statement inside a transaction, skipping writes when the file was read-only at open time.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Mono.Data.Sqlite;
using UnityEngine;
using System.Data.Common;

public class DbUtil
{
    private const string dbFileName = "sws.sqlite";

    [SerializeField]
    private string fileName;
    [SerializeField]
    private string password;
    private SqliteConnection conn;
    private FileAttributes fileAttr;

    private static DbUtil instance;

    public void Close()
    {
        // This guard lets Close run more than once: a second call, or the finalizer after an
        // explicit Close, finds conn null and does nothing.
        if(conn != null && conn.State != ConnectionState.Closed)
        {
            conn.Close();
            Debug.Log(string.Format("DB {0}", conn.State));
            conn.Dispose();
            conn = null;
        }
    }
    
    // 异步读取
    public static async Task ReadAsync(string db, string sql, Action<DbDataReader> action)
    {
        SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder { DataSource = db };
        SqliteConnection conn = new SqliteConnection(csb.ConnectionString);
        
        await conn.OpenAsync();
        if (conn.State != ConnectionState.Open)
        {
            await conn.CloseAsync();
            return;
        }

        using (SqliteCommand cmd = conn.CreateCommand())
        {
            cmd.CommandText = sql;
            DbDataReader reader = await cmd.ExecuteReaderAsync();
            if (reader.HasRows)
            {
                while (await reader.ReadAsync())
                {
                    // 掉用方传入的回调
                    try
                    {
                        // A throwing callback is logged and reading continues with the next row,
                        // unlike Read, where one exception ends the whole loop.
                        action(reader);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError($"failed to exec sql: {sql} in db: {db}\n{e.StackTrace}");
                    }
                }

                await reader.CloseAsync();
            }

        }
        await conn.CloseAsync();
    }

    public void Read(string sql, Action<DbDataReader> action)
    {
        // Works only after active or the constructor has opened conn; after Close it logs and
        // returns.
        if (conn == null || conn.State != ConnectionState.Open)
        {
            Debug.LogError("db is not open yet!");
            return;
        }

        using (var c = conn.CreateCommand())
        {
            c.CommandText = sql;
            try
            {
                using (var r = c.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // 掉用方传入的回调
                        action(r);
                    }

                    r.Close();
                }
            }
            catch (Exception e)
            {
                // Errors from the query or from any callback are logged with the SQL text and
                // exception type, not rethrown.
                Debug.LogErrorFormat("{2}: {0}\n{1}", e.Message, sql, e.GetType().Name);
            }
        }
    }

    public void Execute(string sql)
    {        
        if (conn == null || conn.State != ConnectionState.Open || (fileAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            return;
        var t = conn.BeginTransaction();
        using (var c = conn.CreateCommand())
        {
            c.CommandText = sql;
            try
            {
                c.ExecuteNonQuery();
                t.Commit();
            }
            catch (Exception e)
            {
                t.Rollback();
                Debug.LogErrorFormat("{2}: {0}\n{1}", e.Message, sql, e.GetType().Name);
            }
        }
    }

    private static void Clear(SqliteConnection conn)
    {
        using (var c = conn.CreateCommand())
        {
            c.CommandText = "update anti_indulgence set duration = 0, last_time = 0";
            c.ExecuteNonQuery();
        }
    }

    public static string Password { get; set; }
    
    private DbUtil(string filePath)
    {        
        SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder { DataSource = filePath };
        conn = new SqliteConnection(csb.ConnectionString);
        
        // A freshly built connection starts closed, so this opens it; File.GetAttributes then
        // reads attributes from the same DataSource path.
        if (conn.State != ConnectionState.Open)
            conn.Open();

        fileAttr = File.GetAttributes(csb.DataSource);
    }

    ~DbUtil()
    {
        Close();
    }

    public static DbUtil active
    {
        get
        {
            // Created on first access and never replaced; Close does not clear instance, so after
            // Close any later Read through active logs that the db is not open.
            if (instance == null)
            {
                instance = new DbUtil(Url(dbFileName));                
            }
            return instance;
        }
    }

    public static string Url(string dbFileName)
    {
        // For example, Url("sws.sqlite") yields the streaming assets folder path joined with
        // sws.sqlite.
        return Path.Combine(Application.streamingAssetsPath, dbFileName);
    }

}
