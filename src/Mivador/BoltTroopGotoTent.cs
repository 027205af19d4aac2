/*
 * Defines a command node that claims a free tent building function for a troop and sends the troop
 * to the tent. DoAction records the troop and the claimed building function in fields. CoDoAction
 * copies them into locals and, when Wait is true, polls each frame until that building function's
 * Owner is no longer the troop. It then waits two more frames and one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("[Command]部队进入帐篷")]
    [UnitSubtitle("部队进入帐篷")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopGotoTent : BoltCustomUnitWithControlPort
    {
        /// <summary>
        /// Set by DoAction only after a successful claim; null means no tent was claimed.
        /// </summary>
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
        
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            Tent = ValueInput<GameObject>("Tent", null);
            Wait = ValueInput<bool>("Wait", true);

            TroopOutput = ValueOutput<Troop>("TroopOutput", (flow) => BoltUtil.GetTroop(flow, Troop));
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);
            var needWait = flow.GetValue<bool>(Wait);
            // Copied into locals because the next DoAction call on this node resets both fields.
            var lastBF = _lastBF;
            var lastTroop = _lastTroop;
            if (false == needWait)
                yield break;
            // If no tent was claimed, lastBF is null and the loop is skipped, but the two frames
            // and the one-second delay still run.
            while (lastBF != null && null != lastTroop && lastBF.Owner == lastTroop)
            {
                yield return null;
            }
            
            yield return null;
            yield return null;
            yield return new WaitForSeconds(1);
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
            
            var bf = tent.GetComponentInChildren<IBuildingFunction>();
            // The claim fails when the tent has no IBuildingFunction in its children, when it
            // already has an owner, or when its group maps to a different team than the troop's
            // group.
            if(null == bf || null != bf.Owner || TroopTeamMgr.GetTeamByGroupID(bf.GroupID) != TroopTeamMgr.GetTeamByGroupID(troop.GroupID))
                return;

            _lastBF = bf;
            bf.Owner = troop;
            troop.SetDestination(tent.transform.position, false, true);
        }
    }
}
