/*
 * Detection flags; All equals Enemy|Friend, which is 0b0011.
 */
using System;

namespace Mivador.Unit {
    [Flags]
    public enum DetectionType {
        Enemy = 0b_0001,
        Friend = 0b_0010,

        All = 0b_0011
    }
}
