/*
 * A battle variant of the campaign event: when its conditions pass it sends a load-level message
 * with the first level's info and CanAvoid instead of showing dialogue.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
[CreateAssetMenu(fileName = "New CampaignMapBattleEvent", menuName = "_Test/CampaignMap/Battle event")]
public class Game_CampaignMapEventBattle : Game_CampaignMapEventBase
{
    public bool CanAvoid;
    public List<GameLevelInformationScriptableObject> ListLevels;

    /// <summary>
    /// Ignores back, always overwrites previousEvent and does not record the trigger; failed
    /// conditions fall back to pE as in the base class.
    /// </summary>
    public override void OnTriggered(Game_CampaignMapEventBase pE = null, bool back = false)
    {
        previousEvent = pE;
        Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = this;
        if (!Condition.Checklist(ListConditions))
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = pE;
            Game_CampaignMapEventMgr.instance.LoadEvent(pE, true);
            return;
        }
        Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_LEVEL", ListLevels[0].LevelInfo, CanAvoid);
    }


}
