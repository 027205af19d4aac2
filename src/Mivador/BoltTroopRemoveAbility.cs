
#if UNITY_EDITOR
#endif

using UnityEngine;

using Unity.VisualScripting;
using System;
using UnityEngine.Rendering;
using Mivador.Unit;

namespace Mivador{
    [UnitCategory("部队"), UnitTitle("(技能) 部队移除技能( 限 主动，建造，高级指令 )"), UnitSubtitle("部队移除新技能"), TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopRemoveAbility : BoltCustomSimpleUnitWithControlPort
    {
        [Serializable]
        public enum OptionEnum {
            Do_Nothing = 0,
            UpgradeToNextLevel_KeepCount = 1,
            UpgradeToNextLevel_DefaultCount = 2,
            AddCount = 3

        }

        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize, PortLabel("技能预制体 (Prefab)")]
        public ValueInput Prefab { get; private set; }

        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>(nameof(Troop), null);
            Prefab = ValueInput<GameObject>(nameof(Prefab), null);

            TroopOutPut = ValueOutput<Troop>(nameof(TroopOutPut), (flow) => { return BoltUtil.GetTroop(flow,Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow,Troop);

            
            var prefab =  flow.GetValue<GameObject>(Prefab);

            if ( null == troop  || null == prefab  )
            {
                return;
            }

            TroopAbilityBase ability = prefab.GetComponentInChildren<TroopAbilityBase>();

            if (  null == ability ) {
                return;
            }

            if(  ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility 
            &&   ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Constructing
            &&   ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand)
            {
                return;
            }

            troop.RemoveAbilityByName(ability.name);

            if (troop.Selected)
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", troop);
            }
           
        }
    }
}
