/*
 * Base panel for editing one AI unit set (MapEditAIUnitSetSaveData): its name, icon colour, icon
 * sprite and list of switchers. InitSaveData binds a set, fills the inputs without firing their
 * callbacks, rebuilds one item per switcher and resets the switcher editor. Selecting an item
 * opens PanelSwitcher for that switcher's data, and ActionCloseCurrentPanel holds how to deselect
 * it, so opening another switcher or deleting one first closes the current one. Every edit ends in
 * OnUpdateAI, which refreshes the set's list entry and forwards the update to the controller.
 * Subclasses override ThisUnitType and IsAbilityTab to switch the switcher editor into ability
 * mode and to pick the icon list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Mivador.UI;

namespace Mivador.UI {
    public class UI_MapEditAIManagement_PanelBase : MonoBehaviour {
        public MapEditPreferences Preferences;
        public MapEditAIInitializer Initializer {
            get {
                if(_Controller) {
                    return _Controller.Initializer;
                }
                return MapEditAIInitializer.current;
            }
        }
        public TestTiledMapEdit MapEditor {
            get {
                if(_Controller) {
                    return _Controller.MapEditor;
                }
                return TestTiledMapEdit.current;
            }
        }
        /// <summary>
        /// Only the Ability value matters here: it passes true as the ability flag to every
        /// switcher item and to PanelSwitcher.
        /// </summary>
        protected virtual MapEditAIUnit.EnumUnitType ThisUnitType => MapEditAIUnit.EnumUnitType.Navigation;
        /// <summary>
        /// Chooses between the ability icon list and the general icon list when the sprite picker
        /// is set up.
        /// </summary>
        protected virtual bool IsAbilityTab => false;
        /// <summary>
        /// Set while a switcher is open in PanelSwitcher; invoking it untoggles the selected item
        /// and clears itself.
        /// </summary>
        protected Action ActionCloseCurrentPanel; 
        protected UI_MapEditAIManagement_AISwitcherItem SelectedSwitcher;
        public GameObject PrefabSwitcherItem;
        public Transform SwitcherUnitContainer;
        public List<UI_MapEditAIManagement_AISwitcherItem> ListSwitchers = new List<UI_MapEditAIManagement_AISwitcherItem>();
        public GameObject GOSwitcherPlaceHolder;
        public UI_LayoutSizeFitter FitterSwitcherUnit;
        public UI_MapEditAIManagement_PanelSwitcher PanelSwitcher;
        public UI_MapEditAIManagementController _Controller;
        protected MapEditAIUnitSetSaveData SetData;
        public InputField InputUnitName;
        public GameObject GOInputCheckWarning;
        public UI_MapEditColorPicker IconColorPicker;
        public UI_MapEditIconPicker IconSpritePicker;
        /// <summary>
        /// Awake and InitSaveData both call Init; this flag makes the setup run once, whichever
        /// comes first.
        /// </summary>
        private bool _init;
        protected void Awake() {
            Init();
        }
        protected void Init() {
            if(_init) {
                return;
            }
            if(Preferences == null) {
                Preferences = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;
            }
            if(IconColorPicker != null) {
                IconColorPicker.Init(Preferences != null? Preferences.ListAIIconColors : null);
                // Picker callbacks store the chosen index into SetData through the change
                // handlers, which do nothing while no set is bound.
                IconColorPicker.ActionOnSelectColor = (c, ci)=>{
                    OnChangeUnitColor(ci);
                };
            }
            if(IconSpritePicker != null) {
                if(IsAbilityTab) {
                    IconSpritePicker.Init(Preferences != null? Preferences.ListAIIconSprites_Ability : null);
                }else {
                    IconSpritePicker.Init(Preferences != null? Preferences.ListAIIconSprites : null);
                }
                IconSpritePicker.ActionOnSelectIcon = (c, ci)=>{
                    OnChangeUnitIcon(ci);
                };
            }
            _init = true;
        }
        /// <summary>
        /// Needs SetData to be set; InitSaveData only calls this after its null check. With no
        /// prefab the old items are kept, and with no Initializer the list is cleared but not
        /// rebuilt.
        /// </summary>
        public void InitSwitcherPanel() {
            if(PrefabSwitcherItem == null) {
                return;
            }
            foreach(UI_MapEditAIManagement_AISwitcherItem item in ListSwitchers) {
                Destroy(item.gameObject);
            }
            ListSwitchers.Clear();
            if(Initializer == null) {
                return;
            }
            foreach(var data in SetData.ListSwitchers) {
                UIAddSwitcherItem(data);
            }
            if(GOSwitcherPlaceHolder != null) {
                // The placeholder shows only when the set has no switchers.
                GOSwitcherPlaceHolder.SetActive(SetData.ListSwitchers.Count == 0);
            }
            if(FitterSwitcherUnit != null) {
                FitterSwitcherUnit.UpdateSize();
            }
        }
        /// <summary>
        /// Returns null for null data or a missing prefab; it only builds the UI item, and callers
        /// must add the data to SetData themselves.
        /// </summary>
        public UI_MapEditAIManagement_AISwitcherItem UIAddSwitcherItem(MapEditAISwitcherSaveData data) {
            if(data == null) {
                return null;
            }
            UI_MapEditAIManagement_AISwitcherItem ret = null;
            Transform parent = transform;
            if(SwitcherUnitContainer != null) {
                parent = SwitcherUnitContainer;
            }
            if(PrefabSwitcherItem != null) {
                GameObject go = Instantiate(PrefabSwitcherItem, parent);
                ret = go.GetComponent<UI_MapEditAIManagement_AISwitcherItem>();
                ret.Controller = _Controller;
                var unit = Initializer.GetUnitByID(data.UnitID);
                ret.Init(unit as MapEditAISwitcherUnit, data, ThisUnitType == MapEditAIUnit.EnumUnitType.Ability);
                // Toggling on opens the editor for this data with a callback that untoggles the
                // item when the tab closes; toggling off resets the editor with no data.
                ret.ActionOnItemSelected = (isOn)=>{
                    if(isOn) {
                        OnSelectSiwtcher(ret, data, ()=>{
                            ret.OnSetToggle(false, false);
                        });
                    }else {
                        OnSelectSiwtcher(ret, null, null);
                    }
                };
                ret.ActionOnItemDeleted = ()=>{
                    OnDeleteSwitcher(ret, data);
                };

                go.SetActive(true);
                ListSwitchers.Add(ret);

                if(FitterSwitcherUnit != null) {
                    FitterSwitcherUnit.UpdateSize();
                }
            }
            return ret;
        }
        /// <summary>
        /// Closes any open switcher before wiring the new callbacks, so only one item stays
        /// selected. With a null item and null data, as in InitSaveData, the editor is initialised
        /// empty.
        /// </summary>
        public void OnSelectSiwtcher(UI_MapEditAIManagement_AISwitcherItem item, MapEditAISwitcherSaveData data, System.Action actionOnTabClose) {
            if(PanelSwitcher != null) {
                ActionCloseCurrentPanel?.Invoke();
                ActionCloseCurrentPanel = null;
                PanelSwitcher._Controller = _Controller;
                // Clears ActionCloseCurrentPanel after closing, so a later selection does not
                // untoggle an item that is already off.
                PanelSwitcher.ActionOnTabClose = ()=>{
                    actionOnTabClose?.Invoke();
                    ActionCloseCurrentPanel = null;
                };
                // Looks up the unit again on each update, so the item shows the data's current
                // UnitID.
                PanelSwitcher.ActionOnUpdateAI = ()=>{
                    if(item != null) {
                        var unit = Initializer.GetUnitByID(data.UnitID);
                        item.Init(unit as MapEditAISwitcherUnit, data, ThisUnitType == MapEditAIUnit.EnumUnitType.Ability);
                    }
                };
                PanelSwitcher.Init(data, ThisUnitType == MapEditAIUnit.EnumUnitType.Ability);
                SelectedSwitcher = item;
                // Stored for the next selection or deletion, which calls it to untoggle this item
                // before switching.
                ActionCloseCurrentPanel = ()=>{
                    ActionCloseCurrentPanel = null;
                    if(SelectedSwitcher != null) {
                        SelectedSwitcher.OnSetToggle(false, true);
                    }
                    SelectedSwitcher = null;
                };
            }else if(PanelSwitcher != null) {
                // Guarded so that an unassigned PanelSwitcher is left untouched.
                PanelSwitcher.Init(null, ThisUnitType == MapEditAIUnit.EnumUnitType.Ability);
            }
        }
        /// <summary>
        /// Closes the open editor before removing anything; the set is saved only when the data was
        /// actually in its list.
        /// </summary>
        public void OnDeleteSwitcher(UI_MapEditAIManagement_AISwitcherItem item, MapEditAISwitcherSaveData data) {
            ActionCloseCurrentPanel?.Invoke();
            ActionCloseCurrentPanel = null;
            if(PanelSwitcher != null) {
                PanelSwitcher.Init(null, ThisUnitType == MapEditAIUnit.EnumUnitType.Ability);
            }
            if(item != null) {
                ListSwitchers.Remove(item);
                Destroy(item.gameObject);

                if(FitterSwitcherUnit != null) {
                    FitterSwitcherUnit.UpdateSize();
                }
            }
            if(SetData != null) {
                if(SetData.ListSwitchers.Remove(data)) {
                    if(GOSwitcherPlaceHolder != null) {
                        GOSwitcherPlaceHolder.SetActive(SetData.ListSwitchers.Count == 0);
                    }
                    OnUpdateAI();
                }
            }
        }
        /// <summary>
        /// Creates a switcher with the initializer's default switcher unit, adds it to the set and
        /// the UI, saves, and then toggles the new item on.
        /// </summary>
        public void OnAddSwitcher() {
            if(SetData != null) {
                MapEditAISwitcherSaveData d = new MapEditAISwitcherSaveData();
                d.UnitID = Initializer.GetDefaultUnitID(MapEditAIUnit.EnumUnitType.Switcher);
                SetData.ListSwitchers.Add(d);
                var ui = UIAddSwitcherItem(d);
                if(GOSwitcherPlaceHolder != null) {
                    GOSwitcherPlaceHolder.gameObject.SetActive(false);
                }
                OnUpdateAI();
                if(ui != null) {
                    ui.OnSetToggle(true, true);
                }
            }
        }
        
        /// <summary>
        /// Re-inits the set's own list item from SetData before forwarding, so its label and icon
        /// follow each edit.
        /// </summary>
        public virtual void OnUpdateAI() {
            if(SetData != null && SetData.UIItem != null) {
                SetData.UIItem.Init(SetData);
            }
            if(_Controller != null) {
                _Controller.OnUpdateAI();
            }
        }
        /// <summary>
        /// Runs Init first so the pickers are ready before SelectItem; with null data the UI keeps
        /// its old content, but SetData is null, so the change handlers do nothing.
        /// </summary>
        public virtual void InitSaveData(MapEditAIUnitSetSaveData data) {
            Init();
            SetData = data;
            if(data == null) {
                return;
            }
            if(InputUnitName != null) {
                InputUnitName.SetTextWithoutNotify(SetData.AISetName);
            }
            if(IconColorPicker != null) {
                IconColorPicker.SelectItem(SetData.ColorID, false);
            }
            if(IconSpritePicker != null) {
                IconSpritePicker.SelectItem(SetData.IconID, false);
            }
            InitSwitcherPanel();
            // Leaves no switcher selected, and the editor starts empty for the new set.
            OnSelectSiwtcher(null, null, null);
            
        }
       
        /// <summary>
        /// When WordFilter.CheckStr returns true, the warning is shown and the field reverts to the
        /// stored name; otherwise the warning is hidden and the new name is saved.
        /// </summary>
        public void OnChangeUnitName(string name) {
            if(SetData == null) {
                return;
            }
            if(WordFilter.CheckStr(name, false)) {
                if(GOInputCheckWarning != null) {
                    GOInputCheckWarning.gameObject.SetActive(true);
                }
                if(InputUnitName != null) {
                    InputUnitName.SetTextWithoutNotify(SetData.AISetName);
                    return;
                }
            }
            if(GOInputCheckWarning != null) {
                GOInputCheckWarning.gameObject.SetActive(false);
            }
            SetData.AISetName = name;
            OnUpdateAI();
        }
        /// <summary>
        /// Stores the picked sprite index as IconID and saves.
        /// </summary>
        public void OnChangeUnitIcon(int idx) {
            if(SetData == null) {
                return;
            }
            SetData.IconID = idx;
            OnUpdateAI();
        }

        /// <summary>
        /// Stores the picked colour index as ColorID and saves.
        /// </summary>
        public void OnChangeUnitColor(int idx) {
            if(SetData == null) {
                return;
            }
            SetData.ColorID = idx;
            OnUpdateAI();
        }
    }
}
