/*
 * Keeps artillery ammo counts and the chosen ammo in step across Photon peers, acting only when
 * the current battle is of the matching type.
 */
using Mivador.Unit;
using Photon.Pun;
using LORVIRA;
using System.Linq;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitArtillery : TroopUnit
    {
        [PunRPC]
        public void Internal_PunSyncAmmo(int[] ammoCount)
        {
            if (BattleMgr.CurrentBattle is TroopUnitBattleArtillery battle)
            {
                bool shouldColor = false;
                System.Collections.Generic.IEnumerable<LORVIRA.Ammo> ammos = battle.Artillery.Ammos;
                // Slots are compared up to the shorter of the two lengths; e.g. local counts (3,
                // 5) and incoming (3, 6) flash the battle because slot 1 gains ammo.
                for (int i = 0, j = Mathf.Min(ammos.Count(), ammoCount.Length); i < j; i++)
                {
                    if (ammos.ElementAt(i).Count < ammoCount[i])
                    {
                        shouldColor = true;
                        break;
                    }
                }
                if (shouldColor)
                {
                    battle.FlashColor();
                }
                battle.Artillery.SyncAmmo(ammoCount);
            }
        }

        /// <summary>
        /// The counts go only to other clients, so the caller keeps its own values; in
        /// single-player nothing is sent.
        /// </summary>
        public void PunSyncAmmo(int[] ammoCount)
        {
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers && m_view)
            {
                this.m_view.RPC("Internal_PunSyncAmmo", RpcTarget.Others, new object[] { ammoCount });
            }
        }

        [PunRPC]
        public void Internal_PunChangeAmmo(int index)
        {
            if (BattleMgr.CurrentBattle is TroopUnitBattle_Catapult battle)
            {
                battle.ChangeAmmo(index);
            }
        }

        public void PunChangeAmmo(int index)
        {
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers && m_view)
            {
                // RpcTarget.All includes the sender, so the change runs once on every peer; in
                // single-player the handler is called directly.
                this.m_view.RPC("Internal_PunChangeAmmo", RpcTarget.All, new object[] { index });
            }
            else
            {
                Internal_PunChangeAmmo(index);
            }
        }
    }
}
