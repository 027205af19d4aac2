/*
 * Runs an editor side panel for troop spawner groups, which are stored as one text property under
 * the "TroopSpawner" key on the selected tile, or on that tile's addition when it has one.
 * Message-center events drive it. A switch to "Select" mode activates the panel. An info-panel
 * update then reads the property, converts it into CurrentProperty and rebuilds one pooled item
 * per group. Edits change CurrentProperty, and OnApplyChange writes it back to the tile at
 * SelectedPos and rebuilds the list. Selecting a group item opens GroupView on that group's index,
 * and ResetSelection closes it by passing -1 and turning off every toggle.
 */
using Mivador.Unit;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class UI_MapEditTroopSpawnerView : MonoBehaviour {
        /// <summary>
        /// Root gameObject for the all the UI elements.
        /// </summary>
        public GameObject GORoot;
        public GameObject GOContainer;
        public TestTiledMapEdit MapEditor;

        public MapEditTroopSpawnerGroupProperty CurrentProperty = null;

        public GameObject PrefabSpawnerGroupItem;
        public Transform SpawnerGroupItemContainer;

        public UI_MapEditTroopSpawnerGroupView GroupView;

        public List<UI_MapEditTroopSpawnerGroupItem> ListGroupItem = new List<UI_MapEditTroopSpawnerGroupItem>();
        public ToggleGroup GroupItems;
        public Transform SpawnerGroupTail;

        public Button BtnAddSpawnerGroup;

        /// <summary>
        /// Pool of hidden group items. RecollectGroup is the only thing that fills it, and
        /// GetNewPrefabGroup reuses its items before it instantiates new ones.
        /// </summary>
        Stack<UI_MapEditTroopSpawnerGroupItem> empiedGroupItem = new Stack<UI_MapEditTroopSpawnerGroupItem>();

        /// <summary>
        /// _Activated is true only while the editor mode is "Select". _Selected records whether the
        /// current tile carries the spawner property. The panel is shown only when both are true.
        /// </summary>
        bool _Activated = false;
        bool _Selected = false;
        public readonly static string SpawnerKey = "TroopSpawner";

        bool _isSelecting;
        /// <summary>
        /// Tile position from the last info-panel update; OnApplyChange writes to this position, so
        /// edits land on the last tile shown.
        /// </summary>
        Vector3Int SelectedPos;

        /// <summary>
        /// Keys of the map's troop define dictionary, or an empty list when there is no editor or
        /// map data; AddSpawnerForGroup then falls back to an empty define ID.
        /// </summary>
        public IEnumerable<WFCTroopSpawnConfig> CurrentTroopList {
            get {
                if(MapEditor != null && MapEditor.CurrentMapData != null) {
                    return MapEditor.CurrentMapData.DictTroopDefine.Dict.Keys;
                }
                return new List<WFCTroopSpawnConfig>();
            }
        }

        /// <summary>
        /// Reads the first entry the editor returns for SelectedPos and falls back to 1 only when
        /// there is no editor or that entry is null.
        /// </summary>
        public int CurrentGroupID {
            get {
                if(MapEditor != null) {
                    var list = MapEditor.GetItemBuildingGroup(SelectedPos, null);
                    if(list[0] != null) {
                        return list[0].BuildingTroopGroup;
                    }
                }
                return 1;
            }
        }

        private void Awake() {
            // Registration is what lets the [OnMessage] handlers below receive editor messages;
            // OnDestroy undoes it.
            Share<MessageCenter>.shared.Register(this);
            if(GORoot == null) {
                GORoot = gameObject;
            }
        }

        private void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// A pooled item comes back inactive and still in its old slot; AddNewGroupItem moves and
        /// activates it.
        /// </summary>
        public GameObject GetNewPrefabGroup() {
            if(empiedGroupItem.TryPop(out var item)) {
                return item.gameObject;
            } else {
                return GameObject.Instantiate(PrefabSpawnerGroupItem, SpawnerGroupItemContainer);
            }
        }

        /// <summary>
        /// Moving the item to the first sibling slot takes it out of the run of visible items that
        /// ends at SpawnerGroupTail.
        /// </summary>
        void RecollectGroup(UI_MapEditTroopSpawnerGroupItem item) {
            item.gameObject.SetActive(false);
            item.transform.SetAsFirstSibling();
            empiedGroupItem.Push(item);
        }

        public void Init(string property) {
            // The text overload converts the stored property string through GetProperty before
            // rebuilding.
            Init(MapEditTroopSpawnerGroupProperty.GetProperty(property));
        }

        /// <summary>
        /// Every current item goes back to the pool first, then one item is built per group with
        /// its list index, so item indices match ListSpawnerGroups indices. Nothing is built when
        /// the prefab is unset.
        /// </summary>
        public void Init(MapEditTroopSpawnerGroupProperty property) {
            CurrentProperty = property;

            foreach(var item in ListGroupItem) {
                if(item != null) {
                    RecollectGroup(item);
                }
            }

            ListGroupItem.Clear();

            if(PrefabSpawnerGroupItem != null) {
                int i = 0;
                foreach(var item in property.ListSpawnerGroups) {
                    AddNewGroupItem(item, i++);
                }
            }
        }


        public UI_MapEditTroopSpawnerGroupItem AddNewGroupItem(MapEditTroopSpawnerGroupSaveData group, int idx) {
            var go = GetNewPrefabGroup();
            var item = go.GetComponent<UI_MapEditTroopSpawnerGroupItem>();
            if(item != null) {
                item.Init(group, idx);
                // The selection callback captures the item itself, so the group view's close
                // action can deselect that exact item.
                item.ActionOnGroupSelected = (i) => { OnSelectGroup(item, i); };
                item.ActionOnGroupDelete = OnDeleteGroup;
                if(item.TogItem != null) {
                    // Putting every toggle in one ToggleGroup keeps at most one group item
                    // switched on.
                    item.TogItem.group = GroupItems;
                }
            }
            // The item is added even when its component lookup failed, so list positions keep
            // matching group indices for UpdateGroupItem.
            ListGroupItem.Add(item);

            if(SpawnerGroupTail != null) {
                // Places the item just before the tail. With the tail at index 5, a new instance
                // at index 6 goes to 5. A pooled item at index 0 goes to 4, because removing it
                // from 0 first shifts the tail down to 4.
                int t = SpawnerGroupTail.GetSiblingIndex();
                go.transform.SetSiblingIndex(go.transform.GetSiblingIndex() > t ? t : t - 1);
            } else {
                go.transform.SetAsLastSibling();
            }
            go.SetActive(true);
            return item;
        }

        /// <summary>
        /// Re-initialises one existing item in place. Any exception, such as an index outside the
        /// list, is swallowed, so the call then does nothing.
        /// </summary>
        public void UpdateGroupItem(MapEditTroopSpawnerGroupSaveData group, int idx) {
            try {
                ListGroupItem[idx].Init(group, idx);
            } catch(Exception) {

            }
        }

        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void OnPanelUpdate(object w, object l) {
            if(!_Activated) {
                return;
            }

            if(MapEditor == null) {
                MapEditor = TestTiledMapEdit.current;
            }
            if(MapEditor == null) {
                return;
            }

            var tile = w as WFCTile;
            var tiledata = l as TileSaveData;
            // Missing tile data only closes any open group view; the panel's visibility is left as
            // it was.
            if(tiledata == null) {
                ResetSelection();
                return;
            }

            SelectedPos = tiledata.Pos;

            var properties = tile.Properties;
            var dictProperties = tiledata.DictProperties.Dict;

            // An addition on the tile takes precedence: its property list and dictionary replace
            // the tile's own.
            var addition = MapEditor.GetAdditionByTile(tiledata);
            if(addition!= null) {
                properties = MapEditor.AdditionSet[addition.AdditionID].ListProperties;
                dictProperties = addition.DictProperties.Dict;
            }

            _Selected = properties.Contains(SpawnerKey);
            GORoot.gameObject.SetActive(_Selected && _Activated);

            if(!_Selected) {
                return;
            }

            string property = "";
            // When the dictionary exists but lacks the key, a fresh empty property is serialized
            // and used. When the dictionary is null, the empty string goes to Init.
            if(dictProperties != null && !dictProperties.TryGetValue(SpawnerKey, out property)) {
                property = MapEditTroopSpawnerGroupProperty.GetPropertyStr(new MapEditTroopSpawnerGroupProperty());
            }

            // Rebuilds the items, then closes any group view left open for the previous tile.
            Init(property);
            ResetSelection();
        }

        [OnMessage("WM_MAP_EDITOR_POS_UPDATE")]
        public void OnMsgPosUpdate(object w, object l) {
            ResetSelection();
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void TogglePanel(object w, object l) {
            var mode = w as string;
            _Activated = (mode == "Select");
            _Selected = false;
            GORoot.gameObject.SetActive(_Selected && _Activated);

            ResetSelection();
        }

        [OnMessage("WM_MAP_EDITOR_SELECT_OBJ")]
        void OnMsgSelectObj(object w, object l) {
            var objType = w as string;
            if(objType == "TILE") {
                TogglePanel("Select", null);
            } else {
                TogglePanel("", null);
            }
        }

        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void OnToggleEditorObjects(object w, object l) {
            if(!_Activated) {
                return;
            }
            ResetSelection();
        }

        /// <summary>
        /// A valid index opens GroupView on that group. Its close action clears itself and
        /// unselects the item once. Any other index, including the -1 from ResetSelection, calls
        /// GroupView.Init(null, -1).
        /// </summary>
        public void OnSelectGroup(UI_MapEditTroopSpawnerGroupItem item, int groupIdx) {
            if(CurrentProperty == null) {
                return;
            }

            if(GroupView == null) {
                return;
            }

            GroupView.SpawnerView = this;

            if(groupIdx > -1 && groupIdx < CurrentProperty.ListSpawnerGroups.Count) {
                var group = CurrentProperty.ListSpawnerGroups[groupIdx];
                GroupView.ActionOnClosePanel = () => {
                    GroupView.ActionOnClosePanel = null;
                    if(item != null) {
                        item.SetSelected(false);
                    }
                };
                GroupView.Init(group, groupIdx);
            } else {
                GroupView.Init(null, -1);
            }
        }

        /// <summary>
        /// Removal is followed by a write-back and a full rebuild, so the remaining items are
        /// renumbered to their new indices.
        /// </summary>
        public void OnDeleteGroup(int groupIdx) {
            if(CurrentProperty == null) {
                return;
            }
            CurrentProperty.ListSpawnerGroups.RemoveAt(groupIdx);

            OnApplyChange();
        }

        /// <summary>
        /// The default overload always rebuilds the list and resets the selection after saving.
        /// </summary>
        public void OnApplyChange() {
            OnApplyChange(true);
        }

        /// <summary>
        /// Creates an empty property if none exists, serializes it into a one-entry dictionary
        /// under SpawnerKey and sends it to the editor for SelectedPos. With reInit false, the tile
        /// is updated but the item list is not rebuilt.
        /// </summary>
        public void OnApplyChange(bool reInit) {
            if(CurrentProperty == null) {
                CurrentProperty = new MapEditTroopSpawnerGroupProperty();
            }
            var props = new Dictionary<string, string> {
                { SpawnerKey, MapEditTroopSpawnerGroupProperty.GetPropertyStr(CurrentProperty) },
            };
            MapEditor.UpdateTileProperties(SelectedPos, props, true);
            if(reInit) {
                Init(CurrentProperty);
                ResetSelection();
            }
        }


        /// <summary>
        /// Passing -1 routes through OnSelectGroup's out-of-range branch to close the group view.
        /// </summary>
        public void ResetSelection() {
            OnSelectGroup(null, -1);

            if(GroupItems != null) {
                GroupItems.SetAllTogglesOff();
            }
        }

        public void OnDiscardChange() {
        }

        /// <summary>
        /// Adding a group goes through OnApplyChange, which saves to the tile and rebuilds so the
        /// new group gets an item.
        /// </summary>
        public void OnAddSpawnerGroup() {
            AddNewSpawnerGroup();
            OnApplyChange();
        }

        public MapEditTroopSpawnerGroupSaveData AddNewSpawnerGroup() {
            var newGroup = new MapEditTroopSpawnerGroupSaveData();
            if(CurrentProperty.ListSpawnerGroups == null) {
                CurrentProperty.ListSpawnerGroups = new List<MapEditTroopSpawnerGroupSaveData>();
            }
            CurrentProperty.ListSpawnerGroups.Add(newGroup);
            // The name number is the list count after the add; with two groups already present,
            // the new group gets 3.
            newGroup.SpawnerGroupName = "生成器组" + CurrentProperty.ListSpawnerGroups.Count.ToString();
            return newGroup;
        }

        /// <summary>
        /// Adds a spawner with a 5 timer and one troop item set to the first available define ID.
        /// Only the group object changes; a caller must still call OnApplyChange to store it on the
        /// tile.
        /// </summary>
        public MapEditTroopSpawnerSaveData AddSpawnerForGroup(MapEditTroopSpawnerGroupSaveData group) {
            if(group == null) {
                return null;
            }

            var newSpawner = new MapEditTroopSpawnerSaveData();
            MapEditTroopSpawnerTroopItem newTroop = new MapEditTroopSpawnerTroopItem();

            newSpawner.Timer = 5;
            string defineID = "";
            // Takes just the first key, in the dictionary's enumeration order, and stops.
            foreach(var k in CurrentTroopList) {
                defineID = k.DefineID;
                break;
            }

            newTroop.TroopDefineID = defineID;
            newSpawner.ListTroopItem.Add(newTroop);

            if(group.ListSpawners == null) {
                group.ListSpawners = new List<MapEditTroopSpawnerSaveData>();
            }
            group.ListSpawners.Add(newSpawner);
            newSpawner.SpawnerName = "生成器 " + group.ListSpawners.Count.ToString();

            return newSpawner;
        }
    }
}
