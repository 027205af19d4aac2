/*
 * Reads an authored example layout, the WFCTileDataSetting objects placed under this object, and
 * feeds it to a WFCTileSet. LoadTiles registers each active tile that is not nested inside another
 * tile. LoadAdjacency then takes every tile whose ID the set can resolve, records its rotation and
 * the heights it may occupy, and indexes all of them by grid cell. It then tells each tile what
 * sits next to it on six sides, with rotations made relative to that tile. Tiles must already be
 * in the set for LoadAdjacency to use them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Mivador
{
    public class WFCAdjacencyDataSetting : MonoBehaviour, IAdjacencyDataSetting
    {
        [Header("辅助边界线，实际无用")]
        public Vector3Int OutLine;

        [Header("该规则下所有块可出现在任意高度(>= pos.y)")]
        public bool ArbitaryHeight = false;

        public virtual void LoadTiles(WFCTileSet tileSet, bool loadForCache = false)
        {
            // Passing false leaves out inactive children here, while LoadAdjacency includes them.
            var children = GetComponentsInChildren<WFCTileDataSetting>(false);
            if (children == null || children.Length == 0)
            {
                return;
            }
            foreach (var item in children)
            {
                // Tiles without an ID are reported as errors and skipped.
                if (string.IsNullOrEmpty(item.TileID))
                {
                    Debug.LogErrorFormat("There is a tile without tileid ,{0}-{1}", this.gameObject.name, item.gameObject.name);
                    continue;
                }
                // GetComponentInParent also finds the item's own component, so the lookup starts
                // from the parent; only tiles not nested under another tile are loaded.
                var dataSetting = item.transform.parent != null ? item.transform.parent.GetComponentInParent<WFCTileDataSetting>() : null;
                if (dataSetting == null)
                {
                    tileSet.LoadTile(item.gameObject, loadForCache);
                }
            }
        }

        public Vector3 Offset = Vector3.zero;

        public virtual void LoadAdjacency(WFCTileSet tileSet, bool loadForCache = false)
        {
            var children = GetComponentsInChildren<WFCTileDataSetting>(true);
            if (children == null || children.Length == 0)
            {
                return;
            }
            var dictTGO = new Dictionary<GameObject, WFCTileInfo>();
            var dictPos = new Dictionary<Vector3Int, WFCTileInfo>();
            foreach (var item in children)
            {
                WFCTile tile = null;
                if (!string.IsNullOrEmpty(item.TileID))
                {
                    tile = tileSet[item.TileID];
                    if (tile != null)
                    {
                        if (tile.SupportAnyRotation)
                        {
                            item.transform.rotation = Quaternion.identity;
                        }
                        var info = new WFCTileInfo();
                        info.Tile = tile;
                        // The Y rotation is rounded to quarter turns (270 degrees gives 3) and
                        // then passed through the tile's own normalisation. Tiles that support any
                        // rotation were reset to identity above, so they always read as 0.
                        info.RotationIndex = tile.NormalizeRotationIndex(Mathf.RoundToInt(item.transform.eulerAngles.y / 90));
                        var pos = LORVIRA.VectorUtility.Vector3GridIndex(item.transform.position);
                        // ValidHeighMask holds one bit per grid height and is OR-ed across every
                        // example of the tile. A fixed-height tile at y = 2 sets bit 2 (value 4).
                        // An arbitrary-height one sets bit 2 and the bits above it, allowing that
                        // height and higher ones.
                        if (ArbitaryHeight || item.ArbitaryHeight)
                        {
                            info.Tile.ValidHeighMask |= int.MaxValue << pos.y;
                        }
                        else
                        {
                            info.Tile.ValidHeighMask |= 1 << pos.y;
                        }
                        dictTGO[item.gameObject] = info;
                        // Tiles whose parent tile is marked ShareTile can share a cell. The cell
                        // gets one entry for the parent, created the first time, and children are
                        // added to it keyed by tile ID, but only if that entry has a children map.
                        // A cell already holding a different parent logs an overlap warning.
                        if (info.Tile.ParentTile != null && info.Tile.ParentTile.ShareTile)
                        {
                            if (dictPos.TryGetValue(pos, out var parentInfo))
                            {
                                if (parentInfo.Tile.TileID != info.Tile.ParentTile.TileID)
                                {
                                    Debug.LogWarningFormat("!!!!!  {0} -{1}, adjacency gameobject overlaps !!!! ", item.gameObject.name, pos);
                                }
                            }
                            else
                            {
                                parentInfo = new WFCTileInfo();
                                parentInfo.DictChildrenTileInfo = new Dictionary<string, WFCTileInfo>();
                                parentInfo.Tile = info.Tile.ParentTile;
                                dictPos[pos] = parentInfo;
                            }
                            if (parentInfo.DictChildrenTileInfo != null)
                            {
                                parentInfo.DictChildrenTileInfo[info.Tile.TileID] = info;
                            }
                        }
                        else
                        {
                            // For ordinary tiles, a second tile in the same cell logs a warning
                            // and replaces the first in the cell index, but both remain in
                            // dictTGO.
                            if (dictPos.ContainsKey(pos))
                            {
                                Debug.LogWarningFormat("!!!!!  {0} -{1}, adjacency gameobject overlaps !!!! ", item.gameObject.name, pos);
                            }
                            dictPos[pos] = info;
                        }
                    }
                }
            }
            // For a neighbour cell, builds a copy of its info with the rotation made relative to
            // the examined tile t: the neighbour's index minus t's quarter turns. For example, a
            // neighbour at 3 seen from a tile turned 90 degrees gives 2 before normalisation. An
            // empty cell gives null. Children are copied the same way, so the stored originals are
            // never changed.
            var getTileInfo = new Func<Transform, Vector3Int, WFCTileInfo>((Transform t, Vector3Int gridPos) =>
            {
                WFCTileInfo info = null;
                if (dictPos.ContainsKey(gridPos))
                {
                    var origin = dictPos[gridPos];
                    info = new WFCTileInfo();
                    info.Tile = origin.Tile;
                    info.RotationIndex = info.Tile.NormalizeRotationIndex(origin.RotationIndex - Mathf.RoundToInt(Mathf.Repeat(t.eulerAngles.y, 360) / 90));
                    info.DictChildrenTileInfo = null;
                    if (origin.DictChildrenTileInfo != null && origin.DictChildrenTileInfo.Count > 0)
                    {
                        info.DictChildrenTileInfo = new Dictionary<string, WFCTileInfo>();
                        foreach (var item in origin.DictChildrenTileInfo)
                        {
                            var childInfo = new WFCTileInfo();
                            childInfo.Tile = item.Value.Tile;
                            childInfo.RotationIndex = childInfo.Tile.NormalizeRotationIndex(item.Value.RotationIndex - Mathf.RoundToInt(Mathf.Repeat(t.eulerAngles.y, 360) / 90));
                            childInfo.DictChildrenTileInfo = null;
                            info.DictChildrenTileInfo.Add(item.Key, childInfo);
                        }
                    }
                }
                return info;
            });
            // Side neighbours are one grid step along the tile's own forward and right axes, so
            // they follow its rotation; the vertical ones use its up axis. The four horizontal
            // sides pass true and the top and bottom pass false, and an empty cell passes null.
            var dist = 1;

            foreach (var item in dictTGO)
            {
                var pos = item.Key.transform.position;
                var t = item.Key.transform;
                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Up_2d, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos + t.forward * GameUtility.GridSize.z * dist)), true);
                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Down_2d, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos - t.forward * GameUtility.GridSize.z * dist)), true);
                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Left_2d, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos - t.right * GameUtility.GridSize.x * dist)), true);
                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Right_2d, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos + t.right * GameUtility.GridSize.x * dist)), true);

                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Top, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos + t.up * GameUtility.GridSize.y)), false);
                item.Value.Tile.AddValidAdjacency(LORVIRA.LocationEnum.Bottom, getTileInfo(t, LORVIRA.VectorUtility.Vector3GridIndex(pos - t.up * GameUtility.GridSize.y)), false);
            }
        }

        /// <summary>
        /// Draws the OutLine box, measured in grid cells and scaled by GridSize and shifted by
        /// Offset, only while the object is selected. Neither OutLine nor Offset is read by the
        /// loading methods here.
        /// </summary>
        public void OnDrawGizmosSelected()
        {
            Gizmos.color = new Color(1, 1, 0, 0.1f);
            Gizmos.DrawWireCube(this.transform.position + this.Offset, new Vector3(this.OutLine.x * GameUtility.GridSize.x, this.OutLine.y * GameUtility.GridSize.y, this.OutLine.z * GameUtility.GridSize.z));
        }
    }
}
