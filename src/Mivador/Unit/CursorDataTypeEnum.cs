/*
 * Serializable cursor kinds, grouped as attack modes, disabled or inefficient attack, ability
 * move, artillery operation and artillery ammo.
 */
using System;

namespace Mivador.Unit {
    [Serializable]
    public enum CursorDataTypeEnum {

        Free_Attack,
        Free_AttackMove,
        LockTarget,
        LockTarget_Filter,
        HoldPosition_LargeRange,
        HoldPosition_SmallRange,
        AttackBuilding,

        /// <summary>
        /// Disabled and inefficient variants of the attack cursors.
        /// </summary>
        Free_AttackDisabled,
        AttackDisabled,
        AttackInefficient,

        Ability_Move,
        Ability_MoveDisabled,

        OperateArtillery,
        OperateArtilleryDisabled,

        ArtilleryAmmo,
        ArtilleryAmmoDisabled,
    }
}
