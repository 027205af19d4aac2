/*
 * Passive ability that raises ResistranceKnockDownRatio on a troop's units by the Increment of the
 * current level's data. When CaptainOnly is set, only the first unit is affected. Each unit stores
 * the Data last applied under a key tied to this ability's game object, so applying the ability
 * again adds only the difference.
 */
namespace Mivador.Unit
{
    using UnityEngine;

    public class AbilityPassive_ResistranceKnockDownRatioIncrease : TroopAbilityUpgradableT<AbilityPassive_ResistranceKnockDownRatioIncrease.Data>
    {
        [Header("是否仅对队长有效")]
        public bool CaptainOnly;

        public override TroopAbilityTypeEnum AbilityType
        {
            get
            {
                return TroopAbilityTypeEnum.PassiveAbility;
            }
            set
            {
            }
        }

        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            try
            {
                // Worked example: a stored Increment of 2 and a current-level Increment of 5 add
                // 3, and the same level applied again adds 0. Any exception is swallowed.
                string propertyKey = "AbilityPassive_ResistranceKnockDownRatioIncrease" + base.gameObject.GetInstanceID();
                Data property = tu.itemInfo.GetProperty<Data>(propertyKey, null);
                Data data = DataByLevelStartFrom1(AbilityLevel);
                float delta = data.Increment;
                if (property != null)
                {
                    delta -= property.Increment;
                }
                tu.ResistranceKnockDownRatio += delta;
                tu.itemInfo.AddProperty(propertyKey, data);
            }
            catch
            {
            }
        }

        protected override object[] GetDescriptionParams()
        {
            Data data = DataByLevelStartFrom1(AbilityLevel);
            return new object[] { data.Increment };
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (t == null)
            {
                return;
            }
            // CaptainOnly treats Units[0] as the captain.
            if (CaptainOnly)
            {
                EffectOnUnit(t.Units[0], AbilityLevel, -1);
                return;
            }
            foreach (TroopUnit unit in t.Units)
            {
                EffectOnUnit(unit, AbilityLevel, -1);
            }
        }

        [System.Serializable]
        public class Data
        {
            [Header("增加抗击倒值")]
            public float Increment;
        }
    }
}
