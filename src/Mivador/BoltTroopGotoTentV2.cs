using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("[Command]部队进入普通帐篷 (V2, 带失败分支)")]
    [UnitSubtitle("部队进入帐篷")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopGotoTentV2 : BoltCustomUnitWithControlPort
    {
        private IBuildingFunction _lastBF;
        private Troop _lastTroop;
        
        [DoNotSerialize]
        [PortLabel("对象 (self, Troop)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("帐篷 (GameObject)")]
        [NullMeansSelf]
        public ValueInput Tent { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否等待结束")]
        public ValueInput Wait { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出对象 (Troop)")]
        public ValueOutput TroopOutput { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("如果失败")]
        public ControlOutput ExitIfFail{ get; private set;}
        
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            Tent = ValueInput<GameObject>("Tent", null);
            Wait = ValueInput<bool>("Wait", true);

            TroopOutput = ValueOutput<Troop>("TroopOutput", (flow) => BoltUtil.GetTroop(flow, Troop));
            ExitIfFail = this.ControlOutput("ExitIfFail");
            
            Succession(Enter, ExitIfFail);
        }
        

        /// <summary>
        /// Takes ExitIfFail when no tent slot could be assigned or the slot belongs to another
        /// troop. Otherwise it takes Exit at once when not waiting.
        /// </summary>
        protected override IEnumerator _CoDoAction(Flow flow)
        {
            var hasFatalError = false;
            DoAction(flow);
            var needWait = flow.GetValue<bool>(Wait);
            var lastBF = _lastBF;
            var lastTroop = _lastTroop;
            if (null == lastBF || null == lastTroop)
            {
                hasFatalError = true;
            }
            else if (_lastBF.Owner != null && _lastBF.Owner != lastTroop)
            {
                hasFatalError = true;
            }

            if (hasFatalError)
            {
                yield return ExitIfFail;
                yield break;
            }

            if (false == needWait)
            {
                yield return Exit;
                yield break;
            }

            
            // Waits until the troop leaves the tent, then two frames and 0.1 s before reading the
            // result.
            while (lastTroop.IsTroopInTent)
            {
                yield return null;
            }

            yield return null;
            yield return null;
            yield return new WaitForSeconds(0.1f);

            // Failure is the default, and success needs a living troop whose "KeyTentResult"
            // property equals 1.
            hasFatalError = true;
            
            if (null != lastTroop && lastTroop.IsTroopAlive)
            {
                if(lastTroop.Property("KeyTentResult", 0) == 1)
                    hasFatalError = false;
            }
            yield return hasFatalError? ExitIfFail : Exit;
        }

        protected override void DoAction(Flow flow)
        {
            _lastBF = null;
            _lastTroop = null;
            var troop = BoltUtil.GetTroop(flow, Troop);
            var tent = flow.GetValue<GameObject>(Tent);
            if (null == tent|| null == troop)
                return;
            _lastTroop = troop;
            // A compound tent hands out a free slot through IsAvailable; any other tent uses its
            // first IBuildingFunction.
            var bf = tent.GetComponentInChildren<TroopUnitBuildingFunction_TentCompound_limitless>();
            IBuildingFunction idleBF = null;
            if (null == bf)
            {
                idleBF = tent.GetComponentInChildren<IBuildingFunction>();
            }
            else
            {
                bf.IsAvailable(out idleBF);
            }

            if (null == idleBF)
                return;
            
            var groupID = idleBF.GroupID;
            // A slot already owned or on another team is rejected, leaving _lastBF null so the
            // coroutine fails.
            if(null == idleBF || null != idleBF.Owner || TroopTeamMgr.GetTeamByGroupID(idleBF.GroupID) != TroopTeamMgr.GetTeamByGroupID(troop.GroupID))
                return;

            _lastBF = idleBF;
            idleBF.Owner = troop;
            troop.SetDestination(tent.transform.position, false, true);
        }
    }
}
