/*
 * Stone giant unit that relays attacks to other clients, which play the attack animation and store
 * the target's view ID for the throw.
 */
using Mivador.Weapon;
using Unity;
using UnityEngine;

namespace Mivador.Unit
{
	/// <summary>
	/// v5.5 子类 主要是区分动画配置规则
	/// </summary>
	public class TroopUnitHunkStone : TroopUnitRange
	{
        public TroopUnitBattle_HunkStone Battle_HunkStone;

        #region 规则
        /// <summary>
        /// 石巨人播放网络动画
        /// </summary>
		public void PunHunkStoneAttack_OthersJustPlayAnimation(int targetViewID)
		{
			// Single-player games skip the RPC.
			if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
				return;
			m_view.RPC("Internal_PunHunkStoneAttack", Photon.Pun.RpcTarget.Others, targetViewID);
		}

		[Photon.Pun.PunRPC]
		public void Internal_PunHunkStoneAttack(int targetViewID)
		{
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
			// Battle_HunkStone must already be set by the battle component's OnAwake.
			Battle_HunkStone.TargetViewID = targetViewID;
		}
		#endregion

	}
}
