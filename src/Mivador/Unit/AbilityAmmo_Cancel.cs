/*
 * Cancel ability paired with the ammo supply ability. Add2UI shows it as the troop's only current
 * ability. Triggering it raises ShouldCancelAmmoOperation, removes that list and orders the troop
 * to move-attack to its own position; each UI change is announced with the same update message.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityAmmo_Cancel : TroopAbilityBase
    {
        [HideInInspector]
        public bool ShouldCancelAmmoOperation = false;

        public override void OnTrigger(Troop t)
        {
            if (t == null)
            {
                return;
            }
            ShouldCancelAmmoOperation = true;
            t.RemoveCurrentListAbility();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);

            t.ExecuteCommandToPostionTemporarilyChangeDestinationPriority(t.transform.position, TroopCommandEnum.MOVEATTACK, 0);
        }

        public void Add2UI(Troop t)
        {
            // Reset here, so each new supply starts with the flag off until OnTrigger raises it.
            ShouldCancelAmmoOperation = false;
            var l = new List<ITroopAbility> { this };
            t.Add2CurrentListAbility(l, false);
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
        }

        public void RemoveFromUI(Troop t)
        {
            t.RemoveCurrentListAbility();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
        }
    }
}
