/*
 * Builds runtime AI from saved editor data. On Awake the shared instance loads every AI unit
 * prefab from Resources into a dictionary keyed by unit ID. CreateAIGameObject turns each saved
 * set into a state object holding copies of those prefabs, registers the sets in a navigation
 * machine and an ability machine, and attaches extra controllers. The troop entry point first
 * teaches the troop the abilities its sets name, then builds the object and hands it to the
 * troop's AI manager. AssignAIParam later rewrites parameters on an existing object by state and
 * unit name, and every unit handled is exposed through CurrentAIUnit while InvokeInternal runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mivador.Unit;
using UnityEngine.EventSystems;

namespace Mivador
{
    public class MapEditAIInitializer : BoltFunctionTriggerBase
    {
        private static MapEditAIInitializer _current;

        /// <summary>
        /// Lazily creates the instance from a Resources prefab on first access. The new object's
        /// Awake stores itself in _current, and the getter returns the component of the copy it
        /// just made.
        /// </summary>
        public static MapEditAIInitializer current
        {
            get
            {
                if(_current == null)
                {
                    var prefab = Resources.Load<MapEditAIInitializer>("AI/EditorAI/BoltAIInitializer").gameObject;
                    return GameObject.Instantiate<GameObject>(prefab).GetComponent<MapEditAIInitializer>();
                }
                return _current;
            }
        }

        private List<MapEditAIUnit> ListLoadedUnits = new List<MapEditAIUnit>();

        /// <summary>
        /// Prefab lookup by UniqueUnitID, filled by CoLoadAIUnits; a duplicate ID keeps the last
        /// prefab loaded. The two dictionaries below are scratch tables reused by AssignAIParam.
        /// </summary>
        private Dictionary<string, MapEditAIUnit> _dictCache = new Dictionary<string, MapEditAIUnit>();
        private Dictionary<string, MapEditAIUnit> _dictUnitCache = new Dictionary<string, MapEditAIUnit>();
        private Dictionary<string, GameObject> _dictStateCache = new Dictionary<string, GameObject>();

        /// <summary>
        /// Set to the unit being created or updated just before each InvokeInternal call;
        /// InitAIPrefab resets it to null after its batch.
        /// </summary>
        [HideInInspector]
        public MapEditAIUnit CurrentAIUnit;

        void Awake()
        {
            // The first instance becomes the shared one, and any later copy destroys its own
            // GameObject.
            if(_current == null)
            {
                _current = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
            base.Awake();
            LoadAIUnits();
        }

        public void Clear()
        {
            foreach(var unit in ListLoadedUnits)
            {
                Destroy(unit.gameObject);
            }
            ListLoadedUnits.Clear();
            _dictCache.Clear();
        }

        public void LoadAIUnits()
        {
            Clear();
            // StartCoroutine runs the coroutine up to its first yield at once. CoLoadAIUnits does
            // all its work before yielding, so the prefab cache is already full when this call
            // returns.
            StartCoroutine(CoLoadAIUnits());
        }

        public System.Collections.IEnumerator CoLoadAIUnits()
        {
            var units = Resources.LoadAll<MapEditAIUnit>("AI/EditorAI");
            ListLoadedUnits.AddRange(units);
            foreach(var unit in ListLoadedUnits)
            {
                _dictCache[unit.UniqueUnitID] = unit;
            }
            yield break;
        }

        public void AssignAIParam(GameObject obj, MapEditAIParamScriptable paramScriptable)
        {
            if(paramScriptable == null || obj == null)
            {
                return;
            }
            // State names from every machine under obj go into one table, so a name present in two
            // machines resolves to the one read last.
            var fsms = obj.GetComponentsInChildren<MapEditAIFSM>();
            _dictStateCache.Clear();
            foreach(var fsm in fsms)
            {
                if(fsm != null)
                {
                    foreach(var state in fsm.GetAllStates())
                    {
                        _dictStateCache[state.StateName] = state.StateTarget;
                    }
                }
            }
            foreach(var sceneStates in paramScriptable.ListStates)
            {
                GameObject stateObj;
                if(_dictStateCache.TryGetValue(sceneStates.StateName, out stateObj))
                {
                    var units = stateObj.GetComponentsInChildren<MapEditAIUnit>();
                    // Units are matched by GameObject name within the matched state, such as
                    // Unit_0 or Switcher_0 as InitAIPrefab names them.
                    _dictUnitCache.Clear();
                    foreach(var unit in units)
                    {
                        _dictUnitCache[unit.gameObject.name] = unit;
                    }
                    foreach(var unitItem in sceneStates.ListUnits)
                    {
                        MapEditAIUnit unit;
                        if(_dictUnitCache.TryGetValue(unitItem.UnitObjectName, out unit))
                        {
                            foreach(var param in unitItem.ListParams)
                            {
                                var unitParam = unit.ListUnitParam.Find(i => i.ParamName == param.ParamName);
                                if(unitParam != null)
                                {
                                    bool isOK;
                                    // Each saved string is parsed with the unit parameter's own
                                    // type. Only parameters the unit already declares are set, and
                                    // unknown names are skipped.
                                    unitParam.SetValue(LogicUnitUtilities.ValueFromStr(param.ParamValue, unitParam.ParamType, out isOK), true);
                                }
                            }
                            // Runs once per matched unit, after all of its parameters have been
                            // applied.
                            CurrentAIUnit = unit;
                            InvokeInternal();
                        }
                    }
                }
            }
        }

        public GameObject CreateAIGameObject(MapEditTroopAISaveData data)
        {
            if(data == null)
            {
                return null;
            }

            // The root gets two child machines, one for navigation sets and one for ability sets.
            // It also serves as the message receiver passed to every unit's Init.
            GameObject rootObject = new GameObject("GeneratedAI");
            GameObject fsmObject = new GameObject("GeneratedAI_FSM");
            fsmObject.transform.SetParent(rootObject.transform);
            GameObject abilityFsmObject = new GameObject("GeneratedAI_ABILITY_FSM");
            abilityFsmObject.transform.SetParent(rootObject.transform);

            var fsm = fsmObject.AddComponent<MapEditAIFSM>();
            var abilityFsm = abilityFsmObject.AddComponent<MapEditAIFSM>();

            int FSMIndex = 0;
            foreach(var AI in data.ListAISets)
            {
                // Generated names are numbered per machine, so the first navigation set becomes
                // Navi_State_0 and the first ability set becomes Ability_State_0. InitAIPrefab
                // maps each saved set ID to that name.
                InitAIPrefab(AI, fsm, rootObject, string.Format("Navi_State_{0}", FSMIndex++));
            }
            FSMIndex = 0;
            foreach(var AI in data.ListAbilitySets)
            {
                InitAIPrefab(AI, abilityFsm, rootObject, string.Format("Ability_State_{0}", FSMIndex++));
            }
            // Both machines start in their first registered state; a machine with no sets stays
            // without a state.
            fsm.SwitchToInitState();
            abilityFsm.SwitchToInitState();
            foreach(var add in data.ListAdditionalControllers)
            {
                // Each entry is a Resources path. A path that loads nothing is skipped, and a
                // prefab without MapEditAIAdditionalController is instantiated but not wired to
                // the machines.
                var prefab = Resources.Load<GameObject>(add);
                if(prefab != null)
                {
                    var additionalController = GameObject.Instantiate<GameObject>(prefab, rootObject.transform).GetComponent<MapEditAIAdditionalController>();
                    if(additionalController != null)
                    {
                        additionalController.NaviFSM = fsm;
                        additionalController.AbilityFSM = abilityFsm;
                    }
                }
            }
            return rootObject;
        }

        public void InitAI(MapEditTroopAISaveData data, AIMgr mgr)
        {
            if(mgr == null)
            {
                return;
            }

            var rootObject = CreateAIGameObject(data);            
            // Unity defers Destroy to the end of the frame, so the root still exists while
            // RegisterAIPrefab runs.
            mgr.RegisterAIPrefab(rootObject, true);
            Destroy(rootObject);
        }

        public void InitAI(MapEditTroopAISaveData data, Troop troop)
        {
            if(troop == null)
            {
                return;
            }
            // Abilities are learned before the AI object is built and registered.
            var mgr = AIMgr.CreateAIMgrIfNotExist(troop.gameObject);
            LearnAIAbility(data, troop);
            InitAI(data, mgr);
        }

        public void InitAIPrefab(MapEditAIUnitSetSaveData aiSet, MapEditAIFSM fsm, GameObject msgReceiver, string overrideSetID = "")
        {
            if(aiSet == null)
            {
                return;
            }
            if(fsm == null)
            {
                return;
            }
            // The state root starts at the scene root; Register moves it under the machine's
            // object at the end.
            GameObject stateRoot = new GameObject(aiSet.AISetName);
            {
                int FSM_Index = 0;
                foreach(var AI_Unit in aiSet.ListAllAI)
                {
                    MapEditAIUnit staticUnit;
                    // Unit IDs missing from the prefab cache are skipped without consuming an
                    // index, so names stay consecutive: Unit_0, Unit_1 and so on.
                    if(_dictCache.TryGetValue(AI_Unit.UnitID, out staticUnit))
                    {
                        var obj = GameObject.Instantiate<GameObject>(staticUnit.gameObject, stateRoot.transform);
                        obj.gameObject.name = string.Format("Unit_{0}", FSM_Index++);
                        staticUnit = obj.GetComponent<MapEditAIUnit>();
                        if(staticUnit != null)
                        {
                            // ThisAI gets the saved set ID, not the generated state name; the
                            // alias added below lets switchers target that ID.
                            staticUnit.ThisAI = aiSet.AISetID;
                            staticUnit.Init(msgReceiver, AI_Unit.ListParams);
                        }
                        obj.SetActive(true);
                        CurrentAIUnit = staticUnit;
                        InvokeInternal();
                    }
                }
                FSM_Index = 0;
                foreach(var AI_Switcher in aiSet.ListSwitchers)
                {
                    MapEditAIUnit staticUnit;
                    if(_dictCache.TryGetValue(AI_Switcher.UnitID, out staticUnit))
                    {
                        var obj = GameObject.Instantiate<GameObject>(staticUnit.gameObject, stateRoot.transform);
                        obj.gameObject.name = string.Format("Switcher_{0}", FSM_Index++);
                        // Switchers are looked up as MapEditAISwitcherUnit. If the prefab lacks
                        // that component, it is still instantiated and activated, and
                        // CurrentAIUnit is null during its InvokeInternal call.
                        var unit = obj.GetComponent<MapEditAISwitcherUnit>();
                        if(unit != null)
                        {
                            unit.ThisAI = aiSet.AISetID;
                            unit.SwitchTarget = AI_Switcher.SwitchTarget;
                            unit.FSM = fsm;
                            unit.Init(msgReceiver, AI_Switcher.ListParams);
                        }
                        obj.SetActive(true);
                        CurrentAIUnit = unit;
                        InvokeInternal();
                    }
                }                
                CurrentAIUnit = null;
            }

            // With an override name, the state is registered under that name and the saved ID is
            // added as an alias, so SwitchToState accepts either.
            if(!string.IsNullOrEmpty(overrideSetID))
            {
                stateRoot.name = overrideSetID;
                fsm.AddNameMapping(aiSet.AISetID, overrideSetID);
                fsm.Register(stateRoot, overrideSetID);
            }
            else
            {
                stateRoot.name = aiSet.AISetID;
                fsm.Register(stateRoot, aiSet.AISetID);
            }
        }

        public void LearnAIAbility(MapEditTroopAISaveData data, Troop troop)
        {
            if(data == null)
            {
                return;
            }
            if(troop == null)
            {
                return;
            }
            // The abilities the troop's hero type may use, compared by ability name below.
            var list = Singleton<HeroAbilityMgr>.shared.HeroAbility(HeroKeys.GetKeyByType(troop.TroopUnitType));
            HashSet<string> _targetAbilityDict = new HashSet<string>();
            foreach(var ability in list)
            {
                _targetAbilityDict.Add(ability.AbilityName);
            }
            foreach(var abilitySet in data.ListAbilitySets)
            {
                foreach(var abilityUnit in abilitySet.ListAllAI)
                {
                    string abilityID = "";
                    var abilityVar = abilityUnit.ListParams.Find(i => i.ParamName == "AbilityName");
                    if(abilityVar != null)
                    {
                        abilityID = abilityVar.ParamValue;
                    }
                    // A parsed ability-data entry overrides the loose AbilityName value, the same
                    // order MapEditAIAbilityUnit.Init uses to pick its ID.
                    var abilityDataVar = abilityUnit.ListParams.Find(i => i.ParamName == MapEditAIAbilityUnit.NAME_ABILITY_DATA);
                    AbilitySaveData abilityData = null;
                    if(abilityDataVar != null)
                    {
                        bool isOK;
                        abilityData = LogicUnitUtilities.ValueFromStr(abilityDataVar.ParamValue, abilityDataVar.ParamType, out isOK) as AbilitySaveData;
                        if(isOK && abilityData != null)
                        {
                            abilityID = abilityData.AbilityID;
                        }
                    }
                    // An ability is learned only if the troop lacks it, AbilityMgr knows the ID
                    // and its name is in the hero type's allowed set.
                    if(!string.IsNullOrEmpty(abilityID) && troop.GetAbility(abilityID) == null)
                    {
                        var ability = AbilityMgr.current.AbilityByID(abilityID);
                        if(ability != null)
                        {
                            if(_targetAbilityDict.Contains(ability.AbilityName))
                            {
                                // Level and slot counts come from the saved ability data when it
                                // is present, otherwise from the ability's own defaults.
                                BoltTroopLearnAbility.Static_BoltTroopLearnAbility(
                                    troop, ability.gameObject, 0, abilityData != null ? abilityData.Level : ability.AbilityLevel,
                                    abilityData != null ? abilityData.Count : ability.DataMaxCount,
                                    abilityData != null ? abilityData.Count : ability.DataMaxCount); // Load Full Ability Slots.
                                // In multiplayer the same values are also passed to
                                // PunTroopOthersLearnAbility.
                                if(Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                                {
                                    troop.PunTroopOthersLearnAbility(ability.gameObject, 0, abilityData != null ? abilityData.Level : ability.AbilityLevel,
                                        abilityData != null ? abilityData.Count : ability.DataMaxCount,
                                        abilityData != null ? abilityData.Count : ability.DataMaxCount); // Load Full Ability Slots.
                                }
                            }
                        }
                    }
                }
            }
        }


        // Bolt Functions
        public void TestInit(GameObject target)
        {
            // Does nothing when target has no MapEditAIUnit component.
            var unit = target.GetComponent<MapEditAIUnit>();
            if(unit != null)
            {
                var variables = new List<ParamUnitSaveData>();
                var testVariable = new ParamUnitSaveData(EnumParamType.STRING, "TestVariable", false);
                testVariable.ParamValue = "测试测试测试测试";
                unit.Init(target, variables);
                CurrentAIUnit = unit;
                InvokeInternal();
            }
        }

        public List<MapEditAIUnit> GetUnitList(MapEditAIUnit.EnumUnitType unitTypes)
        {
            List<MapEditAIUnit> list = new List<MapEditAIUnit>();
            foreach(var unit in _dictCache.Values)
            {
                // A bitwise test, so unitTypes can combine several types, and a unit matching any
                // of them is returned.
                if((unit.ThisUnitType & unitTypes) > 0)
                {
                    list.Add(unit);
                }
            }
            return list;
        }

        public MapEditAIUnit GetUnitByID(string unitID)
        {
            MapEditAIUnit unit;
            if(_dictCache.TryGetValue(unitID, out unit))
            {
                return unit;
            }
            return null;
        }

        public string GetDefaultUnitID(MapEditAIUnit.EnumUnitType unitType)
        {
            string id = "";
            foreach(var unit in _dictCache.Values)
            {
                // Requires an exact type match. The first prefab the dictionary enumerates wins,
                // and an empty string means no prefab of that type exists.
                if(unit.ThisUnitType == unitType)
                {
                    id = unit.UniqueUnitID;
                    break;
                }
            }
            return id;
        }
    }
}
