/*
 * When triggered, stores MaxLevelUnlockStartFrom1 as a string under the hero's custom dictionary
 * key AbilityTroopUnitCount_MaxLevel, overwriting any earlier value.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 个数升级解锁法术
    /// 
    /// 小队最大人数 等级起始为1
    /// AbilityTroopUnitCount_MaxLevel
    /// </summary>
    public class HeroAbilityUnitCountLevelUnlock : HeroAbilityBase
    {
        public int MaxLevelUnlockStartFrom1; // 解锁等级

        public override void OnTrigger(HeroSaveData hero)
        {
            hero.DictCustom.Dict["AbilityTroopUnitCount_MaxLevel"] = MaxLevelUnlockStartFrom1.ToString();
        }
    }
}
