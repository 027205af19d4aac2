/*
 * Keeps the current save slot's battle history and the heroes' ready flags in line with game
 * messages. Awake registers the component with the MessageCenter and OnDestroy unregisters it. A
 * game-result message appends one win flag to BattleStatistic. A scene-reset message clears
 * IsReadyForBattle on every hero in the slot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    public class Campaign_BattleRecordResult : MonoBehaviour
    {
        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.GAME.RESULT")]
        public void GameRecordResult(object w = null, object l = null)
        {
            // The w argument must be a boxed int group ID, or this cast throws.
            int groupId = (int)w;
            bool isWin = GameServiceMgr.GetWinStatusFromMaskByGroupID(groupId, 0);
            // The list is created on the first result, so an older slot without one still records.
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic == null)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic = new List<bool>();
            }
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic.Add(isWin);
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        public void OnClearHeroReady(object w = null, object l = null)
        {
            foreach (var hero in Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes)
            {
                hero.IsReadyForBattle = false;
            }
        }
    }
}
