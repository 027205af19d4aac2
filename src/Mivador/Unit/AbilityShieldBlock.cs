using UnityEngine;

namespace Mivador.Unit
{
    // should combined with unit passive ability
	// seealso
	// DataTroopUnit 中 PassivitiesAbility 可以定义 名字为 "AbilityShieldBlock" 
	// Ability 的时候, 可以在指定的 TroopUnit 上添加了 盾牌格挡概率
	// Troop 中也可以 直接配置 Ability 赠送给 TroopUnit
	// 等价于 contain unit 的Ability
    public class AbilityShieldBlock : TroopAbilityPassiveBase {

        public const string KeyAbilityShieldBlock = "KeyAbilityShieldBlock";
        protected override object[] GetDescriptionParams() {
            // Shown as a percentage: a Value of 0.75 becomes 75.
            return new object[] { Value * 100 };
        }
        [Header("盾格挡概率. 例如 0.25 表示 25% 格挡概率")]
        public float Value = 0.75f;

        [Header("是否仅对队长有效")]
        public bool CaptainOnly = false;
        
        public override void OnTroopUnitsReady(Troop t) {
            base.OnTroopUnitsReady(t);
            if (t == null) {
                return;
            }

            // Captain-only mode assumes Units holds at least one entry, with index 0 as the
            // captain.
            if (CaptainOnly) {
                t.Units[0].AddProperty(KeyAbilityShieldBlock, Value);
            } else {
                foreach (var subUnit in t.Units) {
                    // Units that already carry a block chance keep their own value.
                    if (!subUnit.ContainProperty(KeyAbilityShieldBlock)) {
                        subUnit.AddProperty(KeyAbilityShieldBlock, Value);
                    }
                }
            }
        }
        
    }
    
}
