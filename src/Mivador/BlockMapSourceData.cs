/*
 * Holds the full state of one generated block map: per-cell integer layers stored as flat arrays
 * of MapSize.x times MapSize.z, base sizes and positions, and lists of steps, gates, barracks,
 * route nodes, buildings and blocks. Init sizes and resets everything for a new map, and a
 * generator then writes into it cell by cell. Duplicate produces a copy whose arrays and lists can
 * be changed without touching the source. Barrack and building entries are value structs that
 * carry a position, a type number and a prefab reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class BlockMapSourceData
    {
        //Map Status
        public bool initialized;
        /// <summary>
        /// Only x and z size the layer arrays; Init does not use y.
        /// </summary>
        public Vector3Int MapSize;

        /// <summary>
        /// Built fresh from ListBarracks on every read, so adding to the returned list adds no
        /// barrack, and each access allocates a new list.
        /// </summary>
        public List<Vector3Int> ListBarrackPos { get {
                List<Vector3Int> list = new List<Vector3Int>();
                foreach (var item in ListBarracks)
                {
                    list.Add(item.Position);
                }
                return list;
        } }
        public Vector3Int EnemyBaseSize;
        public Vector3Int PlayerBaseSize;
        public Vector3Int EnemyBasePos;
        public Vector3Int PlayerBasePos;
        public GameObject PrefabEnemyBaseConfig;
        
        public List<Vector3Int> ListSteps = new List<Vector3Int>();
        public List<Vector3Int> ListGates = new List<Vector3Int>();
        public List<ItemBarrack> ListBarracks = new List<ItemBarrack>();
        public List<Vector3Int> ListRouteNode =  new List<Vector3Int>();
        public List<ItemBuilding> ListBuildings =  new List<ItemBuilding>();
        public List<int> ListGateBlockID = new List<int>();
        public List<Generator_BlockInfo> ListBlocks = new List<Generator_BlockInfo>();
        [Serializable]
        public struct ItemBarrack
        {
            public Vector3Int Position;
            public int BlockID;
            public GameObject PrefabConfig;
            public string PrefabConfigID;
            public int BarrackType;
            /// <summary>
            /// BT and ConfID default to 0 and an empty string, so a barrack made from only a
            /// position, id and prefab has type 0 and no config id.
            /// </summary>
            public ItemBarrack(Vector3Int pos, int id, GameObject conf, int BT = 0, string ConfID="")
            {
                this.PrefabConfigID = ConfID;
                this.Position = pos;
                this.BlockID = id;
                this.PrefabConfig = conf;
                this.BarrackType = BT;
            }
        }
        [Serializable]
        public struct ItemBuilding
        {
            public GameObject PrefabGO;
            public string PrefabID;
            public Vector3Int Position;
            public int BuildingType;
            public int rotation;
            /// <summary>
            /// PrefabID is looked up in the "Buildings" entry of WFCPrefabListCenter.current during
            /// construction, so that registry has to be available before this constructor runs.
            /// </summary>
            public ItemBuilding(GameObject go, Vector3Int pos, int ty = 0, int rot = 0)
            {
                PrefabGO = go;
                PrefabID = WFCPrefabListCenter.current["Buildings"].GetPrefabKey(go);
                Position = pos;
                BuildingType = ty;
                rotation = rot;
            }
        }

        //Map Data
        public int[] _Map;
        public int[] _PlayAreaMap;
        public int[] _WallMap;
        public int[] _WallRotationMap;
        public int[] _ClearMap;
        public int[] _DifficultyMap;
        public int[] _DetailMap;
        /// <summary>
        /// Must run before any layer is read or written: it allocates every layer at MapSize.x *
        /// MapSize.z cells, replaces all lists with empty ones and marks the data initialized.
        /// </summary>
        public void Init(Vector3Int size)
        {
            MapSize = size;
            // Layers are indexed as x + z * MapSize.x; on a 4 by 3 map, cell (x 1, z 2) is index
            // 9.
            _Map = new int[MapSize.x*MapSize.z];
            _PlayAreaMap = new int[MapSize.x * MapSize.z];
            _WallMap = new int[MapSize.x * MapSize.z];
            _WallRotationMap = new int[MapSize.x * MapSize.z];
            _ClearMap = new int[MapSize.x * MapSize.z];
            _DifficultyMap = new int[MapSize.x * MapSize.z];
            _DetailMap = new int[MapSize.x * MapSize.z];

            ListSteps = new List<Vector3Int>();
            ListGates = new List<Vector3Int>();
            ListBarracks = new List<ItemBarrack>();
            ListRouteNode = new List<Vector3Int>();
            ListGateBlockID = new List<int>();
            ListBlocks = new List<Generator_BlockInfo>();
            ListBuildings = new List<ItemBuilding>();
            initialized = true;
            // New arrays hold 0, so this loop only sets the non-zero defaults, difficulty -2 and
            // detail -1, which later passes see in any cell they have not set.
            for (int i = 0; i < _DifficultyMap.Length; i++)
            {
                _PlayAreaMap[i] = 0;
                _DifficultyMap[i] = -2;
                _DetailMap[i] = -1;
            }
        }
        /// <summary>
        /// Arrays are copied element by element and every list is a new list, so changing the
        /// copy's cells or list membership leaves this object as it was; barrack and building
        /// structs are copied by value, but their GameObject references still point at the same
        /// objects.
        /// </summary>
        public BlockMapSourceData Duplicate()
        {
            BlockMapSourceData Data = new BlockMapSourceData();
            Data.initialized = this.initialized;
            Data.MapSize = this.MapSize;
            Data.EnemyBaseSize = this.EnemyBaseSize;
            Data.EnemyBasePos = this.EnemyBasePos;
            Data.PlayerBasePos = this.PlayerBasePos;
            Data.PlayerBaseSize = this.PlayerBaseSize;
            Data.PrefabEnemyBaseConfig = this.PrefabEnemyBaseConfig;

            Data._Map = this.DuplicateArray(_Map);
            Data._PlayAreaMap = this.DuplicateArray(_PlayAreaMap);
            Data._WallMap = this.DuplicateArray(_WallMap);
            Data._WallRotationMap = this.DuplicateArray(_WallRotationMap);
            Data._ClearMap = this.DuplicateArray(_ClearMap);
            Data._DifficultyMap = this.DuplicateArray(_DifficultyMap);
            Data._DetailMap = this.DuplicateArray(_DetailMap);

            Data.ListSteps = new List<Vector3Int>();
            Data.ListSteps.AddRange(ListSteps);
            Data.ListGates = new List<Vector3Int>();
            Data.ListGates.AddRange(ListGates);
            Data.ListBarracks = new List<ItemBarrack>();
            Data.ListBarracks.AddRange(ListBarracks);
            Data.ListRouteNode = new List<Vector3Int>();
            Data.ListRouteNode.AddRange(ListRouteNode);
            Data.ListBuildings = new List<ItemBuilding>();
            Data.ListBuildings.AddRange(ListBuildings);
            Data.ListGateBlockID = new List<int>();
            Data.ListGateBlockID.AddRange(ListGateBlockID);
            Data.ListBlocks = new List<Generator_BlockInfo>();
            // Blocks are the only entries passed through a Generator_BlockInfo constructor, one
            // per source entry, instead of being added directly.
            foreach (Generator_BlockInfo info in this.ListBlocks)
            {
                Data.ListBlocks.Add(new Generator_BlockInfo(info));
            }
            return Data;
        }
        /// <summary>
        /// Reads Array.Length first, so a null layer throws NullReferenceException; Duplicate
        /// therefore needs every layer allocated, for example by Init.
        /// </summary>
        public int[] DuplicateArray(int[] Array)
        {
            int[] Result = new int[Array.Length];
            for (int i = 0; i < Result.Length; i++)
            {
                Result[i] = Array[i];
            }
            return Result;
        }

    }
}
