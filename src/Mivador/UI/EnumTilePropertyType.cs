/*
 * Tile property kinds; CUSTOM sits far from the others at 0xffffff, which is 16777215.
 */
using UnityEngine;

namespace Mivador.UI {
    public enum EnumTilePropertyType {
        STRING = 0,
        BOOL = 1,

        INT = 2,

        FLOAT = 3,

        PERCENT = 4,


        CUSTOM = 0xffffff
    }
}
