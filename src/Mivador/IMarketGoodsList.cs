/*
 * Exposes the list of market goods that a catalogue supplies.
 */
using System.Collections.Generic;

namespace Mivador {
    public interface IMarketGoodsList {
        List<IMarketGoods> ListIGoods { get; }
    }
}
