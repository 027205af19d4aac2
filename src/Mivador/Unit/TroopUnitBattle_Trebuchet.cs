/*
 * Runs a trebuchet's automatic ranged attack. A coroutine loop runs only on the client in charge
 * of the unit's view. It waits until the troop has a ready operator, looks for targets within
 * ShootRange.y, and fires only when the unit's forward points closely at the target. After a short
 * delay it spawns a physics projectile. Between shots Update keeps turning the body toward the
 * current target. OnAwake links this component into its TroopUnitTrebuchet, which sends the launch
 * position and velocity to other clients to replay as zero-damage copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Font = UnityEngine.Font;
using SqlCommand = Mono.Data.Sqlite.SqliteCommand;
using SqlConnection = Mono.Data.Sqlite.SqliteConnection;

namespace Mivador.Unit
{
    public class TroopUnitBattle_Trebuchet : TroopUnitBattleRange
    {
        [HeaderAttribute("转身速度")]
        public float AngularSpeed = 90;
        [HeaderAttribute("射程")]
        public Vector2 ShootRange = new Vector2(8, 12);
        [HeaderAttribute("箭矢速度")]
        public float ArrowSpeed = 12;
        /// <summary>
        /// Passed to the launch-speed solver and to the projectile's WindageSim, and read by
        /// TroopUnitTrebuchet for replicas, so the predicted, local and remote flights all use the
        /// same drag value.
        /// </summary>
        [HeaderAttribute("箭矢风阻(箭矢逐渐减速)")]
        public float Windage = 1.5f;


        [HeaderAttribute("炮弹预制体")]
        public GameObject PrefabArrow;
        [HeaderAttribute("发射位置")]
        public Transform FirePos;

        /// <summary>
        /// Set in OnAwake; it stays null when the unit is not a TroopUnitTrebuchet, and then
        /// CreateProjectile sends nothing over the network.
        /// </summary>
        private TroopUnitTrebuchet TroopUnitReferenceTrebuchet;

        void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
            }
        }

        protected override void OnAwake()
        {
            // Registering back on the trebuchet lets its RPC handler reach PrefabArrow and Windage
            // when replaying a shot.
            TroopUnitReferenceTrebuchet = TroopUnitReference as TroopUnitTrebuchet;
            if (null != TroopUnitReferenceTrebuchet)
            {
                TroopUnitReferenceTrebuchet.Battle_Trebuchet = this;
            }
        }

        protected override void AfterInit()
        {
        }

        protected override bool IsInit()
        {
            return null != TroopUnitReference;
        }

        void Update()
        {
            if (!IsInit())
                return;

            // While the status is TARGET_ATTACK the body holds its heading, so the facing already
            // checked in CoBattleAttack does not drift during the shot delay.
            if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                if (IsTargetValid)
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, AngularSpeed);
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
        }

        protected void CreateProjectile()
        {
            if (!IsTargetValid)
                return;



            //初始负责，投掷物朝向目标？
            Vector3 selfPos = FirePos.position;
            // Horizontal distance from FirePos to the target's mass center, used as how far ahead
            // to aim.
            float dy = GameUtility.HorizonOffset(selfPos, TargetSeeking.MassCenter).magnitude;
            // The aim point lies along the body's forward, not on the target itself. For a target
            // 10 units away horizontally, the point is 10 units ahead of the unit at the target's
            // centre height. The shot follows the body heading, which CoBattleAttack has already
            // required to be within about 8 degrees of the target.
            Vector3 tmp = TroopUnitReference.transform.position + TroopUnitReference.transform.forward * dy;
            tmp.y = TargetSeeking.MassCenter.y;



            // The last argument is tan(50°) ≈ 1.19. The returned vector is used below as x =
            // horizontal speed and y = vertical speed.
            Vector2 v2 = ProjectileUtility.ProjectileSpeedV(ArrowSpeed, Windage, selfPos, tmp, Mathf.Tan(50 * Mathf.Deg2Rad));
            GameObject go = GameObject.Instantiate(PrefabArrow);
            go.transform.position = selfPos;
            var weapon = go.GetComponent<Mivador.Weapon.WeaponTrebuchet>();
            weapon.Damage = TroopUnitReference.DefaultDamage;
            weapon.TU = TroopUnitReference;
            Rigidbody r3d = go.GetComponent<Rigidbody>();

            // Horizontal unit direction from the fire point to the aim point. It is scaled by
            // v2.x, with v2.y added as the upward component.
            Vector3 vTarget = GameUtility.HorizonOffset(tmp, selfPos);
            vTarget.Normalize();
            r3d.velocity = new Vector3(vTarget.x * v2.x, v2.y, vTarget.z * v2.x);
            r3d.isKinematic = false;
            r3d.useGravity = true;
            // Points the projectile along its initial flight direction.
            go.transform.rotation = Quaternion.LookRotation(r3d.velocity, Vector3.up);

            WindageSim ws = go.GetComponent<WindageSim>();
            if (ws != null)
            {
                ws.Windage = Windage;
            }

            if (null != TroopUnitReferenceTrebuchet)
            {
                // Sends the same start position and velocity to other clients so their copies fly
                // the same arc.
                TroopUnitReferenceTrebuchet.PunTrebuchet_Attack_OthersJustPlayAnimation(selfPos, r3d.velocity);
            }
        }

        /// <summary>
        /// One attack attempt. It refreshes targets, returns quietly if none is valid or the body
        /// is not facing it, and otherwise triggers the attack animation, waits, launches, and
        /// drops the status back to TARGET_LOCK.
        /// </summary>
        protected IEnumerator CoBattleAttack()
        {
            //Update Target
            DetectTargets(ShootRange.y);

            if (!IsTargetValid)
            {
                yield break;
            }

            //炮车转炮的同时，船会摇摆，攻击夹角满足条件后才攻击（必须正对目标，方可瞄准）
            //扔物的'方向'可和目标方向不一致，若只是方向不一致可考虑飞至目标后转身
            Vector3 dtBodyTarget = GameUtility.HorizonOffset(TargetSeeking.AgentPosition, transform.position).normalized;
            // A dot product above 0.99 means within about 8.1 degrees. On an early exit CoBattle
            // still waits AttackInterval before the next try, while Update keeps rotating the
            // body.
            if (Vector3.Dot(GameUtility.HorizonOffset(transform.forward, Vector3.zero).normalized, dtBodyTarget) <= 0.99f)
                yield break;

            //Attack
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference, null);

            // About 0.233 s between starting the Attack animation and releasing the projectile.
            var shotdelay = 0.7f/3;

            // RpcTarget.All plays the trigger on this client as well as on the others.
            TroopUnitReference.PunSetTrigger("Attack", Photon.Pun.RpcTarget.All);

            yield return new WaitForSeconds(shotdelay);
            CreateProjectile();

            // Restoring a non-attack status lets Update resume turning toward the target.
            TroopUnitReference.TroopUnitStatus = TroopUnitBuilding.TroopUnitStatusEnum.TARGET_LOCK;
            yield break;
        }

        protected override IEnumerator CoBattle()
        {
            //Init
            while (!IsInit())
            {
                yield return null;
            }

            // Only the owning client runs the attack loop; the others only receive replicated
            // projectiles.
            if(!TroopUnitReference.InChargeOfThisView)
                yield break;

            //wait battle rule
            yield return null;

            while (true)
            {
                if (TroopUnitReference.ParentTroop != null && TroopUnitReference.ParentTroop.TroopOperator != null)
                {
                    // A troop with an operator object but no ready operator polls every frame
                    // without attacking. Units with no parent troop or no operator object skip
                    // this check.
                    if (TroopUnitReference.ParentTroop.HasOperators == false || TroopUnitReference.ParentTroop.TroopOperator.AtLeastOneOperatorIsReady == false)
                    {
                        yield return null;
                        continue;
                    }
                }
                yield return StartCoroutine( CoBattleAttack() );
                // The cooldown applies after every attempt, whether or not a shot was fired.
                yield return new WaitForSeconds(AttackInterval);
            }
        }
    }
}
