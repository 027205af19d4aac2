/*
 * Reuses the knock-down ability's level table to raise hero HP instead, and has no triggered
 * effect.
 */
using UnityEngine;
namespace Mivador.Unit
{
    public class AbilityPassive_HeroHPIncrease : AbilityPassive_KnockDownIncrease
    {
        public override void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {

            try
            {
                // Only the gain over the previous level is added: values 10 and 25 give +15 at
                // level 2. A bad level is swallowed by the catch.
                _effectValue = ListData[0].ListEffectValues[levelStartFrom1 - 1];
                if (levelStartFrom1 > 1)
                {
                    _effectValue -= ListData[0].ListEffectValues[levelStartFrom1 - 2];
                }
                hero.HeroHP.Enhanced += Mathf.RoundToInt(_effectValue);

            }
            catch
            {

            }
        }
        public override void OnTrigger(Troop t)
        { }
    }
}
