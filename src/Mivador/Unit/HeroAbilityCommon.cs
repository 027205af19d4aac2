/*
 * Passive hero ability that, when triggered, adds fixed bonuses to the hero's HP, attack,
 * knock-down chance and knock-down resistance through their Enhanced parts. It also builds a
 * player-facing text that lists only the non-zero bonuses.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄保护
    /// 
    /// </summary>
    public class HeroAbilityCommon : HeroAbilityBase
    {
        // 英雄法术被激活时， 为英雄提升的百分点实数数值。
        // 英雄法术激活时持续时间范围

        public int HPMaximumIncrease;
        public int AtkMaximumIncrease;
        public float KnockDownRatioIncrease;
        public float ResistranceKnockDownRatioIncrease;

        public override void OnTrigger(HeroSaveData hero)
        {
            // Each trigger adds the bonuses again, so triggering twice doubles them, and nothing
            // here takes them back.
            hero.HeroHP.Enhanced += HPMaximumIncrease;
            hero.HeroAtk.Enhanced += AtkMaximumIncrease;
            hero.HeroKnockDown.Enhanced += KnockDownRatioIncrease;
            hero.HeroKnockDownResist.Enhanced += ResistranceKnockDownRatioIncrease;
        }

        public override string Description
        {
            get
            {
                var ret = string.Empty;
                if (HPMaximumIncrease != 0)
                {
                    ret += string.Format("Increase hero's max HP by {0}.", HPMaximumIncrease);
                }
                if (AtkMaximumIncrease != 0)
                {
                    // A newline goes in only after an earlier line exists. HP 50 with knock-down
                    // 2.5 gives two lines joined by one newline, and all-zero fields give an empty
                    // string.
                    ret += string.IsNullOrEmpty(ret) ? "" : "\n";
                    ret += string.Format("Increase hero's max AP by {0}.", AtkMaximumIncrease);
                }
                // The float fields are compared with Mathf.Approximately, so tiny rounding residue
                // counts as zero and adds no line.
                if (!Mathf.Approximately(KnockDownRatioIncrease, 0))
                {
                    ret += string.IsNullOrEmpty(ret) ? "" : "\n";
                    ret += string.Format("Increase the chance of knocking down opponent by {0} point(s).", KnockDownRatioIncrease);
                }
                if (!Mathf.Approximately(ResistranceKnockDownRatioIncrease, 0))
                {
                    ret += string.IsNullOrEmpty(ret) ? "" : "\n";
                    ret += string.Format("decrease the chance of being knocked down by {0} point(s).", ResistranceKnockDownRatioIncrease);
                }
                return ret;
            }
            set
            {
                // The setter only stores into DataDescription; the getter above ignores that value
                // and rebuilds the text from the fields.
                DataDescription = value;
            }
        }
    }
}
