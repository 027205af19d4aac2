/*
 * On troop creation, adds Damage2BuildingTimes to the troop's BUILDING_DAMAGE_MULTIPLIER property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄专长: 造成额外建筑物伤害
    /// </summary>
    public class HeroTraitBuildingBreaker : HeroTraitBase
    {
        [Header("对建筑物造成 Damage2BuildingTimes 倍伤害")]
        public float Damage2BuildingTimes = 2.0f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            // Reads the current value, 0 if unset, and writes back the sum, so an existing 2 plus
            // the default 2 gives 4; a null troop writes nothing.
            var v = t?.Property("BUILDING_DAMAGE_MULTIPLIER", 0f) ?? 0;
            t?.AddProperty("BUILDING_DAMAGE_MULTIPLIER", Damage2BuildingTimes + v);
        }
    }
}
