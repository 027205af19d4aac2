// The market building (Game/Building/Market): a neutral shop whose bubble offers each of the player's
// squads near it a button that opens the battle's goods for that squad.
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        public const string MarketPrefab = "Game/Building/Market";

        static void RegisterMarket()
        {
            Network(MarketPrefab, Market);
        }

        static GameObject Market()
        {
            var market = NearbyBuilding<TroopUnitBuildingMarket>("Market", 5);
            market.MarketSelectionBubble = ButtonBubble("MarketBubble");
            market.ThisMarket = new InGameCoinMarket { GoodsList = Resources.Load<MarketGoodsList>("Game/Market/BattleGoods"), Neutral = true };
            return market.gameObject;
        }
    }
}
