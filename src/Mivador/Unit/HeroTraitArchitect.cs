/*
 * When a troop is created, adds BuildingReducePercent, a fraction defaulting to 0.5, to the
 * troop's SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION float property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特色: 攻城器的建设者. 可以减少攻城器建设缩短时间
    /// </summary>
    public class HeroTraitArchitect : HeroTraitBase
    {
        [Header("建造速度减少百分比， 小数形式")]
        public float BuildingReducePercent = 0.5f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.IncreaseFloatProperty("SIEGEMACHINE_CONSTRUCT_BUILD_DURATION_REDUCTION", BuildingReducePercent);
        }
    }
}
