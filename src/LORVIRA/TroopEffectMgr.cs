using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// Plays a visual effect from Game/VisualEffect/ on a troop, such as "TroopUpgrade" on a level
    /// up. The effect follows the unit it is played on.
    /// </summary>
    public class TroopEffectMgr : Singleton<TroopEffectMgr>
    {
        private TroopEffectMgr()
        {
        }

        /// <summary>
        /// Played on the troop's captain; a troop without one gets nothing.
        /// </summary>
        public void Create(string effectName, Troop troop)
        {
            if (null == troop)
                return;
            Create(effectName, troop.CaptainUnit);
        }

        public void Create(string effectName, TroopUnit unit)
        {
            if (null == unit)
                return;
            Transform target = unit.transform;
            Singleton<EffectMgr>.shared.CreateEffect(effectName, target.position, target.rotation, Vector3.one, target);
        }
    }
}
