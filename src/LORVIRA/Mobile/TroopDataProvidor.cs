/*
 * Loads army settings and troop configurations from a SQLite file under the streaming assets
 * folder. One connection runs two queries in order. The settings rows are written straight into
 * TroopMgr.shared.Army. Then each troop_vw row becomes a TroopDataConfig, and its unit and AI
 * assets are awaited before the next row is read. If the connection does not reach the Open state,
 * nothing is read and the returned list is empty.
 */
using Mivador;
using Mivador.Unit;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using UnityEngine;

namespace LORVIRA.Mobile
{
    public class TroopDataProvidor : ITroopDataProvider
    {
        public async Task<IList<TroopDataConfig>> LoadConfigAsync()
        {
            var list = new List<TroopDataConfig>();
            var builder = new SqliteConnectionStringBuilder();
            builder.DataSource = Application.streamingAssetsPath + "/Config/MobileUnit.sqlite";

            var conn = new SqliteConnection(builder.ConnectionString);
            await conn.OpenAsync();
            if (conn.State == System.Data.ConnectionState.Open)
            {
                // Settings rows are matched by position, not by key: the first row is the army id,
                // the second the place radius, the third the resource growth rate and the fourth
                // the resource maximum. Further rows are read and ignored, and a value that fails
                // to parse leaves the current army field unchanged.
                int index = 0;
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select value from settings";
                DbDataReader reader = await cmd.ExecuteReaderAsync();
                while (reader.HasRows && await reader.ReadAsync())
                {
                    var data = reader.GetString(0);
                    switch (index++)
                    {
                        case 0:
                            if (int.TryParse(data, out var id))
                            {
                                TroopMgr.shared.Army.Id = id;
                            }
                            break;
                        case 1:
                            if (int.TryParse(data, out var radius))
                            {
                                TroopMgr.shared.Army.PlaceRadius = radius;
                            }
                            break;
                        case 2:
                            // The growth rate is parsed with the invariant culture, so "1.5" reads
                            // as 1.5 whatever the device locale; the integer fields are parsed
                            // with the current culture.
                            if (float.TryParse(data, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out var growth))
                            {
                                TroopMgr.shared.Army.ResGrowthRate = growth;
                            }
                            break;
                        case 3:
                            if (int.TryParse(data, out var max))
                            {
                                TroopMgr.shared.Army.ResMax = max;
                            }
                            break;
                    }
                }
                reader.Close();
                cmd.CommandText = "SELECT * FROM troop_vw";
                reader = await cmd.ExecuteReaderAsync();
                if (reader.HasRows)
                {
                    while (await reader.ReadAsync())
                    {
                        // Columns are read by position: name, row, column, initial unit count,
                        // unit asset key, AI prefab key and resource cost. The integer columns
                        // arrive as 64-bit values and are narrowed to int.
                        var name = reader.GetString(0);
                        var row = reader.GetInt64(1);
                        var col = reader.GetInt64(2);
                        var count = reader.GetInt64(3);
                        var unitKey = reader.GetString(4);
                        var aiKey = reader.GetString(5);
                        var cost = reader.GetInt64(6);
                        var asset = await Utility.LoadAssetAsync<TroopData>(unitKey);
                        var ai = await Utility.LoadAssetAsync<GameObject>(aiKey);
                        TroopDataConfig config = new TroopDataConfig()
                        {
                            Key = name,
                            Row = (int)row,
                            Column = (int)col,
                            AiPrefab = ai,
                            Data = asset.Clone(),
                            ResCost = (int)cost
                        };
                        // The count is set on the object returned by Clone, not on the loaded
                        // asset itself.
                        config.Data.InitUnitCount = (int)count;
                        list.Add(config);
                    }
                }
                reader.Close();
                cmd.Dispose();
            }
            conn.Close();
            return list;
        }

        public IList<TroopDataMgr.TroopDataMgrItem> TroopConfiguration { get; private set; }
    }
}
