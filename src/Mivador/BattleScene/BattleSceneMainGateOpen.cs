/*
 * Opens the castle gate a set time after the game starts, then closes it later unless the wall has
 * broken or enemies have got in. Each step changes the animator triggers and the gate's IsDoorOpen
 * flag together, and the start message is acted on only once.
 */
using System.Collections;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.BattleScene
{
    /// <summary>
    /// 战役城池大门打开动画
    /// </summary>
    public class BattleSceneMainGateOpen : MonoBehaviour
    {
        public float WaitTime = 3;
		public float DoorOpenDuration = 20;

		public Animator Anim;
		public TroopUnitBuildingGate Gate;

		bool _init;
		bool _wallBreak;

		void Awake()
		{
			Share<MessageCenter>.shared.Register(this);
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this);
		}

		[OnMessage("WM.GAME.START")]
		void OnMsgGameStart(object w, object l)
		{
			if (_init)
				return;
			_init = true;

			StartCoroutine(CoStart());
		}

		[OnMessage("WM.WALL.BREAK")]
		void OnMsgWallBreak(object w, object l)
		{
			// This and the enemy-enter message only keep the gate open at the end; neither opens
			// it early.
			_wallBreak = true;
		}

		[OnMessage("WM.ENEMY.ENTER")]
		void OnMsg(object w, object l)
		{
			_wallBreak = true;
		}

		IEnumerator CoStart()
		{
			yield return new WaitForSeconds(WaitTime);

			//faster animation speed will miss signals to RequestWallBreak/OpenWallGate/CloseWallGate
			Anim.ResetTrigger("OpenDoor");
			// Clearing both triggers first stops a leftover trigger from firing the wrong
			// transition.
			Anim.ResetTrigger("CloseDoor");
			Anim.SetTrigger("OpenDoor");
            Gate.IsDoorOpen = true;

            yield return new WaitForSeconds(DoorOpenDuration);

			// The flag is checked only once, after DoorOpenDuration has passed since opening.
			if (!_wallBreak)
			{
                Gate.IsDoorOpen = false;
                Anim.ResetTrigger("OpenDoor");
				Anim.ResetTrigger("CloseDoor");
				Anim.SetTrigger("CloseDoor");
			}
		}

	}
}
