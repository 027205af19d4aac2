/*
 * Serializable entry: an ability prefab, its level, and the level at which it is gained.
 */
using UnityEngine;

namespace Mivador.Unit {
    [System.Serializable]
    public struct TroopAbilityGainData {
        public GameObject AbilityPrefab;
        public int AbilityLevel;
        public int GainOnLevel;
    }
}
