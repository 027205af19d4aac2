/*
 * Scene component that holds one coin market. Opening it shows that market for the currently
 * selected troop, and destroying it clears the market's shared remaining-count table.
 */
using UnityEngine;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    public class InGameCoinMarketInstance : MonoBehaviour
    {
        public InGameCoinMarket Market;

        public void OnOpenMarket()
        {
            var troop = Singleton<TroopMgr>.shared.TroopSelected;
            InGameCoinMarketCurrent.current.InitMarket(troop, Market);
        }
        private void OnDestroy()
        {
            Market.Clear();
        }
    }
}
