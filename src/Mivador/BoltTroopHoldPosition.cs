/*
 * Defines a command node that makes a troop hold a position. It clears special battle statuses,
 * turns off positive attack mode, sets a hold radius, and issues a MOVEATTACK command to the
 * destination after TroopMgr adjusts it to avoid overlapping other troops. DoAction stores the
 * troop and the wait flag in fields, and when waiting was requested CoDoAction polls
 * IsCommandFinished each frame before Exit.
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
    [UnitTitle("(Command) 部队据守")]
    [UnitSubtitle("部队移动到指定位置并据守")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopHoldPosition : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标地点 (Vector3)")]
        public ValueInput Destination { get; private set; }

        [DoNotSerialize]
        [PortLabel("据守半径( float )")]
        public ValueInput HoldRadius { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待部队移动到指定位置后，动作结束)")]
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
            HoldRadius = ValueInput("HoldRadius", 0.0f);
            IsWait = ValueInput<bool>("IsWait", false);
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
            _isWait = flow.GetValue<bool>(IsWait);
            if (_last != null)
            {
                _last.ClearAllSpecialBattleStatus();
                // Only units whose BattleMgr.CurrentBattle is a TroopUnitBattleBase have
                // PositiveAttackMode switched off; units with other battle types are left
                // unchanged.
                foreach (TroopUnit unit in _last.Units)
                {
                    TroopUnitBattleBase currentBattle = unit.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                    if (currentBattle != null)
                        currentBattle.PositiveAttackMode = false;
                }
                // HoldRadius defaults to 0 when nothing is connected, and the value is stored on
                // the troop as read.
                var holdRadius = flow.GetValue<float>(HoldRadius);
                _last.HoldRadius = holdRadius;
                var toPos = _last.transform.position;
                // If reading Destination throws, toPos stays at the troop's current position, so
                // the command targets where the troop already stands, after overlap adjustment.
                try
                {
                    toPos =  flow.GetValue<Vector3>(this.Destination);
                }
                catch (System.Exception e)
                {
                }
                _last.SetDestination(toPos);
                toPos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_last, toPos);
                _last.ExecuteCommand(TroopCommandEnum.MOVEATTACK, toPos);
            }

            // The output is set even when the troop is null, and the wait check throws only after
            // the command was issued.
            flow.SetValue(TroopOutPut, _last);
            if (_isWait && false == flow.isCoroutine)
                throw new Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}", this));
        }
    }
}
