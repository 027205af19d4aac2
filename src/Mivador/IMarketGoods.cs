/*
 * Describes one market item: display data, count limits, sharing scope, and per-troop validity,
 * price, level and granting.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador {
    public interface IMarketGoods {
        string Key { get; }
        string Title { get; }
        string Description { get; }
        Sprite GoodsIcon { get; }
        int MaxCount { get; }
        int OwnCount { get; }
        EnumGoodsShareType ShareType { get; }
        bool RequireTroopSelection { get; }

        /// <summary>
        /// Returns combined status flags; VALID, which is zero, means no problem was found.
        /// </summary>
        EnumGoodsValidStatus CheckValid(Troop t);
        void GetItem(Troop t);
        int GetPrice(Troop t);
        object GetCustomProperty(string key);
        int GetCurrentLevel(Troop t);
    }
}
