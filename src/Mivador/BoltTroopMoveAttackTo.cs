/*
 * Inherits everything from BoltTroopMoveTo and overrides only TroopCommand, which returns
 * MOVEATTACK.
 */
using UnityEngine;
using Unity.VisualScripting; // for Unit & DoNotSerialize
using Mivador.Unit;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 部队移动并攻击")]
    [UnitSubtitle("部队移动-攻击到指定位置")] //副标题
    [TypeIcon(typeof(Timer))] // Timer
    public class BoltTroopMoveAttackTo : BoltTroopMoveTo
    {
        protected override TroopCommandEnum TroopCommand { get { return TroopCommandEnum.MOVEATTACK; } }
    }

}
