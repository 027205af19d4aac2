/*
 * Brush category bit flags; Everything is 0b1111, the OR of all four categories.
 */
using System;
using UnityEngine;

namespace Mivador {
    [Flags]
    public enum EnumMapEditBrushType {
        Brush           = 0b_1000,
        Single          = 0b_0001,
        Decoration      = 0b_0010,
        Special         = 0b_0100,

        Everything      = 0b_1111,
    }

}
