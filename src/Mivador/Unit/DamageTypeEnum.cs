/*
 * Damage type bit flags; for example, SLASH|BLUNT is 3 and NONE is zero.
 */
using System;

namespace Mivador.Unit {
    [Flags]
    public enum DamageTypeEnum {
        NONE        = 0b_0000_0000,
        SLASH       = 0b_0000_0001,
        BLUNT       = 0b_0000_0010,
        PENETRATE   = 0b_0000_0100,
        SHOT        = 0b_0000_1000,
        BLUNT_IMPACT= 0b_0001_0000,
    }
}
