/*
 * String tokens naming ability effects and hero traits; each value is the constant's own name
 * except in one case.
 */
namespace Mivador.Unit {
    public static class AbilityToken {
        public const string BUILDING_DAMAGE_MULTIPLIER                          = "BUILDING_DAMAGE_MULTIPLIER";
        /// <summary>
        /// Its value is BUILDING_CONSTRUCT_HP_INCREASE, which differs from the constant's name, so
        /// compare against the constant rather than against a literal of its name.
        /// </summary>
        public const string SIEGEMACHINE_CONSTRUCT_HP_INCREASE                  = "BUILDING_CONSTRUCT_HP_INCREASE";
        /// <summary>
        /// From this line on, each value matches its name exactly.
        /// </summary>
        public const string SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION     = "SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION";
        public const string HERO_TRAIT_UNIT_AFFECTED_BY_HEROFATIGUE             = "HERO_TRAIT_UNIT_AFFECTED_BY_HEROFATIGUE";
        public const string SIEGE_MACHINE_ATTACK_INCREASE                       = "SIEGE_MACHINE_ATTACK_INCREASE";
        public const string HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION                = "HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION";
        public const string HERO_TRAIT_WILL_NOT_BE_KILLED                       = "HERO_TRAIT_WILL_NOT_BE_KILLED";
        public const string HERO_TRAIT_ALWAYS_FLEE                              = "HERO_TRAIT_ALWAYS_FLEE";
    }
}
