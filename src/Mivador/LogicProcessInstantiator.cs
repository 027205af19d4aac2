/*
 * Turns a saved process into a live template: a copy of the saved trigger at the root, with an
 * inactive boot loader under it holding a copy of each saved unit. CreateInstance applies raw
 * trigger values, builds the locals, instantiates units while applying raw values or binding
 * references, and only after all units exist links successors and picks the entry unit. Init or
 * TestInitialize must set the unit and trigger sets first, since prefabs are looked up by ID in
 * them.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.UI;

namespace Mivador
{
    public class LogicProcessInstantiator : MonoBehaviour
    {
        public LogicUnitSet UnitSet;
        public LogicTriggerSet TriggerSet;
        public UI_MapEditLogicBuilderController TestController;

        public void Init(TestTiledMapEdit mapEditor)
        {
            Init(mapEditor.UnitSet, mapEditor.TriggerSet);
        }

        public void Init(LogicUnitSet unitSet, LogicTriggerSet triggerSet)
        {
            UnitSet = unitSet;
            TriggerSet = triggerSet;
        }

        /// <summary>
        /// 實際建立單個執行序的模擬實體。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public GameObject CreateInstance(LogicUnitProcessSaveData data)
        {
            if (data == null) return null;

            GameObject result = new GameObject(data.ProcessName);
            var bootLoader = result.AddComponent<LogicUnitBootLoader>();

            GameObject goTrigger = GameObject.Instantiate(TriggerSet[data.ProcessTrigger.TriggerID].gameObject);
            MapEditLogicTrigger trigger = goTrigger.GetComponent<MapEditLogicTrigger>();
            trigger.BootLoader = bootLoader;
            foreach (var triggerParam in data.ProcessTrigger.ListParamItems)
            {
                // Only raw values are applied to the trigger; reference-type trigger parameters
                // are skipped here.
                if (!triggerParam.IsParamReference)
                {
                    bool _;
                    // RAW value
                    trigger.SetParamValue(triggerParam.ParamName,
                        LogicUnitUtilities.ValueFromStr(
                            triggerParam.ParamValue,
                            trigger.GetParamType(triggerParam.ParamName),
                            triggerParam.IsList,
                            out _));
                }
            }

            // The boot loader sits under the trigger object, so when the trigger fires it clones
            // the loader as a sibling under this same parent.
            result.transform.SetParent(goTrigger.transform);

            // local vars
            bootLoader.ListLocalParams = new List<MapEditParamUnit>();
            foreach (var item in data.ListLocalParams)
            {
                bootLoader.ListLocalParams.Add(item.GetUnit());
            }

            // Filled while units are built so that each clone can rebind its unit parameters to
            // its own copied locals in SetUnitReference.
            bootLoader.ListParamReference = new List<LogicUnitBootLoader.LocalParamReferenceItem>();

            // instantiate
            bootLoader.ListUnits = new List<MapEditLogicUnit>();
            foreach (var item in data.ListLogicUnits)
            {
                var goUnit = GameObject.Instantiate(UnitSet[item.UnitID].gameObject, bootLoader.transform);
                MapEditLogicUnit unit = goUnit.GetComponent<MapEditLogicUnit>();

                foreach (var unitParam in item.ListParamItems)
                {
                    // 如果是參數型變數，這邊要特別處理
                    if (unitParam.IsParamReference)
                    {
                        // A reference is both recorded for later rebinding and bound now to the
                        // template's local of that name; if no local has that name, Find yields
                        // null and null is bound.
                        bootLoader.ListParamReference.Add(
                            new LogicUnitBootLoader.LocalParamReferenceItem(
                                unitParam.ParamValue,
                                unit,
                                unitParam.ParamName
                                ));
                        unit.SetParamReference(
                            unitParam.ParamName,
                            bootLoader.ListLocalParams.Find(
                                i => i.ParamName == unitParam.ParamValue)
                            );
                    }
                    else // raw value
                    {
                        bool _;
                        unit.SetParamValue(
                            unitParam.ParamName,
                            LogicUnitUtilities.ValueFromStr(
                                unitParam.ParamValue,
                                unit.GetParamType(unitParam.ParamName),
                                unitParam.IsList,
                                out _));
                    }
                }

                bootLoader.ListUnits.Add(unit);
                // Storing the instance on the save entry lets the reference pass below resolve
                // pointers to the units just created, which is why linking waits until every unit
                // exists.
                item.Instance = unit;
            }

            // reference
            foreach (var item in data.ListLogicUnits)
            {
                // Only the first pointer reference is linked; a unit pointing at units B and C
                // chains its trigger to B's only.
                if (item.ListUnitPointerReference.Count > 0)
                {
                    item.Instance.Trigger.TriggerNext = item.ListUnitPointerReference[0].Instance.Trigger;
                }
            }

            // init
            if (data.ListLogicUnits.Count > 0)
            {
                // The first saved unit is the entry point whose trigger OnUnitStart invokes; an
                // empty unit list leaves InitTrigger unset.
                bootLoader.InitTrigger = data.ListLogicUnits[0].Instance.Trigger;
            }

            // run
            foreach (var item in data.ListLogicUnits)
            {
                item.Instance.gameObject.SetActive(true);
            }

            // The loader stays disabled as a template; MapEditLogicTrigger.OnTrigger clones and
            // enables it.
            result.SetActive(false);

            // The trigger object is returned because it is the root of the built hierarchy.
            return goTrigger;
        }

        public void TestInitialize()
        {
            UnitSet = new LogicUnitSet();
            TriggerSet = new LogicTriggerSet();
            UnitSet.InitDataAfterInstance("Test Unit Set");
            TriggerSet.InitDataAfterInstance("Test Trigger Set");

            List<string> dirNames = new List<string>();
            dirNames.Add("Set_Testing");
            UnitSet.LoadUnitSet(dirNames);
            TriggerSet.LoadTriggerSet(dirNames);
            if (TestController != null)
            {
                TestController.TriggerSet = TriggerSet;
                TestController.UnitSet = UnitSet;
                TestController.InitPanel();
            }
        }

        /// <summary>
        /// Needs TestController to be assigned; the created hierarchy is not kept.
        /// </summary>
        public void TestCreateInstance()
        {
            CreateInstance(TestController.Process);
        }
    }
}
