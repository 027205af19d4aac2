/*
 * When a troop is created, adds SiegeMachineAttackIncrease, 1.0 by default, to the troop's
 * SIEGE_MACHINE_ATTACK_INCREASE float property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特点: 攻城器大师, 当控制大型攻城器时, 攻击力提升
    /// </summary>
    public class HeroTraitSiegeMachineMaster : HeroTraitBase
    {
        public float SiegeMachineAttackIncrease = 1.0f;

        public override void OnTroopCreate(Troop t)
        {
            base.OnTroopCreate(t);
            t.IncreaseFloatProperty("SIEGE_MACHINE_ATTACK_INCREASE", SiegeMachineAttackIncrease);
        }
    }
}
