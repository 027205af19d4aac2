/*
 * Ranged battle behaviour for a turret that fires arrows from child fire points in one of two
 * modes. In single-shooter mode a coroutine waits for the attack interval, picks a random nearby
 * target and fires from the fire point closest to it. In multi-shooter mode each child of
 * FirePosRoot is a shooter with its own cone of view. A shooter that fires moves to an unavailable
 * list, and Update counts it down and returns it after AttackInterval, with the available shot
 * count kept between 0 and VirtualShooterCount. Both modes run only where TroopUnitReference is in
 * charge of the view, and they send shots through TroopUnitTurret.PunTurretAttack, which calls
 * back into CreateArrow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBattle_Turret : TroopUnitBattleRange
    {
        public enum BattleTypeEnum
        {
            [InspectorName("单个射手")]
            OneVirtualShooter,
            [InspectorName("多个射手,射击后仍然占据射击位置, CD 后离开射击位置")]
            MultiVirtualShooter_HoldPosition,
        }


        [Header("作战模式")]
        public BattleTypeEnum BattleType;
        [Header("箭矢预制体")]
        public GameObject PrefabArrow;

        [Header("箭矢发射位置")]
        public Transform FirePosRoot;
        [Header("射手数量")]
        public int VirtualShooterCount = 1;
        [Header("射手射角 (多射手模式)")]
        public float VirtualShooterFOV = 90;
        [Header("箭矢速度")]
        public float ArrowSpeed = 12.0f;
        [Header("箭矢风阻(预留，暂时未使用)")]
        public float Windage = 1.5f;

        /// <summary>
        /// Shots allowed in multi-shooter mode: reduced by one per shot, raised by one in Update
        /// when a shooter returns, and clamped to 0..VirtualShooterCount.
        /// </summary>
        protected int m_availableShooterCount = 0;
        /// <summary>
        /// Fire points cached for single-shooter mode only.
        /// </summary>
        protected List<Transform> m_firePosList = new List<Transform>();
        /// <summary>
        /// NextFireTime is a countdown in seconds while the shooter is unavailable, not an absolute
        /// time.
        /// </summary>
        protected class FireUnitInfo
        {
            public Transform FirePos;
            public float NextFireTime;
        }
        /// <summary>
        /// A shooter moves between these two lists: the battle loop moves it to the unavailable
        /// list when it fires, and Update moves it back.
        /// </summary>
        protected List<FireUnitInfo> m_listAvailableFireUnit = new List<FireUnitInfo>();
        protected List<FireUnitInfo> m_listUnAvailableFireUnit = new List<FireUnitInfo>();
        protected override bool IsInit()
        {
            // Ready once TroopUnitReference is set.
            return (null != TroopUnitReference);
        }

        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (null == data) return;

            // Battle data replaces the inspector defaults; a null item leaves them unchanged.
            AttackInterval = data.AttackInterval;
            ArrowSpeed = data.RangeArrowSpeed;
            Windage = data.RangeArrowWindage;
        }

        public override void StartBattle()
        {
            Internal_StartBattle();
        }
        public override void ForceStartBattle()
        {
            Internal_StartBattle();
        }
        protected override void Internal_StartBattle()
        {
            // 先停止上一次尝试
            if (null != m_lastTryStartBattleCoroutine)
            {
                // Stopping the previous coroutine keeps repeated StartBattle or ForceStartBattle
                // calls from stacking battle loops.
                StopCoroutine(m_lastTryStartBattleCoroutine);
            }
            m_lastTryStartBattleCoroutine = StartCoroutine(CoBattle());
        }

        protected override IEnumerator CoBattle()
        {
            if (BattleType == BattleTypeEnum.MultiVirtualShooter_HoldPosition)
            {
                // BattleType is read once when the coroutine starts, so changing it later takes
                // effect only on the next start.
                return CoBattleMultiVirtualShooter();
            }

            return CoBattleOneVirtualShooter();
        }

        private void Update()
        {
            if (m_listUnAvailableFireUnit.Count > 0)
            {
                // Iterates backwards so RemoveAt does not skip entries.
                for (int i = m_listUnAvailableFireUnit.Count - 1; i >= 0; i--)
                {
                    FireUnitInfo fui = m_listUnAvailableFireUnit[i];
                    // Counts down by frame time; the reset below restarts the countdown at
                    // AttackInterval for the next use.
                    fui.NextFireTime -= Time.deltaTime;
                    if (fui.NextFireTime <= 0)
                    {
                        // 下一次机会
                        fui.NextFireTime = AttackInterval;

                        m_listUnAvailableFireUnit.RemoveAt(i);
                        m_listAvailableFireUnit.Add(fui);


                        // 重新放回射击机会
                        ++m_availableShooterCount;
                        m_availableShooterCount = Mathf.Clamp(m_availableShooterCount, 0, VirtualShooterCount);
                    }

                }
            }
        }
        protected IEnumerator CoBattleMultiVirtualShooter()
        {
            // Cosine of half the cone: an FOV of 90 gives cos 45° ≈ 0.707, so a target is in view
            // when its direction lies within 45° of the fire point's forward.
            float validDot = Mathf.Cos(Mathf.Deg2Rad * VirtualShooterFOV / 2);
            // State is reset on every start, so a restart gives all shooters back.
            m_availableShooterCount = VirtualShooterCount;
            m_listAvailableFireUnit.Clear();
            m_listUnAvailableFireUnit.Clear();

            while (null == TroopUnitReference)
                yield return null;

            // Only the client that controls the view runs the firing loop; others get arrows
            // through the RPC.
            if (false == TroopUnitReference.InChargeOfThisView)
            {
                yield break;
            }

            if (null != FirePosRoot)
            {
                // Each direct child is one shooter; without FirePosRoot the list stays empty and
                // the loop only yields.
                foreach (Transform t in FirePosRoot)
                {
                    // 存储该射手初始位置
                    m_listAvailableFireUnit.Add(new FireUnitInfo() { FirePos = t, NextFireTime = AttackInterval });
                }
            }

            for (; 1 == 1;)
            {
                // 无法攻击
                if (m_listAvailableFireUnit.Count == 0)
                {
                    yield return null;
                    continue;
                }

                DetectTargets();
                if (IsTargetValid == false)
                {
                    // 目标无效
                    yield return null;
                    continue;
                }

                // 所有射手都没有机会攻击
                if (m_availableShooterCount <= 0)
                {
                    yield return null;
                    continue;
                }


                // 查找各个射手目前的射击该单位的可能性
                for (int i = m_listAvailableFireUnit.Count - 1; i >= 0; i--)
                {
                    FireUnitInfo fui = m_listAvailableFireUnit[i];

                    // 查询目标是否可射击
                    TroopUnit tuTarget = ValidUnit(fui.FirePos, validDot);
                    if (null != tuTarget)
                    {
                        m_listAvailableFireUnit.RemoveAt(i);
                        m_listUnAvailableFireUnit.Add(fui);

                        Vector3 errorCenter = tuTarget.MassCenter;
                        float maxErrors = 1;

                        // 距离越短,命中率越低
                        float distance = GameUtility.HorizonOffset(fui.FirePos.position, errorCenter).magnitude;
                        float nearestDistance = 6;
                        float farestDistance = 12;
                        // Scatter scales with horizontal distance: at 6 m or closer there is none,
                        // at 9 m it is up to ±0.5 m, and at 12 m or beyond up to ±1 m on x and z.
                        float distPercent = Mathf.Clamp01((distance - nearestDistance) / (farestDistance - nearestDistance));

                        errorCenter += new Vector3(Random.Range(-maxErrors, maxErrors), 0, Random.Range(-maxErrors, maxErrors)) * distPercent;

                        // 计算随机命中点   这里以三角腿士兵弓箭为基准，[-1,1]*[0,1]米范围
                        (TroopUnitReference as TroopUnitTurret).PunTurretAttack(fui.FirePos.position, errorCenter);

                        // 消耗攻击频次
                        --m_availableShooterCount;
                        // Stops once the shots are used up; shooters not reached this frame stay
                        // available.
                        if (m_availableShooterCount <= 0)
                        {
                            break;
                        }
                    }
                }
                yield return null;

            }
        }
        /// <summary>
        /// Returns a random unit from _nearestUnits that lies inside the fire point's cone, or null
        /// if none does.
        /// </summary>
        private TroopUnit ValidUnit(Transform firePos, float validDot)
        {
            List<TroopUnit> listValid = new List<TroopUnit>();
            if (_nearestUnits.Count > 0)
            {
                foreach (var tu in _nearestUnits)
                {
                    // 角度不满足
                    if (Vector3.Dot(GameUtility.HorizonOffset(tu.transform.position, firePos.position).normalized, firePos.forward) < validDot)
                    {
                        continue;
                    }

                    listValid.Add(tu);
                }
            }
            if (listValid.Count > 0)
            {
                return listValid[Random.Range(0, listValid.Count)];
            }

            return null;
        }
        protected IEnumerator CoBattleOneVirtualShooter()
        {
            while (null == TroopUnitReference)
                yield return null;

            if (false == TroopUnitReference.InChargeOfThisView)
            {
                yield break;
            }

            if (null != FirePosRoot)
            {
                // 缓存发射点
                m_firePosList.Clear();
                foreach (Transform t in FirePosRoot)
                {
                    m_firePosList.Add(t);
                }
            }

            for (; 1 == 1;)
            {
                // 是否可以攻击
                if (false == AttackIntervalConditionMatched)
                {
                    // 射击间隔不够
                    yield return null;
                    continue;
                }

                DetectTargets();
                if (IsTargetValid == false)
                {
                    // 目标无效
                    yield return null;
                    continue;
                }

                // 可以攻击,随机选取一个目标
                if (_nearestUnits.Count > 0)
                {
                    // 从列表中选择一个随机目标
                    var selectedUnit = _nearestUnits[Random.Range(0, _nearestUnits.Count)];

                    // 确保不是 null 再赋予目标
                    if (null != selectedUnit)
                    {
                        TargetSeeking = selectedUnit;
                    }
                }
                // 攻击动作
                m_lastAttackTime = Time.time;
                // The target unit's MassCenter replaces the passed position inside TurretAttack.
                TurretAttack(TargetSeeking.transform.position, null, TargetSeeking);
                yield return null;


            }
        }
        protected void TurretAttack(Vector3 targetPos, ITroopAbility arrowAbility, TroopUnit targetUnit = null, float maxErrors = 1)
        {
            GameObject arrow = PrefabArrow;

            if(null != targetUnit)
            {
                targetPos = targetUnit.MassCenter;
            }

            // 弓兵时最新修改的按距离 [6,12] 衰减散步
            Vector3 firePos = GetNearestFirePosition(targetPos);
            float distance = GameUtility.HorizonOffset(firePos, targetPos).magnitude;
            float nearestDistance = 6;
            float farestDistance = 12;
            float distPercent = Mathf.Clamp01((distance - nearestDistance) / (farestDistance - nearestDistance));

            // 计算随机命中点   这里以三角腿士兵弓箭为基准，[-1,1]*[0,1]米范围
            targetPos += new Vector3(Random.Range(-maxErrors, maxErrors), 0, Random.Range(-maxErrors, maxErrors)) * distPercent;

            // 发射弓箭
            (TroopUnitReference as TroopUnitTurret).PunTurretAttack(firePos, targetPos);
        }

        protected Vector3 GetNearestFirePosition(Vector3 targetPos)
        {
            if (m_firePosList.Count == 0)
            {
                // 复用现有的基地
                return TroopUnitReference.MassCenter;
            }

            // Compares squared distances to avoid square roots; on a tie the first point found is
            // kept.
            float minSqrMagnitude = Mathf.Infinity;
            Vector3 firePos = TroopUnitReference.MassCenter;
            foreach (var t in m_firePosList)
            {
                float sqrMagnitude = (t.position - targetPos).sqrMagnitude;
                if (sqrMagnitude < minSqrMagnitude)
                {
                    minSqrMagnitude = sqrMagnitude;
                    firePos = t.position;
                }
            }
            return firePos;
        }

        public void CreateArrow(Vector3 firePos, Vector3 targetPos, GameObject arrowPrefab)
        {
            Vector3 velocity = Vector3.zero;
            // Default is a straight-line velocity toward the target at ArrowSpeed.
            Vector3 originalVelocity = (targetPos - firePos).normalized * ArrowSpeed;

            float distance_delta_x = GameUtility.HorizonOffset(targetPos, firePos).magnitude;
            float height_y = Mathf.Abs(targetPos.y - firePos.y);
            // Flight time from horizontal distance: 12 m at 12 m/s gives 1 s.
            float time = distance_delta_x / ArrowSpeed;

            velocity = (targetPos - firePos).normalized * ArrowSpeed;

            // Shots of 5 m or less horizontally keep the straight-line velocity; longer ones use a
            // horizontal direction plus a vertical term.
            if (distance_delta_x > 5)
            {
                // The height difference is taken as an absolute value. With h = 0, t = 1 s and g =
                // 9.81 this gives -4.905, so the arrow starts with +4.905 m/s upward and reaches
                // the start height again after 1 s.
                float gravity = (height_y - 0.5f * Mathf.Abs(Physics.gravity.y) * (time * time)) / time;

                originalVelocity = GameUtility.HorizonOffset(targetPos, firePos).normalized * ArrowSpeed;
                velocity = originalVelocity - Vector3.up * gravity;
            }

            GameObject arrow = Instantiate(arrowPrefab);
            arrow.transform.position = firePos;

            WeaponArrow weaponArrow = arrow.GetComponent<WeaponArrow>();

            // 这里的箭矢攻击力依赖于当前攻击英雄，不再依赖于箭矢预制体上的配置，从而在战斗动态中带有 buff 曾益效果
            weaponArrow.DefaultDamage = TroopUnitReference.DefaultDamage;

            weaponArrow.GroupID = TroopUnitReference.GroupID;
            weaponArrow.TU = TroopUnitReference;

            var rigidBody = arrow.GetComponent<Rigidbody>();
            rigidBody.velocity = velocity;
            // The arrow faces along its initial velocity.
            arrow.transform.rotation = Quaternion.LookRotation(rigidBody.velocity, Vector3.up);

            // 箭矢飞行风阻模拟
            WindageSim ws = arrow.GetComponent<WindageSim>();
            // Windage is applied only when the prefab has a WindageSim.
            if (null != ws)
            {
                ws.Windage = Windage;
            }
        }

    }

}
