/*
 * Cancels a pending construction for a troop. On trigger it re-enables the troop, clears its
 * current ability list, refreshes the ability UI, destroys the placement indicator and
 * ready-to-build objects, and sends the troop to a normalized copy of its own position. The
 * activation, interruption and finish hooks are empty, so finishing does not destroy this object
 * as the base class does.
 */
using UnityEngine;
using Mivador.Core;
using Mivador.Unit;
using System;
using LORVIRA;

namespace Mivador.Unit
{
    public class TroopAbilityCancelConstruct : TroopAbilityBase
    {
        [HideInInspector]
        public GameObject ConstructPosIndicatorGameObject;
        [HideInInspector]
        public GameObject ReadyConstructGameObject;
        [NonSerialized]
        public TroopAbilityConstructBase Ability;

        /// <summary>
        /// A plain stored property that replaces the base getter, which builds localized text with
        /// duration and cooldown lines.
        /// </summary>
        public override string Description { get; set; }
        public override void OnTrigger(Troop t)
        {
            if (t == null)
            {
                return;
            }
            t.enabled = true;
            t.BattleEnable = true;
            t.RemoveCurrentListAbility();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
            if (this.ConstructPosIndicatorGameObject != null)
            {
                Destroy(this.ConstructPosIndicatorGameObject);
            }
            if (this.ReadyConstructGameObject != null)
            {
                Destroy(this.ReadyConstructGameObject);
            }
            AbilityCountAddedWhenCancel = 0;
            Vector2 normalized_dest = GameUtility.NormalizePositionV2(t.transform.position);
            // Only x and z are normalized; the troop's current height is kept as the y value.
            t.SetDestination(new Vector3(normalized_dest.x, t.transform.position.y, normalized_dest.y), false, true);
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS && Singleton<TroopMgr>.shared.TroopSelected != null)
            {
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
            }
        }
        public int AbilityCountAddedWhenCancel { get; set; }
        public override void OnActive(Troop t, object customData)
        {

        }
        public override void OnInterruption(Troop t)
        {
        }

        public override void OnFinish(Troop t)
        {
        }
    }
}
