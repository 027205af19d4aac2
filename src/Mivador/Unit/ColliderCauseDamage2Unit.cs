/*
 * On enable, deals a single burst of ExplosionDamage to living units inside a flat box around the
 * object, waits EffectDuration seconds, then deactivates the object. While it is active, its
 * trigger applies Damage, or the target's whole HP when InstantKill is set, to each qualifying
 * unit that touches it. Both paths filter targets by the DetectTargetUnitType flags and by team,
 * and both take the team from the owning unit set through IWeaponOwner.TU. Units already hit by
 * the trigger are remembered until OnDisable clears them, so each activation damages a unit at
 * most once through the trigger.
 */
using Mivador.CommonInterface;
using Mivador.Weapon;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class ColliderCauseDamage2Unit : MonoBehaviour, IWeaponDamage, IWeaponOwner
    {
        public float Damage = 1000;
        public int GroupID = -1;
        public float EffectDuration = 1;
        public bool InstantKill = false;

        /// <summary>
        /// Bit flags matched against each unit's TroopUnitType with a bitwise AND; a zero result
        /// skips the unit. NonSerialized, so the Inspector never overrides this default.
        /// </summary>
        [NonSerialized]
        public TroopUnit.TroopUnitTypeEnum DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.MELEE | TroopUnit.TroopUnitTypeEnum.HEAVY | TroopUnit.TroopUnitTypeEnum.RANGE | TroopUnit.TroopUnitTypeEnum.SIEGE | TroopUnit.TroopUnitTypeEnum.RANGEMELEE | TroopUnit.TroopUnitTypeEnum.CARRIER | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
        public bool TeammateDamage = false;

        /// <summary>
        /// Optional extra gate for trigger hits, called with the owning unit and the hit unit; when
        /// null, only the type and team checks apply.
        /// </summary>
        public System.Func<TroopUnit, TroopUnit, bool> CanCauseDamage = null;
        /// <summary>
        /// Units already damaged by the trigger in this activation, so several colliders on one
        /// unit, or re-entry, do not stack damage.
        /// </summary>
        List<TroopUnit> rec_troopunit = new List<TroopUnit>();
        private void OnEnable()
        {
            // Restarted on every enable, so a pooled object explodes again each time it is
            // reactivated.
            StartCoroutine(CoTakeEffect());
        }

        IEnumerator CoTakeEffect() {
            IWeaponOwner owner = this;
            if (owner.TU != null)
            {
                // Copies the owner's group so the team comparisons below use the owner's team
                // rather than the default -1.
                GroupID = owner.TU.GroupID;
                // Both explosion values default to 0, so the burst is skipped unless a caller sets
                // them; it runs only when the owner controls this view.
                if (ExplosionDamage > 0 && ExplosionRadius > 0 && owner.TU.InChargeOfThisView)
                {
                    //受敌方迷雾的约束
                    LayerMask mask = LayerMask.GetMask(new string[] { "Reveal" });
                    // OverlapBox takes half extents, so a radius of 3 covers a 6 by 6 area, 1 unit
                    // tall, centred on the object.
                    var cols = Physics.OverlapBox(transform.position, new Vector3(ExplosionRadius, 0.5f, ExplosionRadius), Quaternion.identity, mask);
                    if (cols.Length > 0)
                    {
                        foreach (var col in cols)
                        {
                            TroopUnit tu = col.GetComponentInParent<TroopUnit>();
                            if (null == tu || tu.IsUnitAlive == false) continue;
                            //判断敌方 兵种
                            if (((this.DetectTargetUnitType) & tu.TroopUnitType) == 0) continue;
                            if (TeammateDamage || TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(this.GroupID))
                            {
                                // Burst hits are not added to rec_troopunit, so a unit caught by
                                // the burst can still take trigger damage afterwards.
                                tu.TakeDamage(ExplosionDamage, owner.TU.transform, DamageTypeEnum.NONE);
                            }
                        }
                    }
                }
            }
            yield return new WaitForSeconds(EffectDuration);
            // Deactivation fires OnDisable, which clears the hit list for the next use.
            gameObject.SetActive(false);
        }

        private void Start()
        {
            IWeaponOwner owner = this;
            if (owner.TU != null)
            {
                GroupID = owner.TU.GroupID;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            //碰撞者已经死亡的话，不处理
            var colTU = other.GetComponentInParent<TroopUnit>();
            IWeaponOwner owner = this;
            if (colTU != null && colTU.IsUnitAlive)
            {
                //操作者是否可作用
                if (rec_troopunit.Contains(colTU)) return;
                //兵种检查
                if (((this.DetectTargetUnitType) & colTU.TroopUnitType) == 0) return;
                //是否队友
                bool can = (TroopTeamMgr.GetTeamByGroupID(this.GroupID) != TroopTeamMgr.GetTeamByGroupID(colTU.GroupID) || TeammateDamage);
                if (this.CanCauseDamage == null)
                {
                    if (can)
                    {
                        // InstantKill passes the target's current HP as the damage amount; with 40
                        // HP left the unit takes exactly 40.
                        colTU.TakeDamage(InstantKill ? colTU.Health.HP : Damage, transform, DamageTypeEnum.NONE);
                        rec_troopunit.Add(colTU);
                    }
                }
                else
                {
                    if (this.CanCauseDamage(owner.TU, colTU))
                    {
                        if (can)
                        {
                            colTU.TakeDamage(InstantKill ? colTU.Health.HP : Damage, transform, DamageTypeEnum.NONE);
                            rec_troopunit.Add(colTU);
                        }
                    }
                }

            }
        }

        private void OnDisable()
        {
            rec_troopunit.Clear();
        }

        public Sprite Icon { get { return null; } }
        float IWeaponDamage.Damage { get => Damage; set => Damage = value; }
        TroopUnit IWeaponOwner.TU { get ; set ; }
        public float ExplosionDamage { get; set; }
        public float ExplosionRadius { get; set; }
    }
}
