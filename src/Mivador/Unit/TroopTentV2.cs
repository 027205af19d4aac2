/*
 * A stationary tent unit that acts as a carrier inside a troop. It ignores movement and knockback,
 * always reports being at its destination, and accepts damage from any source. Damage is taken
 * from a health component that is found in the parent hierarchy when none was assigned. When a hit
 * leaves the unit dead, it is removed from its troop's spawned units and the death callback fires.
 * A scene-lifetime coroutine then destroys the whole parent troop object and, a frame later, the
 * tent itself.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopTentV2 : TroopUnit
    {
        /// <summary>
        /// 建筑物半径，矩形取短边边长
        /// </summary>
        [Header("建筑物半径，矩形取短边边长")]
        public float BuildingRadius = 1f;

        /// <summary>
        /// 建筑物高度
        /// </summary>
        [Header("建筑物高度")]
        public float BuildingHeight = 1f;
        
        /// <summary>
        /// 建筑物的质量中心
        /// </summary>
        [Header("建筑物的质量中心")]
        public Transform TransformMassCenter;

        protected override void OnAwake()
        {
            // An already assigned health component is kept, and the lookup runs only when none is
            // set.
            if (_health == null)
                _health = GetComponentInParent<IUnitHealth>();

            TroopUnitType = TroopUnitTypeEnum.CARRIER;
        }

        public override bool IsCaptain => false;
        public override Vector3 MassCenter
        {
            get
            {
                if (TransformMassCenter != null)
                {
                    return TransformMassCenter.position;
                }
                return transform.position;
            }
        }
        public override bool IsWithinTroopDestination(float distanceTolerance)
        {
            return true;
        }

        public override void SetDestination(Vector3 pos, bool useTroopOffset = true, bool useTroopAgentValue = true, bool instant_calpath = false)
        {
        }

        public override void OnKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation)
        {
        }

        /// <summary>
        /// Only the x axis of the world scale is used, e.g. lossyScale.x 2 with BuildingRadius 1.5
        /// gives 3.
        /// </summary>
        public override float Radius => transform.lossyScale.x * BuildingRadius;

        protected override bool CanDamage(Transform damageSource)
        {
            return true;
        }

        public override bool TakeDamage(float damage, Transform damageSource, Vector3 velocityAfterDeath, DamageTypeEnum damageType = DamageTypeEnum.NONE)
        {
            if (!IsUnitAlive)
                return false;

            if (!CanDamage(damageSource))
            {
                return false;
            }

            bool bIsDead = false;

            if (_health != null)
            {
                // The float damage is truncated before subtraction, so 9.8 removes 9 HP and
                // anything below 1 removes nothing.
                _health.HP -= (int)damage;
                GameObject go = null;
                Share<HitEffectMgr>.shared.PrefabEffect(damageSource, transform, DefaultHitEffect, out go);
                OnCreateHitEffect(go, damageSource);
                if (OnUnitHitEvent != null)
                {
                    OnUnitHitEvent();
                }
            }

            bIsDead = !IsUnitAlive;
            if (bIsDead)
            {
                ParentTroop.UnitsSpawn.Remove(this);

                // A near-zero velocity is replaced with an exact zero vector, though the coroutine
                // below ignores the velocity in both cases.
                if (Mathf.Approximately(velocityAfterDeath.sqrMagnitude, 0f))
                    Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterDeathPhysical(Vector3.zero), EnumLifeTime.LIFETIME_SCENE);
                else
                    Singleton<CoroutineUtil>.shared.StartCoroutine(CoAfterDeathPhysical(velocityAfterDeath), EnumLifeTime.LIFETIME_SCENE);

                if (OnUnitDeath != null)
                {
                    OnUnitDeath(velocityAfterDeath);
                }
            }

            // Returns true only when the unit survived this hit; a dead unit returns false at the
            // top without further effect.
            return !bIsDead;
        }

        protected override IEnumerator CoAfterDeathPhysical(Vector3 velocityAfterDeath)
        {
            if (ParentTroop != null)
            {
                Destroy(ParentTroop.gameObject);
            }

            // Destroying the tent one frame after requesting the parent troop's destruction keeps
            // it alive until that request has been made.
            yield return null;

            Destroy(gameObject);
        }

    }
}
