/*
 * Carries out the fire-arrow cast for one archer unit. TakeEffect restarts a coroutine that
 * registers with the manager, stops the unit's battle and movement, turns to face the target and
 * reports start. It then fires the rounds through the unit's archer battle component, resumes
 * battle and reports finish. Interruption and unit death also report finish to the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_ArcherFireArrow_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        [HideInInspector]
        public float Damage = -1f;
        [System.NonSerialized]
        public TroopAbilityBase Ability;
        private TroopUnit _tu;
        private TroopUnitBattle_Archer battle_archer;
        private int rec_shootround = 0;
        private Coroutine effect_coroutine;

        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }
        /// <summary>
        /// True while the unit is turning to face the target, false once firing begins.
        /// InterruptEffect uses it to choose how to stop.
        /// </summary>
        public bool InterruptInstantly { get; set; }
        public bool Interruptable { get { return true; } }

        /// <summary>
        /// Looks up the archer battle component and hooks unit death so that a dead unit leaves the
        /// manager's list.
        /// </summary>
        private void Awake()
        {
            _tu = GetComponent<TroopUnit>();
            battle_archer = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattle_Archer>(true);
            _tu.OnUnitDeath += (Vector3 v) =>
            {
                if (WorkerThreadMgr != null)
                {
                    WorkerThreadMgr.OnWorkerThreadFinished(this);
                }
            };
        }

        /// <summary>
        /// Does nothing for a dead or missing unit. A running cast is stopped, so a new call
        /// restarts from the beginning.
        /// </summary>
        public void TakeEffect(Vector3 targetPos, int shootRound, GameObject arrowPrefab, float fireInterval = 1.5f, float maxErrors = -1f, bool useMaxErrorsRegardlessDistance = false)
        {
            if (null == _tu || !_tu.IsUnitAlive)
            {
                return;
            }
            if (effect_coroutine != null)
            {
                StopCoroutine(effect_coroutine);
            }
            effect_coroutine = StartCoroutine(CoTakeEffect(targetPos, shootRound, arrowPrefab, fireInterval, maxErrors, useMaxErrorsRegardlessDistance));
        }

        /// <summary>
        /// During the turn, the coroutine is stopped and battle restarted if the unit's patch flag
        /// is set. During firing, rec_shootround is zeroed so the per-shot loop ends, and the
        /// archer's non-IK attack is interrupted. Either way the manager is told this worker is
        /// done.
        /// </summary>
        public void InterruptEffect()
        {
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
                rec_shootround = 0;
                battle_archer?.ArcherAttackWithoutIKInterrupt();
            }

            WorkerThreadMgr.OnWorkerThreadFinished(this);
        }

        private IEnumerator CoTakeEffect(Vector3 targetPos, int shootRound, GameObject arrowPrefab, float fireInterval, float maxErrors = -1f, bool useMaxErrorsRegardlessDistance = false)
        {
            InterruptInstantly = true;
            rec_shootround = shootRound;

            // If no archer component can be found, the coroutine exits before registering, so the
            // manager never tracks this worker.
            if (battle_archer == null)
            {
                battle_archer = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattle_Archer>(true);
                if (battle_archer == null)
                {
                    yield break;
                }
            }

            WorkerThreadMgr.AddWorkerThread(this);

            //同时停止攻击	
            _tu.BattleMgr.StopBattle(true);
            _tu.Agent.ResetPath();
            _tu.Agent.isStopped = true;
            if (null != Ability)
            {
                Ability.ShowActiveSkillStartStageVisualEffect(_tu);
            }
            yield return StartCoroutine(BattleUtility.CoFaceTargetBeforeTriggeringAbility(_tu, targetPos, 1f));
            InterruptInstantly = false;
            WorkerThreadMgr.OnWorkerThreadStart(this);
            // Example: with an interval of 1.5 s and an attack taking 0.6 s, each round then waits
            // 0.9 s, so rounds start about 1.5 s apart.
            if (fireInterval > 1f || Mathf.Approximately(fireInterval, 1f))
            {
                for (int i = 0; i < rec_shootround; i++)
                {
                    float fire_time_counter = Time.timeSinceLevelLoad;
                    yield return StartCoroutine(battle_archer.ArcherAttack(targetPos, arrowPrefab, null, maxErrors, Damage, useMaxErrorsRegardlessDistance));
                    float dt = Time.timeSinceLevelLoad - fire_time_counter;

                    // After an interruption zeroes rec_shootround, this check is false, which
                    // skips the wait and ends the loop.
                    if (i < rec_shootround)
                    {
                        float padding_time = fireInterval - dt;
                        // When the attack took longer than the interval, no extra wait is added.
                        if (padding_time > 0 && padding_time <= fireInterval)
                        {
                            yield return new WaitForSeconds(padding_time);
                        }
                    }
                }
                
            }
            else
            {
                InterruptInstantly = false;
                yield return StartCoroutine(battle_archer.ArcherAttackWithoutIK(targetPos, arrowPrefab, rec_shootround, fireInterval, maxErrors, Damage, useMaxErrorsRegardlessDistance));
            }
            // Movement and battle resume before finish is reported.
            _tu.Agent.isStopped = false;
            _tu.BattleMgr.ForceStartBattle();
            WorkerThreadMgr.OnWorkerThreadFinished(this);
            effect_coroutine = null;
        }
    }
}
