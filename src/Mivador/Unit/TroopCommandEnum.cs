/*
 * Troop commands with explicit values from 0 to 9, so stored numbers stay stable.
 */
using System;
using UnityEngine;

namespace Mivador.Unit {
    public enum TroopCommandEnum {
        NONE = 0,
        MOVE = 1,
        MOVEATTACK = 2,
        HOLD_POSITION = 3,
        ATTACK = 4,
        [HideInInspector]
        STOPALLACTION = 5,// 内部保留方法，外部不要调用

        MOVEATTACK_SLOWLY = 6,
        [Obsolete(" use either MOVE or MOVEATTACK")]
        FOLLOW = 7,
        [Obsolete(" use either MOVE or MOVEATTACK")]
        GUARD = 8,

        /// <summary>
        /// OPERATOR takes 9, after the obsolete values 7 and 8.
        /// </summary>
        OPERATOR = 9,
    }
}
