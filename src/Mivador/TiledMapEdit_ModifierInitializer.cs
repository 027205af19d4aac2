/*
 * Creates a modifier component on the given GameObject from a key. "MaxHealth", "HealthPercent"
 * and "TroopSpawner" each add their own component type. Any other key adds nothing and returns
 * null, so callers must check the result.
 */
using UnityEngine;

namespace Mivador
{
    public static class TiledMapEdit_ModifierInitializer
    {
        public static ITilePropertyModifier RegisterInitializer(string modifierKey, GameObject go)
        {
            ITilePropertyModifier result = null;
            switch (modifierKey)
            {
                case "MaxHealth":
                    result = go.AddComponent<TiledMapEdit_MaxHealthModifier>();
                    break;

                case "HealthPercent":
                    result = go.AddComponent<TiledMapEdit_HealthPercentModifier>();
                    break;
                    
                case "TroopSpawner":
                    result = go.AddComponent<TiledMapEdit_TroopSpawnerModifier>();
                    break;
            }

            return result;
        }
    }
}
