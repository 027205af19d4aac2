/*
 * A buildable trap ability whose per-level data sets the trap's fuze and stun radii, stun
 * duration, number of uses and lifetime. Init picks the data for the current AbilityLevel. The
 * callbacks wired in Awake need it, because two of them return early while m_data is null and the
 * third reads it directly. Awake registers three callbacks on the base class. One scales the range
 * markers on the semi-transparent preview. One builds the network instantiate parameters. One
 * configures the TrapBase and the child colliders on the created object. Restore reruns Init, so
 * the uses refill from the level data.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityTrap : BuildConstructingUpgradableT<AbilityTrap.AbilityTrapData>
    {
        /// <summary>
        /// Per-level tuning values, with Header labels for the inspector. Per its label, a LifeTime
        /// of 0 or less means the trap never expires.
        /// </summary>
        [Serializable]
        public class AbilityTrapData
        {
            [Header("是否友伤")]
            public bool TeammateDamage;
            [Header("触发半径")]
            public float FuzeRadius = 0.5f;
            [Header("眩晕半径")]
            public float StunRadius = 2.5f;
            [Header("眩晕时间")]
            public float StunEffectDuration = 3.0f;
            [Header("使用次数")]
            public int MaxCount = 3;
            [Header("陷阱有效时间 (到时自动销毁，单位 秒，<= 0 表示永久 )")]
            public float LifeTime = -1f;
        }

        /// <summary>
        /// Data for the current AbilityLevel, assigned in Init and null before it runs.
        /// </summary>
        AbilityTrapData m_data;

        protected override void Awake()
        {
            base.Awake();
            // Preview callback. Direct children named FuzeShower and RangeShower are scaled
            // uniformly, so a FuzeRadius of 0.5 gives a scale of (0.5, 0.5, 0.5). Children with
            // other names are left as they are.
            BeforeSemiSemiTransparentIsVisible += (go) =>
            {
                if (null == go || null == m_data)
                {
                    return;
                }

                foreach (Transform t in go.transform)
                {
                    var deviceAround = t;
                    if (deviceAround.name == "FuzeShower")
                    {
                        t.localScale = m_data.FuzeRadius * Vector3.one;
                    }
                    else if (deviceAround.name == "RangeShower")
                    {
                        t.localScale = m_data.StunRadius * Vector3.one;
                    }
                }
            };

            // Builds a positional array: a zero, the group ID of _LastTroop, the stun radius and
            // the fuze radius. It reads m_data and _LastTroop with no checks, so Init must have
            // run and a last troop must be set before this is invoked.
            NetworkInstantiateParameters += () =>
            {
                return new object[]
                {
                    0,
                    _LastTroop.GroupID,
                    m_data.StunRadius,
                    m_data.FuzeRadius
                };
            };

            AfterCreation += (go) =>
            {
                if (null == go || null == m_data)
                {
                    return;
                }

                // DefaultDamage is zeroed so the trap deals no default damage. Its effect is the
                // knock-down, whose duration comes from the stun time.
                var trap = go.GetComponentInChildren<TrapBase>();
                if (null != trap)
                {
                    trap.LifeTime = m_data.LifeTime;
                    trap.DefaultDamage = 0;
                    trap.TeammateDamage = m_data.TeammateDamage;
                    trap.KnockDownDuration = m_data.StunEffectDuration;

                    trap.UnitSound.CriPlaySound("Unit_Global", "Unit_Global_Trap_Set");
                }

                // Uses the same marker scaling as the preview, and also sizes the two trigger
                // spheres. TrapEffectRange gets the stun radius and TrapFuze gets the fuze radius.
                // With the defaults, that is 2.5 and 0.5 before any transform scale.
                foreach (Transform t in go.transform)
                {
                    var deviceAround = t;
                    if (deviceAround.name == "FuzeShower")
                    {
                        t.localScale = m_data.FuzeRadius * Vector3.one;
                    }
                    else if (deviceAround.name == "RangeShower")
                    {
                        t.localScale = m_data.StunRadius * Vector3.one;
                    }
                    else if (deviceAround.name == "TrapEffectRange")
                    {
                        var c = t.GetComponent<SphereCollider>();
                        if (null != c)
                        {
                            c.radius = m_data.StunRadius;
                        }
                    }
                    else if (deviceAround.name == "TrapFuze")
                    {
                        var c = t.GetComponent<SphereCollider>();
                        if (null != c)
                        {
                            c.radius = m_data.FuzeRadius;
                        }
                    }
                }
            };
        }

        public override void Init()
        {
            base.Init();
            // Levels start from 1; AbilityLevel selects the entry.
            m_data = DataByLevelStartFrom1(AbilityLevel);

            // MaxCount and Count are both reset to the level's use count (3 by default), so every
            // Init refills the charges.
            MaxCount = Count = m_data.MaxCount;
        }

        public override void Restore()
        {
            // When the base refuses a restore, the remaining uses stay as they are.
            if (!CanRestore)
            {
                return;
            }

            base.Restore();
            // Init after base.Restore re-reads the level data and refills Count.
            Init();
        }

        protected override object[] GetDescriptionParams()
        {
            // Reads the level data directly rather than m_data, so descriptions work before Init
            // has run.
            var d = DataByLevelStartFrom1(AbilityLevel);
            // The argument list depends on lifetime. A timed trap passes four values (stun radius,
            // stun time, uses, lifetime), while a permanent one passes only stun radius and stun
            // time. Each description format therefore has to match its argument count.
            if (d.LifeTime > 0.0f)
            {
                return new object[]
                {
                    d.StunRadius,
                    d.StunEffectDuration,
                    d.MaxCount,
                    d.LifeTime
                };
            }
            else
            {
                return new object[]
                {
                    d.StunRadius,
                    d.StunEffectDuration
                };
            }
        }
    }
}
