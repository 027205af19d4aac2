/*
 * Runs the combat loop of an enemy crossbow unit. CoBattle repeats forever: it detects targets,
 * gives commands priority by waiting out their duration, returns the unit to its formation slot
 * when there is no target, and otherwise holds a stalemate distance before firing. Firing spawns a
 * PrefabArrow at the pose of FakeArrow and hides the fake for a 1.8 second reload. The
 * TroopUnitStatus values set by the coroutines are what Update reads to decide whether the unit
 * faces its target, holds its rotation or turns toward its troop.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.Unit
{

    public class Enemy_TroopUnitBattle_CrossBow : TroopUnitBattleRange
    {
        public GameObject PrefabArrow;
        /// <summary>
        /// Visible loaded bolt; its world pose is the launch pose, and it is hidden between the
        /// shot and the end of the reload.
        /// </summary>
        public GameObject FakeArrow;
        public float ArrowSpeed = 10;
        private Vector3 arrowPos;


        protected override void OnAwake()
        {
            arrowPos = FakeArrow.transform.localPosition;

            // When target validity turns false, the target is cleared and the unit rejoins its
            // troop's formation and destination.
            _targetSeekingValidChanged.OnValueChanged += (_, b) =>
            {
                if (!b)
                {
                    TargetSeeking = null;
                    TroopUnitReference.ParentTroop.UpdateTroopFormation();
                    TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                }
            };
        }

        private void Update()
        {
            if (IsInit() == false)
                return;

            if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
            {
                if (TargetSeeking != null)
                {
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 360 * 2);       //看着对方
                    // Agent rotation stays off so the navigation agent does not turn the unit away
                    // from the target it is being faced toward.
                    Agent.updateRotation = false;
                }
            }
            else if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                // During the shot the facing chosen while locked on is held.
                Agent.updateRotation = false;
            }
            else if (!Agent.hasPath && !IsTargetValid)       //无路径无敌人
            {
                LookAtTroopOrTroopNearestTarget(360 * 2);   //完全朝向部队朝向
            }

            // Speed is updated every frame once initialised, whatever the state.
            UpdateSpeed();
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
        }
        protected System.Collections.IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            if (IsTargetValid == false)
                yield break;

            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);
            // The target is told of the coming attack before the approach begins.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);

            yield return new WaitForTimeOut(2, () =>
            {
                DetectTargets(12);

                if (IsTargetValid == false)
                    return false;

                BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, 0.1f, 0,Agent);

                // Example: two agents of radius 0.5 make the lambda return false within 11 units;
                // a lost target also returns false, and true keeps the approach going.
                if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude <=
                    TargetSeeking.Agent.radius + TroopUnitReference.Agent.radius + 10f)
                {
                    return false;
                }

                return true;
            });




            // Clearing the path stops the approach before the shot.
            Agent.ResetPath();
            var arrow = GameObject.Instantiate(PrefabArrow);
            arrow.transform.position = FakeArrow.transform.position;
            arrow.transform.rotation = FakeArrow.transform.rotation;
            // The unit's forward is flattened and normalised, so the bolt leaves level at
            // ArrowSpeed, 10 by default, even if the unit is tilted.
            arrow.GetComponent<Rigidbody>().velocity =
                GameUtility.HorizonOffset(TroopUnitReference.transform.forward,Vector3.zero).normalized * this.ArrowSpeed;
            // Setting Owner lets the bolt skip the shooter and use the shooter's damage and view
            // authority.
            arrow.GetComponent<CrossBowArrow>().Owner = TroopUnitReference;
            FakeArrow.SetActive(false);

            //绷弦
            var anim = Agent.GetComponentInParent<Animator>();
            anim.SetTrigger("Attack");
            anim.SetInteger("AttackIndex",1);
            // Reload time; the fake bolt reappears only afterwards.
            yield return new WaitForSeconds(1.8f);
            FakeArrow.SetActive(true);
            DetectTargets(12);
            // If no target remains after reloading, the unit heads back to the troop destination.
            if (IsTargetValid == false)
            {
                TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
            }

        }


        protected System.Collections.IEnumerator CoBattleStalemate(float distance, float duration,float stalemateSpeed, float stalemateAngle)
        {
            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_LOCK);

            var pathfinding = TroopUnitReference.UnitPathFindingRef;
            // Pathfinding stops driving velocity during the stalemate and is turned back on after
            // it, so these two assignments must stay paired.
            pathfinding.UpdateVelocity = false;
            var anim = TroopUnitReference.GetComponent<Animator>();
            DetectTargets(12);
            yield return new WaitForTimeOut(duration, () =>
            {
                if (TroopUnitReference == null)
                    return false;

                if (TargetSeeking == null)
                    return false;

                if (TargetSeeking.IsUnitAlive == false)
                {
                    return false;
                }

                // Leaving TARGET_LOCK or DODGE, for example through a command, ends the stalemate
                // early.
                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    return false;
                }

                BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, TargetSeeking.Agent.radius + TroopUnitReference.Agent.radius + distance, stalemateAngle,Agent);
                Agent.updateRotation = false;

                // Example: an agent speed of 0.2 is raised to 0.5 and, with local scale 2, gives
                // 0.25, so the animation never shows the unit standing still.
                anim.SetFloat("Velocity", Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

                return true;
            });

            pathfinding.UpdateVelocity = true;
            yield return null;
        }


        protected override System.Collections.IEnumerator CoBattle()
        {
            //waiting for unit init
            while (IsInit() == false)
            {
                yield return null;
            }

            while (true)
            {
                // Status is reset each pass so Update does not keep a previous state's facing.
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;

                DetectTargets(12);

                // A positive return is how long a command occupies the unit; the loop waits it out
                // before anything else.
                float handle_commond_time = HandleCommand();

                if (handle_commond_time > 0)        //action 
                {
                    yield return new WaitForSeconds(handle_commond_time);
                }
                else if (IsTargetValid == false)      //none target
                {
                    // Example: standing 0.05 units from its slot squares to 0.0025 and is left
                    // alone; beyond 0.1 units the destination is issued again.
                    if ((TroopUnitReference.transform.position - TroopUnitReference.ParentTroop.Destination -
                         TroopUnitReference.PositionOffsetInTroop).sqrMagnitude > 0.01f)
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                    }

                    yield return new WaitForSeconds(0.1f);
                }
                else
                {

                    // The stalemate range is random between CurStalemateDistance x and y with an
                    // angle offset between -5 and 5, and the attack starts only after the
                    // stalemate ends.
                    yield return StartCoroutine(CoBattleStalemate(Random.Range(CurStalemateDistance.x, CurStalemateDistance.y), Random.Range(AttackInterval, AttackInterval),
                    StalemateSpeed, Random.Range(-5f, 5f)));
                    yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));

                }




            }
        }
    }

}
