/*
 * Obsolete ulong bit IDs; Attack is 1 << 10, which is 1024, leaving bits 2 to 9 unused.
 */
using UnityEngine;

namespace Mivador.Unit {
    [System.Obsolete]
    public static class UnitActionID {
        public const ulong Unknown      = 0;
        public const ulong Idle         = 1 << 0;
        public const ulong PathFinding  = 1 << 1;
        public const ulong Attack       = 1 << 10;
    }
}
