/*
 * Visual Scripting node with a control port that sets up a troop's AI from the map editor's troop
 * config for a given key. DoAction resolves the key through TestTiledMapEdit.current, then finds
 * the Troop and an AIMgr on the troop object. It then picks one of three AI sources: a prefab
 * registered on the AIMgr, the config's own AIData when the AI ID is "_CUSTOM", or a saved AI
 * looked up by ID. The troop input is passed unchanged to TroopOutput so further nodes can be
 * chained.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 从地图存档中设置Troop AI")]
    [UnitSubtitle(" 从地图存档中设置Troop AI")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopAIFromMapData : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队TroopKey(string)")]
        public ValueInput DataKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (object)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (object)")]
        public ValueOutput TroopOutput { get; private set; }


        protected override void CustomDefinition()
        {
            Troop = ValueInput<object>("Troop", null);
            DataKey = ValueInput("DataKey", string.Empty);
            // TroopOutput just reads the Troop input again and does not depend on DoAction having
            // run.
            TroopOutput = ValueOutput<object>("TroopOutput", (flow) => { return flow.GetValue(Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            object obj = flow.GetValue(Troop) ?? null;
            var config_id = flow.GetValue<string>(DataKey);
            AIMgr aimgr = null;
            // A missing troop, an empty key, a missing map editor or an unknown config each stop
            // here or below without logging, leaving the AI untouched.
            if (obj == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(config_id))
            {
                return;
            }

            TestTiledMapEdit te = TestTiledMapEdit.current;
            if (te == null)
            {
                return;
            }

            WFCTroopSpawnConfig config = te.GetTroopDefineFromID(config_id);
            if (config == null)
            {
                return;
            }

            Troop troop = null;
            if (obj is Component com)
            {

                if (com == null || com == null)
                {
                    Debug.Log("BoltTroopEnableAI got null on checking Troop object as Component");
                    return;
                }
                // The cast succeeds only if the component is the Troop itself. The AIMgr is still
                // fetched or created on its GameObject either way.
                troop = com as Troop;
                aimgr = AIMgr.CreateAIMgrIfNotExist(com?.gameObject);
            }
            else if (obj is GameObject go)
            {
                if (go == null || go == null)
                {
                    Debug.Log("BoltTroopEnableAI got null on checking Troop object as GameObject");
                    return;
                }
                troop = go.GetComponent<Troop>();
                aimgr = AIMgr.CreateAIMgrIfNotExist(go);
            }

            // The prefab takes priority: when it is set, neither the "_CUSTOM" data nor the ID
            // lookup is used.
            if (config.PrefabTroopAI != null)
            {
                aimgr.RegisterAIPrefab(config.PrefabTroopAI, true);
            }
            else if (config._TroopAIID == "_CUSTOM" && config.AIData != null)
            {
                // Abilities are learned on the troop before the AI is initialized on the AIMgr,
                // the same order as in the ID branch below.
                MapEditAIInitializer.current.LearnAIAbility(config.AIData, troop);
                MapEditAIInitializer.current.InitAI(config.AIData, aimgr);
            }
            else
            {
                // An ID with no saved AI falls back to MapEditTroopAISaveData.GetTestData()
                // instead of stopping.
                MapEditTroopAISaveData CurrentAI = te.GetAIFromID(config._TroopAIID);
                if (CurrentAI == null)
                {
                    CurrentAI = MapEditTroopAISaveData.GetTestData();
                }

                MapEditAIInitializer.current.LearnAIAbility(CurrentAI, troop);
                MapEditAIInitializer.current.InitAI(CurrentAI, aimgr);
            }
        }
    }
}
