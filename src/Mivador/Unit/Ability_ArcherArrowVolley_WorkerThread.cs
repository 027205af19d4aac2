/*
 * Runs one archer unit's share of an arrow volley as a coroutine on that unit. TakeEffect starts
 * CoTakeEffect, which registers with WorkerThreadMgr, halts the unit's battle and movement, turns
 * it toward the target, reports start, fires the rounds, then restores battle and reports finish.
 * InterruptInstantly splits the run into a wind-up phase, which InterruptEffect cuts off at once,
 * and a firing phase, which it winds down through the archer's own interrupt. Unit death also
 * reports finish.
 */
using Mivador.CommonInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_ArcherArrowVolley_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        [NonSerialized]
        public Unit.TroopAbilityBase Ability;

        private TroopUnit _tu;
        private TroopUnitBattle_Archer battle_archer;
        private Coroutine effect_coroutine;
        /// <summary>
        /// Rounds left to fire. The IK loop rereads it on each pass, so setting it to 0 ends that
        /// loop after the current shot.
        /// </summary>
        private int rec_shootround;
        [HideInInspector]
        public float Damage = -1f;
        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }

        /// <summary>
        /// True from the start of CoTakeEffect until the unit has faced the target.
        /// </summary>
        public bool InterruptInstantly { get; set; } = false;

        public bool Interruptable => true;

        private void Awake()
        {
            _tu = GetComponent<TroopUnit>();
            // The archer battle component is searched among the battle manager's children,
            // inactive ones included; CoTakeEffect retries if it is missing.
            battle_archer = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattle_Archer>(true);
            // A dying unit reports finished so the manager stops waiting for it.
            _tu.OnUnitDeath += (_) =>
            {
                if (WorkerThreadMgr != null)
                {
                    WorkerThreadMgr.OnWorkerThreadFinished(this);
                }
            };
        }

        /// <param name="maxErrors">If equal or less than 0，then ignore it</param>
        public void TakeEffect(Vector3 targetPos, int shootRound, GameObject arrowPrefab, float fireInterval = 1.5f, float maxErrors = -1f)
        {
            // Dead or uninitialised units don't fire.
            if (_tu == null || _tu.IsUnitAlive == false)
            {
                return;
            }
            // A new cast replaces any volley already running on this unit.
            if (effect_coroutine != null)
            {
                StopCoroutine(effect_coroutine);
            }
            effect_coroutine = StartCoroutine(CoTakeEffect(targetPos, shootRound, arrowPrefab, fireInterval, maxErrors));
        }

        public void InterruptEffect()
        {
            // Still in wind-up: the coroutine is stopped outright, so its own restore step will
            // not run. When the unit's m_bPatchRestartBattleAfterAbilityInterruption is set,
            // movement and battle are resumed here instead.
            if (InterruptInstantly)
            {
                if (effect_coroutine != null)
                {
                    StopCoroutine(effect_coroutine);
                    effect_coroutine = null;
                }
                if (_tu != null && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
                {
                    _tu.AgentIsStopped = false;
                    _tu.BattleMgr.ForceStartBattle();
                }
            }
            else
            {
                // Already firing: zeroing the rounds ends the IK loop and the non-IK attack is
                // told to stop. The coroutine then finishes and reports again, which the manager's
                // Remove tolerates.
                rec_shootround = 0;
                battle_archer?.ArcherAttackWithoutIKInterrupt();
            }
            // WorkerThreadMgr must already be set, as the ability does before calling TakeEffect.
            WorkerThreadMgr.OnWorkerThreadFinished(this);
        }

        IEnumerator CoTakeEffect(Vector3 targetPos, int shootRound, GameObject _arrowPrefab, float fireInterval, float maxErrors = -1f)
        {
            InterruptInstantly = true;
            rec_shootround = shootRound;

            if (battle_archer == null)
            {
                battle_archer = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattle_Archer>(true);
                if (battle_archer == null)
                {
                    // Without an archer component, the coroutine ends before registering, so the
                    // manager never counts this unit.
                    yield break;
                }
            }

            WorkerThreadMgr.AddWorkerThread(this);

            // Battle, path and agent are stopped so the unit stays still while it aims.
            _tu.BattleMgr.StopBattle(true);
            _tu.Agent.ResetPath();
            _tu.Agent.isStopped = true;

            if (null != Ability)
            {
                Ability.ShowActiveSkillStartStageVisualEffect(_tu);
            }

            yield return StartCoroutine(BattleUtility.CoFaceTargetBeforeTriggeringAbility(_tu, targetPos, 1f));

            // From here InterruptEffect takes the gentle path; the start report lets the ability
            // start its cooldown.
            InterruptInstantly = false; // can interrupt
            WorkerThreadMgr.OnWorkerThreadStart(this);

            // Intervals of 1 second or more fire one attack per round; Approximately catches a
            // float that is only nearly 1.
            if (fireInterval > 1f || Mathf.Approximately(fireInterval, 1f))
            {
                for (int i=0;i<rec_shootround; i++)
                {
                    float time = Time.timeSinceLevelLoad;
                    yield return StartCoroutine(battle_archer.ArcherAttack(targetPos, _arrowPrefab, null, maxErrors, Damage, true));
                    float arrowAttackDuration = Time.timeSinceLevelLoad - time;
                    if ( i < rec_shootround )
                    {
                        // Only the rest of the interval is waited after the attack's own time. An
                        // interval of 1.5 and an attack of 0.4 s wait 1.1 s; an attack longer than
                        // the interval adds no wait.
                        float waitDt = fireInterval - arrowAttackDuration;
                        if ( waitDt > 0f && waitDt <= fireInterval )
                        {
                            yield return new WaitForSeconds(waitDt);
                        }
                    }
                }
            }
            else
            {
                InterruptInstantly = false;
                Unit.TroopUnitArcher archer = _tu as Unit.TroopUnitArcher;
                if (archer != null)
                {
                    // Shorter intervals fire all rounds in one ArcherAttackWithoutIK call. When
                    // the unit is a TroopUnitArcher, the same target, rounds, interval and errors
                    // are first passed to PunArcher_ArrowVolley_OthersJustPlayAnimation.
                    archer.PunArcher_ArrowVolley_OthersJustPlayAnimation(targetPos,rec_shootround,fireInterval, maxErrors);
                }
                yield return StartCoroutine(battle_archer.ArcherAttackWithoutIK(targetPos, _arrowPrefab, rec_shootround, fireInterval, maxErrors, Damage, true));
            }

            // Movement and battle are restored, then the finish is reported and the coroutine
            // handle dropped.
            _tu.Agent.isStopped = false;
            _tu.BattleMgr.ForceStartBattle();

            WorkerThreadMgr.OnWorkerThreadFinished(this);
            effect_coroutine = null;
        }
    }
}
