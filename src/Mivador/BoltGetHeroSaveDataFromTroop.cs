/*
 * Visual Scripting node with a control port that, when run, finds the Troop behind an object input
 * and writes that troop's HeroSaveData to the Data output. Data has no getter, so it carries a
 * value only after DoAction has set it on the same flow.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get) 获取部队HeroSaveData")]
    [UnitSubtitle("Get troop's HeroSaveData")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetHeroSaveDataFromTroop : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队(object)")]
        public ValueInput TargetTroopObject;

        [DoNotSerialize]
        [PortLabel("获取的HeroSaveData")]
        public ValueOutput Data;

        protected override void CustomDefinition()
        {
            TargetTroopObject = ValueInput("TargetTroopObject", (object)null);
            Data = ValueOutput<HeroSaveData>("Data", null);
        }

        protected override void DoAction(Flow flow)
        {
            var TroopObject = flow.GetValue(this.TargetTroopObject);
            if (TroopObject == null)
            {
                Debug.LogError("Bolt Get HeroSaveData Error, Invalid Troop Object");
                return;
            }

            Troop troop = null;
            // A Component counts only if it is itself a Troop, while a GameObject is searched with
            // GetComponent. Any other object type returns without logging and leaves Data unset.
            if (TroopObject is Component com)
            {
                troop = com as Troop;
            }
            else if (TroopObject is GameObject go)
            {
                troop = go.GetComponent<Troop>();
            }
            else
            {
                troop = null;
                return;
            }

            // Reached when the component was not a Troop or the GameObject has no Troop component.
            if (troop == null)
            {
                Debug.LogError("Bolt Get HeroSaveData Error, Invalid Troop Component or the all Troop Units are already dead");
                return;
            }

            // This is the only place Data gets a value; every earlier return leaves it unset on
            // this flow.
            flow.SetValue(Data, troop.Data.TheHeroSaveData);
            return;
        }
    }
}
