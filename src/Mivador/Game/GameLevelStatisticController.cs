/*
 * Handles the end of a level once. On the game-result message it passes the result mask in w, with
 * group 0, to GameServiceMgr to decide whether the player won. A coroutine then adds a day to the
 * current save, pays the level bonus on a win, waits the view's settle delay in real time and
 * loads the main menu scene if one is configured. A reset message re-arms the handler and stops
 * the pending coroutine, so a queued scene load is cancelled.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Game
{
    public class GameLevelStatisticController : MonoBehaviour
    {
        [MVCMember]
        private GameLevelStatisticView _view = null;
        bool _dealt = false;

        #region Message

        [OnMessage("WM.GAME.RESULT")]
        void OnMsgGameResult(object w, object l)
        {
            // Later result messages are ignored until a reset clears the flag.
            if (_dealt) return;
            _dealt |= true;

            var is_player_win = GameServiceMgr.GetWinStatusFromMaskByGroupID((int)w, 0);

            StartCoroutine(CoShowStatistic(is_player_win));
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        void OnMsgGameReset(object w, object l)
        {
            _dealt = false;
            StopAllCoroutines();
        }
        #endregion

        IEnumerator CoShowStatistic(bool isPlayerWin)
        {
            // The day is counted on a loss as well; only the bonus depends on winning.
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Days += 1;

            if (isPlayerWin)
                Bonus();

            // Realtime waiting keeps the delay running even when the time scale is zero.
            yield return new WaitForSecondsRealtime(_view.SettleDelay);

            if (!string.IsNullOrEmpty(Singleton<GameData>.shared.MainMenuSceneName))
                GameUtility.LoadScene(Singleton<GameData>.shared.MainMenuSceneName);
        }

        void Bonus()
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot == null) return;
            var level_bonus_config = Singleton<GameData>.shared.LevelBonusConfig; if (level_bonus_config == null) return;
            var registered_troops = CurrentBaseT<GameHeroMgr>.current.ListTroopSurvial;
            var count_troop = registered_troops.Count;

            foreach (var troop in registered_troops)
            {
                if (troop == null) continue;

                if (troop.Data == null) continue;
                if (troop.Data.TheHeroSaveData == null) continue;

                // Each bonus is split evenly among the surviving troops and rounded, so 100
                // experience over 3 troops gives 33 each. An empty list skips the loop, so the
                // zero count is never used as a divisor.
                troop.Data.TheHeroSaveData.Experience += Mathf.RoundToInt(level_bonus_config.Experiences * 1f / count_troop);
                troop.Data.TheHeroSaveData.UnitExperience += Mathf.RoundToInt((level_bonus_config.DogTags * 1f) / count_troop);
            }

            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins += level_bonus_config.Coins;
        }
    }
}
