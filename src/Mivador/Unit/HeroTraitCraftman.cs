/*
 * When a troop is created, adds SiegeMachineHPIncreament, a fraction defaulting to 1.0, to the
 * troop's BUILDING_CONSTRUCT_HP_INCREASE float property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特点: 匠人, 提升攻城兵种HP
    /// </summary>
    public class HeroTraitCraftman : HeroTraitBase
    {
        [Header("小队建造的攻城器 HP 增加百分比， 小数形式")]
        public float SiegeMachineHPIncreament = 1.0f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.IncreaseFloatProperty("BUILDING_CONSTRUCT_HP_INCREASE", SiegeMachineHPIncreament);
        }
    }
}
