
#if UNITY_EDITOR
#endif

using UnityEngine;

using Unity.VisualScripting;
using UnityEngine.Rendering;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队"), UnitTitle("(Command) 设置部队站位权限优先级"), UnitSubtitle("低优先级给高优先级让路，通常部队默认的优先级为 50"), TypeIcon(typeof(Timer))]
    public class BoltTroopSetDestinationPriority : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize, NullMeansSelf, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize, NullMeansSelf, PortLabel("优先级 (int) 小于0 表示清除优先级") ]
        public ValueInput Priority { get; private set; }

        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }


        protected Troop _last;

        protected override void CustomDefinition()
        {
            _last = null;

            Troop = ValueInput<Troop>(nameof(Troop), null);

            Priority = ValueInput<int>(nameof(Priority), 50);

            TroopOutPut = ValueOutput<Troop>(nameof(TroopOutPut));


        }

        protected override void DoAction(Flow flow)
        {
            _last = BoltUtil.GetTroop(flow,Troop);

            var value = flow.GetValue<int>(Priority);

            if ( value < 0 )
            {
                _last.m_destinationPriority = null;
            }
            else
            {
                _last.m_destinationPriority = value;
            }
            

            flow.SetValue(TroopOutPut, _last);
        }

        protected virtual void BeforeExecuteCommand(Troop t, TroopCommandEnum command, object w, object l)
        {


        }

        protected virtual TroopCommandEnum TroopCommand
        {
            get
            {
                return TroopCommandEnum.MOVE;
            }
        }



    }
}
