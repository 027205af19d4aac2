/*
 * Edits one ability-type AI unit held in a MapEditAIUnitSaveData and builds a selectable list of
 * the initializer's ability units. Init loads or creates the unit's single ABILITY parameter,
 * parses it into an AbilitySaveData (_ASD), fills defaults, wires the ability item and selector,
 * then refreshes the cooldown, range and count inputs. The input handlers edit _ASD, rewrite their
 * input's text from the stored value, and, when AutoSave is on, call OnUpdateAI. OnUpdateAI
 * serializes _ASD back into the parameter and notifies PanelAbility and ActionOnUpdateAI.
 * Init(null), reached directly or through the registered escape action, hides the panel and fires
 * ActionOnTabClose.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI; 
using System;
using Mivador.Unit;
using UnityEngine.Events;
using Mivador.UI;

namespace Mivador.UI {
    public class UI_MapEditAIManagement_PanelAbilityUnit : MonoBehaviour {
        /// <summary>
        /// When true, every input change is written to the parameter at once; when false, edits
        /// stay in _ASD until OnUpdateAI runs, for example through OnConfirmChange.
        /// </summary>
        public bool AutoSave = true;
        public UI_ConfigTabToggle TabToggle;
        public GameObject PrefabAIUnit;
        public ScrollRect AIUnitContainer;
        /// <summary>
        /// Keyed by each item's UnitID, so a later item with the same ID replaces the earlier
        /// entry; rebuilt whole by InitUnitList.
        /// </summary>
        public Dictionary<string, UI_MapEditAIManagement_AIUnitItem> DictAIUnits = new Dictionary<string, UI_MapEditAIManagement_AIUnitItem>();
        [System.Serializable]
        public class AIParamItem{
            public EnumParamType ParamType;
            public GameObject PrefabItem;
        }
        public List<AIParamItem> ListParamPrefabItem;
        public ScrollRect ParamItemContainer;
        public UI_MapEditAIManagement_PanelAbility PanelAbility;
        public MapEditAIUnitSaveData Data;
        public MapEditAIInitializer Initializer {
            get {
                if(PanelAbility != null) {
                    return PanelAbility.Initializer;
                }
                return MapEditAIInitializer.current;
            }
        }
        public TestTiledMapEdit MapEditor {
            get {
                if(PanelAbility != null) {
                    return PanelAbility.MapEditor;
                }
                return TestTiledMapEdit.current;
            }
        }
        /// <summary>
        /// Without PanelAbility this is a fresh empty list, so Init cannot seed from an available
        /// ability and falls back to an empty AbilitySaveData.
        /// </summary>
        public List<string> ListCurrentAvailableAbilities {
            get {
                if(PanelAbility != null) {
                    return PanelAbility.ListCurrentAvailableAbilities;
                }
                return new List<string>();
            }
        }
        protected void Start() {
            InitUnitList();
        }
        /// <summary>
        /// Destroys the previous items first, so calling this again does not duplicate rows; new
        /// rows go into the scroll view's content, or under this object when no scroll view is set.
        /// </summary>
        private void InitUnitList() {
            foreach(UI_MapEditAIManagement_AIUnitItem item in DictAIUnits.Values) {
                Destroy(item.gameObject);
            }
            DictAIUnits.Clear();

            var plist = Initializer.GetUnitList(MapEditAIUnit.EnumUnitType.Ability);
            Transform parent = transform;
            if(AIUnitContainer != null) {
                parent = AIUnitContainer.content;
            }
            foreach(var data in plist) {
                GameObject go = Instantiate(PrefabAIUnit, parent);
                UI_MapEditAIManagement_AIUnitItem item = go.GetComponent<UI_MapEditAIManagement_AIUnitItem>();
                item.Init(data);

                go.SetActive(true);
                item.ActionOnSelectUnit = OnSelectUnit;
                DictAIUnits[item.UnitID] = item;
            }
        }
        /// <summary>
        /// Only a toggle turning on acts, and reselecting the current ID is ignored so Init does
        /// not rerun; otherwise the ID is changed on the same Data and Init re-reads its existing
        /// ability parameter.
        /// </summary>
        public void OnSelectUnit(string unitID, bool isOn) {
            if(Data == null) {
                return;
            }
            if(isOn) {
                if(Data.UnitID == unitID) {
                    return;
                }else {
                    Data.UnitID = unitID;
                    Init(Data);
                } 
            }
        }
        /// <summary>
        /// Clears the previous item state and ParamASD before Data is replaced, so nothing from the
        /// old unit is saved into the new one.
        /// </summary>
        public void Init(MapEditAIUnitSaveData data) {
            if(AbilityItem != null) {
                AbilityItem.Ability = null;
            }
            ParamASD = null;
            Data = data;
            // While the selector is open, the ability item's button handler runs before the new
            // data is wired in.
            if(_isSelecting) {
                AbilityItem.OnBtnClick(0);
            }
            gameObject.SetActive(Data != null);
            if(TabToggle != null) {
                TabToggle._ToggleVisualize(Data != null);
            }
            // The null path returns before the refresh calls at the end, which read _ASD and would
            // fail without it.
            if(Data == null) {
                MapEditEscapeController.current.UnregisterAction("ABILITY_SELECT", false);
                ActionOnTabClose?.Invoke();
                return;
            }else {
                // Registered under "ABILITY_SELECT", so the escape controller can close this
                // editor by calling Init(null); the null branch above removes it again.
                MapEditEscapeController.current.RegisterAction(()=>{
                    Init(null);
                }, "ABILITY_SELECT");
            }
            if(Data != null) {
                // The ability data lives in Data.ListParams as the parameter named
                // NAME_ABILITY_DATA; only the first match is used.
                ParamASD = Data.ListParams.Find(i=>i.ParamName == MapEditAIAbilityUnit.NAME_ABILITY_DATA);
                _ASD = null;
                if(ParamASD != null) {
                    bool tmpBool;
                    // The success flag is ignored; a value that does not parse to AbilitySaveData
                    // leaves _ASD null, and the block further down handles that case.
                    var obj = LogicUnitUtilities.ValueFromStr(ParamASD.ParamValue, ParamASD.ParamType, out tmpBool);
                    _ASD = obj as AbilitySaveData;
                }else {
                    // When there is no parameter, one is created and seeded from the first
                    // available ability, with cooldown 40 and range (0, 30), then added to the
                    // list and saved at once.
                    ParamASD = new ParamUnitSaveData(EnumParamType.ABILITY, MapEditAIAbilityUnit.NAME_ABILITY_DATA);
                    if(ListCurrentAvailableAbilities.Count > 0) {
                        var ability = CurrentBaseT<AbilityMgr>.current.AbilityByName(ListCurrentAvailableAbilities[0]);
                        if(ability != null) {
                            _ASD = ability.GetSaveData();
                            bool tmpBool;
                            _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_CD] = LogicUnitUtilities.ValueToStr(40, EnumParamType.INT, out tmpBool) + "";
                            _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_RANGE] = LogicUnitUtilities.ValueToStr((Vector2.zero + Vector2.up * 30f), EnumParamType.RANGE, out tmpBool) + "";
                            
                            ParamASD.ParamValue = LogicUnitUtilities.ValueToStr(_ASD, EnumParamType.ABILITY, out tmpBool);
                        }
                    }
                    Data.ListParams.Add(ParamASD);
                    OnUpdateAI();
                }
                // This runs when the parameter existed but gave no AbilitySaveData, or when no
                // ability could seed it. It uses the first available ability's own cooldown
                // rounded, for example DataCD 12.6 becomes "13". If there is no such ability, it
                // uses an empty AbilitySaveData with a blank name, so _ASD is never null past this
                // point.
                if(_ASD == null) {
                    bool tmpBool;
                    if(ListCurrentAvailableAbilities.Count > 0) {
                        var ability = CurrentBaseT<AbilityMgr>.current.AbilityByName(ListCurrentAvailableAbilities[0]);
                        if(ability != null) {
                            _ASD = ability.GetSaveData();
                            _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_CD] = LogicUnitUtilities.ValueToStr(Mathf.RoundToInt(ability.DataCD), EnumParamType.INT, out tmpBool) + "";
                            ParamASD.ParamValue = LogicUnitUtilities.ValueToStr(_ASD, EnumParamType.ABILITY, out tmpBool);
                        }
                    }
                    if(_ASD == null) {
                        _ASD = new AbilitySaveData();
                        _ASD.AbilityName = "";
                    }
                    // Forces the stored parameter to a single ABILITY value, so a parameter with
                    // another type or a list flag is rewritten to match.
                    ParamASD.ParamType = EnumParamType.ABILITY;
                    ParamASD.IsList = false;
                    ParamASD.ParamValue = LogicUnitUtilities.ValueToStr(_ASD, EnumParamType.ABILITY, out tmpBool);
                    OnUpdateAI();
                }
                
                // Without an AbilityItem this turns the button mode off for good, because the
                // field itself is overwritten.
                if(AbilityItem == null) {
                    UseSelectorButton = false;
                }
                if(UseSelectorButton) {
                    AbilityItem.Ability = _ASD.AbilityName;
                    // The count shown is 1 when the saved ability is in the available list,
                    // otherwise 0.
                    AbilityItem.UpdateCount(ListCurrentAvailableAbilities.Contains(_ASD.AbilityName)?1: 0);
                    // Each press flips _isSelecting. Opening loads the selector with the current
                    // _ASD and the available abilities. The return value is 1 while the selector
                    // is open and 0 once it is closed.
                    AbilityItem.FuncOnSelect = (i, j) => {
                        if(_isSelecting) {
                            _isSelecting = false;
                        }else {
                            if(AbilitySelector != null) {
                                AbilitySelector.Load(_ASD, ListCurrentAvailableAbilities);
                                AbilitySelector.ActionOnUpdateSelector = (asd)=>{
                                    if(AutoSave){
                                        OnUpdateAI();
                                    }
                                    AbilityItem.Ability = asd.AbilityName;
                                };
                            }
                            _isSelecting = true;
                        }
                        if(TabSelector != null) {
                            TabSelector._ToggleVisualize(_isSelecting);
                        }
                        return _isSelecting? 1 : 0;
                    };
                }else {
                    // Without the button mode, the selector is loaded straight away instead of on
                    // a click.
                    if(AbilitySelector != null) {
                        AbilitySelector.Load(_ASD, ListCurrentAvailableAbilities);
                        AbilitySelector.ActionOnUpdateSelector = (asd)=>{
                            if(AutoSave){
                                OnUpdateAI();
                            }
                            if(AbilityItem != null) {
                                AbilityItem.Ability = asd.AbilityName;
                            }
                        };
                    }
                }
            }
            // These calls rely on _ASD being non-null, which the branches above guarantee whenever
            // Data is set.
            UpdateAbilityCD();
            UpdateAbilityRange();
            UpdateAbilityCount();
            if(TabToggle != null) {
                TabToggle._ToggleVisualize(Data != null);
            }
        }
        /// <summary>
        /// Reserializes the whole _ASD into ParamASD, so all pending input edits are stored
        /// together, then passes the update to the parent panel and listeners.
        /// </summary>
        public void OnUpdateAI() {
            if(ParamASD != null) {
                bool tmpBool;
                ParamASD.ParamValue = LogicUnitUtilities.ValueToStr(_ASD, EnumParamType.ABILITY, out tmpBool);
            }
            if(PanelAbility != null) {
                PanelAbility.OnUpdateAI();
            }
            ActionOnUpdateAI?.Invoke();
        }
        [Space(10)]
        public bool UseSelectorButton = true;
        public UI_ConfigTabToggle TabSelector;
        public UI_UnitManagement_AbilityItem AbilityItem;
        public UI_MapEditAIManagement_AbilitySelector AbilitySelector;
        public InputField InputAbilityCD, InputAbilityMaxCount;
        public InputField InputAbilityMinRange, InputAbilityMaxRange;
        /// <summary>
        /// Last finite count before infinity was switched on; it is restored when the toggle turns
        /// off and stays 0 if infinity was never turned on from a finite count.
        /// </summary>
        private int previousCount;
        private AbilitySaveData _ASD;
        private ParamUnitSaveData ParamASD;
        private bool _isSelecting;
        /// <summary>
        /// A Count of -1 means unlimited and shows "-". The _isToggleInf flag is raised around the
        /// toggle change so the callback it fires does not rerun OnToggleInfinityCount and
        /// overwrite Count.
        /// </summary>
        private void UpdateAbilityCount() {
            if(InputAbilityMaxCount != null) {
                if(_ASD.Count > -1) {
                    InputAbilityMaxCount.SetTextWithoutNotify(_ASD.Count + "");
                    _isToggleInf = true;
                    if(TogInfinityCount != null) {
                        TogInfinityCount.isOn = false;
                    }
                    _isToggleInf = false;
                }else {
                    InputAbilityMaxCount.SetTextWithoutNotify("-");
                    _isToggleInf = true;
                    if(TogInfinityCount != null) {
                        TogInfinityCount.isOn = true;
                    }
                    _isToggleInf = false;
                }
            }
        }
        /// <summary>
        /// Without a stored property the range shows as min 0, max 30; x goes to the min field and
        /// y to the max field.
        /// </summary>
        private void UpdateAbilityRange() {
            Vector2 range = Vector2.zero + Vector2.up * 30f;
            if(_ASD.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_RANGE, out var str)) {
                bool tmpBool;
                range = (Vector2)LogicUnitUtilities.ValueFromStr(str, EnumParamType.RANGE, out tmpBool);
            }
            if(InputAbilityMinRange != null) {
                InputAbilityMinRange.SetTextWithoutNotify(range.x + "");
            }
            if(InputAbilityMaxRange != null) {
                InputAbilityMaxRange.SetTextWithoutNotify(range.y + "");
            }
        }
        /// <summary>
        /// With no stored cooldown property the field shows 35.
        /// </summary>
        private void UpdateAbilityCD() {
            if(InputAbilityCD != null) {
                int cd = 35;
                if(_ASD.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_CD, out var str)) {
                    bool tmpBool;
                    cd = (int)LogicUnitUtilities.ValueFromStr(str, EnumParamType.INT, out tmpBool);
                }
                InputAbilityCD.SetTextWithoutNotify(cd + "");
            }
        }
        /// <summary>
        /// Only non-negative integers are taken; "-", "abc" or "-3" leave Count unchanged, and the
        /// refresh then restores the field's text to the stored value.
        /// </summary>
        public void OnChangeAbilityCount(string count) {
            bool isValid = false;
            if(int.TryParse(count, out var newc)) {
                if(newc > -1) {
                    isValid = true;
                }
            }
            if(isValid) {
                _ASD.Count = newc;
            }
            UpdateAbilityCount();
            if(AutoSave) {
                OnUpdateAI();
            }
        }
        
        public Toggle TogInfinityCount;
        private bool _isToggleInf;
        /// <summary>
        /// Turning on stores the current finite count and sets -1; turning off restores
        /// previousCount. The flag stops the refresh inside from re-entering this method.
        /// </summary>
        public void OnToggleInfinityCount(bool isOn) {
            if(_isToggleInf)
                return;
            _isToggleInf = true;
            if(isOn) {
                if(_ASD.Count > -1){
                    previousCount = _ASD.Count;
                }
                _ASD.Count = -1;
            }else {
                _ASD.Count = previousCount;
            }
            UpdateAbilityCount();
            if(AutoSave) {
                OnUpdateAI();
            }
            _isToggleInf = false;
        }
        
        /// <summary>
        /// A non-negative integer is stored as the cooldown property; anything else is discarded
        /// and the field is reset to the stored value.
        /// </summary>
        public void OnChangeAbilityCD(string cd) {
            bool isValid = false;
            if(int.TryParse(cd, out var newcd)) {
                if(newcd > -1) {
                    isValid = true;
                }
            }
            if(isValid) {
                bool tmpBool;
                _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_CD] = LogicUnitUtilities.ValueToStr(newcd, EnumParamType.INT, out tmpBool);
            }
            UpdateAbilityCD();
            if(AutoSave) {
                OnUpdateAI();
            }
        }
        /// <summary>
        /// Reads the stored range (or the (0, 30) fallback), replaces only x and writes it back;
        /// for example (0, 30) with input "5" becomes (5, 30).
        /// </summary>
        public void OnChangeAbilityMinRange(string val) {
            bool isValid = false;
            if(int.TryParse(val, out var newval)) {
                if(newval > -1) {
                    isValid = true;
                }
            }
            if(isValid) {
                Vector2 range = Vector2.zero + Vector2.up * 30f;
                if(_ASD.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_RANGE, out var str)) {
                    bool tmpBool;
                    range = (Vector2)LogicUnitUtilities.ValueFromStr(str, EnumParamType.RANGE, out tmpBool);
                }
                range.x = newval;
                bool tmpBool2;
                _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_RANGE] = LogicUnitUtilities.ValueToStr(range, EnumParamType.RANGE, out tmpBool2);
            }
            UpdateAbilityRange();
            if(AutoSave) {
                OnUpdateAI();
            }
        }
        /// <summary>
        /// Same as the min handler but replaces y; for example (5, 30) with input "50" becomes (5,
        /// 50).
        /// </summary>
        public void OnChangeAbilityMaxRange(string val) {
            bool isValid = false;
            if(int.TryParse(val, out var newval)) {
                if(newval > -1) {
                    isValid = true;
                }
            }
            if(isValid) {
                Vector2 range = Vector2.zero + Vector2.up * 30f;
                if(_ASD.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_RANGE, out var str)) {
                    bool tmpBool;
                    range = (Vector2)LogicUnitUtilities.ValueFromStr(str, EnumParamType.RANGE, out tmpBool);
                }
                range.y = newval;
                bool tmpBool2;
                _ASD.DictProperties.Dict[MapEditAIAbilityUnit.PROP_ABILITY_RANGE] = LogicUnitUtilities.ValueToStr(range, EnumParamType.RANGE, out tmpBool2);
            }
            UpdateAbilityRange();
            if(AutoSave) {
                OnUpdateAI();
            }
        }
        
        /// <summary>
        /// Saves even when AutoSave is off, then asks the owner to close the panel through
        /// ActionOnTabClose.
        /// </summary>
        public void OnConfirmChange() {
            OnUpdateAI();
            OnClosePanel();
        }

        public void OnClosePanel() {
            ActionOnTabClose?.Invoke();
        }

        /// <summary>
        /// Invoked at the end of every OnUpdateAI.
        /// </summary>
        public Action ActionOnUpdateAI;
        /// <summary>
        /// Invoked by Init(null) and by OnClosePanel; the owner decides how the tab closes.
        /// </summary>
        public Action ActionOnTabClose;
    }
}
