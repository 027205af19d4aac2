/*
 * Visual Scripting node that, given a troop key, looks up the troop spawn config in the current
 * TestTiledMapEdit map. When SpawnData is pulled, it wraps that config's spawn data in a new
 * TroopSpawnData.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get) 从地图存档中获得Troop Spawn Data")]
    [UnitSubtitle(" 从地图存档中获得Troop Spawn Data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetSpawnDataFromMapData : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队TroopKey(string)")]
        public ValueInput DataKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("Troop Spawn Data")]
        public ValueOutput SpawnData { get; private set; }

        protected override void CustomDefinition()
        {
            DataKey = ValueInput("DataKey", string.Empty);
           SpawnData = ValueOutput("SpawnData", (flow) => GetSpawnData(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected TroopSpawnData GetSpawnData(Flow flow)
        {
            string targetID = flow.GetValue<string>(DataKey);
            // An empty key, a missing TestTiledMapEdit.current or an unknown key each yield null
            // without logging, so whatever reads SpawnData must handle a null.
            if (string.IsNullOrEmpty(targetID))
            {
                return null;
            }

            TestTiledMapEdit te = TestTiledMapEdit.current;
            if (te == null)
            {
                return null;
            }

            WFCTroopSpawnConfig config = te.GetTroopDefineFromID(targetID);
            if (config == null)
            {
                return null;
            }

            // A fresh TroopSpawnData is built on every pull, with _Cache set to true and _Item
            // taken from the config.
            return new TroopSpawnData()
            {
                _Cache = true,
                _Item = config.GetSpawnData()
            };
        }
        
    }
}
