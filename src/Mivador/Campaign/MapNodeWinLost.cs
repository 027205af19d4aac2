/*
 * Describes a win or loss rule for one team as a list of conditions, together with a serializable
 * wrapper that holds a list of such rules.
 */
using System;
using System.Collections.Generic;
using static Mivador.Campaign.MapNodeMgr;

namespace Mivador.Campaign
{
    [Serializable]
    /// <summary>
    /// 胜败条件项
    /// </summary>
    public class MapNodeWinLostItem
    {
        /// <summary>项KEY</summary>
        public string ItemKey;
        /// <summary>达成次条件项的条件</summary>
        public List<MapNodeEventCondition> ListConditions;
        /// <summary>条件队伍</summary>
        public int ConditionTeam;
        /// <summary>是否为获胜条件</summary>
        public bool IsWin;
        /// <summary>
        /// Every condition must hold. A null or empty list counts as satisfied.
        /// </summary>
        public bool Satisfied() 
        {
            if(ListConditions != null)
                foreach(var i in ListConditions)
                {
                    if(!i.Satisfied)
                        return false;
                }
            return true;
        }
    }
    [Serializable]
    public class MapNodeWinLostList
    {
        public List<MapNodeWinLostItem> TargetList;

        public MapNodeWinLostList()
        {
            TargetList = new List<MapNodeWinLostItem>();
        }
    }
}
