/*
 * Drives the map editor's custom AI panel, which switches between a navigation list and an ability
 * list of AI sets. The data comes either from a WFCTroopSpawnConfig's AIData or from a directly
 * assigned _Data. LoadAI rebuilds both unit selectors from that data and rewires their select and
 * delete callbacks. It also registers an escape action that clears the data, then refreshes the
 * panels, a frame later when the object is active. Adding or deleting a set changes the data
 * lists, pushes the change through OnUpdateAI, and reloads with keepPanel true. IsAbility holds
 * the current mode and decides which list add, delete and reload work on.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagementController : MonoBehaviour
    {
        public TestTiledMapEdit MapEditor;
        public UI_ConfigTabToggle TabToggle;
        [SerializeField]
        MapEditAIInitializer _Initializer;
        /// <summary>
        /// Resolved on first access from MapEditAIInitializer.current when the inspector left it
        /// empty. The result is cached afterwards.
        /// </summary>
        public MapEditAIInitializer Initializer
        {
            get
            {
                if (_Initializer == null)
                {
                    _Initializer = MapEditAIInitializer.current;
                }
                return _Initializer;
            }
        }
        
        public Toggle TogAbility;
        public UI_MapEditAIManagement_PanelAbility PanelAbility;
        
        public Toggle TogNavigation;
        public UI_MapEditAIManagement_PanelNavigation PanelNavigation;
        public UI_MapEditAIManagement_WaypointSelector WaypointSelector;

        // where does AI data come from
        // 1. from wfc config -> custom ai set is saved in the wfc config.
        public WFCTroopSpawnConfig Config;
        public System.Action ActionOnUpdateConfig;
        
        //2. map edit
        public MapEditTroopAISaveData _Data;

        public UI_MapEditAIManagement_UnitSelector SelectorNaviUnit;
        public UI_MapEditAIManagement_UnitSelector SelectorAbilityUnit;
        /// <summary>
        /// Returns _Data when set. Only when _Data is null and a Config exists is it filled from
        /// Config.AIData, so setting _Data to null is how callers force a re-read. With neither set
        /// it returns null, and most methods then return early.
        /// </summary>
        public MapEditTroopAISaveData Data
        {
            get 
            {
                if (_Data == null && Config != null)
                {
                    _Data = Config.AIData;
                }
                return _Data;
            }
        }

        /// <summary>
        /// True while mode 1 (ability) is shown. SetEditMode writes it, and LoadAI, OnAddAIItem and
        /// OnDeleteAIItem read it to pick a list.
        /// </summary>
        public bool IsAbility;

        public System.Action ActionOnClosePanel;
        void Awake()
        {
            if (MapEditor == null)
            {
                // OnUpdateAI calls MapEditor without a null check, so this fallback matters when
                // no config is used.
                MapEditor = TestTiledMapEdit.current;
            }
        }

        public void OnSelectNaviMode(bool isOn)
        {
            // Only the toggle turning on changes mode, so the partner toggle switching off in the
            // same group does nothing.
            if (isOn)
            {
                SetEditMode(0);
            }
        }
        
        public void OnSelectAbilityMode(bool isOn)
        {
            if (isOn)
            {
                SetEditMode(1);
            }
        }

        /// <summary>
        /// Mode 0 is navigation and mode 1 is ability. Any other value hides and clears every panel
        /// and selector and leaves IsAbility false.
        /// </summary>
        public void SetEditMode(int mode)
        {
            if (Data == null)
            {
                return;
            }
            
            if (PanelNavigation != null)
            {
                PanelNavigation.gameObject.SetActive(mode == 0);
                if (mode == 0)
                {
                    // The navigation panel always opens on the first AI set, so ListAISets must
                    // hold at least one entry here.
                    PanelNavigation.InitSaveData(Data.ListAISets[0]);
                }
                else
                {
                    PanelNavigation.InitSaveData(null);
                }
            }

            if (SelectorNaviUnit != null)
            {
                SelectorNaviUnit.gameObject.SetActive(mode == 0);
                if (mode == 0)
                {
                    SelectorNaviUnit.SelectDefaultUnit();
                }
            }

            if (PanelAbility != null)
            {
                // The ability panel shows only when at least one ability set exists. Its content
                // comes later from selector selection through OnSelectAbilityItem.
                PanelAbility.gameObject.SetActive(mode == 1 && Data.ListAbilitySets.Count>0);
                
                if (mode != 1)
                {
                    PanelAbility.InitSaveData(null);
                }
            }

            if (SelectorAbilityUnit != null)
            {
                SelectorAbilityUnit.gameObject.SetActive(mode == 1);

                if (mode == 1)
                {
                    // When the selector reports no default unit to select, the ability panel is
                    // cleared so it holds no set.
                    if (!SelectorAbilityUnit.SelectDefaultUnit())
                    {
                        if (PanelAbility != null)
                        {
                            PanelAbility.InitSaveData(null);
                        }
                    }
                }
            }
            
            IsAbility = mode == 1;
        }
        
        public void LoadAI(WFCTroopSpawnConfig config, bool keepPanel = false)
        {
            // Passing null after a Config was set also drops _Data, so Data cannot keep serving
            // the old config's AIData. With no previous Config, a directly assigned _Data
            // survives.
            if (config == null && Config != null)
            {
                _Data = null;
            }
            Config = config;
            LoadAI(keepPanel);
        }

        public void LoadAI(bool keepPanel)
        {
            // When a Config is set, clears the cached data so Data is re-read from it.
            if (Config != null)
            {
                // With a Config present, the cache is always dropped so Data re-reads
                // Config.AIData for this load.
                _Data = null;
            }
            
            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(Data!=null);
            }
            
            if (Data != null)
            {
                // The escape action clears _Data and reloads with a null config. That makes Data
                // null and takes the closing branch below.
                MapEditEscapeController.current.RegisterAction(()=>
                {
                    _Data = null;
                    LoadAI(null, false);
                }, "CUSTOM_AI_EDIT");
            }
            else
            {
                MapEditEscapeController.current.UnregisterAction("CUSTOM_AI_EDIT");
            }
            
            if (Data == null)
            {
                // Closing path: notifies the owner, empties the waypoint selector and both panels,
                // and returns before any selector is rebuilt.
                ActionOnClosePanel?.Invoke();
                if (WaypointSelector != null)
                {
                    WaypointSelector.Init(null);
                }
                if (PanelNavigation != null)
                {
                    PanelNavigation.InitSaveData(null);
                }
                if (PanelAbility != null)
                {
                    PanelAbility.InitSaveData(null);
                }
                
                return;
            }
            
            // load navigation
            if (SelectorNaviUnit != null)
            {
                // The previous selection is restored only when keepPanel is true. Otherwise the
                // first item is used.
                var _prevIdx = SelectorNaviUnit.SelectedIdx;
                
                SelectorNaviUnit.IsAbilityList = false;
                SelectorNaviUnit.ActionOnItemSelected = null; // avoid double selection
                SelectorNaviUnit.Load(Data);                
                // Forwards only selection turning on, so deselecting the old item does not reload
                // a panel.
                SelectorNaviUnit.ActionOnItemSelected = (isOn,idx) =>
                {
                    if (isOn)
                    {
                        OnSelectNaviItem(idx);
                    }
                };
                SelectorNaviUnit.ActionOnItemDelete = OnDeleteAIItem;

                if (!keepPanel)
                {
                    _prevIdx = 0;
                }
                
                // Only the selector for the current mode restores its item; the other list is
                // rebuilt without a selection.
                if (!IsAbility)
                {
                    SelectorNaviUnit.SetItemActive(_prevIdx, true, !keepPanel);
                }
                
            }
            
            // load ability
            if (SelectorAbilityUnit != null)
            {
                var _prevIdx = SelectorAbilityUnit.SelectedIdx;
                
                SelectorAbilityUnit.IsAbilityList = true;
                SelectorAbilityUnit.ActionOnItemSelected = null; // avoid double selection
                SelectorAbilityUnit.Load(Data);
                SelectorAbilityUnit.ActionOnItemSelected = (isOn,idx) =>
                {
                    if (isOn)
                    {
                        OnSelectAbilityItem(idx);
                    }
                };
                SelectorAbilityUnit.ActionOnItemDelete = OnDeleteAIItem;

                if (!keepPanel)
                {
                    _prevIdx = 0;
                }
                
                if (IsAbility)
                {
                    SelectorAbilityUnit.SetItemActive(_prevIdx, true, !keepPanel);
                }
            }

            // StartCoroutine cannot run on an inactive GameObject, so an inactive controller
            // refreshes immediately instead of waiting a frame.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(RefreshEditor(keepPanel));
            }

            else
            {
                _RefreshEditor(keepPanel);
            }
        }

        IEnumerator RefreshEditor(bool keepPanel)
        {
            yield return null;
            _RefreshEditor(keepPanel);
        }
        
        void _RefreshEditor(bool keepPanel)
        {
            // With keepPanel true the panels keep their current content.
            if (!keepPanel )
            {
                if (TogNavigation != null)
                {
                    // Setting isOn false then true makes the Toggle raise its value-changed event
                    // even if it was already on.
                    TogNavigation.isOn = false;
                    TogNavigation.isOn = true;
                }

                else
                {
                    // Without a navigation toggle, both panels get this controller and are filled
                    // directly from the first set of each list.
                    if (PanelNavigation != null)
                    {
                        PanelNavigation._Controller = this;
                        PanelNavigation.InitSaveData(Data.ListAISets[0]);                
                    }
                    if (PanelAbility != null)
                    {
                        PanelAbility._Controller = this;
                        if (Data.ListAbilitySets.Count > 0)
                        {
                            PanelAbility.InitSaveData(Data.ListAbilitySets[0]);
                        }
                        else
                        {
                            PanelAbility.InitSaveData(null);
                        }
                        PanelAbility.gameObject.SetActive(Data.ListAbilitySets.Count > 0 && IsAbility);
                    }
                }
            }
        }
        
        /// <summary>
        /// A new set is named from the current count. With two ability sets already present it is
        /// "TestAbility 2". It gets one default unit when an Initializer is available, is stored
        /// and pushed, and then becomes selected after the reload.
        /// </summary>
        public void OnAddAIItem()
        {
            if (Data == null)
            {
                return;
            }
            if (IsAbility)
            {
                var _newData = new MapEditAIUnitSetSaveData();
                _newData.AISetName = "TestAbility ";
                _newData.AISetName += Data.ListAbilitySets.Count.ToString();
                _newData.IsAbility = true;
                if (Initializer != null)
                {
                    var _newSave = new MapEditAIUnitSaveData();
                    _newSave.UnitID = Initializer.GetDefaultUnitID(MapEditAIUnit.EnumUnitType.Ability);
                    _newData.ListAllAI.Add(_newSave);
                }
            
                Data.AddAbilitySet(_newData);
                OnUpdateAI();
                LoadAI(Config, true);
                if (SelectorAbilityUnit != null)
                {
                    SelectorAbilityUnit.SelectLastUnit();
                }
            }
            else
            {
                var _newData = new MapEditAIUnitSetSaveData();
                _newData.AISetName = "TestNavi ";
                _newData.AISetName += Data.ListAISets.Count.ToString();
                _newData.IsAbility = false;
                if (Initializer != null)
                {
                    var _newSave = new MapEditAIUnitSaveData();
                    _newSave.UnitID = Initializer.GetDefaultUnitID(MapEditAIUnit.EnumUnitType.Navigation);
                    _newData.ListAllAI.Add(_newSave);
                }
            
                Data.AddAISet(_newData);
                OnUpdateAI();
                LoadAI(Config, true);
                if (SelectorNaviUnit != null)
                {
                    SelectorNaviUnit.SelectLastUnit();
                }
            }
        }

        /// <summary>
        /// An index out of range leaves the lists unchanged, but the update and reload still run.
        /// </summary>
        public void OnDeleteAIItem(int idx)
        {
            if (Data == null)
            {
                return;
            }
            
            if (IsAbility)
            {
                if (idx >= 0 && idx < Data.ListAbilitySets.Count)
                {
                    Data.ListAbilitySets.RemoveAt(idx);
                }
                OnUpdateAI();
                LoadAI(Config, true);
                if (SelectorAbilityUnit != null)
                {
                    // Removing the last ability set leaves nothing to select, so the panel is
                    // cleared.
                    if (!SelectorAbilityUnit.SelectDefaultUnit())
                    {
                        if (PanelAbility != null)
                        {
                            PanelAbility.InitSaveData(null);
                        }
                    }
                }
            }
            else
            {
                if (idx >= 0 && idx < Data.ListAISets.Count)
                {
                    Data.ListAISets.RemoveAt(idx);
                }
                OnUpdateAI();
                LoadAI(Config, true);
                if (SelectorNaviUnit != null)
                {
                    SelectorNaviUnit.SelectDefaultUnit();
                }            
            }
        }

        /// <summary>
        /// itemIdx must be a valid ListAISets index. The set is linked to its selector row through
        /// UIItem before the panel shows it.
        /// </summary>
        public void OnSelectNaviItem(int itemIdx)
        {
            if (Data != null)
            {
                var _data = Data.ListAISets[itemIdx];
                _data.UIItem = SelectorNaviUnit.GetItemByIdx(itemIdx);
                if (PanelNavigation != null)
                {
                    PanelNavigation.InitSaveData(_data);
                }
            }
        }
        public void OnSelectAbilityItem(int itemIdx)
        {
            if (Data != null)
            {
                var _data = Data.ListAbilitySets[itemIdx];
                _data.UIItem = SelectorAbilityUnit.GetItemByIdx(itemIdx);
                if (PanelAbility != null)
                {
                    PanelAbility.InitSaveData(_data);
                    PanelAbility.gameObject.SetActive(true);
                }
            }
        }
        
        /// <summary>
        /// With a Config, saving is left to ActionOnUpdateConfig. Without one, the data is written
        /// back to the map editor directly.
        /// </summary>
        public void OnUpdateAI()
        {
            if (Config != null)
            {
                ActionOnUpdateConfig?.Invoke();
            }
            else
            {
                if (Data != null)
                {
                    MapEditor.UpdateCustomAIData(Data, Data, true);
                }
            }
        }

        /// <summary>
        /// Returns the index and set whose AISetID matches in the chosen list, or (-1, null) when
        /// there is no data or no match. Find returns the first match, so a duplicate ID resolves
        /// to the earliest set.
        /// </summary>
        public (int, MapEditAIUnitSetSaveData) GetAIByID(string id, bool isAbility)
        {
            if (Data == null)
            {
                return (-1, null);
            }
            MapEditAIUnitSetSaveData _findData = null;
            int _findIdx = -1;
            if (isAbility)
            {
                _findData = Data.ListAbilitySets.Find(i => i.AISetID == id);
                if (_findData != null)
                {
                    _findIdx = Data.ListAbilitySets.IndexOf(_findData);
                }
            }
            else
            {
                _findData = Data.ListAISets.Find(i => i.AISetID == id);
                if (_findData != null)
                {
                    _findIdx = Data.ListAISets.IndexOf(_findData);
                }
            }
            return (_findIdx, _findData);
        }
    }

}
