/*
 * Serializable parameter value types, from primitives to game data such as troops and routes.
 */
using System;

namespace Mivador {
    [Serializable]
    public enum EnumParamType {
        INT,
        FLOAT,
        STRING,
        BOOL,
        POSITION,
        TROOP,
        RANGE,
        SPAWN_DATA,
        ABILITY,
        ROUTE,
    }
}
