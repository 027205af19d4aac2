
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
    [UnitCategory("部队"), UnitTitle("(Select) 根据 [名称] 选择部队"), UnitSubtitle("根据名称选择部队"), TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSelectByName : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("TroopGroupName")]
        public ValueInput TroopGroupName { get; private set; }

        [DoNotSerialize, PortLabel("TroopName")]
        public ValueInput TroopName { get; private set; }

        [DoNotSerialize, PortLabel("部队 Troop 数组")]
        public ValueOutput Troops { get; private set; }

        [DoNotSerialize, PortLabel("部队 GameObject 数组")]
        public ValueOutput TroopGameObjects { get; private set; }

        [DoNotSerialize, PortLabel("部队数量")]
        public ValueOutput Count { get; private set; }

        [DoNotSerialize, PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }


        protected int _count;

        protected override void CustomDefinition()
        {
            TroopGroupName = ValueInput<string>(nameof(TroopGroupName), "");
            TroopName = ValueInput<string>(nameof(TroopName), "");
            Troops = ValueOutput<Troop[]>(nameof(Troops));
            TroopGameObjects = ValueOutput<GameObject[]>(nameof(TroopGameObjects));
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

        protected (Troop[] troops, GameObject[] obts, int) InternalSelect(Flow flow)
        {
            List<Troop> troops = new List<Troop>();
            List<GameObject> objs = new List<GameObject>();

            var groupNameTarget = flow.GetValue<string>(TroopGroupName);

            var troopNameTarget = flow.GetValue<string>(TroopName);

            foreach (var troop in TroopMgr.shared.AllTroops)
            {
                if ( string.IsNullOrEmpty(groupNameTarget) || groupNameTarget == troop.TroopReadableGroupName )
                {
                    if ( string.IsNullOrEmpty(troopNameTarget) || troopNameTarget == troop.TroopReadableName)
                    {
                        troops.Add(troop);

                        objs.Add(troop.gameObject);

                    }
                }
               
            }
            return (troops.ToArray(), objs.ToArray(), troops.Count);
        }

    }
}
