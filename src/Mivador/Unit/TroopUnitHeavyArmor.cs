/*
 * Mirrors the heavy-armor swing to other clients over Photon: the attacker calls
 * PunHeavyArmorAttack_OthersJustPlayAnimation, and each remote copy plays the attack animation and
 * wielding sound through Battle_HeavyArmor, which the battle component assigns in OnAwake.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public  class TroopUnitHeavyArmor : TroopUnitShield
    {
        [System.NonSerialized]
        public TroopUnitBattle_HeavyArmor Battle_HeavyArmor;

        public void PunHeavyArmorAttack_OthersJustPlayAnimation()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunHeavyArmorAttack", Photon.Pun.RpcTarget.Others);
        }

        [Photon.Pun.PunRPC]
        public void Internal_PunHeavyArmorAttack()
        {
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            UnitSound.PlaySound(Battle_HeavyArmor.SEWielding);
        }
    }
}
