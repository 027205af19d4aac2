using System;
using UnityEngine;
using System.Linq;

namespace Mivador
{
    namespace Unit
    {

        /// <summary>
        /// A toggleable ice-arrow ability whose per-level data sets an arrow count and the strength
        /// and length of a slow. Each spawned WeaponArrow gets an OnHitTarget handler that adds a
        /// movement-speed debuff to the unit it hits, and Init loads the arrow count into Count.
        /// </summary>
        public class AbilityProjetile_IceArrow : TroopAbilityToggleGroup<AbilityProjetile_IceArrow.Data>
        {
            [Serializable]
            public class Data
            {
                [HeaderAttribute("箭矢数量")]
                public int ArrowCount;
                [HeaderAttribute("目标移动速度减速百分比(小数) 负数")]
                public float MoveSpeedPercent = -0.25f;
                [HeaderAttribute("目标减速时间 (秒)")]
                public float Duration = 5.0f;
            }

            public override void OverwriteGameObjectData(GameObject go, int level)
            {
                if (null == go)
                {
                    return;
                }

                try
                {
                    var data = DataByLevelStartFrom1(AbilityLevel);
                    var wp = go.GetComponent<WeaponArrow>();
                    if (null != wp)
                    {
                        // The handler captures the data read here, so a later level change does
                        // not alter arrows already spawned, and a new buff object is made on every
                        // hit.
                        wp.OnHitTarget += (TroopUnit tu) =>
                        {
                            var debuff = new BuffMovementSpeed();
                            debuff.BuffDuration = data.Duration;
                            debuff.MoveSpeedPercent = data.MoveSpeedPercent;
                            tu.AddBuff(debuff);
                        };
                    }
                }
                catch { }
            }

            protected override object[] GetDescriptionParams()
            {
                var data = DataByLevelStartFrom1(AbilityLevel);
                return new object[] { data.ArrowCount, data.MoveSpeedPercent, Duration };
            }

            public override void Init()
            {
                base.Init();
                // Count and the maximum count both start from the level's ArrowCount.
                this.Count = DataByLevelStartFrom1(AbilityLevel).ArrowCount;
                UpdateMaxCount(this.Count);
            }
        }
    }
}
