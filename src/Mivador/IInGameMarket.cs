/*
 * A market lists goods and reports its budget, and for a given troop it buys goods and reports how
 * many remain.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador {
    public interface IInGameMarket {
        bool RequireTroopSelectd { get; }
        Sprite Icon { get; } // market shop entrance
        int GetBudget();
        List<IMarketGoods> GetGoodsList();

        bool Purchase(Troop t, IMarketGoods item);
        int GetRemainCount(Troop t, IMarketGoods item);
    }
}
