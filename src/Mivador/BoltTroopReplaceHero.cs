
#if UNITY_EDITOR
#endif

using UnityEngine;

using Unity.VisualScripting;
using UnityEngine.Rendering;
using Mivador.Unit;
using System.Collections.Generic;

namespace Mivador{
    [UnitCategory("部队"), UnitTitle("(部队)替换部队中的英雄单位"), UnitSubtitle("(部队)替换部队中的英雄单位"), TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopReplaceHero : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("原部队(Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize, PortLabel("英雄预制体(GameObject)")]
        public ValueInput PrefabHero { get; private set; }

        [DoNotSerialize, PortLabel("部队(Troop)")]
        public ValueOutput TroopOuput { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>(nameof(Troop), null);
            PrefabHero = ValueInput<GameObject>(nameof(PrefabHero), null);
            TroopOuput = ValueOutput<Troop>(nameof(TroopOuput));
        }

        protected override void DoAction(Flow flow)
        {
            var prefabHero = flow.GetValue<GameObject>(PrefabHero);

            var troop = BoltUtil.GetTroop(flow,Troop);
            flow.SetValue(TroopOuput, troop);

            if (null == prefabHero || null == troop )
            {
                return;
            }
            
            // Add HERO unit
            List<TroopUnit > addedUnits =  BoltTroopAddUnit.AddUnit(troop, prefabHero, 1);
            foreach (var unit in addedUnits)
            {
                unit.AddProperty("Hero");
            }

            // remove first unit ( not hero unit )
            try
            {
              
                if (troop.Units.Count >= 2)
                {
                    TroopUnit theFirstUnit = troop.Units[0];
                    TroopUnit addedHero = addedUnits[0];
                    
                    troop.Units[0] =addedHero;
                    troop.Units[troop.Units.Count - 1] = theFirstUnit;
                    
                    addedHero.Agent.Warp(theFirstUnit.transform.position);
                    troop.RemoveUnit(theFirstUnit, true);
                    SWSNetworkManager.shared.Destroy(theFirstUnit.gameObject);
                }
                
                troop.Data.PrefabHero = prefabHero;


            }
            catch {

            }
            

            
        }
    }
}
