/*
 * Lets the user pick one navigation AI unit and edit its parameters. On Start it builds one button
 * per navigation unit from the initializer. Picking a unit writes its ID into Data, runs
 * InitSaveData again and reports the change through OnUpdateAI. InitSaveData highlights the stored
 * unit's button and rebuilds the parameter editors, each bound to a ParamUnitSaveData that is
 * found or created by name. The editors share ActionCloseCurrentPanel, so starting an edit in one
 * editor cancels the edit open in another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_PanelNavigation : UI_MapEditAIManagement_PanelBase
    {
        protected override MapEditAIUnit.EnumUnitType ThisUnitType => MapEditAIUnit.EnumUnitType.Navigation;

        #region UnitData 非導航相關程式
        public UnityEngine.GameObject PrefabAIUnit;
        public UnityEngine.Transform AIUnitContainer;
        public UI_LayoutSizeFitter FitterUnitContainer;
        public Dictionary<String, UI_MapEditAIManagement_AIUnitItem> DictAIUnits = new Dictionary<string, UI_MapEditAIManagement_AIUnitItem>();
        /// <summary>
        /// The getter has side effects. When a set is present it creates ListAllAI and a first
        /// entry if they are missing, so the panel always edits ListAllAI[0]. It returns null only
        /// when SetData is null.
        /// </summary>
        protected MapEditAIUnitSaveData Data
        {
            get {
                if(SetData == null) { return null; }
                if (SetData.ListAllAI == null) { SetData.ListAllAI = new List<MapEditAIUnitSaveData>(); }
                if (SetData.ListAllAI.Count == 0) { SetData.ListAllAI.Add(new MapEditAIUnitSaveData()); }
                return SetData.ListAllAI[0];
            }
        }

        protected void Start()
        {
            InitUnitList();
        }

        private void InitUnitList()
        {
            //Destroy all childs
            foreach (var child in DictAIUnits.Values)
            {
                GameObject.Destroy(child.gameObject);
            }
            DictAIUnits.Clear();

            var listUnits = Initializer.GetUnitList(ThisUnitType);
            var tagretParent = transform;
            if (AIUnitContainer != null)
            {
                tagretParent = AIUnitContainer;
            }
            foreach (var unit in listUnits)
            {
                var go = Instantiate(PrefabAIUnit, tagretParent);
                var item = go.GetComponent<UI_MapEditAIManagement_AIUnitItem>();
                item.Init(unit);
                go.SetActive(true);
                item.ActionOnSelectUnit = OnSelectUnit;

                // Items are keyed by UnitID, so a later unit with the same ID replaces the earlier
                // one in the dictionary.
                DictAIUnits[item.UnitID] = item;
            }

            if (FitterUnitContainer != null)
            {
                FitterUnitContainer.UpdateSize();
            }
        }

        /// <summary>
        /// Turning a button off does nothing, and picking the current unit again is ignored, so
        /// only a real change rebuilds the editors and calls OnUpdateAI.
        /// </summary>
        public void OnSelectUnit(String unitID, bool isOn)
        {
            if (Data == null) { return; }
            if (isOn)
            {
                if (Data.UnitID == unitID) { return; }
                Data.UnitID = unitID;
                // Running InitSaveData again on the same set highlights the new unit and rebuilds
                // its editors before the change is reported.
                InitSaveData(SetData);
                OnUpdateAI();
            }
        }

        #endregion
        #region Unit - Switcher config reference few by driving
        public Transform ParamItemContainer;
        public GameObject GOParamPlaceHolder;
        public UI_LayoutSizeFitter FitterParamItem;
        [System.Serializable]
        public class AIParamItem
        {
            public EnumParamType ParamType;
            public GameObject PrefabItem;
        }
        public List<AIParamItem> ListParamPrefabItem;


        [HideInInspector]
        public List<UI_MapEditParamItemBase> ListParamItems;

        /// <summary>
        /// The old editors are destroyed first, so a null unit leaves the panel empty and leaves
        /// the placeholder and fitter as they were.
        /// </summary>
        public void InitConfigPanel(MapEditAIUnit unit)
        {
            foreach (var editItem in ListParamItems)
            {
                Destroy(editItem.gameObject);
            }
            ListParamItems.Clear();

            if (unit == null) { return; }

            var parentTarget = transform;
            if (ParamItemContainer != null)
            {
                parentTarget = ParamItemContainer;
            }
            bool noParam = true;

            foreach (var param in unit.ListUnitParam)
            {
                // A param whose type has no prefab entry gets no editor. Find returns the first
                // entry with that ParamType.
                var prefabItem = ListParamPrefabItem.Find(i => i.ParamType == param.ParamType);
                if (prefabItem != null)
                {
                    var go = Instantiate(prefabItem.PrefabItem, parentTarget);
                    var item = go.GetComponent<UI_MapEditParamItemBase>();

                    // Saved values are matched by ParamName. A missing one is created with the
                    // param's type, name and list flag and added to Data.
                    var pData = Data.ListParams.Find(i => i.ParamName == param.ParamName);
                    if (pData == null)
                    {
                        pData = new ParamUnitSaveData(param.ParamType, param.ParamName, param.IsList);
                        Data.ListParams.Add(pData);
                    }

                    item.MapEditor = MapEditor;
                    item.ActionOnValueChanged = OnUpdateAI;
                    // Starting an edit first closes any open edit through ActionCloseCurrentPanel.
                    // It then installs a close action that clears itself and cancels this item's
                    // edit, so a later edit or a null set can close it.
                    item.ActionOnValueChangeBegin = () =>
                    {
                        ActionCloseCurrentPanel?.Invoke();
                        ActionCloseCurrentPanel = () =>
                        {
                            ActionCloseCurrentPanel = null;
                            item.OnCancelValueChange();
                        };
                    };
                    // A cancel from the item itself only drops the close action and does not call
                    // OnCancelValueChange.
                    item.ActionOnValueChangeCancel = () =>
                    {
                        ActionCloseCurrentPanel = null;
                    };
                    item.Init(pData, null);
                    go.SetActive(true);

                    ListParamItems.Add(item);
                    noParam = false;
                }
            }
            if (GOParamPlaceHolder != null)
            {
                GOParamPlaceHolder.SetActive(noParam);
            }

            if (FitterParamItem != null)
            {
                FitterParamItem.UpdateSize();
            }
        }

        #endregion

        /// <summary>
        /// A null set closes any open value edit and stops. Otherwise the unit stored in Data gets
        /// its button highlighted and its editors rebuilt. An unknown ID from GetUnitByID leaves
        /// the editor list empty.
        /// </summary>
        public override void InitSaveData(MapEditAIUnitSetSaveData data)
        {
            base.InitSaveData(data);
            if (data == null)
            {
                ActionCloseCurrentPanel?.Invoke();
                return;
            }
            if (DictAIUnits.TryGetValue(Data.UnitID, out var item))
            {
                item.SetUISelect(true, false);
            }

            InitConfigPanel(Initializer.GetUnitByID(Data.UnitID));

        }

        public string CurrentUnitID;
        /// <summary>
        /// Sends a one-entry set whose unit is PathFollow through InitSaveData.
        /// </summary>
        public void TestInit()
        {
            MapEditAIUnitSetSaveData data = new MapEditAIUnitSetSaveData();
            MapEditAIUnitSaveData info = new MapEditAIUnitSaveData();
            info.UnitID = "PathFollow";
            data.ListAllAI.Add(info);

            InitSaveData(data);
        }
    }
}
