
#if UNITY_EDITOR
#endif

using UnityEngine;

using Unity.VisualScripting;
using System;
using UnityEngine.Rendering;
using Mivador.Unit;
using System.Collections.Generic;
using LORVIRA;
namespace Mivador
{
    [UnitCategory("部队"), UnitTitle("(Select) 根据 [GroupID] 选择部队"), UnitSubtitle("Select Troop(s) By GroupID"), TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSelectByID : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("部队 GroupID")]
        public ValueInput TroopGroupID { get; private set; }

        [DoNotSerialize, PortLabel("部队 Troop 数组")]
        public ValueOutput Troops { get; private set; }

        [DoNotSerialize, PortLabel("部队 GameObject 数组")]
        public ValueOutput TroopGameObjects { get; private set; }

        [DoNotSerialize, PortLabel("部队数量")]
        public ValueOutput Count { get; private set; }
        
        [DoNotSerialize, PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }


        private int _count;

        protected override void CustomDefinition()
        {
            TroopGroupID = ValueInput<int>(nameof(TroopGroupID), -1);
            Troops = ValueOutput<Troop[]>(nameof(Troops));
            TroopGameObjects = ValueOutput<GameObject[]>(nameof(TroopGameObjects ));
            Count = ValueOutput<int>(nameof(Count));
            
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            Succession(Enter, ExitIfEmpty);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (_count <= 0)
            {
                return ExitIfEmpty;
            }
            return Exit;
        }

        protected override void DoAction(Flow flow)
        {
            var pair = InternalSelect(flow);
            var arrTroop = pair.Item1;
            var arrObject = pair.Item2;
            var count = pair.Item3;

            _count = count;

            flow.SetValue(Troops, arrTroop);
            flow.SetValue(TroopGameObjects, arrObject);
            flow.SetValue(Count, count);
        }

        protected (Troop[] troops, GameObject[] obts, int  ) InternalSelect(Flow flow)
        {
            List<Troop> troops = new List<Troop>();
            List<GameObject> objs = new List<GameObject>();

            var troopIDSelected = flow.GetValue<int>(TroopGroupID);

            foreach ( var troop in TroopMgr.shared.AllTroops )
            {
                if ( null == troop || null == troop.Units )
                {
                    continue;
                }

                if (  0 == troop.Units.Count )
                {

                    bool isPossessTroop = false;

                    if(!troop.HasPossessUnit) {
                        isPossessTroop = true;
                       

                    }else if ( PossessController.current.PossessUnit  == null || !PossessController.current.PossessUnit.IsUnitAlive)
                    {
                        isPossessTroop = true;
                    }
                    
                    if (isPossessTroop && null == troop._inTent)
                    {
                        continue;
                    }
                }
                
                var groupId = troop.GroupID;

                if(null != troop.Operator ){
                    groupId = troop.Operator.GroupID;
                }

                if ( troopIDSelected < 0 ||  troopIDSelected == groupId  )
                {

                    troops.Add(troop);
                    objs.Add(troop.gameObject);

                }
            }

            return (troops.ToArray(), objs.ToArray(), troops.Count );
        }
    }
}
