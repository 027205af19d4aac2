/*
 * Inherits everything from BoltTroopMoveTo and overrides only TroopCommand, which returns
 * MOVEATTACK_SLOWLY.
 */
using UnityEngine;
using Unity.VisualScripting; // for Unit & DoNotSerialize
using Mivador.Unit;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 部队缓慢移动并攻击")]
    [UnitSubtitle("部队缓慢移动-攻击到指定位置")] //副标题
    [TypeIcon(typeof(Timer))] // Timer
    public class BoltTroopMoveAttackSlowly : BoltTroopMoveTo
    {
        protected override TroopCommandEnum TroopCommand { get { return TroopCommandEnum.MOVEATTACK_SLOWLY; } }
    }

}
