/*
 * Builds and filters the map editor's brush palette. When the editor reload message arrives,
 * LoadIcon destroys the old palette and creates a toggle for each entry in the editor's two filter
 * lists. In single-select mode it also adds a reset toggle per row, then one brush item per
 * visible tile group and addition. Toggle listeners write the selected group IDs into HashFilter1
 * and HashFilter2 and call UpdateFilter, which shows a brush only when it matches both rows and
 * the type mask stored by ToggleBrushActive. The shared _blockFilterUpdate flag stops toggles
 * changed from code from re-entering this chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBrushController : MonoBehaviour, IMVCCallback
    {
        /// <summary>
        /// Supplies the editor that Init reads and the prefabs and containers that LoadIcon
        /// instantiates into.
        /// </summary>
        [MVCMember] private UI_MapEditBrushView _view;

        /// <summary>
        /// Brush items now in the palette, in the order LoadIcon created them: tile groups first,
        /// then additions. LoadDefaultBrush picks index 0.
        /// </summary>
        List<UI_MapEditBrushItem> ListBrushs = new List<UI_MapEditBrushItem>();

        /// <summary>
        /// Filter toggles for row 1 and row 2, not counting the reset toggles. They are destroyed
        /// and rebuilt on each reload.
        /// </summary>
        List<UI_MapEditBrushFilterItem> ListFilter1 = new List<UI_MapEditBrushFilterItem>();
        List<UI_MapEditBrushFilterItem> ListFilter2 = new List<UI_MapEditBrushFilterItem>();
        /// <summary>
        /// 关卡编辑器
        /// </summary>
        private TestTiledMapEdit Editor;

        /// <summary>
        /// 重置按钮
        /// </summary>
        UI_MapEditBrushFilterItem _Filter1Reset;

        /// <summary>
        /// Row-2 counterpart of _Filter1Reset. Each reset toggle outlives reloads: it is created
        /// once and destroyed only when its row switches to multi-select.
        /// </summary>
        UI_MapEditBrushFilterItem _Filter2Reset;

        /// <summary>
        /// 当前选中的索引
        /// </summary>
        private int CurrentSelection;

        /// <summary>
        /// 当前选中的额外索引
        /// </summary>
        private int CurrentAdditionSelection;

        /// <summary>
        /// Group IDs currently selected in row 1. An empty set means the row does not restrict
        /// brushes. It is null until the first LoadIcon that gets past its early returns, which
        /// replaces it with an empty set.
        /// </summary>
        private HashSet<string> HashFilter1;

        /// <summary>
        /// Group IDs currently selected in row 2, with the same empty-set rule as row 1.
        /// </summary>
        private HashSet<string> HashFilter2;

        /// <summary>
        /// Re-entrancy guard. Setting TogFilter.isOn from code fires onValueChanged, whose
        /// listeners call back into the filter methods; while this flag is set, those calls return
        /// without touching the sets.
        /// </summary>
        bool _blockFilterUpdate;

        /// <summary>
        /// Brush type mask last applied by ToggleBrushActive; null shows every type.
        /// </summary>
        private EnumMapEditBrushType? _activeBrushType;

        /// <summary>
        /// Runs once the MVC wiring is done and copies the editor reference from the view.
        /// </summary>
        public void OnMVCReady()
        {
            Init();
        }

        public void UpdateUI()
        {
            
        }

        public void Init()
        {
            Editor = _view.Editor;
        }

        [OnMessage("WM_MAP_EDITOR_LOAD_DEFAULT_BRUSH")]
        public void LoadDefaultBrush(object w, object l)
        {
            // Makes the first palette entry current by broadcasting its brush-change message, so
            // every item updates its highlight.
            ListBrushs[0].DoChangeBrush();
        }
        
        /// <summary>
        /// 加载Icon
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM_MAP_EDITOR_RELOAD")]
        public void LoadIcon(object w, object l)
        {
            // The message payload replaces the editor taken from the view. Without an editor or
            // tile set, the old palette is left as it is.
            Editor = w as TestTiledMapEdit;
            if (Editor == null)
                return;

            if (Editor.TileSet == null)
                return;

            if (ListBrushs == null)
                ListBrushs = new List<UI_MapEditBrushItem>();

            if (ListFilter1 == null)
                ListFilter1 = new List<UI_MapEditBrushFilterItem>();

            if (ListFilter2 == null)
                ListFilter2 = new List<UI_MapEditBrushFilterItem>();

            // Selections are dropped on every reload, so afterwards every brush passes both filter
            // rows.
            HashFilter1 = new HashSet<string>();
            HashFilter2 = new HashSet<string>();

            //清除旧的
            if (ListBrushs.Count > 0)
            {
                foreach (var item in ListBrushs)
                {
                    GameObject.Destroy(item.gameObject);
                }
                ListBrushs.Clear();
            }
            
            if (ListFilter1.Count > 0)
            {
                foreach (var item in ListFilter1)
                {
                    GameObject.Destroy(item.gameObject);
                }
                ListFilter1.Clear();
            }
            
            if (ListFilter2.Count > 0)
            {
                foreach (var item in ListFilter2)
                {
                    GameObject.Destroy(item.gameObject);
                }
                ListFilter2.Clear();
            }

            var filter1 = Editor.ListFilter1;
            ToggleGroup tg1 = null;
            ToggleGroup tg2 = null;
            // For each row, the flag chooses between a ToggleGroup with a reset toggle
            // (single-select) and free toggles with no group (multi-select, where the group
            // variable stays null).
            var allowMultiSelect = Editor.Filter1AllowMultiSelect;
            var allowMultiSelect2 = Editor.Filter2AllowMultiSelect;
            
            // The reset-toggle setup for both rows sits inside this check, so when ListFilter1 is
            // null neither reset toggle is created or removed here.
            if (filter1 != null)
            {
                if (!allowMultiSelect)
                {
                    tg1 = _view.ContainerFilter1.GetComponent<ToggleGroup>();
                    if (_Filter1Reset == null)
                    {

                        var item = GameObject.Instantiate(_view.PrefabBrushFilter1, _view.ContainerFilter1.transform);
                        item.SetActive(true);

                        var uiFilter = item.GetComponent<UI_MapEditBrushFilterItem>();
                        uiFilter.InitAll(tg1);
                        // Starts on, matching the empty HashFilter1.
                        uiFilter.TogFilter.isOn = true;
                        
                        uiFilter.TogFilter.onValueChanged.AddListener((i) =>
                        {
                            if(_blockFilterUpdate)
                                return;

                            _blockFilterUpdate = true;
                            
                            // Turning reset on switches every row toggle off while the guard is
                            // set, so their listeners do nothing. The set is cleared whether the
                            // reset toggle went on or off.
                            if (i)
                            {
                                foreach (var t in ListFilter1)
                                {
                                    t.TogFilter.isOn = false;
                                }
                            }

                            ResetBrushFilter(HashFilter1);
                            
                            _blockFilterUpdate = false;
                        });

                        // Placed before the row's filter toggles.
                        item.transform.SetAsFirstSibling();

                        _Filter1Reset = uiFilter;
                    }
                }
                else
                {
                    // Multi-select has no reset toggle; row toggles simply add and remove group
                    // IDs.
                    if (_Filter1Reset != null)
                    {
                        GameObject.Destroy(_Filter1Reset.gameObject);
                    }

                    _Filter1Reset = null;
                }
                
                if (!allowMultiSelect2)
                {
                    if (_Filter2Reset == null)
                    {
                        tg2 = _view.ContainerFilter2.GetComponent<ToggleGroup>();

                        var item = GameObject.Instantiate(_view.PrefabBrushFilter2, _view.ContainerFilter2.transform);
                        item.SetActive(true);

                        var uiFilter = item.GetComponent<UI_MapEditBrushFilterItem>();
                        uiFilter.InitAll(tg2);
                        uiFilter.TogFilter.isOn = true;
                        
                        uiFilter.TogFilter.onValueChanged.AddListener((i) =>
                        {
                            if(_blockFilterUpdate)
                                return;

                            _blockFilterUpdate = true;
                            
                            if (i)
                            {
                                foreach (var t in ListFilter2)
                                {
                                    t.TogFilter.isOn = false;
                                }
                            }
                            
                            ResetBrushFilter(HashFilter2);
                            
                            _blockFilterUpdate = false;
                        });

                        item.transform.SetAsFirstSibling();

                        _Filter2Reset = uiFilter;
                    }
                }
                else
                {
                    if (_Filter2Reset != null)
                    {
                        GameObject.Destroy(_Filter2Reset.gameObject);
                    }

                    _Filter2Reset = null;
                }
                
                foreach (var f in filter1)
                {
                    var item = GameObject.Instantiate(_view.PrefabBrushFilter1, _view.ContainerFilter1.transform);
                    item.SetActive(true);

                    var uiFilter = item.GetComponent<UI_MapEditBrushFilterItem>();

                    // Init assigns tg1 (null in multi-select) and turns the toggle off without
                    // notifying, so the listener added next does not fire for the initial state.
                    uiFilter.Init(f, tg1);
                    uiFilter.TogFilter.onValueChanged.AddListener((i) =>
                    {
                        // Multi-select adds or removes this group. Single-select reacts only to
                        // the toggle that turns on, making its group the only entry, since the
                        // ToggleGroup has switched the others off.
                        if (allowMultiSelect)
                        {
                            ToggleBrushFilter(HashFilter1, f.GroupID, i, _Filter1Reset);
                        }
                        else
                        {
                            if (i)
                            {
                                ToggleBrushFilter_SingleSelect(HashFilter1, f.GroupID, uiFilter);
                            }
                        }
                    });
                    
                    // Reuses a tutorial focus target found in the prefab, or adds one to the
                    // toggle. Its key uses the upper-cased group ID: group "rock" gives
                    // EDITOR_BRUSH_FILTER1_ROCK.
                    var uiTarget = item.GetComponentInChildren<UI_TutorialButtonFocusTarget>(true);
                    if (uiTarget == null)
                    {
                        uiTarget = uiFilter.TogFilter.gameObject.AddComponent<UI_TutorialButtonFocusTarget>();
                    }
                    
                    uiTarget.UpdateTargetKey("EDITOR_BRUSH_FILTER1_"+f.GroupID.ToUpper());
                    
                    ListFilter1.Add(uiFilter);
                }
            }

            var filter2 = Editor.ListFilter2;
            if (filter2 != null)
            {
                // tg2 may already be set above. It is fetched again here because that block only
                // runs when ListFilter1 exists and the row has no reset toggle yet.
                if (!allowMultiSelect2)
                    tg2 = _view.ContainerFilter2.GetComponent<ToggleGroup>();

                foreach (var f in filter2)
                {
                    var item = GameObject.Instantiate(_view.PrefabBrushFilter2, _view.ContainerFilter2.transform);
                    item.SetActive(true);

                    var uiFilter = item.GetComponent<UI_MapEditBrushFilterItem>();

                    // Row 2 toggles share the row's group in single-select mode, so only one is on
                    // at a time.
                    uiFilter.Init(f, tg2);
                    uiFilter.TogFilter.onValueChanged.AddListener((i) =>
                    {
                        if (allowMultiSelect2)
                        {
                            ToggleBrushFilter(HashFilter2, f.GroupID, i, _Filter2Reset);
                        }
                        else
                        {
                            if (i)
                            {
                                ToggleBrushFilter_SingleSelect(HashFilter2, f.GroupID, uiFilter);
                            }
                        }
                    });
                    
                    var uiTarget = item.GetComponentInChildren<UI_TutorialButtonFocusTarget>(true);
                    if (uiTarget == null)
                    {
                        uiTarget = uiFilter.TogFilter.gameObject.AddComponent<UI_TutorialButtonFocusTarget>();
                    }
                    
                    uiTarget.UpdateTargetKey("EDITOR_BRUSH_FILTER2_"+f.GroupID.ToUpper());
                    
                    ListFilter2.Add(uiFilter);
                }
            }

            //单位画刷

            var tileset = new List<(string, WFCTile)>();

            // Keeps one entry per tile group. The first tile of a group is kept unless a later
            // tile of the same group carries the Icon tag, which replaces all earlier entries.
            // Example: group Tree with tiles A (untagged), B (Icon), C (untagged) ends as B alone.
            for (int i = 0; i < Editor.TileSet.TileCount; i++)
            {
                //重复的单位如果是icon则替换，
                var index = tileset.FindAll(t => t.Item1 == Editor.TileSet[i].TileGroup);

                if (index.Count > 0)
                {
                    if (Editor.TileSet[i].Tags.Contains("Icon"))
                        foreach (var x in index)
                        {
                            tileset.Remove(x);
                        }
                    else
                        continue;
                }

                tileset.Add((Editor.TileSet[i].TileGroup, Editor.TileSet[i]));
            }

            //额外单位画刷
            var ltiles = new List<WFCAdditionData>();

            for (int i = 0; i < Editor.AdditionSet.AdditionCount; i++)
            {
                ltiles.Add(Editor.AdditionSet[i]);
            }

            // ltilegroup holds the hidden and rule-hidden groups; hiding uses it and the property
            // dictionary.
            var ltilegroup = new List<string>(Editor.ListHiddenGroups);

            var ruleTileGroup = Editor.ListRuleHiddenGroups;

            if (ruleTileGroup != null)
            {
                ltilegroup.AddRange(ruleTileGroup);
            }
            
            // Per-group properties. They supply IsHidden and the filter lists that UpdateFilter
            // checks.
            var tileDict = Editor.DictTileBrushProperties;
            
            foreach (var t in tileset)
            {
                var tile = t.Item2;

                var isHide = ltilegroup.Contains(tile.TileGroup);

                if (tileDict.TryGetValue(tile.TileGroup, out var data))
                {
                    isHide |= data.IsHidden;
                }
                
                // A tile is skipped if its group is Default, its ID is the editor's empty tile ID,
                // or it comes from any of the hidden sources above.
                bool filterHide = tile.TileGroup == "Default" || tile.TileID == Editor.EmptyTileID || isHide;

                if (filterHide) continue;

                var item = GameObject.Instantiate(_view.PrefabItem, _view.Container.transform);
                item.SetActive(true);
                var x = item.GetComponent<UI_MapEditBrushItem>();
                EnumMapEditBrushType enumMapEditBrushType = EnumMapEditBrushType.Brush;
                // Groups missing from DictTileBrushType default to Brush.
                if (Editor.DictTileBrushType.TryGetValue(tile.TileGroup, out var brushType))
                {
                    enumMapEditBrushType = brushType;
                }
                // data is null when the group has no property entry. Such a brush is hidden
                // whenever a filter row has a selection.
                x.InitItem(tile.TileGameObject, tile.TileGroup, enumMapEditBrushType, data, false);
                // The Natural fallback is used only for a blank group name; otherwise the sound
                // config decides per group.
                x.LoadSoundTypeAsync(tile.TileGroup, LORVIRA.PlaceSoundType.Natural);
                ListBrushs.Add(x);
            }

            // Additions are hidden only through their property entry. Their item uses the addition
            // ID as its group and takes the addition's own brush type and sound type, and it is
            // flagged as an addition.
            foreach (var a in ltiles)
            {
                bool isHide = false;
                
                if (tileDict.TryGetValue(a.AdditionGroup, out var data))
                {
                    isHide = data.IsHidden;
                }
                
                if (isHide) continue;
                
                var item = GameObject.Instantiate(_view.PrefabItem, _view.Container.transform);
                item.SetActive(true);

                var x = item.GetComponent<UI_MapEditBrushItem>();

                x.InitItem(a.AdditionGameObject, a.AdditionID, a.AdditionType, data, true);
                x.LoadSoundTypeAsync(null, a.PlaceSoundType);
                ListBrushs.Add(x);
            }
        }

        //切换active状态
        public void ToggleBrushActive(EnumMapEditBrushType BrushType)
        {
            // Shows brushes by type alone, ignoring the filter rows until the next UpdateFilter,
            // which combines both. A brush stays visible when its type shares any flag bit with
            // the mask.
            _activeBrushType = BrushType;
            foreach (var brush in ListBrushs)
            {
                brush.gameObject.SetActive((BrushType & brush.ItemBrushType) > 0);
            }
        }

        /// <summary>
        /// Multi-select path. It adds or removes one group ID and turns the reset toggle on exactly
        /// when the set becomes empty; the guard makes the reset toggle's own listener return
        /// early.
        /// </summary>
        public void ToggleBrushFilter(HashSet<string> targetFilter, string filter, bool active, UI_MapEditBrushFilterItem filterReset)
        {
            if(targetFilter == null) return;

            if (_blockFilterUpdate)
                return;
                
            _blockFilterUpdate = true;

            if (active)
            {
                targetFilter.Add(filter);
            }
            else
            {
                targetFilter.Remove(filter);
            }

            if (filterReset != null)
            {
                filterReset.TogFilter.isOn = targetFilter.Count == 0;
            }

            UpdateFilter();

            _blockFilterUpdate = false;
        }
        
        /// <summary>
        /// Single-select path. After it runs, the set holds only this group.
        /// </summary>
        public void ToggleBrushFilter_SingleSelect(HashSet<string> targetFilter, string filter, UI_MapEditBrushFilterItem thisFilter)
        {
            if(targetFilter == null) return;

            if (_blockFilterUpdate)
                return;
                
            _blockFilterUpdate = true;

            targetFilter.Clear();
            
            targetFilter.Add(filter);
            

            UpdateFilter();

            _blockFilterUpdate = false;
        }

        /// <summary>
        /// Clears a row's selection and refreshes visibility. It does not touch the guard; the
        /// reset listeners set the guard around this call.
        /// </summary>
        public void ResetBrushFilter(HashSet<string> targetFilter)
        {
            if(targetFilter == null) return;
            
            targetFilter.Clear();
            
            UpdateFilter();
        }

        /// <summary>
        /// A brush is visible only if every row with a selection shares at least one group with its
        /// property's list for that row, and its type matches the last mask. Example: with
        /// HashFilter1 {Rock} and HashFilter2 empty, a brush whose ListFilter1 is [Rock, Sand] is
        /// shown if its type matches. A brush with no property is hidden while either row has a
        /// selection.
        /// </summary>
        public void UpdateFilter()
        {
            foreach (var item in ListBrushs)
            {
                bool filter1Contains = true;
                bool filter2Contains = true;

                if (HashFilter1 != null && HashFilter1.Count > 0)
                {
                    var x = item.BrushProperty?.ListFilter1;
                    if (x != null)
                    {
                        filter1Contains = HashFilter1.Overlaps(x);
                    }
                    else
                    {
                        filter1Contains = false;
                    }
                }
                
                if (HashFilter2 != null && HashFilter2.Count > 0)
                {
                    var x = item.BrushProperty?.ListFilter2;
                    if (x != null)
                    {
                        filter2Contains = HashFilter2.Overlaps(x);
                    }
                    else
                    {
                        filter2Contains = false;
                    }
                }

                // Before any ToggleBrushActive call, every type passes.
                bool typeShown = _activeBrushType == null || (_activeBrushType.Value & item.ItemBrushType) > 0;

                item.gameObject.SetActive(filter1Contains && filter2Contains && typeShown);
            }
        }
        
    }
}
