/*
 * Clears grass from a terrain's detail layers inside a circle or a wedge around a world-space
 * point and reports what was cut. Each public entry converts the world center and radius into
 * detail-map cells. Then, for every cuttable layer, it reads the whole layer and lets the matching
 * private helper zero the covered cells, collecting the world positions and cell coordinates of
 * cells that held grass. It writes the layer back and spawns that layer's cut effect at each
 * collected position. When the manager enables root-after-cut and more than one prototype exists,
 * the last layer is not cut; it gets a density of 1 at every collected cell instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public static class TerrainDetailCutUtil
    {
        /// <summary>
        /// World-space circular cut: the center and radius are in world units on the X/Z plane.
        /// listCutEffect is indexed by detail layer, so entry i is the effect for prototype i; a
        /// shorter list or a null entry means no effect for that layer.
        /// </summary>
        public static void CutCircle(Terrain terrain, float centerX, float centerZ, float radius, List<GameObject> listCutEffect)
        {
            var isSetRootAfterCut = CurrentBaseT<TerrainDetailInteractionMgr>.current.EnableGrassRootAfterCut;
            var terrainData = terrain.terrainData;
            var grassVariateNum = (terrainData.detailPrototypes?.Length) ?? 0;
            var grassRootIndex = -1;
            // Reserves the last prototype as the root layer: with 4 prototypes, layers 0 to 2 are
            // cut and layer 3 gets roots. With a single prototype nothing is reserved and it is
            // cut normally.
            if (isSetRootAfterCut && grassVariateNum > 1)
            {
                grassRootIndex = grassVariateNum - 1;
                grassVariateNum -= 1;
            }

            // Shared across all layers, so a cell cleared in several layers is recorded once for
            // the root pass.
            var cutRootListPos = new HashSet<Vector2Int>();
            for (int i = 0; i < grassVariateNum; i++)
            {
                List<Vector3> listEffectPosition = new List<Vector3>();
                int[,] detail;
                detail = terrainData.GetDetailLayer(xBase: 0, yBase: 0, width: terrainData.detailResolution, height: terrainData.detailResolution, layer: i);

                var pos = terrain.transform.position;
                var realZ = (centerZ - pos.z);
                // Converts world coordinates to detail cells relative to the terrain's origin:
                // with size.x 100, detailWidth 512 and a center 50 units right of the terrain's
                // position, the column is round(50 / 100 * 512) = 256.
                var centerXOnGrassTexture = Mathf.RoundToInt((centerX - pos.x) / terrainData.size.x * terrainData.detailWidth);
                var centerZOnGrassTexture = Mathf.RoundToInt((realZ) / terrainData.size.z * terrainData.detailHeight);
                var radiusOnGrassTexture = Mathf.RoundToInt(radius / terrainData.size.x * terrainData.detailWidth);
                // The radius is measured in X cells and never drops below 1; with a ratio of 1, a
                // radius of 1 clears the center cell and its four neighbors.
                radiusOnGrassTexture = radiusOnGrassTexture < 1 ? 1 : radiusOnGrassTexture;
                // The last scale factor stretches the cut along Z; with equal detailWidth and
                // detailHeight it reduces to size.x / size.z, so a 100 by 200 terrain gives 0.5.
                CutCircle(detail, terrain, centerXOnGrassTexture, centerZOnGrassTexture, radiusOnGrassTexture, terrainData.detailResolution, terrainData.detailResolution
                                        , (terrainData.size.x * terrainData.detailWidth) / (terrainData.size.z * terrainData.detailHeight), listEffectPosition, cutRootListPos);

                // Written back before effects spawn, since the helper only edited the local array;
                // skipping this would leave the terrain unchanged.
                terrainData.SetDetailLayer(xBase: 0, yBase: 0, layer: i, details: detail);

                if (i < listCutEffect.Count && null != listCutEffect[i])
                {
                    var effect = listCutEffect[i];
                    foreach (var p in listEffectPosition.EmptyIfNull())
                    {
                        // Each effect instance is destroyed 5 seconds after it spawns.
                        GameObject.Destroy(GameObject.Instantiate(effect, p, Quaternion.identity), 5);
                    }
                }
            }

            // Runs only after all cuttable layers are done, so cutRootListPos holds every cleared
            // cell.
            if (isSetRootAfterCut && grassRootIndex > 0)
            {
                int[,] detail = terrainData.GetDetailLayer(xBase: 0, yBase: 0, width: terrainData.detailResolution, height: terrainData.detailResolution, layer: grassRootIndex);
                foreach (var p in cutRootListPos)
                {
                    // Indexed [row, col] exactly as the cut helpers collected it, matching their
                    // detail array layout.
                    detail[p.x, p.y] = 1;
                }
                terrainData.SetDetailLayer(xBase: 0, yBase: 0, layer: grassRootIndex, details: detail);
            }
        }

        /// <summary>
        /// Uses center's X and Z as the cut center and aims the wedge by a LookRotation of
        /// center.transform.forward passed through x0z().
        /// </summary>
        public static void CutArc(Terrain terrain, Transform center, float radius, float arcHalfDegree, List<GameObject> listCutEffect)
        {
            CutArc(terrain, center.position.x, center.position.z, radius, arcHalfDegree
                          , Quaternion.LookRotation(center.transform.forward.x0z()), listCutEffect);
        }
        /// <summary>
        /// Same pipeline as the world-space CutCircle, except each layer is cleared by the wedge
        /// helper. arcHalfDegree is the angle on each side of rotation's forward, so 45 gives a
        /// 90-degree wedge.
        /// </summary>
        public static void CutArc(Terrain terrain, float centerX, float centerZ, float radius, float arcHalfDegree, Quaternion rotation, List<GameObject> listCutEffect)
        {
            var isSetRootAfterCut = CurrentBaseT<TerrainDetailInteractionMgr>.current.EnableGrassRootAfterCut;
            var terrainData = terrain.terrainData;
            var grassVariateNum = ( terrainData.detailPrototypes?.Length ) ?? 0;
            var grassRootIndex = -1;
            if (isSetRootAfterCut && grassVariateNum > 1)
            {
                grassRootIndex = grassVariateNum - 1;
                grassVariateNum -= 1;
            }

            var cutRootListPos = new HashSet<Vector2Int>();
            for (int i = 0; i < grassVariateNum; i++)
            {
                List<Vector3> listEffectPosition = new List<Vector3>();
                int[,] detail;
                detail = terrainData.GetDetailLayer(xBase: 0, yBase: 0, width: terrainData.detailResolution, height: terrainData.detailResolution, layer: i);

                var pos = terrain.transform.position;
                var realZ = (centerZ - pos.z);
                var centerXOnGrassTexture = Mathf.RoundToInt((centerX - pos.x) / terrainData.size.x * terrainData.detailWidth);
                var centerZOnGrassTexture = Mathf.RoundToInt(( realZ ) / terrainData.size.z * terrainData.detailHeight);
                var radiusOnGrassTexture = Mathf.RoundToInt(radius / terrainData.size.x * terrainData.detailWidth);
                radiusOnGrassTexture = radiusOnGrassTexture < 1 ? 1 : radiusOnGrassTexture;
                CutArc(detail, terrain, centerXOnGrassTexture, centerZOnGrassTexture, radiusOnGrassTexture, arcHalfDegree, rotation, terrainData.detailResolution, terrainData.detailResolution
                                        , ( terrainData.size.x * terrainData.detailWidth ) / ( terrainData.size.z * terrainData.detailHeight ), listEffectPosition, cutRootListPos);

                terrainData.SetDetailLayer(xBase: 0, yBase: 0, layer: i, details: detail);

                if (i < listCutEffect.Count && null != listCutEffect[i])
                {
                    var effect = listCutEffect[i];
                    foreach (var p in listEffectPosition.EmptyIfNull())
                    {
                        GameObject.Destroy(GameObject.Instantiate(effect, p, Quaternion.identity), 5);
                    }
                }
            }

            if (isSetRootAfterCut && grassRootIndex > 0)
            {
                int[,] detail = terrainData.GetDetailLayer(xBase: 0, yBase: 0, width: terrainData.detailResolution, height: terrainData.detailResolution, layer: grassRootIndex);
                foreach (var p in cutRootListPos)
                {
                    detail[p.x, p.y] = 1;
                }
                terrainData.SetDetailLayer(xBase: 0, yBase: 0, layer: grassRootIndex, details: detail);
            }
        }

        /// <summary>
        /// Scans the (2*radius+1) by (2*zRadius+1) cell box around the center. It clears every cell
        /// that lies inside the stretched circle and strictly between the two wedge edges.
        /// </summary>
        private static void CutArc(int[,] detail, Terrain terrain, int centerX, int centerZ, int radius, float arcHalfDegree, Quaternion rotation, int maxX, int maxZ, float ratio, List<Vector3> ret, HashSet<Vector2Int> retVectorInt)
        {
            var terrainData = terrain.terrainData;
            var zRadius = Mathf.RoundToInt(ratio * radius);
            var dir = new Vector3(0, 0, radius);
            // Edge directions: the forward cell vector is rotated by rotation, then turned by
            // -arcHalfDegree and +arcHalfDegree about Y.
            var dirA = Quaternion.Euler(0, -arcHalfDegree, 0) * rotation * dir;
            var dirB = Quaternion.Euler(0, +arcHalfDegree, 0) * rotation * dir;
            // Squared reach compared in X-cell units; with radius 10 and ratio 0.5, zRadius is 5
            // and the limit is 50.
            var zRadiusSqr = radius * zRadius;
            var centerV3 = new Vector3(centerX, 0, centerZ);
            var tempV3 = Vector3.zero;
            for (int x = -radius; x <= radius; ++x)
            {
                for (int z = -zRadius; z <= zRadius; ++z)
                {
                    tempV3.x = x;
                    tempV3.y = 0;
                    // Dividing by ratio maps the Z cell offset back to X-cell units before the
                    // distance test.
                    tempV3.z = z / ratio;
                    // Both cross-product Y components must be positive, which places the offset on
                    // the inner side of each edge. The center cell has a zero offset, so its cross
                    // products are 0 and the arc does not clear it.
                    if (Vector3.Cross(dirA, tempV3).y > 0 && Vector3.Cross(tempV3, dirB).y > 0 && Vector3.SqrMagnitude(tempV3) <= zRadiusSqr)
                    {
                        var col = centerX + x;
                        var row = centerZ + z;
                        // Cells outside the detail map are skipped, so cuts near terrain edges are
                        // clipped rather than wrapped.
                        if (col >= 0 && col < maxX && row >= 0 && row < maxZ)
                        {
                            // Only cells that held grass are reported for effects and roots; empty
                            // cells are still zeroed below.
                            if (detail[row, col] != 0)
                            {
                                retVectorInt.Add(new Vector2Int(row, col));
                                // Converts the cell back to world space as col / maxX * size.x
                                // plus the terrain position. The height is SampleHeight, which is
                                // relative to the terrain, plus the terrain's Y.
                                var realV3 = new Vector3(col * 1.0f / maxX * terrainData.size.x, 0, row * 1.0f / maxZ * terrainData.size.z) + terrain.transform.position;
                                realV3.y = terrain.SampleHeight(realV3) + terrain.transform.position.y;
                                ret.Add(realV3);
                            }
                            detail[row, col] = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Circle counterpart of the wedge helper: it does the same box scan, bounds check and
        /// reporting, but applies only the stretched-distance test.
        /// </summary>
        private static void CutCircle(int[,] detail, Terrain terrain, int centerX, int centerZ, int radius, int maxX, int maxZ, float ratio, List<Vector3> ret, HashSet<Vector2Int> retVectorInt)
        {
            var terrainData = terrain.terrainData;

            var zRadius = Mathf.RoundToInt(ratio * radius);
            var zRadiusSqr = radius * zRadius;
            var centerV3 = new Vector3(centerX, 0, centerZ);
            var tempV3 = Vector3.zero;
            for (int x = -radius; x <= radius; ++x)
            {
                for (int z = -zRadius; z <= zRadius; ++z)
                {
                    tempV3.x = x;
                    tempV3.y = 0;
                    tempV3.z = z / ratio;
                    // With ratio 1 and radius 2 the limit is 4, so offsets (2,0) and (1,1) are
                    // cleared and (2,1) is not.
                    if (Vector3.SqrMagnitude(tempV3) <= zRadiusSqr)
                    {
                        var col = centerX + x;
                        var row = centerZ + z;
                        if (col >= 0 && col < maxX && row >= 0 && row < maxZ)
                        {
                            if (detail[row, col] != 0)
                            {
                                retVectorInt.Add(new Vector2Int(row, col));
                                var realV3 = new Vector3(col * 1.0f / maxX * terrainData.size.x, 0, row * 1.0f / maxZ * terrainData.size.z) + terrain.transform.position;
                                realV3.y = terrain.SampleHeight(realV3) + terrain.transform.position.y;
                                ret.Add(realV3);
                            }
                            detail[row, col] = 0;
                        }
                    }
                }
            }
        }
    }
}
