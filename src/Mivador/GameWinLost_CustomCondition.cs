/*
 * Returns the externally set ConditionStat; while its object is inactive it returns IsWin, so it
 * neither blocks a win nor causes a loss.
 */
using Mivador.Condition;
using UnityEngine;

namespace Mivador
{
    public class GameWinLost_CustomCondition : GameWinLost_Base
    {
        public bool ConditionStat;

        public override bool IsTrue(Variables v)
        {
            if (!gameObject.activeInHierarchy)
            {
                return IsWin;
            }
            return ConditionStat;
        }
    }
}
