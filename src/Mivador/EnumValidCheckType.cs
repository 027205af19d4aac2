/*
 * Validity check kinds with explicit values, so stored numbers stay stable if members are
 * reordered.
 */
namespace Mivador {
    public enum EnumValidCheckType {
        UNIT_GREATER_THAN   = 0,
        UNIT_LESS_THAN      = 1,
        UNIT_FULL           = 2,

        LEVEL_GREATER_THAN  = 3,
        LEVEL_LESS_THAN     = 4,

        GROUP_IS            = 5,
        TEAM_IS             = 6,

        UNIT_TYPE_IS        = 7,
        HAS_HERO            = 8,

        /// <summary>
        /// Jumps to 100, leaving 9 to 99 unassigned.
        /// </summary>
        TROOP_GREATER_THAN  = 100,
    }
}
