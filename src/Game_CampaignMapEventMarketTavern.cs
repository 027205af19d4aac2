/*
 * An event variant that sends a market or tavern open message when the chosen selection's first
 * response carries MarketFlag or TavernFlag, then continues with the normal selection handling.
 */
using Mivador;
using UnityEngine;
[CreateAssetMenu(fileName = "New CampaignMktTvnEvent", menuName = "_Test/CampaignMap/Market&Tavern event")]
public class Game_CampaignMapEventMarketTavern : Game_CampaignMapEventBase
{
    public int MarketFlag = 98;
    public int TavernFlag = 99;

    public override bool OnSelected(int ButtonID)
    {
        // Only the first response's Flag is checked; the base OnSelected still runs afterwards, so
        // rewards and navigation apply as usual.
        if (ListSelections[ButtonID].ListResponds != null && ListSelections[ButtonID].ListResponds.Count != 0)
        {
            if (ListSelections[ButtonID].ListResponds[0].Flag == MarketFlag)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_MARKET");
            }
            if (ListSelections[ButtonID].ListResponds[0].Flag == TavernFlag)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_TAVERN");
            }
        }
        return base.OnSelected(ButtonID);
    }

}
