/*
 * Restores a troop's ability and records it. The direct trigger also starts a cooldown of 1, while
 * the bolt trigger path does not. In RTS mode it then asks the UI to refresh the selected troop's
 * abilities.
 */
using Mivador.Core;
using System;
using UnityEngine;

namespace Mivador.Unit
{

    public class AbilityElixir : TroopAbilityBase
    , IBoltTriggerAbility
    {
        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            StartCD(1);
            InternalOnTrigger(t);
        }

        protected void InternalOnTrigger(Troop t)
        {
            t.RestoreAbility(true);
            RecordAbility();
            
            // The refresh message goes out only in RTS mode and only when t is the selected troop,
            // because that is the troop whose abilities the UI shows.
            if (TroopMgr.UserInteractionMode== TroopMgr.UserInteractionModeEnum.RTS
                && t == Singleton<TroopMgr>.shared.TroopSelected)
            {
                Share<MessageCenter>.shared.SendMessage(
                    "WM.UI.UPDATETROOPABILITY",
                    Singleton<TroopMgr>.shared.TroopSelected);
            }
        }

        public bool IsAllFinished => true;

        [Obsolete("Use BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams Parameters) instead")]
        public bool BoltTriggerAbility(
            Troop t
            , int abilityLevelStartFrom1
            , float timeout
            , object w
            , object l
            , Action<bool> onFinished)
        {
            // The obsolete overload does nothing and always reports false, so only the params
            // overload applies the effect.
            return false;
        }

        public bool BoltTriggerAbility(
            BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Unlike OnTrigger, this path skips base.OnTrigger and StartCD, so no cooldown starts
            // here.
            InternalOnTrigger(p.troop);
            return true;
        }
    }
}
