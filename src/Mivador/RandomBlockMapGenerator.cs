using System;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Builds the source map of a generated level as a row of blocks along x, one block for each
    /// entry of ListBlockSettings: the player starts in the middle of the first block, each block
    /// is walled off from the next with a gate, and the last block holds the enemy base. Setting
    /// Refresh generates the map and has WFCTiledMapPreProcessor_2DMap build it, which ends with
    /// the WM.WFC.GENERATE_COMPLETE message.
    /// </summary>
    public class RandomBlockMapGenerator : MonoBehaviour, IWFCMapGenerator
    {
        [Serializable]
        public class ItemBlockSettings
        {
            [Header("区块大小 (x, z)")]
            public Vector2Int Size = new Vector2Int(16, 16);
            [Header("兵营数量")]
            public int BarrackCount = 1;
            [Header("墙边营火数量")]
            public int SideBarrackCount = 0;
            [Header("山丘高度 (0为无山丘)")]
            public int HillHeight = 0;
            [Header("难度")]
            public int Difficulty = 0;
        }

        /// <summary>
        /// Without a seed the generator takes one from the clock, so each map differs.
        /// </summary>
        public bool UseRandomSeed;
        public int RandomSeed;

        public List<ItemBlockSettings> ListBlockSettings = new List<ItemBlockSettings>();

        /// <summary>
        /// Set to ask for a new map; it is cleared when the generation starts.
        /// </summary>
        public bool Refresh;

        [Header("敌方基地")]
        public Vector3Int EnemyBaseSize = new Vector3Int(3, 0, 3);
        public Vector3Int EnemyBasePivot = new Vector3Int(1, 0, 1);
        public GameObject PrefabEnemyBaseConfig;

        [Header("玩家基地")]
        public Vector3Int PlayerBaseSize = new Vector3Int(3, 0, 3);

        void Update()
        {
            if (!Refresh)
            {
                return;
            }
            Refresh = false;
            // Seeded once per request, so a failed build retried through GenerateMap gets a new
            // layout rather than the same one again.
            UnityEngine.Random.InitState(UseRandomSeed ? RandomSeed : Environment.TickCount);
            GenerateMap();
            WFCTiledMapPreProcessor_2DMap.DebugGlobalGenerator = this;
            WFCTiledMapPreProcessor_2DMap.DebugGenerateGlobalMessage = true;
        }

        /// <summary>
        /// Fills the shared BlockMapSourceData. Blocks are listed there from the enemy base's block
        /// to the player's, the order the 2D map processor counts them in.
        /// </summary>
        public void GenerateMap()
        {
            var sourceData = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.SourceData;
            int count = ListBlockSettings.Count;
            if (count == 0)
            {
                Debug.LogError("RandomBlockMapGenerator has no block settings.");
                return;
            }

            int mapWidth = 0, mapDepth = 0;
            foreach (var settings in ListBlockSettings)
            {
                mapWidth += settings.Size.x;
                mapDepth = Mathf.Max(mapDepth, settings.Size.y);
            }

            var blocks = new List<Generator_BlockInfo>();
            int offsetX = 0;
            int gateZ = 0;
            Vector3Int playerBasePos = Vector3Int.zero, enemyBasePos = Vector3Int.zero;
            for (int i = 0; i < count; i++)
            {
                var settings = ListBlockSettings[i];
                var size = new Vector3Int(settings.Size.x, 0, settings.Size.y);
                // Blocks are centred on the map's depth.
                var block = new Generator_BlockInfo(size, Vector3Int.zero, new Vector3Int(offsetX, 0, (mapDepth - size.z) / 2));
                if (i == 0)
                {
                    playerBasePos = block.SetEntranceAtCenter();
                }
                else
                {
                    // The entrance faces the previous block's gate.
                    int z = Mathf.Clamp(gateZ - block.Offset.z, 0, size.z - 1);
                    block.SetEntranceExit((int)LocationEnum.West, z, z, true);
                }
                if (i < count - 1)
                {
                    block.SetEntranceExit((int)LocationEnum.East, 0, size.z - 1, false);
                    block.GenerateGateStright();
                    gateZ = block.ListGates[block.ListGates.Count - 1].z;
                }
                else
                {
                    enemyBasePos = block.SetTarget(EnemyBaseSize, EnemyBasePivot);
                }

                if (settings.HillHeight > 0)
                {
                    block.GenerateHillArea(settings.HillHeight);
                }
                else
                {
                    block.GenerateRandomObstacles(UnityEngine.Random.value * 1000, UnityEngine.Random.value * 1000);
                }
                block.CheckConnectivity();
                block.WarpBarrackSimple(settings.BarrackCount);
                block.WarpBarrackAtSide(settings.SideBarrackCount);

                blocks.Add(block);
                offsetX += size.x;
            }

            int maxHeight = 0;
            foreach (var block in blocks)
            {
                foreach (var h in block.HeightMap)
                {
                    maxHeight = Mathf.Max(maxHeight, h);
                }
            }
            sourceData.Init(new Vector3Int(mapWidth, maxHeight + 1, mapDepth));
            sourceData.PlayerBasePos = playerBasePos;
            sourceData.PlayerBaseSize = PlayerBaseSize;
            sourceData.EnemyBasePos = enemyBasePos;
            sourceData.EnemyBaseSize = EnemyBaseSize;
            sourceData.PrefabEnemyBaseConfig = PrefabEnemyBaseConfig;

            for (int i = 0; i < count; i++)
            {
                var block = blocks[i];
                // The block's index in ListBlocks, where the last block comes first.
                int blockID = count - 1 - i;
                for (int x = 0; x < block.Size.x; x++)
                {
                    for (int z = 0; z < block.Size.z; z++)
                    {
                        int local = x + z * block.Size.x;
                        int world = (x + block.Offset.x) + (z + block.Offset.z) * sourceData.MapSize.x;
                        bool open = block.ClearArea[local] > 0 && block.GoalArea[local] == 0;
                        sourceData._Map[world] = block.HeightMap[local];
                        sourceData._WallMap[world] = block.WallMap[local];
                        sourceData._ClearMap[world] = open ? 1 : 0;
                        sourceData._PlayAreaMap[world] = open ? 1 : 0;
                        sourceData._DifficultyMap[world] = ListBlockSettings[i].Difficulty;
                    }
                }
                foreach (var gate in block.ListGates)
                {
                    sourceData.ListGates.Add(gate);
                    sourceData.ListGateBlockID.Add(blockID);
                }
                sourceData.ListSteps.AddRange(block.ListSteps);
                foreach (var barrack in block.ListBarracks)
                {
                    var item = barrack;
                    item.BlockID = blockID;
                    sourceData.ListBarracks.Add(item);
                }
                sourceData.ListRouteNode.AddRange(block.AStarPathFinding());
                sourceData.ListBlocks.Insert(0, block);
            }
        }
    }
}
