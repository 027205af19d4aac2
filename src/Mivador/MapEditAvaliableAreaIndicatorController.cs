/*
 * Builds a grid of indicator items, one per floor cell of the map editor's current map, that shows
 * where troops may be placed, or, when highlightWalkable is set, which cells a selected troop can
 * walk on. Init rebuilds the whole grid. It runs on the resize message, and from Update when the
 * edit mode flips through _updateArea or when the ForcePlaceTroop environment value stops matching
 * _forcePlace. OnMapChange refreshes only the 3×3 block around an edited cell. The items live in
 * _DictItems, so Init must have filled it before OnMapChange or HighlightWalkable look items up.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditAvaliableAreaIndicatorController : MonoBehaviour
    {
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// Filled by Init with one entry per floor cell, keyed by x0z() of the cell index; the
        /// lookups elsewhere build their keys with y = 0.
        /// </summary>
        private Dictionary<Vector3Int, MapEditAvailableAreaIndicatorItem> _DictItems;

        public GameObject PrefabIndicatorItem;

        [SerializeField]
        private bool highlightWalkable = false;

        /// <summary>
        /// Mirrors CrossSceneEnvironmentVariables.Current.ForcePlaceTroop; Update compares the two
        /// to decide when to rebuild.
        /// </summary>
        private bool _forcePlace = false;
        private bool _editArea = false;
        /// <summary>
        /// Set by UpdateEditMode only when the mode actually changes; Update consumes it by calling
        /// Init and then clearing it.
        /// </summary>
        private bool _updateArea = false;

        [OnMessage("WM_MAP_EDITOR_RESIZE")]
        public void OnMapResize(object w, object l)
        {
            Init();
        }

        [OnMessage("WM_MAP_EDITOR_MAP_CHANGE")]
        public void OnMapChange(object w, object l)
        {
            // w must be a boxed Vector3Int. The loop covers the edited cell and its eight
            // neighbours: cell (5,0,7) gives x 4..6 and z 6..8. Cells off the grid are simply not
            // found by TryGetValue.
            var minV3Int = (Vector3Int)w;
            int x0 = minV3Int.x - 1;
            int z0 = minV3Int.z - 1;

            for (int _col = 0; _col < 3; _col++)
            {
                for (int _row = 0; _row < 3; _row++)
                {
                    var pos = (x0 + _col) * Vector3Int.right + (z0 + _row) * Vector3Int.forward;
                    MapEditAvailableAreaIndicatorItem item;
                    if (_DictItems.TryGetValue(pos, out item))
                    {
                        bool valid = MapEditor.IsPosAvailableToPlaceTroop(pos, _editArea);
                        // The marker is hidden when force-place is on outside edit-area mode, the
                        // same rule Init applies through edit2EditorShow.
                        item.GOItem.SetActive(valid && !(_forcePlace && !_editArea));
                        var _level = MapEditor.GetGridHeightAtPos(pos, true);
                        var maskSide = MapEditor.GetAdjacencyAvailableMask(pos);
                        var maskVertex = MapEditor.GetCornerAvailableMask(pos);
                        // The cell's height level is added as y, so the item is drawn on top of
                        // the stacked floor.
                        item.UpdateHeightAndTile(pos + _level * Vector3Int.up, maskSide, maskVertex);
                    }
                }
            }
        }

        [OnMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA")]
        private void OnMapHighlight(object w, object a)
        {
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void UpdateEditMode(object w, object l)
        {
            // Any value other than the string "EditArea", including null or a non-string, selects
            // the normal mode.
            bool editMode = (w as string == "EditArea");
            // True only on a real change, so repeating the current mode does not trigger a
            // rebuild.
            _updateArea = editMode != _editArea;
            _editArea = editMode;
        }

        public void Init()
        {
            // Falls back to the editor's static current instance. Without an editor or loaded map
            // data it returns before touching the existing items.
            if (MapEditor == null) MapEditor = TestTiledMapEdit.current;
            if (MapEditor == null) return;

            if (MapEditor.CurrentMapData == null)
            {
                return;
            }

            // Items are parented here and placed with local positions, so moving this transform to
            // MapOffset lines them up with the map.
            transform.position = MapEditor.MapOffset;

            if (_DictItems != null)
            {
                // Old items are destroyed before the rebuild so that repeated Init calls do not
                // stack indicators.
                foreach (var i in _DictItems.Values) Object.Destroy(i.gameObject);
            }

            _DictItems = new Dictionary<Vector3Int, MapEditAvailableAreaIndicatorItem>();
            var size = MapEditor.CurrentMapData.FloorSize;

            // Defaults to true when no environment variables exist.
            _forcePlace = true;
            if (CrossSceneEnvironmentVariables.Current != null)
            {
                _forcePlace = CrossSceneEnvironmentVariables.Current.ForcePlaceTroop;
            }

            bool edit2EditorShow = _forcePlace && !_editArea;

            // Rows run over z and columns over x, so a FloorSize of x 4 and z 3 creates 12 items.
            for (int _row = 0; _row < size.z; _row++)
            {
                for (int _col = 0; _col < size.x; _col++)
                {
                    var pos = new Vector3Int(_col, 0, _row);

                    var goItem = GameObject.Instantiate(PrefabIndicatorItem);
                    if (goItem != null)
                    {
                        goItem.transform.SetParent(transform);
                        // The item component may sit on a child, while the instantiated root is
                        // the object that gets parented and positioned.
                        var item = goItem.GetComponentInChildren<MapEditAvailableAreaIndicatorItem>();
                        if (item != null)
                        {
                            _DictItems.Add(pos.x0z(), item);
                            // In walkable mode the items keep the prefab's position and state
                            // until HighlightWalkable places them.
                            if (highlightWalkable)
                            {
                                item.UpdateAlpha = true;
                            }
                            else
                            {
                                var canPlaceTroopAtMap = MapEditor.IsPosAvailableToPlaceTroop(pos, _editArea);
                                // The root stays active; only the inner GOItem visual is toggled
                                // by availability.
                                goItem.SetActive(true);
                                var level = MapEditor.GetGridHeightAtPos(pos, true);

                                goItem.transform.localPosition = GameUtility.GridIndex2PositionV3(pos + level * Vector3Int.up);
                                item.GOItem.SetActive(canPlaceTroopAtMap && !edit2EditorShow);

                                // Masks are computed only for available cells; other cells are
                                // placed but their tile is not updated.
                                if (canPlaceTroopAtMap)
                                {
                                    var maskSide = MapEditor.GetAdjacencyAvailableMask(pos);
                                    var maskVertex = MapEditor.GetCornerAvailableMask(pos);

                                    item.UpdateHeightAndTile(pos + level * Vector3Int.up, maskSide, maskVertex);
                                }
                            }
                        }
                    }
                }
            }
        }

        [OnMessage("WM.TROOP.SELECTCHANGED")]
        private void OnTroopSelected(object w, object l)
        {
            // Troop selection has an effect only in walkable-highlight mode.
            if (!highlightWalkable) return;
            // A w that is not a Troop becomes null and takes the same path as a scene reset.
            HighlightWalkable(w as Unit.Troop);
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        private void OnResetScene(object w, object a)
        {
            if (!highlightWalkable) return;
            HighlightWalkable(null);
        }

        private void HighlightWalkable(Unit.Troop troop)
        {
            // Uses Unity's overloaded null test, so Init is tried only when no editor is assigned.
            if (!MapEditor) Init();

            var size = MapEditor.CurrentMapData.FloorSize;

            for (int _row = 0; _row < size.z; _row++)
            {
                for (int _col = 0; _col < size.x; _col++)
                {
                    var pos = new Vector3Int(_col, 0, _row);

                    MapEditAvailableAreaIndicatorItem item;
                    if (_DictItems.TryGetValue(pos, out item))
                    {
                        var curPos = new Vector3Int(_col, 0, _row);
                        // These default masks are used for unwalkable cells and when no troop is
                        // selected.
                        int maskSide = 15;
                        int maskVertex = 15;

                        if (troop)
                        {
                            // IsWalkableAtPos also outputs curPos, which replaces the y = 0
                            // position used to place the item.
                            var walkable = MapEditor.IsWalkableAtPos(pos, troop, out curPos);
                            item.Alpha = walkable ? 1 : 0.5f;
                            item.TintColor = walkable ? default(Color?) : Color.black;
                            // An unwalkable cell gets half alpha, a black tint and a y scale of
                            // 1000; a walkable cell gets full alpha, no tint and unit scale.
                            item.transform.localScale = new Vector3(1, walkable ? 1 : 1000, 1);

                            if (walkable)
                            {
                                maskVertex = MapEditor.GetCornerWalkableMask(pos);
                                maskSide = MapEditor.GetAdjacencyWalkableMask(pos);
                            }
                        }
                        else
                        {
                            item.Alpha = 0;
                            // With no troop, the item becomes fully transparent and keeps its
                            // current height.
                            curPos.y = item.Height;
                        }

                        item.UpdateHeightAndTile(curPos, maskSide, maskVertex);
                    }
                }
            }
        }

        void Update()
        {
            // Polled every frame. Init reads ForcePlaceTroop back into _forcePlace, so a detected
            // change triggers only one rebuild.
            if ((CrossSceneEnvironmentVariables.Current != null
                    && CrossSceneEnvironmentVariables.Current.ForcePlaceTroop != _forcePlace)
                || _updateArea)
            {
                Init();
                _updateArea = false;
            }
        }

        void Awake()
        {
            // Registration routes the OnMessage-tagged methods; OnDestroy undoes it.
            Share<MessageCenter>.shared.Register(this, true);

            if (CrossSceneEnvironmentVariables.Current != null)
            {
                // Seeds the value so that the first Update does not rebuild just because of the
                // default.
                _forcePlace = CrossSceneEnvironmentVariables.Current.ForcePlaceTroop;
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
