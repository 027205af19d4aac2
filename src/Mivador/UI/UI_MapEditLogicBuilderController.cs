/*
 * Drives the logic-set editing panel: it holds one process being edited, shows its local
 * parameters and its chain of logic units as instantiated UI rows, and writes edits back into the
 * process data. The editor reload message supplies the map editor, unit set and trigger set and
 * wires up the panels. CreateProcess or LoadProcess then assign Process, whose setter duplicates
 * the data and rebuilds the rows through InitProcess. Row components call back into AddParam,
 * RemoveParamUnit and RemoveLogicUnit, which change the data first and then refresh the unit rows.
 * OnSaveProcess runs the pending ActionSave, stores the edited copy in the map data and returns to
 * the category view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// 地圖編輯器的 UI 控制器腳本的拆分腳本，主要功能是用來編輯 Logic Set
    /// </summary>
    public class UI_MapEditLogicBuilderController : MonoBehaviour
    {
        #region 物件與參數
        /// <summary>
        /// Supplied by the reload message; its UnitSet, TriggerSet and CurrentMapData are read
        /// throughout this class.
        /// </summary>
        public TestTiledMapEdit MapEditor;
        // 預製物件
        public GameObject PrefabParamItem;
        public GameObject PrefabUnitItem;
        public GameObject PrefabLoopUnitItem;
        public GameObject PrefabSwitchUnitItem;


        // 數據
        [Space(10)]       
        public Dictionary<EnumParamType, List<UI_MapEditParamItem>> DictParamItem;
        /// <summary>
        /// Unit rows in the order they were added; AddParam and RemoveParamUnit walk this list so
        /// every row can refresh its parameter choices.
        /// </summary>
        public List<UI_MapEditLogicUnitItem> ListUnitItem;

        public LogicUnitSet UnitSet;
        public LogicTriggerSet TriggerSet;

        /// <summary>
        /// Last unit of the chain; AddLogicUnit links new units after it. It is null when the
        /// process has no units.
        /// </summary>
        public LogicUnitSaveData currentTail;
        /// <summary>
        /// _Process keeps the reference passed to the Process setter, and _TempProcess keeps the
        /// Duplicate() result that the editor actually works on. ConfirmSaveProcess uses _Process
        /// to find the entry to remove from the map data.
        /// </summary>
        private LogicUnitProcessSaveData _Process;
        private LogicUnitProcessSaveData _TempProcess;
        /// <summary>
        /// Reading returns the working copy, not the object that was assigned. Assigning a non-null
        /// value duplicates it and rebuilds the rows. Assigning null clears the copy but leaves the
        /// current rows in place.
        /// </summary>
        public LogicUnitProcessSaveData Process
        { 
            get 
            {
                return _TempProcess;
            }
            set 
            {
                _Process = value;
                if(_Process != null)
                {
                    _TempProcess = _Process.Duplicate();
                    InitProcess();
                }
                else
                {
                    _TempProcess = null;
                }
            }
        }

        // UI 元件
        [Space(10)]
        [Header("UI Elements")]
        public GameObject GOLocalParamTarget;
        public GameObject GOUnitTaregt;

        // panels
        [Header("Panels")]
        public UI_LogicBuilderPanelTriggerConfig PanelTrigger;
        public UI_LogicBuilderPanelNewUnit PanelAddUnit;
        public UI_LogicBuilderPanelNewProcess PanelNewProcess;
        public UI_LogicBuilderPanelNewParam PanelNewParam;

        [Space(10)]
        public GameObject GOCategoryView;
        public GameObject GOEditView;
        public UI_MapEditProcessList ProcessList;

        public Action ActionSave;
        #endregion




        #region initialize
        private void Awake()
        {
            // Pairs with UnRegister in OnDestroy. The dictionary is created here so that
            // ClearLogicPanel and UIAddParam can use it before any process is loaded.
            Share<MessageCenter>.shared.Register(this);
            DictParamItem = new Dictionary<EnumParamType, List<UI_MapEditParamItem>>();
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        /// <summary>
        /// 編輯器重載事件
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM_MAP_EDITOR_RELOAD")]
        private void OnEditorReload(object w, object l)
        {
            // The message's first argument must be the map editor. The two sets are cached here
            // because AddLogicUnit and CreateProcess index them by id.
            MapEditor = w as TestTiledMapEdit;
            TriggerSet = MapEditor.TriggerSet;
            UnitSet = MapEditor.UnitSet;
            InitPanel();

            // 初始化流程列表
            ProcessList._Controller = this;
            ProcessList.Init();

            SwitchToCategoryView();
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        private void OnModeChange(object w, object l)
        {
            var mode = w as string;
            // The builder is visible only when the mode string is exactly "Logic"; any other mode
            // hides it.
            this.gameObject.SetActive(mode == "Logic");
        }


        /// <summary>
        /// Gives each panel that is present a controller reference. Only the add-unit and
        /// new-process panels are initialized here; the trigger panel is filled later by
        /// InitProcess with the loaded trigger.
        /// </summary>
        public void InitPanel()
        {
            if(PanelAddUnit != null)
            {
                PanelAddUnit._Controller = this;
                PanelAddUnit.Init();
            }
            
            if(PanelNewProcess != null)
            {
                PanelNewProcess._Controller = this;
                PanelNewProcess.Init();
            }

            if(PanelNewParam != null)
            {
                PanelNewParam._Controller = this;
            }

            if(PanelTrigger != null)
            {
                PanelTrigger._Controller = this;
            }
        }





        public void InitProcess()
        {
            // Rows are cleared first so that reloading never leaves rows from the previous
            // process.
            ClearLogicPanel();
            if(Process == null)
            {
                return;
            }

            foreach( var param in Process.ListLocalParams)
            {
                UIAddParam(param);
            }

            LogicUnitSaveData uni = null;
            // The chain is walked from ListLogicUnits[0] by following the first pointer reference
            // of each unit, so only units reachable that way get rows. For A→B→C the rows are A, B
            // and C, and currentTail ends at C.
            if(Process.ListLogicUnits.Count > 0)
            {
                // 從第一個單元開始往後對應
                uni = Process.ListLogicUnits[0];
                this.currentTail = uni;
            }
            
            while(uni != null)
            {
                UIAddUnit(uni);
                // 取下一個單元
                if(uni.ListUnitPointerReference.Count > 0)
                {
                    uni = uni.ListUnitPointerReference[0];
                    this.currentTail = uni;
                }
                else
                {
                    uni = null;
                }
            }

            if(PanelTrigger != null)
            {
                PanelTrigger.Init(this.Process.ProcessTrigger);
            }
            
        }
        #endregion

        #region 界面設置
        /// <summary>
        /// Rows are instantiated beside GOLocalParamTarget and take its sibling index, which pushes
        /// the target down. With the target at index 0, the first row takes 0 and the target moves
        /// to 1; the next row takes 1. Rows therefore appear in add order above the target.
        /// </summary>
        private void UIAddParam(ParamUnitSaveData param)
        {
            var go = GameObject.Instantiate(PrefabParamItem, GOLocalParamTarget.transform.parent);
            go.transform.SetSiblingIndex(GOLocalParamTarget.transform.GetSiblingIndex());
            go.SetActive(true);

            var comp = go.GetComponent<UI_MapEditParamItem>();
            comp._Controller = this;
            comp.Init(param);

            // Rows are also grouped by type so that unit parameter rows can list the local names
            // of a matching type. A type's list is created the first time that type is used.
            List<UI_MapEditParamItem> _listItem = null;
            if (!this.DictParamItem.TryGetValue(param.ParamType, out _listItem))
            {
                _listItem = new List<UI_MapEditParamItem>();
                this.DictParamItem.Add(param.ParamType, _listItem);
            }
            _listItem.Add(comp);
        }

        private void UIRemoveParam(UI_MapEditParamItem item)
        {
            // Looks the row up by its parameter type, so the row must have been added through
            // UIAddParam.
            this.DictParamItem[item._Data.ParamType].Remove(item);
            GameObject.Destroy(item.gameObject);
        }
        /// <summary>
        /// Uses the same placement as UIAddParam, relative to GOUnitTaregt, so units show in the
        /// order they are added.
        /// </summary>
        private void UIAddUnit(LogicUnitSaveData unit)
        {
            var go = GameObject.Instantiate(PrefabUnitItem, GOUnitTaregt.transform.parent);
            go.transform.SetSiblingIndex(GOUnitTaregt.transform.GetSiblingIndex());
            go.SetActive(true);

            var comp = go.GetComponent<UI_MapEditLogicUnitItem>();
            // Set before Init because the unit row reads UnitSet through the controller.
            comp._Controller = this;

            comp.Init(unit);

            this.ListUnitItem.Add(comp);
        }
        private void UIRemoveUnit(UI_MapEditLogicUnitItem item)
        {
            this.ListUnitItem.Remove(item);
            GameObject.Destroy(item.gameObject);
        }
        /// <summary>
        /// Destroys every row and resets currentTail; the process data is left untouched.
        /// </summary>
        public void ClearLogicPanel()
        {
            foreach (var item in this.DictParamItem.Values)
            {
                foreach (var param in item)
                {
                    GameObject.Destroy(param.gameObject);
                }
            }
            this.DictParamItem.Clear();
            foreach (var item in ListUnitItem)
            {
                GameObject.Destroy(item.gameObject);
            }
            this.ListUnitItem.Clear();

            currentTail = null;
        }
        #endregion

        #region 數據操作
        /// <summary>
        /// Creates save data from the unit definition with that id and appends it to the end of the
        /// chain. With tail A, the new unit U is added to A's pointer references, U.PreviousUnit
        /// becomes A, and U becomes the tail. With no tail, U starts the chain with a null
        /// PreviousUnit.
        /// </summary>
        public void AddLogicUnit(int logicUnitId)
        {
            var unit = this.UnitSet[logicUnitId].GetSaveData();
            Process.ListLogicUnits.Add(unit);

            if(currentTail != null)
            {
                currentTail.ListUnitPointerReference.Add(unit);
            }
            unit.PreviousUnit = this.currentTail;

            currentTail = unit;

            UIAddUnit(unit);
        }

        /// <summary>
        /// Unlinks the unit and splices its successor into the same slot of the predecessor's
        /// references. For A→B→C, removing B puts C in B's place in A, sets C.PreviousUnit to A,
        /// and moves the tail back to A only if B was the tail. Only the first successor is
        /// reconnected.
        /// </summary>
        public void RemoveLogicUnit(UI_MapEditLogicUnitItem item)
        {
            var unit = item._Data;
            LogicUnitSaveData nextUnit = null;
            if(unit.ListUnitPointerReference.Count > 0)
            {
                nextUnit = unit.ListUnitPointerReference[0];
            }
            
            if(unit.PreviousUnit != null)
            {
                // 接回去
                var idx = unit.PreviousUnit.ListUnitPointerReference.IndexOf(unit);
                unit.PreviousUnit.ListUnitPointerReference.RemoveAt(idx);
                if(nextUnit != null)
                {
                    unit.PreviousUnit.ListUnitPointerReference.Insert(idx, nextUnit);
                }
            }

            if(nextUnit != null)
            {
                nextUnit.PreviousUnit = unit.PreviousUnit;
            }

            if(currentTail == unit)
            {
                this.currentTail = unit.PreviousUnit;
            }
            
            // The data is changed before the row is destroyed; item._Data was already read above.
            Process.ListLogicUnits.Remove(unit);

            UIRemoveUnit(item);
            
        }

        /// <summary>
        /// Once the local parameter is gone, every unit row refreshes. A reference to a type with
        /// no remaining local parameter then falls back to a literal value.
        /// </summary>
        public void RemoveParamUnit(UI_MapEditParamItem item)
        {
            Process.ListLocalParams.Remove(item._Data);
            UIRemoveParam(item);

            // 檢查後續參考索引
            foreach(var unit in this.ListUnitItem)
            {
                unit.RefreshParams();
            }

        }

        public void AddParam(EnumParamType paramType, string paramName)
        {
            // New local parameters are created as non-list parameters (third argument false).
            var param = new ParamUnitSaveData(paramType, paramName, false);
            Process.ListLocalParams.Add(param);
            UIAddParam(param);

            foreach(var unit in this.ListUnitItem)
            {
                unit.RefreshParams();
            }
        }

        /// <summary>
        /// Rejects null or empty names and any name already used by a local parameter of the
        /// working copy. The comparison is exact and case-sensitive, so "hp" and "HP" can coexist.
        /// </summary>
        public bool ValidateParamName(string name)
        {
            if(string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach(var item in this.Process.ListLocalParams)
            {
                if(item.ParamName == name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new process named processName that carries the save data of trigger triggerIdx.
        /// Assigning it duplicates it and rebuilds the rows, and the pending save is marked as an
        /// add.
        /// </summary>
        public void CreateProcess(int triggerIdx, string processName)
        {
            var sd = new LogicUnitProcessSaveData();
            
            var trigger = this.TriggerSet[triggerIdx];

            sd.ProcessName = processName;
            sd.ProcessTrigger = trigger.GetSaveData();
            
            this.Process = sd;

            ActionSave = ConfirmAddProcess;

            SwitchToEditView();
        }

        /// <summary>
        /// Edits a duplicate of an existing process; the save step later replaces the original with
        /// it.
        /// </summary>
        public void LoadProcess(LogicUnitProcessSaveData process)
        {
            this.Process = process;
            ActionSave = ConfirmSaveProcess;
            SwitchToEditView();
        }

        /// <summary>
        /// Applies the same rule as ValidateParamName, checked against every process stored in the
        /// map data.
        /// </summary>
        public bool ValidateProcessName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (var item in this.MapEditor.CurrentMapData.ListProcessSaveData)
            {
                if (item.ProcessName == name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// UpdateMapping runs on the working copy before it is stored. ActionSave runs before the
        /// copy is added, so for a loaded process the original is removed first and the copy is
        /// then appended at the end of the list. Clearing ActionSave keeps a later save from
        /// repeating it.
        /// </summary>
        public void OnSaveProcess()
        {
            Process.UpdateMapping();

            ActionSave?.Invoke();
            ActionSave = null;
            this.MapEditor.CurrentMapData.ListProcessSaveData.Add(Process);

            this.ProcessList.ResetSelection();
            SwitchToCategoryView();
        }

        public void ConfirmAddProcess()
        {
            this.ProcessList.AddItem(Process);
        }

        public void ConfirmSaveProcess()
        {
            this.ProcessList.UpdateCurrentItem(Process);
            this.MapEditor.CurrentMapData.ListProcessSaveData.Remove(this._Process);
        }

        /// <summary>
        /// Drops the pending save action without running OnSaveProcess, so the map's process list
        /// is not changed.
        /// </summary>
        public void OnCancelEditProcess()
        {
            this.ProcessList.ResetSelection();
            SwitchToCategoryView();
            ActionSave = null;
        }

        /// <summary>
        /// The category and edit views are exclusive; each switch turns one on and the other off.
        /// </summary>
        public void SwitchToCategoryView()
        {
            GOEditView.SetActive(false);
            GOCategoryView.SetActive(true);
        }

        public void SwitchToEditView()
        {
            GOEditView.SetActive(true);
            GOCategoryView.SetActive(false);
        }
        #endregion
    }

}
