/*
 * A lose condition that is never true; setting IsWin to false before base.Start registers it puts
 * its team bit into loseMask, so that team counts as unbeaten.
 */
using UnityEngine;
using Variables = Mivador.Condition.Variables;

namespace Mivador
{
    public class GameWinLost_RegisterGroupToMgr : GameWinLost_Base
    {
        void Start()
        {
            IsWin = false;
            base.Start();
        }

        public override bool IsTrue(Variables v)
        {
            return false;
        }
    }
}
