/*
 * Serializable logic unit kinds: normal, switch and loop.
 */
using System;

namespace Mivador {
    [Serializable]
    public enum EnumLogicUnitType {
        Normal,
        Switch,
        Loop,
    }
}
