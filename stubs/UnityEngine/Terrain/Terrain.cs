// Stand-in for the Unity engine: Terrain and TerrainData (size and detail layers kept; the ground is flat), Cloth (values).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class DetailPrototype
    {
        internal DetailPrototype() { }
    }

    public sealed class TerrainData : Object
    {
        Vector3 m_Size = new Vector3(1000f, 600f, 1000f);
        int m_DetailResolution = 1024;
        int m_DetailResolutionPerPatch = 32;
        DetailPrototype[] m_DetailPrototypes = new DetailPrototype[0];
        [NonSerialized] readonly Dictionary<int, int[,]> m_DetailLayers = new Dictionary<int, int[,]>();

        public Vector3 size { get => m_Size; set => m_Size = value; }
        public int detailResolution => m_DetailResolution;
        public int detailResolutionPerPatch => m_DetailResolutionPerPatch;
        public int detailWidth => m_DetailResolution;
        public int detailHeight => m_DetailResolution;
        /// <summary>
        /// The prototype array always stays empty here, as this stub has no setter; Unity's
        /// TerrainData lets detailPrototypes be assigned.
        /// </summary>
        public DetailPrototype[] detailPrototypes => (DetailPrototype[])m_DetailPrototypes.Clone();

        public void SetDetailResolution(int detailResolution, int resolutionPerPatch)
        {
            m_DetailResolution = Math.Max(0, detailResolution);
            m_DetailResolutionPerPatch = Math.Max(1, resolutionPerPatch);
            m_DetailLayers.Clear();
        }

        int[,] Layer(int layer)
        {
            if (!m_DetailLayers.TryGetValue(layer, out var d)) m_DetailLayers[layer] = d = new int[m_DetailResolution, m_DetailResolution];
            return d;
        }

        // Indexed [y, x], as Unity's.
        public int[,] GetDetailLayer(int xBase, int yBase, int width, int height, int layer)
        {
            var d = Layer(layer);
            var result = new int[height, width];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int sy = yBase + y, sx = xBase + x;
                    if (sy >= 0 && sx >= 0 && sy < m_DetailResolution && sx < m_DetailResolution) result[y, x] = d[sy, sx];
                }
            return result;
        }

        public void SetDetailLayer(int xBase, int yBase, int layer, int[,] details)
        {
            var d = Layer(layer);
            for (int y = 0; y < details.GetLength(0); y++)
                for (int x = 0; x < details.GetLength(1); x++)
                {
                    int sy = yBase + y, sx = xBase + x;
                    if (sy >= 0 && sx >= 0 && sy < m_DetailResolution && sx < m_DetailResolution) d[sy, sx] = details[y, x];
                }
        }
    }

    public sealed class Terrain : Behaviour
    {
        TerrainData m_TerrainData;

        public TerrainData terrainData { get => m_TerrainData; set => m_TerrainData = value; }

        // The height of the ground under a point, relative to the terrain: no heights are set, so it is flat.
        public float SampleHeight(Vector3 worldPosition) => 0f;
    }

    public sealed class Cloth : Component
    {
        Vector3 m_ExternalAcceleration;
        Vector3 m_RandomAcceleration;

        public Vector3 externalAcceleration { get => m_ExternalAcceleration; set => m_ExternalAcceleration = value; }
        public Vector3 randomAcceleration { get => m_RandomAcceleration; set => m_RandomAcceleration = value; }
    }
}
