/*
 * Defines a command node that moves a troop to a target point with a MOVE command and can wait
 * until the command finishes. DoAction stores the troop and the wait flag in fields. It snaps the
 * destination and corrects it for reachability, then lets TroopMgr adjust it to avoid overlapping
 * other troops. CoDoAction reads those fields and polls IsCommandFinished each frame before
 * leaving through Exit.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;
using Object = UnityEngine.Object;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 部队警戒区域")]
    [UnitSubtitle("部队移动到指定位置并警戒该区域")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopGuardPosition : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("目标地点 (Vector3)")]
        public ValueInput Destination { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("是否等待结束(等待部队移动到指定位置后，动作结束)")]
        public ValueInput IsWait { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        
        protected Troop _last;
        protected bool _isWait;
        
        protected override void CustomDefinition()
        {
            _last = null;
            Troop = ValueInput<Troop>("Troop", null);
            Destination = ValueInput<Vector3>("Destination");
            IsWait = ValueInput<bool>("IsWait", false);
            // No getter is attached to this port. It only gets a value when DoAction sets it,
            // which happens even when the troop is null.
            TroopOutPut = ValueOutput<Troop>("TroopOutPut");
        }

        protected override System.Collections.IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);
            var troop = _last;
            var isWait = _isWait;
            if (troop != null && isWait)
            {
                while (false == troop.IsCommandFinished)
                {
                    yield return null;
                }
            }
            yield return Exit;
        }

        protected override void DoAction(Flow flow)
        {
            _last = BoltUtil.GetTroop(flow, Troop);
            var toPos = flow.GetValue<Vector3>(Destination);
            _isWait = flow.GetValue<bool>(IsWait);
            if (_last != null)
            {
                /*
                 * 先修正 toPos 的高度和值，使其与起始点保持同高度.(GridSzie的步长)
                 * 再修正 toPos 的导航可达性.
                 */
                toPos = NavMeshExtensions.SuggestPosReachable(_last.transform.position, GameUtility.NormalizePositionV3(toPos), _last.Agent.agentTypeID,
                    v=>GameUtility.NormalizePositionV3(v), GameUtility.GridSize);
                _last.SetDestination(toPos);
                // SetDestination receives the corrected point first. The MOVE command then uses
                // the position TroopMgr returns after overlap avoidance.
                toPos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_last, toPos);
                _last.ExecuteCommand(TroopCommandEnum.MOVE, toPos);
            }
            flow.SetValue(TroopOutPut, _last);
            // The throw comes after the move is issued and the output is set, so the troop still
            // moves when the event is not a coroutine.
            if (_isWait && false == flow.isCoroutine)
                throw new Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}", this));
        }
    }
}
