/*
 * Builds a height map into the shared BlockMapSourceData: two fractal Perlin noise layers are
 * scaled by distance from the map centre, the outer ring of cells is zeroed, and a flood fill from
 * the centre flattens a play area. If that area covers too little of the map, the map is
 * regenerated with a new random offset, up to 2000 times. An empty map instead marks every cell as
 * cleared play area. GenerateMap runs on the first Update by default and again whenever
 * DebugRefreshMap is set.
 */
using Mivador;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class SandboxPlainMapGenerator : MonoBehaviour, IWFCMapGenerator
    {
        public enum EnumMapType
        {
            Plain,
            Forest,
        }

        public bool DebugRefreshMap = true;
        public bool DebugMode;
        public bool GenerateGrass;
        public bool EmptyMap;
        public bool OverrideMapSize;
        public Vector3Int CustomMapSize;
        [Range(1, 5)]
        public int Octave = 1;
        [Range(1, 5)]
        public int Freq = 1;
        [Range(0.001f, 3f)]
        public float Gain = 1;
        [Range(0.01f, 1f)]
        public float NoiseScale = 1f;

        public AdjacencyRuleSetItem CurrentRuleSet;
        private BlockMapSourceData SourceData;
        public EnumMapType _Type;
        /// <summary>
        /// SourceData is the shared singleton's data, so GenerateMap writes straight into what
        /// other code reads, and it cannot run before Awake has fetched it.
        /// </summary>
        private void Awake()
        {
            SourceData = WFCGeneratedMapDataCollectionSingleton.shared.SourceData;
        }
        void Update()
        {
            // DebugRefreshMap starts true, so a map is generated on the first frame; the flag is
            // cleared first so each request generates once.
            if (DebugRefreshMap) {
                DebugRefreshMap = false;
                GenerateMap();
                WFCTiledMapPreProcessor_2DMap.DebugGlobalGenerator = this;
                WFCTiledMapPreProcessor_2DMap.DebugGenerateGlobalMessage =true;
            }
        }
        public void GenerateMap()
        {
            int loopCount = 2000;
            // The size here is always CustomMapSize, and Init resets every layer and list before
            // generation starts.
            Vector3Int mapSize = CustomMapSize;
            SourceData.Init(mapSize);
            if (!EmptyMap)
            {
                do
                {
                    loopCount--;
                    // Each attempt draws a new offset from the global UnityEngine.Random, up to
                    // 1000 on x and z, so a retry samples a different part of the noise.
                    Vector3Int offset = new Vector3Int(Mathf.FloorToInt(UnityEngine.Random.value * 1000), 0, Mathf.FloorToInt(UnityEngine.Random.value * 1000));
                    float[] noise1 = PerlinNoise_FBM(mapSize, offset, Octave, Freq, Gain, NoiseScale * 0.1f);
                    // The second layer has two more octaves, a frequency two higher and five times
                    // the sampling scale, and feeds only the forest bumps.
                    float[] noise2 = PerlinNoise_FBM(mapSize, offset, Octave + 2, Freq + 2, Gain, NoiseScale * 0.1f * 5);
                    for (int x = 0; x < mapSize.x; x++)
                    {
                        for (int z = 0; z < mapSize.z; z++)
                        {
                            int idx = x + z * mapSize.x;
                            // Averages each axis's distance from the centre as a fraction of half
                            // the size: on a 100 by 100 map, cell (50, 50) gives 0, (0, 50) gives
                            // 0.5 and (0, 0) gives 1, so heights grow toward the corners while the
                            // centre stays low.
                            float dixtanceScale = ((Mathf.Abs(x * 2 - mapSize.x) * 1f / mapSize.x) + (Mathf.Abs(z * 2 - mapSize.z) * 1f / mapSize.z)) / 2;
                            // Height is noise times MapSize.y times that scale, floored; with y
                            // 10, noise 0.8 and scale 0.5 the cell gets 4.
                            SourceData._Map[idx] = Mathf.FloorToInt(noise1[idx] * mapSize.y * dixtanceScale);
                            if (
                                SourceData._Map[idx] == 0
                                && _Type == EnumMapType.Forest)
                            {
                                // Normalized noise stays below 1, so this adds at most 1, and only
                                // where noise2 is at least about 0.71.
                                SourceData._Map[idx] += Mathf.FloorToInt(noise2[idx] * 1.4f);
                            }
                            // Detail, clear and play-area flags are reset on every attempt,
                            // because a failed flood fill leaves its marks in them.
                            SourceData._DetailMap[idx] = GenerateGrass ? 0 : -1;
                            SourceData._ClearMap[idx] = 0;
                            SourceData._PlayAreaMap[idx] = 0;
                        }
                    }
                    // The margin is zeroed before the flood fill; the loop repeats until the fill
                    // clears more than 45% of cells or the 2000 attempts run out, keeping the last
                    // attempt either way.
                    ClearMargin();
                } while (!ClearBattleArea() && loopCount > 0);
                // Lowers every height by one, floored at 0, so height-1 cells, forest bumps
                // included, become flat after the fill has treated them as barriers.
                for (int i = 0; i < mapSize.x * mapSize.z; i++)
                {
                    SourceData._Map[i] = Mathf.Max(0, SourceData._Map[i] - 1);
                }
            }
            else {
                // With no terrain every cell counts as cleared play area and every height stays 0
                // from Init.
                for (int i = 0; i < mapSize.x * mapSize.z; i++)
                {
                    SourceData._ClearMap[i] = 1;
                    SourceData._PlayAreaMap[i] = 1;
                }
            }
            SourceData.PlayerBasePos = (mapSize / 2).x0z();

            if (DebugMode)
            {
                Generator_Debug2DMapViewer.RefreshMapMessage = true;
            }
        }
        /// <summary>
        /// Sums octaves from the highest down to 1, each sampled at frequency^octave times scale
        /// and weighted by gain^octave, then divides by the largest sum and subtracts 0.01,
        /// clamping at 0, so results run from 0 to 0.99. With octave 1, frequency 1 and gain 1 this
        /// is plain Perlin noise sampled at (x + offset) * scale + 0.5.
        /// </summary>
        public float[] PerlinNoise_FBM(Vector3Int size, Vector3Int offset, int octave, int frequency, float gain, float scale = 1.0f)
        {
            float[] values = new float[size.x * size.z];
            octave = Mathf.Max(octave, 1);
            float maxHeight = 0;
            for (; octave > 0; octave--)
            {
                for (int x = 0; x < size.x; x++)
                    for (int z = 0; z < size.z; z++)
                    {
                        values[x + z * size.x] += Mathf.PerlinNoise((x + offset.x) * scale * Mathf.Pow(frequency, octave) + 0.5f, (z + offset.z) * scale * Mathf.Pow(frequency, octave) + 0.5f) * Mathf.Pow(gain, octave);
                        if (values[x + z * size.x] > maxHeight)
                        {
                            maxHeight = values[x + z * size.x];
                        }
                    }
            }
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Mathf.Max(0, values[i] / maxHeight - 0.01f);
            }
            return values;
        }
        /// <summary>
        /// Zeroes the outer ring: the first loop covers the first and last rows, and in the second
        /// loop z * MapSize.x is the first cell of row z while z * MapSize.x - 1 is the last cell
        /// of row z - 1.
        /// </summary>
        void ClearMargin()
        {
            for (int x = 0; x < SourceData.MapSize.x; x++)
            {
                SourceData._Map[x] = 0;
                SourceData._Map[x + (SourceData.MapSize.z - 1) * SourceData. MapSize.x] = 0;
            }
            for (int z = 1; z < SourceData.MapSize.z; z++)
            {
                SourceData._Map[z * SourceData.MapSize.x] = 0;
                SourceData._Map[z * SourceData.MapSize.x - 1] = 0;
            }
        }
        /// <summary>
        /// An index or name that finds no rule set leaves CurrentRuleSet unchanged.
        /// </summary>
        public void SetRuleSet(int i) {
            var v = WFCAdjacencyRuleSet.RuleByIndex(i);
            if (v != null) { CurrentRuleSet = v; }
        }
        public void SetRuleSet(string k) {
            var v = WFCAdjacencyRuleSet.RuleByName(k);
            if (v != null) { CurrentRuleSet = v; }
        }
        /// <summary>
        /// Flood fills from the centre cell, turning each reached non-wall, non-gate cell into
        /// cleared play area at height 0. current_max is the lowest height dequeued so far, so a
        /// neighbour joins only if it is no higher: starting at height 2, dequeuing a height-1 cell
        /// lowers the limit, and from then on only height 0 and 1 cells can join. The bounds checks
        /// keep the fill out of the outermost rows and columns. Returns true when more than 45% of
        /// all cells were cleared.
        /// </summary>
        private bool ClearBattleArea()
        {
            Vector3Int mapSize = SourceData.MapSize;
            int clearedAreaSize = 0;
            Queue<int> queue = new Queue<int>();
            int idx = mapSize.x / 2 + mapSize.x * (mapSize.z / 2);
            queue.Enqueue(idx);
            int current_max = SourceData._Map[idx];
            while (queue.Count > 0)
            {
                int i = queue.Dequeue();
                current_max = Mathf.Min(SourceData._Map[i], current_max);
                if (SourceData._WallMap[i] <= 0)
                {
                    bool isGate = false;
                    int _x = i % mapSize.x;
                    int _z = i / mapSize.x;
                    foreach (Vector3Int p in SourceData.ListGates)
                    {
                        if (p.x == _x && p.z == _z)
                        {
                            isGate = true;
                            break;
                        }
                    }
                    if (!isGate)
                    {
                        SourceData._ClearMap[i] = 1;
                        SourceData._PlayAreaMap[i] = 1;
                        SourceData._Map[i] = 0;
                        clearedAreaSize++;

                        if (_x > 1 && SourceData._ClearMap[i - 1] == 0 && SourceData._Map[i - 1] <= current_max && !queue.Contains(i - 1))
                        {
                            queue.Enqueue(i - 1);
                        }
                        if (_x < mapSize.x - 2 && SourceData._ClearMap[i + 1] == 0 && SourceData._Map[i + 1] <= current_max && !queue.Contains(i + 1))
                        {
                            queue.Enqueue(i + 1);
                        }
                        if (_z > 1 && SourceData._ClearMap[i - mapSize.x] == 0 && SourceData._Map[i - mapSize.x] <= current_max && !queue.Contains(i - mapSize.x))
                        {
                            queue.Enqueue(i - mapSize.x);
                        }
                        if (_z < mapSize.z - 2 && SourceData._ClearMap[i + mapSize.x] == 0 && SourceData._Map[i + mapSize.x] <= current_max && !queue.Contains(i + mapSize.x))
                        {
                            queue.Enqueue(i + mapSize.x);
                        }
                    }
                }
            }
            return clearedAreaSize > mapSize.x * mapSize.z * 0.45f;
        }
    }
}
