/*
 * Acts as a win/lose condition tied to a building. It holds when the parent TroopUnitBuilding is
 * missing or no longer alive, and returns IsWin while this object is inactive.
 */
using UnityEngine;
using Mivador.Condition;
using Mivador.Unit;

namespace Mivador.LevelDesign
{
    public class GameWinLost_Building : GameWinLost_Base
    {
        TroopUnitBuilding _tu = null;

        protected void Start()
        {
            _tu = GetComponentInParent<TroopUnitBuilding>();
            base.Start();
        }

        public override bool IsTrue(Variables v)
        {
            if (!gameObject.activeInHierarchy)
            {
                return IsWin;
            }
            if (_tu == null || !_tu.IsUnitAlive)
            {
                return true;
            }
            return false;
        }
    }
}
