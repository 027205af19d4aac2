/*
 * A toggleable arrow ability whose 1-based per-level data gives an arrow count and a damage
 * multiplier. Init loads the arrow count into Count and passes it to UpdateMaxCount.
 * OverwriteGameObjectData scales a spawned WeaponArrow's DefaultDamage, and the IWeaponMultiplier
 * property exposes the same multiplier.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Mivador
{
    namespace Unit
    {

        public class AbilityProjetile_DamageMultiplierArrow : TroopAbilityToggleGroup<AbilityProjetile_DamageMultiplierArrow.Data>, Mivador.Weapon.IWeaponMultiplier
        {
            [Serializable]
            public class Data
            {
                [HeaderAttribute("箭矢数量")]
                public int ArrowCount;
                [HeaderAttribute("伤害倍率")]
                public float DamageMultiplier;
            }

            float Mivador.Weapon.IWeaponMultiplier.Multiplier
            {
                get
                {
                    // If the level data can't be read, the getter falls back to 1, which leaves
                    // damage unchanged; the setter ignores writes.
                    try
                    {
                        return DataByLevelStartFrom1(AbilityLevel).DamageMultiplier;
                    }
                    catch { }

                    return 1.0f;
                }
                set { }
            }

            public override void OverwriteGameObjectData(GameObject go, int level)
            {
                if (null == go)
                {
                    return;
                }

                try
                {
                    // The damage is multiplied in place, so each call scales the arrow again; any
                    // exception is swallowed and leaves the object as it was.
                    var data = DataByLevelStartFrom1(AbilityLevel);
                    var wp = go.GetComponent<WeaponArrow>();
                    if (null != wp)
                    {
                        wp.DefaultDamage *= data.DamageMultiplier;
                    }
                }
                catch { }
            }

            protected override object[] GetDescriptionParams()
            {
                var data = DataByLevelStartFrom1(AbilityLevel);
                return new object[] { data.ArrowCount, data.DamageMultiplier };
            }

            public override void Init()
            {
                base.Init();
                // Count starts at the current level's ArrowCount, and the same value goes to
                // UpdateMaxCount.
                this.Count = DataByLevelStartFrom1(AbilityLevel).ArrowCount;
                UpdateMaxCount(this.Count);
            }
        }
    }
}
