/*
 * Sets up a placeable mine ability on top of the upgradable construction base. Init picks the mine
 * data for the current level, and three callbacks hooked in Awake apply that data. Before the
 * semi-transparent preview is shown, and again after the mine is created, child objects named
 * FuzeShower and RangeShower are scaled to the fuze and explosion radii. After creation, the
 * trap's damage, its friendly-fire flag and the SphereCollider radii of TrapEffectRange and
 * TrapFuze are also set. The two GameObject callbacks return early until Init has filled m_data.
 */
using Mivador;
using System;
using UnityEngine;

namespace Mivador
{
	namespace Unit
	{
		/// <summary> 地雷
		/// 
		/// 类功能描述: 组合了 BuildConstructing 与 TroopAbilityUpgradable
		/// 
		/// 日期:2021/5/13
		/// 
		/// </summary>
		public class AbilityMine : BuildConstructingUpgradableT<AbilityMine.AbilityMineData>
        {
            /// <summary> 原始部署信息 </summary>
            [Serializable]
            public class AbilityMineData
            {
                /// <summary> 是否友伤 </summary>
                [Header("是否友伤")]
                public bool TeammateDamage;

                /// <summary> 触发半径 </summary>
                [Header("触发半径")]
                public float FuzeRadius = 0.5f;

                /// <summary> 爆炸半径 </summary>
                [Header("爆炸半径")]
                public float ExplosionRadius = 2.5f;

                /// <summary> 爆炸伤害 </summary>
                [Header("爆炸伤害")]
                public int ExplosionDamage = 500;

                /// <summary> 使用次数 </summary>
                [Header("使用次数")]
                public int MaxCount = 3;// 默认使用3次
            }

            // 当前数据
            private AbilityMineData m_data = null;

            /// <summary> 覆盖 </summary>
            protected override void Awake()
            {
                base.Awake();

                this.BeforeSemiSemiTransparentIsVisible += (GameObject go) =>
                {
                    if (null == go || null == m_data)
                        return;

                    foreach (Transform chtr in go.transform)
                    {
                        // The scale equals the radius, so a FuzeRadius of 0.5 gives a local scale
                        // of (0.5, 0.5, 0.5).
                        if (chtr.name == "FuzeShower")
                            chtr.transform.localScale = this.m_data.FuzeRadius * Vector3.one;
                        else if (chtr.name == "RangeShower")
                            chtr.transform.localScale = this.m_data.ExplosionRadius * Vector3.one;
                    }
                };

                this.NetworkInstantiateParameters += () =>
                {
                    // Four values go with the network spawn, in this order: a leading 0, the
                    // owning troop's group ID, the explosion radius and the fuze radius.
                    return new object[4] { 0, this._LastTroop.GroupID, m_data.ExplosionRadius, m_data.FuzeRadius };
                };

                this.AfterCreation += (GameObject go) =>
                {
                    if (null == go || null == m_data)
                        return;

                    // Damage and friendly fire come from the level data, so the prefab's own
                    // values are overwritten on every placement.
                    TrapBase tb = go.GetComponentInChildren<TrapBase>();
                    if (null != tb)
                    {
                        tb.DefaultDamage = m_data.ExplosionDamage;
                        tb.TeammateDamage = m_data.TeammateDamage;

                        // 地雷设置的声效
                        tb.UnitSound.CriPlaySound("Unit_Global", "Unit_Global_Mine_Set");
                    }

                    foreach (Transform chtr in go.transform)
                    {
                        if (chtr.name == "FuzeShower")
                            chtr.transform.localScale = this.m_data.FuzeRadius * Vector3.one;
                        else if (chtr.name == "RangeShower")
                            chtr.transform.localScale = this.m_data.ExplosionRadius * Vector3.one;

                        // Collider radii are set apart from the visual scale: TrapEffectRange gets
                        // the explosion radius and TrapFuze gets the fuze radius, 2.5 and 0.5 with
                        // the default data.
                        if (chtr.name == "TrapEffectRange")
                        {
                            SphereCollider col = chtr.GetComponent<SphereCollider>();
                            if (null != col)
                                col.radius = this.m_data.ExplosionRadius;
                        }
                        else if (chtr.name == "TrapFuze")
                        {
                            SphereCollider col = chtr.GetComponent<SphereCollider>();
                            if (null != col)
                                col.radius = this.m_data.FuzeRadius;
                        }
                    }
                };
            }

            /// <summary> 覆盖 </summary>
            public override void Init()
            {
                // Base Init runs first. Then the level's data replaces m_data, and both MaxCount
                // and the remaining Count are set to its MaxCount (3 uses by default), so a fresh
                // Init refills the uses.
                base.Init();

                // 更新数据
                this.m_data = this.DataByLevelStartFrom1(this.AbilityLevel);

                // 地雷重写Init 
                this.MaxCount = this.Count = this.m_data.MaxCount;
            }

            /// <summary> 覆盖 </summary>
            protected override object[] GetDescriptionParams()
            {
                // Reads the data again rather than using m_data, so it works before Init, and
                // returns the explosion radius first and the damage second.
                AbilityMineData data = this.DataByLevelStartFrom1(this.AbilityLevel);
                return new object[2] { data.ExplosionRadius, data.ExplosionDamage };
            }
        }
    }
}
