using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 属性升级解锁
    /// 
    /// 小队最大HP/AP 等级起始为1
    /// 
    /// 修改属性， 器材
    /// Hero.HeroAPLevel, TroopAbilityUnitAttribute_MaxLevel
    /// Hero.HeroHPLevel, TroopAbilityUnitAttribute_MaxLevel
    /// Hero.UnitAPLevel, TroopAbilityUnitAttribute_MaxLevel
    /// Hero.UnitHPLevel, TroopAbilityUnitAttribute_MaxLevel
    /// Hero.UnitInitialCount, 
    /// 
    /// AbilityTroopAPLevel_MaxLevel
    /// AbilityTroopHPLevel_MaxLevel
    /// AbilityTroopUnitCount_MaxLevel
    /// </summary>
    public class HeroAbilityUnitAttributeLevelUnlock : HeroAbilityBase
    {
        public int MaxLevelUnlockStartFrom1; // 解锁等级

        public override void OnTrigger(HeroSaveData hero)
        {
            // Stored as a string and overwritten, not raised, so a later trigger with a lower
            // value lowers the cap again. The same key holds the cap for hero and unit HP and AP
            // levels.
            hero.DictCustom.Dict["TroopAbilityUnitAttribute_MaxLevel"] = MaxLevelUnlockStartFrom1.ToString();
        }
    }
}
