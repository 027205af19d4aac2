/*
 * Edits one switcher entry on a working copy. Init duplicates the given MapEditAISwitcherSaveData,
 * shows the panel and registers an escape action; OnClosePanel drops both the copy and the
 * original reference and hides the panel. Changes reach the original only through OnUpdateAI,
 * which loads the copy back into it and notifies the controller. With AutoSave on, every unit pick
 * and parameter change saves at once; otherwise only OnConfirmChange saves. The switch target is
 * chosen in a separate selector panel that OnSelectTarget opens, and UpdateSwitcherTarget shows
 * the result.
 */
using Mivador.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_PanelSwitcher : MonoBehaviour
    {
        [Space(10)]
        public UI_MapEditAIManagementController _Controller;
        public UI_ConfigTabToggle TabToggle;

        /// <summary>
        /// Without a controller, both properties fall back to the static current instances.
        /// </summary>
        public MapEditAIInitializer Initializer => (_Controller != null) ? _Controller.Initializer : MapEditAIInitializer.current;
        public TestTiledMapEdit MapEditor => (_Controller != null) ? _Controller.MapEditor : TestTiledMapEdit.current;
        #region Data  switcher data
        /// <summary>
        /// Data is the working copy the editors change, and OrgData is the caller's object, written
        /// only through LoadFrom in OnUpdateAI. Both are null while the panel is closed.
        /// </summary>
        [NonSerialized]
        public MapEditAISwitcherSaveData Data;
        [NonSerialized]
        private MapEditAISwitcherSaveData OrgData;
        #endregion

        #region UnitData switcher data
        public GameObject PrefabAIUnit;
        public UnityEngine.UI.ScrollRect AIUnitContainer;
        public bool AutoSave = true;
        public bool AutoSelectUnit = true;
        public Dictionary<String, UI_MapEditAIManagement_AIUnitItem> DictAIUnits = new Dictionary<string, UI_MapEditAIManagement_AIUnitItem>();
        public void InitUnitList()
        {
            //Destroy all childs
            foreach (var child in DictAIUnits.Values)
            {
                GameObject.Destroy(child.gameObject);
            }
            DictAIUnits.Clear();

            var listUnits = Initializer.GetUnitList(MapEditAIUnit.EnumUnitType.Switcher);
            var tagretParent = transform;
            if (AIUnitContainer != null)
            {
                // With a scroll view, items are placed under its content object so they scroll.
                tagretParent = AIUnitContainer.content;
            }
            foreach (var unit in listUnits)
            {
                var go = Instantiate<GameObject>(PrefabAIUnit, tagretParent);
                var item = go.GetComponent<UI_MapEditAIManagement_AIUnitItem>();
                item.Init(unit);
                go.SetActive(true);
                item.ActionOnSelectUnit = OnSelectUnit;

                // Items are keyed by UnitID, so a later unit with the same ID replaces the earlier
                // one in the dictionary.
                DictAIUnits[item.UnitID] = item;
            }
        }

        private void Start()
        {
            InitUnitList();
        }

        #endregion
        #region Unit - Switcher config reference few by driving
        [System.Serializable]
        public class AIParamItem
        {
            public EnumParamType ParamType;
            public GameObject PrefabItem;
        }
        public UnityEngine.UI.ScrollRect ParamItemContainer;
        public List<AIParamItem> ListParamPrefabItem;

        [HideInInspector]
        public List<UI_MapEditParamItemBase> ListParamItems;

        /// <summary>
        /// Rebuilds the editors for Data.UnitID. The matching button is highlighted and the old
        /// editors are removed even when GetUnitByID finds no unit, which leaves the list empty.
        /// </summary>
        public void InitConfigPanel()
        {
            if (Data == null) { return; }
            var unit = Initializer.GetUnitByID(Data.UnitID);

            if (DictAIUnits.TryGetValue(Data.UnitID, out var unitItem))
            {
                unitItem.SetUISelect(true, false);
            }


            foreach (var editItem in ListParamItems)
            {
                Destroy(editItem.gameObject);
            }
            ListParamItems.Clear();

            if (unit == null) { return; }

            var parentTarget = transform;
            if (ParamItemContainer != null)
            {
                parentTarget = ParamItemContainer.content;
            }
            foreach (var param in unit.ListUnitParam)
            {
                var prefabItem = ListParamPrefabItem.Find(i => i.ParamType == param.ParamType);
                if (prefabItem != null)
                {
                    var go = Instantiate(prefabItem.PrefabItem, parentTarget);
                    var item = go.GetComponent<UI_MapEditParamItemBase>();

                    // Missing saved values are added only to the working copy, so they reach
                    // OrgData on the next OnUpdateAI.
                    var pData = Data.ListParams.Find(i => i.ParamName == param.ParamName);
                    if (pData == null)
                    {
                        pData = new ParamUnitSaveData(param.ParamType, param.ParamName, param.IsList);
                        Data.ListParams.Add(pData);
                    }

                    item.MapEditor = MapEditor;
                    // With AutoSave off, edits stay in Data until OnConfirmChange.
                    item.ActionOnValueChanged = () =>
                    {
                        if (AutoSave)
                        {
                            OnUpdateAI();
                        }
                    };
                    // Unlike the navigation panel, this passes the unit itself to the editor.
                    item.Init(pData, unit);
                    go.SetActive(true);


                    ListParamItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Loads the working copy into the original, then tells the controller. ActionOnUpdateAI
        /// fires only when a controller is set. The target item is switched off at the end.
        /// </summary>
        public void OnUpdateAI()
        {
            if (OrgData != null)
            {
                OrgData.LoadFrom(Data);
            }
            if (_Controller != null)
            {
                _Controller.OnUpdateAI();
                ActionOnUpdateAI?.Invoke();
            }
            TargetAI.SetItemIsOn(false, true);
        }

        public string CurrentSwitcherID;
        /// <summary>
        /// Only turning a unit on counts, and picking the current unit again is ignored. The ID is
        /// written before the save, so the new unit reaches OrgData, and then the editors are
        /// rebuilt for it.
        /// </summary>
        public void OnSelectUnit(String unitID, bool isOn)
        {
            if (Data == null) { return; }
            if (isOn)
            {
                if (Data.UnitID == unitID) { return; }
                Data.UnitID = unitID;
                if (AutoSave)
                {
                    OnUpdateAI();
                }
                InitConfigPanel();
            }
        }
        #endregion
        public System.Action ActionOnUpdateAI;
        public System.Action ActionOnTabClose;

        public UnityEngine.UI.Text TxtSwitcherName;
        public UI_MapEditAIManagement_AIItem TargetAI;
        public UnityEngine.UI.Toggle TogEmptyAI;

        public UI_MapEditAIManagement_UnitSelector_SelectPanel UnitSelector;
        public UI_ConfigTabToggle TabSelector;

        public bool IsAbility;
        /// <summary>
        /// Null data closes the panel. Otherwise the panel edits a duplicate, and escape calls
        /// Init(null, ...), which closes it through the same path. The ability flag is passed to
        /// the selector so it lists ability sets instead of AI sets.
        /// </summary>
        public void Init(MapEditAISwitcherSaveData data, bool isAbility)
        {
            OrgData = data;
            Data = null;
            if (OrgData != null)
            {
                Data = OrgData.Duplicate();
            }

            IsAbility = isAbility;
            if (UnitSelector != null)
            {
                UnitSelector.IsAbilityList = isAbility;
            }

            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(Data != null);
            }

            if (Data != null)
            {
                gameObject.SetActive(true);
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    Init(null, isAbility);
                }, "SWITCHER_EDIT", null);
            }
            else
            {
                OnClosePanel();
                return;
            }

            InitConfigPanel();
            UpdateSwitcherTarget();
        }

        /// <summary>
        /// Opening loads the controller's sets into the selector with the current target
        /// preselected. A pick with a true flag stores that set's AISetID, read by index from
        /// ListAbilitySets or ListAISets to match the list the selector showed. Closing the
        /// selector switches off the target item and the empty toggle. Passing false loads null,
        /// which only unregisters the selector's escape action.
        /// </summary>
        public void OnSelectTarget(bool isOn)
        {
            if (UnitSelector != null)
            {
                if (isOn)
                {
                    UnitSelector.Load(_Controller.Data, Data.SwitchTarget);
                    UnitSelector.ActionOnItemSelected = (bool a, int idx) =>
                    {
                        if (a)
                        {
                            if (IsAbility)
                            {
                                Data.SwitchTarget = _Controller.Data.ListAbilitySets[idx].AISetID;
                            }
                            else
                            {
                                Data.SwitchTarget = _Controller.Data.ListAISets[idx].AISetID;
                            }
                            UpdateSwitcherTarget();
                        }
                    };
                    UnitSelector.ActionOnClosePanel = () =>
                    {
                        TargetAI.SetItemIsOn(false, true);
                        if (TogEmptyAI != null)
                        {
                            TogEmptyAI.isOn = false;
                        }
                    };
                }
                else
                {
                    UnitSelector.Load(null, null);
                }

                if (TabSelector != null)
                {
                    TabSelector._ToggleVisualize(isOn);
                }
            }
        }

        public void UpdateSwitcherTarget()
        {
            if (TargetAI != null && _Controller != null)
            {
                // GetAIByID returns a tuple, and its second item is what the target item shows.
                var info = _Controller.GetAIByID(Data.SwitchTarget, IsAbility);
                if (TogEmptyAI != null)
                {
                    // An empty SwitchTarget shows the empty toggle in place of the target item.
                    if (string.IsNullOrEmpty(Data.SwitchTarget))
                    {
                        TogEmptyAI.gameObject.SetActive(true);
                        TargetAI.gameObject.SetActive(false);
                    }
                    else
                    {
                        TargetAI.gameObject.SetActive(true);
                        TogEmptyAI.gameObject.SetActive(false);
                    }
                }
                TargetAI.Init(info.Item2);
                TargetAI.ActionOnItemSelected = OnSelectTarget;
            }
        }

        /// <summary>
        /// Saves whatever AutoSave is set to, then closes.
        /// </summary>
        public void OnConfirmChange()
        {
            OnUpdateAI();
            OnClosePanel();
        }

        /// <summary>
        /// The escape action is unregistered first so a closed panel no longer reacts to escape.
        /// ActionOnTabClose runs before the data is cleared.
        /// </summary>
        public void OnClosePanel()
        {
            MapEditEscapeController.current.UnregisterAction("SWITCHER_EDIT", false);
            if (TargetAI != null)
            {
                TargetAI.SetItemIsOn(false, true);
            }
            ActionOnTabClose?.Invoke();
            gameObject.SetActive(false);
            Data = null;
            OrgData = null;
            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(false);
            }
        }
    }
}
