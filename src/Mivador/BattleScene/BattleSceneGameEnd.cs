/*
 * Shows the end-of-battle screen. The result message reads a team bitmask to decide whether the
 * player won and sets the next level index. The end message slows time to a stop, shows the win or
 * lose canvas, clears scene coroutines and game state, then waits for any input before clearing
 * all message receivers. The canvas choice reads _PlayerWin, so the result message must arrive
 * before the one-second slowdown ends.
 */
using Mivador.MainMenu;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.BattleScene
{
	public class BattleSceneGameEnd : MonoBehaviour
	{
		/// <summary>
		/// 下一局的LevelIndex
		/// </summary>
		public int LevelIndex = 1;

		public GameObject BackGround;
		public GameObject PlayerWinCanvas;
		public GameObject PlayerLoseCanvas;

		protected bool _PlayerWin;

		void Awake()
		{
			Share<MessageCenter>.shared.Register(this);
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this);
		}

		[OnMessage("WM.GAME.END")]
		void OnMsgGameEnd(object w, object l)
		{
			BackGround.SetActive(true);
			StartCoroutine(CoGameEnd());
		}

		[OnMessage("WM.GAME.RESULT")]
		void OnMsgGameResult(object w, object l)
		{
			int winResult = (int)w;
			// w holds one bit per winning team, and the player's team is the one for group 0. If
			// that team is 2 its bit is 4, so w = 5 counts as a win and w = 3 as a loss.
			_PlayerWin = (winResult & (1 << TroopTeamMgr.GetTeamByGroupID(0))) > 0;

			if (_PlayerWin)
			{
				OnMsgPlayerWinGame();
				return;
			}
			OnMsgPlayerLoseGame();
		}

		/// <summary>
		/// 玩家失败，则下一关是第1关
		/// </summary>
		void OnMsgPlayerLoseGame()
		{
			MainMenuTroopDataPrepare.NextLevelIndex = 1;
		}

		/// <summary>
		/// 玩家胜利，则下一关是当前设定的关卡
		/// </summary>
		void OnMsgPlayerWinGame()
		{
			// A win on level 1 or below leads to level 2; a win on any higher level leads back to
			// level 1.
			if (LevelIndex <= 1)
			{
				MainMenuTroopDataPrepare.NextLevelIndex = 2;
			}
			else
			{
				MainMenuTroopDataPrepare.NextLevelIndex = 1;
			}
		}

		System.Collections.IEnumerator CoGameEnd()
		{
			float timer = 0;
			float duration = 1;
			while (true)
			{
				// The timer adds unscaled time, because the scale being lowered would otherwise
				// slow the timer itself. After 0.5 s the scale is 0.5.
				Time.timeScale = Mathf.Lerp(1, 0, timer / duration);
				yield return null;
				timer += Time.unscaledDeltaTime;
				if (timer > duration)
					break;
			}
			AudioMgr.AddLowPass("GameEnd");
			if (_PlayerWin)
			{
				PlayerWinCanvas.SetActive(true);
			}
			else
			{
				PlayerLoseCanvas.SetActive(true);
			}

			Singleton<CoroutineUtil>.shared.StopAllCotoutines(EnumLifeTime.LIFETIME_SCENE);

			// Real time is used because timeScale is near zero by this point.
			yield return new WaitForSecondsRealtime(2f);

			GameUtility.Clear();

            //wait for actor pressing any key
            while (true)
			{
				if (Input.anyKeyDown || Input.GetMouseButtonDown(0) || Input.touchCount > 0)
				{
					break;
				}
				yield return null;
			}

			Share<MessageCenter>.shared.ClearAllMsgReceivers();

		}
	}
}
