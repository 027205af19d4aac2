/*
 * Base win/lose condition that registers with GameServiceMgr on Start and unregisters on destroy.
 * By default IsTrue returns IsWin, so a plain win condition holds and a plain lose condition never
 * does.
 */
using UnityEngine;
using Variables = Mivador.Condition.Variables;

namespace Mivador
{
    public class GameWinLost_Base : MonoBehaviour, Mivador.Condition.ICondition
    {
        public bool IsWin = true;

        public bool SupportMultiplayer;
        public int ConditionTroopTeam;

        public virtual bool IsTrue(Variables v)
        {
            return IsWin;
        }

        protected void Start()
        {
            GameServiceMgr.Register(this);
        }

        protected void OnDestroy()
        {
            GameServiceMgr.UnRegister(this);
        }
    }
}
