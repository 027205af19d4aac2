/*
 * Edits the density layers of Unity terrain details. Each public entry point keeps only the
 * requested layer indices that fall within the terrain's detail prototypes. For each valid layer
 * it reads the full detail map, changes it with a private worker of the same name, and writes it
 * back. BrushSqr raises density inside an elliptical brush that fades toward its edge. The
 * ApplyDensityMap workers resample a float density map by bilinear interpolation, over the whole
 * terrain or inside a square region, and randomly round the fractional part. ResetDensityMap
 * zeroes every layer.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador{
    public static class TerrainDetailBrushingUtil
    {
        /// <summary>
        /// BrushSqr multiplies a 0..1 strength by this value and floors it, so brushed cells reach
        /// 0 to 4.
        /// </summary>
        const int MaxDensityForCut = 4;
        /// <summary>
        /// Resampled density values, clamped to 0..1, are scaled by this value, so cells get 0 to 3
        /// after rounding.
        /// </summary>
        const float MaxDensity = 3f;

        public static void BrushSqr(Terrain terrain, float centerX, float centerZ, float size, float overflow, int [] detailList)
        {
            bool tryCut = TerrainDetailInteractionMgr.current.EnableGrassRootAfterCut;
		
		    TerrainData data = terrain.terrainData;
		    int max = data.detailPrototypes == null ? 0 : data.detailPrototypes.Length;
		
		    List<int> layers = new List<int>();
		    
		    // Indices outside 0 to prototype count - 1 are dropped, negatives included. Duplicates
		    // are kept, so that layer is processed twice.
		    foreach(int i in detailList)
		    {
			    if (i > -1 && i < max)
			    {
				    layers.Add(i);
			    }
		    }
		
		    if(layers.Count == 0)
			    return;
		    
		    foreach(int i in layers)
		    {
			    int[,] details = data.GetDetailLayer(0, 0, data.detailResolution, data.detailResolution, i);
			    
			    Vector3 offset = terrain.transform.position;
			    float centerBackZ = centerZ - offset.z;
			    // This converts the world position to a detail cell. For example, with the terrain
			    // at x = 0, 100 wide and 512 cells wide, a center of 50 gives cell 256.
			    int x = Mathf.RoundToInt(((centerX - offset.x) / (data.size.x)) * data.detailWidth);
			    
			    int y = Mathf.RoundToInt((centerBackZ / (data.size.z)) * data.detailHeight);
			    // The brush width in cells is at least 1. For example, size 2 on that terrain
			    // gives round(10.24) = 10.
			    int brushSize = Mathf.RoundToInt((size / (data.size.x)) * data.detailWidth);
			    brushSize = brushSize < 1 ? 1 : brushSize;
			    // The last argument is 1 for a square terrain with a square detail map. Otherwise
			    // it stretches the brush's z extent relative to x.
			    BrushSqr(details, terrain, x, y, brushSize, overflow, data.detailResolution, data.detailResolution, 
						    (float)(data.size.x * data.detailWidth) / (float)(data.size.z * data.detailHeight));
			    data.SetDetailLayer(0, 0, i, details);
		    }
        }

        public static void ApplyDensityMap(Terrain terrain, float[,] densityMap, int sizeX, int sizeZ, int[] detailList)
        {
            bool tryCut = TerrainDetailInteractionMgr.current.EnableGrassRootAfterCut;
		
		    TerrainData data = terrain.terrainData;
		    int max = data.detailPrototypes == null ? 0 : data.detailPrototypes.Length;
		
		    List<int> layers = new List<int>();
		    
		    foreach(int i in detailList)
		    {
			    if (i > -1 && i < max)
			    {
				    layers.Add(i);
			    }
		    }
		
		    if(layers.Count == 0)
			    return;
		    
		    foreach(int i in layers)
		    {
			    int[,] details = data.GetDetailLayer(0, 0, data.detailResolution, data.detailResolution, i);
			    // Here the density map covers the whole terrain, and sizeX and sizeZ are its
			    // dimensions.
			    ApplyDensityMap(details, terrain, densityMap, sizeX, sizeZ, data.detailResolution, data.detailResolution);
			    data.SetDetailLayer(0, 0, i, details);
		    }
        }
        
        public static void ApplyDensityMap(Terrain terrain, Vector3Int center, float size, float[,] densityMap, int sizeX, int sizeZ, int[] detailList)
        {
            bool tryCut = TerrainDetailInteractionMgr.current.EnableGrassRootAfterCut;
		
		    TerrainData data = terrain.terrainData;
		    int max = data.detailPrototypes == null ? 0 : data.detailPrototypes.Length;
		
		    List<int> layers = new List<int>();
		    
		    foreach(int i in detailList)
		    {
			    if (i > -1 && i < max)
			    {
				    layers.Add(i);
			    }
		    }
		
		    if(layers.Count == 0)
			    return;
		    
		    foreach(int i in layers)
		    {
			    int[,] details = data.GetDetailLayer(0, 0, data.detailResolution, data.detailResolution, i);
			    ApplyDensityMap(details, terrain, center, size, densityMap, sizeX, sizeZ, data.detailResolution, data.detailResolution);
			    data.SetDetailLayer(0, 0, i, details);
		    }
        }
        
        public static void ResetDensityMap(Terrain terrain)
	    {
            TerrainData data = terrain.terrainData;
            int max = data.detailPrototypes == null ? 0 : data.detailPrototypes.Length;
            for (int i = 0; i < max; ++i)
		    {
			    int[,] details = data.GetDetailLayer(0, 0, data.detailResolution, data.detailResolution, i);
                // A new array is all zeros, so writing it back clears every detail in that layer.
                details = new int[data.detailResolution, data.detailResolution];
			    data.SetDetailLayer(0, 0, i, details);
		    }
        }
        
        static void BrushSqr(int[,] detail, Terrain terrain, int centerX, int centerZ, int size, float overflow, int maxX, int maxZ, float ratio)
	    {
		    TerrainData data = terrain.terrainData;
            // For example, with size 10 and overflow 0.5: halfSize is 5, maxSize is round(7.5) =
            // 8, and sqrDis is 64 + 25 = 89.
            int halfSize = size / 2;
		    int maxSize = Mathf.RoundToInt(halfSize + halfSize * overflow);
		    int maxSizeZ = Mathf.RoundToInt(maxSize * ratio);
		    Vector3 center = new Vector3(centerX, 0, centerZ);
		    int sqrDis = maxSize * maxSize + halfSize * halfSize;
		    Vector3 dir = Vector3.zero;
		    for(int x = -maxSize; x <= maxSize; ++ x)
		    {
			    for(int z = -maxSizeZ; z <= maxSizeZ; ++ z)
			    {
				    dir.x = x;
				    dir.y = 0;
				    // Dividing z by ratio rescales the z offset, so the distance test is in x-cell
				    // units.
				    dir.z = z / ratio;
				    float sqrDis2 = Vector3.SqrMagnitude(dir);
				    if(sqrDis2 <= sqrDis)
				    {
					    int indexX = centerX + x;
					    int indexZ = centerZ + z;
					    if(indexX >= 0 && indexX < maxX && indexZ >= 0 && indexZ < maxZ)
					    {
						    // Max keeps denser existing detail, so brushing only raises density.
						    // In the example, the center cell gets floor(4 * clamp(89 / 84 +
						    // 0.25)) = 4, and the offset (8, 0) gets floor(4 * (25 / 84 + 0.25)) =
						    // 2.
						    detail[indexZ, indexX] = Mathf.Max(detail[indexZ, indexX], Mathf.FloorToInt(MaxDensityForCut * Mathf.Clamp((sqrDis - sqrDis2) / (sqrDis - halfSize) + overflow / 2f, 0, 1)));
					    }
				    }
			    }
		    }
	    }
	    
	    static void ApplyDensityMap(int[,] detail, Terrain terrain, float[,] densityMap, int sizeX, int sizeZ, int maxX, int maxZ)
	    {
		    for (int x = 0; x < maxX; ++x)
		    {
			    for (int z = 0; z < maxZ; ++z)
			    {
				    // This maps a detail cell to a density-map coordinate with a half-cell shift.
				    // For example, with maxX 512 and sizeX 64, x = 100 gives 12.5 - 0.5 = 12.0.
				    float indexX = (float)x * (float)sizeX / (float)maxX - 0.5f;
				    float indexZ = (float)z * (float)sizeZ / (float)maxZ - 0.5f;
				    int indexMinX = Mathf.FloorToInt(indexX);
				    int indexMaxX = indexMinX + 1;
				    int indexMinZ= Mathf.FloorToInt(indexZ);
				    int indexMaxZ = indexMinZ + 1;
				    // leftUp and rightDown read the higher x index, and rightUp and leftDown the
				    // lower one. Indices are clamped, so border cells repeat edge samples.
				    float leftUp = densityMap[Mathf.Clamp(indexMaxX, 0, sizeX - 1), Mathf.Clamp(indexMinZ, 0, sizeZ - 1)];
				    float rightUp = densityMap[Mathf.Clamp(indexMinX, 0, sizeX - 1), Mathf.Clamp(indexMinZ, 0, sizeZ - 1)];
				    float leftDown= densityMap[Mathf.Clamp(indexMinX, 0, sizeX - 1), Mathf.Clamp(indexMaxZ, 0, sizeZ - 1)];
				    float rightDown = densityMap[Mathf.Clamp(indexMaxX, 0, sizeX - 1), Mathf.Clamp(indexMaxZ, 0, sizeZ - 1)];
				    float interpolationLeft = leftUp * Mathf.Abs(indexX - indexMinX) + rightUp * Mathf.Abs(indexMaxX - indexX);
				    // This is a bilinear blend along x, then along z, clamped to 0..1 and scaled
				    // by MaxDensity. For example, with samples 0.5 and 1 at x fraction 0.5 and
				    // equal rows, the result is 0.75 * 3 = 2.25.
				    float interpolation = Mathf.Clamp01((rightDown * Mathf.Abs(indexX - indexMinX) + leftDown * Mathf.Abs(indexMaxX - indexX)) * Mathf.Abs(indexZ - indexMinZ) + interpolationLeft * Mathf.Abs(indexMaxZ - indexZ)) * MaxDensity;
				    float fraction = interpolation - Mathf.FloorToInt(interpolation);
				    int plus = 0;
				    // The fraction is rounded up at random: 2.25 becomes 3 with probability 0.25
				    // and 2 otherwise. The average density therefore matches the float value, but
				    // results differ between calls.
				    if(!Mathf.Approximately(0, fraction))
				    {
					    plus = Random.value < fraction ? 1 : 0;
				    }
				    detail[z, x] = Mathf.FloorToInt(interpolation) + plus;
			    }
		    }
	    }
        
        static void ApplyDensityMap(int[,] detail, Terrain terrain, Vector3Int center, float size, float[,] densityMap, int sizeX, int sizeZ, int maxX, int maxZ)
	    {
            //这里必须这样算, 不能按numw / width  * xx, 防止浮点数误差导致计算结果不可控
            int minX = Mathf.FloorToInt(maxX * (center.x - size) / sizeX);
            int minZ = Mathf.FloorToInt(maxZ * (center.z - size) / sizeZ);
            int maxWidth = Mathf.CeilToInt(maxX * (center.x + size) / sizeX);
            int maxDepth = Mathf.CeilToInt(maxZ * (center.z + size) / sizeZ);

            // The region spans center ± size in density-map units, converted to detail cells and
            // clamped to the map. For example, with center.x 10, size 2, maxX 512 and sizeX 64, x
            // runs from 64 up to 96.
            int minX2 = Mathf.Clamp(minX, 0, maxX);
            minZ = Mathf.Clamp(minZ, 0, maxZ);
            maxWidth = Mathf.Clamp(maxWidth, 0, maxX);
            maxDepth = Mathf.Clamp(maxDepth, 0, maxZ);
    
		    // The upper bounds are exclusive. Inside the region, sampling and rounding match the
		    // whole-map worker.
		    for (int x = minX2; x < maxWidth; ++x)
		    {
			    for (int z = minZ; z < maxDepth; ++z)
			    {
				    float indexX = (float)x * (float)sizeX / (float)maxX - 0.5f;
				    float indexZ = (float)z * (float)sizeZ / (float)maxZ - 0.5f;

				    int indexMinX = Mathf.FloorToInt(indexX);
				    int indexMaxX = indexMinX + 1;
				    int indexMinZ= Mathf.FloorToInt(indexZ);
				    int indexMaxZ = indexMinZ + 1;
				    float leftUp = densityMap[Mathf.Clamp(indexMaxX, 0, sizeX - 1), Mathf.Clamp(indexMinZ, 0, sizeZ - 1)];
				    float rightUp = densityMap[Mathf.Clamp(indexMinX, 0, sizeX - 1), Mathf.Clamp(indexMinZ, 0, sizeZ - 1)];
				    float leftDown= densityMap[Mathf.Clamp(indexMinX, 0, sizeX - 1), Mathf.Clamp(indexMaxZ, 0, sizeZ - 1)];
				    float rightDown = densityMap[Mathf.Clamp(indexMaxX, 0, sizeX - 1), Mathf.Clamp(indexMaxZ, 0, sizeZ - 1)];
				    float interpolationLeft = leftUp * Mathf.Abs(indexX - indexMinX) + rightUp * Mathf.Abs(indexMaxX - indexX);
				    float interpolation = Mathf.Clamp01((rightDown * Mathf.Abs(indexX - indexMinX) + leftDown * Mathf.Abs(indexMaxX - indexX)) * Mathf.Abs(indexZ - indexMinZ) + interpolationLeft * Mathf.Abs(indexMaxZ - indexZ)) * MaxDensity;
				    float fraction = interpolation - Mathf.FloorToInt(interpolation);
				    int plus = 0;
				    if(!Mathf.Approximately(0, fraction))
				    {
					    plus = Random.value < fraction ? 1 : 0;
				    }
				    detail[z, x] = Mathf.FloorToInt(interpolation) + plus;
			    }
		    }
	    }
    }
}
