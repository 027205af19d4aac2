/*
 * Battle lifecycle for a troop unit, plus a custom attack hook that validates a candidate and runs
 * the attack as a coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit {
    public interface ITroopUnitBattle {
        void StartBattle();
        void ForceStartBattle();
        /// <summary>
        /// The flag chooses whether to also disable the game object.
        /// </summary>
        void StopBattle(bool disableGameObject);
        GameObject BattleGameObject { get; }
    }

    public interface ITroopUnitBattleAttackCustom {
        bool IsValid(TroopUnit selfTU, TroopUnit targetCandidate, System.Collections.Generic.List<TroopUnit> listTargets);
        IEnumerator CoAttack(TroopUnit selfTU, TroopUnit targetCandidate, System.Collections.Generic.List<TroopUnit> listTargets);
    }
}
