/*
 * Resizes, trims and rebuilds the tile map being edited, and turns single tile edits into before
 * and after records. Expanding, shrinking and plain resizing all end in MapResize(newSize,
 * offset). That method rebuilds every floor and reuses tile objects that stay inside the new
 * bounds. It destroys the objects of cells that fall outside, and shifts height maps, spawns,
 * triggers and buildings by the same offset. CreateGameObject instantiates a tile's prefab and
 * binds property modifiers, which ApplyTileProperties fills with saved values after the
 * IMapLoadProcessor components run. Tile replacement goes through SetTileCollapseInfo and
 * _RecollapseAndCreateGameObject, and a stroke wrapped in OnBeginTilePlacement and
 * OnEndTilePlacement becomes one operation record passed to AddRecord.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        /// <summary>
        /// Empties the scene for a fresh map: both tile containers lose all descendants, troop
        /// markers go, and the editor grid root and grid manager are reset. The scene reset message
        /// is sent first unless DontResetSceneOnMapLoad is set.
        /// </summary>
        private void ClearMapGO()
        {
            if (!DontResetSceneOnMapLoad)
            {
                Share<MessageCenter>.shared.SendMessage("WM.GAME.RESETSCENE");
            }
            // GetComponentsInChildren includes the container's own Transform as well as every
            // nested descendant, so the root is skipped in each loop and deeper children are
            // detached and destroyed one by one.
            var Childs = TileContainer.GetComponentsInChildren<Transform>();
            var DynamicChilds = DynamicTileContainer.GetComponentsInChildren<Transform>();
            foreach (Transform child in Childs)
            {
                if (child == TileContainer.transform)
                {
                    continue;
                }
                // Destroy only takes effect at the end of the frame; detaching first leaves the
                // containers empty at once, so code running later in this frame does not find the
                // old tiles under them.
                child.SetParent(null);
                GameObject.Destroy(child.gameObject);
            }
            foreach (Transform child in DynamicChilds)
            {
                if (child == DynamicTileContainer.transform)
                {
                    continue;
                }
                child.SetParent(null);
                GameObject.Destroy(child.gameObject);
            }

            if(EditorGridContainer != null)
                GameObject.Destroy(EditorGridContainer);

            // When a visualizer container exists it rebuilds its own container and the markers are
            // not destroyed here; otherwise each marker object is destroyed directly. The
            // dictionary is cleared in both cases.
            if (MapEditVisualizerContainer.current != null)
            {
                MapEditVisualizerContainer.current.ReCreateContainer();
            }
            else
            {
                foreach (var item in DictTroopMark)
                {
                    GameObject.Destroy(item.Value);
                }
            }
            DictTroopMark.Clear();

            // A new empty root for editor grids replaces the destroyed one, and the grid list and
            // MapGridMgr are cleared along with it.
            EditorGridContainer = new GameObject();
            EditorGridContainer.name = "Editor Grids";
            ListEditorGrid.Clear();
            Singleton<MapGridMgr>.shared.Clear();
        }
        /// <summary>
        /// Grows the map by vx, vy, vz on each side by adding twice each amount and letting
        /// MapResize(newSize) centre the old content. Example: size 10x3x8 with (2,1,1) gives
        /// 14x5x10 and offset (2,0,1); MapResize keeps offset.y at 0, so both extra floors go on
        /// top.
        /// </summary>
        public void MapExpand(int vx, int vy, int vz)
        {
            // The height is taken from the number of stored floors in FloorData, not from
            // FloorSize.
            var NowSize = CurrentMapData.FloorSize.x0z();
            NowSize.y = CurrentMapData.FloorData.Count;
            MapResize(NowSize + new Vector3Int(vx, vy, vz) * 2);
        }
        /// <summary>
        /// Grows by plus on the high side and minus on the low side of x and z, shifting the old
        /// content by minus. Growth below is folded into growth on top, so this only adds floors
        /// above. Example: size 10x2x10, plus (1,0,0), minus (2,1,3) become plus (1,1,0) and minus
        /// (2,0,3), giving 13x3x13 with offset (2,0,3).
        /// </summary>
        public void MapExpand(Vector3Int plus, Vector3Int minus)
        {
            plus.y += minus.y;
            minus.y = 0;
            var NowSize = CurrentMapData.FloorSize.x0z();
            NowSize.y = CurrentMapData.FloorData.Count;
            MapResize(plus + minus + NowSize, minus);
        }
        /// <summary>
        /// Cuts plus from the high side and minus from the low side, clamped against the content
        /// box from GetMiniumSize, then moves the old content by -minus. Example: size 10x3x10 with
        /// box extent (4,2,5) at (3,0,2), asked to cut (10,10,10) both ways. minus becomes (3,0,2)
        /// and plus becomes min((10,20,10),(3,1,3)) = (3,1,3). The result is 4x2x5 with offset
        /// (-3,0,-2).
        /// </summary>
        public void MapShrink(Vector3Int plus, Vector3Int minus)
        {
            plus.y += minus.y;
            minus.y = 0;
            var NowSize = CurrentMapData.FloorSize.x0z();
            NowSize.y = CurrentMapData.FloorData.Count;
            // Item1 is the extent of the content box and Item2 its low corner, so NowSize -
            // (Minimum + Destination) is the empty margin past the box on each axis.
            var RightBottomFront = GetMiniumSize();
            var Minimum = RightBottomFront.Item1;
            var Destination = RightBottomFront.Item2;
            minus = Vector3Int.Min(Destination, minus);
            plus = Vector3Int.Min(plus, NowSize - (Minimum + Destination));
            MapResize(NowSize - plus - minus, -minus);
        }
        /// <summary>
        /// Asks to cut the whole floor size from both sides, which the clamps in MapShrink reduce
        /// to the tight content box.
        /// </summary>
        public void TestGetMinSize()
        {
            MapShrink(CurrentMapData.FloorSize,CurrentMapData.FloorSize);
        }
        /// <summary>
        /// Finds the smallest box that still holds every non-empty tile and every troop spawn,
        /// returned as (extent, low corner). It peels empty top floors, then empty columns on the
        /// right and left of x, then empty rows at the back and front of z. Finally it widens the
        /// box to reach each spawn. The corner's y stays 0 because floors are only peeled from the
        /// top.
        /// </summary>
        public (Vector3Int, Vector3Int) GetMiniumSize()
        {
            Vector3Int size = CurrentMapData.FloorSize;
            Vector3Int pos = Vector3Int.zero;
            List<FloorSaveData> mapData = CurrentMapData.FloorData;
            Vector3Int floorSize = CurrentMapData.FloorSize;
            bool isBottomEmpty = true;
            while (size.y > 0)
            {
                isBottomEmpty = true;
                // A floor is peeled only when every tile in it carries EmptyTileID; the loop stops
                // at the highest floor holding anything and reaches 0 if every floor is empty.
                foreach (var item in mapData[size.y - 1].data)
                {
                    if (item.TileID != EmptyTileID)
                    {
                        isBottomEmpty = false;
                        break;
                    }
                }
                if (!isBottomEmpty)
                {
                    break;
                }
                size.y--;
            }

            bool isRightEmpty = true;
            while (size.x > 0)
            {
                isRightEmpty = true;
                // Floor 0 is not inspected, so ground tiles alone never keep a column; when only
                // one floor remains this loop checks nothing and every column is peeled.
                for (int i = 1; i < size.y; ++i)
                {
                    for (int j = 0; j < size.z; ++j)
                    {
                        // Cells are stored row by row at index x + z * floorSize.x, here with x at
                        // the right edge column size.x - 1; with floorSize.x 10, the cell at x 9,
                        // z 2 is index 29.
                        if (mapData[i].data[size.x - 1 + j * floorSize.x].TileID != EmptyTileID)
                        {
                            isRightEmpty = false;
                            break;
                        }
                    }
                    if (!isRightEmpty)
                    {
                        break;
                    }
                }
                if (!isRightEmpty)
                {
                    break;
                }
                size.x--;
            }
            bool isLeftEmpty = true;
            while (size.x > 0)
            {
                isLeftEmpty = true;
                for (int i = 1; i < size.y; ++i)
                {
                    for (int j = 0; j < size.z; ++j)
                    {
                        // The same test runs on the left edge column pos.x; each peeled column
                        // moves the corner right by one and shrinks the width by one.
                        if (mapData[i].data[pos.x + j * floorSize.x].TileID != EmptyTileID)
                        {
                            isLeftEmpty = false;
                            break;
                        }
                    }
                    if (!isLeftEmpty)
                    {
                        break;
                    }
                }
                if (!isLeftEmpty)
                {
                    break;
                }
                size.x--;
                pos.x++;
            }
            bool isBackEmpty = true;
            while (size.z > 0)
            {
                isBackEmpty = true;
                for (int i = 1; i < size.y; ++i)
                {
                    for (int j = 0; j < size.x; ++j)
                    {
                        // The back edge is row size.z - 1; pos.z is still 0 at this point, so the
                        // row index needs no corner term, while columns start at pos.x after the x
                        // trimming.
                        if (mapData[i].data[pos.x + j + (size.z - 1) * floorSize.x].TileID != EmptyTileID)
                        {
                            isBackEmpty = false;
                            break;
                        }
                    }
                    if (!isBackEmpty)
                    {
                        break;
                    }
                }
                if (!isBackEmpty)
                {
                    break;
                }
                size.z--;
            }
            bool isFrontEmpty = true;
            while (size.z > 0)
            {
                isFrontEmpty = true;
                for (int i = 1; i < size.y; ++i)
                {
                    for (int j = 0; j < size.x; ++j)
                    {
                        // Front edge row pos.z; peeling moves the corner forward and shrinks the
                        // depth, as on the left.
                        if (mapData[i].data[pos.x + j + pos.z * floorSize.x].TileID != EmptyTileID)
                        {
                            isFrontEmpty = false;
                            break;
                        }
                    }
                    if (!isFrontEmpty)
                    {
                        break;
                    }
                }
                if (!isFrontEmpty)
                {
                    break;
                }
                size.z--;
                pos.z++;
            }

            // Spawns outside the box stretch it. A spawn left of pos.x moves the corner to it and
            // widens by the same amount, and one at or past the far edge sets the width to reach
            // it; z is handled alike. Example: box from x 3 with width 4 and a spawn at x 9 gives
            // width 9 + 1 - 3 = 7.
            foreach (var item in CurrentMapData.ListTroopSpawn)
            {
                if (item.GridPosition.x < pos.x)
                {
                    int val = pos.x - item.GridPosition.x;
                    size.x += val;
                    pos.x -= val;
                }
                if (item.GridPosition.x >= pos.x + size.x)
                {
                    size.x = item.GridPosition.x + 1 - pos.x;
                }

                if (item.GridPosition.z < pos.z)
                {
                    int val = pos.z - item.GridPosition.z;
                    size.z += val;
                    pos.z -= val;
                }
                if (item.GridPosition.z >= pos.z + size.z)
                {
                    size.z = item.GridPosition.z + 1 - pos.z;
                }
                // Spawn height is divided by 2.5 and rounded up, and the box is made at least one
                // floor taller than that; height 6 gives ceil(2.4) = 3, so size.y becomes at least
                // 4.
                int maxH = Mathf.CeilToInt(item.SpawnHeight / 2.5f);
                if (maxH >= size.y)
                {
                    size.y = maxH + 1;
                }
            }
            return (size, pos);
        }
        /// <summary>
        /// Grows the map to newSize with the old content centred in x and z. Returns false without
        /// changes when there is no map, an axis is not positive, or any axis would shrink.
        /// </summary>
        public bool MapResize(Vector3Int newSize)
        {
            if (CurrentMapData == null)
            {
                return false;
            }
            if (newSize.x <= 0 || newSize.y <= 0 || newSize.z <= 0)
            {
                return false;
            }

            var MapSize = CurrentMapData.FloorSize.x0z();
            MapSize.y = CurrentMapData.FloorData.Count;
            var sizeDiff = newSize - MapSize;
            if (sizeDiff.x < 0 || sizeDiff.y < 0 || sizeDiff.z < 0)
            {
                return false;
            }

            // original most left bottom offset
            Vector3Int offset = sizeDiff / 2;
            // Integer division puts the smaller half of an odd growth on the low side: 5 extra
            // columns give offset 2, so 2 are added on the left and 3 on the right. y stays 0, so
            // new floors are only added on top.
            offset.y = 0;
            return MapResize(newSize, offset);
        }
        /// <summary>
        /// Rebuilds the map at newSize with each old cell p moved to p + offset. Unlike the
        /// one-argument overload it accepts a smaller size or negative offset, cutting cells away,
        /// which MapShrink relies on. It rebuilds floors, destroys objects of cut cells, remaps
        /// per-column maps, shifts all positioned items and announces the new size. Returns false
        /// only for a missing map or a non-positive axis.
        /// </summary>
        public bool MapResize(Vector3Int newSize, Vector3Int offset)
        {
            if (CurrentMapData == null)
            {
                return false;
            }
            if (newSize.x <= 0 || newSize.y <= 0 || newSize.z <= 0)
            {
                return false;
            }

            var MapSize = CurrentMapData.FloorSize.x0z();
            MapSize.y = CurrentMapData.FloorData.Count;

            // The editor grids are set up for newSize before the loops below, which look grids up
            // with newSize.
            InitEditorGrid(newSize);

            List<FloorSaveData> floorData = new List<FloorSaveData>();
            for (int y = 0; y < newSize.y; ++y)
            {
                FloorSaveData newFloor = new FloorSaveData();
                newFloor.FloorSize = newSize;
                // Cells are walked as index pos = x + z * newSize.x; with newSize.x 4, pos 6 is x
                // 2, z 1.
                for (int pos = 0; pos < newSize.x * newSize.z; ++pos)
                {
                    int x = pos % newSize.x;
                    int z = pos / newSize.x;
                    // create a tile data
                    var newTilePos = new Vector3Int(x, y, z);
                    // newTilePos - offset is where this cell sat in the old map. A cell that
                    // existed keeps its TileSaveData object and GameObject, and only its Pos,
                    // local position and name are updated.
                    if (IsPosInMap(newTilePos - offset))
                    {
                        // old tile
                        TileSaveData newTileData = GetTileDataByPos(newTilePos - offset);
                        newTileData.Pos = newTilePos;
                        if (newTileData.CollapsedGO != null)
                        {
                            newTileData.CollapsedGO.transform.localPosition = new Vector3(newTileData.Pos.x * GameUtility.GridSize.x,
                                                                                          newTileData.Pos.y * GameUtility.GridSize.y,
                                                                                          newTileData.Pos.z * GameUtility.GridSize.z);
                            // The name is rebuilt from the tile set prefab name plus the new Pos
                            // so it matches the moved cell.
                            newTileData.CollapsedGO.gameObject.name = TileSet[newTileData.TileID].TileGameObject.name;
                            newTileData.CollapsedGO.gameObject.name += newTileData.Pos.ToString();
                        }
                        // GetEditorGridByPos is given newSize because CurrentMapData keeps the old
                        // size until the end of this method; a grid is shown only for non-empty
                        // tiles.
                        GetEditorGridByPos(newTileData.Pos, newSize).SetActive(newTileData.TileID != EmptyTileID);
                        newFloor.data.Add(newTileData);
                    }
                    else
                    {
                        // new empty or ground (bottom) tile
                        TileSaveData newTileData = new TileSaveData();
                        newTileData.Pos = newTilePos;
                        // set bottom layer ground tile
                        if (y == 0)
                        {
                            // we select first tile contains a "ground" tag as floor
                            for (int tileIdx = 0; tileIdx < TileSet.TileCount; ++tileIdx)
                            {
                                // If no tile ID contains "ground", TileID and TileIndex keep
                                // whatever a new TileSaveData starts with.
                                if (TileSet[tileIdx].TileID.Contains("ground"))
                                {
                                    newTileData.TileID = TileSet[tileIdx].TileID;
                                    newTileData.TileIndex = tileIdx;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            newTileData.TileID = EmptyTileID;
                            // Empty cells above the ground still store the index of the
                            // EmptyTileID entry.
                            newTileData.TileIndex = TileSet[EmptyTileID].TileIndex;
                        }
                        newFloor.data.Add(newTileData);
                        // Passing false skips CreateGameObject's own grid toggle, which looks the
                        // grid up without a size; the next line toggles it with newSize. Empty
                        // tiles get no GameObject there.
                        CreateGameObject(newTileData, false);
                        GetEditorGridByPos(newTileData.Pos, newSize).SetActive(newTileData.TileID != EmptyTileID);
                    }
                }
                floorData.Add(newFloor);
            }


            // current tiles which is not contain by newFloorData;
            List<TileSaveData> deleteTiles = new List<TileSaveData>();
            // remove useless game objects
            List<FloorSaveData> originalData = CurrentMapData.FloorData;
            // Old cells that do not land inside the new bounds are gathered so their GameObjects
            // can be destroyed; reused cells kept their objects in the loop above.
            for (int y = 0; y < MapSize.y; ++y)
            {
                if (y < newSize.y)
                {
                    for (int x = 0; x < MapSize.x; ++x)
                    {
                        for (int z = 0; z < MapSize.z; ++z)
                        {
                            // Old x maps to x + offset.x, so it survives only for -offset.x <= x <
                            // newSize.x - offset.x. Example: width 10 cut to 4 with offset.x -3
                            // keeps x 3 to 6 and deletes the rest; z is tested the same way.
                            if (x < -offset.x || x >= newSize.x - offset.x ||
                                z < -offset.z || z >= newSize.z - offset.z)
                            {
                                deleteTiles.Add(originalData[y].data[x + MapSize.x * z]);
                            }
                        }
                    }
                }
                else
                {
                    // Floors at or above the new height are dropped whole.
                    deleteTiles.AddRange(originalData[y].data);
                }
            }
            foreach (var cur in deleteTiles)
            {
                if (cur.CollapsedGO != null)
                {
                    GameObject.Destroy(cur.CollapsedGO);
                }
            }

            // Height and troop placement values are kept per column, newSize.x * newSize.z entries
            // in the same x + z * width order; columns that existed keep their value and new ones
            // get 0.
            int[] TroopAvailableMap = new int[newSize.x * newSize.z];
            int[] HeightArray = new int[newSize.x * newSize.z];
            for (int idx = 0; idx < newSize.x * newSize.z; ++idx)
            {
                // create a tile data
                int posx = idx % newSize.x;
                int posz = idx / newSize.x;
                Vector3Int newTilePos = new Vector3Int(posx, 0, posz);
                if (IsPosInMap(newTilePos - offset))
                {
                    // old map data:
                    var idxVal = (newTilePos - offset).x + (newTilePos - offset).z * MapSize.x;
                    // The source index uses the old width MapSize.x, because the old arrays still
                    // have the old layout.
                    HeightArray[idx] = CurrentMapData.HeightMap[idxVal];
                    TroopAvailableMap[idx] = CurrentMapData.MapAllowedPlacement[idxVal];
                }
                else
                {
                    // default value
                    HeightArray[idx] = 0;
                    TroopAvailableMap[idx] = 0;
                }
            }
            // The new layout is stored only after every read from the old layout above is
            // finished.
            CurrentMapData.HeightMap = HeightArray;
            CurrentMapData.MapAllowedPlacement = TroopAvailableMap;
            CurrentMapData.SpawnPoint += offset;
            CurrentMapData.FloorData = floorData;
            CurrentMapData.FloorSize = newSize;
            // Everything with a position moves by the same offset: grid positions take it
            // directly, and world positions take it converted by GridIndex2PositionV3.
            foreach (var item in CurrentMapData.ListTroopSpawn)
            {
                item.GridPosition += offset;
                // A troop's marker object, if there is one, is moved in world space, and its
                // MapEditTileItem gets the troop's SpawnPos refreshed.
                if (DictTroopMark.TryGetValue(item, out GameObject go))
                {
                    go.transform.position += GameUtility.GridIndex2PositionV3(offset);
                    var data = go.GetComponent<MapEditTileItem>();
                    if (data != null)
                    {
                        data.SpawnPos = item.SpawnPos;
                    }
                }
            }
            foreach (var item in CurrentMapData.ListTriggers)
            {
                item.Position += GameUtility.GridIndex2PositionV3(offset);
            }
            foreach (var item in CurrentMapData.ListBarracksInfo)
            {
                item.GridPos += offset;
            }
            foreach (var item in CurrentMapData.ListGateInfo)
            {
                item.GridPos += offset;
            }
            foreach (var item in CurrentMapData.ListBuildingGroupInfo)
            {
                item.PivotPos += offset;
            }
            foreach (var item in CurrentMapData.ListAdditionInfo)
            {
                item.CollapsedGO.transform.position += GameUtility.GridIndex2PositionV3(offset);
                item.Pos += offset;
            }

            // Listeners are told the new size and that the trigger list changed, since trigger
            // positions moved.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_RESIZE", CurrentMapData.FloorSize);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE");

            return true;
        }
        /// <summary>
        /// Removes a tile's GameObject at once: it is deactivated, destroyed immediately rather
        /// than at frame end, the reference is cleared and its editor grid is hidden. Does nothing
        /// when the tile has no object.
        /// </summary>
        private void ClearGameObject(TileSaveData cur)
        {
            if (cur.CollapsedGO != null)
            {
                cur.CollapsedGO.SetActive(false);
                GameObject.DestroyImmediate(cur.CollapsedGO);
                cur.CollapsedGO = null;
                GetEditorGridByPos(cur.Pos).SetActive(false);
            }
        }
        /// <summary>
        /// Builds the scene object for one tile from its TileID. Any old object is destroyed first
        /// and its modifiers dropped, and the grid is toggled when HasGridCollider is set. Empty
        /// tiles stop with their properties reset; otherwise the prefab is instantiated, placed and
        /// given property modifiers. Each main step has its own try, so a failure is logged with
        /// position and ID and later steps still run.
        /// </summary>
        private void CreateGameObject(TileSaveData tile, bool HasGridCollider = true)
        {
            if (tile == null) return;

            if (tile.CollapsedGO != null)
            {
                tile.CollapsedGO.SetActive(false);
                GameObject.DestroyImmediate(tile.CollapsedGO);
                tile.CollapsedGO = null;
                // The modifiers were bound to the destroyed object, so the dictionary is replaced
                // before new ones are added.
                tile.DictPropertyModifier = new Dictionary<string, ITilePropertyModifier>();
            }
            if (HasGridCollider)
            {
                GetEditorGridByPos(tile.Pos).SetActive(tile.TileID != EmptyTileID);
            }

            if (tile.TileID == EmptyTileID) // empty tile
            {
                // Empty tiles end with a fresh property dictionary and no object.
                tile.DictProperties = new SerializationDictionaryStringString();
                return;
            }

            try
            {
                // RandomGameObject is called on every WFCRandomTile in the tile set's prefab,
                // inactive children included through the true argument, before that prefab is
                // copied below.
                var RandomTile = TileSet[tile.TileID].TileGameObject.GetComponentsInChildren<WFCRandomTile>(true);
                if (RandomTile != null)
                {
                    foreach (var item in RandomTile)
                    {
                        item.RandomGameObject();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"({tile.Pos}){ "failed to create "}{tile.TileID}\n{e}");
            }

            try
            {
                bool isDynamicObj = TileSet[tile.TileID].Tags.Contains(DynamicTileTag);
                // An object is instantiated only when TileAdditionID is 0 or less; otherwise
                // CollapsedGO stays null and AddTileModifier below returns without adding
                // modifiers.
                if (tile.TileAdditionID <= 0)
                {
                    var go = GameObject.Instantiate(TileSet[tile.TileID].TileGameObject);
                    if (isDynamicObj)
                    {
                        // Tiles tagged with DynamicTileTag go under the dynamic container and the
                        // rest under the static one; ClearMapGO empties both.
                        go.transform.SetParent(DynamicTileContainer.transform);
                    }
                    else
                    {
                        go.transform.SetParent(TileContainer.transform);
                    }

                    // Local position is grid index times GridSize on each axis, and rotation is 90
                    // degrees per RotationIndex around y, so index 3 gives 270 degrees.
                    go.transform.localPosition = new Vector3(tile.Pos.x * GameUtility.GridSize.x,
                                                             tile.Pos.y * GameUtility.GridSize.y,
                                                             tile.Pos.z * GameUtility.GridSize.z);
                    go.transform.localEulerAngles = new Vector3(0, (90 * tile.RotationIndex), 0);
                    go.transform.localScale = Vector3.one;         // reset!!
                    go.gameObject.name += tile.Pos.ToString();
                    // MapEditTileItem keeps the tile's grid position on the object.
                    var tileEdit = go.AddComponent<MapEditTileItem>();
                    tileEdit.TilePos = tile.Pos;
                    tile.CollapsedGO = go;
                }
                // Interactable follows the dynamic tag even when no object was created.
                tile.Interactable = isDynamicObj;
            }
            catch (Exception e)
            {
                Debug.LogError($"({tile.Pos}){"failed to check dynamic: "}{tile.TileID}\n{e}");
            }

            // Modifier

            try
            {
                AddTileModifier(tile, TileSet[tile.TileID].Properties);
            }
            catch (Exception e)
            {
                Debug.LogError($"({tile.Pos}){"failed to add modifier: "}{tile.TileID}\n{e}");
            }
        }
        /// <summary>
        /// Creates a modifier for every property name the tile type declares, bound to the tile's
        /// object, then drops saved property values whose key the type does not declare. Nothing
        /// happens without tile data or an object.
        /// </summary>
        private void AddTileModifier(IPropertySaveData tileData, HashSet<string> properties)
        {
            if (tileData == null)
            {
                return;
            }
            if (tileData.CollapsedGO == null)
            {
                return;
            }
            foreach (var item in properties)
            {
                // Names for which RegisterInitializer returns null get no modifier; a name already
                // present in the dictionary is overwritten.
                var modifier = TiledMapEdit_ModifierInitializer.RegisterInitializer(item, tileData.CollapsedGO);
                if (modifier != null)
                {
                    modifier.ModifierKey = item;
                    tileData.DictPropertyModifier[item] = modifier;
                }
            }
            // remove tile useless properties
            if (tileData.DictProperties != null)
            {
                // Keys are copied first because removing from a Dictionary while enumerating it
                // throws.
                var keys = new List<string>(tileData.DictProperties.Dict.Keys);
                foreach (var key in keys)
                {
                    if (!properties.Contains(key))
                    {
                        tileData.DictProperties.Dict.Remove(key);
                    }
                }
            }
        }
        /// <summary>
        /// Pushes each saved property value into its modifier, and a modifier with no saved value
        /// receives an empty string. Returns early if either dictionary is null.
        /// </summary>
        public void ApplyTileProperties(IPropertySaveData tileData)
        {
            if (tileData.DictProperties == null)
            {
                return;
            }
            if (tileData.DictPropertyModifier == null)
            {
                return;
            }
            foreach (var item in tileData.DictPropertyModifier)
            {
                string value;
                if (tileData.DictProperties.Dict.TryGetValue(item.Key, out value))
                {
                    item.Value.UpdateValue(value);
                }
                else
                {
                    item.Value.UpdateValue("");
                }
            }
        }
        /// <summary>
        /// Runs every IMapLoadProcessor component on this GameObject over the whole map, then
        /// applies saved properties to each tile, so property values are set after the processors
        /// have run.
        /// </summary>
        private void PostProcess(List<FloorSaveData> mapData)
        {
            var processor = this.GetComponents<IMapLoadProcessor>();
            if (processor != null)
            {
                foreach (var item in processor)
                {
                    item.PostProcess(mapData);
                }

                foreach (var floor in mapData)
                {
                    foreach (var tile in floor.data)
                    {
                        ApplyTileProperties(tile);
                    }
                }
            }
        }
        /// <summary>
        /// Same sequence as PostProcess for a single position: processors first, then that tile's
        /// properties.
        /// </summary>
        private void ProcessSingleTile(List<FloorSaveData> mapData, Vector3Int Pos)
        {
            var processor = this.GetComponents<IMapLoadProcessor>();
            if (processor != null)
            {
                foreach (var item in processor)
                {
                    item.ProcessSingleTile(mapData, Pos);
                }
                ApplyTileProperties(GetTileDataByPos(Pos));
            }
        }
        /// <summary>
        /// Re-processes the 3x3x3 block around Pos, at most 27 cells, skipping cells outside
        /// FloorSize, and applies each cell's properties.
        /// </summary>
        private void ProcessReplacedTile(Vector3Int Pos)
        {
            for (int y = -1; y < 2; ++y)
            {
                for (int x = -1; x < 2; ++x)
                {
                    for (int z = -1; z < 2; ++z)
                    {
                        var newPos = Pos + new Vector3Int(x, y, z);
                        if (newPos.x >= 0 && newPos.y >= 0 && newPos.z >= 0 &&
                            newPos.x < CurrentMapData.FloorSize.x &&
                            newPos.y < CurrentMapData.FloorSize.y &&
                            newPos.z < CurrentMapData.FloorSize.z)
                        {
                            ProcessSingleTile(CurrentMapData.FloorData, newPos);
                            ApplyTileProperties(GetTileDataByPos(newPos));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Re-processes the union of the 3x3x3 blocks around each position, each cell once.
        /// Example: two side-by-side interior positions share 18 cells, so 36 cells are processed
        /// instead of 54. Null or empty input does nothing.
        /// </summary>
        private void ProcessReplacedTile(IList<Vector3Int> PosList)
        {
            if (PosList == null)
            {
                return;
            }
            if (PosList.Count == 0)
            {
                return;
            }
            List<Vector3Int> allPos = new List<Vector3Int>();
            foreach (var Pos in PosList)
            {
                for (int y = -1; y < 2; ++y)
                {
                    for (int x = -1; x < 2; ++x)
                    {
                        for (int z = -1; z < 2; ++z)
                        {
                            var newPos = Pos + new Vector3Int(x, y, z);
                            // Contains on a List is a linear scan, so the cost of removing
                            // duplicates grows with the square of the number of collected cells.
                            if (newPos.x >= 0 && newPos.y >= 0 && newPos.z >= 0 &&
                                newPos.x < CurrentMapData.FloorSize.x &&
                                newPos.y < CurrentMapData.FloorSize.y &&
                                newPos.z < CurrentMapData.FloorSize.z &&
                                !allPos.Contains(newPos))
                            {
                                allPos.Add(newPos);
                            }
                        }
                    }
                }
            }
            foreach (var pos in allPos)
            {
                ProcessSingleTile(CurrentMapData.FloorData, pos);
            }
        }
        /// <summary>
        /// Starts an edit stroke with fresh before and after records; the record update methods
        /// below do nothing while the records are null, which is the case before the first call
        /// here.
        /// </summary>
        public void OnBeginTilePlacement()
        {
            TempTileModifiedRecord = new MapEditTileModifyRecord();
            TempTileOriginalRecord = new MapEditTileModifyRecord();
        }
        /// <summary>
        /// Snapshots a tile's pre-edit addition ID, tile ID, index and rotation keyed by Pos, into
        /// a new TileSaveData so later edits to the live tile do not reach it. The first snapshot
        /// for a position is kept unless overrideRecord is set.
        /// </summary>
        private void UpdateOriginalTileRecord(TileSaveData tileData, bool overrideRecord = false)
        {
            if (TempTileOriginalRecord == null) return;
            if (tileData == null) return;
            if (TempTileOriginalRecord.DictModifiedTiles.TryGetValue(tileData.Pos, out var originalTileData))
            {
                if (overrideRecord)     // reselect case
                {
                    originalTileData.TileAdditionID = tileData.TileAdditionID;
                    originalTileData.TileID = tileData.TileID;
                    originalTileData.TileIndex = tileData.TileIndex;
                    originalTileData.RotationIndex = tileData.RotationIndex;
                    TempTileOriginalRecord.modified |= true;
                }
            }
            else
            {
                var newTileData = new TileSaveData();
                newTileData.TileAdditionID = tileData.TileAdditionID;
                newTileData.TileID = tileData.TileID;
                newTileData.TileIndex = tileData.TileIndex;
                newTileData.RotationIndex = tileData.RotationIndex;
                TempTileOriginalRecord.DictModifiedTiles.Add(tileData.Pos, newTileData);
                TempTileOriginalRecord.modified |= true;
            }

        }
        /// <summary>
        /// Addition counterpart of the tile snapshot above, keyed by ItemID instead of position.
        /// </summary>
        private void UpdateOriginalTileRecord(AdditionSaveData additionData, bool overrideRecord = false)
        {
            if (TempTileOriginalRecord == null) return;
            if (additionData == null) return;
            if (TempTileOriginalRecord.DictModifiedAdditions.TryGetValue(additionData.ItemID, out var originalAdditionData))
            {
                if (overrideRecord)     // reselect case
                {
                    originalAdditionData.AdditionID = additionData.AdditionID;
                    originalAdditionData.ItemID = additionData.ItemID;
                    originalAdditionData.RotationIndex = additionData.RotationIndex;
                    originalAdditionData.Pos = additionData.Pos;
                }
            }
            else
            {
                var newAdditionData = new AdditionSaveData(additionData.AdditionID, additionData.Pos, additionData.RotationIndex);
                newAdditionData.ItemID = additionData.ItemID;
                TempTileOriginalRecord.DictModifiedAdditions.Add(additionData.ItemID, newAdditionData);
                TempTileOriginalRecord.modified |= true;
            }
        }
        /// <summary>
        /// Snapshots the tile at pos and its six face neighbours, bottom, top and the four 2d
        /// sides, since recollapsing pos may change them; only pos itself is added to
        /// ListModifiedPos.
        /// </summary>
        private void UpdateOriginalTileRecord(Vector3Int pos)
        {
            if (TempTileOriginalRecord == null) return;
            UpdateOriginalTileRecord(GetTileDataByPos(pos), false);
            //	do same thing for adjacency tile
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Bottom)), false);
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Right_2d)), false);
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Down_2d)), false);
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Left_2d)), false);
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Up_2d)), false);
            UpdateOriginalTileRecord(GetTileDataByPos(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Top)), false);

            if (!TempTileOriginalRecord.ListModifiedPos.Contains(pos))
            {
                TempTileOriginalRecord.ListModifiedPos.Add(pos);
            }
        }
        /// <summary>
        /// Stores the tile's current state as the after state for its position, overwriting any
        /// earlier one, and lists the position once.
        /// </summary>
        private void UpdateModifiedTileRecord(TileSaveData tileData)
        {
            if (TempTileModifiedRecord == null) return;
            if (tileData == null) return;

            if (TempTileModifiedRecord.DictModifiedTiles.TryGetValue(tileData.Pos, out var originalTileData))
            {
                originalTileData.TileAdditionID = tileData.TileAdditionID;
                originalTileData.TileID = tileData.TileID;
                originalTileData.TileIndex = tileData.TileIndex;
                originalTileData.RotationIndex = tileData.RotationIndex;
                TempTileModifiedRecord.modified |= true;
            }
            else
            {
                var newTileData = new TileSaveData();
                newTileData.TileAdditionID = tileData.TileAdditionID;
                newTileData.TileID = tileData.TileID;
                newTileData.TileIndex = tileData.TileIndex;
                newTileData.RotationIndex = tileData.RotationIndex;
                TempTileModifiedRecord.DictModifiedTiles.Add(tileData.Pos, newTileData);
                TempTileModifiedRecord.modified |= true;
            }
            if (!TempTileModifiedRecord.ListModifiedPos.Contains(tileData.Pos))
            {
                TempTileModifiedRecord.ListModifiedPos.Add(tileData.Pos);
            }
        }
        /// <summary>
        /// Addition counterpart of UpdateModifiedTileRecord, keyed by ItemID; it does not touch
        /// ListModifiedPos.
        /// </summary>
        private void UpdateModifiedlTileRecord(AdditionSaveData additionData)
        {
            if (TempTileModifiedRecord == null) return;
            if (additionData == null) return;
            if (TempTileModifiedRecord.DictModifiedAdditions.TryGetValue(additionData.ItemID, out var originalAdditionData))
            {
                originalAdditionData.AdditionID = additionData.AdditionID;
                originalAdditionData.ItemID = additionData.ItemID;
                originalAdditionData.RotationIndex = additionData.RotationIndex;
                originalAdditionData.Pos = additionData.Pos;
            }
            else
            {
                var newAdditionData = new AdditionSaveData(additionData.AdditionID, additionData.Pos, additionData.RotationIndex);
                newAdditionData.ItemID = additionData.ItemID;
                TempTileModifiedRecord.DictModifiedAdditions.Add(additionData.ItemID, newAdditionData);
                TempTileModifiedRecord.modified |= true;
            }
        }
        /// <summary>
        /// Closes a stroke. If anything was recorded, the final state of each position listed in
        /// the before record is captured into the after record, and both go to AddRecord as one
        /// ReplaceTile operation. Without a prior OnBeginTilePlacement, or with no change flagged,
        /// nothing is recorded.
        /// </summary>
        public void OnEndTilePlacement()
        {
            if (TempTileOriginalRecord == null)
            {
                return;
            }
            if (!TempTileOriginalRecord.modified && !TempTileModifiedRecord.modified)
            {
                return;
            }
            foreach (var Pos in TempTileOriginalRecord.ListModifiedPos)
            {
                UpdateModifiedTileRecord(GetTileDataByPos(Pos));
            }

            var Record = new MapEditOperationRecord(EnumMapEditOperationType.ReplaceTile, TempTileOriginalRecord, TempTileModifiedRecord);
            AddRecord(Record);
        }
        /// <summary>
        /// Sets the tile at pos to TileID and rot, then recollapses it with its neighbours. Returns
        /// false without changes when the tile already has that ID and rotation; otherwise it
        /// returns the recollapse result. recStep decides whether the change is snapshotted for the
        /// edit record.
        /// </summary>
        public bool ReplaceTile(string TileID, Vector3Int pos, int rot = 0, bool recStep = true)
        {
            TileSaveData cur = GetTileDataByPos(pos);
            if (cur.TileID == TileID && cur.RotationIndex == rot)
            {
                return false;
            }

            // same with collapse logic
            SetTileCollapseInfo(cur, TileID, rot);
            return _RecollapseAndCreateGameObject(pos, recStep);
        }
        /// <summary>
        /// Pins a tile's collapse state to one candidate, the given tile with only the given
        /// rotation allowed, and leaves it marked uncollapsed. ValidRotation is a bit mask, so
        /// rotation 2 gives 1 &lt;&lt; 2 = 4.
        /// </summary>
        public void SetTileCollapseInfo(TileSaveData tileData, string tileID, int rotation)
        {
            var Info = new TileCollapseInfo();
            Info.Collapsed = false;
            WFCTile tile = TileSet[tileID];
            Info.TilePossible = new Dictionary<string, WFCTileInfo>();
            WFCTileInfo tileInfo = new WFCTileInfo();
            tileInfo.Tile = tile;
            tileInfo.RotationIndex = rotation;
            tileInfo.ValidRotation = (1 << tileInfo.RotationIndex);
            Info.TilePossible.Add(tileInfo.Tile.TileID, tileInfo);
            tileData.CollapseInfo = Info;
            // Entropy is updated after the single candidate is added, so it reflects the one-entry
            // set.
            Info.UpdateEntropy();
        }
        /// <summary>
        /// Writes val into the troop placement map at pos through SetValueOfMap and returns its
        /// result.
        /// </summary>
        public bool SetTroopAvailableMap(Vector3Int pos, int val)
        {
            return SetValueOfMap(pos, CurrentMapData.MapAllowedPlacement, val);
        }
        /// <summary>
        /// Recollapses pos together with its six face neighbours. The before state is snapshotted
        /// first when recStep is set, building data at pos is cleared, then ReCollapseSet runs on
        /// the seven positions. A tile that ends up in the gate or wall group is merged into a
        /// building group, and the spawn point height is flagged for adjustment.
        /// </summary>
        private bool _RecollapseAndCreateGameObject(Vector3Int pos, bool recStep = true)
        {
            GetTileDataByPos(pos);
            var adjList = new List<Vector3Int>();

            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Bottom));
            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Right_2d));
            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Down_2d));
            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Left_2d));
            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Up_2d));
            adjList.Add(GetAdjacencyPos(pos, LORVIRA.LocationEnum.Top));
            adjList.Add(pos);
            if (recStep)
            {
                // The snapshot has to come before ClearBuildingDataAtPos and ReCollapseSet so that
                // it holds the state from before this edit.
                UpdateOriginalTileRecord(pos);
            }

            ClearBuildingDataAtPos(pos, recStep);
            var result = ReCollapseSet(adjList, out var rollbackList, true);

            var tileGroup = GetTileByPos(pos).TileGroup;
            if (tileGroup == "gate" || tileGroup == "wall")
            {
                MergeBuildingGroup(pos, recStep);
            }
            
            _AdjustSpawnPointHeight = true;
            return result;
        }
    }
}
