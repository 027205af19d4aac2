/*
 * Holds the state until the game service manager exists and reports that the game has started,
 * checking on every update. While the manager is missing, the state keeps waiting.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Mandalore)]
	[Tooltip("等待直到玩家按下‘开始战斗’按钮。\nWait until user pressed the 'Start Game' button")]
	public class WaitForGameStart : FsmStateAction
	{
		public override void OnEnter()
		{
		}

		public override void OnUpdate()
		{
			if (Mivador.CurrentBaseT<Mivador.GameServiceMgr>.current == null)
			{
				return;
			}

			if (Mivador.CurrentBaseT<Mivador.GameServiceMgr>.current.bGameStart)
			{
				Finish();
			}
        }
	}
}
