/*
 * Copies the map generator's current result into a TestMapSaveData object whenever the inspector
 * flag SaveButton is ticked; Update polls the flag every frame. The save holds the floor size, the
 * adjacency rules and a duplicate of the singleton's source data. For each floor it also stores
 * every cell's collapsed tile ID, index, rotation and position. When SaveToPlayerPref is set, it
 * wraps the singleton's map data, serializes it and passes the bytes to the game save manager's
 * storage.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    public class TestMapDataSaver : MonoBehaviour
    {
        public TestMapSaveData SaveData;

        public bool SaveButton;
        public bool SaveToPlayerPref = false;

        public WFCTiledMapGenerator Generator;

        // Start is called before the first frame update
        void Start()
        {
            // Cleared at start so that a flag left ticked in the scene does not save on the first
            // frame.
            SaveButton = false;
        }

        // Update is called once per frame
        void Update()
        {
            if (SaveButton)
            {
                // The flag is reset before saving, so one tick gives one save attempt even if
                // SaveMapData logs an error and returns early.
                SaveButton = false;
                SaveMapData();
            }
        }

        void SaveMapData()
        {
            if (SaveData == null)
            {
                Debug.LogError("Save Data is Missing!!!");
                return;
            }
            if (Generator == null)
            {
                Debug.LogError("Generator is Missing!!!");
                return;
            }
            List<FloorData> Data = Generator.MapData;
            SaveData.FloorSize = Generator.MapSize;
            SaveData.AdjacencyRule = Generator.ListAdjacencyRules;
            SaveData.SourceData = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.SourceData.Duplicate();
            SaveData.FloorData = new List<FloorSaveData>();
            // The floor count comes from the generator's MapSize.y, so Data must hold at least
            // that many floors; for example, a MapSize.y of 3 reads Data[0], Data[1] and Data[2].
            for (int i = 0; i < SaveData.FloorSize.y; i++)
            {
                FloorSaveData FloorData = new FloorSaveData();
                FloorData.FloorSize = Data[i].FloorSize;
                // Reads CollapseTileInfo.Tile for every cell on the floor, so every cell must
                // already hold a collapsed tile.
                foreach (var SetMixer in Data[i].data)
                {
                    TileSaveData _TileTempSaveData = new TileSaveData();
                    _TileTempSaveData.RotationIndex = SetMixer.CollapseTileInfo.RotationIndex;
                    _TileTempSaveData.TileID = SetMixer.CollapseTileInfo.Tile.TileID;
                    _TileTempSaveData.TileIndex = SetMixer.CollapseTileInfo.Tile.TileIndex;
                    _TileTempSaveData.Pos = SetMixer.Pos;
                    FloorData.data.Add(_TileTempSaveData);
                }
                SaveData.FloorData.Add(FloorData);
            }
            //Save
            if ((SaveToPlayerPref))
            {
                SaveData.WFCData = new WFCTiledMapData(Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData);
                string Storage = JsonUtility.ToJson(SaveData.WFCData);
                // The JSON text becomes bytes in the platform default encoding and then Base64
                // text, which is stored as UTF-8 bytes under a fixed key; a loader has to undo
                // these steps in reverse order.
                Storage = System.Convert.ToBase64String(Encoding.Default.GetBytes(Storage));
                Singleton<GameSaveMgr>.shared.Storage.Save("TEST_MAP_EDITOR_SAVE_DATA", Encoding.UTF8.GetBytes(Storage));
            }
        }
    }
}
