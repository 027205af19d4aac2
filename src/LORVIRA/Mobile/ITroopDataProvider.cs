/*
 * Contract that exposes a list of troop configuration items from TroopDataMgr.
 */
using Mivador.Unit;
using System.Collections.Generic;
using static Mivador.Unit.TroopDataMgr;

namespace LORVIRA.Mobile
{
    public interface ITroopDataProvider
    {
        IList<TroopDataMgrItem> TroopConfiguration { get; }
    }
}
