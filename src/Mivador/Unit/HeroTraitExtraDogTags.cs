/*
 * When learned, raises the hero's UnitDogTags by one after the base learn step.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长, 额外狗牌量
    /// </summary>
    public class HeroTraitExtraDogTags : HeroTraitBase
    {
        public int ExtraDogTags = 1;

        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {
            base.OnLearn(hero, levelStartFrom1);
            hero.UnitDogTags++;
        }
    }
}
